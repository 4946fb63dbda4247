//Debris for enemies aircraft and drones.
using UnityEngine;

/// <summary>
/// Moves its parent forward at 5 units per second and along its up axis by timerGravity, which
/// drops by 10 per second, so the piece rises, stops and falls.
/// </summary>
public class Debris : MonoBehaviour 
{
	//Basically the Smoke that flys from enemies engines. When player hits enemy.
	private float timer; //Timer for spinning.

	public float timerGravity; //Gravity, like the spark going down effect. Setting slower and faster speed.

	public bool _enableGravity; //Use Gravity.
	public float rotationSpeed; //Spins clockwise.
	public bool _noSpin; //Disables spinning.
	void Start ()
	{
	}
	void Update()
	{
		timerGravity -= Time.deltaTime * 10;
		timer += Time.deltaTime * rotationSpeed;
		// Keeps the spin angle from growing without limit; resets to 0 instead of wrapping, so a
		// small jump is possible.
		if(timer > 360)
		{
			timer = 0;
		}
		transform.parent.position += transform.parent.forward * Time.deltaTime * 5;
		if(!_noSpin)
		transform.rotation = Quaternion.Euler(180, 0, -timer);

		// Keeps the piece on z 0, the game plane, whatever the parent's z.
		transform.position = new Vector3(transform.parent.position.x, transform.parent.position.y, 0);

		transform.parent.position += transform.parent.up * Time.deltaTime * timerGravity;
	}
}
