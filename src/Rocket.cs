/*
 * Flies a spawned projectile along its local right axis while steering its Z angle, either as a
 * wobble that swaps direction through 0.4-second coroutines or as a falling arc. On hitting an
 * Enemy or Ground trigger, it spawns effects and sound from the player's SpecialWeaponScript and
 * destroys itself. AutoDestroy caps its lifetime at destroyTimer.
 */
using UnityEngine;
using System.Collections;

public class Rocket : MonoBehaviour{
	
	public float bulletSpeed;
	public float rocketDamage;
	public float launchDegree;
	public float destroyTimer;
	public bool _nukeUp;
	public bool _nukeDown;
	public bool _parabola;
	public Transform SmokeTrail;
	public int SwitchTimer;

	private SpecialWeaponScript _SwS;
	
	private void Start (){
		transform.rotation = Quaternion.identity;
		// The explosion prefabs and the impact clip are all read from this shared component on the
		// player.
		_SwS = PC.Instance.transform.GetComponent<SpecialWeaponScript>();
		SendMessage("AutoDestroy");		
	}
	
	private IEnumerator rocketUP (){
		yield return new WaitForSeconds(0.4f);
		_nukeUp = true;
		_nukeDown = false;
	}
	
	private IEnumerator rocketDOWN (){
		yield return new WaitForSeconds(0.4f);
		_nukeDown = true;
		_nukeUp = false;
	}

	private void Update (){
		// The rotation is applied before launchDegree changes below, so each frame's steering
		// shows one frame later.
		transform.rotation = Quaternion.Euler(0, 0, launchDegree);
		
		// Example: with SwitchTimer 100 at 50 fps the angle turns 2 degrees a frame, and each
		// frame here starts a swap to the other direction 0.4 seconds later.
		if (_nukeUp){
			launchDegree -=  Time.deltaTime * SwitchTimer;
			SendMessage("rocketDOWN");
		}
		
		if (_nukeDown){
			launchDegree +=  Time.deltaTime * SwitchTimer;
			SendMessage("rocketUP");
		}
		
		// The angle only ever decreases here, so the heading curves steadily clockwise into an
		// arc.
		if (_parabola){
			transform.rotation = Quaternion.Euler(0, 0, launchDegree);
			launchDegree -=  Time.deltaTime * SwitchTimer;
		}
		transform.position += transform.right * bulletSpeed * Time.deltaTime;	
		
	}
	
	private void OnTriggerEnter (Collider other){

		// ATTACK ENEMY //
		if (other.CompareTag( "Enemy")){
			if (SmokeTrail != null){
				// Detaching the trail and stopping its emission lets the existing particles fade
				// out instead of vanishing with the rocket.
				SmokeTrail.parent = null;
				ParticleEmitter pEmitter = SmokeTrail.GetComponent<ParticleEmitter>();
				pEmitter.emit = false;				
			}
			// Zoom kick; SpecialWeaponScript eases orthographicSize back to 7.
			Camera.main.orthographicSize = 8f;
			var Enemy = other.transform;
			var enemyhealth = (EnemyHealth)Enemy.GetComponent("EnemyHealth");	
			SendMessage("SpawnAndDestroyExplosion");
			// The shield absorbs the hit first; once it is at or below zero, health also takes the
			// same full rocketDamage.
			enemyhealth.AddjustCurrentShield(-rocketDamage);
			if (enemyhealth.CURshield <= 0f){
				enemyhealth.AddjustCurrentHealth(-rocketDamage);
			}
			_SwS.GetComponent<AudioSource>().PlayOneShot(_SwS.rocketExplode);
			Destroy(transform.gameObject);
		}
		
		//---------------------------------
		
		// DESTROY ON GROUND //
		if (other.CompareTag( "Ground")){
			if (SmokeTrail != null){
				SmokeTrail.parent = null;
				ParticleEmitter pEmitter = SmokeTrail.GetComponent<ParticleEmitter>();
				pEmitter.emit = false;				
			}
			Destroy(transform.gameObject);
			_SwS.GetComponent<AudioSource>().PlayOneShot(_SwS.rocketExplode);
			SendMessage("SpawnAndDestroyExplosion");	
		}
		
	}
	
	private IEnumerator AutoDestroy (){
		yield return new WaitForSeconds (destroyTimer);
		Destroy(transform.gameObject);	
	}
		
	private IEnumerator SpawnAndDestroyExplosion (){
		float randomRotation = Random.Range(0, 360);

		var rocketExplosion =(Transform)
			Instantiate(_SwS.NormalExplosion, 
						this.transform.position, transform.rotation); 
		
		var dust =(Transform)
			Instantiate(_SwS.airExplosion, 
						new Vector3  (this.transform.position.x, 
									  this.transform.position.y - 1f, 
		                              this.transform.position.z), transform.rotation); 
		
		rocketExplosion.LookAt(Camera.main.transform);
		rocketExplosion.localScale =  new Vector3 (0.05f, 0.05f, 0.05f);
		rocketExplosion.localRotation = Quaternion.Euler(0 , 180, randomRotation);
		dust.LookAt(Camera.main.transform);
		
		// Timed destroys, since the rocket is destroyed on impact and this coroutine ends with it.
		Destroy(rocketExplosion.gameObject, 0.2f);
		Destroy (dust.gameObject, 0.2f);
		
		// Reading .material creates a per-instance copy, and that copy is destroyed along with the
		// objects.
		Destroy(rocketExplosion.GetComponent<Renderer>().material, 0.2f);
		Destroy(dust.GetComponent<Renderer>().material, 0.2f);
		yield return new WaitForSeconds(0.2f);
	}
}
