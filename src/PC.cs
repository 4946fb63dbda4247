using UnityEngine;

[AddComponentMenu("Player/Player Character Stats")]
public class PC : MonoBehaviour {
	public static Vector3 startingPos = Vector3.zero;

	// Our instance
	static PC instance = null;
	
	// Read-only instance access
	public static PC Instance
	{
		// Spawns the prefab only when no PC has awakened yet. If the prefab carries an active PC,
		// its Awake runs during Instantiate and sets instance.
		get
		{
			// Instantiate if necessary
			if (instance == null)
			{
			// Create the player from the resources folder
				GameObject g = Instantiate(Resources.Load(MALE_MODEL_PATH),
			                           Vector3.zero,
			                           Quaternion.identity) as GameObject;
			// Load in the PC component
				PC playerInstance = g.GetComponent<PC>();
				if (playerInstance == null)
				{
					instance = g.GetComponent<PC>();
				}
			// Name it so we know it's the main PC
				g.name = "PC";
				// tag the game object as "Player"
				g.tag = PLAYER_TAG;
			}
			// Return out value
			return instance;
		}
	}
	
	public const string PLAYER_TAG = "Player";
	const string PLAYER_POSITION = "Player Position";
	
	// Resources File
	public const string MALE_MODEL_PATH = "Character Models/Male/";
	bool initialized;
	
	PlayerHealth _ph;
	
	// Use this for initialization
	public void Awake () {
		// The last PC to awaken becomes the global instance, replacing any earlier one.
		instance = this;
	}
}
