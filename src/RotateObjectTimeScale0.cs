/*
 * Turns the object about x by one degree per OnGUI call rather than by frame time, so it keeps
 * turning when the time scale is 0.
 */
using UnityEngine;

public class RotateObjectTimeScale0 : MonoBehaviour
{
    public bool _rotateFront;
    public bool _rotateBack;

    private float _a;
	void Start () {
    }
 
    void Update()
    {
        transform.rotation = Quaternion.Euler(_a, 0, 0);
	}

    /// <summary>
    /// OnGUI can run more than once per frame, so the turn rate follows GUI events; the angle wraps
    /// to 0 past ±360.
    /// </summary>
    void OnGUI()
    {
        if(_rotateFront)
        {
            if (_a > 360)
                _a = 0;

            _a += 1;
        }

        if (_rotateBack)
        {
            if (_a < -360)
                _a = 0;

            _a -= 1;
        }
    }
}
