/*
 * Drives one enemy each frame. Update sets its tilt, spins any blade or propellers, and turns on
 * smoke and falling once a non-boss is badly hurt. It then moves the parent along its up and right
 * axes from four direction flags and calls Move. Move checks the moveSeconds clock against each
 * enabled pattern and calls the MoveX helpers, and each helper rewrites all four flags and nudges
 * the tilt. Flags are applied before Move runs, so a new direction shows one frame later. Several
 * patterns can be on at once, and the last MoveX call in a frame wins.
 */
using UnityEngine;
using System.Collections;

public class EnemyAImovement : MonoBehaviour {


	/// <summary>
	/// When set, the MoveX helpers leave the tilt angle alone, as they also do when _RotateMechShip
	/// is set.
	/// </summary>
	public bool _ground;


	public bool _enemyShaking;
	public bool _RotateMechShip;

	/// <summary>
	/// Only the MoveX helpers set these. Each helper writes all four, so up and down never hold
	/// together and neither do left and right, but one vertical and one horizontal flag can hold
	/// together, which gives the diagonals.
	/// </summary>
	bool _shipUp;
	bool _shipDown;
	bool _shipLeft;
	bool _shipRight;


	public float moveSpeed;

	/// <summary>
	/// Pattern clock in seconds, advanced in Update. The wave, zig-zag and boss circle patterns
	/// reset it to 0 to loop, and so does returnsecond.
	/// </summary>
	public float moveSeconds;

	public bool _circle;
	public bool _waveUpDown;
	public bool _birdOfPrey;
	public bool _zigZag;
	public bool _GoUp;
	public bool _StopGo;
	public bool _goStop;
	public bool _random;
	public bool _spinnerStatic;
	public float launchDegree;
	public bool _startUp;
	public bool _startDown;
	public bool _jump;

	public bool _hurt;

	public Transform Body;
	public Transform Blade;
	public Transform Propeller;
	public Transform Propeller2;
	public Transform  Wing;
	public Transform WingBoss;
	public float ShipStall;

	
	private float randomTurnSeconds;
	
	
	
	void Start () {
		
		// Float bounds, so each enemy ends its bird-of-prey dive at some time between 3 and 5
		// seconds.
		birdOfPreyDropSeconds = Random.Range (3f, 5f);
		
		randomSpinner = Random.Range (0f, 2f);
		
		// Both bounds are ints, so the int overload excludes the upper bound. The turn comes after
		// 0 to 4 whole seconds, and randomDirection is 1 to 4, matching the switch cases in Move.
		randomTurnSeconds = Random.Range (0, 5);
		
		randomDirection = Random.Range(1, 5);
		
				_eh = transform.GetComponent<EnemyHealth> ();
				
				// Overrides any value set in the Inspector.
				launchDegree = 43;
				
				// A PC instance with a SpecialWeaponScript must exist at start; its SmokeTrail
				// prefab is spawned when this enemy is badly hurt.
				_SwS = PC.Instance.transform.GetComponent<SpecialWeaponScript> ();
		
	}
	
		
	
	
	/// <summary>
	/// Waits one second, then sets _startUp and clears _startDown so only one of the pair holds;
	/// rocketDOWN does the reverse.
	/// </summary>
	IEnumerator rocketUP(){
		yield return new WaitForSeconds(1);
		_startUp = true;
		_startDown = false;
		
	}
	
	IEnumerator rocketDOWN(){
		yield return new WaitForSeconds(1);
		_startDown = true;
		_startUp = false;
		
	}
	
	
	
	
	
	
	
	/// <summary>
	/// b and c are the y and z angles of WingBoss in Move. MoveUp lowers c toward 0 and MoveDown
	/// raises it toward 80, each at 45 degrees per second.
	/// </summary>
	public float a;
	public float b;
	public float c;	
	
	private float spinRate;
	
	
	public AudioClip spinnerRelease;
	
	private bool _spinnerRelease;
	
	private bool _instantiate1smoke;
	
	private SpecialWeaponScript _SwS;
	 private EnemyHealth _eh;
	
	private int randomDirection;
	
	public float randomSpinner;
	
	private float birdOfPreyDropSeconds;
	
	/// <summary>
	/// One angle counter shared by the blade, both propellers, the wing and the static spinner.
	/// Each part that exists adds its own rate every frame, so with both propellers it climbs 1600
	/// + 800 = 2400 degrees per second.
	/// </summary>
	private float spinningSpeed;
	
	
	
	
	
	
	
	
	public float stopGoSeconds;
	
	public float mobRotationWhenMoving;
			
	
	
	public float shake;

	void Update () {
				
		
		
		// Shaking replaces the normal tilt: shake climbs 20 degrees per second and snaps back to 0
		// past 4, a wobble of about 0.2 seconds per cycle.
		if (_enemyShaking){
			
			shake += Time.deltaTime*20;
			
			transform.rotation = Quaternion.Euler(-shake, 270, 0);
			
			if (shake > 4){
				
				shake = 0;
				
			}
			
		}
		
		if (!_enemyShaking){
		
		// A mech ship turns only its Body child, at 270 minus the tilt on x; others turn the whole
		// object by the tilt.
		if (_RotateMechShip){
			
			Body.transform.rotation = Quaternion.Euler(270 - mobRotationWhenMoving, 90, 0);
			
		}
		
		if (!_RotateMechShip){
			
			transform.rotation = Quaternion.Euler(mobRotationWhenMoving, 270, 0);
			
		}
		
		if (Blade != null){
			
			Blade.transform.rotation = Quaternion.Euler(-180,0,spinningSpeed);
			
	// A static spinner does not advance here; Move grows spinningSpeed through spinRate instead,
	// and the wrap at 360 below still applies.
	if (!_spinnerStatic){
		
		
			
			spinningSpeed += Time.deltaTime*800;
			
			}
			
			if (spinningSpeed > 360){
				
				spinningSpeed = 0;
				
			}
			
		}
		
		}
		
		if (Propeller != null){
			
			Propeller.transform.rotation = Quaternion.Euler(-180,spinningSpeed ,-mobRotationWhenMoving);
			
			spinningSpeed += Time.deltaTime*1600;
			
			if (spinningSpeed > 360){
				
				spinningSpeed = 0;
				
			}
			
		}
		
		
		
		
		if (Propeller2 != null){
			
			Propeller2.transform.rotation = Quaternion.Euler(-180,0,spinningSpeed);
			
			spinningSpeed += Time.deltaTime*800;
			
			if (spinningSpeed > 360){
				
				spinningSpeed = 0;
				
			}
			
		}
		
	
		
		// Bosses skip smoke and falling. With MAXhealth 100, smoke starts once CURhealth is below
		// 25. _instantiate1smoke limits it to one trail, parented so it follows the enemy.
		if (!_eh._boss){
		if (_eh.CURhealth < _eh.MAXhealth / 4){
			
			if (!_instantiate1smoke){
			
			Transform smoke = Instantiate(_SwS.SmokeTrail, transform.position,transform.rotation) as Transform;
			
			smoke.transform.parent = transform;
				
				_instantiate1smoke = true;
				
			}
			
			_hurt = true;
			
			
		}
		
		// Falling needs a Rigidbody: gravity turns on and the tilt grows 10 degrees per second
		// until it passes 30.
		if (_hurt && _eh._canGetHurt){
		
			if (transform.GetComponent<Rigidbody>() != null)
		{
		
			transform.GetComponent<Rigidbody>().useGravity = true;
		
			if (mobRotationWhenMoving < 30){
				
				mobRotationWhenMoving += Time.deltaTime*10;
				
			}
				
		}
		
			
		}
		}
		
		
		// The movement below uses flags set by the previous frame's Move call.
		moveSeconds += Time.deltaTime;
		
		
		// Moves the parent, not this object, so the enemy needs a parent. A diagonal sets two
		// flags and travels at about 1.41 times moveSpeed.
		if (_shipDown){
		transform.parent.position -= transform.parent.up * Time.deltaTime * moveSpeed;
		}
		if (_shipUp){
			transform.parent.position += transform.parent.up * Time.deltaTime * moveSpeed;
			}
		
		// ShipStall ramps toward 10 while heading left and toward -10 while heading right, at 30
		// per second. Nothing in this class brings it back while the enemy is stopped or moving
		// vertically.
		if (_shipLeft){			
			if (ShipStall < 10){							
			ShipStall += Time.deltaTime*30;			
			}
				transform.parent.position -= transform.parent.right * Time.deltaTime * moveSpeed;
			}
		if (_shipRight){			
			if (ShipStall > -10){							
			ShipStall -= Time.deltaTime*30;			
			}
				transform.parent.position += transform.parent.right * Time.deltaTime * moveSpeed;
			
			}
		
		Move ();
		
	}
	
	/// <summary>
	/// Restarts the current pattern one second after being started.
	/// </summary>
	IEnumerator returnsecond(){
		
		yield return new WaitForSeconds(1);
		
		moveSeconds = 0;
		
	}
	
	
	
	/// <summary>
	/// Each pattern tests moveSeconds in rising order, so the last passing test sets the direction.
	/// At an exact boundary value neither neighbouring test passes, and the previous flags stay.
	/// </summary>
	void Move(){
		
		if (WingBoss != null){
		WingBoss.transform.rotation = Quaternion.Euler(0,b,c);
		}
		
		// Moves this object itself, not its parent, and fixes its rotation, replacing the tilt
		// Update just set.
		if (_GoUp){
			
			transform.position += transform.up * moveSpeed * Time.deltaTime;
			
			transform.rotation = Quaternion.Euler(270, 180, 90);
			
		}
		
		// With stopGoSeconds 3: left for 3 seconds, stopped until 10, then left again.
		if (_goStop){
			
			

		if (moveSeconds < stopGoSeconds) {				
			
			MoveLeft();
				
		}
			
		if (moveSeconds > stopGoSeconds)
		{
			
			MoveNone();
			
			
			
		}
		
		if (moveSeconds > 10){
			
			MoveLeft();
			
			
		}
		}
		
		
		// With stopGoSeconds 4 and randomSpinner 1.5: left from the start (nothing is called
		// between 1 and 2 seconds, so left holds), down after 2 and up after 5. After 6.5 the
		// release sound plays once and it dashes left at speed 40.
		if (_StopGo){
		
		
				
						if (moveSeconds < 1) {				
			
			MoveLeft();
				
		}
		
		if (!_spinnerStatic){
		
		if (moveSeconds > stopGoSeconds - stopGoSeconds/2){
			
			MoveDown();
			
			}
			

			
			if (moveSeconds > stopGoSeconds + 1){
				
			MoveUp();
			
			}
			}
				
			if (moveSeconds > stopGoSeconds + 1 + randomSpinner){
								
				
				if (!_spinnerRelease){
					
				
				GetComponent<AudioSource>().PlayOneShot(spinnerRelease);
					
						_spinnerRelease = true;
				
				}
				
				moveSpeed = 40;
				
				MoveLeft();
				
								
				}
								
				
				// A static spinner stops after 1 second and spins up, then heads left at speed 100
				// after 5. These calls follow the release block, so they override its direction
				// and speed.
				if (_spinnerStatic){
					
					if (moveSeconds > 1){
						
						// spinRate is never reset, so the spin keeps accelerating: spinRate grows 800
						// per second and spinningSpeed grows by spinRate per second.
						spinRate += Time.deltaTime*800;
						
						
						spinningSpeed += Time.deltaTime*spinRate;
						
					MoveNone();
					}
					
					
					
					if (moveSeconds > 5){
						
						MoveLeft();
						
						moveSpeed = 100;
						
					}
					
				}
			
			// Without a Blade this overrides the rest of the block: stopped until stopGoSeconds,
			// then left.
			if (Blade == null){

				
				
				if (moveSeconds < stopGoSeconds) {				
				
					MoveNone();
				
				}
				else
				
				{
					
					MoveLeft();
					
				}
			}
				
		}
		
		
		// Left for a second, then it keeps its last flags until stopGoSeconds, then it stops and
		// moveSpeed stays at 1.
		if (_jump){
		
		
				
						if (moveSeconds < 1) {				
			
			MoveLeft();
				
		}
		
		
		

			if (moveSeconds > stopGoSeconds) {
				
				moveSpeed = 1;
				
				MoveNone();
				
				
				
			}
				
				
				
				}
				
				// Left until randomTurnSeconds, then the chosen direction for one second, then
				// left again. With randomTurnSeconds 0 the turn starts at once.
				if (_random){
					
					if (moveSeconds < randomTurnSeconds) {				
			
						MoveLeft();
				
					}
					
					if (moveSeconds > randomTurnSeconds)
					{
						
						switch (randomDirection){
							
						case 1:
							MoveSW();
							break;
						case 2:
							MoveNW();
							break;
						case 3:
							MoveDown();
							break;
						case 4:
							MoveUp();
							break;
							
						}
						
						
					}
					
					if (moveSeconds > randomTurnSeconds + 1){
				
					MoveLeft();
			
					}
					
				}
				
				
				
				
				// In the first second MoveUp comes last, so the enemy rises while MoveRight only
				// adjusts the tilt. After that it goes northwest until 2 seconds, left until 3,
				// southwest until the drop time, and left after it.
				if (_birdOfPrey)
					{
					if (moveSeconds < 1) {				
			
						MoveRight();
						
						MoveNW();
				
						MoveUp();
				
					}
			
					if (moveSeconds > 1)
					{
						
						MoveNW();
						
					}
			
					if (moveSeconds > 2)
					{
						
						MoveLeft();
						
					}
					
					if (moveSeconds > 3)
					{
						
						MoveSW();
						
					}
					if (moveSeconds > birdOfPreyDropSeconds)
					{
					
						MoveNone();
						
						MoveLeft();
						
					}
					
					}
		
					// One second rising left, one second sinking left, then the clock resets so
					// the wave repeats.
					if (_waveUpDown){
			if (moveSeconds < 1) {				
			
				MoveNW();
				
			}
			
			if (moveSeconds > 1)
			{
				
				MoveSW();
				
			}
			
			if (moveSeconds > 2)
			{
				
				moveSeconds = 0;
				
			}
		}
		// Loops down, left, up and right in 2 second legs. A boss restarts at 8 seconds; others go
		// down one more second and leave left after 9.
		if (_circle){

			
			
							
			
				// Turns the Wing only while spinningSpeed is under 200. The counter reaches 200
				// after about 2 seconds at 100 per second, sooner if a blade or propeller also
				// feeds it.
				if (Wing != null){					
					
					if (spinningSpeed < 200){
					
					Wing.transform.rotation = Quaternion.Euler(-180,0,spinningSpeed);
					
					}
				
					
					}
						
			if (moveSeconds < 2) {				
				
				MoveDown();
				
				spinningSpeed += Time.deltaTime*100;
				
				
			}
			
			if (moveSeconds > 2)
			{
				
				MoveLeft();
				
				
				
			}
			
			if (moveSeconds > 4)
			{
				
				MoveUp();
				
			}
			
			if (moveSeconds > 6)
			{
				
				MoveRight();
				
			}
			
			if (moveSeconds > 8)
			{
				
				
				if (!_eh._boss){
				
				
				MoveDown();
				
					}
					
					if (_eh._boss){
					
					moveSeconds = 0;
					
					}
				
			}
			
			if (moveSeconds > 9)
			{
				
				if (!_eh._boss){
				
				MoveLeft();
				
				}
				
			}
			
		}
		
		if (_zigZag){
			
			if (moveSeconds < 3) {				
			
				MoveLeft();
				
			}
			
			if (moveSeconds > 3)
			{
				
				MoveDown();
				
				
			}
			
			if (moveSeconds > 4)
			{
				
				MoveUp();
				
			}
			
			if (moveSeconds > 5)
			{
				
				
				
				moveSeconds = 0;
				
				
				
			}
			
		}
		
	}
	
	/// <summary>
	/// The tilt helpers compare before stepping, so an angle can overshoot its limit by one frame's
	/// step. When neither flag skips it, a WingBoss runs both branches here: 190 degrees per second
	/// toward 0.
	/// </summary>
	void MoveUp(){
		
		if (WingBoss != null){
			
			if (c > 0){			
			c -= Time.deltaTime*45;
			}
			
			if (mobRotationWhenMoving > 0){
				
				mobRotationWhenMoving -= Time.deltaTime*90;
				
			}
			
		}
		
		
		
		if (!_RotateMechShip){
		if (!_ground){
			
		if (mobRotationWhenMoving > 0){
			
			
			mobRotationWhenMoving -= Time.deltaTime*100;
			
		}
			
		}

		}

		_shipUp = true;
		_shipDown = false;
		_shipLeft = false;
		_shipRight = false;
		
	}
	
	/// <summary>
	/// Only raises a negative tilt back toward level and does not tilt a level enemy.
	/// </summary>
	void MoveDown(){
		
		if (WingBoss != null){
			
			if (c < 80){			
			c += Time.deltaTime*45;
			}
			
		}
		
		if (!_RotateMechShip){
		if (!_ground){
			
		if (mobRotationWhenMoving < 0){
			
			
			
			mobRotationWhenMoving += Time.deltaTime*100;
			
			}
			
		}
			
		}

		_shipUp = false;
		_shipDown = true;
		_shipLeft = false;
		_shipRight = false;
	}

	/// <summary>
	/// A WingBoss that is neither mech nor ground runs both branches, climbing 95 degrees per
	/// second toward 30.
	/// </summary>
	void MoveLeft(){
		
		if (WingBoss != null){
			
			if (mobRotationWhenMoving < 30){
			mobRotationWhenMoving += Time.deltaTime*45;
			}
			
		}
		
		
		if (!_RotateMechShip){
			if (!_ground){
				
			if (mobRotationWhenMoving < 30){
				
			
				
			mobRotationWhenMoving += Time.deltaTime*50;
				
				}
				
			}
			}
		
		_shipUp = false;
		_shipDown = false;
		_shipLeft = true;
		_shipRight = false;
	}
	
	/// <summary>
	/// Tilts toward -30 at 100 degrees per second, except on bosses.
	/// </summary>
	void MoveRight(){
		

		if (!_RotateMechShip){

			if (!_ground){
				

				if (!_eh._boss){

				if (mobRotationWhenMoving > -30){

				mobRotationWhenMoving -= Time.deltaTime*100;

				}

				}

			}
			}

		_shipUp = false;
		_shipDown = false;
		_shipLeft = false;
		_shipRight = true;
	}
	
	/// <summary>
	/// MoveNone and the diagonals change only the flags and leave the tilt as it is.
	/// </summary>
	void MoveNone(){
		
		_shipUp = false;
		_shipDown = false;
		_shipLeft = false;
		_shipRight = false;
	}
	
	void MoveNW(){
		
		_shipUp = true;
		_shipDown = false;
		_shipLeft = true;
		_shipRight = false;
		
		}
	void MoveSW(){
		
		_shipUp = false;
		_shipDown = true;
		_shipLeft = true;
		_shipRight = false;
		}

	void OnTriggerEnter (Collider other){


		
	}

}
