/*
 * Runs level four's enemy timeline. Every frame it reads seconds from the LandscapeTravel on the
 * same GameObject and switches the fighter, chopper, Buildings, Tank and Zeppellin objects on or
 * off at fixed second marks. A negative count, or any count past spawnBossAtSeconds, turns all
 * eight off. A mark acts only on frames where seconds equals its exact value, and later blocks win
 * within a frame.
 */
using UnityEngine;

public class LVL4spawningSystem : MonoBehaviour {

	public Transform FighterBirdOfPray;
	public Transform Fighter1Shot; //     Heli o podanej nazwie spawni po prostu kazdy z tych heli
	public Transform FighterDeathFromAbove; //     o podanych wlasnosciach i nie musisz sie martwic etc
	public Transform Buildings;
	public Transform chopperHeavyCircle;
	public Transform chopperZigZag;
	public Transform Tank;
	public Transform Zeppellin;
	
	
	private LandscapeTravel _LSC;

	void  Start (){
		_LSC = transform.GetComponent<LandscapeTravel>();
		
	}
	
	void OnEnable(){
	}
	
	void  Update (){
	
		
			// Before the timeline starts, all eight objects are held off.
			if (_LSC.seconds < 0){
			FighterBirdOfPray.gameObject.SetActive(false);
			Fighter1Shot.gameObject.SetActive(false);
			FighterDeathFromAbove.gameObject.SetActive(false);
			Buildings.gameObject.SetActive(false);
			chopperHeavyCircle.gameObject.SetActive(false);
			chopperZigZag.gameObject.SetActive(false);
			Tank.gameObject.SetActive(false);
			Zeppellin.gameObject.SetActive(false);
			}
			
			// Buildings stays on from 0 until its off mark at 130.
			if (_LSC.seconds == 0){
			Buildings.gameObject.SetActive(true);
			FighterBirdOfPray.gameObject.SetActive(true);
			}
			if (_LSC.seconds == 12){
			FighterBirdOfPray.gameObject.SetActive(false);
			}
			if (_LSC.seconds == 16){
			chopperZigZag.gameObject.SetActive(true);
			}
			if (_LSC.seconds == 20){
			chopperZigZag.gameObject.SetActive(false);
			}
			// FighterDeathFromAbove runs in short bursts of two to five seconds: 23–26, 28–30,
			// 32–35, 42–44, 60–62, 125–128 and 130–135.
			if (_LSC.seconds == 23){
			FighterDeathFromAbove.gameObject.SetActive(true);
			}
			if (_LSC.seconds == 26){
			FighterDeathFromAbove.gameObject.SetActive(false);
			}
			if (_LSC.seconds == 28){
			FighterDeathFromAbove.gameObject.SetActive(true);
			}
			if (_LSC.seconds == 30){
			FighterDeathFromAbove.gameObject.SetActive(false);
			// chopperHeavyCircle runs from 30 to 35 and again from 135 to 140.
			chopperHeavyCircle.gameObject.SetActive(true);
			}
			if (_LSC.seconds == 32){
			FighterDeathFromAbove.gameObject.SetActive(true);
			}
			
			
			if (_LSC.seconds == 35){
			chopperHeavyCircle.gameObject.SetActive(false);
			FighterDeathFromAbove.gameObject.SetActive(false);
			}
			
			
			
			if (_LSC.seconds == 42){
			FighterDeathFromAbove.gameObject.SetActive(true);
			}
			if (_LSC.seconds == 43){
			FighterDeathFromAbove.gameObject.SetActive(true);
			}
			if (_LSC.seconds == 44){
			chopperZigZag.gameObject.SetActive(true);
			FighterDeathFromAbove.gameObject.SetActive(false);
			}
			if (_LSC.seconds == 45){
			FighterDeathFromAbove.gameObject.SetActive(false);
			}
			
			// Fighter1Shot appears only in the window from 47 to 52.
			if (_LSC.seconds == 47){
			chopperHeavyCircle.gameObject.SetActive(false);
			Fighter1Shot.gameObject.SetActive(true);
			}
			
			if (_LSC.seconds == 52){
			Fighter1Shot.gameObject.SetActive(false);
			chopperZigZag.gameObject.SetActive(false);
			}
			
			if (_LSC.seconds == 60){
			FighterDeathFromAbove.gameObject.SetActive(true);
			}
			if (_LSC.seconds == 62){
			FighterDeathFromAbove.gameObject.SetActive(false);
			}
			if (_LSC.seconds == 65){
			// Zeppellin at 65 and Tank at 80 get no off mark, so both stay on until the boss block
			// or a negative count.
			Zeppellin.gameObject.SetActive(true);
			}
			if (_LSC.seconds == 80){
			Tank.gameObject.SetActive(true);
			}
			
			
			// From 100 the opening repeats 100 seconds later: BirdOfPray runs 100–112 and ZigZag
			// 116–120, matching 0–12 and 16–20.
			if (_LSC.seconds == 100){
			FighterBirdOfPray.gameObject.SetActive(true);
			}
			if (_LSC.seconds == 112){
			FighterBirdOfPray.gameObject.SetActive(false);
			}
			if (_LSC.seconds == 116){
			chopperZigZag.gameObject.SetActive(true);
			}
			if (_LSC.seconds == 120){
			chopperZigZag.gameObject.SetActive(false);
			}
			if (_LSC.seconds == 125){
			FighterDeathFromAbove.gameObject.SetActive(true);
			}
			if (_LSC.seconds == 128){
			FighterDeathFromAbove.gameObject.SetActive(false);
			}
			if (_LSC.seconds == 130){
			FighterDeathFromAbove.gameObject.SetActive(true);
			Buildings.gameObject.SetActive(false);
			}
			if (_LSC.seconds == 135){
			FighterDeathFromAbove.gameObject.SetActive(false);
			chopperHeavyCircle.gameObject.SetActive(true);
			}
			if (_LSC.seconds == 140){
			chopperHeavyCircle.gameObject.SetActive(false);
			}
			
			
			
			//        BOSS:            
			
			
			if (_LSC.seconds > _LSC.spawnBossAtSeconds){
			// This block is last in Update, so it overrides earlier marks in the same frame. For
			// example, with spawnBossAtSeconds at 120, the FighterDeathFromAbove switched on at
			// 130 is switched off again in that same frame.
			FighterBirdOfPray.gameObject.SetActive(false);
			Fighter1Shot.gameObject.SetActive(false);
			FighterDeathFromAbove.gameObject.SetActive(false);
			Buildings.gameObject.SetActive(false);
			chopperHeavyCircle.gameObject.SetActive(false);
			chopperZigZag.gameObject.SetActive(false);
			Tank.gameObject.SetActive(false);
			Zeppellin.gameObject.SetActive(false);
			} 


	}
}
