/*
 * Moves the parent in the X-Y plane from the Horizontal and Vertical axes and tilts this child to
 * match. PhysicsRules applies the current direction enums each frame. The input checks at its end
 * set those enums through SendMessage to MoveMeForward and StrafeMe, so new input takes effect on
 * the next frame. Speeds and tilt rates come from ShipSettings on the object tagged Player.
 */
using UnityEngine;

[RequireComponent(typeof(CharacterController))]
public class eXadvancedMovementShip : MonoBehaviour {

	public enum Horizontal {left = -1, none = 0, right = 1}
	public Horizontal _horizontal = Horizontal.none;

	public enum Vertical {up = -1, none = 0, down = 1}
	public Vertical _vertical = Vertical.none;

	public string walkAnimName;
	public string runAnimName;
	public string strafeAnimName;
	public string idleAnimName;
	public string jumpAnimName;
	public string fallAnimName;
	
	private ShipSettings _sS;
	public float ShipRotation;
	public float ShipStall;

	public void Awake(){
		_sS = GameObject.FindGameObjectWithTag("Player").transform.GetComponent<ShipSettings>();
	}

	public void MoveMeForward(Horizontal x) {
		_horizontal = x;
	}
	
	public void StrafeMe(Vertical z) {
		_vertical = z;
	}	

	private void Update () {

		PhysicsRules();
	}

	private void PhysicsRules(){
		// Forcing Z to 0 each frame keeps the ship on the 2D plane.
		transform.parent.position = new Vector3(transform.parent.position.x, transform.parent.position.y, 0);
		if (_horizontal == Horizontal.none && _vertical == Vertical.none){
			// With no input, both angles ease toward zero at moveSpeed*10 degrees per second. At
			// moveSpeed 5 and 50 fps that is 1 degree a frame, and a step may pass zero and be
			// pulled back on the next frame.
			if (ShipRotation > 0)
				ShipRotation -= Time.deltaTime * _sS.moveSpeed * 10;
			if (ShipRotation < 0)
				ShipRotation += Time.deltaTime * _sS.moveSpeed * 10;
			if (ShipStall > 0)
				ShipStall -= Time.deltaTime * _sS.moveSpeed * 10;
			if (ShipStall < 0)
				ShipStall += Time.deltaTime * _sS.moveSpeed * 10;
			transform.rotation = Quaternion.Euler (ShipRotation, 0, ShipStall);

		}
		
		
		if (_horizontal == Horizontal.right){
			// Banking stops near -20 degrees (+20 for left), but the ship keeps moving at
			// moveSpeed units per second along this tilted object's right axis.
			if (ShipRotation > -20){
				ShipRotation -= Time.deltaTime * _sS.moveSpeed * 10;
				transform.rotation = Quaternion.Euler (ShipRotation, 0, ShipStall);
			}
			transform.parent.position += transform.right * _sS.moveSpeed * Time.deltaTime;
			
		}
		if (_horizontal == Horizontal.left){
			if (ShipRotation < 20){
				ShipRotation += Time.deltaTime * _sS.moveSpeed * 10;
				transform.rotation = Quaternion.Euler (ShipRotation, 0, ShipStall);
			}
			transform.parent.position -= transform.right * _sS.moveSpeed * Time.deltaTime;
			
		}
		

		//STALL FORWARD
		if (_vertical == Vertical.up){
			// Pitch is limited near ±5 degrees while the parent moves along its own up axis.
			if (ShipStall < 5){
				ShipStall += Time.deltaTime * _sS.moveSpeed * 10;
				transform.rotation = Quaternion.Euler (ShipRotation, 0, ShipStall);
			}
			transform.parent.position += transform.parent.up * _sS.moveSpeed * Time.deltaTime;
			
		}
		//STALL BACKWARD
		if (_vertical == Vertical.down){
			if (ShipStall > -5){
				ShipStall -= Time.deltaTime * _sS.moveSpeed * 10;
				transform.rotation = Quaternion.Euler (ShipRotation, 0, ShipStall);
			}
			transform.parent.position -= transform.parent.up * _sS.moveSpeed * Time.deltaTime;
			
		}
		
		if (Input.GetButton("Horizontal"))
		{
		if (Input.GetAxis("Horizontal") > 0)
			{SendMessage("MoveMeForward", Horizontal.right);}
		else {SendMessage("MoveMeForward", Horizontal.left);}
		}
		
		// Releasing a button resets the direction to none, which starts the ease back to level.
		if (Input.GetButtonUp("Horizontal"))
		{SendMessage("MoveMeForward", Horizontal.none);}
		
		if (Input.GetButton("Vertical"))
		{
		if (Input.GetAxis("Vertical") > 0)
			{SendMessage("StrafeMe", Vertical.up);}
		else {SendMessage("StrafeMe", Vertical.down);}
		}
		
		if (Input.GetButtonUp("Vertical"))
		{SendMessage("StrafeMe", Vertical.none);}
		
	}
}
