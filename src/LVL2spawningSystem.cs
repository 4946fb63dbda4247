/*
 * Runs level two's enemy timeline. Every frame it reads seconds from the LandscapeTravel on the
 * same GameObject and switches the Iceberg, Roid and Medusa objects on or off at fixed second
 * marks. A negative count, or any count past spawnBossAtSeconds, turns every object off. Update
 * relies on Start having already cached the LandscapeTravel.
 */
using UnityEngine;

public class LVL2spawningSystem : MonoBehaviour {

	public Transform Iceberg;
	public Transform MedusaHalfCircle; //     Medusa o podanej nazwie spawni po prostu kazdy z tych slimakow
	public Transform MedusaHeavy; //     o podanych wlasnosciach i nie musisz sie martwic etc
	public Transform MedusaRandom;
	public Transform MedusaHighCircle;
	public Transform MedusaBigParabola;
	public Transform MedusaMultiUp;
	public Transform MedusaMulti;
	public Transform Roid;
	
	
	private LandscapeTravel _LSC;

	void  Start (){
		_LSC = transform.GetComponent<LandscapeTravel>();
		
	}
	
	void  Update (){
	
		
			// Before the timeline starts, every object is held off.
			if (_LSC.seconds < 0){
			Iceberg.gameObject.SetActive(false);
			Roid.gameObject.SetActive(false);
			MedusaHalfCircle.gameObject.SetActive(false);
			MedusaRandom.gameObject.SetActive(false);
			MedusaHeavy.gameObject.SetActive(false);
			MedusaHighCircle.gameObject.SetActive(false);
			MedusaBigParabola.gameObject.SetActive(false);
			MedusaMultiUp.gameObject.SetActive(false);
			MedusaMulti.gameObject.SetActive(false);
			}
			
			// Each == mark holds for every frame in which seconds keeps that value, so SetActive
			// repeats until the value changes. A value skipped between frames means that mark
			// never fires.
			if (_LSC.seconds == 0){
			MedusaHalfCircle.gameObject.SetActive(true);
			Iceberg.gameObject.SetActive(true);
			}
			// At 5 the half-circle group is swapped for the random one. HalfCircle comes back at
			// 15 while Random stays on.
			if (_LSC.seconds == 5){
			MedusaHalfCircle.gameObject.SetActive(false);
			MedusaRandom.gameObject.SetActive(true);
			}
			if (_LSC.seconds == 15){
			MedusaHalfCircle.gameObject.SetActive(true);
			}
			
			if (_LSC.seconds == 20){
			MedusaMulti.gameObject.SetActive(true);
			MedusaHeavy.gameObject.SetActive(true);
			}
			
			if (_LSC.seconds == 25){
			MedusaHeavy.gameObject.SetActive(true);
			}
			
			// After this mark only Iceberg and MedusaMultiUp are left on.
			if (_LSC.seconds == 35){
			MedusaHeavy.gameObject.SetActive(false);
			MedusaHalfCircle.gameObject.SetActive(false);
			MedusaRandom.gameObject.SetActive(false);
			MedusaMulti.gameObject.SetActive(false);
			MedusaMultiUp.gameObject.SetActive(true);
			}
			
			if (_LSC.seconds == 45){
			MedusaHighCircle.gameObject.SetActive(true);
			}
			
			if (_LSC.seconds == 55){
			MedusaHighCircle.gameObject.SetActive(false);
			MedusaBigParabola.gameObject.SetActive(true);
			}
			
			
			if (_LSC.seconds == 60){
			MedusaBigParabola.gameObject.SetActive(false);
			MedusaHeavy.gameObject.SetActive(true);
			}
			
			
			if (_LSC.seconds == 65){
			MedusaHeavy.gameObject.SetActive(false);
			}
			
			
			if (_LSC.seconds == 68){
			MedusaHalfCircle.gameObject.SetActive(true);
			}
			
			
			if (_LSC.seconds == 75){
			MedusaRandom.gameObject.SetActive(true);
			MedusaHalfCircle.gameObject.SetActive(false);
			}
			
			
			if (_LSC.seconds == 85){
			MedusaMulti.gameObject.SetActive(true);
			MedusaMultiUp.gameObject.SetActive(true);
			}
			
			
			if (_LSC.seconds == 100){
			MedusaMulti.gameObject.SetActive(false);
			}
			
			
			// Roid and Iceberg get their last marks here, so nothing toggles after 140 until the
			// boss block.
			if (_LSC.seconds == 115){
			MedusaMultiUp.gameObject.SetActive(false);
			Roid.gameObject.SetActive(true);
			}
			
			
			if (_LSC.seconds == 140){
			Roid.gameObject.SetActive(false);
			Iceberg.gameObject.SetActive(false);
			}
			
			
			//        BOSS:            
			
			
			if (_LSC.seconds > _LSC.spawnBossAtSeconds){
			// This block comes last in Update, so it overrides any mark set earlier in the same
			// frame. For example, if spawnBossAtSeconds were 100, the Roid switched on at 115
			// would be turned off again before the frame ends.
			Iceberg.gameObject.SetActive(false);
			Roid.gameObject.SetActive(false);
			MedusaHalfCircle.gameObject.SetActive(false);
			MedusaRandom.gameObject.SetActive(false);
			MedusaHeavy.gameObject.SetActive(false);
			MedusaHighCircle.gameObject.SetActive(false);
			MedusaBigParabola.gameObject.SetActive(false);
			MedusaMultiUp.gameObject.SetActive(false);
			MedusaMulti.gameObject.SetActive(false);
			} 


	}
}
