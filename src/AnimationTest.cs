/*
 * Each frame crossfades the object's Animation to the named clip, setting its speed and looping
 * it.
 */
using UnityEngine;
using System.Collections;

public class AnimationTest : MonoBehaviour {

	public float _animationSpeed;
	public string animationname;

	void Start () {
	}
	
	 IEnumerator audioPlayTimer(){
		 // Waits for the length of the "awaken" clip, in seconds, then ends.
		 yield return new WaitForSeconds(GetComponent<Animation>()["awaken"].length);
	      
	    }
	void Update () {

		if(animationname == string.Empty)return;
		
		GetComponent<Animation>().CrossFade(this.animationname);
		GetComponent<Animation>()[animationname].speed = _animationSpeed;
		GetComponent<Animation>()[animationname].wrapMode = WrapMode.Loop;
	}
}
