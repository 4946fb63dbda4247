/*
 * Spawns a random asteroid prefab at a random spawn point whenever spawnPointTimer passes
 * SpawnTimerTrash, and destroys that copy AutoDestroyTimer seconds later if it still exists.
 */
using UnityEngine;
using System.Collections;

public class SpawningSettings : MonoBehaviour 
{
	public float spawnPointTimer;
	public float SpawnTimerTrash;
	public float AutoDestroyTimer;
	public Transform[] SpawnPoints;
	public Transform SpawnPoint;
	public Transform[] Asteroids;
	private bool _enableSpawn;
	public float spawnSpeed;
	public float _SpawnTimerTrashMAX;


	void Start() 
	{
	_enableSpawn = true;
	}
	
	void Update() 
	{
	// The interval falls by spawnSpeed per second until it reaches about _SpawnTimerTrashMAX; for
	// example, 3 at speed 0.1 reaches 2 after 10 seconds.
	if(SpawnTimerTrash > _SpawnTimerTrashMAX)
		{
		SpawnTimerTrash -= Time.deltaTime * spawnSpeed;
		}

	// The spawn point is rerolled each frame during the first second after a spawn and then stays
	// fixed.
	if(spawnPointTimer < 1)
		{
		SpawnPoint = SpawnPoints[Random.Range(0, SpawnPoints.Length)];
		}

	spawnPointTimer += Time.deltaTime;
		
	if(spawnPointTimer > SpawnTimerTrash && _enableSpawn == true)
		{
		SendMessage("DestroyObject");
		}
	}

	IEnumerator DestroyObject()
		{
		Transform asteroid = Instantiate(Asteroids[Random.Range(0, Asteroids.Length)], SpawnPoint.transform.position, SpawnPoint.transform.rotation) as Transform;
		spawnPointTimer = 0; 
			
		yield return new WaitForSeconds(AutoDestroyTimer);
			
		if(asteroid != null)
			{
			Destroy(asteroid.gameObject);
			}
		} 
}
