/*
 * Drives one clickable special-weapon button: hovering tints it red, clicking spends a rocket,
 * bomb or air strike held by the player's SpecialWeaponScript, and Update runs the cooldown
 * animation and the availability light. OnMouseDown sets timer to a negative cooldown, and while
 * timer stays below zero (and below movebuttonUp) Update keeps the light off and slides the button
 * forward each frame. After that the light shows whether the flagged weapon still has charges.
 * Start must run before any click, since it fetches the weapon script from PC.Instance.
 */
using UnityEngine;

public class Buttons : MonoBehaviour
{
public float sec;

public bool _buttonReleased;
public Transform Button;
public Transform ButtonPressed;
public Transform Light;

private SpecialWeaponScript _SwS;
public bool _rocketButton;
public bool _bombButton;
public bool _airStrikeButton;
private float temp;
public bool _enableFade;
private bool _fadeOut;
private bool _fadeIn;
private float timer;
public float movebuttonUp;


void OnMouseEnter()
{
  GetComponent<Renderer>().material.color = Color.red;
}

void OnMouseExit()
{
    GetComponent<Renderer>().material.color = Color.white;
}

void Start()
{
       _SwS = PC.Instance.transform.GetComponent<SpecialWeaponScript>();
       // Starting positive means no cooldown is running, so the light shows availability from the
       // first frame.
       timer = 1;
}

void Update()
{
// timer only grows while under movebuttonUp, so it climbs from a negative cooldown back toward
// that limit.
if(timer<movebuttonUp)
{
timer += Time.deltaTime;
}
if(_buttonReleased)
{
Button.transform.Translate(Vector3.forward * Time.deltaTime);
}


// Example: a GLOBALcooldown of 2 sets timer to -2, so for about two seconds the light stays off
// and the button keeps moving forward at one unit per second.
if(timer < movebuttonUp && timer < 0)
{
	 Light.gameObject.SetActive(false);
	 _buttonReleased = true;
}
	 else
	 {

if(_rocketButton)
       {
       
       		if ( _SwS.RocketsAvailable > 0)
       		{
       		    Light.gameObject.SetActive(true);
       		}
       		
       		else
       		{
       		    Light.gameObject.SetActive(false);
       		}
       }
       
       
       if(_bombButton)
       {
               
       		if ( _SwS.BombsAvailable > 0)
       		{
       		    Light.gameObject.SetActive(true);
       		}
       		
       		else
       		{
       		    Light.gameObject.SetActive(false);
       		}
       }
       
       if(_airStrikeButton)
       {
              
       		if ( _SwS.AirStrikeAvailable > 0)
       		{
       		    Light.gameObject.SetActive(true);
       		}
       		
       		else
       		{
       		     Light.gameObject.SetActive(false);
       		}
       }
       
      // Cleared once the cooldown ends, so the forward slide stops on the next frame.
      _buttonReleased = false;
       
    }

}

public void OnMouseDown()
{
       // The three weapon checks are independent ifs; each needs its own flag, a charge left and
       // the weapon's readiness.
       if(_SwS.RocketsAvailable > 0 && _rocketButton && _SwS._COOLdownRDYrockets == true)
       {
               timer = -_SwS.GLOBALcooldown;
       	_SwS.RocketsAvailable--;
               _SwS.timerRockets=0;
               Button.transform.position = ButtonPressed.position;
       	_SwS.SendMessage("SpawnRocketS");
       }
       
       if(_SwS.BombsAvailable > 0 && _bombButton && _SwS._COOLdownRDYbombs == true)
       {
               timer = -_SwS.GLOBALcooldown;
       	_SwS.BombsAvailable--;
               _SwS.timerBombs = 0;
               Button.transform.position = ButtonPressed.position;
       	_SwS.SendMessage("SpawnBomb");
       }
	   
	     // The air strike is gated by timerUltimate having reached GlobalUltimateCD rather than a
	     // ready flag, and it resets that timer and the counter itself.
	     if(_SwS.AirStrikeAvailable > 0 && _airStrikeButton && _SwS.timerUltimate >= _SwS.GlobalUltimateCD)
       {
       		_SwS.transform.GetComponent<AudioSource>().PlayOneShot(_SwS.AirStrike);
       		_SwS.transform.GetComponent<AudioSource>().PlayOneShot(_SwS.Alarm);
       		_SwS.AirStrikeAvailable--;
       		Button.transform.position = ButtonPressed.position;
       
               timer = -_SwS.GlobalUltimateCD;
               _SwS.timerUltimate = 0;
               _SwS.counter = 0;
               _SwS._airSupport = true;
       }
       
}
}
