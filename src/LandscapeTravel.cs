/*
 * Scrolls three land pieces past the camera and runs a level's timeline from one difficulty-scaled
 * clock counting whole seconds up from -10. That count picks the briefing text written to
 * GameSettings, the land speed tier, and when obstacles, trash mobs and the boss are switched on
 * or off. Update turns the _speed flags into moveSpeed and switchPlane, and each time the timer
 * reaches switchPlane it moves the next land piece (Land1, then Land2, then Land3) back to
 * LandSpawnPoint. OnEnable and leaving a mission reset the count to -10, and the Skip button in
 * OnGUI sets it to 0.
 */
using UnityEngine;

public class LandscapeTravel : MonoBehaviour {
	public GUISkin mySkin;

	private GameSettings _Gs;
	//Set which planes you want to cycle throug
	public Transform LandSpawnPoint;
	public Transform Land1;
	public Transform Land2;
	public Transform Land3;
	public Transform MobsTrash;
	public Transform MobsTrashHardAtBoss;
	public Transform MobsTrashMediumAtBoss;
	//set the speed of the land
	public float moveSpeed;
	/// <summary>
	/// Seconds between land recycles; each tier pairs it with moveSpeed so a piece travels about
	/// 28.5 units per cycle (5 x 5.72, 10 x 2.86, 15 x 1.9, 20 x 1.42).
	/// </summary>
	public float switchPlane;
	public bool _speed0;
	public bool _speed1;
	public bool _speed2;
	public bool _speed3;
	public bool _speed4;
	public bool _speedBackGround;
	private float time;
	/// <summary>
	/// Recycle stage: odd values 1, 3 and 5 reset Land1, Land2 and Land3, which then set it to 2, 4
	/// and 0.
	/// </summary>
	private int switchLand;
	private float timer;
	private float timeseconds;
	/// <summary>
	/// Level clock in whole seconds; negative values are the briefing.
	/// </summary>
	public float seconds;
	// Enemy spawn script
	public float spawnBossAtSeconds;
	public bool _freezeLandAtBoss;
	public Transform BOSS;
	public Transform heavy;
	//obstacle spawn count
	public Transform Obstacles;
	public bool _ObstacleLevel;

	//mission Briefs strings
	public string missionNone;
	public string mission1Brief;
	public string mission1DeBrief;
	public string mission2Brief;
	public string mission2DeBrief;
	public string mission3Brief;
	public string mission3DeBrief;
	public string mission4Brief;
	public string mission4DeBrief;
	public string mission5Brief;
	public string mission5DeBrief;
	// mission Brief bool
	public bool _level1space;
	public bool _level2queen;
	public bool _level3cave;
	public bool _level4city;
	public bool _level5redspace;
	public bool _secondPlaneRotation;
	private rotateSkybox _rskb;

	void Start () {
		missionNone = string.Empty;
		mission1Brief = "A large asteroid has been spotted and is on collision course with earth. You have been dispatched to destroy it along with its debris. Good luck soldier!";
		mission1DeBrief = "Well Done Soldier! Dismissed!";
		mission2Brief = "Some asteroids contained living organism that inabited our north pole. Your mission is to explore the impact zone and deal with any hostiles!";
		mission2DeBrief = "Good job dealing with The Queen! Dismissed!";
		mission3Brief = "Soldier, something large has been detected underground and may attack our city from below. Your mission is to secure the cave system and stop whatever is down there!";
		mission3DeBrief = "A strange creature indeed. Good work soldier! Dismissed!";
		mission4Brief = "Ou...connection.[...].. drones... [static]against, .##..[static] atta... control...tower!";
		mission4DeBrief = "Drones are back under our control. Congratulations soldier! Dismissed!";
		mission5Brief = "A mothership has appeared. Your mission is to destroy it and hopefully repel the invasion. Good luck soldier!";

		seconds = -10f; // delay the spawn of obstacles by 10 seconds.
		// Update reads _Gs every frame, so an object tagged GM must carry GameSettings.
		_Gs = GameObject.FindGameObjectWithTag("GM").GetComponent<GameSettings>();
	}
	
	void OnEnable () {
		PlayerHealth _pl = PC.Instance.transform.GetComponent<PlayerHealth>();
		_pl._noMoneySpent = true;
		// Resetting the clock here restarts the briefing each time the level object is switched
		// back on.
		seconds = -10f;
	}
	public float a;
	public float b;
	public float c;
	public float d;
	void Update () {
		if(_secondPlaneRotation)
		{
			_rskb = transform.GetComponent<rotateSkybox>();
		}
		if(!_Gs._missionInProgress)
		{
			seconds = -10f;
		}
		//handling soundeffects timer
		if(_Gs.DifficultyLevel == 2) {  timeseconds += Time.deltaTime; }		// handle normal gametime
		if(_Gs.DifficultyLevel == 1) {  timeseconds += Time.deltaTime * 1.2f; }	// handle faster gametime
		if(_Gs.DifficultyLevel == 0) {  timeseconds += Time.deltaTime * 1.4f; }		// handle even faster gametime
		// Lower DifficultyLevel values run the clock faster: at 1.4x (level 0) a count ticks about
		// every 0.71 real seconds, and at 1.2x about every 0.83; the fraction past 1 is dropped on
		// reset.
		if(timeseconds > 1)  
		{
			timeseconds = 0f;
			seconds++;
		}
		//Land mover
		time += Time.deltaTime;

		//handling level density easy/med/hard
		if(_ObstacleLevel) //Density level
		{
			//if level is Obstacle level	increase land speed to difficulty based values
			if(seconds >= 0)
			{_speed1 = true;}
			// Later checks overwrite earlier ones in the same frame, so the tier is 1 from 0s, 2
			// from 20s and 3 from 40s. Past the boss time it follows difficulty instead: level 0
			// gives tier 1 and level 2 gives tier 3.
			if(seconds >= 20)
			{_speed1 = false;_speed2 = true;}
			if(seconds >= 40)
			{_speed1 = false;_speed2 = false;_speed3 = true;}
			if(seconds > spawnBossAtSeconds) 
			{
				if(_Gs.DifficultyLevel == 0) {_speed1 = true; _speed2 = false; _speed3 = false;}
				if(_Gs.DifficultyLevel == 1) {_speed1 = false; _speed2 = true; _speed3 = false;}
				if(_Gs.DifficultyLevel == 2) {_speed1 = false; _speed2 = false; _speed3 = true;}
			}
		}

		// handling briefings text
		if(seconds < 0)
		{
			// level 1 intro
			if(_level1space)
			{
				// While the count is negative, the flagged level shows its brief, or its debrief
				// once the mission is completed.
				if(!_Gs._missionCompleted)
				{
					_Gs.MissionText = mission1Brief;
				}
				if(_Gs._missionCompleted)
				{

					_Gs.MissionText = mission1DeBrief;
				}
			}
			// level 2 intro
			if(_level2queen)
			{
				if(!_Gs._missionCompleted)
				{
					_Gs.MissionText = mission2Brief;
				}
				if(_Gs._missionCompleted)
				{
					
					_Gs.MissionText = mission2DeBrief;
				}
			}
			// level 3 intro
			if(_level3cave)
			{
				if(!_Gs._missionCompleted)
				{
					_Gs.MissionText = mission3Brief;
				}
				if(_Gs._missionCompleted)
				{
					_Gs.MissionText = mission3DeBrief;
				}
			}
			// level 4 intro
			if(_level4city)
			{
				if(!_Gs._missionCompleted)
				{
					_Gs.MissionText = mission4Brief;
				}
				if(_Gs._missionCompleted)
				{
					_Gs.MissionText = mission4DeBrief;
				}
			}
			// level 5 intro
			if(_level5redspace)
			{
				if(!_Gs._missionCompleted)
				{
					_Gs.MissionText = mission5Brief;
				}
			}
		}
		else 
		{
			// After the briefing, text is cleared only for an unfinished mission, so a debrief
			// stays in place.
			if(!_Gs._missionCompleted)
			{
				_Gs.MissionText = missionNone;
			}
		}		
		//spawn obstacles,don't waste stuff
		if (seconds == 0 && Obstacles != null){
			// Exact match on 0 works because the clock holds only whole values counted from -10,
			// or the 0 set by Skip.
			Obstacles.gameObject.SetActive (true);
		}
		//Safeguard to make sure no rouge obstacles from wrong level get through
		if(seconds < -9)
		{
			// True only while the clock reads -10, so all enemies are cleared every frame during
			// the first briefing second.
			_Gs.SendMessage("DestroyAllEnemies");
		}
		//block the trash obstacles until set seconds
		if (seconds >0) {
			if (MobsTrash != null){
			MobsTrash.gameObject.SetActive (true);}
		} else {
			if (MobsTrash != null){
			MobsTrash.gameObject.SetActive (false);}
		}
		//time to spawn boss
		if (seconds > spawnBossAtSeconds) {
			// _speed0 makes the tier block below zero the speed and clear the other tiers.
			if(_freezeLandAtBoss) {_speed0 = true;}
			// rotate skybox (level2...the one with toxic galaxy)
			if(_secondPlaneRotation) { _rskb.rotationspeed_y = 8f; }

			if (MobsTrash != null){
				MobsTrash.gameObject.SetActive (false);}
			if (heavy != null){
				heavy.gameObject.SetActive (false);}
			
			if (BOSS != null){
				if(!_ObstacleLevel)
				{
					// Outside obstacle levels the extra boss wave follows difficulty: hard trash
					// on level 2, medium on level 1, none on level 0.
					if(MobsTrashHardAtBoss != null)
					{
						if(_Gs.DifficultyLevel == 2)
						{
							MobsTrashHardAtBoss.gameObject.SetActive(true);
						}else {
							MobsTrashHardAtBoss.gameObject.SetActive (false);
						}
					}
					if(MobsTrashMediumAtBoss != null)
					{
						if(_Gs.DifficultyLevel == 1)
						{
							MobsTrashMediumAtBoss.gameObject.SetActive(true);
						}else {
							MobsTrashMediumAtBoss.gameObject.SetActive (false);
						}
					}
				
					BOSS.gameObject.SetActive (true);
				}
				if(_ObstacleLevel && BOSS != null)
				{
					BOSS.gameObject.SetActive (true);
				}
			}
		}else{
			// resume landscape rotation until boss restricts it to 0
			if(_freezeLandAtBoss && _speed0) {_speed0 = false; _speed1 = true;}

			// rotate skybox (level2...the one with toxic galaxy)
			if(_secondPlaneRotation) { _rskb.rotationspeed_y = -5f; }

			// Before boss time a frozen land drops back to tier 1, and the boss and its extra
			// waves are held off every frame.
			if(BOSS != null)
			{
				BOSS.gameObject.SetActive (false);
			}
			if(MobsTrashHardAtBoss != null)
			{
				MobsTrashHardAtBoss.gameObject.SetActive (false);
			}
			if(MobsTrashMediumAtBoss != null)
			{
				MobsTrashMediumAtBoss.gameObject.SetActive (false);
			}
		}

		//pause plane
		if(_speed0)
		{
			// Blocks run in order: _speed0 clears every tier, and among tiers 1 to 3 the lowest
			// set flag clears the others. _speed4 writes last, so its 20 overrides tiers 1 to 3.
			moveSpeed = 0;
			switchPlane = 0f;
			_speed2 = false;
			_speed3 = false;
			_speed1 = false;
			_speed4 = false;
		}
		if(_speed1)
		{
			moveSpeed = 5f;
			switchPlane = 5.72f;
			_speed2 = false;
			_speed3 = false;
		}
		if(_speed2)
		{
			moveSpeed = 10f;
			switchPlane = 2.86f;
			_speed1 = false;
			_speed3 = false;
		}
		if(_speed3)
		{
			moveSpeed = 15f;
			switchPlane = 1.9f;
			_speed1 = false;
			_speed2 = false;
		}
		if(_speed4)
		{
			moveSpeed = 20f;
			switchPlane = 1.42f;
			_speed1 = false;
			_speed2 = false;
		}
		if (moveSpeed != 0) 
		{
			// The timer only runs while moving, so a stopped land never recycles.
			timer += Time.deltaTime;
			if(timer >= switchPlane)
			{switchLand++;timer = 0;}
		}

		//bool for Background element
		if(_speedBackGround)
		{
			// Background mode overwrites any tier after the recycle check, so it sets movement
			// this frame and switching from the next frame.
			moveSpeed = 2f;
			switchPlane = 15f;
			_speed1 = false;
			_speed2 = false;
			_speed3 = false;
			_speed4 = false;
		}

		if (timer < switchPlane){
			Land1.transform.position += Land1.transform.right * Time.deltaTime * moveSpeed;
			Land2.transform.position += Land2.transform.right * Time.deltaTime * moveSpeed;
			Land3.transform.position += Land3.transform.right * Time.deltaTime * moveSpeed;
		}
		//Swtiching mechanic
		if (switchLand == 1)
		{
			// The piece that has travelled longest jumps back to the spawn point, keeping the
			// three in a loop.
			Land1.position = LandSpawnPoint.position;
			switchLand = 2;
		}
		if (switchLand == 3)
		{
			Land2.position = LandSpawnPoint.position;
			switchLand = 4;
		}
		if (switchLand == 5)
		{
			Land3.position = LandSpawnPoint.position;
			switchLand = 0;
		}
	} // end update
	void OnGUI () {
		GUI.skin = mySkin;
		// Font size follows screen width by integer division, e.g. 20 at 1000 pixels wide.
		mySkin.GetStyle("EndingButton").fontSize = Screen.width/50;
		// Setting 0 ends the briefing and lets Obstacles switch on in the next Update.
		if(!_Gs._missionCompleted && !_Gs._pauseGame && seconds < 0
		   && GUI.Button(new Rect(Screen.width/100,Screen.height/1.3f,Screen.width/3,Screen.height/5),"Skip","EndingButton"))
			{seconds = 0;}

		// show briefing actual text
		if(!_Gs._pauseGame && !_Gs._title){
		// During the briefing the Instructions-styled label is drawn with no text of its own.
		if(seconds < 0) 
			{GUI.Label(new Rect( Screen.width/3.65f,Screen.height/1.9f,Screen.width/1.7f,Screen.height/3f),string.Empty,"Instructions");}
		}
	}
}
