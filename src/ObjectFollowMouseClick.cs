/*
 * The PC.Instance ship is moved in two ways. With WASD or the arrow keys it moves along its local
 * axes, but only when the left mouse button was not held in the previous frame. While the mouse is
 * held after clicking this object's collider, it is pulled toward the point under the cursor.
 * Speed comes from ShipSettings.moveSpeed. ShipStall and ShipRotation are tilt values that grow
 * while moving and ease back toward zero when idle. Update's order matters, because _mouseMovement
 * and offsetSpeed are both set after the keyboard block has used them, so they act one frame late.
 */
using UnityEngine;

public class ObjectFollowMouseClick : MonoBehaviour
{

    Vector3 screenPoint;
    Vector3 offset;
    public bool _enableMove;
    public bool _isMoving;
    public bool _clickedOn;
    public Vector3 newpos;
    /// <summary>
    /// Tilt values change at 30 per second toward about ±10. The limit is checked before adding, so
    /// they can slightly overshoot. For example, 9.9 with a deltaTime of 0.02 becomes 10.5.
    /// </summary>
    public float ShipStall;
    public float ShipRotation;
    public Transform JoyStick;
    RaycastHit hit;
    public Transform cube;

    ShipSettings _sS;
    BoxCollider _boxCollider;
    public bool _mouseMovement;
    public int touchCounter = 0;

    /// <summary>
    /// Set to 0.8 for diagonal key pairs and 1 otherwise, lowering diagonal speed.
    /// </summary>
    float offsetSpeed;

    void OnGUI()
    {
    }

    void Start()
    {
        offsetSpeed = 1;
        _boxCollider = transform.GetComponent<BoxCollider>(); //get boxcollider on current object

        _sS = PC.Instance.transform.GetComponent<ShipSettings>(); //get ship settings script from the PC singleton

        hit = new RaycastHit(); //hit object from raycast on current object
    }

    void Update()
    {
        // _clickedOn comes from OnMouseDown on this object's collider. That collider is disabled
        // while any movement key is held, so a click starts a drag only when no key is down.
        if (_clickedOn)
        {
            _enableMove = true;

            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition); //send raycast towards the ship
            // The ray reaches up to 1000 units. If it hits nothing, newpos keeps its previous
            // target. The z value is set to 0 so the ship stays on that plane.
            if (Physics.Raycast(ray, out hit, 1000.0f))
            {
                newpos = new Vector3(hit.point.x, hit.point.y, 0); //move the ship towards mouse position from raycast detection
            }
        }

        if (Input.GetMouseButton(0))
        {
            touchCounter = 1;
        }

        else
        {
            touchCounter = 0;
        }

        // Holding both buttons sets this to 2, which blocks the click-follow move below.
        if (Input.GetMouseButton(0) && Input.GetMouseButton(1))
        {
            touchCounter = 2;
        }

        // _mouseMovement still holds the previous frame's button state here, because it is updated
        // further down.
        if (!_mouseMovement)
        {
            if (Input.GetKey(KeyCode.W) || Input.GetKey(KeyCode.UpArrow))
            {
                if (ShipStall < 10)
                {
                    ShipStall += Time.deltaTime * 30;
                }

                // The speed is moveSpeed × 2 × 1.2 × offsetSpeed units per second. For example,
                // moveSpeed 3 gives 7.2, or 5.76 on a diagonal.
                PC.Instance.transform.position += PC.Instance.transform.up * _sS.moveSpeed * Time.deltaTime * 2 * 1.2f * offsetSpeed;
            }

            if (Input.GetKey(KeyCode.S) || Input.GetKey(KeyCode.DownArrow))
            {
                if (ShipStall > -10)
                {
                    ShipStall -= Time.deltaTime * 30;
                }

                PC.Instance.transform.position -= PC.Instance.transform.up * _sS.moveSpeed * Time.deltaTime * 2 * 1.2f * offsetSpeed;
            }

            if (Input.GetKey(KeyCode.A) || Input.GetKey(KeyCode.LeftArrow))
            {
                if (ShipRotation < 10)
                {
                    ShipRotation += Time.deltaTime * 30;
                }

                PC.Instance.transform.position -= PC.Instance.transform.right * _sS.moveSpeed * Time.deltaTime * 2 * 1.2f * offsetSpeed;
            }
            if (Input.GetKey(KeyCode.D) || Input.GetKey(KeyCode.RightArrow))
            {
                if (ShipRotation > -10)
                {
                    ShipRotation -= Time.deltaTime * 30;
                }

                PC.Instance.transform.position += PC.Instance.transform.right * _sS.moveSpeed * Time.deltaTime * 2 * 1.2f * offsetSpeed;
            }
        }

        // && binds tighter than ||, so each clause is one key pair. Mixed pairs such as W with
        // LeftArrow are not listed and keep the full speed.
        if (Input.GetKey(KeyCode.W) && Input.GetKey(KeyCode.A) || Input.GetKey(KeyCode.UpArrow) && Input.GetKey(KeyCode.LeftArrow) || Input.GetKey(KeyCode.S) && Input.GetKey(KeyCode.A) || Input.GetKey(KeyCode.DownArrow) && Input.GetKey(KeyCode.LeftArrow) || Input.GetKey(KeyCode.W) && Input.GetKey(KeyCode.D) || Input.GetKey(KeyCode.UpArrow) && Input.GetKey(KeyCode.RightArrow) || Input.GetKey(KeyCode.S) && Input.GetKey(KeyCode.D) || Input.GetKey(KeyCode.DownArrow) && Input.GetKey(KeyCode.RightArrow))
        {
            offsetSpeed = .8f;
        }
        else
        {
            offsetSpeed = 1f;
        }

        // Any movement key marks the ship as moving and disables the collider.
        if (Input.GetKey(KeyCode.W) || Input.GetKey(KeyCode.UpArrow) || Input.GetKey(KeyCode.S) || Input.GetKey(KeyCode.DownArrow) || Input.GetKey(KeyCode.A) || Input.GetKey(KeyCode.LeftArrow) || Input.GetKey(KeyCode.D) || Input.GetKey(KeyCode.RightArrow))
        {
            _isMoving = true;
            _boxCollider.enabled = false;
        }

        else
        {
            _isMoving = false;
            _boxCollider.enabled = true;
        }

        if (Input.GetMouseButton(0))
        {
            _mouseMovement = true;
        }
        else
        {
            _mouseMovement = false;
        }

        if (_enableMove) //mouse click move
        {
            // Following stops within 1 unit of the target. The step is moveSpeed × 2.4 units per
            // second, with no offsetSpeed factor.
            if (touchCounter <= 1 && Vector3.Distance(PC.Instance.transform.position, newpos) > 1f) //check if distance between mouse position is close to ship, if closer than 1 distance dont follow
            {
                PC.Instance.transform.position = Vector3.MoveTowards(PC.Instance.transform.position, newpos, _sS.moveSpeed * Time.deltaTime * 2 * 1.2f); //move ship towards click
            }

            // While dragging, this replaces the keyboard-derived _isMoving. The ship only counts
            // as moving while more than 2 units from the target.
            if (Vector3.Distance(PC.Instance.transform.position, newpos) > 2f)
                _isMoving = true;
            else
                _isMoving = false;
        }

        if (_isMoving) //rotate ship stall and roll rotation if moving
        {
            // Tilt direction follows the sign of newpos's world coordinates, not the direction of
            // travel. During keyboard movement newpos still holds the last click target, so this
            // block adds to the tilt then as well.
            if (newpos.x > 0 && ShipRotation < 10)
            {
                ShipRotation += Time.deltaTime * 30;
            }

            if (newpos.x < 0 && ShipRotation > -10)
            {
                ShipRotation -= Time.deltaTime * 30;
            }

            if (newpos.y > 0 && ShipStall < 10)
            {
                ShipStall += Time.deltaTime * 30;
            }

            if (newpos.y < 0 && ShipStall > -10)
            {
                ShipStall -= Time.deltaTime * 30;
            }
        }

        // Easing back at 30 per second has no snap to zero, so the values hover within one frame's
        // step of zero.
        if (!_isMoving) //no movement no rotation
        {
            if (ShipStall > 0)
            {
                ShipStall -= Time.deltaTime * 30;
            }

            if (ShipStall < 0)
            {
                ShipStall += Time.deltaTime * 30;
            }

            if (ShipRotation > 0)
            {
                ShipRotation -= Time.deltaTime * 30;
            }

            if (ShipRotation < 0)
            {
                ShipRotation += Time.deltaTime * 30;
            }
        }
    }

    void OnMouseDown()
    {
        _clickedOn = true;
    }

    void OnMouseUp()
    {
        _clickedOn = false;
        // Releasing the mouse clears the drag state, so the ship stops following right away.
        _enableMove = false;
        _isMoving = false;
    }
}
