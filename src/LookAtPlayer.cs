/*
 * Each frame turns the object toward the player (PC.Instance) or the main camera, grows a uniform
 * scale from zero while it is below MAXscale, and in camera mode fades the material alpha by 0.01
 * per frame.
 */
using UnityEngine;

public class LookAtPlayer : MonoBehaviour {
	private float scale;
	public float scaleSpeed;
	public bool _prop;
	public bool _noLookAt;
	public bool _lookAtCamera;
	public bool _scale;
	public float MAXscale;
	
	private Vector3 objectCENTER;
	private Color color;
	
	private void OnEnable (){
		scale = 0;
	}
	
	private void Update () {
		if (!_lookAtCamera){
			objectCENTER = PC.Instance.transform.position;}
		
		if (_lookAtCamera){
			objectCENTER = Camera.main.transform.position;
			color = transform.GetComponent<Renderer>().material.color;
			color.a -= 0.01f;
			transform.GetComponent<Renderer>().material.color = color;
		}
		
		if (!_noLookAt){
			if (!_prop){
					transform.LookAt (objectCENTER);
			}
			// _prop faces the player even when _lookAtCamera is set.
			if (_prop){
				transform.LookAt(PC.Instance.transform.position);
			}
		}
		if (scale < MAXscale){
			scale += Time.deltaTime * scaleSpeed;
		}
		
		if (_scale){
			transform.localScale = new Vector3 (scale, scale, scale);
		}
	}
}
