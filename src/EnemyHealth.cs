/*
 * Holds an enemy's health and shield and runs everything that follows its death. Start scales
 * health by the difficulty in GameSettings, rolls whether an item will drop and calls
 * TimedDestruction so the object removes itself after destroyShipTimer seconds. Each Update
 * reshapes an asteroid boss as it is hit, flashes the shield when shield changes, applies rocket
 * area damage, and once health is at or below zero grants experience, spawns explosion, debris and
 * drops, destroys the object and, for the five boss flags, records stage progress in PlayerPrefs.
 * Helpers are reached by name through SendMessage, so renaming them silently breaks those calls.
 */
using UnityEngine;
using System.Collections;

public class EnemyHealth : MonoBehaviour
{
public bool _canGetHurt;  //when ground slain asteroid
public GUISkin mySkin;
public float MAXhealth = 100.0f;
public float CURhealth = 100.0f; 
public bool _bullet = false;                //used for destruction is bullet shot
/// <summary>
/// Last health value seen by the asteroid boss branch; a difference means a hit landed since the
/// previous frame.
/// </summary>
private float CNThealth;
public int AsteroidHits;
public int EXP; //given per Ship destruction
private float HitAgro = 100.0f;

public float MAXshield = 100.0f;
public float CURshield = 100.0f;
/// <summary>
/// Last shield value seen by Update; it starts at 0, so a shield that starts above 0 flashes once
/// on the first frame.
/// </summary>
private float shieldTriggerGraphics;
public Camera cameraToLookAt;
public Transform healthBar;
public Transform shieldBar;
public Transform shield;
private bool _deadBloodScale = false;
private float DeadBlood;
public float _curBarLenght;
public float _maxBarLenght;
public float destroyShipTimer;
public new string name;
public float deathBloodScale;
public float _scaleHealthBar;
public bool _spawnDebris;
private bool _spawnDebrisOnce = true;
public bool _BIGobject;
public bool _SMALLobject;
public bool _debrisStatic;
public Transform DebrisStatic;
public Transform AsteroidDebrisSpawnPoint;

private PlayerHealth _ph;
private SpecialWeaponScript _SwS;
private ShipSettings _sS;
public Transform[] Debris;
public bool _boss;
public bool _mobShielded;
public bool _asteroidBoss;
public bool _boss1;
public bool _boss2;
public bool _boss3;
public bool _boss4;
public bool _boss5;

public bool _instatiateBlackHole;
public bool _instatiateOnDeath;
public Transform BlackHole;
public Transform SmokeTrail;
public Transform[] SpawnAfterDeath;

void Awake()
{
_spawnDebrisOnce = true;
_GS = GameObject.FindGameObjectWithTag("GM").GetComponent<GameSettings>();

}
private GameSettings _GS;

void Start () {
CURhealth = MAXhealth;

// A roll in [0, 100) of 35 or more allows a drop, so about 65 percent of enemies can drop an item.
dropChance = Random.Range(0.0f, 100.0f);
if (dropChance >= 35)
{
_droppedItem = true;}
         else
{_droppedItem = false;}
  
  // The inspector MAXhealth is the base value and is scaled once here: 100 becomes 150 on level 2,
  // 70 on level 0 and stays 100 on level 1.
  if(_GS.DifficultyLevel == 2)
  {
  MAXhealth = MAXhealth * 1.5f;
  CURhealth = MAXhealth;
  }
  
    if(_GS.DifficultyLevel == 0)
  {
  MAXhealth = MAXhealth * 0.7f;
  CURhealth = MAXhealth;
  }
  
    if(_GS.DifficultyLevel == 1)
  {
  MAXhealth = MAXhealth * 1.0f;
  CURhealth = MAXhealth;
  }

if(_randomMesh)
{
// Needs a non-empty meshes array when _randomMesh is set.
mainMesh = meshes[Random.Range(0,meshes.Length)];
transform.GetComponent<MeshFilter>().mesh = mainMesh;
}
        SendMessage("TimedDestruction");
        
        if(shield!=null)
        {
        shield.gameObject.SetActive(false);
        }
		
		_SwS = PC.Instance.transform.GetComponent<SpecialWeaponScript>();
		_ph = PC.Instance.transform.GetComponent<PlayerHealth>();
		_sS = PC.Instance.transform.GetComponent<ShipSettings>();
        HitAgro = CURhealth;
                // Truncates health to a whole number: a base of 33 on level 0 gives 23.1, which
                // becomes 23.
                CURhealth = (int)((CURhealth/MAXhealth)*(MAXhealth));
        CNThealth = CURhealth;
}
IEnumerator ShieldGraphicsEnable ()
{
        shield.gameObject.SetActive(true);
        yield return new WaitForSeconds(0.1f);
        shield.gameObject.SetActive(false);
}

void Update () 
{
if(_asteroidBoss)
{
// Each hit shrinks the boss by 0.01 from a scale of 30, so after 100 hits it is 29 on every axis.
this.transform.localScale = new Vector3(30-AsteroidHits*0.01f, 30-AsteroidHits*0.01f, 30-AsteroidHits*0.01f);

        if (CNThealth!=CURhealth)
        {
        
         CNThealth = CURhealth;
         AsteroidHits++;
                float randomScale = Random.Range(1.0f, 3.0f);
                // Each change in health counts as one hit and throws one random debris piece from
                // the spawn point, scaled uniformly between 1 and 3.
                Transform clone = Instantiate(Debris[Random.Range(0,Debris.Length)],
                AsteroidDebrisSpawnPoint.transform.position,
                AsteroidDebrisSpawnPoint.transform.rotation) as Transform;
                clone.localScale = new Vector3(randomScale,randomScale,randomScale);
        }


// Below half health the filter gets the mesh held from the previous frame before meshes[1] is
// chosen, so meshes needs at least two entries.
if(CURhealth < MAXhealth/2)
{
transform.GetComponent<MeshFilter>().mesh = mainMesh;
mainMesh = meshes[1];
}
else
{
mainMesh =  meshes[0];
}

}

	
	if(shieldTriggerGraphics != CURshield)
	{
	shieldTriggerGraphics = CURshield;
	// The null check matters because ShieldGraphicsEnable uses shield without checking it.
	if(shield != null)
		{SendMessage("ShieldGraphicsEnable");}
	}
	
	if(_SwS._AOEdamage )
	{
		if(_SwS.Rocket!=null)
		{
		// While area damage is active, every enemy whose parent is within rocketNukeAOE of the
		// live rocket loses 1000 shield and 2000 health each frame, and the clamps take both to 0.
		if(Vector3.Distance(_SwS.Rocket.transform.position, transform.parent.position) < _sS.rocketNukeAOE)
		{
		AddjustCurrentShield(-1000);
        AddjustCurrentHealth(-2000);
		}
		}

	}
	
    // This death block runs on every frame that health is at or below zero; Destroy only takes
    // effect at the end of the frame, so calls made after it in this block still run.
    if(CURhealth <= 0)
    {
    if(_instatiateBlackHole)
    {
    SendMessage("InstantiateBlackHole");
    // Cleared so a later pass through this block cannot spawn a second black hole.
    _instatiateBlackHole = false;
    }
        if(SmokeTrail!=null)
        {
        	// Unparenting lets the smoke trail outlive the enemy; emission stops and its
        	// DestroyObject component is switched on.
        	SmokeTrail.parent=null;
        	ParticleEmitter SmokeEmitter = SmokeTrail.GetComponent<ParticleEmitter>();
        	SmokeEmitter.emit=false;
        	DestroyObject destroyME = SmokeTrail.transform.GetComponent<DestroyObject>();
        	destroyME.enabled = true;
        } 
    
    _ph.CURExp += EXP;
    
    SendMessage("SpawnAndDestroyExplosion");
    //instantiate ship debris 

 if(_debrisStatic)
 {
 Instantiate(DebrisStatic, transform.position,
                transform.parent.rotation);
 }
        
        if(_BIGobject)
        {
        // _BIGobject removes the whole parent object, while _SMALLobject removes only this object;
        // the sound plays on the weapon script's AudioSource.
        Destroy(transform.parent.gameObject);
        _SwS.GetComponent<AudioSource>().PlayOneShot(_SwS.explodeObject[Random.Range(0,_SwS.explodeObject.Length)]);
        }

        if(_SMALLobject)
        {
        Destroy(transform.gameObject);
        _SwS.GetComponent<AudioSource>().PlayOneShot(_SwS.explodeObject[Random.Range(0,_SwS.explodeObject.Length)]);
        }

_ph.killCounter++;
        
        SendMessage("MoneyDrop");
        // Items drop only when Drops is set and the roll made in Start succeeded.
        if(Drops!=null && _droppedItem == true)
        {
        SendMessage("ItemDrop");
        }
        
        // InstantiateDebris clears _spawnDebrisOnce, so debris and after-death spawns happen at
        // most once per enemy.
        if(_spawnDebris && _spawnDebrisOnce == true)
        {

        SendMessage("InstantiateDebris");
        if(_instatiateOnDeath)
        {
        SendMessage("InstantiateSpawnAfterDeath");
        }

        }

       // Bosses 1 to 4 end the mission as completed and raise stageUnlock to the next stage, never
       // lowering it.
       if(_boss1)
       {
       _GS._missionInProgress=false;
	   _GS._missionCompleted=true;		
	   
	   if(PlayerPrefs.GetInt("stageUnlock") < 2)
	   {
		   _GS._StageUnlock = 2;
		   PlayerPrefs.SetInt("stageUnlock", 2);
	   }
	   
	   PlayerPrefs.SetInt("lvl1BossKill", 1);
		if(_GS.DifficultyLevel == 2)
	  {
	   // lvlNdifficulty stores the hardest difficulty cleared as 1 to 3; a reward is granted only
	   // when this clear is harder than the stored one. Example: a stored 0 and a level 2 clear
	   // store 3 and add one each to Elite, Veteran and Recruit.
	   if(PlayerPrefs.GetInt("lvl1difficulty") < 3)
	   {
		   PlayerPrefs.SetInt("lvl1difficulty", 3);
		   	// Each counter only increments while under 5, so none can pass 5.
		   	if(_GS.Elite < 5)
	   		{
				_GS.Elite += 1;	
			}
			if(_GS.Veteran < 5)
	   		{
				_GS.Veteran += 1;	
			}
			if(_GS.Recruit < 5)
	   		{
				_GS.Recruit += 1;	
			}	
	   }
		// The MOH key is written on every level 2 clear with no money spent, even if this
		// difficulty was cleared before.
		if(_ph._noMoneySpent)
		{
		PlayerPrefs.SetInt("AchievementLVL1MOH", 1);
		}
	  }
	  
	    if(_GS.DifficultyLevel == 1)
	  {
	   // Level 1 stores 2 and rewards Veteran and Recruit; a later level 0 clear finds 2 and
	   // grants nothing.
	   if(PlayerPrefs.GetInt("lvl1difficulty") < 2)
	   {
		   PlayerPrefs.SetInt("lvl1difficulty", 2);
		   	if(_GS.Veteran < 5)
	   		{
				_GS.Veteran += 1;	
			}
			if(_GS.Recruit < 5)
	   		{
				_GS.Recruit += 1;	
			}	
	   }
	  }
	  
	    if(_GS.DifficultyLevel == 0)
	  {
	   if(PlayerPrefs.GetInt("lvl1difficulty") < 1)
	   {
		   PlayerPrefs.SetInt("lvl1difficulty", 1);
		   	if(_GS.Recruit < 5)
	   		{
				_GS.Recruit += 1;	
			}	
	   }
	  }
	  
	 }//end boss1
	 
	 if(_boss2)
       {
       _GS._missionInProgress=false;
	   _GS._missionCompleted=true;		
	   
	   if(PlayerPrefs.GetInt("stageUnlock") < 3)
	   {
		   _GS._StageUnlock = 3;
		   PlayerPrefs.SetInt("stageUnlock", 3);
	   }
	   
	   PlayerPrefs.SetInt("lvl2BossKill", 1);
	  
	  if(_GS.DifficultyLevel == 2)
	  {
	   if(PlayerPrefs.GetInt("lvl2difficulty") < 3)
	   {
		   PlayerPrefs.SetInt("lvl2difficulty", 3);
		   
		    if(_GS.Elite < 5)
	   		{
				_GS.Elite += 1;	
			}
			if(_GS.Veteran < 5)
	   		{
				_GS.Veteran += 1;	
			}
			if(_GS.Recruit < 5)
	   		{
				_GS.Recruit += 1;	
			}
	   }
	   
	   		if(_ph._noMoneySpent)
		{
		PlayerPrefs.SetInt("AchievementLVL2MOH", 1);
		}
	  }
	   
	    if(_GS.DifficultyLevel == 1)
	  {
	   if(PlayerPrefs.GetInt("lvl2difficulty") < 2)
	   {
		   PlayerPrefs.SetInt("lvl2difficulty", 2);
		   	if(_GS.Veteran < 5)
	   		{
				_GS.Veteran += 1;	
			}
			if(_GS.Recruit < 5)
	   		{
				_GS.Recruit += 1;	
			}	
	   }
	  }
	  
	    if(_GS.DifficultyLevel == 0)
	  {
	   if(PlayerPrefs.GetInt("lvl2difficulty") < 1)
	   {
		   PlayerPrefs.SetInt("lvl2difficulty", 1);
		   	if(_GS.Recruit < 5)
	   		{
				_GS.Recruit += 1;	
			}	
	   }
	  }
	  
	 }//end boss2
	 
	 if(_boss3)
       {
       _GS._missionInProgress=false;
	   _GS._missionCompleted=true;		
	   
	   if(PlayerPrefs.GetInt("stageUnlock") < 4)
	   {
		   _GS._StageUnlock = 4;
		   PlayerPrefs.SetInt("stageUnlock", 4);
	   }
	   
	   PlayerPrefs.SetInt("lvl3BossKill", 1);
      
      if(_GS.DifficultyLevel == 2)
	  {
	   if(PlayerPrefs.GetInt("lvl3difficulty") < 3)
	   {
		   PlayerPrefs.SetInt("lvl3difficulty", 3);
		   
		    if(_GS.Elite < 5)
	   		{
				_GS.Elite += 1;	
			}
			if(_GS.Veteran < 5)
	   		{
				_GS.Veteran += 1;	
			}
			if(_GS.Recruit < 5)
	   		{
				_GS.Recruit += 1;	
			}
	   }
	   
	   		if(_ph._noMoneySpent)
		{
		PlayerPrefs.SetInt("AchievementLVL3MOH", 1);
		}
	  }
	   
	    if(_GS.DifficultyLevel == 1)
	  {
	   if(PlayerPrefs.GetInt("lvl3difficulty") < 2)
	   {
		   PlayerPrefs.SetInt("lvl3difficulty", 2);
		   	if(_GS.Veteran < 5)
	   		{
				_GS.Veteran += 1;	
			}
			if(_GS.Recruit < 5)
	   		{
				_GS.Recruit += 1;	
			}	
	   }
	  }
	  
	    if(_GS.DifficultyLevel == 0)
	  {
	   if(PlayerPrefs.GetInt("lvl3difficulty") < 1)
	   {
		   PlayerPrefs.SetInt("lvl3difficulty", 1);
		   	if(_GS.Recruit < 5)
	   		{
				_GS.Recruit += 1;	
			}	
	   }
	  }
	  
	 }//end boss3
	 
	  if(_boss4)
       {
       _GS._missionInProgress=false;
	   _GS._missionCompleted=true;		
	   
	   if(PlayerPrefs.GetInt("stageUnlock") < 5)
	   {
		   _GS._StageUnlock = 5;
		   PlayerPrefs.SetInt("stageUnlock", 5);
	   }
	   
	   PlayerPrefs.SetInt("lvl4BossKill", 1);
      
      if(_GS.DifficultyLevel == 2)
	  {
	   if(PlayerPrefs.GetInt("lvl4difficulty") < 3)
	   {
		   PlayerPrefs.SetInt("lvl4difficulty", 3);
		   
		    if(_GS.Elite < 5)
	   		{
				_GS.Elite += 1;	
			}
			if(_GS.Veteran < 5)
	   		{
				_GS.Veteran += 1;	
			}
			if(_GS.Recruit < 5)
	   		{
				_GS.Recruit += 1;	
			}
	   }
	   
	   	if(_ph._noMoneySpent)
		{
		PlayerPrefs.SetInt("AchievementLVL4MOH", 1);
		}
	  }
	   
	    if(_GS.DifficultyLevel == 1)
	  {
	   if(PlayerPrefs.GetInt("lvl4difficulty") < 2)
	   {
		   PlayerPrefs.SetInt("lvl4difficulty", 2);
		   	if(_GS.Veteran < 5)
	   		{
				_GS.Veteran += 1;	
			}
			if(_GS.Recruit < 5)
	   		{
				_GS.Recruit += 1;	
			}	
	   }
	  }
	  
	    if(_GS.DifficultyLevel == 0)
	  {
	   if(PlayerPrefs.GetInt("lvl4difficulty") < 1)
	   {
		   PlayerPrefs.SetInt("lvl4difficulty", 1);
		   	if(_GS.Recruit < 5)
	   		{
				_GS.Recruit += 1;	
			}	
	   }
	  }
	  
	 }//end boss4
	 
	 if(_boss5)
       {
       // Boss 5 sets stage 6 only in GameSettings, with no stageUnlock key and no mission flags
       // written.
       _GS._StageUnlock = 6;
	   PlayerPrefs.SetInt("lvl5BossKill", 1);
	   if(_GS.DifficultyLevel == 2)
	  {
	   if(PlayerPrefs.GetInt("lvl5difficulty") < 3)
	   {
		   PlayerPrefs.SetInt("lvl5difficulty", 3);
		   
		    if(_GS.Elite < 5)
	   		{
				_GS.Elite += 1;	
			}
			if(_GS.Veteran < 5)
	   		{
				_GS.Veteran += 1;	
			}
			if(_GS.Recruit < 5)
	   		{
				_GS.Recruit += 1;	
			}
	   }
	   
	   	if(_ph._noMoneySpent)
		{
		PlayerPrefs.SetInt("AchievementLVL5MOH", 1);
		}
	  }
	   
	    if(_GS.DifficultyLevel == 1)
	  {
	   if(PlayerPrefs.GetInt("lvl5difficulty") < 2)
	   {
		   PlayerPrefs.SetInt("lvl5difficulty", 2);
		   	if(_GS.Veteran < 5)
	   		{
				_GS.Veteran += 1;	
			}
			if(_GS.Recruit < 5)
	   		{
				_GS.Recruit += 1;	
			}	
	   }
	  }
	  
	    if(_GS.DifficultyLevel == 0)
	  {
	   if(PlayerPrefs.GetInt("lvl5difficulty") < 1)
	   {
		   PlayerPrefs.SetInt("lvl5difficulty", 1);
		   	if(_GS.Recruit < 5)
	   		{
				_GS.Recruit += 1;	
			}	
	   }
	  }
	  
	 }//end boss5
    }
        
	if (shieldBar!=null)
		{
		// Bars scale on x by the remaining fraction: with _scaleHealthBar 10 and 75 of 150 health
		// the bar is 5 wide.
		shieldBar.transform.localScale = new Vector3(( _scaleHealthBar*(CURshield/MAXshield)), 6, 1);
		}
	if (healthBar!=null)
		{
		healthBar.transform.localScale = new Vector3(( _scaleHealthBar*(CURhealth/MAXhealth)), 6, 1);
		}
        if(_deadBloodScale && DeadBlood<deathBloodScale)
        {
        DeadBlood+=Time.deltaTime/60;
        }
        
              if(HitAgro!=CURhealth)
{
HitAgro=CURhealth;
}
}

IEnumerator BloodScale ()
{ 
yield return new WaitForSeconds(3);
_deadBloodScale = false;
}


void OnGUI()
{
	GUI.skin = mySkin;
	
	if(_boss)
{
// Draws the boss name near the top centre, starting about 42.5 percent across the screen.
GUI.Label(new Rect(Screen.width/2.35f,Screen.height/25,Screen.width/4,Screen.height/4), name,"Text");	
}
	
}

public void AddjustCurrentHealth(float adj)
{
	// Health is clamped to [0, MAXhealth] after the change: 30 health and an adjustment of -50
	// give 0, and healing past the maximum stops at it.
	CURhealth += adj;
	
			//if health 'ticked' below 0 edit it to be 'ticked' to 0;
			if (CURhealth < 0)
			{CURhealth = 0;}
			
			if (CURhealth > MAXhealth)
			{CURhealth = MAXhealth;}
			
			// MAXhealth is floored at 1 only after the clamp above has used it.
			if (MAXhealth < 1)
			{MAXhealth = 1;}
}

public void AddjustCurrentShield(float adj)
{
    // Same clamping as health, applied to the shield.
    CURshield += adj;
		
			//if shield value is lower than 0 put 0
			if (CURshield < 0)
			{CURshield = 0;}
			
			if (CURshield > MAXshield)
			{CURshield=MAXshield;}
			
			if (MAXshield < 1)
			{MAXshield = 1;}
}

private bool _droppedItem;
public Transform[] Drops;
private float dropChance;


public IEnumerator ItemDrop ()
{
	if(Drops!=null && Drops.Length>0)
	{
        	// The drop is placed at z 0 and removed after 7 seconds unless it is already gone.
        	Transform clone = Instantiate(Drops[Random.Range(0,Drops.Length)],
                	new Vector3(transform.position.x, transform.position.y, 0), transform.rotation) as Transform;
                
                	yield return new WaitForSeconds(7);
       		if(clone!=null)
       		{
        	Destroy(clone.gameObject);
        	}

	}
}

public bool _randomMesh;
public Mesh mainMesh;
public Mesh[] meshes;
public void MoneyDrop ()
{
        	// Each death loads the coin prefab from the Resources folder and places it at z 0.
        	Instantiate(Resources.Load("PowerUps/Coin"),
                	new Vector3(transform.position.x, transform.position.y, 0), transform.rotation);

}

IEnumerator TimedDestruction()
{
        yield return new WaitForSeconds(destroyShipTimer);
        if(!_bullet)
        {
        // Bullets remove only themselves; other enemies remove their parent object.
        Destroy(transform.parent.gameObject);
        }
        
        if(_bullet)
        {
        Destroy(transform.gameObject);
        
        }
        // Destroy waits until the end of the frame, so the renderer can still be reached here to
        // free its material at once.
        DestroyImmediate (transform.GetComponent<Renderer>().material);

}

IEnumerator InstantiateDebris()
{

		float randomScale = Random.Range(0.5f, 1.5f);

       	// Needs a non-empty Debris array; the piece is raised on y by a random 0.5 to 1.5, and its
       	// material is freed after 4 seconds.
       	Transform asteroidDebris = Instantiate(Debris[Random.Range(0,Debris.Length)],
                	new Vector3(transform.position.x, transform.position.y + randomScale , transform.position.z),
                	transform.parent.rotation) as Transform;

        _spawnDebrisOnce = false;
        
yield return new WaitForSeconds(4);
DestroyImmediate (asteroidDebris.GetComponent<Renderer>().material);
}

IEnumerator InstantiateSpawnAfterDeath()
{

		float randomScale = Random.Range(0.5f, 1.5f);

       	Instantiate(SpawnAfterDeath[Random.Range(0,SpawnAfterDeath.Length)],
                	new Vector3(transform.position.x+2, transform.position.y+3 , transform.position.z),
                	transform.parent.rotation);

        _spawnDebrisOnce = false;
        
yield return new WaitForSeconds(0);
}

IEnumerator InstantiateBlackHole()
{
       	
       	// The black hole appears 10 units along x from the player, using the player's rotation.
       	Instantiate(BlackHole,
                	new Vector3(PC.Instance.transform.position.x+10, PC.Instance.transform.position.y , PC.Instance.transform.position.z),
                	PC.Instance.transform.rotation);
        yield return new WaitForSeconds(0);
}



void OnTriggerEnter(Collider other)
{
                            // Hitting the ground grants experience and an explosion but skips the
                            // kill counter and the drops of a normal death.
                            if (_canGetHurt && other.CompareTag("Ground"))
                            {

                                _ph.CURExp += EXP;
    							SendMessage("SpawnAndDestroyExplosion");

                                Destroy (transform.gameObject);
                            }
}




    private float explosionAngle;
    IEnumerator SpawnAndDestroyExplosion(){
    
    // One random angle is shared by every explosion spawned in this call.
    explosionAngle = Random.Range(0,360);
    Transform rocketExplosion = Instantiate(_SwS.Explosion,
                transform.position,
                transform.rotation) as Transform;

        rocketExplosion.LookAt(Camera.main.transform);
        rocketExplosion.localScale = new Vector3 (0.2f,0.2f,0.2f);
        rocketExplosion.localRotation = Quaternion.Euler(0, 180, explosionAngle);
        
           // Bosses get four extra explosions at fixed offsets with different sizes.
           if(_boss)
    {
    
				Transform rocketExplosion2 = Instantiate(_SwS.Explosion,
                new Vector3(transform.position.x+1, transform.position.y+1 , transform.position.z),
                transform.rotation) as Transform;

        rocketExplosion2.LookAt(Camera.main.transform);
        rocketExplosion2.localScale = new Vector3 (0.5f,0.5f,0.2f);
        rocketExplosion2.localRotation = Quaternion.Euler(0, 180, explosionAngle);
        
        
        				Transform rocketExplosion3 = Instantiate(_SwS.Explosion,
                new Vector3(transform.position.x+1, transform.position.y-1 , transform.position.z),
                transform.rotation) as Transform;

        rocketExplosion3.LookAt(Camera.main.transform);
        rocketExplosion3.localScale = new Vector3 (0.3f,0.3f,0.2f);
        rocketExplosion3.localRotation = Quaternion.Euler(0, 180, explosionAngle);
        
                				Transform rocketExplosion4 = Instantiate(_SwS.Explosion,
                new Vector3(transform.position.x-2, transform.position.y+3 , transform.position.z),
                transform.rotation) as Transform;

        rocketExplosion4.LookAt(Camera.main.transform);
        rocketExplosion4.localScale = new Vector3 (0.2f,0.2f,0.2f);
        rocketExplosion4.localRotation = Quaternion.Euler(0, 180, explosionAngle);
        
        
        				Transform rocketExplosion5 = Instantiate(_SwS.Explosion,
                new Vector3(transform.position.x-1, transform.position.y-2 , transform.position.z),
                transform.rotation) as Transform;

        rocketExplosion5.LookAt(Camera.main.transform);
        rocketExplosion5.localScale = new Vector3 (0.3f,0.3f,0.2f);
        rocketExplosion5.localRotation = Quaternion.Euler(0, 180, explosionAngle);
        
        
        }
        
        
        // After 0.3 seconds only the first explosion is destroyed here.
        yield return new WaitForSeconds(0.3f);
        //destroy explosion
        Destroy(rocketExplosion.gameObject);
        DestroyImmediate (rocketExplosion.GetComponent<Renderer>().material);
        }
}
