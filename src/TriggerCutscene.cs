/*
 * Sets the stage on the GM-tagged object's GameSettings to 6 when a Player-tagged collider enters.
 */
using UnityEngine;

public class TriggerCutscene : MonoBehaviour 
{
	private GameSettings _GS;


	void OnEnable()
	{
	_GS = GameObject.FindGameObjectWithTag("GM").GetComponent<GameSettings>();
	}

	void Update() 
	{
		
	}

	void OnTriggerEnter(Collider other) 
	{
		if(other.CompareTag("Player"))
			{
			_GS._Stage = 6;
			}
	}
}
