/*
 * Controls a trap that moves and destroys its parent transform. Flags choose the behaviour:
 * dropping, falling when the player is close or below, scrolling left at its own speed or at the
 * level's LandscapeTravel speed, and a vent that spins one way. Start picks the random drop time,
 * scale and spin direction, and starts TimedDestruction, which removes the parent after
 * destroyTimer seconds.
 */
using UnityEngine;
using System.Collections;

public class Traps : MonoBehaviour {
	public bool _vent;
	public string nameOfLevel;
	private float rotateAngle;
	
	
	public bool _fallingTrap;
	public float destroyTimer;
	public float fallingSpeed;
	
	private float timer;
	private float randomTimerTrapDrop;
	public float MoveSpeed;
	
	public bool _ObstacleIncreaseSpeed;
	private LandscapeTravel _LST;	
	
	private bool _rotateR;
	private bool _rotateL;
	
	
	public bool _moveLeft;
	public bool _randomScale;
	private bool _falling;
	
	
	// Use this for initialization
	void Start () {
		
		
		
		
		
		randomTimerTrapDrop = Random.Range(0.1f,1f);

		
		if (_randomScale) {
				float randomScale = Random.Range(0.5f,0.8f);
				
				transform.localScale = new Vector3(randomScale, randomScale, randomScale);
		}
		
		SendMessage ("TimedDestruction");

		
		// This needs an object tagged LvL2 that carries LandscapeTravel, whose moveSpeed then sets
		// the scroll speed.
		if (_ObstacleIncreaseSpeed) {_LST = GameObject.FindGameObjectWithTag ("LvL2").transform.GetComponent<LandscapeTravel>();}
		
		if (_vent) {
			// The int overload returns 0 or 1, so exactly one spin direction is set.
			int randomRotate = Random.Range (0,2);
			
			switch (randomRotate) {
				case 0:
					_rotateR = true;
					_rotateL = false;
					break;
				
				case 1:
					_rotateR = false;
					_rotateL = true;
					break;
					
				default:
					break;
			}
		}
	}
	
	// Update is called once per frame
	void Update () {
		timer += Time.deltaTime;
		
		if (timer > 2f) {timer = 0f;}	//RESET TIMER AFTER 2 SECONDS
		// timer loops from 0 to 2 seconds and the drop time is between 0.1 and 1, so within the
		// first second _falling latches true, and nothing here clears it.
		if (randomTimerTrapDrop < timer) {_falling = true;}
		
		if (_fallingTrap) {
			Vector3 forward = PC.Instance.transform.position - transform.position;
			Vector3 up = transform.parent.up;
			float angle = Vector3.Angle(forward, up);
	
			// An angle over 150 degrees between the parent's up axis and the direction to the
			// player means the player is within 30 degrees of straight below.
			if (angle > 150) {
				Debug.Log("fall true");
				_falling = true;
			}
			if (Vector3.Distance (PC.Instance.transform.position, transform.position) < 4) {
				_falling = true;
			}
		}
		
		if (_vent == false) {
			if (_falling) {
				transform.parent.position -= transform.parent.up * fallingSpeed * Time.deltaTime;
			}
			
			if (_ObstacleIncreaseSpeed) {
				transform.parent.position -= transform.parent.right * _LST.moveSpeed * Time.deltaTime;
			}
			
			if (_moveLeft) {
				transform.parent.position -= transform.parent.right * MoveSpeed * Time.deltaTime;
			}
		}
		
		// The angle grows 100 degrees per second, wrapping to 0 at plus or minus 360.
		if (_rotateR) {
			if (rotateAngle < 360f) {
				rotateAngle += Time.deltaTime * 100f;
			}
			else{
				rotateAngle = 0f;
			}
		}
		if (_rotateL) {
			if (rotateAngle > -360f) {
				rotateAngle -= Time.deltaTime * 100f;
			}
			else{
				rotateAngle = 0f;
			}
		}
		
		
		
		if (_vent && _ObstacleIncreaseSpeed) {
			transform.rotation = Quaternion.Euler (0f,-180f,rotateAngle);
			transform.parent.position -= transform.parent.right * _LST.moveSpeed * Time.deltaTime;
		}
	}
	
	System.Collections.IEnumerator TimedDestruction () {
		yield return new WaitForSeconds(destroyTimer);
		Destroy(transform.parent.gameObject);
	}
}
