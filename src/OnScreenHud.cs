/*
 * Shows the player's lives and special-weapon stocks as rows of icons. Each frame it reads Lives
 * from PlayerHealth and the rocket, bomb and air-strike counts from SpecialWeaponScript, both
 * taken from PC.Instance. It shows icon n of a row only when the count is at least n. Rows hold
 * five icons, except air strikes with three, so higher counts look the same as the maximum.
 */
using UnityEngine;

public class OnScreenHud : MonoBehaviour {

	
	
	public Transform Lives1; 
	public Transform Lives2; 
	public Transform Lives3; 
	public Transform Lives4; 
	public Transform Lives5; 

	public Transform Rockets1; 
	public Transform Rockets2; 
	public Transform Rockets3; 
	public Transform Rockets4; 
	public Transform Rockets5; 
	
	public Transform Bombs1; 
	public Transform Bombs2; 
	public Transform Bombs3; 
	public Transform Bombs4; 
	public Transform Bombs5; 
	
	public Transform AirStrike1; 
	public Transform AirStrike2; 
	public Transform AirStrike3; 
	
	private PlayerHealth _ph;
	private SpecialWeaponScript _SwS;
	//----------------------------------
	void  Start (){
		// Both components come from the same object in Start, and Update uses them from the first
		// frame on.
		_ph = PC.Instance.transform.GetComponent<PlayerHealth>();
		_SwS = PC.Instance.transform.GetComponent<SpecialWeaponScript>();
	}
	//----------------------------------
	
	void  Update (){
	
		// Example: with Lives at 3, Lives1 to Lives3 are shown and Lives4 and Lives5 are hidden. A
		// value of 0 or less hides all five.
		if (_ph.Lives>=1){
		    Lives1.gameObject.SetActive(true);
		} else {
			Lives1.gameObject.SetActive(false);
		}
		if (_ph.Lives>=2){
		    Lives2.gameObject.SetActive(true);
		} else {
			Lives2.gameObject.SetActive(false);
		}
		if (_ph.Lives>=3){
		    Lives3.gameObject.SetActive(true);
		} else {
			Lives3.gameObject.SetActive(false);
		}
		if (_ph.Lives>=4){
		    Lives4.gameObject.SetActive(true);
		} else {
			Lives4.gameObject.SetActive(false);
		}
		if (_ph.Lives>=5){
		    Lives5.gameObject.SetActive(true);
		} else {
			Lives5.gameObject.SetActive(false);
		};
		
		
		
		// Every icon is set each frame, both on and off, so a row also shrinks when a stock is
		// spent.
		if (_SwS.RocketsAvailable>=1){
		    Rockets1.gameObject.SetActive(true);
		} else {
			Rockets1.gameObject.SetActive(false);
		}
		if (_SwS.RocketsAvailable>=2){
		    Rockets2.gameObject.SetActive(true);
		} else {
			Rockets2.gameObject.SetActive(false);
		}
		if (_SwS.RocketsAvailable>=3){
		    Rockets3.gameObject.SetActive(true);
		} else {
			Rockets3.gameObject.SetActive(false);
		}
		if (_SwS.RocketsAvailable>=4){
		    Rockets4.gameObject.SetActive(true);
		} else {
			Rockets4.gameObject.SetActive(false);
		}
		if (_SwS.RocketsAvailable>=5){
		    Rockets5.gameObject.SetActive(true);
		} else {
			Rockets5.gameObject.SetActive(false);
		}
		
		
		if (_SwS.BombsAvailable>=1){
		    Bombs1.gameObject.SetActive(true);
		} else {
			Bombs1.gameObject.SetActive(false);
		}
		if (_SwS.BombsAvailable>=2){
		    Bombs2.gameObject.SetActive(true);
		} else {
			Bombs2.gameObject.SetActive(false);
		}
		if (_SwS.BombsAvailable>=3){
		    Bombs3.gameObject.SetActive(true);
		} else {
			Bombs3.gameObject.SetActive(false);
		}
		if (_SwS.BombsAvailable>=4){
		    Bombs4.gameObject.SetActive(true);
		} else {
			Bombs4.gameObject.SetActive(false);
		}
		if (_SwS.BombsAvailable>=5){
		    Bombs5.gameObject.SetActive(true);
		} else {
			Bombs5.gameObject.SetActive(false);
		}
		
		
		// Only three air-strike icons exist, so a count of 4 or more shows the same three.
		if (_SwS.AirStrikeAvailable>=1){
		    AirStrike1.gameObject.SetActive(true);
		} else {
			AirStrike1.gameObject.SetActive(false);
		}
		if (_SwS.AirStrikeAvailable>=2){
		    AirStrike2.gameObject.SetActive(true);
		} else {
			AirStrike2.gameObject.SetActive(false);
		}
		if (_SwS.AirStrikeAvailable>=3){
		    AirStrike3.gameObject.SetActive(true);
		} else {
			AirStrike3.gameObject.SetActive(false);
		}
		
	}
}
