/*
 * Rocks this object's z rotation to random whole-number angles: -20 to 19 at start, then -10 to 9
 * after each second passes.
 */
using UnityEngine;
using System;

public class RandomSpawningPointPosition : MonoBehaviour {

	


	public float objectRotation;
	
	public Vector3 objectPosition;

	float timer;
	
	void Start(){
		objectPosition = transform.position;
		objectRotation = UnityEngine.Random.Range (-20, 20); 
	}
	
	void  Update () {
		timer += Time.deltaTime;
		if (timer > 1){
			objectRotation = UnityEngine.Random.Range (-10, 10);
			
			timer = 0;
		}
		
		
		
		transform.rotation = Quaternion.Euler (0, 0, objectRotation);
	 	
	}
}
