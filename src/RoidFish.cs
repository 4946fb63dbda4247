/*
 * Animates a fish by turning body, jaw and tail with offsets a, c and d. For random jumpers it
 * moves the parent through a jump timed by EnemyAImovement.moveSeconds: a swim before
 * randomJumpTimer, then a leap whose upward speed decays, with water splashes at exit and
 * re-entry.
 */
using UnityEngine;
using System.Collections;

public class RoidFish : MonoBehaviour {

	public Transform Body;
	public Transform Head;
	public Transform Jaw;
	public Transform Tail;
	public AudioClip Splash;

	// For jump fish parent transform is also needed
	public Transform Jumper;

	public float a;
	public float c;
	public float d;
	// hanlde jump fish
	private bool _onlyOnceRotate;
	private bool _waterSplashOnlyOnceOut;
	private bool _waterSplashOnlyOnceIn;
	public bool _jumpStatic;
	public bool _jumpRandom;
	//fish move speed
	private float slowdown;
	private float movespeed;
	private float randomJumpTimer;
	// main AI script of enemy
	private EnemyAImovement _eAIm;
	private SpecialWeaponScript _SwS;
	private bool _oneSound;
	// Use this for initialization
	void Start () {
		_eAIm = transform.GetComponent<EnemyAImovement>();
		_eAIm.moveSpeed = Random.Range(0f, 2f);
		_SwS = PC.Instance.transform.GetComponent<SpecialWeaponScript>();

		// initialize jump timers and sounds
		_onlyOnceRotate = true;
		if(_jumpRandom)
		{
			// The int overloads exclude the maximum, so stopGoSeconds is 10 to 19, the jump starts
			// at 3 to 9, slowdown is 11 to 15 and sideways speed is 1 to 3.
			_eAIm.stopGoSeconds = Random.Range(10,20);
			randomJumpTimer = Random.Range(3, 10);
			slowdown = Random.Range(11, 16);
			movespeed = Random.Range(1, 4);
		}
	}	
	// Update is called once per frame
	void Update () {
		Body.transform.rotation = Quaternion.Euler(0,180,a);
		Jaw.transform.rotation = Quaternion.Euler(0,180,a+c);
		Tail.transform.rotation = Quaternion.Euler(Body.transform.rotation.x,180,Body.transform.rotation.z+ a + d);


		// hand jump fish at random
		if(_jumpRandom)
		{
			// For the first 2 seconds the parent sinks, then it swims sideways; at exactly 2
			// neither applies.
			if(_eAIm.moveSeconds > 2)
				{transform.parent.position -= transform.parent.right * Time.deltaTime;}
			if(_eAIm.moveSeconds < 2)
				{transform.parent.position -= transform.parent.up * Time.deltaTime;}
			if(_eAIm.moveSeconds > randomJumpTimer)
			{	
				if(!_oneSound)
				{
					_SwS.GetComponent<AudioSource>().PlayOneShot(Splash);
					_oneSound = true;
				}
				// Upward speed falls 5 per second, and 12 per second from a second into the jump.
				// With slowdown 12 it reaches 7 at 1s and 0 about 0.58s later, when the fish
				// starts falling.
				slowdown -= Time.deltaTime * 5;
				transform.parent.position += transform.parent.up * Time.deltaTime * slowdown;
				transform.parent.position -= transform.parent.right * Time.deltaTime * movespeed;

				if(_onlyOnceRotate)
				{
					// The jump starts at body angle 90 with the jaw at -80; the body then turns 60
					// degrees per second.
					c = -80;
					a = 90;
					_onlyOnceRotate = false;
				}
				a -= Time.deltaTime * 60;

			}
			// Fires 0.1s before the leap, and the coroutine's 0.25s wait puts the splash about
			// 0.15s after it.
			if(_eAIm.moveSeconds > randomJumpTimer - .1f && !_waterSplashOnlyOnceOut) 
				{ 
				SendMessage("SpawnAndDestroyExplosionWater");
				_waterSplashOnlyOnceOut = true;
				}
			if(_eAIm.moveSeconds > randomJumpTimer + 1 && c < -15)
			{
				slowdown -= Time.deltaTime * 7;
				c += Time.deltaTime * 50;
			}
			if(_eAIm.moveSeconds > randomJumpTimer + 2 && d> -5)
			{
				d -= Time.deltaTime * 20;
			}
			if(_eAIm.moveSeconds > randomJumpTimer + 2.6f && !_waterSplashOnlyOnceIn)
			{
				SendMessage("SpawnAndDestroyExplosionWater");
				_waterSplashOnlyOnceIn = true;
			}
		}
	} // end Update
	IEnumerator SpawnAndDestroyExplosionWater()
	{
		yield return new WaitForSeconds(.25f);
		// The splash is a half-size water explosion facing the camera, removed after 0.5s.
		Transform Explosion = Instantiate(_SwS.WaterExplosion,Body.transform.position,Body.transform.rotation)as Transform;
		Explosion.LookAt(Camera.main.transform);
		Explosion.localScale = new Vector3(.5f,.5f,.5f);
		yield return new WaitForSeconds(.5f);
		if(Explosion != null)
		{
			Destroy (Explosion.gameObject);
			// Reading Renderer.material creates an instance for this object, which is freed along
			// with it.
			DestroyImmediate(Explosion.GetComponent<Renderer>().material);
		}
	}

}
