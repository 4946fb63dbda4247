/*
 * Moves the parent object left at MoveSpeed per second and destroys it once second, counted in
 * whole seconds, passes destroyTimer.
 */
using UnityEngine;

public class MoveLeft : MonoBehaviour 
{
	public float MoveSpeed;
	public float destroyTimer;
	private float timer;
	public float second;
	public bool _timedMoveStop;


	void Start() 
	{
		
	}
	
	void OnEnable() 
	{
		
	}
	
	void Update() 
	{
		timer += Time.deltaTime;
		
		if(timer > 1)
			{
			timer = 0;
			second++;
			}

		if(_timedMoveStop == false)
			{
			transform.parent.position -= transform.parent.right * MoveSpeed * Time.deltaTime;
			}

		// With _timedMoveStop set, the parent moves while second is 0 or 1, pauses from 2 to 10,
		// and moves again after 10.
		if(_timedMoveStop == true)
			{
			//object move only for first 2sec
			if(second < 2)
				{
				transform.parent.position -= transform.parent.right * MoveSpeed * Time.deltaTime;
				}
			
			if(second > 10)
				{
				transform.parent.position -= transform.parent.right * MoveSpeed * Time.deltaTime;
				}
			}

		// The test is strictly greater, so destroyTimer 5 destroys the parent when second reaches
		// 6.
		if(second > destroyTimer)
			{
			Destroy(transform.parent.gameObject);
			DestroyImmediate(transform.GetComponent<Renderer>().material);
			}
	}
}
