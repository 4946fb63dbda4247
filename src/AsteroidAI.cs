/*
 * Moves an asteroid left and/or up at moveSpeed units per second, and for an NPC asteroid watches
 * the EnemyHealth chosen in Start. The first frame that health is zero or less, a main asteroid
 * spawns four childObject pieces around mainObject, parented under this transform, and any NPC
 * asteroid plays the explosion sound. _spawnOnce limits this to a single time.
 */
using UnityEngine;

public class AsteroidAI : MonoBehaviour {
	
	
	public float ShipRotation;
	public float ShipMovement;
	
	
	public Transform mainObject;
	public Transform childObject;
	public Transform explosion;
	public AudioClip explosionSound;
	public int moveSpeed;
	
	public bool _npc;
	
	public Transform AsteroidDebris;
	private bool _spawnOnce;
	private EnemyHealth _eh;
	
	
	public bool _mainObject;
	public bool _secondaryObject;
	
	public bool _asteroidLeft;
	public bool _asteroidUp;
	private float firstOffset,secondOffset,thirdOffset,fourthOffset;
	void Start () {
		_spawnOnce = true;
		
		// With both flags set, the child's EnemyHealth wins because it is assigned last. The _npc
		// branch of Update reads _eh, so an NPC asteroid needs one of these flags set.
		if (_mainObject) {_eh = mainObject.transform.GetComponent("EnemyHealth") as EnemyHealth;}
		if (_secondaryObject) {_eh = childObject.transform.GetComponent("EnemyHealth") as EnemyHealth;}
	}
	
	// Update is called once per frame
	void Update () {
		
		if (_asteroidLeft) {
			transform.position -= transform.right * moveSpeed * Time.deltaTime;
		}
		
		if (_asteroidUp) {
			transform.position += transform.up * moveSpeed * Time.deltaTime;
		}
		
		if (_npc) {
			if (_eh.CURhealth <= 0 && _spawnOnce) {
			
				if (_mainObject) {
					// secondOffset and fourthOffset fall between -0.6 and 0 and are subtracted.
					// With 0.8, -0.3, 0.7 and -0.2, the pieces land 0.8 and 0.3 above mainObject
					// and 0.7 and 0.2 to its right.
					firstOffset = Random.Range(0.5f, 1f);
					secondOffset = Random.Range(0f, -0.6f);
					thirdOffset = Random.Range(0.5f, 1f);
					fourthOffset = Random.Range(0f, -0.6f);
					
					if (mainObject != null) {
						
						// Pieces one and three take the parent's rotation; pieces two and four
						// take mainObject's own rotation.
						Transform splittedAsteroid1 = Instantiate(childObject, new Vector3(mainObject.transform.position.x, mainObject.transform.position.y+firstOffset, mainObject.transform.position.z), mainObject.parent.transform.rotation) as Transform;
						splittedAsteroid1.transform.parent = transform;
						
						Transform splittedAsteroid2 = Instantiate(childObject, new Vector3(mainObject.transform.position.x, mainObject.transform.position.y-secondOffset, mainObject.transform.position.z), mainObject.transform.rotation) as Transform;
						splittedAsteroid2.transform.parent = transform;
						
						Transform splittedAsteroid3 = Instantiate(childObject, new Vector3(mainObject.transform.position.x+thirdOffset, mainObject.transform.position.y, mainObject.transform.position.z), mainObject.parent.transform.rotation) as Transform;
						splittedAsteroid3.transform.parent = transform;
						
						Transform splittedAsteroid4 = Instantiate(childObject, new Vector3(mainObject.transform.position.x-fourthOffset, mainObject.transform.position.y, mainObject.transform.position.z), mainObject.transform.rotation) as Transform;
						splittedAsteroid4.transform.parent = transform;
					}
				}
				GetComponent<AudioSource>().PlayOneShot(explosionSound);
				_spawnOnce = false;
			}
		}
	}
}
