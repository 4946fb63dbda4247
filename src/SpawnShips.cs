/*
 * Spawns enemy ships from the Ships prefab array at spawn-point transforms. A timed stream in
 * Update is capped by MAXSpawns, and OnEnable starts one-off waves: a boss, a single ship or a
 * multi-point formation. Each enable resets the stream count, so re-enabling the object starts a
 * new wave. Every spawn picks its prefab uniformly at random, and ship holds only the instance
 * created last.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SpawnShips : MonoBehaviour
{
    public float MAXSpawns;
    public float CURSpawns;

    public Transform[] SpawnPoints;
    public Transform SpawnPoint, SpawnPoint2, SpawnPoint3, SpawnPoint4, SpawnPoint5, SpawnPoint6, SpawnPoint7, SpawnPoint8, SpawnPoint9;

    public bool _spawnSpecificNumberOfShips;
    public float _spawnTimerInBetween;
    public bool _randomSpawn;
    public bool _randomSpawnBuildings;
    public bool _spawnBoss;

    public Transform[] Ships;
    public bool _singleSpawn;
    public bool _MultiSpawn;
    private float timer;
    private Transform ship;

    void Update()
    {
        timer += Time.deltaTime;

        // The timer resets whether or not a ship spawned, so after the cap is reached Update keeps
        // cycling without creating anything.
        if (timer > _spawnTimerInBetween)
        {
            if (CURSpawns < MAXSpawns)
            {
                // One spawn point is drawn for the position and rotation. The int Random.Range
                // excludes its upper bound.
                Transform point = SpawnPoints[Random.Range(0, SpawnPoints.Length)];
                ship = Instantiate(Ships[Random.Range(0, Ships.Length)], point.position, point.rotation) as Transform;

                CURSpawns ++;

                if (_randomSpawn)
                {
                    _spawnTimerInBetween = Random.Range(0.4f, 1);
                }

                // Checked after _randomSpawn, so when both flags are set the building range of 0.8
                // to 5 seconds wins; float Random.Range includes both ends.
                if (_randomSpawnBuildings)
                {
                    _spawnTimerInBetween = Random.Range(0.8f, 5);
                }
            }
            timer = 0;
        }
    }

    void OnEnable()
    {
        if (_spawnBoss)
        {
            ship = Instantiate(Ships[Random.Range(0, Ships.Length)], SpawnPoint.transform.position,
            SpawnPoint.transform.rotation) as Transform;
        }

        if (!_spawnBoss)
        {
            CURSpawns = 0;
            if (_singleSpawn)
            {
                // The coroutine runs up to its first yield at once, so this spawn uses the
                // SpawnPoint already assigned, and the point drawn on the next line only applies
                // to the next enable.
                SendMessage("SingleSpawn");
                SpawnPoint = SpawnPoints[Random.Range(0, SpawnPoints.Length)];
            }

            if (_MultiSpawn)
            {
                SendMessage("MultiSpawn");
            }
        }
    }

    void RandomSpawnPoint()
    {
        // The int Random.Range(0, 2) yields 0 or 1, and x, y, z and rotation are each drawn
        // separately, so the position can combine coordinates from the first two spawn points.
        ship = Instantiate(Ships[Random.Range(0, Ships.Length)], new Vector3(SpawnPoints[Random.Range(0, 2)].transform.position.x, SpawnPoints[Random.Range(0, 2)].transform.position.y,
            SpawnPoints[Random.Range(0, 2)].transform.position.z), SpawnPoints[Random.Range(0, 2)].transform.rotation) as Transform;
    }

    IEnumerator SingleSpawn()
    {
        ship = Instantiate(Ships[Random.Range(0, Ships.Length)], SpawnPoint.transform.position,
            SpawnPoint.transform.rotation) as Transform;
        _spawnBoss = false;
        yield return new WaitForSeconds(0);

    }

    IEnumerator MultiSpawn()
    {
        ship = Instantiate(Ships[Random.Range(0, Ships.Length)], SpawnPoint.transform.position,
              SpawnPoint.transform.rotation) as Transform;

        // SpawnPoint2 and SpawnPoint3 are filled half a second after the first ship.
        yield return new WaitForSeconds(0.5f);

        ship = Instantiate(Ships[Random.Range(0, Ships.Length)], SpawnPoint2.transform.position,
              SpawnPoint2.transform.rotation) as Transform;

        ship = Instantiate(Ships[Random.Range(0, Ships.Length)], SpawnPoint3.transform.position,
              SpawnPoint3.transform.rotation) as Transform;

        // With SpawnPoint4 unassigned the wave ends at three ships; otherwise the fourth ship
        // spawns together with ships two and three, and SpawnPoint5 through SpawnPoint9 follow
        // half a second later.
        if (SpawnPoint4 != null)
        {
            ship = Instantiate(Ships[Random.Range(0, Ships.Length)], SpawnPoint4.transform.position,
                  SpawnPoint4.transform.rotation) as Transform;

            yield return new WaitForSeconds(0.5f);

            ship = Instantiate(Ships[Random.Range(0, Ships.Length)], SpawnPoint5.transform.position,
              SpawnPoint5.transform.rotation) as Transform;

            ship = Instantiate(Ships[Random.Range(0, Ships.Length)], SpawnPoint6.transform.position,
              SpawnPoint6.transform.rotation) as Transform;

            ship = Instantiate(Ships[Random.Range(0, Ships.Length)], SpawnPoint7.transform.position,
              SpawnPoint7.transform.rotation) as Transform;

            ship = Instantiate(Ships[Random.Range(0, Ships.Length)], SpawnPoint8.transform.position,
              SpawnPoint8.transform.rotation) as Transform;

            ship = Instantiate(Ships[Random.Range(0, Ships.Length)], SpawnPoint9.transform.position,
              SpawnPoint9.transform.rotation) as Transform;
        }
    }
}
