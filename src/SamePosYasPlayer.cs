/*
 * Each frame keeps the parent's x, takes the y of PC.Instance, and sets z to 0.
 */
using UnityEngine;

public class SamePosYasPlayer : MonoBehaviour 
{


	void Start() 
	{
		
	}
	
	void Update() 
	{
	transform.position = new Vector3(transform.parent.position.x, PC.Instance.transform.position.y, 0);
	}
}
