/*
 * Holds the player's special-weapon prefabs and audio clips, which Rocket reads through
 * PC.Instance, and drives their timing. Update eases the camera zoom back to 7 and reapplies the
 * shield and gun level tables to ShipSettings and PlayerHealth. It also advances the rocket, bomb
 * and ultimate cooldowns and derives the ready flags from them. The Spawn coroutines launch
 * staggered volleys sized by MAXRockets or MAXBombs, and OnGUI paces an air-support barrage of one
 * rocket per accumulated second.
 */
using UnityEngine;
using System.Collections;

public class SpecialWeaponScript : MonoBehaviour {

	public GUISkin mySkin;
	public Transform SmokeTrail;
	public Transform NormalExplosion;
	public Transform Explosion;
	public Transform WaterExplosion;
	public Transform rocketExplosion;
	public Transform airExplosion;
	public Transform rocketLaunch;
	public Transform hitGroundDust;
	public Transform hitGroundExplosion;
	public Transform hitGroundHole;
	public Transform Blitz;
	public Transform enemy;
	
	public int RocketsAvailable;
	public int BombsAvailable;
	public int AirStrikeAvailable;
	
	public Transform SpecialNukeMount;
	public bool _AOEdamage;
	
	public Transform Rocket;
	public Transform Rocket2;
	public Transform Rocket3;
	public Transform Rocket4;
	public Transform Bomb;
	public Transform HomingMissle;
	public Transform HomingMissle2;
		
	public AudioClip[] DistantExplosions;
	public AudioClip rocketExplode;
	public AudioClip homingExplode;
	public AudioClip[] explodeObject;
	public AudioClip bombFall;
	
	public AudioClip Launch;
	public AudioClip LaunchHoming;
	public AudioClip LaunchHomingEnabled;
	public AudioClip DebrisHit;
	
	public AudioClip TargetAcquired;
	public AudioClip TargetLocked;
	public AudioClip TargetLost;
	public AudioClip MissileLaunched;
	
	public AudioClip Alarm;
	public AudioClip ShootLazerHard;
	
	public float GLOBALcooldown;
	
	public bool _COOLdownRDYrockets;
	public bool _COOLdownRDYbombs;
	
	public float timerRockets;
	public float timerBombs;

	private ShipSettings _Ss;
	private PlayerHealth _ph;	
		
	public bool _defaultCameraPosition;
	public bool _spawnRocketOnce;

	public Transform AirSupportRocket;
	public Transform AirSupportLaucher;
	public bool _airSupport;
	private bool _airSupportTick;
	
	public float timerUltimate;
	public float GlobalUltimateCD;
	
	public AudioClip[] __AISPEECH___;
	public AudioClip BonusSpeed;
	public AudioClip BonusGuns;
	public AudioClip HealUp;
	public AudioClip RocketAdded;
	public AudioClip BombAdded;
	public AudioClip ShipDamaged;
	public AudioClip Immune;
	public AudioClip TimeWarp;
	public AudioClip AirStrike;
	private Event e;
	public float a;
	public float b;
	private float time;
	public int counter;
	private Transform rocket;
	private Transform rocket2;
	private Transform rocket3;
	private Transform rocket4;
	private Transform rocket5;
	
	private void Start () {
		// Starting at the full cooldown makes the ultimate ready at once.
		timerUltimate = GlobalUltimateCD;
		_spawnRocketOnce = true;	
		_Ss = PC.Instance.transform.GetComponent<ShipSettings>();
		_ph = PC.Instance.transform.GetComponent<PlayerHealth>();
	}
		
	/// <summary>
	/// Update calls this by name while _AOEdamage is set, so the flag clears about 0.01 seconds
	/// later and area damage lasts roughly one frame.
	/// </summary>
	private IEnumerator enableAOEdmg(){
		yield return new WaitForSeconds(0.01f);
		_AOEdamage = false;
	}
	
	private void OnGUI (){
		GUI.skin = mySkin;
		// Each accumulated second fires one AirSupport rocket. Starting from counter 0, the count
		// climbs to 31, so a barrage is 31 rockets before _airSupport turns off. counter is not
		// reset here.
		if (_airSupport){
			time += Time.deltaTime;
			if (time > 1f){
				counter ++;
				SendMessage ("AirSupport");
				time = 0;
			}
			if (counter > 30){
				_airSupport = false;
			}
		}
	}
	
	private void Update (){
		// Lerp uses t = 20*deltaTime. At 60 fps t is about 0.33, so a size of 8 set by a rocket
		// hit becomes about 7.67 on the next frame.
		if (Camera.main.orthographicSize != 7f)
			Camera.main.orthographicSize = Mathf.Lerp (Camera.main.orthographicSize, 7, 20f * Time.deltaTime);
		
		ShieldSpecs();
		GunSpecs();

		if (timerUltimate < GlobalUltimateCD){
			timerUltimate +=  Time.deltaTime;
		}
		
		// The timers stop counting at the first value past GLOBALcooldown, so they never grow
		// without bound.
		if (timerRockets <= GLOBALcooldown){
			timerRockets += Time.deltaTime;
		}
		
		if (timerBombs <= GLOBALcooldown){
			timerBombs += Time.deltaTime;
		}
		
		// A timer exactly equal to GLOBALcooldown matches neither test and keeps its previous
		// flag.
		if (timerRockets < GLOBALcooldown){
			_COOLdownRDYrockets = false;
		}
		if (timerRockets > GLOBALcooldown){
			_COOLdownRDYrockets = true;
		}
		
		if (timerBombs < GLOBALcooldown){
			_COOLdownRDYbombs = false;
		}
		if (timerBombs > GLOBALcooldown){
			_COOLdownRDYbombs = true;
		}
		
		// The first time rockets are ready with an enemy assigned, both the rocket and bomb
		// cooldowns restart once.
		if (_spawnRocketOnce && _COOLdownRDYrockets){
			if (enemy != null){
				_spawnRocketOnce = false;
				timerRockets = 0;
				timerBombs = 0;
			}
		}
		
		if (_AOEdamage){
			SendMessage("enableAOEdmg");
		}		
	}
	
	private void ShieldSpecs (){
		// This runs every frame, so the table overrides any other writes to shieldRegeneration and
		// MAXShield, and a level outside 1 to 5 leaves them as they were. Example: level 3 gives
		// 0.07 regeneration and a 150 max shield.
		if (_Ss.shieldLevel == 1){
			_Ss.shieldRegeneration = 0.03f;
			_ph.MAXShield = 100f;
		}
		
		if (_Ss.shieldLevel == 2){
			_Ss.shieldRegeneration = 0.06f;
			_ph.MAXShield = 125f;
		}
		
		if (_Ss.shieldLevel == 3){
			_Ss.shieldRegeneration = 0.07f;
			_ph.MAXShield = 150f;
		}
		
		if (_Ss.shieldLevel == 4){
			_Ss.shieldRegeneration = 0.08f;
			_ph.MAXShield = 175f;
		}
		
		if (_Ss.shieldLevel == 5){
			_Ss.shieldRegeneration = 0.11f;
			_ph.MAXShield = 200f;
		}
	}
	
	private void GunSpecs (){
		// Higher gun levels lower MAXfireSpeedSideGun and lengthen MAXPowerUpDuration; level 4,
		// for example, gives 0.06 and 2.5. Levels outside 1 to 5 change nothing.
		if (_Ss.GunLevel == 1){
			_Ss.MAXfireSpeedSideGun = 0.1f;
			_Ss.MAXPowerUpDuration = 1f;
		}
		
		if (_Ss.GunLevel == 2){
			_Ss.MAXfireSpeedSideGun = 0.08f;
			_Ss.MAXPowerUpDuration = 1.5f;
		}
		
		if (_Ss.GunLevel == 3){
			_Ss.MAXfireSpeedSideGun = 0.07f;
			_Ss.MAXPowerUpDuration = 2f;
		}
		
		if (_Ss.GunLevel == 4){
			_Ss.MAXfireSpeedSideGun = 0.06f;
			_Ss.MAXPowerUpDuration = 2.5f;
		}
		
		if (_Ss.GunLevel == 5){
			_Ss.MAXfireSpeedSideGun = 0.05f;
			_Ss.MAXPowerUpDuration = 3f;
		}
	}
	
	private IEnumerator SpawnBomb (){
		#region
		// This needs an object tagged GM with a GameSettings component, and transform.parent must
		// exist because every bomb takes its rotation.
		GameSettings _gs = GameObject.FindGameObjectWithTag("GM").transform.GetComponent<GameSettings>();
		_gs.transform.GetComponent<AudioSource>().PlayOneShot(_gs.ButtonClickAccepted);
		GetComponent<AudioSource>().PlayOneShot(bombFall);
		
		// Bombs drop 0.2 seconds apart, 0.1 below this mount. With MAXBombs 3 they land at the
		// centre, then +0.5 and -0.5 on X over 0.4 seconds; a fourth and fifth bomb reuse the
		// centre.
		Instantiate(Bomb, new Vector3 ((transform.position.x),
		   			                       transform.position.y - 0.1f, 
			                                 transform.position.z), transform.parent.rotation); 
		yield return new WaitForSeconds(0.2f);
		if (_Ss.MAXBombs>1){
			Instantiate(Bomb, new Vector3 ((transform.position.x + 0.5f),
			   			                       transform.position.y - 0.1f, 
				                                 transform.position.z), transform.parent.rotation); 
		}
		yield return new WaitForSeconds(0.2f);
		if (_Ss.MAXBombs>2){
			Instantiate(Bomb, new Vector3 ((transform.position.x - 0.5f),
			   			                       transform.position.y - 0.1f, 
			                                    transform.position.z), transform.parent.rotation);
		}
		yield return new WaitForSeconds(0.2f);
		if (_Ss.MAXBombs>3){
			Instantiate(Bomb, new Vector3 ((transform.position.x),  
				                                transform.position.y - 0.1f, 
				                                 transform.position.z), transform.parent.rotation); 
		}
		yield return new WaitForSeconds(0.2f);
		if (_Ss.MAXBombs>4){
			Instantiate(Bomb, new Vector3 ((transform.position.x),  
				                                transform.position.y - 0.1f, 
				                                 transform.position.z), transform.parent.rotation); 
		}
		#endregion
	}
	
	private IEnumerator SpawnHomingMissle (){
		#region
		GetComponent<AudioSource>().PlayOneShot(LaunchHoming);
		var missleHoming =(Transform)
			Instantiate(HomingMissle, transform.position, transform.parent.rotation); 
		yield return new WaitForSeconds(0.2f);
		var missleHoming2 =(Transform)
			Instantiate(HomingMissle2, transform.position, transform.parent.rotation); 
		// Missiles still alive after 5 seconds are removed. The null checks skip any already
		// destroyed, since destroyed Unity objects compare equal to null.
		yield return new WaitForSeconds(5f);
		if (missleHoming != null){
			Destroy (missleHoming.gameObject);
		}
		if (missleHoming2 != null){
			Destroy (missleHoming2.gameObject);
		}
		#endregion
	}
	
	private IEnumerator SpawnRocketS (){
		#region
		GameSettings _gs = GameObject.FindGameObjectWithTag("GM").transform.GetComponent<GameSettings>();
		_gs.transform.GetComponent<AudioSource>().PlayOneShot(_gs.ButtonClickAccepted);
		GetComponent<AudioSource>().PlayOneShot(Launch);
		var rocketExplosionLaunch =(Transform)
			Instantiate(rocketLaunch, transform.position, transform.rotation); 
		rocketExplosionLaunch.LookAt(Camera.main.transform);
		
		// Rockets leave 0.1 seconds apart, one per MAXRockets up to five, and the fifth reuses the
		// Rocket2 prefab. The rocket fields hold only the latest volley.
		rocket =(Transform)
			Instantiate(Rocket, transform.position, transform.parent.rotation); 
		yield return new WaitForSeconds(0.1f);
		if (_Ss.MAXRockets > 1){
			rocket2 =(Transform)
				Instantiate(Rocket2, transform.position, transform.parent.rotation); 
		}
		yield return new WaitForSeconds(0.1f);
		if (_Ss.MAXRockets > 2){
			rocket3 =(Transform)
				Instantiate(Rocket3, transform.position, transform.parent.rotation); 
		}
		yield return new WaitForSeconds(0.1f);
		if (_Ss.MAXRockets > 3){
			rocket4 =(Transform)
				Instantiate(Rocket4, transform.position, transform.parent.rotation); 
		}
		yield return new WaitForSeconds(0.1f);
		if (_Ss.MAXRockets > 4){
			rocket5 =(Transform)
				Instantiate(Rocket2, transform.position, transform.parent.rotation); 
		}
		
		
		#endregion
	}
	
	private IEnumerator AirSupport () {
		// The integer Range overload makes the X offset a whole number from -20 to 4 relative to
		// AirSupportLaucher.
		float offsetX = Random.Range (-20, 5);
		Instantiate(AirSupportRocket, new Vector3 ((AirSupportLaucher.transform.position.x) + offsetX, 
			                                           AirSupportLaucher.transform.position.y, 
			                                           AirSupportLaucher.transform.position.z), AirSupportLaucher.transform.rotation);
		yield return new WaitForSeconds(3f);
	}

}
