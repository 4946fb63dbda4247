/*
 * A dropped bomb tilts toward the ground and damages every enemy it passes through, up to its
 * fourth enemy hit. It explodes and is removed on touching the ground, and it removes itself after
 * 3 seconds otherwise. Sounds and explosion prefabs come from the SpecialWeaponScript on
 * PC.Instance, fetched in Start. Explosions are spawned through SendMessage on coroutine methods,
 * and each explosion gets its own timed destroy.
 */
using UnityEngine;
using System.Collections;

public class Bomb : MonoBehaviour
{
    SpecialWeaponScript _SwS;
    public float bombDamage;
    public float rotateTowardsGround;
    /// <summary>
    /// Counts enemy hits so the bomb can pass through several enemies before it is removed.
    /// </summary>
    int counter = 0;

    // Use this for initialization
    void Start()
    {
        _SwS = PC.Instance.transform.GetComponent<SpecialWeaponScript>();
        // Starts the 3-second lifetime. Whichever comes first, this timer, a ground hit or the
        // fourth enemy hit, removes the bomb.
        SendMessage("AutoDestroy");
    }
    void Update()
    {
        // The angle falls at 200 degrees per second. Starting from 0, it passes -90 after about
        // 0.45 seconds.
        rotateTowardsGround -= Time.deltaTime * 200;

        // Once past -90 the rotation is no longer written, so the bomb keeps the last angle it had
        // above -90.
        if (rotateTowardsGround > -90)
        {
            transform.rotation = Quaternion.Euler(0, 0, rotateTowardsGround);
        }
    }
	void OnTriggerEnter (Collider other)
	{
        if (other.CompareTag("Enemy"))
        {
            counter += 1;

            // Every enemy hit sets the main camera's orthographic size to 7.2.
            Camera.main.orthographicSize = 7.2f;
            Transform enemy = other.transform;
            EnemyHealth enemyHealth = (EnemyHealth)enemy.GetComponent("EnemyHealth");

            SendMessage("SpawnAndDestroyExplosion");

            // Damage goes to the shield first. The full bombDamage is then also applied to health
            // if the shield is at or below zero afterwards, so a hit can cost both.
            enemyHealth.AddjustCurrentShield(-bombDamage);

            if (enemyHealth.CURshield <= 0)
                enemyHealth.AddjustCurrentHealth(-bombDamage);

            _SwS.GetComponent<AudioSource>().PlayOneShot(_SwS.rocketExplode);

            // The counter is checked after it is incremented, so the bomb survives hits 1 to 3 and
            // is destroyed on the fourth.
            if (counter > 3)
                Destroy(transform.gameObject); //destroy bomb after several enemy hits
        }

        if (other.CompareTag("Ground"))
        {
            _SwS.GetComponent<AudioSource>().PlayOneShot(_SwS.rocketExplode);

            SendMessage("SpawnAndDestroyExplosionBomb");
            // A ground hit spawns both the ground explosion and the regular explosion before the
            // bomb is removed in the same call.
            SendMessage("SpawnAndDestroyExplosion");
            Destroy(transform.gameObject);
        }
     	
	}

    IEnumerator AutoDestroy()
    {
        yield return new WaitForSeconds(3);
        Destroy(transform.gameObject);
    }
    IEnumerator SpawnAndDestroyExplosion()
    {
        // Spawned half a unit below the bomb and turned to face the camera.
        Transform nukeExplosion = Instantiate(_SwS.Explosion, new Vector3(transform.position.x, transform.position.y - .5f, transform.position.z), transform.rotation) as Transform;
        nukeExplosion.LookAt(Camera.main.transform);
        nukeExplosion.localScale = new Vector3(0.13f, 0.13f, 0.13f);
        // Timed destroys, since the bomb may be destroyed in this frame, which ends this coroutine.
        Destroy(nukeExplosion.gameObject, 0.2f);
        Destroy(nukeExplosion.GetComponent<Renderer>().material, 0.2f);
        yield return new WaitForSeconds(0.2f);
    }
    IEnumerator SpawnAndDestroyExplosionBomb()
    {
        Transform Explosion = Instantiate(_SwS.hitGroundExplosion, new Vector3(transform.position.x, transform.position.y - .5f, transform.position.z), transform.rotation) as Transform;
        Explosion.LookAt(Camera.main.transform);
        Explosion.localScale = new Vector3(0.2f, 0.2f, 0.2f);
        // The ground explosion is larger and lasts longer than the enemy-hit explosion: 0.2 scale
        // for 0.5 seconds, against 0.13 for 0.2 seconds.
        Destroy(Explosion.gameObject, 0.5f);
        Destroy(Explosion.GetComponent<Renderer>().material, 0.5f);
        yield return new WaitForSeconds(0.5f);
    }
}
