/*
 * Runs level five's enemy timeline. Every frame it reads seconds from the LandscapeTravel on the
 * same GameObject and switches the Antenas, DNA, HeavyCircle, spinner and Turret objects on or off
 * at fixed second marks. A negative count, or any count past spawnBossAtSeconds, turns all the
 * listed objects off. A mark acts only on frames where seconds equals its exact value, and the
 * boss block, coming last, overrides earlier marks in the same frame.
 */
using UnityEngine;

public class LVL5spawningSystem : MonoBehaviour {

	public Transform Antenas;
	public Transform lightDna;
	public Transform LightDnaBigCW;
	public Transform LightDnaBigACW;
	public Transform LightDnaHuge;
	public Transform LightDnaMulti;
	public Transform HeavyCircle;
	public Transform HeavyDna;
	public Transform Spinner;
	public Transform SpinnerTripple;
	public Transform Turret;
	
	
	private LandscapeTravel _LSC;

	void  Start (){
		_LSC = transform.GetComponent<LandscapeTravel>();
		
	}
	
	void OnEnable(){
	}
	
	void  Update (){
	
		
			// Before the timeline starts, every object is held off.
			if (_LSC.seconds < 0){
			HeavyCircle.gameObject.SetActive(false);
			SpinnerTripple.gameObject.SetActive(false);
			Spinner.gameObject.SetActive(false);
			LightDnaHuge.gameObject.SetActive(false);
			LightDnaMulti.gameObject.SetActive(false);
			lightDna.gameObject.SetActive(false);
			LightDnaBigCW.gameObject.SetActive(false);
			LightDnaBigACW.gameObject.SetActive(false);
			Turret.gameObject.SetActive(false);
			Antenas.gameObject.SetActive(false);
			}
			
			// Antenas stays on from 0 until 90.
			if (_LSC.seconds == 0){
			Antenas.gameObject.SetActive(true);
			lightDna.gameObject.SetActive(true);
			
			}
			if (_LSC.seconds == 5){
			lightDna.gameObject.SetActive(false);
			LightDnaBigCW.gameObject.SetActive(true);
			}
			// The two big DNA patterns alternate first (CW 5–10, ACW 10–12), then run together at
			// 15–20, 60–65 and 90–100.
			if (_LSC.seconds == 10){
			LightDnaBigCW.gameObject.SetActive(false);
			LightDnaBigACW.gameObject.SetActive(true);
			}
			if (_LSC.seconds == 12){
			LightDnaBigACW.gameObject.SetActive(false);
			}
			if (_LSC.seconds == 15){
			LightDnaBigCW.gameObject.SetActive(true);
			LightDnaBigACW.gameObject.SetActive(true);
			
			}
			
			if (_LSC.seconds == 20){
			LightDnaBigCW.gameObject.SetActive(false);
			LightDnaBigACW.gameObject.SetActive(false);
			}
			
			if (_LSC.seconds == 24){
			HeavyCircle.gameObject.SetActive(true);
			}
			
			if (_LSC.seconds == 30){
			HeavyCircle.gameObject.SetActive(false);
			}
			
			if (_LSC.seconds == 34){
			lightDna.gameObject.SetActive(true);
			}
			
			if (_LSC.seconds == 40){
			LightDnaHuge.gameObject.SetActive(true);
			lightDna.gameObject.SetActive(false);
			}
			
			// HeavyCircle runs from 24 to 30 and again from 48 to 55.
			if (_LSC.seconds == 48){
			HeavyCircle.gameObject.SetActive(true);
			LightDnaHuge.gameObject.SetActive(false);
			}
			
			if (_LSC.seconds == 55){
			// SpinnerTripple runs from 55 to 60 and again from 70 to 75.
			SpinnerTripple.gameObject.SetActive(true);
			HeavyCircle.gameObject.SetActive(false);
			}
			if (_LSC.seconds == 60){
			SpinnerTripple.gameObject.SetActive(false);
			LightDnaBigCW.gameObject.SetActive(true);
			LightDnaBigACW.gameObject.SetActive(true);
			
			}
			if (_LSC.seconds == 65){
			LightDnaBigCW.gameObject.SetActive(false);
			LightDnaBigACW.gameObject.SetActive(false);
			}
			
			if (_LSC.seconds == 70){
			SpinnerTripple.gameObject.SetActive(true);
			}
			
			if (_LSC.seconds == 75){
			SpinnerTripple.gameObject.SetActive(false);
			// Turret, switched on here and again at 80, and Spinner, switched on at 80, get no off
			// mark, so they stay on until the boss block.
			Turret.gameObject.SetActive(true);
			}
			
			if (_LSC.seconds == 80){
			LightDnaMulti.gameObject.SetActive(true);
			SpinnerTripple.gameObject.SetActive(false);
			Turret.gameObject.SetActive(true);
			Spinner.gameObject.SetActive(true);
			}
			
			if (_LSC.seconds == 90){
			Antenas.gameObject.SetActive(false);
			LightDnaMulti.gameObject.SetActive(false);
			LightDnaBigCW.gameObject.SetActive(true);
			LightDnaBigACW.gameObject.SetActive(true);
			}
			
			if (_LSC.seconds == 100){
			// LightDnaMulti runs from 80 to 90 and again from 100 to 120.
			LightDnaMulti.gameObject.SetActive(true);
			LightDnaBigCW.gameObject.SetActive(false);
			LightDnaBigACW.gameObject.SetActive(false);
			}
			
			if (_LSC.seconds == 120){
			LightDnaMulti.gameObject.SetActive(false);
			// LightDnaHuge ran 40–48 earlier; from 120 it has no off mark and stays on until the
			// boss block.
			LightDnaHuge.gameObject.SetActive(true);
			}
			
			
			//        BOSS:            
			
			
			if (_LSC.seconds > _LSC.spawnBossAtSeconds){
			// With spawnBossAtSeconds at, say, 110, LightDnaHuge switched on at 120 is switched
			// off again in the same frame.
			HeavyCircle.gameObject.SetActive(false);
			SpinnerTripple.gameObject.SetActive(false);
			Spinner.gameObject.SetActive(false);
			LightDnaHuge.gameObject.SetActive(false);
			LightDnaMulti.gameObject.SetActive(false);
			lightDna.gameObject.SetActive(false);
			LightDnaBigCW.gameObject.SetActive(false);
			LightDnaBigACW.gameObject.SetActive(false);
			Turret.gameObject.SetActive(false);
			Antenas.gameObject.SetActive(false);
			} 


	}
}
