/*
 * Pins the object each frame to world position (6, 7, 0).
 */
using UnityEngine;

public class VitalBarStayInPlace : MonoBehaviour 
{
	void Start () 
	{
	}

	void Update () 
	{
	transform.position = new Vector3(6, 7, 0);
	}
}
