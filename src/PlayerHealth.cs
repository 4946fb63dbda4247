/*
 * Keeps the player's health, shield, experience, lives and coins, saves each counter to
 * PlayerPrefs when it changes, and runs the respawn and mission-failed screens with their coin
 * shop. Each frame, Update turns on damage smoke below half health, copies power-up flags from
 * ShipSettings, compares counters against private shadow copies to decide what to save, scales the
 * bars, regenerates shield and detects death, which sets _respawn. OnGUI reads _respawn to freeze
 * time and offer buttons that restore health and shield. It also sets Time.timeScale and audio
 * pitch for slow-time. Explosion, debris and respawn-flicker coroutines are reached by name
 * through SendMessage.
 */
using UnityEngine;
using System.Collections;
public class PlayerHealth : MonoBehaviour
{
	private const string AD_UNIT_ID = "YOUR_AD_UNIT_ID";
	private const string AD_INTERSTITAL = "YOUR_INTERSTITIAL_AD_UNIT_ID";
	public GUISkin mySkin;	
	
	public int Lives;
	public bool _respawn;
	
	public float MAXHealth;
	public float CURHealth;
	public float MAXShield;
	public float CURShield;

	private float CNTshield;

    //shield---------------------

    private float shieldTriggerGraphics;
    private bool _shieldTriggerGraphics;
    public AudioClip ShieldFailed;


	public float MAXExp;
	public float CURExp;

	/// <summary>
	/// Each CNT field holds the value last written to PlayerPrefs, and Update saves a counter only
	/// when it differs from its copy. Except for coinsChangeCNT, they start at zero, so any nonzero
	/// counter is written on the first frame.
	/// </summary>
	private float CNTCURexp;
	private float CNTMAXexp;
    
	private bool _outOfBounds;

    //sounds
	public AudioClip bulletHitMetal;
	public AudioClip bulletHitShield;
	public AudioClip PickCoin;

    //shop values
	public int Level;
	private int CNTLevel;
	
	public int PointsToSpend;
	private int PointsToSpendCNT;
	public int killCounter;
	private int killCounterCNT;
	
	public int TotalCoins;
	private int TotalCoinsCNT;
	public int coins;
	private int coinsChangeCNT;
	public int shipsDestroyed;
	private int shipsDestroyedCNT;

    //graphics
	public Transform Enemy;
	public Transform healthBar;
	public Transform shieldBar;
    public float _scaleHealthBar;
    public Transform shieldHit;
    public Transform Immunity;
    public Transform Smoke;
	
	public float healthRegen;
	public bool _bleeding;
	public bool _SlowDownTimePU;


	public bool _immuneToDmg;
	public bool _transparentPlayer;
	private bool _transparentPlayerOnce;

	public bool _noMoneySpent;


	private ShipSettings _sS;
	private SpecialWeaponScript _SwS;
	private GameSettings _GS;
    private ParticleEmitter emitter;
    public Transform Ship;
	
	private bool _show1add;
	public float timerADD;
	public bool _ShowOne_AD;
	
	private bool _PLAYONESHOT;
	private bool _take1_life;

	public float TimeSpeed;
	public float Difficulty;
	public float a;
	public float s;
	public float d;
	public float f;
	private float pitchVariable = 1;
	private bool _enableShop;
    // Use this for initialization
    void Start()
    {
		DontDestroyOnLoad(this);
		

        TotalCoins = PlayerPrefs.GetInt("AchievementTotalCoins");
        coins = PlayerPrefs.GetInt("coins");
        // Seeding the shadow copy with the loaded count stops Update from treating the load as a
        // pickup, which would play PickCoin and rewrite the same value.
        coinsChangeCNT = coins;
        killCounter = PlayerPrefs.GetInt("killCounter");
        shipsDestroyed = PlayerPrefs.GetInt("shipsDestroyed");
		
        emitter = (ParticleEmitter)Smoke.GetComponent("ParticleEmitter");
		
		_GS=GameObject.FindGameObjectWithTag("GM").GetComponent<GameSettings>();
		
		if (shieldHit != null)
        {
            shieldHit.gameObject.SetActive(false);
        }
		
        _sS = (ShipSettings)PC.Instance.transform.GetComponent("ShipSettings");
        _SwS = (SpecialWeaponScript)PC.Instance.transform.GetComponent("SpecialWeaponScript");
    }
	
	/// <summary>
	/// Shows the shield-hit effect for 0.1 seconds of scaled time and hides it again.
	/// </summary>
	IEnumerator ShieldGraphicsEnable(){
		
		shieldHit.gameObject.SetActive(true);
		
		yield return new WaitForSeconds(0.1f);
		
		shieldHit.gameObject.SetActive(false);
		
	}
	
	IEnumerator TimeResume(){
		
		yield return new WaitForSeconds(5);
		_SlowDownTimePU=false;
	}
	/// <summary>
	/// Over repeated per-frame calls, timerADD grows by 2 per second, so _ShowOne_AD clears after
	/// about half a second, roughly 30 calls at 60 fps.
	/// </summary>
	void HideAddTimer(){
		timerADD+=Time.deltaTime*2;
		if(timerADD>1){
			_ShowOne_AD=false;
			timerADD=0;
		}
	}
	
	IEnumerator ReEnableShow1add(){
		yield return new WaitForSeconds(0.2f);
		_show1add=false;
	}

	void Update ()
    {
        // Below half health, for example 49 of 100, smoke emits every frame. _PLAYONESHOT lets the
        // damage sound play only once per dip and rearms once health is back to half or more.
        if (CURHealth < MAXHealth / 2)
        {
			if(!_PLAYONESHOT){
			_SwS.transform.GetComponent<AudioSource>().PlayOneShot(_SwS.ShipDamaged);
			_PLAYONESHOT=true;
			}
			
            emitter.emit = true;
        }
		else{
			_PLAYONESHOT=false;
			emitter.emit = false;
		}
		
		
//-------------------------------------------------------------------------------------------Transparancy death
		if (_transparentPlayer)
        {			
            // The controller stays off during the flicker. _transparentPlayerOnce starts
            // TransparencyOnDeath only once, and that coroutine clears both flags at its end,
            // which re-enables the controller here.
            transform.GetComponent<CharacterController>().enabled = false;

            if (!_transparentPlayerOnce)
            {
                SendMessage("TransparencyOnDeath");
                _transparentPlayerOnce = true;
            }
        }
        else
        {
            transform.GetComponent<CharacterController>().enabled = true;
        }

//-------------------------------------------------------------------------------------------power ups
        if (_sS.slowDownTimeDuration > 0)
        {
            // Power-up state is recomputed every frame from ShipSettings durations: slow-time
            // while slowDownTimeDuration is positive, immunity and its effect while shieldDuration
            // is positive.
            _SlowDownTimePU = true;
        }
        else
        {
            _SlowDownTimePU = false;
        }

        if (_sS.shieldDuration > 0)
        {
            Immunity.gameObject.SetActive(true);
            _immuneToDmg = true;
        }
        else
        {
            Immunity.gameObject.SetActive(false);
            _immuneToDmg = false;
        }
		
		

//-------------------------------------------------------------------------------------------saving
		if(Level<1){
			// Below level 1 the stored MAXexp is reset to 100 every frame; the MAXExp check below
			// can overwrite it in the same frame.
			PlayerPrefs.SetFloat("MAXexp",100);
		}
		
        if (PointsToSpendCNT != PointsToSpend)
        {
            PointsToSpendCNT = PointsToSpend;
            PlayerPrefs.SetInt("PointsToSpend", PointsToSpend);
        }
        if (CNTCURexp != CURExp)
        {
            CNTCURexp = CURExp;
            PlayerPrefs.SetFloat("CURexp", CURExp);
        }
        if (CNTMAXexp != MAXExp)
        {
            CNTMAXexp = MAXExp;
            PlayerPrefs.SetFloat("MAXexp", MAXExp);
        }

        if (CNTLevel != Level)
        {
            CNTLevel = Level;
            PlayerPrefs.SetInt("Level", Level);
        }
		
//-------------------------------------------------------------------------------------------healthshield bar

		if(shieldBar!=null){
		// Bar width is the filled fraction times _scaleHealthBar: with _scaleHealthBar 10,
		// CURShield 30 and MAXShield 60 the x scale is 5, while y and z stay 5 and 1.
		shieldBar.transform.localScale=new Vector3((_scaleHealthBar*(CURShield/MAXShield)),5,1);
		}
		if(healthBar!=null){
		healthBar.transform.localScale=new Vector3((_scaleHealthBar*(CURHealth/MAXHealth)),5,1);
		}
		
		
		if(_GS._showHUD==true){
			shieldBar.transform.gameObject.SetActive(true);
			healthBar.transform.gameObject.SetActive(true);
		}
		else{
			shieldBar.transform.gameObject.SetActive(false);
			healthBar.transform.gameObject.SetActive(false);
		}
		
//-------------------------------------------------------------------------------------------save the metal
		
		if(TotalCoinsCNT!=TotalCoins){
            TotalCoinsCNT=TotalCoins;
            PlayerPrefs.SetInt("AchievementTotalCoins", TotalCoins);
        }
		
        // Any change, including a shop purchase that lowers coins, plays PickCoin once and saves
        // the new count.
        if (coinsChangeCNT != coins)
        {
            coinsChangeCNT = coins;
            transform.GetComponent<AudioSource>().PlayOneShot(PickCoin);
            PlayerPrefs.SetInt("coins", coins);
        }
		
		if (killCounterCNT != killCounter)
        {
            killCounterCNT = killCounter;
            PlayerPrefs.SetInt("killCounter", killCounter);
        }
		
        if (shipsDestroyedCNT != shipsDestroyed)
        {
            shipsDestroyedCNT = shipsDestroyed;
            PlayerPrefs.SetInt("shipsDestroyed", shipsDestroyed);
        }
//-------------------------------------------------------------------------------------------health shield regen
        if (!_respawn)
        {
            // Regeneration is added once per frame without Time.deltaTime, so its rate per second
            // follows the frame rate. Adding 0 while respawning still applies the clamps.
            AddjustCurrentShield(_sS.shieldRegeneration);
        }
        else
        {
            AddjustCurrentShield(0);
        }
        // A zero adjustment still runs the level-up check, so experience already at or above
        // MAXExp levels up this frame.
        AddjustCurrentExperience(0);
		
//-------------------------------------------------------------------------------------------Death
		if (CURHealth <= 0)
		{
			_respawn=true;
			// _take1_life latches, so a death costs one life and one shipsDestroyed count however
			// many frames health stays at zero. The Continue and mission-failed buttons reset it.
			// With Lives already 0 nothing is taken.
			if(Lives>0 && !_take1_life){
				Lives--;
                shipsDestroyed++;
				_take1_life=true;
			}
		}

    }
	
	/// <summary>
	/// OnGUI runs once per GUI event, possibly several times a frame, so the pitch ramp below steps
	/// per call rather than per frame.
	/// </summary>
	void OnGUI(){
		GUI.skin = mySkin;

		if(_outOfBounds && !_GS._title && !_GS._pauseGame){
			GUI.Label(new Rect(Screen.width / 2.67f,Screen.height/2.4f,Screen.width/2,Screen.height/2),"Out of bounds!","TextRed");
		}

//-------------------------------------------------------------------------------------------Slow Down PowerUp

		_GS.transform.GetComponent<AudioSource>().pitch=pitchVariable;
		_SwS.transform.GetComponent<AudioSource>().pitch=pitchVariable;
		
		// Slow-time lowers pitch by 0.5 per second until it passes 0.5 and divides the time scale
		// by 1.6: TimeSpeed 1 and Difficulty 1 give 0.625. Otherwise pitch climbs back toward 1
		// and the scale is TimeSpeed times Difficulty.
		if(_SlowDownTimePU){
			if(pitchVariable>0.5f){
				pitchVariable-=Time.deltaTime*0.5f;
			}
			Time.timeScale=(TimeSpeed/1.6f)*Difficulty;
		}
		else{
			if(pitchVariable<1){
				pitchVariable+=Time.deltaTime*0.5f;
			}
			Time.timeScale=TimeSpeed*Difficulty;
		}


//-------------------------------------------------------------------------------------------Respawn  
		if (_respawn)
        {
			
			_outOfBounds=false;
			
			if(_GS._pauseGame==false){
				Camera.main.orthographicSize=7f;
			}
			
			if(_GS._pauseGame==false && _GS._title==false){
			GUI.Label(new Rect(Screen.width / 4, Screen.height / 10, Screen.width / 2, Screen.height / 1.2f), string.Empty,"Icon");
			}

			// Time.timeScale was already set above in this call, so TimeSpeed 0 takes effect on
			// the next OnGUI pass and freezes the game until Continue sets both back to 1.
			TimeSpeed = 0.0f;
			
			if(Lives>0){
				// Rearms DestroyPC so a later death with no lives left plays the ship destruction
				// again.
				_spawnDebrisOnce=false;
				if(_GS._pauseGame==false){
				// Continue, by button or Space, restores full health and shield, clears the life
				// latch, starts the respawn flicker through _transparentPlayer and restores normal
				// time.
				if (GUI.Button(new Rect(Screen.width /2.67f, Screen.height /2.4f, Screen.width /4, Screen.height /6.4f), "Continue","Button") || Input.GetKeyDown(KeyCode.Space))
                {
                    _enableShop = false;

					SendMessage("ReEnableShow1add");
					
					
					_transparentPlayer=true;
					_take1_life=false;
					CURHealth=MAXHealth;
					CURShield=MAXShield;
					_respawn=false;
					TimeSpeed=1;
					Time.timeScale = TimeSpeed;
				}
				
				
					// Each purchase needs enough coins and checks a cap. A life costs 60 coins up
					// to 5 lives, air support costs 30 up to 3, and rockets and bombs cost 5 each
					// up to 5. Any purchase clears _noMoneySpent, and Update saves the new coin
					// count.
					if(GUI.Button(new Rect(Screen.width /2.56f, Screen.height/5.3f, Screen.width/4.60f, Screen.height/6.40f), "Life - 60 coins","Button")){
					if(coins>= 60 && Lives<5){
						_noMoneySpent=false;
						coins=coins-60;
						Lives+=1;
						}
					}
					
					if(GUI.Button(new Rect(Screen.width /2.56f, Screen.height /1.55f, Screen.width /4.60f, Screen.height /6.40f), "Air Support - 30 coins","Button")){
					if(coins>= 30 && _SwS.AirStrikeAvailable<3){
						_noMoneySpent=false;
						coins=coins-30;
						_SwS.AirStrikeAvailable+=1;
					}
					}
					if (GUI.Button(new Rect(Screen.width / 4.8f, Screen.height / 2.55f, Screen.width /9, Screen.height/5), "Rockets- 5 coins","Button"))
                    {
						if(coins>=5 && _SwS.RocketsAvailable<5){
							_noMoneySpent=false;
							coins=coins-5;
							_SwS.RocketsAvailable+=1;
						}
					}
					if (GUI.Button(new Rect(Screen.width / 1.47f, Screen.height / 2.55f, Screen.width /9, Screen.height/5), "Bombs-   5 coins","Button"))
                    {
						if(coins>=5 && _SwS.BombsAvailable<5){
							_noMoneySpent=false;
							coins=coins-5;
							_SwS.BombsAvailable+=1;
						}
                     }
				}
				
			}
			else{
				// With no lives left the HUD is hidden, and _spawnDebrisOnce lets DestroyPC run
				// only once per failure.
				_enableShop=false;
				
				_GS._showHUD=false;
				
				if(!_spawnDebrisOnce){
				SendMessage("DestroyPC");
				_spawnDebrisOnce=true;
				}
				// Returning from failure resets the stage to -1, restores one life at full health,
				// clears all enemies and pauses the game.
				if (GUI.Button(new Rect(Screen.width /3, Screen.height / 2.7f , Screen.width/3, Screen.height /4), string.Empty,"MissionFailed"))
                {
					_GS._Stage=-1;
					_GS._showHUD=true;
					Lives=1;
					_take1_life=false;
					CURHealth=MAXHealth;
					CURShield=MAXShield;
					Ship.gameObject.SetActive(true);
					_respawn=false;
					GameObject[] enemies=GameObject.FindGameObjectsWithTag("Enemy");
					for(int i=0;i<enemies.Length;i++){
						Destroy(enemies[i]);
					}
					 _GS._missionInProgress=false;
				    _GS._pauseGame=true;
				}
				
				// Buying a life here makes Lives positive, so the next GUI pass shows the Continue
				// screen instead.
				if(GUI.Button(new Rect(Screen.width /2.56f, Screen.height/5.3f, Screen.width/4.60f, Screen.height/6.40f), "Life - 60 coins","Button")){
					if(coins>= 60 && Lives<5){
						_noMoneySpent=false;
						coins=coins-60;
						Lives+=1;
						}
					}
			}
		}
		else{
			_enableShop=false;
		}
		
		// The cursor texture follows the mouse. GUI space has y pointing down, hence Screen.height
		// minus the mouse y, and the offsets shift the texture back by roughly half its size.
		GUI.DrawTexture(new Rect(Input.mousePosition.x - Screen.width / 32, Screen.height - Input.mousePosition.y - Screen.width / 34, Screen.width / 15, Screen.height / 10), _GS.cursor);
	}
	
	 /// <summary>
	 /// Reaching MAXExp grants one level and one point, drops any excess by resetting to 0, and
	 /// raises the threshold by 30%: 100 becomes 130, then 169. One call gains at most one level.
	 /// </summary>
	 public void AddjustCurrentExperience(float adj)
    {
        CURExp += adj;

        if (CURExp >= MAXExp)
        {
            Level++;
            PointsToSpend++;
            CURExp = 0;
            MAXExp += MAXExp * 0.30f;
        }
    }
    public void AddjustCurrentHealth(float adj)
    {

        // Health is clamped to 0..MAXHealth, so -5 applied to 3 gives 0. AddjustCurrentShield
        // follows the same steps for the shield.
        CURHealth += adj;

        if (CURHealth < 0)
        {
            CURHealth = 0;
        }

        if (CURHealth > MAXHealth)
        {
            CURHealth = MAXHealth;
        }


        if (MAXHealth < 1)
        {
            MAXHealth = 1;
        }
    }
	
    public void AddjustCurrentShield(float adj)
    {

        CURShield += adj;

        if (CURShield < 0)
        {
            CURShield = 0;
        }

        if (CURShield > MAXShield)
        {
            CURShield = MAXShield;
        }


        if (MAXShield < 1)
        {
            MAXShield = 1;
        }
    }
    void OnTriggerStay(Collider other)
    {

        // Both cases run on every call while the trigger overlaps. Each call costs 2 shield and 2
        // health and spawns a dust effect, however much shield remains.
        if (other.CompareTag("Ground"))
        {
            SendMessage("SpawnAndDestroyExplosion");
            AddjustCurrentShield(-2);
            AddjustCurrentHealth(-2);
        }
        if (other.CompareTag("Border") /* out of bounds*/)
        {
			_outOfBounds=true;
			
            SendMessage("SpawnAndDestroyExplosion");
            AddjustCurrentShield(-2);
            AddjustCurrentHealth(-2);
        }

    }
    void OnTriggerExit(Collider other)
    {
        if (other.CompareTag("Border") /* out of bounds*/)
        {
            _outOfBounds = false;
        }
    }
    IEnumerator SpawnAndDestroyExplosion()
    {
        // Spawns hitGroundDust at the player, facing the camera at one-fifth scale, and removes it
        // after 0.2 seconds; the null check skips an instance that is already destroyed.
        Transform rocketExplosion = Instantiate(_SwS.hitGroundDust, transform.position, transform.rotation) as Transform;

        rocketExplosion.LookAt(Camera.main.transform);

        rocketExplosion.localScale = new Vector3(0.2f, 0.2f, 0.2f);
        yield return new WaitForSeconds(0.2f);
        // Destroy the explodeVFX gameobject
        if (rocketExplosion != null)
        {
            Destroy(rocketExplosion.gameObject);
        }
    }
    IEnumerator TransparencyOnDeath()
    {
        // Hides and shows the Ship's first child four times in 0.1 second steps, about 0.8 seconds
        // in all, ending visible. It then clears both flags so Update re-enables the controller.
        yield return new WaitForSeconds(0.1f);
        Ship.transform.GetChild(0).gameObject.SetActive(false);
        yield return new WaitForSeconds(0.1f);
        Ship.transform.GetChild(0).gameObject.SetActive(true);
        yield return new WaitForSeconds(0.1f);
        Ship.transform.GetChild(0).gameObject.SetActive(false);
        yield return new WaitForSeconds(0.1f);
        Ship.transform.GetChild(0).gameObject.SetActive(true);

        yield return new WaitForSeconds(0.1f);
        Ship.transform.GetChild(0).gameObject.SetActive(false);
        yield return new WaitForSeconds(0.1f);
        Ship.transform.GetChild(0).gameObject.SetActive(true);

        yield return new WaitForSeconds(0.1f);
        Ship.transform.GetChild(0).gameObject.SetActive(false);
        yield return new WaitForSeconds(0.1f);
        Ship.transform.GetChild(0).gameObject.SetActive(true);

        _transparentPlayer = false;
        _transparentPlayerOnce = false;
    }
	public Transform Debris;
	
	private bool _spawnDebrisOnce;
	
	IEnumerator DestroyPC()
    {
        // One random offset between 0.5 and 1 shifts x and y of every spawned object by the same
        // amount.
        float RandomAdd = Random.Range(0.5f, 1.0f);
        Transform PCexplosion = Instantiate(_SwS.Explosion, new Vector3(PC.Instance.transform.position.x + RandomAdd,
            PC.Instance.transform.position.y + RandomAdd, PC.Instance.transform.position.z), PC.Instance.transform.rotation) as Transform;
        // PCexplosion is reassigned to this second instance, so only it is destroyed below; the
        // first explosion is not.
        PCexplosion = Instantiate(_SwS.NormalExplosion, new Vector3(PC.Instance.transform.position.x + RandomAdd,
            PC.Instance.transform.position.y + RandomAdd, PC.Instance.transform.position.z), PC.Instance.transform.rotation) as Transform;
        PCexplosion.LookAt(Camera.main.transform);


        Ship.gameObject.SetActive(false);

        Transform asteroidDebris = Instantiate(Debris, new Vector3(PC.Instance.transform.position.x + RandomAdd,
            PC.Instance.transform.position.y + RandomAdd, PC.Instance.transform.position.z), PC.Instance.transform.rotation) as Transform;

        _spawnDebrisOnce = true;

        yield return new WaitForSeconds(0.2f);
        if (PCexplosion != null)
        {
            Destroy(PCexplosion.gameObject);
        }

        if (asteroidDebris != null)
        {
            Destroy(asteroidDebris.gameObject);
        }
    }
}
