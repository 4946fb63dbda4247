/*
 * Spawns a random asteroid prefab at intervals of 1 to 2 seconds, giving each a random scale
 * between 0.1 and 0.4 and a random drag between 3 and 5.
 */
using UnityEngine;

public class TitleAsteroid : MonoBehaviour {
	
	private float timer;
	private float timerRandom;
	private float _newScale;

	private float _rotation;
	private float rigidbodyDRAG;
	
	public Transform[] asteroidTitle;
	public Transform[] SpawnPoints;
	
	void Start () {
		
	}
	
	/// <summary>
	/// timerRandom starts at 0, so the first asteroid spawns on the first Update.
	/// </summary>
	void Update () {
		// Each frame re-aims one random spawn point, so points hold angles from different past
		// spawns.
		SpawnPoints[Random.Range(0, SpawnPoints.Length)].transform.rotation = Quaternion.Euler(_rotation, 90, 0);
		timer += Time.deltaTime;
		if (timer > timerRandom)
		{
			// The x, y and z coordinates and the rotation each come from an independently chosen
			// spawn point, so one asteroid can mix several points.
			Transform _asteroid = Instantiate (asteroidTitle[Random.Range(0, asteroidTitle.Length)], 
			new Vector3(SpawnPoints[Random.Range(0, SpawnPoints.Length)].transform.position.x , 
			SpawnPoints[Random.Range(0, SpawnPoints.Length)].transform.position.y ,
			SpawnPoints[Random.Range(0, SpawnPoints.Length)].transform.position.z), 
			SpawnPoints[Random.Range(0, SpawnPoints.Length)].transform.rotation) as Transform;
			
			timerRandom = Random.Range(1f, 2f);
			rigidbodyDRAG = Random.Range(3f, 5f);
			timer = 0;
			_newScale = Random.Range(0.1f, 0.4f);
			_asteroid.transform.localScale = new Vector3(_newScale, _newScale, _newScale);
			// Each asteroid prefab needs a Rigidbody, or this line throws.
			_asteroid.transform.GetComponent<Rigidbody>().drag = rigidbodyDRAG;
			_rotation = Random.Range(180f, 45f);
		}
    }
}
