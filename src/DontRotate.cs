/*
 * Every frame, overwrites the object's world rotation with the fixed Euler angles a, b and c, so
 * no parent or physics rotation survives.
 */
using UnityEngine;

public class DontRotate : MonoBehaviour {

    public float a;
    public float b;
    public float c;
	void Start () {
    }
 
    void Update()
    {
        transform.rotation = Quaternion.Euler(a, b, c);
	}
}
