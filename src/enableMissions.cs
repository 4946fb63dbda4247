/*
 * Shows the mission selectors 1 to 5 according to the unlock count in GameSettings, and hides all
 * of them while a mission is in progress.
 */
using UnityEngine;

public class enableMissions : MonoBehaviour
{
	private GameSettings _Gs;
	
	public Transform Mission1;
	public Transform Mission2;
	public Transform Mission3;
	public Transform Mission4;
	public Transform Mission5;
	// Use this for initialization
	void Start ()
	{
		Mission1.gameObject.SetActive(false);
		Mission2.gameObject.SetActive(false);
		Mission3.gameObject.SetActive(false);
		Mission4.gameObject.SetActive(false);
		Mission5.gameObject.SetActive(false);
		
		_Gs = (GameSettings)GameObject.FindGameObjectWithTag("GM").transform.GetComponent("GameSettings");
	}
	
	// Update is called once per frame
	void Update ()
	{
		// An unlock count of N activates the first N selectors; for example 3 shows Mission1 to
		// Mission3.
		if(_Gs._StageUnlock>0){
			Mission1.gameObject.SetActive(true);
		}
		if(_Gs._StageUnlock>1){
			Mission2.gameObject.SetActive(true);
		}
		if (_Gs._StageUnlock > 2)
		{
			Mission3.gameObject.SetActive(true);
		}
		if (_Gs._StageUnlock > 3)
		{
			Mission4.gameObject.SetActive(true);
		}
		if (_Gs._StageUnlock > 4)
		{
			Mission5.gameObject.SetActive(true);
		}

		// Running last, this check overrides the activations above in the same frame.
		if (_Gs._missionInProgress == true)
		{
			Mission1.gameObject.SetActive(false);
			Mission2.gameObject.SetActive(false);
			Mission3.gameObject.SetActive(false);
			Mission4.gameObject.SetActive(false);
			Mission5.gameObject.SetActive(false);
		}
	}
}
