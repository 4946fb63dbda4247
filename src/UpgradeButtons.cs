/*
 * Turns a clickable scene object into an upgrade or rotate button. Its flags decide whether a
 * press spends one of PlayerHealth's PointsToSpend on a ShipSettings stat capped at 5, or raises a
 * GameSettings rotate flag held until release. Hover tints the material red, a press moves the
 * button to ButtonPressed's position, and release moves it back.
 */
using UnityEngine;

public class UpgradeButtons : MonoBehaviour
{
	public bool _movement;
	public bool _gun;
	public bool _shield;
	public bool _rockets;
	public bool _bombs;
	
	public bool _rotateButtonL;
	public bool _rotateButtonR;
	
	public Transform ButtonPressed;
	public Transform ButtonDefault;
	public Transform Light;
	
	private ShipSettings _Ss;
	private GameSettings _gs;
	private PlayerHealth _ph;
    private float alpha;

    void OnMouseEnter()
    {
        this.GetComponent<Renderer>().material.color = Color.red;
    }

    void OnMouseExit()
    {
        this.GetComponent<Renderer>().material.color = Color.white;
    }
	void Start () {
		_Ss = (ShipSettings)PC.Instance.transform.GetComponent("ShipSettings");
		_ph = (PlayerHealth)PC.Instance.transform.GetComponent("PlayerHealth");
		_gs = (GameSettings)GameObject.FindGameObjectWithTag("GM").transform.GetComponent("GameSettings");
	}

    void Update()
    {
        // Rotate buttons skip this, so their Light is driven only by press and release. Other
        // buttons glow while points remain and GameSettings' LightTimer exceeds 15.
        if (!_rotateButtonL && !_rotateButtonR)
        {
            if (_ph.PointsToSpend > 0)
            {
                if (_gs.LightTimer > 15)
                {
                    Light.gameObject.SetActive(true);
                }
                else
                {
                    Light.gameObject.SetActive(false);
                }
            }
            else
            {
                Light.gameObject.SetActive(false);
            }
        }
    }

	void OnMouseDown(){
		if(ButtonPressed!=null){
			transform.position=ButtonPressed.position;
		}
		// Each flag is checked on its own, so a button with several flags set buys several
		// upgrades and spends several points in one click. At a stat of 5, or with no points left,
		// the click only moves the button.
		if(_movement==true && _Ss.moveSpeed<5 && _ph.PointsToSpend>0 ){
			_gs.transform.GetComponent<AudioSource>().PlayOneShot(_gs.ButtonClickAccepted);
			_Ss.moveSpeed++;
			_ph.PointsToSpend-=1;
		}
		if(_gun==true && _Ss.GunLevel<5 && _ph.PointsToSpend>0){
			_gs.transform.GetComponent<AudioSource>().PlayOneShot(_gs.ButtonClickAccepted);
			_Ss.GunLevel++;
			_Ss.powerUpDuration++;
			_ph.PointsToSpend-=1;
		}
		if(_shield==true && _Ss.shieldLevel<5 && _ph.PointsToSpend>0){
			_gs.transform.GetComponent<AudioSource>().PlayOneShot(_gs.ButtonClickAccepted);
			_Ss.shieldLevel++;
			_ph.PointsToSpend-=1;
		}
		if(_rockets==true && _Ss.MAXRockets<5 && _ph.PointsToSpend>0){
			_gs.transform.GetComponent<AudioSource>().PlayOneShot(_gs.ButtonClickAccepted);
			_Ss.MAXRockets++;
			_ph.PointsToSpend-=1;
		}
		if(_bombs==true && _Ss.MAXBombs<5 && _ph.PointsToSpend>0){
			_gs.transform.GetComponent<AudioSource>().PlayOneShot(_gs.ButtonClickAccepted);
			_Ss.MAXBombs++;
			_ph.PointsToSpend-=1;
		}
		if(_rotateButtonL==true){
			_gs._rotateShipLeft=true;
			Light.gameObject.SetActive(false);
		}
		if(_rotateButtonR==true){
			_gs._rotateShipRight=true;
			Light.gameObject.SetActive(false);
		}
	}
	void OnMouseUp(){
		// Any release clears both rotate flags and turns Light on; for upgrade buttons the next
		// Update recomputes the Light.
		transform.position=ButtonDefault.position;
		_gs._rotateShipLeft=false;
		_gs._rotateShipRight=false;
		Light.gameObject.SetActive(true);
	}
}
