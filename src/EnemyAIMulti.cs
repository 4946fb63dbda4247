/*
 * Drives an enemy that fires on a timer and damages the player on contact. Update adds time to
 * cooldown against shootingSpeed, which the enrage check or a LandscapeTravel object's speed flags
 * can overwrite each frame, and on each firing tick sends "SpawnBullet". That coroutine plays
 * sounds through the player's SpecialWeaponScript audio source and spawns projectiles for every
 * pattern flag that is enabled. Each shot sets gunRecoil to 20, which Update decays and applies to
 * the Gun's pitch. Start caches _SwS, _LST and _eh, which the later methods use.
 */
using System;
using System.Collections;
using UnityEngine;

public class EnemyAIMulti : MonoBehaviour
{
	private void Awake()
	{
	}

	private void Start()
	{
		// SpawnBullet plays every sound through the AudioSource on this object, so the player
		// object must carry both components.
		this._SwS = PC.Instance.transform.GetComponent<SpecialWeaponScript>();
		// If no object is tagged "LvL2", _LST stays null and level speed never overrides
		// shootingSpeed.
		if (this._LST == null)
		{
			GameObject levelObject = GameObject.FindGameObjectWithTag("LvL2");
			if (levelObject != null)
			{
				this._LST = levelObject.transform.GetComponent<LandscapeTravel>();
			}
		}
		if (this._randomFire)
		{
			// Each enemy gets its own interval between 1 and 3 seconds. Update replaces it when
			// enrage or a LandscapeTravel speed flag applies.
			this.shootingSpeed = UnityEngine.Random.Range(1f, 3f);
		}
		this._eh = base.transform.GetComponent<EnemyHealth>();
		this._damageOnce = true;
	}

	private IEnumerator SpawnBullet()
	{
		this._SwS.transform.GetComponent<AudioSource>().PlayOneShot(this.ShootSound);
		if (this._multiFireSound)
		{
			// Random.Range with ints excludes the upper bound, so the index runs from 0 to
			// Length-1. The array needs at least one clip.
			this._SwS.transform.GetComponent<AudioSource>().PlayOneShot(this.ShootSoundMulti[UnityEngine.Random.Range(0, this.ShootSoundMulti.Length)]);
		}
		// With a spawn point, the pattern blocks below run in order within one coroutine call, so
		// several enabled flags stack their shots.
		if (this.BulletSpawnPoint != null)
		{
			this.gunRecoil = 20f;
			this.bullet = (UnityEngine.Object.Instantiate(this.AmmoType, this.BulletSpawnPoint.transform.position, this.BulletSpawnPoint.transform.rotation) as Transform);
			if (this._burstShot)
			{
				// The burst adds four more bullets at 0.1 s intervals, five in all over 0.4 s.
				// Before each one, the spawn point is turned to a random pitch from -5 to 10
				// degrees with yaw -90, and it keeps the last rotation afterwards.
				yield return new WaitForSeconds(0.1f);
				this.gunRecoil = 20f;
				this.Bulletspread = UnityEngine.Random.Range(-5f, 10f);
				this.BulletSpawnPoint.rotation = Quaternion.Euler(this.Bulletspread, -90f, 0f);
				this.bullet = (UnityEngine.Object.Instantiate(this.AmmoType, this.BulletSpawnPoint.transform.position, this.BulletSpawnPoint.transform.rotation) as Transform);
				yield return new WaitForSeconds(0.1f);
				this.gunRecoil = 20f;
				this.Bulletspread = UnityEngine.Random.Range(-5f, 10f);
				this.BulletSpawnPoint.rotation = Quaternion.Euler(this.Bulletspread, -90f, 0f);
				this.bullet = (UnityEngine.Object.Instantiate(this.AmmoType, this.BulletSpawnPoint.transform.position, this.BulletSpawnPoint.transform.rotation) as Transform);
				yield return new WaitForSeconds(0.1f);
				this.gunRecoil = 20f;
				this.Bulletspread = UnityEngine.Random.Range(-5f, 10f);
				this.BulletSpawnPoint.rotation = Quaternion.Euler(this.Bulletspread, -90f, 0f);
				this.bullet = (UnityEngine.Object.Instantiate(this.AmmoType, this.BulletSpawnPoint.transform.position, this.BulletSpawnPoint.transform.rotation) as Transform);
				yield return new WaitForSeconds(0.1f);
				this.gunRecoil = 20f;
				this.Bulletspread = UnityEngine.Random.Range(-5f, 10f);
				this.BulletSpawnPoint.rotation = Quaternion.Euler(this.Bulletspread, -90f, 0f);
				this.bullet = (UnityEngine.Object.Instantiate(this.AmmoType, this.BulletSpawnPoint.transform.position, this.BulletSpawnPoint.transform.rotation) as Transform);
			}
			if (this._mines)
			{
				// Mines come from BulletSpawnPoint2, so that point must be assigned whenever
				// _mines is set.
				UnityEngine.Object.Instantiate(this.AmmoTypeMine, this.BulletSpawnPoint2.transform.position, this.BulletSpawnPoint2.transform.rotation);
			}
			if (this._burstShotOnPlayer)
			{
				// Five shots 0.1 s apart along the spawn point's current rotation, each with its
				// own random clip.
				this._SwS.transform.GetComponent<AudioSource>().PlayOneShot(this.ShootSoundMulti[UnityEngine.Random.Range(0, this.ShootSoundMulti.Length)]);
				this.gunRecoil = 20f;
				this.bullet = (UnityEngine.Object.Instantiate(this.AmmoType, this.BulletSpawnPoint.transform.position, this.BulletSpawnPoint.transform.rotation) as Transform);
				yield return new WaitForSeconds(0.1f);
				this._SwS.transform.GetComponent<AudioSource>().PlayOneShot(this.ShootSoundMulti[UnityEngine.Random.Range(0, this.ShootSoundMulti.Length)]);
				this.gunRecoil = 20f;
				this.bullet = (UnityEngine.Object.Instantiate(this.AmmoType, this.BulletSpawnPoint.transform.position, this.BulletSpawnPoint.transform.rotation) as Transform);
				yield return new WaitForSeconds(0.1f);
				this._SwS.transform.GetComponent<AudioSource>().PlayOneShot(this.ShootSoundMulti[UnityEngine.Random.Range(0, this.ShootSoundMulti.Length)]);
				this.gunRecoil = 20f;
				this.bullet = (UnityEngine.Object.Instantiate(this.AmmoType, this.BulletSpawnPoint.transform.position, this.BulletSpawnPoint.transform.rotation) as Transform);
				yield return new WaitForSeconds(0.1f);
				this._SwS.transform.GetComponent<AudioSource>().PlayOneShot(this.ShootSoundMulti[UnityEngine.Random.Range(0, this.ShootSoundMulti.Length)]);
				this.gunRecoil = 20f;
				this.bullet = (UnityEngine.Object.Instantiate(this.AmmoType, this.BulletSpawnPoint.transform.position, this.BulletSpawnPoint.transform.rotation) as Transform);
				yield return new WaitForSeconds(0.1f);
				this._SwS.transform.GetComponent<AudioSource>().PlayOneShot(this.ShootSoundMulti[UnityEngine.Random.Range(0, this.ShootSoundMulti.Length)]);
				this.gunRecoil = 20f;
				this.bullet = (UnityEngine.Object.Instantiate(this.AmmoType, this.BulletSpawnPoint.transform.position, this.BulletSpawnPoint.transform.rotation) as Transform);
			}
			if (this._DoubleRockets)
			{
				this.gunRecoil = 20f;
				this.bullet = (UnityEngine.Object.Instantiate(this.AmmoType2, this.BulletSpawnPoint2.transform.position, this.BulletSpawnPoint2.transform.rotation) as Transform);
				yield return new WaitForSeconds(1f);
			}
		}
		else
		{
			// Without a spawn point, the projectile comes from the enemy's own transform.
			this.gunRecoil = 20f;
			if (this.AmmoType != null)
			{
				// The shot is shifted along world X by bulletOffsetX and uses the enemy's
				// rotation.
				UnityEngine.Object.Instantiate(this.AmmoType, new Vector3(base.transform.position.x + this.bulletOffsetX, base.transform.position.y, base.transform.position.z), base.transform.rotation);
			}
			if (this._DoubleRockets)
			{
				this.gunRecoil = 20f;
				yield return new WaitForSeconds(0.3f);
				// The second projectile follows 0.3 s later at the enemy's position, with no X
				// offset.
				UnityEngine.Object.Instantiate(this.AmmoType2, base.transform.position, base.transform.rotation);
			}
		}
	}

	private void Update()
	{
		if (this._mechatronEnrage)
		{
			// Example: with MAXhealth 1000, CURhealth 499 switches to single shots every 1 s. At
			// 500 or more, the enemy bursts every 3 s.
			if (this._eh.CURhealth < this._eh.MAXhealth / 2f)
			{
				this._burstShotOnPlayer = false;
				this.shootingSpeed = 1f;
			}
			else
			{
				this._burstShotOnPlayer = true;
				this.shootingSpeed = 3f;
			}
		}
		if (this.Gun != null)
		{
			// Right after a shot the pitch is 110 degrees, and it returns toward 90 as the recoil
			// decays.
			this.Gun.transform.rotation = Quaternion.Euler(90f + this.gunRecoil, 90f, 0f);
		}
		if (this.gunRecoil > 0f)
		{
			// At 150 degrees per second, a recoil of 20 decays in about 0.13 s.
			this.gunRecoil -= Time.deltaTime * 150f;
		}
		if (this._LST != null)
		{
			// These checks run in order, so when several flags are set the last one wins (_speed3
			// gives 0.5 s).
			if (this._LST._speed1)
			{
				this.shootingSpeed = 2f;
			}
			if (this._LST._speed2)
			{
				this.shootingSpeed = 1f;
			}
			if (this._LST._speed3)
			{
				this.shootingSpeed = 0.5f;
			}
		}
		this.cooldown += Time.deltaTime;
		// Example: with shootingSpeed 2 and cooldown at 2.01, the enemy fires and cooldown resets
		// in the same frame.
		if (this.cooldown >= this.shootingSpeed && this._shooter)
		{
			// SendMessage starts SpawnBullet as a coroutine, so its waits run over the following
			// frames.
			base.SendMessage("SpawnBullet");
		}
		// The reset happens whether or not _shooter is set.
		if (this.cooldown > this.shootingSpeed)
		{
			this.cooldown = 0f;
		}
	}

	private void OnTriggerEnter(Collider other)
	{
		if (other.CompareTag("Player"))
		{
			PlayerHealth playerHealth = PC.Instance.GetComponent<PlayerHealth>();
			// Because the flag is set to true just before the check, every Player trigger entry
			// applies the damage.
			this._damageOnce = true;
			if (this._damageOnce)
			{
				Camera.main.orthographicSize = 8f;
				if (!playerHealth._immuneToDmg)
				{
					// The shield takes the hit first. Health loses the same amount only if the
					// shield is at or below zero afterwards.
					playerHealth.AddjustCurrentShield(-this.objectImpactDMG);
					if (playerHealth.CURShield <= 0f)
					{
						playerHealth.AddjustCurrentHealth(-this.objectImpactDMG);
					}
				}
				if (this._destroyEnemyOnImpact)
				{
					EnemyHealth enemyHealth = base.transform.GetComponent<EnemyHealth>();
					// Bosses are exempt. Other enemies lose 5000 health, and 5000 shield only if
					// their shield is already at or below zero.
					if (!enemyHealth._boss)
					{
						enemyHealth.AddjustCurrentHealth(-5000f);
						if (enemyHealth.CURshield <= 0f)
						{
							enemyHealth.AddjustCurrentShield(-5000f);
						}
					}
				}
				this._damageOnce = false;
			}
		}
	}

	/// <summary>
	/// Main projectile prefab. It is null-checked only on the path without a spawn point.
	/// </summary>
	public Transform AmmoType;

	public Transform AmmoType2;

	public Transform AmmoTypeBoss;

	public Transform AmmoTypeMine;

	public AudioClip ShootSound;

	public AudioClip[] ShootSoundMulti;

	public int objectImpactDMG;

	/// <summary>
	/// Seconds between shots, compared with cooldown in Update.
	/// </summary>
	public float shootingSpeed;

	public bool _shooter;

	private bool _isShooting;

	[HideInInspector]
	public float cooldown;

	private bool _damageOnce;

	private bool _moving;

	public bool _burstShot;

	public bool _burstShotOnPlayer;

	public bool _randomFire;

	public bool _shootRocketSound;

	public bool _shootSound;

	private EnemyHealth _eh;

	public bool _destroyEnemyOnImpact;

	public bool _DoubleRockets;

	public bool _mines;

	public bool _mechatronEnrage;

	public bool _multiFireSound;

	public Transform BulletSpawnPoint;

	public Transform BulletSpawnPoint2;

	private LandscapeTravel _LST;

	public float bulletOffsetX;

	/// <summary>
	/// Random pitch in degrees applied to BulletSpawnPoint during a burst.
	/// </summary>
	private float Bulletspread;

	public Transform Gun;

	private SpecialWeaponScript _SwS;

	private Transform bullet;

	/// <summary>
	/// Extra gun pitch in degrees: set to 20 by each shot and decayed in Update.
	/// </summary>
	private float gunRecoil;
}
