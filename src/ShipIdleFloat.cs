/*
 * The object bobs along its local up axis, moving up for floatSpeedSwitch seconds and then down
 * for the same time before the timer resets. During this, a rotation offset changes at
 * rotationSpeed degrees per second. Whether the offset rises or falls is a coin flip made in
 * Start. The offset can be applied to the first child, to this object, or to neither, depending on
 * the two rotate flags. For example, with floatSpeedSwitch 1 and moveSpeed 2, the object rises 2
 * units over one second and then sinks 2 units.
 */
using UnityEngine;

public class ShipIdleFloat : MonoBehaviour {
    public bool _shipUp;
    public bool _shipDown;
    public float moveSpeed;
    public float rotationSpeed;
    public float floatSpeedSwitch;
    public bool _timedSwitch;
	public bool _edgedTriggerSwitch;
    public float timer;
    public bool _rotateFloatOnWater;
    public bool _rotateFloatOnWaterThisObject;
    public bool _rotate;
    float rotationOffset;

    private void Start() {
        // Values 0 to 99, so each direction has an even chance.
        int randomValue = Random.Range(0, 100);

        if (randomValue < 50)
            _rotate = true;
        else
            _rotate = false;
    }
    // Update is called once per frame
    void Update()
    {
        // The first child must exist when this flag is set.
        if (_rotateFloatOnWater)
            transform.GetChild(0).rotation = Quaternion.Euler(0, 180, rotationOffset);

        if (_rotateFloatOnWaterThisObject)
        {
            transform.rotation = Quaternion.Euler(270 + rotationOffset,90,0);
        
            // Only upward growth wraps back to 0. A falling offset is not reset.
            if (rotationOffset > 360)
            {
                rotationOffset = 0;
            }
        }
        

        timer += Time.deltaTime;

        // At the exact moment timer equals floatSpeedSwitch, neither branch runs, and the previous
        // direction flags carry over.
        if (timer < floatSpeedSwitch)
        {
            if (_rotate)
                rotationOffset += Time.deltaTime * rotationSpeed;
            else
                rotationOffset -= Time.deltaTime * rotationSpeed;

            _shipUp = true;
            _shipDown = false;
        }

        if (timer > floatSpeedSwitch)
        {
            if (_rotate)
                rotationOffset += Time.deltaTime * rotationSpeed;
            else
                rotationOffset -= Time.deltaTime * rotationSpeed;
            
            _shipUp = false;
            _shipDown = true;
        }

        // The timer is reset after twice the switch time, which restarts the upward phase.
        if (timer > floatSpeedSwitch * 2)
        {
            timer = 0;
        }

        if (_shipDown)
        {
            transform.position -= transform.up * Time.deltaTime * moveSpeed;
        }

        if (_shipUp)
        {
            transform.position += transform.up * Time.deltaTime * moveSpeed;
        }
    }
}
