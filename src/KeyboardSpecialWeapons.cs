/*
 * Turns J, K and L key presses into rocket, bomb and air-strike uses on the player's
 * SpecialWeaponScript. Each use spends one charge and restarts its timer, but only while a charge
 * is left and that weapon's readiness check passes.
 */
using UnityEngine;

public class KeyboardSpecialWeapons : MonoBehaviour {
	
	private SpecialWeaponScript _SwS;
	//----------------------------------
	void  Start (){
		_SwS = PC.Instance.transform.GetComponent<SpecialWeaponScript>();
	}
	//----------------------------------
	void  Update (){
		if (Input.GetKeyDown("j") && _SwS.RocketsAvailable>0 && _SwS._COOLdownRDYrockets == true) { 
			_SwS.RocketsAvailable -= 1;
			_SwS.timerRockets = 0;
			// SendMessage calls SpawnRocketS on every script attached to that GameObject.
			_SwS.SendMessage("SpawnRocketS");
			
			
		}
		if (Input.GetKeyDown("k") && _SwS.BombsAvailable>0 && _SwS._COOLdownRDYbombs == true) { 
			_SwS.BombsAvailable -= 1;
			_SwS.timerBombs = 0;
			_SwS.SendMessage("SpawnBomb");
			
			
			
		}
		// The air strike is gated by timerUltimate reaching GlobalUltimateCD rather than by a
		// ready flag.
		if (Input.GetKeyDown("l") && _SwS.AirStrikeAvailable>0 && _SwS.timerUltimate >= _SwS.GlobalUltimateCD) { 
			_SwS.transform.GetComponent<AudioSource>().PlayOneShot(_SwS.AirStrike); 
			_SwS.transform.GetComponent<AudioSource>().PlayOneShot(_SwS.Alarm); 
			_SwS.AirStrikeAvailable -= 1;
			_SwS.timerUltimate = 0; 
			_SwS.counter = 0;
			_SwS._airSupport = true;
			
			
			
			
			
			
		}
	}

	
}
