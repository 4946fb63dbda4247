/*
 * When no mesh is assigned it picks one at random, and it always picks a random spin speed.
 * Non-debris objects tumble at 20 degrees per second on each axis and stay on their parent's x and
 * y at a z of 0. Debris spins, flies forward at a speed that falls from 10, stays at a z of 0, and
 * destroys its parent after 4 seconds.
 */
using UnityEngine;
using System.Collections;

public class ObjectRandomRotation : MonoBehaviour 
{
	public Mesh mainMesh;
	public Mesh[] meshes;

	public float rotationSpeed;
	public float moveSpeed;
	
	public float rotateX;
	public float rotateY;
	public float rotateZ;

	public bool _debris;

	void Start ()
	{
		rotationSpeed = Random.Range(0.1f,3);
		if(mainMesh == null)
		{
			// When mainMesh is not set, meshes must hold at least one entry.
			mainMesh = meshes[Random.Range(0, meshes.Length)];
			GetComponent<MeshFilter>().mesh = mainMesh;
		}
		moveSpeed = 10;
		if(_debris)
		{
			SendMessage("DestroyDebris");
		}
	}
	void Update()
	{
		if(moveSpeed > 0)
		{
			// The speed drops by 1 per second, so debris slows from 10 to about 6 before
			// DestroyDebris removes it at 4 seconds.
			moveSpeed -= Time.deltaTime;
		}
		if(!_debris)
		{
			rotateX += Time.deltaTime * 20;
			rotateY += Time.deltaTime * 20;
			rotateZ += Time.deltaTime * 20;
			transform.rotation = Quaternion.Euler(rotateX, rotateY, rotateZ);
			transform.position = new Vector3(transform.parent.position.x, transform.parent.position.y, 0);
		}

		if(_debris)
		{
			transform.Rotate(rotateX * Time.deltaTime * rotationSpeed, rotateY * Time.deltaTime * rotationSpeed, rotateZ * Time.deltaTime * rotationSpeed);
			// Raising rotateZ every frame makes the debris spin faster about its z axis over time.
			rotateZ += Time.deltaTime * 100;
			transform.position = new Vector3(transform.position.x, transform.position.y, 0);
			transform.position += transform.forward * moveSpeed * Time.deltaTime;
		}
	}
	IEnumerator DestroyDebris()
	{
		yield return new WaitForSeconds(4);
		// This destroys the parent object, so the parent's other children go with it.
		Destroy(transform.parent.gameObject);
	}
}
