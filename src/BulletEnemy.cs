/*
 * Drives an enemy projectile whose motion is set by flags: straight moves, turning toward the
 * player, a zigzag rocket and a rising parabola. A mechatron bullet picks its pattern at random in
 * Start. A timer counts up to destroyObjectTimer, then spawns an explosion and optional shards and
 * destroys the bullet. Touching the player drains shield, then health, and may explode the bullet;
 * touching Ground explodes it unless it is a black hole. Effects and sounds come from the
 * SpecialWeaponScript on PC.Instance, fetched in Start.
 */
using UnityEngine;
using System.Collections;

public class BulletEnemy : MonoBehaviour {
	public float bulletSpeed;
	public float bulletDamage;
	
	public float destroyObjectTimer;
	
	public Transform Blood;
	
	public Transform BulletHole;
	public Transform Smoke;
	public bool _flashScreen;
		
	public bool _SpawnShards;
	public bool _ShardsRandomDirection;
	public Transform BulletShardLR;
		
	public bool _rocket, _rocketUp, _rocketDown;
	public float launchDegree;
	
	public bool _parabola;
	
	public bool _goRight,_goLeft,_goUp,_goDown,_goForward,_followPlayer,_mechatron,_mechatronWithBulletFollow;
	
	public bool _blackHole;
	private float patternRoll;
	
	
	public float timer;
	
	private SpecialWeaponScript _SwS;
	
	IEnumerator rocketUP() {
		
		yield return new WaitForSeconds (0.4f);
		_rocketUp = true;
		_rocketDown = false;
	}
	
	IEnumerator rocketDOWN() {
		
		yield return new WaitForSeconds (0.4f);
		_rocketDown = true;
		_rocketUp = false;
		
	}
	
	// Use this for initialization
	void Start () {
		
		if (_mechatron) {
			// The int overload of Random.Range gives 0 to 124. The value 130 matches no band, and
			// neither do 0, 33, 66 or 100 because the bounds are strict, so those rolls keep the
			// inspector's flags. The bands are: 1 to 32 parabola rocket, 34 to 65 plain rocket, 67
			// to 99 parabola rocket starting upward, and 101 to 124 straight forward.
			if (_mechatronWithBulletFollow) {patternRoll = 130;}
			if (_mechatronWithBulletFollow == false) {patternRoll = Random.Range(0,125);}
			
			if (patternRoll > 0 && patternRoll < 33) {
				_parabola = true; _rocket = true; _goForward = false; _rocketUp = false;
				}
			if (patternRoll > 33 && patternRoll < 66) {
				_goForward = false; _parabola = false; _rocket = true; _rocketUp = false;
				}
			if (patternRoll > 66 && patternRoll < 100) {
				_goForward = false; _parabola = true; _rocket = true; _rocketUp = true;
				}
			if (patternRoll > 100 && patternRoll < 125) {
				_goForward = true; _parabola = false; _rocket = false; _rocketUp = false;
				}
		}
		
		// A zero lifetime falls back to 3 seconds.
		if (destroyObjectTimer == 0f) { destroyObjectTimer = 3f;}
		_SwS = PC.Instance.transform.GetComponent("SpecialWeaponScript") as SpecialWeaponScript;
	}
	
	// Update is called once per frame
	void Update () {
		
		// This is normally true only in the frame the lifetime runs out, the same frame the
		// explosion spawns. It flashes the screen, sets the camera size and plays a random distant
		// explosion.
		if (timer > destroyObjectTimer-0.001f && _flashScreen) {
			Instantiate(_SwS.Blitz, new Vector3(Camera.main.transform.position.x, Camera.main.transform.position.y, Camera.main.transform.position.z+1), Camera.main.transform.rotation);
			Camera.main.orthographicSize = 7.5f;
			PC.Instance.transform.GetComponent<AudioSource>().PlayOneShot(_SwS.DistantExplosions[Random.Range(0,_SwS.DistantExplosions.Length)]);
		}
		
		if (timer < destroyObjectTimer) {
			timer += Time.deltaTime;
		}
		else{
			timer = 0f;
		
			Transform NuclearExplosion = Instantiate(_SwS.Explosion, transform.position, transform.rotation) as Transform;
			NuclearExplosion.LookAt(Camera.main.transform);
			NuclearExplosion.localScale = new Vector3(0.05f,0.05f,0.05f);
			
			if (_SpawnShards) {
				float RndS = 0f;
				
				// The same random offset is added to every shard's X angle, so all four turn
				// together by up to 90 degrees either way.
				if (_ShardsRandomDirection) { RndS = Random.Range(-90f,90f); }
				
				Transform BulletShard = Instantiate(BulletShardLR, transform.position, transform.rotation) as Transform;
				BulletShard.rotation = Quaternion.Euler (90+RndS,90,0f);
				
				BulletShard = Instantiate(BulletShardLR, transform.position, transform.rotation) as Transform; 
				BulletShard.rotation = Quaternion.Euler (0+RndS,90,0f);
				
				BulletShard = Instantiate(BulletShardLR, transform.position, transform.rotation) as Transform;
				BulletShard.rotation = Quaternion.Euler (270+RndS,90,0f);
				
				BulletShard = Instantiate(BulletShardLR, transform.position, transform.rotation) as Transform; 
				BulletShard.rotation = Quaternion.Euler (0+RndS,270,0f);
			}
			
			// Destroy is deferred, so the movement code below still runs once in this frame.
			Destroy(transform.gameObject);
		}
		
		if (_followPlayer) {
			Vector3 lookForward = PC.Instance.transform.position;
			transform.LookAt(lookForward);
		}
		
		if (_goUp) {
			transform.position += transform.up 	* bulletSpeed * Time.deltaTime;
		}
		if (_goForward) {
			transform.position += transform.forward 	* bulletSpeed * Time.deltaTime;
		}
		if (_goLeft) {
			transform.position += transform.right 	* bulletSpeed * Time.deltaTime;
		}
		if (_goRight) {
			transform.position -= transform.right 	* bulletSpeed * Time.deltaTime;
		}
		
		if (_rocket) {
			// While launchDegree is below 90, the bullet faces that angle about Z. Every frame in
			// one phase sends a switch that lands 0.4 seconds later. At 180 degrees per second,
			// the angle therefore swings about 72 degrees each way while the bullet flies along
			// its negative right axis.
			if (launchDegree < 90f) {
					transform.rotation = Quaternion.Euler(0f,0f,launchDegree);
			}
			
			if (_rocketUp) {
				launchDegree -= Time.deltaTime * 180f;
				SendMessage("rocketDOWN");
			}
			if (_rocketDown) {
				launchDegree += Time.deltaTime * 180f;
				SendMessage("rocketUP");
			}
			transform.position -= transform.right 	* bulletSpeed * Time.deltaTime;
		}
		
		if (_parabola) {
			// Adds 60 degrees per second until 90 is reached, so starting from 0 the arc bends
			// fully in 1.5 seconds. When _rocket is also set, both blocks change the same angle.
			if (launchDegree < 90f) {
				transform.rotation = Quaternion.Euler(0f,0f,launchDegree);
				launchDegree += Time.deltaTime * 60f;
			}
		}
	}
	
	void OnTriggerEnter(Collider other) {
		if(other.CompareTag ("Player")) {
			_SwS.GetComponent<AudioSource>().PlayOneShot(_SwS.explodeObject[Random.Range(0,_SwS.explodeObject.Length)]);
			
			PlayerHealth hpC = PC.Instance.transform.GetComponent("PlayerHealth") as PlayerHealth;
			
			if (hpC._immuneToDmg == false) {
				hpC.AddjustCurrentShield(-bulletDamage);
				
				// Full damage hits the shield first. A shield still above zero zooms the camera
				// and plays the shield sound; otherwise the metal sound plays and health also
				// takes full damage.
				if (hpC.CURShield > 0f) {
					Camera.main.orthographicSize = 7.2f;
					PC.Instance.transform.GetComponent<AudioSource>().PlayOneShot(hpC.bulletHitShield);
				}
				
				if (hpC.CURShield <= 0f) {
					PC.Instance.transform.GetComponent<AudioSource>().PlayOneShot(hpC.bulletHitMetal);
					hpC.AddjustCurrentHealth(-bulletDamage);
				}
			}	
			
			
			// Parenting makes a bullet that is not destroyed below ride along with the player
			// until its lifetime runs out, such as a left-moving or parabola-only bullet.
			transform.parent = other.transform;
			
			if (Blood != null) {
				Transform blood = Instantiate(Blood, new Vector3(transform.position.x, transform.position.y+1, transform.position.z), Quaternion.identity) as Transform;
				blood.LookAt(Camera.main.transform);
			}
			if (_goRight || _goUp || _goDown || _goForward) {
				SendMessage("SpawnAndDestroyExplosion");
				Destroy (transform.gameObject);
			}
			if (_rocket) {
				SendMessage("SpawnAndDestroyExplosion");
				Destroy (transform.gameObject);
			}
			
			
			
		}
		if (other.CompareTag ("Ground") && _blackHole == false) {
			SendMessage("SpawnAndDestroyExplosion");
			Destroy (transform.gameObject);
		}
	}
	
	IEnumerator SpawnAndDestroyExplosion() {
		
			// Runs synchronously up to the yield, so both effects spawn and get their timed destroys
			// even though the caller destroys this object, and so this coroutine, right after sending.
			Transform NuclearExplosion = Instantiate(_SwS.Explosion, transform.position, transform.rotation) as Transform;
			NuclearExplosion.LookAt(Camera.main.transform);
			NuclearExplosion.localScale = new Vector3(0.05f,0.05f,0.05f);
			
			
			Transform dust = Instantiate(_SwS.airExplosion, new Vector3(transform.position.x, transform.position.y-1, transform.position.z), transform.rotation) as Transform;
			dust.LookAt(Camera.main.transform);
			dust.localScale = new Vector3(0.05f,0.05f,0.05f);
		
			// The effects time out on their own, independent of this bullet.
			Destroy(NuclearExplosion.gameObject, 0.2f);
			Destroy(dust.gameObject, 0.2f);
			yield return new WaitForSeconds (0.2f);
	}
}
