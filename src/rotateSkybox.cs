using UnityEngine;

public class rotateSkybox : MonoBehaviour 
{
    /// <summary>
    /// These hold accumulated angles in degrees, not speeds; the public fields are the degrees per
    /// second.
    /// </summary>
    private float rotationSpeedX = 0.0f;
	private float rotationSpeedY = 0.0f;
	private float rotationSpeedZ = 0.0f;
	public float rotationspeed_x;
	public float rotationspeed_y;
	public float rotationspeed_z;

	
	void Start () 
	{
	}
	
	void Update () 
    {
    rotationSpeedX += Time.deltaTime * rotationspeed_x;
    rotationSpeedZ += Time.deltaTime * rotationspeed_z;
    rotationSpeedY += Time.deltaTime * rotationspeed_y;
    // Setting absolute Euler angles each frame replaces any rotation applied elsewhere.
    transform.rotation = Quaternion.Euler(rotationSpeedX, rotationSpeedY, rotationSpeedZ);
	}
}
