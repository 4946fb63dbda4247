/*
 * Fires the gun automatically on a timer. Update aims it, picks a cooldown from the ShipSettings
 * maximums, and sends BulletSpawn whenever the fireRdy countdown reaches zero. BulletSpawn jitters
 * the aim, spawns a bullet and muzzle flash, flashes a light and sends Knock to kick the mount
 * back. Start looks up its references once, so a PC instance and an object tagged GM must exist by
 * then.
 */
using UnityEngine;
using System.Collections;

public class Gun : MonoBehaviour {

	public int AmmoAvailable;
	public int MAXammo;
	public int CURammo;

	private int AmmoLeftToReload;
	public Transform WeaponMount;
	
	public Transform MuzzleFlash;
	public Transform Bullet;
	public Transform Shell;
	public Transform Crosshair;
	public Transform FireLight;
	public Transform FlashLight;
	
	public AudioClip ShootSound;
	public AudioClip ReloadSound;
	public AudioClip DryFireSound;
	
	public AudioClip[] shellSound;
	
	private float fireSpeedMainGun;
	private float fireSpeedSideGun;

	
	public bool _flashlight;

	public bool _mainGun;
	public bool _sideGun;

	public bool _lockGunInPlace;
	public float _GunDegree;
	
	private ShipSettings _ss;
	
	private GameSettings _gm;
	
	public float Spread;
	
	private SpecialWeaponScript _SwS;
	
	
	public GUISkin mySkin;
	
	public float holsterWeaponTimer;
	void Start () {

		AmmoAvailable = 100;
		CURammo = 15;
		
		_ss = PC.Instance.transform.GetComponent<ShipSettings>();
		
		_SwS = PC.Instance.transform.GetComponent<SpecialWeaponScript> ();
		
		_gm = GameObject.FindGameObjectWithTag("GM").transform.GetComponent<GameSettings>();
		
		// Replaces the 15 set above, so the gun starts with MAXammo.
		CURammo = MAXammo;
		

	}
	
	void OnGUI(){
		
		GUI.skin = mySkin;
		
	}
	

	private float fireRdy;


	public float burstCoolDown;

	public float CrosshairZoom;
	public float CrosshairMoveRight;
	public float CrosshairMoveDown;
	

	void Update () {
		
		// The aim resets every frame, which also discards the spread BulletSpawn added.
		transform.rotation = Quaternion.Euler(0,0,_GunDegree);
		
		if (_lockGunInPlace){
			
			
			transform.rotation = PC.Instance.transform.parent.rotation;
			
		}
		
		// During a power-up the cooldown is a quarter, so a maximum of 2 becomes 0.5. A gun marked
		// both main and side gets the side value, because that test runs last.
		if (_ss.powerUpDuration >= 0){
			
			fireSpeedMainGun = _ss.MAXfireSpeedMainGun / 4;

			fireSpeedSideGun = _ss.MAXfireSpeedSideGun / 4;
			
			
		}
		
		else{
			
			fireSpeedMainGun = _ss.MAXfireSpeedMainGun;
			
				fireSpeedSideGun = _ss.MAXfireSpeedSideGun;
			
		}
		
		if (_mainGun){
			
			burstCoolDown = fireSpeedMainGun;
			
		}
		
		if (_sideGun){
			
			
			burstCoolDown = fireSpeedSideGun;
			
			
		}
		
		// With burstCoolDown 0, fireRdy stays 0 and a shot is sent every unpaused frame.
		if (!_gm._pauseGame && fireRdy == 0)
		{
			
			fireRdy = burstCoolDown;



			
			if (fireRdy == burstCoolDown)
			{
				

				
				SendMessage( "BulletSpawn" );
				
				
			}
			
		}
		
		if (fireRdy > 0)
		{
			
			
			// Counts down at 0.2 per second, so a cooldown of 0.5 gives one shot every 2.5
			// seconds. The clamp below lets the == 0 test fire again.
			fireRdy -= Time.deltaTime * 0.2f;


		}

		if (fireRdy < 0)
		{

			fireRdy = 0;

		}

		
		if( Input.GetButtonDown( "Reload" ) && Time.time - holsterWeaponTimer > 1  )
		{
			
		}

	}


	
	/// <summary>
	/// Waits burstCoolDown real seconds, a fifth of the countdown, so the mount is back before the
	/// next shot.
	/// </summary>
	public IEnumerator Knock(){
		
		WeaponMount.transform.Translate (-0.1f, 0, 0);
		
		
		
		
		
		yield return new WaitForSeconds(burstCoolDown);

		WeaponMount.transform.Translate (0.1f, 0, 0);
			
	}

	private IEnumerator BulletSpawn(){


		
		float spread = Random.Range(-Spread,Spread);
		
		// The spread is added to the aim angle. With Spread 5, bullets leave within 5 degrees of
		// it about z.
		transform.rotation = transform.rotation * Quaternion.Euler(0,0,spread);
		
		if (CURammo > 0)
		{
			
			FlashLight.gameObject.SetActive(true);
			
			_SwS.GetComponent<AudioSource>().PlayOneShot(ShootSound);
			
			Instantiate(this.Bullet,transform.position,transform.rotation);
			
			SendMessage( "Knock" );
			
			Transform muzzleflash = Instantiate(MuzzleFlash, transform.position,transform.rotation) as Transform;
			
			// Turns the flash toward Camera.main, so a main camera must exist.
			muzzleflash.LookAt(Camera.main.transform);
			
			yield return new WaitForSeconds(0.1f);
			
			FlashLight.gameObject.SetActive(false);	
			
			yield return new WaitForSeconds(1f);
			
		}
		
			// With no ammo only the dry-fire sound plays, from this object's own AudioSource.
			if (CURammo <= 0){
		
			GetComponent<AudioSource>().PlayOneShot( DryFireSound );
			
			}

	}

}
