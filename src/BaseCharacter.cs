using UnityEngine;

public class BaseCharacter : MonoBehaviour {
	
	// Use this for initialization
	public virtual void Awake () {
	}

	void CalculateLevel () {

	}
	
}
