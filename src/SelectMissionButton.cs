/*
 * Starts a mission when this object is clicked. If no mission is in progress, each true _mission
 * flag refills the player's lives and weapon stocks, destroys every Enemy-tagged object, marks a
 * mission as in progress and sets _Stage to its number.
 */
using UnityEngine;

public class SelectMissionButton : MonoBehaviour {

	private GameSettings _Gs;
	private PlayerHealth _ph;
	private SpecialWeaponScript _SwS;
	
	
	
	public bool _mission1;
	public bool _mission2;
	public bool _mission3;
	public bool _mission4;
	public bool _mission5;
	
	
	
	
	
	
	
	
	

	
	void  Start (){
		// GameSettings is looked up on the object tagged GM.
		_Gs = GameObject.FindGameObjectWithTag("GM").transform.GetComponent<GameSettings>(); 
		_ph = PC.Instance.transform.GetComponent<PlayerHealth>();
		_SwS = PC.Instance.transform.GetComponent<SpecialWeaponScript>();
		}
	void  Update () {
		
		}
	void OnMouseDown () {

		if (! _Gs._missionInProgress){
		// The flags are checked in order with no else, so if several are true they all run and the
		// highest one sets _Stage. Mission 1 starts with one life and mission 3 with no air
		// strikes.
		if (_mission1){//Select Level I
			_ph.Lives = 1;
			_SwS.RocketsAvailable = 5; 
			_SwS.BombsAvailable = 5;
			_SwS.AirStrikeAvailable = 3;
			DestroyAllEnemies();
			_Gs._missionInProgress = true;
			_Gs._Stage = 1;
			}
		
		if (_mission2){//Select Level 
			_ph.Lives = 5;
			_SwS.RocketsAvailable = 5; 
			_SwS.BombsAvailable = 5;
			_SwS.AirStrikeAvailable = 3;
			DestroyAllEnemies();			
			_Gs._missionInProgress = true;
			_Gs._Stage = 2;
			}
			
		if (_mission3){//Select Level
			_ph.Lives = 5;
			_SwS.RocketsAvailable = 5; 
			_SwS.BombsAvailable = 5;
			_SwS.AirStrikeAvailable = 0;
			DestroyAllEnemies();
			
			_Gs._missionInProgress = true;
			_Gs._Stage = 3;
			}
		
		if (_mission4){//Select Level
			_ph.Lives = 5;
			_SwS.RocketsAvailable = 5; 
			_SwS.BombsAvailable = 5;
			_SwS.AirStrikeAvailable = 3;
			DestroyAllEnemies();
			_Gs._missionInProgress = true;
			_Gs._Stage = 4;
			}
			
		if (_mission5){//Select Level
			_ph.Lives = 5;
			_SwS.RocketsAvailable = 5; 
			_SwS.BombsAvailable = 5;
			_SwS.AirStrikeAvailable = 3;
			DestroyAllEnemies();
			_Gs._missionInProgress = true;
			_Gs._Stage = 5;
			}
			
			
		}
		}
		
	/// <summary>
	/// Destroy removes the enemies at the end of the frame, not at once.
	/// </summary>
	void DestroyAllEnemies(){
		GameObject[] enemies = GameObject.FindGameObjectsWithTag("Enemy");		
			for (int i = 0; i < enemies.Length; i++){
				Destroy(enemies[i]);
			}
		}
		
	}
