/*
 * Spins this object about z at rotateSpeed degrees per second while pinning Child to fixed world
 * angles, so Child doesn't inherit the spin.
 */
using UnityEngine;

public class RotateParent : MonoBehaviour {
	
	public Transform Child;
	private float rotateAround;
	public float rotateSpeed;
	public float childX;
	public float childY;
	public float childZ;
	
	void Start () {
	}
	
	void Update () {
		rotateAround += Time.deltaTime * rotateSpeed;
		transform.rotation = Quaternion.Euler(0, 0, rotateAround);
        if (Child != null)
        {
			Child.transform.rotation = Quaternion.Euler(childX, childY, childZ);
        }
    }

}
