//Footsteps
using UnityEngine;
using System.Collections;

public class FootSteps : MonoBehaviour 
{
	public AudioClip[] footstepsActive; //Moving
	
	public bool _enabled;
	public bool _groundShake;
	public float nextFoot;

	/// <summary>
	/// Runs for the object's lifetime. While enabled, it starts one random clip every nextFoot
	/// seconds unless the source is still playing. While disabled it waits one frame and checks
	/// again.
	/// </summary>
	IEnumerator Start ()
	{
		_enabled = true;
		while(true)
		{
			if(_enabled)
			{
				if(_groundShake)
				{
					// Sets the camera size on every step while shaking is on; this class never
					// restores it.
					Camera.main.orthographicSize = 6.9f;
				}
				if(!GetComponent<AudioSource>().isPlaying)
				{
					GetComponent<AudioSource>().PlayOneShot(footstepsActive[Random.Range (0, footstepsActive.Length)]);
				}
				yield return new WaitForSeconds(nextFoot);
			}
			else
			{
				yield return 0;
			}
		}
	}
	void Update()
	{
	}
}
