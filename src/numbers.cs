/*
 * Shows a one-to-five level indicator for an upgrade. For each set _button flag, it reads the
 * stored level under that flag's PlayerPrefs key, activates the matching one of _1 to _5 and
 * deactivates the other four. It runs every frame, so the display follows changes to the stored
 * value. If several flags are set, each block rewrites all five objects, so the last set flag in
 * the order Speed, Gun, Shield, Rocket, Bomb decides what shows.
 */
using UnityEngine;

public class numbers : MonoBehaviour 
{
    public GameObject _1;
    public GameObject _2;
    public GameObject _3;
    public GameObject _4;
    public GameObject _5;
	public bool _buttonSpeed;
	public bool _buttonGun;
	public bool _buttonShield;
	public bool _buttonRocket;
	public bool _buttonBomb;


	void Start () 
	{
	}

	void Update () 
	{
	if (_buttonSpeed == true) 
		{
		// PlayerPrefs.GetInt returns 0 for a key that was never saved, so a missing or zero level
		// shows the same as level 1.
		if(PlayerPrefs.GetInt("Movement") == 1 || PlayerPrefs.GetInt("Movement") == 0)
			{
			_1.gameObject.SetActive(true);
			}
			else
			{
			_1.gameObject.SetActive(false);
			}

		// At most one of these tests can pass; for example, Movement 3 activates _3 and hides _1,
		// _2, _4 and _5, while a value above 5 or below 0 hides all five.
		if(PlayerPrefs.GetInt("Movement") == 2)	{_2.gameObject.SetActive(true);} else {_2.gameObject.SetActive(false);}
		if(PlayerPrefs.GetInt("Movement") == 3)	{_3.gameObject.SetActive(true);} else {_3.gameObject.SetActive(false);}
		if(PlayerPrefs.GetInt("Movement") == 4)	{_4.gameObject.SetActive(true);} else {_4.gameObject.SetActive(false);}
		if(PlayerPrefs.GetInt("Movement") == 5)	{_5.gameObject.SetActive(true);} else {_5.gameObject.SetActive(false);}
		}
		


	
		// Same pattern as above, reading the Guns key.
		if (_buttonGun == true) 
		{
		if(PlayerPrefs.GetInt("Guns") == 1 || PlayerPrefs.GetInt("Guns") == 0)
			{
			_1.gameObject.SetActive(true);
			}
			else
			{
			_1.gameObject.SetActive(false);
			}

		if(PlayerPrefs.GetInt("Guns") == 2)	{_2.gameObject.SetActive(true);} else {_2.gameObject.SetActive(false);}
		if(PlayerPrefs.GetInt("Guns") == 3)	{_3.gameObject.SetActive(true);} else {_3.gameObject.SetActive(false);}
		if(PlayerPrefs.GetInt("Guns") == 4)	{_4.gameObject.SetActive(true);} else {_4.gameObject.SetActive(false);}
		if(PlayerPrefs.GetInt("Guns") == 5)	{_5.gameObject.SetActive(true);} else {_5.gameObject.SetActive(false);}
		}
		
	
	
		// Same pattern, reading the Shield key.
		if (_buttonShield == true) 
		{
		if(PlayerPrefs.GetInt("Shield") == 1 || PlayerPrefs.GetInt("Shield") == 0)
			{
			_1.gameObject.SetActive(true);
			}
			else
			{
			_1.gameObject.SetActive(false);
			}

		if(PlayerPrefs.GetInt("Shield") == 2){_2.gameObject.SetActive(true);} else {_2.gameObject.SetActive(false);}
		if(PlayerPrefs.GetInt("Shield") == 3){_3.gameObject.SetActive(true);} else {_3.gameObject.SetActive(false);}
		if(PlayerPrefs.GetInt("Shield") == 4){_4.gameObject.SetActive(true);} else {_4.gameObject.SetActive(false);}
		if(PlayerPrefs.GetInt("Shield") == 5){_5.gameObject.SetActive(true);} else {_5.gameObject.SetActive(false);}
		}
	
		// Same pattern, reading the Rockets key.
		if (_buttonRocket == true) 
		{
		if(PlayerPrefs.GetInt("Rockets") == 1 || PlayerPrefs.GetInt("Rockets") == 0)
			{
			_1.gameObject.SetActive(true);
			}
			else
			{
			_1.gameObject.SetActive(false);
			}

		if(PlayerPrefs.GetInt("Rockets") == 2){_2.gameObject.SetActive(true);} else {_2.gameObject.SetActive(false);}
		if(PlayerPrefs.GetInt("Rockets") == 3){_3.gameObject.SetActive(true);} else {_3.gameObject.SetActive(false);}
		if(PlayerPrefs.GetInt("Rockets") == 4){_4.gameObject.SetActive(true);} else {_4.gameObject.SetActive(false);}
		if(PlayerPrefs.GetInt("Rockets") == 5){_5.gameObject.SetActive(true);} else {_5.gameObject.SetActive(false);}
		}


	
		// Same pattern, reading the Bombs key; as the last block, it overrides any earlier one.
		if (_buttonBomb == true) 
		{
		if(PlayerPrefs.GetInt("Bombs") == 1 || PlayerPrefs.GetInt("Bombs") == 0)
			{
			_1.gameObject.SetActive(true);
			}
			else
			{
			_1.gameObject.SetActive(false);
			}

		if(PlayerPrefs.GetInt("Bombs") == 2){_2.gameObject.SetActive(true);} else {_2.gameObject.SetActive(false);}
		if(PlayerPrefs.GetInt("Bombs") == 3){_3.gameObject.SetActive(true);} else {_3.gameObject.SetActive(false);}
		if(PlayerPrefs.GetInt("Bombs") == 4){_4.gameObject.SetActive(true);} else {_4.gameObject.SetActive(false);}
		if(PlayerPrefs.GetInt("Bombs") == 5){_5.gameObject.SetActive(true);} else {_5.gameObject.SetActive(false);}
		}
	}
}
