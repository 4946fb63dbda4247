/*
 * Opens the jaws while the enemy AI's cooldown is above 1 by driving offset a toward -60 at 500
 * degrees per second, then eases a back to 0 at 100 per second.
 */
using UnityEngine;
using System.Collections;

public class OpenJaws : MonoBehaviour {
	public Transform UpperJaw;
	public Transform LowerJaw;
	//AI script
	private EnemyAIMulti _eAI;

	// Use this for initialization
	void Start () {
		_eAI = transform.GetComponent<EnemyAIMulti>();
	}
	public float a;
	public float b;
	public float c;
	// Update is called once per frame
	void Update () {
		// The jaws use mirrored pitches (-130+a and 130-a), so they move symmetrically.
		UpperJaw.transform.rotation = Quaternion.Euler(-130 + a,-90,90);
		LowerJaw.transform.rotation = Quaternion.Euler(130-a,-90,90);

	if (_eAI.cooldown > 1) 
		{
			if(a > -60)
			{a -= Time.deltaTime * 500;}
		}
	else 
		{
			if(a < 0)
			{a += Time.deltaTime * 100;} 
		}
	}
	IEnumerator CloseMouth()
	{
		yield return new WaitForSeconds(1);
		a = 0;
	}
}
