//Shooting gun: missile, sword swosh, explo.
using UnityEngine;
using System.Collections;

/// <summary>
/// A coroutine loop in Start drives the boss. In Idle it watches the parent's EnemyAIMulti
/// cooldown, then switches to Attack and starts FireAtAnimationEnd through SendMessage, which
/// starts coroutine methods. That coroutine plays an animation and fires one of three volleys,
/// firing it twice below half health, and then puts the state back to Idle.
/// </summary>
public class LVL2bossAI : MonoBehaviour
{
	public Transform gunMountTail; //Moving and attacking guns.
	public Transform gunBodyMount; //Mount around body and shoot.
	public AudioClip _swoshShot;
	public AudioClip _normalShot;
	public AudioClip _heavyShot;

	/// <summary>
	/// The tail and all-around volleys clear this flag; this class never sets it true.
	/// </summary>
	public bool _fireCanon; //For Animation.
	private bool _fireCanonOnce;

	public enum State
	{
		Idle,
		MoveTo,
		Attack,
		Death
	}
	/// <summary>
	/// Start's loop acts only in Idle. In Attack it waits until FireAtAnimationEnd sets Idle again,
	/// so only one attack runs at a time.
	/// </summary>
	public State _state;

	/// <summary>
	/// Both are read from the parent, which must carry EnemyAIMulti and EnemyHealth. They supply
	/// the ammo prefabs, the cooldown and the health checks.
	/// </summary>
	private EnemyAIMulti _eAI;
	private EnemyHealth _eh;

    private bool _rotate;
    public float rotate;

	void Awake()
	{
		_eAI = transform.parent.GetComponent<EnemyAIMulti>();
		_eh = transform.parent.GetComponent<EnemyHealth>();
	}
	IEnumerator Start()
	{
		// Looping lets idle, attack and spin keep playing between cross-fades.
		GetComponent<Animation>().wrapMode = WrapMode.Loop;

		while(true)
		{
			switch (_state) {
			case State.Idle:
				IdleFUNCTION();
				// Fires once the parent's cooldown is within 0.1 of shootingSpeed; for example,
				// with a shootingSpeed of 2 it fires at 1.9. The state changes first, so on later
				// frames this branch is skipped and the attack is sent only once.
				if(_eAI.cooldown >= _eAI.shootingSpeed - 0.1f)
				{
					_state = State.Attack;
					SendMessage("FireAtAnimationEnd");
				}
			break;
			case State.MoveTo:
			break;
			case State.Attack:
			break;
			case State.Death:
			break;
			}
			// Waits one frame between state checks.
			yield return null;
		}
	}
	void IdleFUNCTION()
	{
		GetComponent<Animation>().CrossFade("idle");
	}
	/// <summary>
	/// The heavy volley fires from 1 unit left of gunBodyMount. Three AmmoType shots go out at 0,
	/// 320 and 340 degrees, then six AmmoTypeBoss shots go out from 40 to 140 degrees in steps of
	/// 20. Shots are spaced 0.01 seconds apart.
	/// </summary>
	IEnumerator FireFrontGuns()
	{
		transform.GetComponent<AudioSource>().PlayOneShot(_heavyShot);

		Transform fireball = Instantiate(_eAI.AmmoType, new Vector3(gunBodyMount.transform.position.x - 1, gunBodyMount.transform.position.y, gunBodyMount.transform.position.z), gunBodyMount.rotation) as Transform;
		// The spawn rotation is overwritten, so the shot's direction comes only from this fixed z
		// angle and not from the mount.
		fireball.rotation = Quaternion.Euler(0,0,0);
		yield return new WaitForSeconds(0.01f);
		fireball = Instantiate(_eAI.AmmoType, new Vector3(gunBodyMount.transform.position.x - 1, gunBodyMount.transform.position.y, gunBodyMount.transform.position.z), gunBodyMount.rotation) as Transform;
		fireball.rotation = Quaternion.Euler(0,0,320);
		yield return new WaitForSeconds(0.01f);
		fireball = Instantiate(_eAI.AmmoType, new Vector3(gunBodyMount.transform.position.x - 1, gunBodyMount.transform.position.y, gunBodyMount.transform.position.z), gunBodyMount.rotation) as Transform;
		fireball.rotation = Quaternion.Euler(0,0,340);

		// There is no wait before this shot, so it spawns in the same frame as the third fireball.
		Transform bullet = Instantiate(_eAI.AmmoTypeBoss, new Vector3(gunBodyMount.transform.position.x - 1, gunBodyMount.transform.position.y, gunBodyMount.transform.position.z), gunBodyMount.rotation) as Transform;
		bullet.rotation = Quaternion.Euler(0,0,40);
		yield return new WaitForSeconds(0.01f);

		bullet = Instantiate(_eAI.AmmoTypeBoss, new Vector3(gunBodyMount.transform.position.x - 1, gunBodyMount.transform.position.y, gunBodyMount.transform.position.z), gunBodyMount.rotation) as Transform;
		bullet.rotation = Quaternion.Euler(0,0,60);
		yield return new WaitForSeconds(0.01f);

		bullet = Instantiate(_eAI.AmmoTypeBoss, new Vector3(gunBodyMount.transform.position.x - 1, gunBodyMount.transform.position.y, gunBodyMount.transform.position.z), gunBodyMount.rotation) as Transform;
		bullet.rotation = Quaternion.Euler(0,0,80);
		yield return new WaitForSeconds(0.01f);

		bullet = Instantiate(_eAI.AmmoTypeBoss, new Vector3(gunBodyMount.transform.position.x - 1, gunBodyMount.transform.position.y, gunBodyMount.transform.position.z), gunBodyMount.rotation) as Transform;
		bullet.rotation = Quaternion.Euler(0,0,100);
		yield return new WaitForSeconds(0.01f);

		bullet = Instantiate(_eAI.AmmoTypeBoss, new Vector3(gunBodyMount.transform.position.x - 1, gunBodyMount.transform.position.y, gunBodyMount.transform.position.z), gunBodyMount.rotation) as Transform;
		bullet.rotation = Quaternion.Euler(0,0,120);
		yield return new WaitForSeconds(0.01f);
		
		bullet = Instantiate(_eAI.AmmoTypeBoss, new Vector3(gunBodyMount.transform.position.x - 1, gunBodyMount.transform.position.y, gunBodyMount.transform.position.z), gunBodyMount.rotation) as Transform;
		bullet.rotation = Quaternion.Euler(0,0,140);
	}
	/// <summary>
	/// Five AmmoType2 shots fire 0.02 seconds apart. Their height steps from 1.5 below the tail
	/// mount up to 0.5 above it, and their angle steps from 0 to 20 degrees in 5-degree steps.
	/// </summary>
	IEnumerator FireTailGuns()
	{
		transform.GetComponent<AudioSource>().PlayOneShot(_swoshShot);
		_fireCanon = false;

		// Only this first shot keeps the mount's own rotation.
		Transform bullet = Instantiate(_eAI.AmmoType2, new Vector3(gunMountTail.transform.position.x, gunMountTail.transform.position.y - 1.5f, gunMountTail.transform.position.z), gunMountTail.rotation) as Transform;
		yield return new WaitForSeconds(0.02f);

		bullet = Instantiate(_eAI.AmmoType2, new Vector3(gunMountTail.transform.position.x, gunMountTail.transform.position.y - 1, gunMountTail.transform.position.z), gunMountTail.rotation) as Transform;
		bullet.rotation = Quaternion.Euler(0,0,5);
		yield return new WaitForSeconds(0.02f);

		bullet = Instantiate(_eAI.AmmoType2, new Vector3(gunMountTail.transform.position.x, gunMountTail.transform.position.y - 0.5f, gunMountTail.transform.position.z), gunMountTail.rotation) as Transform;
		bullet.rotation = Quaternion.Euler(0,0,10);
		yield return new WaitForSeconds(0.02f);
		
		bullet = Instantiate(_eAI.AmmoType2, gunMountTail.transform.position, gunMountTail.rotation) as Transform;
		bullet.rotation = Quaternion.Euler(0,0,15);
		yield return new WaitForSeconds(0.02f);
		
		bullet = Instantiate(_eAI.AmmoType2, new Vector3(gunMountTail.transform.position.x, gunMountTail.transform.position.y + 0.5f, gunMountTail.transform.position.z), gunMountTail.rotation) as Transform;
		bullet.rotation = Quaternion.Euler(0,0,20);
	}
	/// <summary>
	/// Twelve AmmoTypeBoss shots form a full ring from 0 to 330 degrees in 30-degree steps. They
	/// spawn 0.01 seconds apart, so the ring takes about 0.11 seconds.
	/// </summary>
	IEnumerator FireGunsALLaround()
	{
		transform.GetComponent<AudioSource>().PlayOneShot(_normalShot);
		_fireCanon = false;

		Transform bullet = Instantiate(_eAI.AmmoTypeBoss, gunBodyMount.transform.position, gunBodyMount.rotation) as Transform;
		bullet.rotation = Quaternion.Euler(0,0,0);
		yield return new WaitForSeconds(0.01f);

		bullet = Instantiate(_eAI.AmmoTypeBoss, gunBodyMount.transform.position, gunBodyMount.rotation) as Transform;
		bullet.rotation = Quaternion.Euler(0,0,30);
		yield return new WaitForSeconds(0.01f);
		
		bullet = Instantiate(_eAI.AmmoTypeBoss, gunBodyMount.transform.position, gunBodyMount.rotation) as Transform;
		bullet.rotation = Quaternion.Euler(0,0,60);
		yield return new WaitForSeconds(0.01f);
		
		bullet = Instantiate(_eAI.AmmoTypeBoss, gunBodyMount.transform.position, gunBodyMount.rotation) as Transform;
		bullet.rotation = Quaternion.Euler(0,0,90);
		yield return new WaitForSeconds(0.01f);
		
		bullet = Instantiate(_eAI.AmmoTypeBoss, gunBodyMount.transform.position, gunBodyMount.rotation) as Transform;
		bullet.rotation = Quaternion.Euler(0,0,120);
		yield return new WaitForSeconds(0.01f);
		
		bullet = Instantiate(_eAI.AmmoTypeBoss, gunBodyMount.transform.position, gunBodyMount.rotation) as Transform;
		bullet.rotation = Quaternion.Euler(0,0,150);
		yield return new WaitForSeconds(0.01f);
		
		bullet = Instantiate(_eAI.AmmoTypeBoss, gunBodyMount.transform.position, gunBodyMount.rotation) as Transform;
		bullet.rotation = Quaternion.Euler(0,0,180);
		yield return new WaitForSeconds(0.01f);
		
		bullet = Instantiate(_eAI.AmmoTypeBoss, gunBodyMount.transform.position, gunBodyMount.rotation) as Transform;
		bullet.rotation = Quaternion.Euler(0,0,210);
		yield return new WaitForSeconds(0.01f);
		
		bullet = Instantiate(_eAI.AmmoTypeBoss, gunBodyMount.transform.position, gunBodyMount.rotation) as Transform;
		bullet.rotation = Quaternion.Euler(0,0,240);
		yield return new WaitForSeconds(0.01f);
		
		bullet = Instantiate(_eAI.AmmoTypeBoss, gunBodyMount.transform.position, gunBodyMount.rotation) as Transform;
		bullet.rotation = Quaternion.Euler(0,0,270);
		yield return new WaitForSeconds(0.01f);

		bullet = Instantiate(_eAI.AmmoTypeBoss, gunBodyMount.transform.position, gunBodyMount.rotation) as Transform;
		bullet.rotation = Quaternion.Euler(0,0,300);
		yield return new WaitForSeconds(0.01f);

		bullet = Instantiate(_eAI.AmmoTypeBoss, gunBodyMount.transform.position, gunBodyMount.rotation) as Transform;
		bullet.rotation = Quaternion.Euler(0,0,330);
	}
	IEnumerator FireAtAnimationEnd()
	{
		// With integer arguments the upper bound is excluded, so the value is 0, 1 or 2.
		int _action = Random.Range(0, 3);
		switch (_action) {
		case 0:
			GetComponent<Animation>().CrossFade("attack");
			yield return new WaitForSeconds(1f);
			SendMessage("FireFrontGuns");
			// Below half health the same volley fires again after 0.5 seconds; for example, with a
			// MAXhealth of 100 this happens when CURhealth is under 50.
			if(_eh.CURhealth < _eh.MAXhealth / 2)
			{
				yield return new WaitForSeconds(0.5f);
				SendMessage("FireFrontGuns");
			}

			yield return new WaitForSeconds(0.2f);
			// Idle is set only after the volley coroutines have had time to run, so the next
			// cooldown check comes after the shots are out.
			_state = State.Idle;
		break;
			
		case 1:
			GetComponent<Animation>().CrossFade("spin");
			yield return new WaitForSeconds(0.8f);
			SendMessage("FireTailGuns");
			if (_eh.CURhealth < _eh.MAXhealth / 2)
			{
				yield return new WaitForSeconds(0.5f);
				SendMessage("FireTailGuns");
			}
			yield return new WaitForSeconds(0.2f);
			_state = State.Idle;
		break;

		case 2:
			GetComponent<Animation>().CrossFade("spin");
			yield return new WaitForSeconds(0.1f);
			SendMessage("FireGunsALLaround");
			if (_eh.CURhealth < _eh.MAXhealth / 2)
			{
				yield return new WaitForSeconds(0.5f);
				SendMessage("FireGunsALLaround");
			}
			// The all-around attack waits 1.8 seconds before returning to Idle, longer than the
			// other two attacks.
			yield return new WaitForSeconds(1.8f);
			_state = State.Idle;
		break;
		}
	}

    /// <summary>
    /// While _rotate is set, rotate rises by 300 degrees per second until it passes 360 and is
    /// applied as the parent's z angle. Otherwise it winds back toward 0 at the same rate without
    /// being applied.
    /// </summary>
    void Update()
    {
        if (_rotate)
        {
            if (rotate < 360)
            {
                rotate += Time.deltaTime * 300;
            }
            transform.parent.rotation = Quaternion.Euler(0, 270, rotate);
        }
        else
        {
			if(rotate > 0)
           	rotate -= Time.deltaTime * 300;
        }
    }
}
