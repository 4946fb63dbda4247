/*
 * Turns this transform from mouse input in LateUpdate, after animation has posed it. Mouse X
 * drives the local X angle and mouse Y drives the local Z angle, each clamped, with Y kept at 0.
 * ScopeSens and ScopeSensBack halve and double the sensitivities.
 */
using UnityEngine;
[AddComponentMenu("Camera-Control/Mouse Look")]

public class MouseLookBones : MonoBehaviour {
	
	
	public enum RotationAxes { MouseXAndY = 0, MouseX = 1, MouseY = 2 }
	public RotationAxes axes = RotationAxes.MouseXAndY;
	public float rotationY = 0F;
	public float rotationX = 0F;
	public float rotationZ = 0F;
	
	
	public float sensitivityX = 15F;
	public float sensitivityY = 15F;
	public float sensitivityZ = 15F;

	public float minimumX = -360F;
	public float maximumX = 360F;

	public float minimumY = -60F;
	public float maximumY = 60F;
	
	public float minimumZ = -60F;
	public float maximumZ = 60F;
	
	public float maxvertical = 3f;
	public float offsetY;
	public float offset;
	
	void Start ()
	{
		// Make the rigid body not change rotation
		if (GetComponent<Rigidbody>())
			GetComponent<Rigidbody>().freezeRotation = true;
	}
	
	void Update ()
	{
	}
	
	
	void LateUpdate ()
	{
		
		if (rotationZ > 10f) {
			// Each frame that the Z angle is above 10 degrees, the field of view moves a share of
			// 5 times deltaTime toward 15.
			Camera.main.fieldOfView = Mathf.Lerp(Camera.main.fieldOfView,15,5*Time.deltaTime);
		}
		
		
		rotationX -= Input.GetAxis("Mouse X") * sensitivityX;
		rotationX = Mathf.Clamp (rotationX, minimumX, maximumX);
		
		rotationZ += Input.GetAxis("Mouse Y") * sensitivityZ;
		rotationZ = Mathf.Clamp (rotationZ, minimumZ, maximumZ);
		transform.localEulerAngles = new Vector3(rotationX, 0, rotationZ);

	}
	
	
	void ScopeSens() {
		// Calls must be paired: 15 halves to 7.5 and then doubles back to 15.
		sensitivityX = sensitivityX/2;
		sensitivityY = sensitivityY/2;
		sensitivityZ = sensitivityZ/2;
	}
	
	void ScopeSensBack() {
		sensitivityX = sensitivityX*2;
		sensitivityY = sensitivityY*2;
		sensitivityZ = sensitivityZ*2;
	}
	
}
