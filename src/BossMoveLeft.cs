/*
 * Moves the object along its right axis at MoveSpeed per second until second, counted in whole
 * seconds, reaches moveSeconds, then leaves it still.
 */
using UnityEngine;

public class BossMoveLeft : MonoBehaviour 
{
	public float MoveSpeed;
	public float moveSeconds;
	private float timer;
	public float second;
	public bool _inverseMove;

	void Update () 
	{
		if(second < moveSeconds)
			{
			timer += Time.deltaTime;
			}
			
		if(timer > 1)
			{
			timer = 0;
			second++;
			}
			
		// Subtracting right moves left, and _inverseMove reverses the direction.
		if(_inverseMove == false && second < moveSeconds)
			{
			transform.position -= transform.right * MoveSpeed * Time.deltaTime;
			}
		
		if(_inverseMove == true && second < moveSeconds)
			{
			transform.position += transform.right * MoveSpeed * Time.deltaTime;
			}
	}
}
