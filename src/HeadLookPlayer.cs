using UnityEngine;

public class HeadLookPlayer : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
        // Rotation is frozen so physics contacts do not spin the head.
        if (GetComponent<Rigidbody>())
        {
            GetComponent<Rigidbody>().freezeRotation = true;
        }
	}

    void LateUpdate()
    {
    }//end update
}
