/*
 * Deactivates its own GameObject destroyTimer seconds after Start, through a coroutine started by
 * SendMessage.
 */
using UnityEngine;
using System.Collections;

public class SetActiveFalse : MonoBehaviour 
{
	public float destroyTimer;


	void Start() 
	{
	SendMessage("TimedDestruction");
	}
	
	void Update() 
	{
	
	}

	IEnumerator TimedDestruction()
		{
		yield return new WaitForSeconds(destroyTimer);
		    
		transform.gameObject.SetActive(false);
		}
}
