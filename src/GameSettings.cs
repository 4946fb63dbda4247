///<------- Attached to Scripts -------///
using UnityEngine;

/// <summary>
/// Drives the game's screen flow from one component. Update turns _Stage into active level objects,
/// skybox and music each frame. OnGUI draws the title, the pause/ship screen, the HUD, the help
/// pages and the achievements with immediate-mode GUI, and changes _Stage, _pauseGame and the other
/// flags when buttons are clicked. Ranks, progress and achievement flags are stored in PlayerPrefs.
/// Player state is read and written through the PlayerHealth, ShipSettings and SpecialWeaponScript
/// components on PC.Instance.
/// </summary>
public class GameSettings : MonoBehaviour {

	public string SponsorPage;
	public GUISkin mySkin;						//GUI SKIn
	public Texture mainHud;				//Mission Screen HUD
	public Texture ShipScreen;					//The Ship Screen BG
	public Texture Cutscene; 					//Cutscene BG
	public Transform ShipScreenBG;				//Element to the BG
	public Transform ShipScreenButtons;			//Element to the Buttons 
	public Transform OnScreenHud;
	public Transform ShootButtons;
	public Transform Ship;
	public Transform ShipHudBars;
	public Transform Ending;

	public Texture2D cursor; 					//Cursor Texture
	/// <summary>
	/// When true and not on the title, OnGUI draws the ship/pause screen and holds _ph.TimeSpeed at
	/// 0. It is toggled by the C key, the HUD corner button, the resume logo and the
	/// mission-completed button.
	/// </summary>
	public bool _pauseGame; 					//Game Paused
	public bool _help; 							//Game Paused Help Screen1
	public bool _help2PlayScreen; 				//Help Screen2 Play Screen
	public bool _help3Legend; 					//Help Screen3 Legend
	/// <summary>
	/// Update sets this true only while _Stage is 0. It gates the New Game, Continue and
	/// Achievements buttons.
	/// </summary>
	public bool _mainMenu; 						//Game Paused Ship Screen
	public bool _muteAudio; 					//Toggles The Audio
	public bool _createdBy; 					//Hides Createb By Text
	public bool _stats; 						//Statistics During Mission

	//Referance Scripts
	private PlayerHealth _ph;	
	private ShipSettings _sS; 
	private SpecialWeaponScript _SwS;
	private ObjectFollowMouseClick _ofmc;
	
	//Personal Variables
	float ScreenX;
	float ScreenY;
	/// <summary>
	/// Yaw offset for the ship on the pause screen. It changes by 2 per OnGUI call while a rotate
	/// flag is set, and is reset to 0 whenever the game is unpaused.
	/// </summary>
	public float rotateShip;	
	public bool _rotateShipLeft;
	public bool _rotateShipRight;
	public bool _title;								//GamePaused Start Screen
	/// <summary>
	/// Values handled here: 0 is the title, 1 to 5 are the levels, -1 is the stage list reached
	/// through Continue, and 6 is the ending.
	/// </summary>
	public int _Stage;								//Controls What Level Is Playing
	/// <summary>
	/// Number of stage buttons shown on the pause screen. A value of 3, for example, shows The
	/// Rock, The Queen and The Deep.
	/// </summary>
	public int _StageUnlock;
	/// <summary>
	/// Set true by stage 6. While it is true, Update skips all level switching and the end of OnGUI
	/// no longer restores _showHUD.
	/// </summary>
	public bool _freezeForCutscene;					//All Pausing Is Unlocked When True
	public Transform Level1;
	public Transform Level2;
	public Transform Level3;
	public Transform Level4;
	public Transform Level5;
	public Transform Level0;
	public Transform GroundTrigger;
	public Transform ObjectHUD;
	public Material Sky; 
	public Material Sky2; 
	public Material Sky3; 
	/// <summary>
	/// While true, the pause screen shows the resume logo instead of the stage list. Each stage
	/// button sets it; Main Menu and stage 6 clear it.
	/// </summary>
	public bool _missionInProgress;
	public bool _missionCompleted;
	public bool _showHUD;
	public bool _achievements;
	public Transform OnScreenButtons; 	
	public bool _difficulty; 		
	public AudioClip TitleMusic; 			
	public AudioClip LVL1SpaceMusic;
	public AudioClip LVL2AntMusic;
	public AudioClip LVL3CaveMusic;
	public AudioClip LVL4CityMusic;
	public AudioClip LVL5Industria; 
	public AudioClip ButtonClickAccepted;
	/// <summary>
	/// Set true only in Awake and cleared after the title music first plays from Update. Later
	/// returns to the title restart the music from the Main Menu button instead.
	/// </summary>
	private bool playMusicOnce;
	private AudioSource audio;
	public int Recruit;		//As an achievement, it unlocks when mission is completed on Normal Difficulty
	/// <summary>
	/// The CNT fields hold the rank value last written to PlayerPrefs, so Update writes a rank only
	/// when it changes. A rank value of 5 counts as reached in OnGUI.
	/// </summary>
	public int RecruitCNT;
	public int Veteran;		//As an achievement, it unlocks when mission is completed on Hard Difficulty
	public int VeteranCNT;
	public int Elite; 		//As an achievement, it unlocks when mission i scompleted on All Elite Difficulty
	public int EliteCNT; 
	public bool _cutscene;
	/// <summary>
	/// Reloaded from PlayerPrefs when the Achievements or Main Menu button is pressed and while the
	/// achievements panel is open. A value of 0 is shown as N/A.
	/// </summary>
	public int BestScore;

	//MouseCursor
	private Vector2 hotspot = Vector2.zero;
	private CursorMode cursorMode = CursorMode.Auto; 
	
	//Lvl Up Up Arrow Icon
	public float LightTimer;
	
	//Buy Arrows
	public float a; //Ship Rotation X
	/// <summary>
	/// b is added to the pitch (x) and a to the yaw (y) Euler angle of the ship's pause-screen
	/// rotation.
	/// </summary>
	public float b; //Ship Rotation Y
	public float c;
	public float d; 
	
	private bool _yesAchievement; 
	private bool _yesNew;
	private bool _yesQuit;
	
	public float menuA; //HUD Movement X
	public float menuB; //HUD Movement Y
	
	public float scaleButton;
	
	public Vector3 point;
	/// <summary>
	/// Divisor for most GUI font sizes, applied to Screen.width with integer division.
	/// </summary>
	public int fontsize;
	/// <summary>
	/// Cycled by the title button. Values above 2 wrap to 0, and the current value is saved under
	/// the DifficultyLevel key.
	/// </summary>
	public int DifficultyLevel; //(0=Easy,1=Normal,2=Hard)

	/// <summary>
	/// Drawn centred on the unpaused HUD and on the cutscene screen.
	/// </summary>
	public string MissionText;
//----------------------------------------------------------------->
	
	void Awake() //On load function
	{
		// The hardware cursor is hidden here and again every frame in Update, because OnGUI draws
		// its own cursor texture last.
		Cursor.visible = false;
		playMusicOnce = true;
		_showHUD = true;

		// PlayerPrefs.GetInt returns 0 for a missing key. A first run therefore starts with every
		// rank at 0 and _StageUnlock at 0, which hides all stage buttons until Continue or New
		// Game raises it.
		Elite = PlayerPrefs.GetInt("Elite");
		Veteran = PlayerPrefs.GetInt("Veteran");
		Recruit = PlayerPrefs.GetInt("Recruit");

		_StageUnlock= PlayerPrefs.GetInt ("stageUnlock");

		// All ship-screen and HUD objects start hidden, and Update or OnGUI turns on the ones the
		// current state needs.
		OnScreenHud.gameObject.SetActive(false);
		ShipScreenBG.gameObject.SetActive(false);
		ShipScreenButtons.gameObject.SetActive(false);	
		Ship.gameObject.SetActive(false);
		ObjectHUD.gameObject.SetActive(false); 
		ShipHudBars.gameObject.SetActive(false);
	}
	
	void Start () //On Load function
	{
		DifficultyLevel = PlayerPrefs.GetInt("DifficultyLevel");
		_missionInProgress = false; 
		// Update and OnGUI use these references directly, so PC.Instance and its components must
		// already exist when Start runs.
		_ph = PC.Instance.transform.GetComponent<PlayerHealth>();
		_sS = PC.Instance.transform.GetComponent<ShipSettings>();
		_SwS = PC.Instance.transform.GetComponent<SpecialWeaponScript>();
		_ofmc = transform.GetComponent<ObjectFollowMouseClick>();
	}
	
	void Update () //Update Function
	{
		Cursor.visible = false;
		// The title uses a wider orthographic view. The pause screen zooms in to 1.5.
		if(_title)
		{
			Camera.main.orthographicSize= 7f;
		}
		
		//Publishes Rank To "Cookies" Or  "Stay in Computer"
		if(EliteCNT != Elite){
			EliteCNT = Elite;
			PlayerPrefs.SetInt("Elite", Elite); 
		}
		
		if(VeteranCNT != Veteran){
			VeteranCNT = Veteran;
			PlayerPrefs.SetInt("Veteran", Veteran); 
		}
		
		if(RecruitCNT != Recruit){
			RecruitCNT = Recruit;
			PlayerPrefs.SetInt("Recruit", Recruit); 
		}
		
		// The AudioSource is fetched again every frame and the mute flag is applied to it, so the
		// sound toggle in OnGUI takes effect on the next Update.
		audio = transform.GetComponent<AudioSource>();
		
		if(_muteAudio == true){
			audio.mute = true; 
		}
		else{ 
			audio.mute = false; 
		} 
		
		// While frozen for the ending, none of the level switching below runs, so the state set by
		// stage 6 is not overwritten.
		if(!_freezeForCutscene){

			if(_Stage == 0)
			{ 
				// The title stage sets Sky2, shows the title world, forces _mainMenu and _title,
				// hides every ship and HUD object, and clears tagged effects and enemies every
				// frame.
				RenderSettings.skybox = Sky2;				
				Level0.gameObject.SetActive(true);

				if(playMusicOnce == true){
					audio.clip = TitleMusic;
					audio.Play();
					playMusicOnce = false;
				}
				
				Camera.main.transform.rotation = Quaternion.identity;
				_mainMenu = true;
				ShipScreenBG.gameObject.SetActive(false);
				ShipScreenButtons.gameObject.SetActive(false);
				Ship.gameObject.SetActive(false);
				ObjectHUD.gameObject.SetActive(false); 
				OnScreenHud.gameObject.SetActive(false);
				ShipHudBars.gameObject.SetActive(false);
				GroundTrigger.gameObject.SetActive(false);
				_title = true;
				DestroyAllEffects();
				DestroyAllEnemies();
			}
			else {
		
				// Every non-zero stage takes this branch, including -1 and 6. The title world is
				// hidden, and the ship is shown only while _ph.Lives is above 0.
				Level0.gameObject.SetActive(false);
				_mainMenu = false; 
				
				if(_ph.Lives >0 ){ //If Lives is still there then activate
					Ship.gameObject.SetActive(true); 
				}
				
				// The HUD bars appear only while unpaused; the pause branch in OnGUI handles the
				// rest.
				if(!_pauseGame)
				{
					ShipHudBars.gameObject.SetActive(true);
				}
			ObjectHUD.gameObject.SetActive(true); 
			_title = false;
			}
		
			// Each level object is active only when _Stage equals its number. Stages -1 and 6
			// therefore leave all five levels inactive.
			if(_Stage == 1)
			{
				Level1.gameObject.SetActive(true); 
				GroundTrigger.gameObject.SetActive(false);
			}else{ //If we are not in this level then destroy it
				Level1.gameObject.SetActive(false); 
			}
		
			if(_Stage == 2)
			{
				GroundTrigger.gameObject.SetActive(true);
				// The blend value is reset on the material currently assigned as skybox before it
				// is replaced. Coming from the title, that material is Sky2.
				RenderSettings.skybox.SetFloat("_Blend", 0);
				RenderSettings.skybox = Sky;
				Level2.gameObject.SetActive(true);
			}else{
				Level2.gameObject.SetActive(false);
			}
			
			if(_Stage == 3)
			{
				GroundTrigger.gameObject.SetActive(true);
				RenderSettings.skybox.SetFloat("_Blend", 0);
				RenderSettings.skybox = Sky;
				Level3.gameObject.SetActive(true);
			}else{
				Level3.gameObject.SetActive(false);	
			}
			
			if(_Stage == 4)
			{
				GroundTrigger.gameObject.SetActive(true);
				RenderSettings.skybox.SetFloat("_Blend", 0);
				RenderSettings.skybox = Sky3;
				Level4.gameObject.SetActive(true);
			}else{
				Level4.gameObject.SetActive(false);
			}
			
			// Stage 5 leaves the skybox at whatever the previous stage set.
			if(_Stage == 5)
			{
				GroundTrigger.gameObject.SetActive(true);	
				Level5.gameObject.SetActive(true);
			}else{
				Level5.gameObject.SetActive(false);
			}
		}
		
		
		// Stage -1 is entered through Continue. Title asteroids are destroyed on every frame while
		// it lasts, and with Level0 and every level inactive, the pause screen's stage list is
		// what the player sees.
		if(_Stage == -1)
		{
			GameObject [] asteroids = GameObject.FindGameObjectsWithTag("TitleAsteroid");					
			foreach(GameObject asteroid in asteroids){
			Destroy(asteroid);}
		}
		
		// On the first frame at stage 6, the branch above may still activate the ship. This block
		// hides it again in the same frame and sets _freezeForCutscene, so the level block is
		// skipped from the next frame on.
		if(_Stage == 6)
		{
			_freezeForCutscene = true;
			GroundTrigger.gameObject.SetActive(false);

			_pauseGame = false; 
			_mainMenu = false; 
			_showHUD = false;
			Ship.gameObject.SetActive(false); 
			ShipHudBars.gameObject.SetActive(false);
			ObjectHUD.gameObject.SetActive(false); 
			Ending.gameObject.SetActive(true);
			OnScreenHud.gameObject.SetActive(false); 
			_ofmc.enabled = false;
			_title = false;
			_cutscene = true;
			_missionInProgress = false;
		}		
		else 
		{
			// Any stage other than 6 clears the cutscene flag and the credits text, and hides the
			// ending object every frame.
			_cutscene = false;
			_createdBy= false;
			Ending.gameObject.SetActive(false);
		}

		// The C key toggles pause anywhere. On the title the pause screen is still not drawn,
		// because OnGUI skips it while _title is set.
		if(Input.GetKeyDown("c"))
		{
			_pauseGame = !_pauseGame; 
		}
	}
	
	void OnGUI()
	{
		// TimeSpeed is forced to 1 on each title GUI call. The pause branch sets it to 0, and the
		// unpaused branch sets it back to 1 while health remains.
		if(_title){
			_ph.TimeSpeed = 1;
		}

		GUI.skin = mySkin; 
		
		// Both operands are ints. With a width of 1280 and fontsize 40 the size is 32, and a
		// fontsize of 0 throws DivideByZeroException. TextStats uses a fixed divisor of 80.
		mySkin.GetStyle("ButtonL").fontSize = Screen.width/fontsize;
		mySkin.GetStyle("ButtonR").fontSize = Screen.width/fontsize;
		mySkin.GetStyle("Text").fontSize = Screen.width/fontsize;
		mySkin.GetStyle("The Rock").fontSize = Screen.width/fontsize;
		mySkin.GetStyle("The Queen").fontSize = Screen.width/fontsize;
		mySkin.GetStyle("The Deep").fontSize = Screen.width/fontsize;
		mySkin.GetStyle("The Tower").fontSize = Screen.width/fontsize;
		mySkin.GetStyle("The Eye").fontSize = Screen.width/fontsize;
		mySkin.GetStyle("Easy").fontSize = Screen.width/fontsize;
		mySkin.GetStyle("Normal").fontSize = Screen.width/fontsize;
		mySkin.GetStyle("Hard").fontSize = Screen.width/fontsize;
		mySkin.GetStyle("Button").fontSize = Screen.width/fontsize;
		mySkin.GetStyle("TextStats").fontSize = Screen.width/80;
		
		if(_mainMenu){
		
			if(!_achievements){
						
				//New Game
				if(GUI.Button(new Rect(Screen.width/10, Screen.height/6, Screen.width/4.5f, Screen.height/4.5f), "NEW GAME", "ButtonL")){
					_SwS.transform.GetComponent<AudioSource>().PlayOneShot(ButtonClickAccepted);
					_yesNew = !_yesNew;
					}
				
				if(_yesNew){					
					// Confirm sets Lives to 1, but ResetAllStats runs afterwards and sets it to 5.
					// It then selects stage 1 and pauses, and since no mission is in progress the
					// pause screen shows the stage list.
					if(GUI.Button(new Rect(Screen.width/3.1f, Screen.height/6, Screen.width/10, Screen.height/4.5f), "Confirm", "ButtonL")){
						DifficultyLevel = 2;
						_SwS.transform.GetComponent<AudioSource>().PlayOneShot(ButtonClickAccepted);
						// Clearing publishHighScore allows the score submission on the
						// achievements panel to happen once more for the new run.
						PlayerPrefs.SetInt("publishHighScore",0);
						_ph.Lives = 1;
						ResetAllStats();
						ResetAllAchievements();
						_Stage = 1;
						_pauseGame = true;
						_yesNew = false;
					}
				}

				// Continue appears only when the stored MAXexp is above 110. ResetAllStats stores
				// 100, so the button stays hidden after a new game until that value grows.
				if(PlayerPrefs.GetFloat("MAXexp") >110){
					if(GUI.Button(new Rect(Screen.width/10, Screen.height/2.8f, Screen.width/4.1f, Screen.height/4.5f), "CONTINUE GAME", "ButtonL")){
						_SwS.transform.GetComponent<AudioSource>().PlayOneShot(ButtonClickAccepted);
						_ph.Lives = 1;
						// Continue guarantees that at least the first stage button is offered.
						if(_StageUnlock < 1){
							_StageUnlock = 1;
						}
						_Stage = -1;
						_title = false;
						_pauseGame = true;
					}
				}
			}

					
			//Achievements
			if(GUI.Button(new Rect(Screen.width/1.5f, Screen.height/13, Screen.width/4, Screen.height/7), "Achievements", "ButtonR")){
				BestScore = PlayerPrefs.GetInt("BestScore");
				_SwS.transform.GetComponent<AudioSource>().PlayOneShot(ButtonClickAccepted);
				_achievements = !_achievements; 
			}  
			
		}
		
			
		
		// Everything in this block is skipped on the title, so the pause screen, HUD and help
		// pages appear only once _title has been cleared by Update.
		if(!_title){	//No Buy Shield Buttons On First Pause
			
			//Blink Up Icon If Any Upgrades left	
			if(_sS.moveSpeed < 5 || _sS.GunLevel < 5 || _sS.shieldLevel < 5 || _sS.MAXRockets < 5 || _sS.MAXBombs < 5)
				{
					if(_ph.PointsToSpend >0){
					LightTimer +=.2f;
					}
				
					if(LightTimer > 30){
					LightTimer = 0; 
					}				
				}
		
		
			if(_pauseGame)
			{

				// _achievements is cleared on every paused call, so the achievements panel can
				// stay open only on the title.
				_achievements = false; 
				OnScreenHud.gameObject.SetActive(false);
				DestroyAllEffects();
				_ph.Immunity.gameObject.SetActive(false);
				
				// Reaching the pause screen consumes _missionCompleted, which lets the else branch
				// at the end of OnGUI restore _showHUD.
				if(_missionCompleted)
				{
					_missionCompleted = false; 
				}
				
				_ph.TimeSpeed = 0;
				
				GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height), ShipScreen);
				
				// The ship is shown at a base pitch of 35 and yaw of 150, plus b, a and the
				// accumulated rotateShip.
				Ship.transform.rotation = Quaternion.Euler(35+b ,150+rotateShip+a,0);
				
				// The camera turns to the player and zooms to 1.5. The unpaused branch restores a
				// fixed pose afterwards.
				Camera.main.transform.LookAt(PC.Instance.transform);
				Camera.main.orthographicSize = 1.5f;
				
				ShipScreenBG.gameObject.SetActive(true);
				ShipScreenButtons.gameObject.SetActive(true);
				
				MenuText(); //For Menu HUD 
				
				GUI.Label(new Rect(Screen.width/2.15f, Screen.height/30f,Screen.width/2, Screen.height/30), "PAUSED" ,"Text");
				
				// The rotate flags are set elsewhere. Each GUI call adds or subtracts 2 degrees,
				// so the turning speed also depends on how many GUI events occur.
				if(_rotateShipLeft){
					rotateShip+=2;
				}
				
				if(_rotateShipRight){
					rotateShip-=2; 
				}
				
				
				
				if(GUI.Button(new Rect(Screen.width/5, Screen.height/250,Screen.width /6, Screen.height/8), "HELP", "ButtonL"))
				{
					_help = !_help;
				}
				
				//MAIN MENU 
				if(GUI.Button(new Rect(Screen.width /1.5f, Screen.height/250, Screen.width /6, Screen.height/8), "MAIN MENU", "ButtonR"))
				{
					// Setting _Stage to 0 makes the next Update rebuild the title. Title music is
					// started here because playMusicOnce is already false by then.
					BestScore = PlayerPrefs.GetInt("BestScore");
					_SwS.transform.GetComponent<AudioSource>().PlayOneShot(ButtonClickAccepted);
					audio.clip = TitleMusic;
					audio.Play();
					_missionInProgress = false;
					_Stage= 0; 
				}
				
				// With a mission running, the pause screen offers only the resume logo, not the
				// stage list.
				if(_missionInProgress)
				{
					GUI.Label(new Rect(Screen.width/26, Screen.height/11, Screen.width/15,  Screen.height/9), "" , "Play");
					GUI.Label(new Rect(Screen.width-(Screen.width /4), Screen.height/4, Screen.width/6, Screen.height/2), "", "MissionInProgress");
					
					if(GUI.Button(new Rect(Screen.width/30, Screen.height/50, Screen.width/10,  Screen.height/6), "", "LogoSelected"))
					{
						_SwS.transform.GetComponent<AudioSource>().PlayOneShot(ButtonClickAccepted);
						_pauseGame = !_pauseGame;
						// Resuming also moves the player's parent transform to the world origin.
						PC.Instance.transform.parent.position = Vector3.zero;
					}
				}
				
				if(!_missionInProgress)
				{						
					// Vertical offset added to every stage row and its difficulty badge.
					float moveUI = 14.0f;
					
					
					
					
					// Each stage button appears only once _StageUnlock exceeds its stage number
					// minus one.
					if(_StageUnlock >0)
					{				
						
						if(GUI.Button(new Rect(Screen.width/1.39f, (Screen.height /4.4f)+moveUI, Screen.width/5, Screen.height/11), "The Rock", "The Rock"))
						{
							_SwS.transform.GetComponent<AudioSource>().PlayOneShot(ButtonClickAccepted);
							// Starting a stage moves the player to its parent's position, sets
							// lives, rockets and bombs to 5 and air strikes to 3, clears tagged
							// enemies, switches music and sets _Stage. The next Update activates
							// the matching level object. The four buttons below repeat this with
							// their own music and stage number.
							PC.Instance.transform.position = PC.Instance.transform.parent.position; 
							_ph.Lives = 5;
							_SwS.RocketsAvailable = 5;
							_SwS.BombsAvailable = 5;
							_SwS.AirStrikeAvailable = 3;
							DestroyAllEnemies();
							audio.clip = LVL1SpaceMusic;
							audio.Play();
							_missionInProgress = true;
							_Stage = 1;
						}
						
						// The stored per-stage value 1, 2 or 3 picks the Easy, Normal or Hard
						// badge. A value of 0, whether after a reset or for a missing key, shows
						// no badge.
						if(PlayerPrefs.GetInt("lvl1difficulty")==1){
							GUI.Label(new Rect(Screen.width - (Screen.width /2.9f), (Screen.height /4.4f)+moveUI, Screen.width/14, Screen.height/11), "" , "Easy");
						}
 
						if(PlayerPrefs.GetInt("lvl1difficulty")==2){
							GUI.Label(new Rect(Screen.width - (Screen.width /2.9f), (Screen.height /4.4f)+moveUI, Screen.width/14, Screen.height/11), "" , "Normal");
						}
						
						if(PlayerPrefs.GetInt("lvl1difficulty")==3){
							GUI.Label(new Rect(Screen.width - (Screen.width /2.9f),  (Screen.height /4.4f)+moveUI, Screen.width/14, Screen.height/11), "" , "Hard");
						}
						
					}
					
					if(_StageUnlock >1)
					{
						if(GUI.Button(new Rect(Screen.width/1.39f, (Screen.height /3)+moveUI, Screen.width/5, Screen.height/11), "The Queen", "The Queen"))
						{
							_SwS.transform.GetComponent<AudioSource>().PlayOneShot(ButtonClickAccepted);
							PC.Instance.transform.position = PC.Instance.transform.parent.position; 
							_ph.Lives = 5;
							_SwS.RocketsAvailable = 5;
							_SwS.BombsAvailable = 5;
							_SwS.AirStrikeAvailable = 3;
							DestroyAllEnemies();
							audio.clip = LVL2AntMusic;
							audio.Play();
							_missionInProgress = true;
							_Stage = 2;
						}
						
						if(PlayerPrefs.GetInt("lvl2difficulty")==1){
							GUI.Label(new Rect(Screen.width - (Screen.width /2.9f), (Screen.height /3f)+moveUI, Screen.width/14, Screen.height/11), "" , "Easy");
						}               
						
						if(PlayerPrefs.GetInt("lvl2difficulty")==2){
							GUI.Label(new Rect(Screen.width - (Screen.width /2.9f), (Screen.height /3f)+moveUI, Screen.width/14, Screen.height/11), "" , "Normal");
						}		  
						
						if(PlayerPrefs.GetInt("lvl2difficulty")==3){
							GUI.Label(new Rect(Screen.width - (Screen.width /2.9f),  (Screen.height /3f)+moveUI, Screen.width/14, Screen.height/11), "" , "Hard");
						}
						
					}
					
					if(_StageUnlock >2)
					{
						if(GUI.Button(new Rect(Screen.width/1.39f, (Screen.height /2.28f)+moveUI, Screen.width/5, Screen.height/11), "The Deep", "The Deep"))
						{
							_SwS.transform.GetComponent<AudioSource>().PlayOneShot(ButtonClickAccepted);
							PC.Instance.transform.position = PC.Instance.transform.parent.position; 
							_ph.Lives = 5;
							_SwS.RocketsAvailable = 5;
							_SwS.BombsAvailable = 5;
							_SwS.AirStrikeAvailable = 3;
							DestroyAllEnemies();
							audio.clip = LVL3CaveMusic;
							audio.Play();
							_missionInProgress = true;
							_Stage = 3;
						}
						
						if(PlayerPrefs.GetInt("lvl3difficulty")==1){
							GUI.Label(new Rect(Screen.width - (Screen.width /2.9f), (Screen.height /2.28f)+moveUI, Screen.width/14, Screen.height/11), "" , "Easy");
						}               
						
						if(PlayerPrefs.GetInt("lvl3difficulty")==2){
							GUI.Label(new Rect(Screen.width - (Screen.width /2.9f), (Screen.height /2.28f)+moveUI, Screen.width/14, Screen.height/11), "" , "Normal");
						}		  
						
						if(PlayerPrefs.GetInt("lvl3difficulty")==3){
							GUI.Label(new Rect(Screen.width - (Screen.width /2.9f),  (Screen.height /2.28f)+moveUI, Screen.width/14, Screen.height/11), "" , "Hard");
						}
						
					}
					
					if(_StageUnlock >3)
					{
						if(GUI.Button(new Rect(Screen.width/1.39f, (Screen.height /1.84f)+moveUI, Screen.width/5, Screen.height/11), "The Tower", "The Tower"))
						{
							_SwS.transform.GetComponent<AudioSource>().PlayOneShot(ButtonClickAccepted);
							PC.Instance.transform.position = PC.Instance.transform.parent.position; 
							_ph.Lives = 5;
							_SwS.RocketsAvailable = 5;
							_SwS.BombsAvailable = 5;
							_SwS.AirStrikeAvailable = 3;
							DestroyAllEnemies();
							audio.clip = LVL4CityMusic;
							audio.Play();
							_missionInProgress = true;
							_Stage = 4;
						}
						
						if(PlayerPrefs.GetInt("lvl4difficulty")==1){
							GUI.Label(new Rect(Screen.width - (Screen.width /2.9f), (Screen.height /1.84f)+moveUI, Screen.width/14, Screen.height/11), "" , "Easy");
						}  
						
						if(PlayerPrefs.GetInt("lvl4difficulty")==2){
							GUI.Label(new Rect(Screen.width - (Screen.width /2.9f), (Screen.height /1.84f)+moveUI, Screen.width/14, Screen.height/11), "" , "Normal");
						}		  
						
						if(PlayerPrefs.GetInt("lvl4difficulty")==3){
							GUI.Label(new Rect(Screen.width - (Screen.width /2.9f),  (Screen.height /1.84f)+moveUI, Screen.width/14, Screen.height/11), "" , "Hard");
						}
						
					}
					
					if(_StageUnlock >4)
					{
						if(GUI.Button(new Rect(Screen.width/1.39f, (Screen.height /1.54f)+moveUI, Screen.width/5, Screen.height/11), "The Eye", "The Eye"))
						{
							_SwS.transform.GetComponent<AudioSource>().PlayOneShot(ButtonClickAccepted);
							PC.Instance.transform.position = PC.Instance.transform.parent.position;
							_ph.Lives = 5;
							_SwS.RocketsAvailable = 5;
							_SwS.BombsAvailable = 5;
							_SwS.AirStrikeAvailable = 3;
							DestroyAllEnemies();							
							audio.clip = LVL5Industria;
							audio.Play();
							_missionInProgress = true;
							_Stage = 5;
						}
						
						if(PlayerPrefs.GetInt("lvl5difficulty")==1){
							GUI.Label(new Rect(Screen.width - (Screen.width /2.9f), (Screen.height /1.54f)+moveUI, Screen.width/14, Screen.height/11), "" , "Easy");
						} 
						
						if(PlayerPrefs.GetInt("lvl5difficulty")==2){
							GUI.Label(new Rect(Screen.width - (Screen.width /2.9f), (Screen.height /1.54f)+moveUI, Screen.width/14, Screen.height/11), "" , "Normal");
						}		  
						
						if(PlayerPrefs.GetInt("lvl5difficulty")==3){
							GUI.Label(new Rect(Screen.width - (Screen.width /2.9f),  (Screen.height /1.54f)+moveUI, Screen.width/14, Screen.height/11), "" , "Hard");
						}
					}
				}
			
				//Makes All Ranks 5
				if(Elite == 5){
					Veteran = 5;
					Recruit = 5; 
				}
				
				GUI.Label(new Rect(Screen.width/2.35f, (Screen.height/7),Screen.width/2, Screen.height/7), "Rank:" ,"Text");
				
				// Only one rank label applies at a time. Recruit below 5 shows None; Recruit at 5
				// with Veteran below 5 shows Recruit; Veteran is shown when Elite is below 5;
				// Elite needs all three at 5.
				if(Recruit < 5){
					GUI.Label(new Rect(Screen.width/2, (Screen.height/7),Screen.width/2, Screen.height/7), "None" ,"Text");
				}
				if(Recruit == 5 && Veteran <5){
					GUI.Label(new Rect(Screen.width/2, (Screen.height/7),Screen.width/2, Screen.height/7), "Recruit" ,"Text");
				}
			
				// These achievement keys are only ever set to 1, and neither reset method clears
				// them, so the rank badges on the achievements panel survive a new game.
				if(Recruit ==5){
					PlayerPrefs.SetInt("AchievementRecruit",1);
				}
				
				if(Veteran ==5){
					PlayerPrefs.SetInt("AchievementVeteran",1);
					PlayerPrefs.SetInt("AchievementRecruit",1);
				}	
				
				if(Elite ==5){
					PlayerPrefs.SetInt("AchievementVeteran",1);
					PlayerPrefs.SetInt("AchievementRecruit",1);
					PlayerPrefs.SetInt("AchievementElite",1);
				}
			
				if(Recruit ==5 && Veteran == 5 && Elite <5){
					GUI.Label(new Rect(Screen.width/2, (Screen.height/7),Screen.width/2, Screen.height/7), "Veteran" ,"Text"); 
				} 
				
				if(Recruit == 5 && Veteran == 5 && Elite == 5){
					GUI.Label(new Rect(Screen.width/2, (Screen.height/7),Screen.width/4, Screen.height/7), "Elite", "Text");
				} 
			
 
			}
			
//</-------------------------------------------------------->
			
			else //If _pauseGame is False
			{
				//Show Stats
				if(GUI.Button(new Rect(Screen.width/1.09f, Screen.height/10, Screen.width/15, Screen.height/10),"[ST]","ButtonR"))
				{
					_SwS.transform.GetComponent<AudioSource>().PlayOneShot(ButtonClickAccepted);
					_stats = !_stats;
				} 
				
				// The stats overlay is toggled by the [ST] button and reads kills, coins and ships
				// destroyed directly from PlayerHealth on each call.
				if(_stats){	
					GUI.Label(new Rect(Screen.width/1.41f, Screen.height/10.9f, Screen.width/4.8f, Screen.height/9), string.Empty, "Stats");
					GUI.Label(new Rect(Screen.width/1.4f , Screen.height/8.5f , Screen.width/2, Screen.height/10), "KillCounter : "+_ph.killCounter+"" ,"TextStats");
		 			GUI.Label(new Rect(Screen.width/1.4f , Screen.height/7.05f, Screen.width/2, Screen.height/10), "Coins : "+_ph.coins+"" ,"TextStats");
					GUI.Label(new Rect(Screen.width/1.4f , Screen.height/6f, Screen.width/2, Screen.height/10), "Times Destroyed : "+_ph.shipsDestroyed+"" ,"TextStats");
				}
				
				// While unpaused, the ship's orientation follows ShipStall and ShipRotation from
				// ObjectFollowMouseClick. That component is re-enabled here because stage 6
				// disables it.
				OnScreenHud.gameObject.SetActive(true);
				ShootButtons.gameObject.SetActive(true);
				
				Ship.transform.rotation = Quaternion.Euler(-_ofmc.ShipStall,90,_ofmc.ShipRotation);	
				_ofmc.enabled = true;
				
				// Resetting the yaw offset makes the next pause screen start from the base
				// orientation.
				rotateShip = 0;

				// Time resumes only while health is above 0, so a destroyed ship stays frozen
				// after unpausing.
				if(_ph.CURHealth >0){
					_ph.TimeSpeed = 1;
				}
				
				// The unpaused camera returns to a fixed position and identity rotation, undoing
				// the pause screen's LookAt.
				Camera.main.transform.position = new Vector3(5.8f,0.9f,-21.6f);
				Camera.main.transform.rotation = Quaternion.identity;
				
				ShipScreenBG.gameObject.SetActive(false);
				ShipScreenButtons.gameObject.SetActive(false);
				
	//<-------------------------------- HUD -------------->
					
				//PAUSE 
				if(_showHUD)
				{
					// The HUD texture, the experience text and the corner pause button are drawn
					// only while _showHUD is true, which mission completion and the ending turn
					// off.
					GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height), mainHud);

					// F0 rounds to whole numbers, so 45.6 of 100.0 is shown as "Exp: 46/100".
					GUI.Label(new Rect(Screen.width/1.4f , Screen.height/40, Screen.width/2, Screen.height/10), "Exp: "+_ph.CURExp.ToString("F0") +"/"+ _ph.MAXExp.ToString("F0") +"","Text");
					
					if(_sS.moveSpeed < 5 || _sS.GunLevel < 5 || _sS.shieldLevel < 5 || _sS.MAXRockets < 5 || _sS.MAXBombs < 5)
					{
						//Show Up Arrow If Avalible Points To Spend
						GUI.Label(new Rect(Screen.width/1.35f, Screen.height/20, Screen.width/2, Screen.height/10), "Points:    "+_ph.PointsToSpend+"", "Text");	
					}

					// Screen.width - Screen.width/1 is 0, so this transparent button covers the
					// top-left corner and toggles pause.
					if(GUI.Button(new Rect(Screen.width-Screen.width /1, Screen.height/100, Screen.width/9, Screen.height/6), "","Transparent")){_SwS.transform.GetComponent<AudioSource>().PlayOneShot(ButtonClickAccepted);  _pauseGame = !_pauseGame; }
				}
				
				GUI.Label(new Rect(Screen.width/3.5f, Screen.height/4, Screen.width/1.8f, Screen.height/10), MissionText ,"Text");
				// _help is cleared on every unpaused call, so the first help page closes when play
				// resumes. The flags for the later pages are not touched here.
				_help = false;
			}

			if(_cutscene){
				GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height), Cutscene);
				GUI.Label(new Rect(Screen.width/3.5f, Screen.height/7, Screen.width/1.8f, Screen.height/10), MissionText ,"Text");
			}
			
	//<-------------------------------------------------->		
			
			
			if(_help) //Help Screen
			{
				GUI.Label(new Rect(0, 0, Screen.width, Screen.height), "", "HelpScreen");
				
				// Each help page is a full-screen transparent button. A click anywhere advances to
				// the next page, and that page's block below runs in the same call, so it is drawn
				// at once.
				if(GUI.Button(new Rect(0, 0, Screen.width, Screen.height), "","Transparent"))
				{ 
					_help = false; 
					_help2PlayScreen = true;}
			}
			
			if(_help2PlayScreen == true)
			{
				GUI.Label(new Rect(0, 0, Screen.width, Screen.height), "", "HelpPlayScreen");
				
				if(GUI.Button(new Rect(0, 0, Screen.width, Screen.height), "","Transparent"))
				{
					_help2PlayScreen = false;
					_help3Legend = true;
				
				}
			}
			
			if(_help3Legend == true)
			{
				GUI.Label(new Rect(0, 0, Screen.width, Screen.height), "", "HelpLegendScreen");
				
				if(GUI.Button(new Rect(0, 0, Screen.width, Screen.height), "","Transparent"))
				{
					// Closing the last page clears both flags and ends the chain.
					_help3Legend = false; 
					_help = false; 
				}
			}	
		}

		if(_title){ //_title is True (TITLE)
			
			GUI.Label(new Rect(0, 0, Screen.width, Screen.height), "", "Title");
			
			// The difficulty button only increments the value. The label, the wrap to 0 and the
			// saved setting are handled further down in the same call.
			if(GUI.Button(new Rect(Screen.width - (Screen.width /1.19f), Screen.height/1.35f, Screen.width/10, Screen.height/5), "","Text"))
			{
				_SwS.transform.GetComponent<AudioSource>().PlayOneShot(ButtonClickAccepted);
				DifficultyLevel ++;
				DestroyAllEffects();
				DestroyAllEnemies();
				DestroyAllEndings();
			}
			
		}
		
		if(_createdBy){
			GUI.Label(new Rect(Screen.width/4, Screen.height/4, Screen.width/3f, Screen.height/4.5f), "Developed by : Cylelin" , "Text");
		}
		
		
		// The cursor and sponsor buttons below are drawn only while help page two is closed. The
		// difficulty label, achievements and sound toggle also need page three to be closed.
		if(!_help2PlayScreen)
		{
			if(!_help3Legend)
			{
				if(_pauseGame || _title)
				{
					ShootButtons.gameObject.SetActive(false);
					
					// Pressing the button at Elite (2) gives 3. No label matches on that call, the
					// wrap sets 0, and the next call shows Recruit, sets a multiplier of 0.6 and
					// saves 0.
					if(DifficultyLevel == 2){
						GUI.Label(new Rect(Screen.width - (Screen.width /1.19f), Screen.height/1.35f, Screen.width/10, Screen.height/7), "Elite" , "Hard");
						 _ph.Difficulty =1;
						PlayerPrefs.SetInt("DifficultyLevel", 2);
					}
					if(DifficultyLevel == 1){
						GUI.Label(new Rect(Screen.width - (Screen.width /1.19f), Screen.height/1.35f, Screen.width/10, Screen.height/7), "Veteran" , "Normal");
						 _ph.Difficulty =0.8f;
						PlayerPrefs.SetInt("DifficultyLevel", 1);
					}
					if(DifficultyLevel == 0){
						GUI.Label(new Rect(Screen.width - (Screen.width /1.19f), Screen.height/1.35f, Screen.width/10, Screen.height/7), "Recruit" , "Easy");
						 _ph.Difficulty =0.6f;
						PlayerPrefs.SetInt("DifficultyLevel", 0);
					}
					if(DifficultyLevel >2){
						DifficultyLevel = 0;
					}
					
					//ACHIEVEMENTS-----------------------------------------
		
					if(_achievements)
					{ 
						
						BestScore = PlayerPrefs.GetInt("BestScore");
			
						mySkin.GetStyle("AchievementCoin").fontSize = Screen.width/50;
						mySkin.GetStyle("AchievementKill").fontSize = Screen.width/50;
						mySkin.GetStyle("AchievementBossLVL1").fontSize = Screen.width/50;
						mySkin.GetStyle("AchievementBossLVL2").fontSize = Screen.width/50;
						mySkin.GetStyle("AchievementBossLVL3").fontSize = Screen.width/50;
						mySkin.GetStyle("AchievementBossLVL4").fontSize = Screen.width/50;
						mySkin.GetStyle("AchievementBossLVL5").fontSize = Screen.width/50; 
						
						GUI.Label(new Rect(Screen.width/22, Screen.height/5, Screen.width/1.1f, Screen.height/1.3f) , "" , "AchievementWindow");
							
						if(BestScore == 0){
							GUI.Label(new Rect(Screen.width/1.9f, Screen.height/1.25f , Screen.width/4, Screen.height/3), "Elite Score (Ships Lost): N/A" , "Text");
						}
						
						if(BestScore != 0) {
							GUI.Label(new Rect(Screen.width/1.9f, Screen.height/1.25f , Screen.width/4, Screen.height/3), "Elite Score (Ships Lost): "+ BestScore+"" , "Text");
						}
						
						// The first time all three ranks reach 5, ships destroyed is stored as the
						// best score. BestScoreTrue then blocks later overwrites until
						// ResetAllAchievements clears it.
						if(Recruit == 5 && Veteran == 5 && Elite == 5)
						{ 
							//First time competing elite difficulty on all missions, Saves the best score
							if(PlayerPrefs.GetInt("BestScoreTrue") == 0){
								PlayerPrefs.SetInt("BestScore" , _ph.shipsDestroyed);
								PlayerPrefs.SetInt("BestScoreTrue" , 1);
							}
							
							//Publish Title Once - Unlocks When all Missions Are completed at Elite Diff
							if(PlayerPrefs.GetInt("publishHighScore") == 0)
							{
								// Sends the score to a stats function on the hosting web page,
								// once per publishHighScore flag, which New Game clears.
								Application.ExternalCall("kongregate.stats.submit","EliteScore", _ph.shipsDestroyed);
								PlayerPrefs.SetInt("publishHighScore",1);
							}
						}
						
						//COINS
						if(_ph.TotalCoins >1000 && _ph.TotalCoins<2500){
							// Coin medals fill up to three slots. Above 1000 the first slot and
							// its text are shown, above 2500 the second, and above 5000 the third.
							// The checks are strict, so exactly 2500 shows nothing and exactly
							// 5000 shows only the first medal. The kill medals below follow the
							// same tiers.
							GUI.Label(new Rect(Screen.width/12, Screen.height/4  , Screen.width/22, Screen.height/12), "" , "AchievementCoin");
							GUI.Label(new Rect(Screen.width/4.5f, Screen.height/3.65f , Screen.width/1, Screen.height/1), "Because I like to collect things! - 1000 coins" , "Text");
						}
						{ 
							//Medal Already On Screen
							if(_ph.TotalCoins >2500){
								GUI.Label(new Rect(Screen.width/12f, Screen.height/4  , Screen.width/22, Screen.height/12), "" , "AchievementCoin");
							}
						}
						if(_ph.TotalCoins >2500 && _ph.TotalCoins<5000){
							GUI.Label(new Rect(Screen.width/7.9f, Screen.height/4 , Screen.width/22, Screen.height/12), "" , "AchievementCoin");
							GUI.Label(new Rect(Screen.width/4.5f, Screen.height/3.65f , Screen.width/1, Screen.height/1), "More, I want more! - 2500 coins" , "Text");
						}
						{  
							if(_ph.TotalCoins >5000){
								GUI.Label(new Rect(Screen.width/7.9f, Screen.height/4  , Screen.width/22, Screen.height/12), "" , "AchievementCoin");
							}
						}
						if(_ph.TotalCoins >5000){
							GUI.Label(new Rect(Screen.width/5.9f, Screen.height/4  , Screen.width/22, Screen.height/12), "" , "AchievementCoin");
							GUI.Label(new Rect(Screen.width/4.5f, Screen.height/3.65f , Screen.width/1, Screen.height/1), "As rich as it gets! - " +_ph.TotalCoins+" coins" , "Text");
						}
						
						//KILLS
						if(_ph.killCounter >1000 && _ph.killCounter<2500){
							// For example, 3000 kills show the first medal through the >2500
							// block, and the second medal with its text through the 2500 to 5000
							// range.
							GUI.Label(new Rect(Screen.width/12 , Screen.height/3 , Screen.width/22 , Screen.height/12), "" , "AchievementKill");
							GUI.Label(new Rect(Screen.width/4.5f, Screen.height/2.8f , Screen.width/1, Screen.height/1), "Pew! Pew! - 1000 kills" , "Text");
						}
						{
							if(_ph.killCounter >2500){
								GUI.Label(new Rect(Screen.width/12f , Screen.height/3 , Screen.width/22 , Screen.height/12), "" , "AchievementKill");
							}
						}
						if(_ph.killCounter >2500 && _ph.killCounter<5000){
							GUI.Label(new Rect(Screen.width/7.9f , Screen.height/3 , Screen.width/22 , Screen.height/12), "" , "AchievementKill");
							GUI.Label(new Rect(Screen.width/4.5f, Screen.height/2.8f , Screen.width/1, Screen.height/1), "Trigger happy! - 2500 kills" , "Text");
						}
						{
							if(_ph.killCounter >5000){
								GUI.Label(new Rect(Screen.width/7.9f , Screen.height/3 , Screen.width/22 , Screen.height/12), "" , "AchievementKill");
							}
						}
						if(_ph.killCounter >5000){
							GUI.Label(new Rect(Screen.width/5.9f , Screen.height/3 , Screen.width/22 , Screen.height/12), "" , "AchievementKill");	
							GUI.Label(new Rect(Screen.width/4.5f, Screen.height/2.8f , Screen.width/1, Screen.height/1), "Born to destroy! - " +_ph.killCounter+ " kills" , "Text");
						}
							
						// Boss and medal badges appear once their stored flags are above 0. Those
						// flags are written outside this class.
						if(PlayerPrefs.GetInt("lvl1BossKill") > 0){
							GUI.Label(new Rect(Screen.width/17 , Screen.height/2.4f , Screen.width/8, Screen.height/5), "Space Miner!" , "AchievementBossLVL1");
						}
						if(PlayerPrefs.GetInt("lvl2BossKill") > 0){
							GUI.Label(new Rect(Screen.width/5 , Screen.height/2.4f , Screen.width/8, Screen.height/5), "Alien Sushi!" , "AchievementBossLVL2");
						}
						if(PlayerPrefs.GetInt("lvl3BossKill") > 0){
							GUI.Label(new Rect(Screen.width/2.95f , Screen.height/2.4f , Screen.width/8, Screen.height/5), "Pest Control!" , "AchievementBossLVL3");
						}
						if(PlayerPrefs.GetInt("lvl4BossKill") > 0){
							GUI.Label(new Rect(Screen.width/2.08f , Screen.height/2.4f , Screen.width/8, Screen.height/5), "Collateral Damage!" , "AchievementBossLVL4");
						}
						if(PlayerPrefs.GetInt("lvl5BossKill") > 0){
							GUI.Label(new Rect(Screen.width/1.61f , Screen.height/2.4f , Screen.width/8, Screen.height/5), "Where no man has ever gone before!" , "AchievementBossLVL5");
						}
						
						//MEDALS
						if(PlayerPrefs.GetInt("AchievementLVL1MOH") > 0){
							GUI.Label(new Rect(Screen.width/12 , Screen.height/1.62f , Screen.width/15, Screen.height/10), "" , "AchievementMedal");
						}
						if(PlayerPrefs.GetInt("AchievementLVL2MOH") > 0){
							GUI.Label(new Rect(Screen.width/4.4f , Screen.height/1.62f , Screen.width/15, Screen.height/10), "" , "AchievementMedal");
						}
						if(PlayerPrefs.GetInt("AchievementLVL3MOH") > 0){
							GUI.Label(new Rect(Screen.width/2.7f , Screen.height/1.62f , Screen.width/15, Screen.height/10), "" , "AchievementMedal");
						}
						if(PlayerPrefs.GetInt("AchievementLVL4MOH") > 0){
							GUI.Label(new Rect(Screen.width/1.95f , Screen.height/1.62f , Screen.width/15, Screen.height/10), "" , "AchievementMedal");
						}
						if(PlayerPrefs.GetInt("AchievementLVL5MOH") > 0){
							GUI.Label(new Rect(Screen.width/1.54f , Screen.height/1.62f , Screen.width/15, Screen.height/10), "" , "AchievementMedal");
						} 
						
						//RANKS
						if(PlayerPrefs.GetInt("AchievementElite") > 0){
							// Rank badges read the flags written on the pause screen, not the live
							// rank values.
							GUI.Label(new Rect(Screen.width/4 , Screen.height/1.3f , Screen.width/10, Screen.height/7), "Elite", "Hard");
						}
						if(PlayerPrefs.GetInt("AchievementVeteran") > 0){
							GUI.Label(new Rect(Screen.width/6.2f , Screen.height/1.3f , Screen.width/10, Screen.height/7), "Veteran", "Normal");
						}
						if(PlayerPrefs.GetInt("AchievementRecruit") > 0){
							GUI.Label(new Rect(Screen.width/15 , Screen.height/1.3f , Screen.width/10, Screen.height/7), "Recruit", "Easy");
						}
						if(PlayerPrefs.GetInt("AchievementEpic") > 0){
							// AchievementEpic is set by MenuText once every ship stat has reached
							// 5.
							GUI.Label(new Rect(Screen.width/1.3f , Screen.height/2.4f , Screen.width/6.5f, Screen.height/4), "" , "AchievementEpic");
						}
						
					} //END OF ACHIEVEMENTS - - - - - - - - - - - - - - - - - - - - - -
					
					
					if(!_muteAudio)
					{
						// Only the button matching the current mute state is drawn, and Update
						// applies the new state to the AudioSource on the next frame.
						if(GUI.Button(new Rect(Screen.width/1.1f, Screen.height/40f , Screen.width/12, Screen.height/8), "", "SoundOn")){_SwS.transform.GetComponent<AudioSource>().PlayOneShot(ButtonClickAccepted); _muteAudio = true;}
					}
					if(_muteAudio)
					{
						if(GUI.Button(new Rect(Screen.width/1.1f, Screen.height/40f,  Screen.width/12, Screen.height/8), "", "SoundOff")){_SwS.transform.GetComponent<AudioSource>().PlayOneShot(ButtonClickAccepted); _muteAudio = false; }
					}
					
				}
			}
					
					// The sponsor button appears whenever _ph._respawn is set, independent of the
					// pause state.
					if(_ph._respawn){ //Sponsor Button
						if(GUI.Button(new Rect(Screen.width/1.17f, Screen.height/1.25f,  Screen.width/9f, Screen.height/5.5f), "", "Sponsor")){
							// ExternalEval runs script in the page hosting the web build to open a
							// new browser window.
							Application.ExternalEval("window.open('http://cylelin.example/','Window title')"); 
						}
					}
					
					if(!_achievements)
					{
						// The sponsor button is hidden while any help page is shown.
						if(!_help && !_help2PlayScreen)
						{ 
							if(!_help3Legend)
							{
								if(_pauseGame || _title)
								{
									// The second sponsor button appears on the title or pause
									// screen, but not while achievements or any help page is open.
									if(GUI.Button(new Rect(Screen.width/1.17f, Screen.height/1.25f,  Screen.width/9f, Screen.height/5.5f), "", "Sponsor")){
										Application.ExternalEval("window.open('http://cylelin.example/','Window title')"); 
									}
								}
							}
						}
					}

				
				//CURSOR 
				GUI.DrawTexture(new Rect(Input.mousePosition.x - Screen.width/32, (Screen.height -Input.mousePosition.y)-Screen.width/34, Screen.width/15, Screen.height/10), cursor);
			}
	//</------------------ Mission Completed---->
		if(_missionCompleted){
			// While a mission is completed, the HUD is hidden and enemies are cleared on every
			// call. The button pauses the game, and the pause branch then clears
			// _missionCompleted.
			_showHUD = false;
			DestroyAllEnemies(); 
			
			if(GUI.Button(new Rect(Screen.width/3 , Screen.height/2.7f , Screen.width/3, Screen.height/4), "", "MissionCompleted"))
			{
				_SwS.transform.GetComponent<AudioSource>().PlayOneShot(ButtonClickAccepted);
				_pauseGame = true;
			}
		} //End Of Mission Completed
	
	else{ 
		// _showHUD is restored on every call unless the ending has frozen the game, which keeps
		// the HUD off for stage 6.
		if(!_freezeForCutscene){
			_showHUD = true; 
		}
	}
	
	}
	
	void MenuText(){
		
		// Projects the player to screen space and converts it to GUI coordinates by flipping y.
		// Fixed pixel offsets are then applied and the result is kept in the public field point.
		point = Camera.main.WorldToScreenPoint(PC.Instance.transform.position);
		point.y = Screen.height - point.y-130;
		point.x = point.x - 430;
		
		GUI.Label(new Rect(Screen.width/3, Screen.height/4, Screen.width/2, Screen.height/30), "Health   /  " +_ph.MAXHealth ,"Text"); 	
		GUI.Label(new Rect(Screen.width/3, Screen.height/1.4f, Screen.width/2, Screen.height/30), "Shield    /  " +_ph.MAXShield ,"Text"); 
		
		//Shows Max Only When Purchased
		if(_sS.moveSpeed < 5 || _sS.GunLevel < 5 || _sS.shieldLevel < 5 || _sS.MAXRockets < 5 || _sS.MAXBombs < 5)
		{
			GUI.Label(new Rect(Screen.width/5, Screen.height/7, Screen.width/2, Screen.height/30), "Points  /  "+_ph.PointsToSpend+"" , "Text");	
		}
		else{
			if(PlayerPrefs.GetInt("AchievementEpic") !=1){
				PlayerPrefs.SetInt("AchievementEpic" , 1);
			}
			GUI.Label(new Rect(Screen.width/9, Screen.height/7, Screen.width/2, Screen.height/30), "Points  /  MAX" , "Text");
		}

	}
	
	/// <summary>
	/// This clears coin and kill totals and the stored best score, and BestScoreTrue, so the new
	/// run's best score is captured again.
	/// </summary>
	void ResetAllAchievements(){
		_ph.TotalCoins = 0;
		_ph.killCounter = 0;
		BestScore = 0;
		// Both the field and the stored key become 0, so the achievements panel shows N/A until a
		// new best score is recorded.
		PlayerPrefs.SetInt("BestScore" , 0);
		PlayerPrefs.SetInt("BestScoreTrue" , 0);
	}
	
	
	void ResetAllStats(){
		// Writes the starting values to PlayerPrefs and mirrors them into the live components, so
		// the running session matches what is stored. Called only from the New Game confirmation.
		PlayerPrefs.SetInt("Level" , 1);
		PlayerPrefs.SetFloat("MAXexp" , 100);
		PlayerPrefs.SetInt("Movement" , 1);
		PlayerPrefs.SetInt("Guns" , 1);
		PlayerPrefs.SetInt("Shield" , 1);
		PlayerPrefs.SetInt("Rockets", 1);
		PlayerPrefs.SetInt("Bombs" , 1);
		PlayerPrefs.SetInt("Elite", 0);
		PlayerPrefs.SetInt("Veteran", 0);
		PlayerPrefs.SetInt("Recruit", 0);
		// Clearing the per-stage difficulty values to 0 removes every difficulty badge from the
		// stage list.
		PlayerPrefs.SetInt("lvl1difficulty" , 0);
		PlayerPrefs.SetInt("lvl2difficulty" , 0);
		PlayerPrefs.SetInt("lvl3difficulty" , 0);
		PlayerPrefs.SetInt("lvl4difficulty" , 0);
		PlayerPrefs.SetInt("lvl5difficulty" , 0);
		PlayerPrefs.SetInt("coins" , 0);
		PlayerPrefs.SetInt("shipsDestroyed" , 0);
		// With stageUnlock at 1, only The Rock is offered until progress raises it elsewhere.
		PlayerPrefs.SetInt("stageUnlock" , 1);
		
		PlayerPrefs.SetFloat("MAXexp" , 100);
		PlayerPrefs.SetFloat("CURexp" , 0);
		PlayerPrefs.SetInt("PointsToSpend" , 0);
		
		PlayerPrefs.SetInt("Level" , 1);
		
		_StageUnlock = 1;
		
		//Resets Specs
		_sS.moveSpeed = 1;
		_sS.GunLevel = 1;
		_sS.shieldLevel = 1;
		_sS.MAXRockets = 1;
		_sS.MAXBombs = 1;
		// Zeroing the rank fields makes the next Update see a difference from the CNT fields and
		// write 0 to PlayerPrefs again.
		Elite = 0;
		Veteran = 0;
		Recruit = 0;
		
		//Reset Stats Statistics
		_ph.shipsDestroyed = 0;
		_ph.coins = 0;
		
		// This overrides the Lives value of 1 set just before the call in the New Game
		// confirmation.
		_ph.Lives = 5;
		_ph.CURExp = 0;
		_ph.MAXExp = 100;
		_ph.Level = 1;
		_ph.PointsToSpend = 0;
	}
	
	void DestroyAllEffects() 
	{
		// Finds every object with the tag and destroys it. Destroy takes effect after the current
		// frame's update, and an empty result does nothing. The enemy and ending helpers below
		// work the same way for their tags.
		GameObject [] effects = GameObject.FindGameObjectsWithTag("Effects");
		foreach(GameObject effect in effects){
			Destroy(effect);
		}
	}
	
	void DestroyAllEnemies() 
	{
		GameObject [] enemies = GameObject.FindGameObjectsWithTag("Enemy");
		foreach(GameObject enemy in enemies){
			Destroy(enemy);
		}
	}
	
	void DestroyAllEndings() 
	{
		GameObject [] endings = GameObject.FindGameObjectsWithTag("EndingObject");
		foreach(GameObject ending in endings){
			Destroy(ending);
		}
	}
}
