/*
 * Each frame crossfades the object's Animation to the named clip, looping it at the set speed.
 */
using UnityEngine;

public class AnimationSpeed : MonoBehaviour {

	public float _animationSpeed;
	public string animationname;

	void Start () {
		GetComponent<Animation>().wrapMode = WrapMode.Loop;
	}
	
	void Update () {


		// Empty name: no clip change this frame.
		if(animationname == string.Empty)return;
		
		GetComponent<Animation>().CrossFade(this.animationname);
		GetComponent<Animation>()[animationname].speed = _animationSpeed;
		GetComponent<Animation>()[animationname].wrapMode = WrapMode.Loop;

	}
}
