//Plays random sounds with timer.
using UnityEngine;

public class BossRandomSounds : MonoBehaviour 
{
	public AudioClip[] RandomSounds; //List of possible sounds to play.

	private float timer; //Timer to play next random sounds.
	private float randomtimer; //Random time it is checked to play.
	
	void Update ()
	{
		timer += Time.deltaTime; //Timer to play next random sounds.
		// randomtimer starts at 0, so the first sound plays on the first frame; after that every 8
		// to 15 seconds. An empty array throws at the index.
		if(timer > randomtimer) //If timer is larger than random then play sound.
		{
			randomtimer = Random.Range(8f, 15f); //Generate random time to meet timer.
			transform.GetComponent<AudioSource>().PlayOneShot(RandomSounds[Random.Range(0, RandomSounds.Length)]); //Play sound from array randomly.
			timer = 0; //Start timer over.
		}
	}
}
