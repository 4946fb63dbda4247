using UnityEngine;

public class rotateSkybox : MonoBehaviour 
{
    /// <summary>
    /// Accumulated angles in degrees; the public fields are the degrees per second.
    /// </summary>
    private float rotationX = 0.0f;
	private float rotationY = 0.0f;
	private float rotationZ = 0.0f;
	public float rotationspeed_x;
	public float rotationspeed_y;
	public float rotationspeed_z;

	
	void Start () 
	{
	}
	
	void Update () 
    {
    rotationX += Time.deltaTime * rotationspeed_x;
    rotationZ += Time.deltaTime * rotationspeed_z;
    rotationY += Time.deltaTime * rotationspeed_y;
    // Setting absolute Euler angles each frame replaces any rotation applied elsewhere.
    transform.rotation = Quaternion.Euler(rotationX, rotationY, rotationZ);
	}
}
