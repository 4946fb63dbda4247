/*
 * Moves a player bullet along its right axis at bulletSpeed units per second and removes it after
 * destroyObjectTimer seconds. Hitting an Enemy trigger drains the shield first, and health only
 * once the shield is gone, then spawns blood and destroys the bullet. Hitting Ground spawns the
 * blood and destroys the bullet without dealing damage.
 */
using UnityEngine;
using System.Collections;

public class Bullet : MonoBehaviour {
	
	public float bulletSpeed;
	public float bulletDamage;
	
	public float destroyObjectTimer;
	
	public AudioClip bulletHitFlesh;
	public AudioClip bulletHitMetal;
	
	public Transform Blood;
	
	public Transform BulletHole;
	public Transform Smoke;
	
	void Start () {
		SendMessage("Destroybullet");
		
	}
	
	// Update is called once per frame
	void Update () {
	
		transform.position += transform.right*bulletSpeed * Time.deltaTime;
	}
	
	
	System.Collections.IEnumerator Destroybullet() {
		yield return new WaitForSeconds (destroyObjectTimer);
		Destroy (transform.gameObject);
	}
	
	
	void OnTriggerEnter(Collider other) {
		if (other.CompareTag ("Enemy")) {
			var hitBox = other.transform;
		
			EnemyHealth enemyC = hitBox.GetComponent("EnemyHealth") as EnemyHealth;
			
			if (hitBox != null && enemyC._mobShielded == false) {
				// Full damage goes to the shield; if the shield then reads zero or less, health
				// takes the same full amount. A shielded mob takes nothing, but it still destroys
				// the bullet.
				enemyC.AddjustCurrentShield(-bulletDamage);
				if (enemyC.CURshield <= 0f) {
					enemyC.AddjustCurrentHealth(-bulletDamage);
				}
			}
			Destroy (transform.gameObject);
			// Destroy takes effect at the end of the frame, so ObjectHit still spawns the blood
			// effect before the bullet disappears.
			SendMessage("ObjectHit");
		}
		if (other.CompareTag ("Ground")) {
			SendMessage("ObjectHit");
			Destroy (transform.gameObject);
		}
	}
	
	IEnumerator ObjectHit() {
		
		Instantiate(Blood, new Vector3(transform.position.x -0.5f, transform.position.y, transform.position.z), Quaternion.Euler (0f,180f,-90f));
		
		
		yield return new WaitForSeconds (0.5f);
		Destroy (transform.gameObject);
		DestroyImmediate(GetComponent<Renderer>().material);
	}
}
