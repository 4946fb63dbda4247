using UnityEngine;

public class SaveAndLoad : MonoBehaviour {
	private PlayerHealth  _ph; //player health script for exp
	public GUISkin mySkin; // GUI that will be applied to the game
	public bool _showMenu; // bool to show the ingame menu
	private bool _showHelm; // enable Helm
	private bool _showCloak; // enable cloak

	public bool _enableScriptGUI = false;
	public bool _enableSkillSet = false;


	public GameObject Joystick; //joystick object for walking around
	public Texture2D CharacterBackground; // bakcground of character screen
	public Texture2D DefaultMenu; //Default ingameMenu
	public Texture2D Menu1; //Small Ingame menu
	public Texture2D Menu2; //Big Ingame menu
	public Texture2D MenuOptions;
	public bool _newgame = false; // bool for new game question
	public bool _quitgame = false; // bool for quit game question

	private float rotateLeft = 45f;
	private float rotateRight = -45f;
	public int lineHeight;
	public int lineLenght;

	public Camera MainCamera; //Main camera
	public Camera CharacterScreenCamera; // camera for the character screen

	public float a;
	public float b;
	public float c;

	private bool _rotateOnce = false;
	private bool _teleportOnce = false;

	public Transform TeleportTo; //teleport here when menu is opened
	public Transform TeleportBack; //get teleported back when player is in main menu

	public bool _ShowCharScreen = false; // bool to show character screen

	void Start()
	{
		_ph = PC.Instance.transform.GetComponent<PlayerHealth>();
		_enableSkillSet = true;
		TeleportBack.transform.position = PC.Instance.transform.position;
		_enableScriptGUI = true;
	}
	void Update()
	{
			LevelUpdate();

			if(_showMenu)
			{
				DefaultMenu = Menu2; //change GUI texture when ingame
			}
			else
			{
			   DefaultMenu = Menu1; //change GUI texture in mainmenu
			}
	}

	public void LevelUpdate()
	{
	}
	private void DisplayStats()
	{
	}

	void OnGUI()
	{
			GUI.skin=mySkin; // sets GUISkin that has to be used then write a GUI line under it

		if(_enableScriptGUI)
		{
			if(GUI.Button(new Rect(0, 0, 160, 160), DefaultMenu, "COSTUMFONT2"))
			{
				// Clicking the corner picture is the only control that flips the menu open or
				// shut; every other block keys off this flag.
				_showMenu = !_showMenu;
			}

			//-------------- BUTTONS IN STARTMENU -----------//
			if(_newgame)
			{
				GUI.Label(new Rect(Screen.width /2 - 100, Screen.height / 2 - 70, 200, 140), "Are You Sure?", "MenuOptions");

				if(GUI.Button(new Rect(Screen.width /2 - 130, Screen.height / 2 + 10, 120, 120), string.Empty, "Confirm"))
				{
					// This wipes every saved key at once, so a later Load Game reads defaults, not
					// the last save, and closes the question.
					PlayerPrefs.DeleteAll ();
					_newgame = false;
				}	
				if(GUI.Button(new Rect(Screen.width /2 + 20, Screen.height / 2 + 10, 120, 120), string.Empty, "Decline"))
				{
					_newgame = false;
				}
			}
			if(_quitgame)
			{
				GUI.Label(new Rect(Screen.width /2 - 100, Screen.height / 2 - 70, 200, 140), "Are You Sure?", "MenuOptions");

				if(GUI.Button(new Rect(Screen.width /2 - 130, Screen.height / 2 + 10, 120, 120), string.Empty, "Confirm"))
				{
					Application.Quit();
				}		
				if(GUI.Button(new Rect(Screen.width /2 + 20, Screen.height / 2 + 10, 120, 120), string.Empty, "Decline"))
				{
					_quitgame = false;
				}
			}

			// Runs every GUI event while the menu is closed, so the confirm questions and
			// character screen always reset on close.
			if(!_showMenu)
			{
				_ShowCharScreen = false;
				_newgame = false;
				_quitgame = false;
				_enableSkillSet = true;
				Joystick.gameObject.SetActive(true); //reactivate joystic

				// Returns the player to the spot stored when the menu opened, or loaded while it was
				// open; the flag keeps this to one move per close.
				if(_teleportOnce)
				{
					PC.Instance.transform.position = TeleportBack.transform.position;
					_teleportOnce = false;
				}
			}

			//------------START INGAME MENU GUI -------------//
			if(_showMenu)
			{
			DisplayStats();

			if(GUI.Button(new Rect(Screen.width /2 + 210, 120, 60, 60), string.Empty, "MenuOptions"))
			{
				_showHelm = !_showHelm;
			}
			if(_showHelm)
			{
			   GUI.Label(new Rect(Screen.width /2 + 210, 120, 100, 100), string.Empty, "Confirm");
			}
			else
			{
			   GUI.Label(new Rect(Screen.width /2 + 210, 120, 100, 100), string.Empty, "Decline");
			}
			if(GUI.Button(new Rect(Screen.width /2 + 210, 220, 60, 60), string.Empty, "MenuOptions"))
			{
				_showCloak = !_showCloak;
			}
			if(_showCloak)
			{
			   GUI.Label(new Rect(Screen.width /2 + 210, 220, 100, 100), string.Empty, "Confirm");
			}
			else
			{
			   GUI.Label(new Rect(Screen.width /2 + 210, 220, 100, 100), string.Empty, "Decline");
			}
			if(GUI.Button(new Rect(Screen.width /2 - 200, Screen.height / 2 + 150, 100, 100), string.Empty, "arrowL"))
			{
				PC.Instance.transform.Rotate(0, rotateLeft , 0); //player rotate arrow left
			}
			if(GUI.Button(new Rect(Screen.width /2 + 100, Screen.height / 2 + 150, 100, 100), string.Empty, "arrowR"))
			{
				PC.Instance.transform.Rotate(0, rotateRight , 0); //player rotate arrow right
			}

			// Stays true while the menu is closed, so this block runs once on the first GUI event
			// after opening, then turns itself off.
			if(_rotateOnce)
			{
				PC.Instance.transform.rotation = Quaternion.identity; //set player rotation to 0 so it will face the camera
				// Stores the current spot before moving, so closing returns the player to where
				// they stood, not where they stood at start.
				TeleportBack.transform.position = PC.Instance.transform.position;
				// Moving the player to the viewing spot is undone only through _teleportOnce, so
				// both must be set together.
				PC.Instance.transform.position = TeleportTo.transform.position;//teleport player when INGAMEMENU is opened
				_teleportOnce = true;
				_rotateOnce = false;
			}

			Joystick.gameObject.SetActive(false);
			_enableSkillSet = false;
			//---------------END INGAME MENU GUI-------------//
			}
			else
			{

			if(_teleportOnce)
			{
				PC.Instance.transform.position = TeleportBack.transform.position;
				_teleportOnce = false;
			}

			// Re-armed on every closed frame, so the next open rotates and moves the player again.
			_rotateOnce = true; //reset _rotateOnce for next INGAMEMENU open

			Joystick.gameObject.SetActive(true); //reactivate joystic
			
			_enableSkillSet = true;
			}

		//-------- SHOW INGAMEMENU WHEN CHARACTER != TRUE-----//
		if(!_ShowCharScreen)
			{
			//-------------BUTTONS FOR INGAMEMENU-------------//
			//-------------MAIN INGAME MENU BUTTON-----------//
			if(GUI.Button(new Rect(160, 120, 160, 80), "Save Game", "MenuOptions"))
			{
				_newgame = false;

				// Position is saved next to level and money, and Load Game restores all three. With
				// the menu open the player stands at the viewing spot, so the spot to return to is saved.
				PlayerPrefs.SetInt("level", _ph.Level);
				PlayerPrefs.SetInt("money", _ph.coins);
				PlayerPrefsX.SetVector3("PlayerPosition", _teleportOnce ? TeleportBack.transform.position : PC.Instance.transform.position);
				Debug.Log("SaveGame");
				print (PlayerPrefsX.GetVector3("PlayerPosition"));
			}
			// A second click hides the question again, since this flips the flag instead of
			// setting it.
			if(GUI.Button(new Rect(160, 40, 160, 80), "NewGame", "MenuOptions"))
			{
				_newgame = !_newgame;
			}
			if(GUI.Button(new Rect(160, 280, 160, 80), "Quit Game", "MenuOptions"))
			{
				_quitgame = !_quitgame;
			}
			if(GUI.Button(new Rect(300, 40, 160, 80), "Character", "MenuOptions"))
			{
				_ShowCharScreen = true; //activate character screen
				_newgame = false;
				_quitgame = false;
			}
			if(GUI.Button(new Rect(300, 120, 160, 80), "Journal", "MenuOptions"))
			{
				_newgame = false;
				_quitgame = false;
			}
			if(GUI.Button(new Rect(160, 200, 160, 80), "Load Game", "MenuOptions"))
			{
				_newgame = false;
				_quitgame = false;
				Debug.Log("LoadGameValues");

				// GetVector3 on a missing key, such as after New Game cleared everything, still
				// returns a value and moves the player to it.
				PC.Instance.transform.position = PlayerPrefsX.GetVector3("PlayerPosition");
				// Closing the menu returns the player to TeleportBack, which is now the loaded spot.
				TeleportBack.transform.position = PC.Instance.transform.position;
				_ph.Level = PlayerPrefs.GetInt("level");
				_ph.coins = PlayerPrefs.GetInt("money");

				print(PlayerPrefs.GetInt("questProgress"));
				print(PlayerPrefs.GetInt("armorlevel"));
					print(PlayerPrefs.GetInt("level"));
				print(PlayerPrefs.GetFloat("EXP"));
				print(PlayerPrefs.GetInt("money"));
				print(PlayerPrefs.GetInt("Hpotion"));
				print(PlayerPrefs.GetInt("Spotion"));

				print (PlayerPrefsX.GetVector3("PlayerPosition"));
			}

			//--------END BUTTONS FOR INGAMEMENU-------------//
			}
		}//close enablascriptgui
	}//close option gui
}//close class
