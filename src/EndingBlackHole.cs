/*
 * Plays the ending as a chain of threshold tests on one timer that OnEnable resets. Once a
 * threshold is crossed, its test stays true and its body runs again every later frame. Each Update
 * first destroys active objects tagged Effects or Enemy. It then syncs the visibility of the
 * upgrade parts to the current ShipSettings levels, animates the object, and releases parts into
 * physics in ascending time order. At the end, or when Skip is pressed, it writes the same three
 * fields back into GameSettings. OnGUI shows whatever MissionText Update last set.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Ending cutscene driven by time since enable: clears effects and enemies every frame, shrinks and
/// tumbles the black hole, then drops upgrade parts and changes the radio text at fixed times until
/// it hides itself after 60 seconds; GameSettings shows it again for the next ending.
/// </summary>
public class EndingBlackHole : MonoBehaviour
{
    /// <summary>
    /// OnGUI rewrites the font size of this skin's "Text" and "EndingButton" styles on every GUI
    /// pass.
    /// </summary>
    public GUISkin mySkin;
	
	/// <summary>
	/// Seconds since OnEnable; every timed branch in Update compares against it.
	/// </summary>
	public float timer;
	/// <summary>
	/// Uniform scale that OnEnable resets to 5; it is applied only while it is above zero.
	/// </summary>
	public float Scale;
	
	/// <summary>
	/// Scale lost per second. After 4 s it settles at 0.1, so Scale drops from 5 to 0 at about 54
	/// s.
	/// </summary>
	public float ScaleSpeed;
	/// <summary>
	/// Set right after the debris message is sent in the timer &gt; 4 block; InstantiateDebris sets
	/// it back to false.
	/// </summary>
	private bool _spawnDebrisOnce;
	/// <summary>
	/// InstantiateDebris spawns one random element 5 units toward -z of this object.
	/// </summary>
	public Transform[] Debris;
	/// <summary>
	/// InstantiateDebris spawns one random element 3 units above this object at scale 100.
	/// </summary>
	public Transform[] DebrisShip;
    public Transform Damage1;
    public Transform Damage2;
    public Transform Damage3;
	/// <summary>
	/// Offsets added to the base Euler angles (-5, 180, 0) in Update; the timed branches change a
	/// and c at fixed rates per second.
	/// </summary>
	public float a,b,c;
	
	//dialog text.
	public string MissionText;
	
	/// <summary>
	/// MoveLevel shows parts 2 up to ShipSettings.moveSpeed; the timed branches release them in the
	/// order 5, 4, 3, 2.
	/// </summary>
	public Transform move2,move3,move4,move5;
	/// <summary>
	/// GunLevel shows these up to ShipSettings.GunLevel; they are released at 25, 26, 30 and 32 s.
	/// </summary>
	public Transform gun2,gun3,gun4,gun5;
	
	/// <summary>
	/// Played once, on the first frame after timer passes 4.
	/// </summary>
	public AudioClip Explosion;
	/// <summary>
	/// One random clip plays on the first frame after enable, so the array must not be empty or the
	/// index throws.
	/// </summary>
	public AudioClip[] Danger;
	
	/// <summary>
	/// ShieldLevel shows these; they are released at 19 to 22 s and use a SphereCollider rather
	/// than a BoxCollider.
	/// </summary>
	public Transform shield2,shield3,shield4,shield5;
	/// <summary>
	/// RocketLevel shows these up to MAXRockets; they are released at 33, 36, 38 and 40 s.
	/// </summary>
	public Transform rocket2,rocket3,rocket4,rocket5;
	/// <summary>
	/// BombLevel shows these up to MAXBombs; they are released at 43, 45, 48 and 50 s.
	/// </summary>
	public Transform bomb2,bomb3,bomb4,bomb5;
	
	/// <summary>
	/// Supplies the title music and receives the _createdBy, _freezeForCutscene and _Stage writes.
	/// </summary>
	private GameSettings _GS;
	private ShipSettings _Ss;
	
	/// <summary>
	/// Jitter phase that rises 20 per second and wraps to 0 above 1, shifting x and z by up to 0.1.
	/// </summary>
	public float shake;
	public float MoveSpeed;
	
	/// <summary>
	/// Set by the timer &gt; 0 block and cleared by the timer &gt; 4 block, so the shake runs only
	/// during the first four seconds.
	/// </summary>
	public bool _enemyShaking;
	/// <summary>
	/// Becomes true once timer passes 4; OnGUI shows the Skip button only while it is set.
	/// </summary>
	public bool _returnToMain;
	/// <summary>
	/// Keeps the music restart and explosion sound from firing every frame after 4 s; OnEnable
	/// clears it so a replay plays them again.
	/// </summary>
	private bool _playonlyOnce;
	
	/// <summary>
	/// Runs on every activation, so the sequence can replay. If no object has the "GM" tag, the
	/// lookup returns null and GetComponent throws.
	/// </summary>
	void OnEnable ()
	{
		_playonlyOnce = false;
		
		timer = 0;
		Scale = 5;
		_returnToMain = false;
		
		_GS = GameObject.FindGameObjectWithTag("GM").GetComponent<GameSettings>();
		_Ss = PC.Instance.transform.GetComponent<ShipSettings>();
		
		// With the base angles in Update, the first frame's rotation is Euler(-5 - 20, 180 + 55, 0
		// + 40) = (-25, 235, 40).
		b = 55; c = 40; a = -20;
    }
    void Update()
    {
        // Destroying these each frame also removes any that spawn while the cutscene runs.
        GameObject[] _fx = GameObject.FindGameObjectsWithTag("Effects");
        for (var i = 0; i < _fx.Length; i++)
            Destroy(_fx[i]);

        GameObject[] _enemies = GameObject.FindGameObjectsWithTag("Enemy");
        for (var i = 0; i < _enemies.Length; i++)
            Destroy(_enemies[i]);

        // Reapplied each frame, so a change to the ShipSettings values shows up at once.
        MoveLevel();
        ShieldLevel();
        GunLevel();
        RocketLevel();
        BombLevel();

        if(_enemyShaking)
        {
            // The position is overwritten rather than offset. With shake at 0.5, it becomes (6.55,
            // -1, 5.55).
            transform.position = new Vector3(6.5f + shake * 0.1f, -1f, 5.5f + shake * 0.1f);
            shake += Time.deltaTime * 20;
            if (shake > 1)
                shake = 0;
        }

        timer += Time.deltaTime;
		// This uses ScaleSpeed as the previous frame's branches left it, because the branches
		// below assign it after this line.
		Scale -= Time.deltaTime * ScaleSpeed;
        // Once Scale reaches zero or below, the last positive scale and rotation stay frozen.
        if(Scale > 0){
		    transform.localScale = new Vector3 (Scale,Scale,Scale);
            transform.rotation = Quaternion.Euler(-5 + a, 180 + b, 0 + c);
		}
		// timer gains deltaTime before this test, so the first frame after enable is the one where
		// it is no more than this frame's deltaTime.
		if(timer <= Time.deltaTime){
			GetComponent<AudioSource>().PlayOneShot(Danger[Random.Range(0, Danger.Length)]);
		}
		
		if(timer < 0){
			ScaleSpeed = 0;
			transform.position += transform.right * 4 * Time.deltaTime;
			transform.position -= transform.up * 5 * Time.deltaTime;
			b -= Time.deltaTime * 20;
			c -= Time.deltaTime * 10;
			ScaleSpeed = -2;
		}

		// Between 0 and 4 s, the scale holds and a rises 20 degrees per second while c falls 3.
		if(timer > 0){
			ScaleSpeed = 0;
			_enemyShaking = true;
			a += Time.deltaTime * 20;
			c -= Time.deltaTime * 3;
		}
		
		// Past 4 s, this block also overrides the one above each frame. The net rate is a at 20 -
		// 40 = -20 and c at -3 + 20 = +17 degrees per second.
		if(timer > 4)
		{
			if(!_playonlyOnce)
			{
				_GS.GetComponent<AudioSource>().clip = _GS.TitleMusic;
				_GS.GetComponent<AudioSource>().Play();
				GetComponent<AudioSource>().PlayOneShot(Explosion);
				
				_playonlyOnce = true;
			}
			_returnToMain = true;
			a -= Time.deltaTime * 40;
			c += Time.deltaTime * 20;

			_enemyShaking = false;

			ScaleSpeed = 0.1f;

			if (!_spawnDebrisOnce)
			{
				// SendMessage calls InstantiateDebris by name on this GameObject's components.
				SendMessage("InstantiateDebris");
				_spawnDebrisOnce = true;
            }

            // Releasing a part turns on its gravity and its collider so it falls. A part hidden by
            // MoveLevel gets the flags but stays inactive.
            if (move5 != null)
            {
				move5.transform.GetComponent<Rigidbody>().useGravity = true;
				move5.transform.GetComponent<BoxCollider>().enabled = true;
            }
                
        }
		
		// Later blocks also assign MissionText. At 27 s, the blocks for 8, 16, 21 and 26 all run,
		// and "63?" is what remains.
		if(timer > 8){
			MissionText = "A wormhole? Soldier what's going on?";
		}

		if(timer > 13)
		{
			if (move4 != null)
			{
				move4.transform.GetComponent<Rigidbody>().useGravity = true;
				move4.transform.GetComponent<BoxCollider>().enabled = true;
			}
		}
		
		if(timer > 16){
			if (move3 != null)
			{
				move3.transform.GetComponent<Rigidbody>().useGravity = true;
				move3.transform.GetComponent<BoxCollider>().enabled = true;
            }
                
			MissionText = "Soldier? come in 63!";
		}
		
		if(timer > 17){
			if (move2 != null)
			{
				move2.transform.GetComponent<Rigidbody>().useGravity = true;
				move2.transform.GetComponent<BoxCollider>().enabled = true;
			}
		}
		
		if(timer > 19){
			if (shield5 != null)
			{
				shield5.transform.GetComponent<Rigidbody>().useGravity = true;
				shield5.transform.GetComponent<SphereCollider>().enabled = true;
			}
		}
		
		if(timer > 20){
			if (shield4 != null)
			{
				shield4.transform.GetComponent<Rigidbody>().useGravity = true;
				shield4.transform.GetComponent<SphereCollider>().enabled = true;
			}
		}
		
		if(timer > 21){
			MissionText = "...[Static]...";
			if (shield3 != null)
			{
				shield3.transform.GetComponent<Rigidbody>().useGravity = true;
				shield3.transform.GetComponent<SphereCollider>().enabled = true;
			}
		}
		
		if(timer > 22){
			if (shield2 != null)
			{
				shield2.transform.GetComponent<Rigidbody>().useGravity = true;
				shield2.transform.GetComponent<SphereCollider>().enabled = true;
			}
		}
		
		if(timer > 25){
			if (gun5 != null)
			{
				gun5.transform.GetComponent<Rigidbody>().useGravity = true;
				gun5.transform.GetComponent<BoxCollider>().enabled = true;
			}
		}
		
		if(timer > 26){
			MissionText = "63?";
			if (gun4 != null)
			{
				gun4.transform.GetComponent<Rigidbody>().useGravity = true;
				gun4.transform.GetComponent<BoxCollider>().enabled = true;
			}
		}
		
		if(timer > 30){
			if (gun3 != null)
			{
				gun3.transform.GetComponent<Rigidbody>().useGravity = true;
				gun3.transform.GetComponent<BoxCollider>().enabled = true;
			}
		}
		
		if(timer > 32){
			MissionText = "";
			if (gun2 != null)
			{
				gun2.transform.GetComponent<Rigidbody>().useGravity = true;
				gun2.transform.GetComponent<BoxCollider>().enabled = true;
			}
		}
		
		if(timer > 33){
			if (rocket5 != null)
			{
				rocket5.transform.GetComponent<Rigidbody>().useGravity = true;
				rocket5.transform.GetComponent<BoxCollider>().enabled = true;
			}
		}
		
		if(timer > 36){
			if (rocket4 != null)
			{
				rocket4.transform.GetComponent<Rigidbody>().useGravity = true;
				rocket4.transform.GetComponent<BoxCollider>().enabled = true;
			}
		}
		
		if(timer > 38){
			if (rocket3 != null)
			{
				rocket3.transform.GetComponent<Rigidbody>().useGravity = true;
				rocket3.transform.GetComponent<BoxCollider>().enabled = true;
			}
		}
		
		if(timer > 40){
			if (rocket2 != null)
			{
				rocket2.transform.GetComponent<Rigidbody>().useGravity = true;
				rocket2.transform.GetComponent<BoxCollider>().enabled = true;
			}
		}
		
		if(timer > 43){
			if (bomb5 != null)
			{
				bomb5.transform.GetComponent<Rigidbody>().useGravity = true;
				bomb5.transform.GetComponent<BoxCollider>().enabled = true;
			}
		}
		
		if(timer > 45){
			MissionText = "..they are here!";
			if (bomb4 != null)
			{
				bomb4.transform.GetComponent<Rigidbody>().useGravity = true;
				bomb4.transform.GetComponent<BoxCollider>().enabled = true;
			}
		}
		
		if(timer > 48){
			if (bomb3 != null)
			{
				bomb3.transform.GetComponent<Rigidbody>().useGravity = true;
				bomb3.transform.GetComponent<BoxCollider>().enabled = true;
			}
		}
		
		if(timer > 50){
			MissionText = "";
			
			// _createdBy stays true from 50 s until the 60 s branch or Skip clears it.
			_GS._createdBy = true;
            if (bomb2 != null)
            {
				bomb2.transform.GetComponent<Rigidbody>().useGravity = true;
				bomb2.transform.GetComponent<BoxCollider>().enabled = true;
            }
                
		}

		// Hidden, not destroyed: the object is GameSettings.Ending, shown again for every stage 6.
		if(timer > 60){
			// Deactivating stops Update and OnGUI. The three GameSettings writes below match the
			// Skip button's.
			transform.gameObject.SetActive(false);
			_GS._createdBy = false;
			_GS._freezeForCutscene = false;
			
			_GS._Stage = 0;
		}
	}

	/// <summary>
	/// Spawns one Debris prefab at unit scale and one DebrisShip prefab at scale 100, both turned
	/// to face Camera.main, which must exist.
	/// </summary>
	IEnumerator InstantiateDebris()
	{
		Transform explosion = Instantiate (Debris[Random.Range(0, Debris.Length)], 
        new Vector3(transform.position.x, transform.position.y, transform.position.z -5), transform.rotation) as Transform;
		explosion.transform.localScale = new Vector3(1, 1, 1);
		explosion.transform.LookAt(Camera.main.transform);

        _spawnDebrisOnce = false;
		
		Transform debris = Instantiate (DebrisShip[Random.Range(0, DebrisShip.Length)], 
		new Vector3(transform.position.x, transform.position.y + 3, transform.position.z), transform.rotation) as Transform;
		debris.transform.localScale = new Vector3(100, 100, 100);
		debris.transform.LookAt(Camera.main.transform);

		yield return new WaitForSeconds(0);
	}
	
	/// <summary>
	/// Font sizes follow screen width through integer division: at 1920 px wide, both styles use
	/// 1920 / 50 = 38.
	/// </summary>
	void OnGUI ()
	{
		GUI.skin = mySkin;
		mySkin.GetStyle("Text").fontSize = Screen.width / 50;
		GUI.Label(new Rect(Screen.width/3.5f, Screen.height / 4, Screen.width / 1.8f, Screen.height / 10), MissionText, "Text");

		if(_returnToMain){
        	mySkin.GetStyle("EndingButton").fontSize = Screen.width / 50;
		    // Skip performs the same teardown as the 60 s branch, but it is offered only after 4
		    // s.
		    if (GUI.Button(new Rect(Screen.width/1.5f, Screen.height / 1.3f, Screen.width / 3, Screen.height/5), "Skip", "EndingButton"))
		    {
			    transform.gameObject.SetActive(false);
			    _GS._createdBy = false;
			    _GS._freezeForCutscene = false;
			
			    _GS._Stage = 0;
		    }
		}
	}
	
	/// <summary>
	/// Shows parts 2 through the level and hides the rest; for example, level 3 shows move2 and
	/// move3. Values outside 1 to 5 leave visibility as it was, and an unassigned field throws.
	/// </summary>
	private void MoveLevel()
	{
		if(_Ss.moveSpeed == 1)
		{
			move2.gameObject.SetActive(false);
			move3.gameObject.SetActive(false);
			move4.gameObject.SetActive(false);
			move5.gameObject.SetActive(false);
		}
		
		if(_Ss.moveSpeed == 2)
		{
			move2.gameObject.SetActive(true);
			move3.gameObject.SetActive(false);
			move4.gameObject.SetActive(false);
			move5.gameObject.SetActive(false);
		}

		if(_Ss.moveSpeed == 3)
		{
			move2.gameObject.SetActive(true);
			move3.gameObject.SetActive(true);
			move4.gameObject.SetActive(false);
			move5.gameObject.SetActive(false);
		}
		
		if(_Ss.moveSpeed == 4)
		{
			move2.gameObject.SetActive(true);
			move3.gameObject.SetActive(true);
			move4.gameObject.SetActive(true);
			move5.gameObject.SetActive(false);
		}
		
		if(_Ss.moveSpeed == 5)
		{
			move2.gameObject.SetActive(true);
			move3.gameObject.SetActive(true);
			move4.gameObject.SetActive(true);
			move5.gameObject.SetActive(true);
		}
	}
	
	/// <summary>
	/// Same pattern as MoveLevel, driven by ShipSettings.shieldLevel.
	/// </summary>
	private void ShieldLevel()
	{
		if(_Ss.shieldLevel == 1)
		{
			shield2.gameObject.SetActive(false);
			shield3.gameObject.SetActive(false);
			shield4.gameObject.SetActive(false);
			shield5.gameObject.SetActive(false);
		}
		
		if(_Ss.shieldLevel == 2)
		{
			shield2.gameObject.SetActive(true);
			shield3.gameObject.SetActive(false);
			shield4.gameObject.SetActive(false);
			shield5.gameObject.SetActive(false);
		}

		if(_Ss.shieldLevel == 3)
		{
			shield2.gameObject.SetActive(true);
			shield3.gameObject.SetActive(true);
			shield4.gameObject.SetActive(false);
			shield5.gameObject.SetActive(false);
		}
		
		if(_Ss.shieldLevel == 4)
		{
			shield2.gameObject.SetActive(true);
			shield3.gameObject.SetActive(true);
			shield4.gameObject.SetActive(true);
			shield5.gameObject.SetActive(false);
		}
		
		if(_Ss.shieldLevel == 5)
		{
			shield2.gameObject.SetActive(true);
			shield3.gameObject.SetActive(true);
			shield4.gameObject.SetActive(true);
			shield5.gameObject.SetActive(true);
		}
	}
	
	/// <summary>
	/// Same pattern as MoveLevel, driven by ShipSettings.GunLevel.
	/// </summary>
	private void GunLevel()
	{
		if(_Ss.GunLevel == 1)
		{
			gun2.gameObject.SetActive(false);
			gun3.gameObject.SetActive(false);
			gun4.gameObject.SetActive(false);
			gun5.gameObject.SetActive(false);
		}
		
		if(_Ss.GunLevel == 2)
		{
			gun2.gameObject.SetActive(true);
			gun3.gameObject.SetActive(false);
			gun4.gameObject.SetActive(false);
			gun5.gameObject.SetActive(false);
		}

		if(_Ss.GunLevel == 3)
		{
			gun2.gameObject.SetActive(true);
			gun3.gameObject.SetActive(true);
			gun4.gameObject.SetActive(false);
			gun5.gameObject.SetActive(false);
		}
		
		if(_Ss.GunLevel == 4)
		{
			gun2.gameObject.SetActive(true);
			gun3.gameObject.SetActive(true);
			gun4.gameObject.SetActive(true);
			gun5.gameObject.SetActive(false);
		}
		
		if(_Ss.GunLevel == 5)
		{
			gun2.gameObject.SetActive(true);
			gun3.gameObject.SetActive(true);
			gun4.gameObject.SetActive(true);
			gun5.gameObject.SetActive(true);
		}
	}
	
	/// <summary>
	/// Same pattern as MoveLevel, driven by ShipSettings.MAXRockets.
	/// </summary>
	private void RocketLevel()
	{
		if(_Ss.MAXRockets == 1)
		{
			rocket2.gameObject.SetActive(false);
			rocket3.gameObject.SetActive(false);
			rocket4.gameObject.SetActive(false);
			rocket5.gameObject.SetActive(false);
		}
		
		if(_Ss.MAXRockets == 2)
		{
			rocket2.gameObject.SetActive(true);
			rocket3.gameObject.SetActive(false);
			rocket4.gameObject.SetActive(false);
			rocket5.gameObject.SetActive(false);
		}

		if(_Ss.MAXRockets == 3)
		{
			rocket2.gameObject.SetActive(true);
			rocket3.gameObject.SetActive(true);
			rocket4.gameObject.SetActive(false);
			rocket5.gameObject.SetActive(false);
		}
		
		if(_Ss.MAXRockets == 4)
		{
			rocket2.gameObject.SetActive(true);
			rocket3.gameObject.SetActive(true);
			rocket4.gameObject.SetActive(true);
			rocket5.gameObject.SetActive(false);
		}
		
		if(_Ss.MAXRockets == 5)
		{
			rocket2.gameObject.SetActive(true);
			rocket3.gameObject.SetActive(true);
			rocket4.gameObject.SetActive(true);
			rocket5.gameObject.SetActive(true);
		}
	}
	
	/// <summary>
	/// Same pattern as MoveLevel, driven by ShipSettings.MAXBombs.
	/// </summary>
	private void BombLevel()
	{
		if(_Ss.MAXBombs == 1)
		{
			bomb2.gameObject.SetActive(false);
			bomb3.gameObject.SetActive(false);
			bomb4.gameObject.SetActive(false);
			bomb5.gameObject.SetActive(false);
		}
		
		if(_Ss.MAXBombs == 2)
		{
			bomb2.gameObject.SetActive(true);
			bomb3.gameObject.SetActive(false);
			bomb4.gameObject.SetActive(false);
			bomb5.gameObject.SetActive(false);
		}

		if(_Ss.MAXBombs == 3)
		{
			bomb2.gameObject.SetActive(true);
			bomb3.gameObject.SetActive(true);
			bomb4.gameObject.SetActive(false);
			bomb5.gameObject.SetActive(false);
		}
		
		if(_Ss.MAXBombs == 4)
		{
			bomb2.gameObject.SetActive(true);
			bomb3.gameObject.SetActive(true);
			bomb4.gameObject.SetActive(true);
			bomb5.gameObject.SetActive(false);
		}
		
		if(_Ss.MAXBombs == 5)
		{
			bomb2.gameObject.SetActive(true);
			bomb3.gameObject.SetActive(true);
			bomb4.gameObject.SetActive(true);
			bomb5.gameObject.SetActive(true);
		}
	}
}
