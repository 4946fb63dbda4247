/*
 * A homing rocket flies along its launch angles until homingTimer seconds have passed, then steers
 * and moves toward the enemy held by the SpecialWeaponScript on PC.Instance. The _nukeUp and
 * _nukeDown flags make the launch pitch wobble. While one flag is set, the pitch changes at 180
 * degrees per second, and every frame a coroutine is requested that swaps the flags 0.2 seconds
 * later. When the tracked enemy is null, the rocket drifts left, spins and plays the target-lost
 * sound once. Enemy contact deals damage unless the enemy is shielded, then removes the rocket. A
 * 3-second timer removes it otherwise.
 */
using UnityEngine;
using System.Collections;

public class HomingMissile : MonoBehaviour
{
    public float bulletSpeed;
    public float rocketDamage;
    
    public float launchDegree;
    public float launchSideway;
    public float launchSidewayEH;

    /// <summary>
    /// If neither wobble flag is set, launchDegree never changes and the rocket flies straight
    /// along its launch rotation.
    /// </summary>
    public bool _nukeUp;

    public bool _nukeDown;
    
    public bool _enableHoming;

    /// <summary>
    /// One-shot guards, so the lost and locked sounds each play only once per rocket.
    /// </summary>
    public bool _playSoundOnce;
    public bool _playSoundOnceTargetLock;

    /// <summary>
    /// Seconds of unguided flight before homing is switched on.
    /// </summary>
    public float homingTimer;
    
    SpecialWeaponScript _SwS;

    void Start()
    {
        SendMessage("AutoDestroy");
		_playSoundOnce = true;
		_playSoundOnceTargetLock = true;
        _SwS = PC.Instance.transform.GetComponent<SpecialWeaponScript>();
        // Homing is switched on only after homingTimer seconds, so even with a target present the
        // rocket first flies along its launch angles.
        SendMessage("FindTarget");
    }

    IEnumerator FindTarget()
    {
        yield return new WaitForSeconds(homingTimer);
        _enableHoming = true;
    }

    IEnumerator rocketUP()
    {
        yield return new WaitForSeconds(0.2f);
        _nukeUp = true;
        _nukeDown = false;
    }

    IEnumerator rocketDOWN()
    {
        yield return new WaitForSeconds(0.2f);
        _nukeDown = true;
        _nukeUp = false;
    }

    void Update()
    {
        // This branch can run in the same frame as the unguided branch below. The rotation is 3
        // degrees about x per frame, not per second.
        if (_SwS.enemy == null)
        {
            transform.Translate(Vector3.left * bulletSpeed * Time.deltaTime);
            transform.Rotate(3,0,0);

            if (_playSoundOnce == true)
            {
                _SwS.GetComponent<AudioSource>().PlayOneShot(_SwS.TargetLost);
                _playSoundOnce = false;
            }
        }

        if (_nukeUp)
        {
            launchDegree -= Time.deltaTime * 180;
            // A new swap coroutine is requested every frame the flag is set. Each one sets
            // _nukeDown 0.2 seconds after it was requested.
            SendMessage("rocketDOWN");
        }
        
        if (_nukeDown)
        {
            launchDegree += Time.deltaTime * 180;
            SendMessage("rocketUP");
        }
      
        // Until homing is enabled, the rotation is rebuilt every frame from the three launch
        // angles, and the rocket moves along its local right axis.
        if (!_enableHoming)
        {
            transform.rotation = Quaternion.Euler(launchSidewayEH ,launchSideway, launchDegree);
            transform.Translate(Vector3.right * bulletSpeed * Time.deltaTime);
        }

        // The rotation slerps toward the target by a fraction of bulletSpeed times deltaTime. For
        // example, bulletSpeed 10 at 60 frames per second gives about 0.17 per frame. Position
        // moves straight at the enemy independently of that rotation.
        if (_enableHoming && _SwS.enemy != null)
        {
            if (_playSoundOnceTargetLock == true)
            {
                _SwS.GetComponent<AudioSource>().PlayOneShot(_SwS.TargetLocked);
                _SwS.GetComponent<AudioSource>().PlayOneShot(_SwS.LaunchHomingEnabled);
                _playSoundOnceTargetLock = false;
            }
            Vector3 dir = _SwS.enemy.transform.position - transform.position; //direction from current position to enemy
            transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(dir), bulletSpeed * Time.deltaTime); //look rotation between current and enemy
            transform.position = Vector3.MoveTowards(transform.position, _SwS.enemy.transform.position, bulletSpeed * Time.deltaTime);
        }
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Enemy"))
        {
            Camera.main.orthographicSize = 7.2f;
            Transform enemy = other.transform;
            EnemyHealth enemyHealth = (EnemyHealth)enemy.GetComponent("EnemyHealth");

            SendMessage("SpawnAndDestroyExplosion");
            // A shielded enemy takes no damage, but the explosion, the sound and the rocket's
            // removal still happen.
            if (enemyHealth._mobShielded == false)
            {

                enemyHealth.AddjustCurrentShield(-rocketDamage);

                // As with the bomb, the same rocketDamage also hits health when the shield ends at
                // or below zero.
                if (enemyHealth.CURshield <= 0)
                    enemyHealth.AddjustCurrentHealth(-rocketDamage);
            }

            _SwS.GetComponent<AudioSource>().PlayOneShot(_SwS.homingExplode);

            // Destroying here ends the pending coroutines on this rocket; the explosion is removed on
            // the engine's timer set when it spawned.
            Destroy(transform.gameObject); //destroy rocket on impact
        }
    }
    
    /// <summary>
    /// Three-second lifetime, started from Start.
    /// </summary>
    IEnumerator AutoDestroy()
    {
        yield return new WaitForSeconds(3);
        Destroy(transform.gameObject);
    }

    IEnumerator SpawnAndDestroyExplosion()
    {
        // The explosion is spawned at the rocket's own position, scaled to 0.1 and removed after
        // 0.2 seconds by the timed destroys.
        Transform rocketExplosion = Instantiate(_SwS.NormalExplosion, transform.position, transform.rotation) as Transform;
        rocketExplosion.LookAt(Camera.main.transform);
        rocketExplosion.localScale = new Vector3(0.1f, 0.1f, 0.1f);
        Destroy(rocketExplosion.gameObject, 0.2f);
        Destroy(rocketExplosion.GetComponent<Renderer>().material, 0.2f);
        yield return new WaitForSeconds(0.2f);
    }
}
