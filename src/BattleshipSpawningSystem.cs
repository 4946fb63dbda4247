using UnityEngine;
using System.Collections;

public class BattleshipSpawningSystem : MonoBehaviour 
{
	public Transform Spawning1;
	public Transform Spawning2;
	private bool _enable;
	public bool _enableRespawning;
	public float EnableDisableTimer;
	private float timer;
	public bool _moveleft;
	public bool _spawnSecond;


	void Start() 
	{
		
	}
	
	void Update() 
	{
		// SendMessage starts the coroutine; _enable is set at once, so only one cycle runs at a
		// time, and the coroutine clears it when the cycle ends.
		if(_enable == false && _enableRespawning == true)
			{
			SendMessage("EnableDisableTimerF");
			_enable = true;
			}
			
		if(_moveleft == true)
			{
			timer += Time.deltaTime;
			transform.position -= transform.right * 2 * Time.deltaTime;
				
			// After 5 seconds of drifting left at 2 units per second, the object snaps back to its
			// parent.
			if(timer > 5)
				{
				transform.position = transform.parent.position;
				timer = 0;
				}
			}
	}

	/// <summary>
	/// Waits, shows the spawners, waits again, then hides them and allows another cycle.
	/// </summary>
	IEnumerator EnableDisableTimerF()
		{
		yield return new WaitForSeconds(EnableDisableTimer);
	
		_enable = true;
		
		if(Spawning1)
			{
			Spawning1.gameObject.SetActive(true);
				
			if(_spawnSecond == true)
				{
				Spawning2.gameObject.SetActive(true);
				}
			}
			
		yield return new WaitForSeconds(EnableDisableTimer);
	
		// Spawning1 is used here without the null check done above.
		Spawning1.gameObject.SetActive(false);
		
		if(_spawnSecond == true)
			{
			Spawning2.gameObject.SetActive(false);
			}
			
		_enable = false;
		}	
}
