//Uses fire burst.
using UnityEngine;
using System.Collections;

/// <summary>
/// A coroutine loop switches between Idle and Attack by starting the AttackMode and IdleMode
/// coroutines. Update runs an 8-second cycle of facing the player and turning away shielded, forces
/// Frenzy below half health, and fires both the single pair shots and the timed bursts.
/// </summary>
public class LVL3bossAI : MonoBehaviour
{
	public enum State
	{
		Idle,
		Attack,
		Frenzy
	};
	public State _state;
	public Transform Torso;
	public Transform Buttom;
	public float cooldown; //bullet burst time cooldown.
	private float timer; //Timer to do bursts.	
	private EnemyAIMulti _eAI;
	private EnemyHealth _eh;

	public bool _shootOnlyOnce;
	/// <summary>
	/// Once set, it stops Update from clearing _rotateTowardsPlayer after 4 seconds.
	/// </summary>
	public bool _frenzy; //helps to add armor at the beging of phaze 2. Important
	public bool _burst;
	public bool _fire;
	public bool _rotateTowardsPlayer;

	public AudioClip shoot;
	public AudioClip roar;
	public float walkAniSpeed;
	public float seconds;

	private bool _addShieldAtFrenzy;

	float torsoYaw;
	private bool _leanDown;

	void Awake ()
	{
		_eAI = transform.GetComponent<EnemyAIMulti>();
		_eh = transform.GetComponent<EnemyHealth>();
	}
	IEnumerator Start ()
	{
		Buttom.transform.GetComponent<Animation>().CrossFade("walk");
		Buttom.transform.GetComponent<Animation>()["walk"].speed = walkAniSpeed;
		Buttom.transform.GetComponent<Animation>()["walk"].wrapMode = WrapMode.Loop;
		_shootOnlyOnce = true;
		_fire = false;
		Torso.GetComponent<Animation>().wrapMode = WrapMode.Loop;
		while (true) 
		{
			switch (_state) {
			case State.Idle:
				IdleFUNCTION();
				// This is sent on every Idle frame, so several AttackMode coroutines run at once.
				// The first of them sets Attack about one second after Idle begins.
				SendMessage("AttackMode");
			break;
			case State.Attack:
				AttackFUNCTION();
			break;
			case State.Frenzy:
				_burst = true;
				FrenzyFUNCTION();
			break;
			}
			yield return null;
		}
	}
	void Update ()
	{
		// torsoYaw adds 0 to 180 degrees of yaw to the torso. LookAt further down overrides it in
		// the same frame while facing the player.
		Torso.transform.eulerAngles = new Vector3(0f, 90 + torsoYaw, 0);

		// The cycle runs as follows: for 0 to 4 seconds the boss faces the player and is
		// unshielded, from 4 to 8 seconds it is shielded, and at 8 seconds the count resets to 0.
		seconds += Time.deltaTime;
		if(seconds < 4)
		{
			_rotateTowardsPlayer = true;
		}
		if(seconds > 4 && !_frenzy)
		{
			_rotateTowardsPlayer = false;
		}
		if(seconds > 8)
		{
			seconds = 0;
		}



		// Below half health, Frenzy is forced on every frame, which overrides AttackMode and
		// IdleMode. The shield is set to 1000 only once. Resetting seconds keeps the boss in the
		// facing phase.
		if(_eh.CURhealth < _eh.MAXhealth / 2)
		{
			_state = State.Frenzy;
			_frenzy = true;
			if(!_addShieldAtFrenzy)
			{
				_eh.MAXshield = 1000;
				_eh.CURshield = 1000;
				_addShieldAtFrenzy = true;
			}
			seconds = 0;
		}

		if(_rotateTowardsPlayer)
		{
			Vector3 direction = PC.Instance.transform.position;
			Torso.transform.LookAt(direction);
			_eh._mobShielded = false;
			if(torsoYaw < 180)
			{
				// Adds a little over 2 per frame, so the speed depends on frame rate; at 60 frames
				// per second, torsoYaw reaches 180 in about 1.5 seconds.
				torsoYaw += Time.deltaTime + 2;
			}
		}
		if(!_rotateTowardsPlayer)
		{
			_eh._mobShielded = true;
			if(torsoYaw > 0)
			{
				torsoYaw -= Time.deltaTime + 2;
			}
		}
		// The timer runs up to cooldown, then starts FireDelay and resets. For example, a cooldown
		// of 2 gives one two-shot burst every 2 seconds.
		if(_burst)
		{
			if(timer <= cooldown) //Timer to do bursts.	
			{
				timer += Time.deltaTime;
			}
			
			if(timer >= cooldown) //Timer to do bursts.	
			{
				SendMessage("FireDelay");
				timer = 0;
			}
		}
		// A pair shot needs _fire to be set by AttackMode, the boss to be unshielded, and more
		// than 2 seconds into the cycle; clearing _fire limits it to one pair.
		if(_fire && !_eh._mobShielded && seconds > 2)
		{
			GetComponent<AudioSource>().PlayOneShot(shoot);
			Transform bullet;
			bullet = Instantiate(_eAI.AmmoType, new Vector3(_eAI.BulletSpawnPoint.transform.position.x, _eAI.BulletSpawnPoint.transform.position.y, 0), _eAI.BulletSpawnPoint.transform.rotation) as Transform;
			bullet = Instantiate(_eAI.AmmoType, new Vector3(_eAI.BulletSpawnPoint2.transform.position.x, _eAI.BulletSpawnPoint2.transform.position.y, 0), _eAI.BulletSpawnPoint2.transform.rotation) as Transform;
			bullet.transform.position = new Vector3(bullet.transform.position.x, bullet.transform.position.y, 0);
			_fire = false;
		}

		//Stops shooting when not in idle mode. 
		if(_state == State.Attack)
		{
			// This is sent on every Attack frame; the first IdleMode coroutine returns the state
			// to Idle one second later.
			SendMessage("IdleMode");
		}

		//Gives little delay between shooting
		if(!_shootOnlyOnce)
		{
			// Re-arms _shootOnlyOnce one second after a pair shot, so AttackMode can set _fire
			// again.
			SendMessage("enableShoot");
		}
	}
	void IdleFUNCTION ()
	{
		if(_rotateTowardsPlayer)
		{
			Torso.transform.GetComponent<Animation>().CrossFade("idle");
		}
		if(!_rotateTowardsPlayer)
		{
			Torso.transform.GetComponent<Animation>().CrossFade("shielded");
		}
	}
	void AttackFUNCTION ()
	{
		if(_rotateTowardsPlayer)
		{
			Torso.transform.GetComponent<Animation>().CrossFade("attack");
		}
	}
	void FrenzyFUNCTION ()
	{
		Torso.transform.GetComponent<Animation>().CrossFade("frenzy");
	}
	IEnumerator AttackMode()//Switches to Attack mode after a delay
	{
		yield return new WaitForSeconds(1);
		_state = State.Attack;
		yield return new WaitForSeconds(0.5f);
		if(_shootOnlyOnce)
		{
			_fire = true;
			_shootOnlyOnce = false;
		}
	}
	IEnumerator IdleMode()//Switches back to Idle mode after a delay
	{
		yield return new WaitForSeconds(1);
		_state = State.Idle;
	}
	/// <summary>
	/// Fires from the first spawn point after 0.1 seconds and from the second spawn point 0.3
	/// seconds later, playing the shot and roar clips each time.
	/// </summary>
	IEnumerator FireDelay ()//Sends shot
	{
		yield return new WaitForSeconds(0.1f);
		GetComponent<AudioSource>().PlayOneShot(shoot);
		GetComponent<AudioSource>().PlayOneShot(roar);
		Instantiate(_eAI.AmmoType, _eAI.BulletSpawnPoint.transform.position, _eAI.BulletSpawnPoint.transform.rotation);
		yield return new WaitForSeconds(0.3f);
		GetComponent<AudioSource>().PlayOneShot(shoot);
		GetComponent<AudioSource>().PlayOneShot(roar);
		Instantiate(_eAI.AmmoType, _eAI.BulletSpawnPoint2.transform.position, _eAI.BulletSpawnPoint2.transform.rotation);
	}
	IEnumerator enableShoot()
	{
		yield return new WaitForSeconds(1);
		_shootOnlyOnce = true;
	}
}
