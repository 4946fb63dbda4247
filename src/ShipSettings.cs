/*
 * Holds the ship's upgrade levels and timed power-up states, keeps the upgrade levels saved in
 * PlayerPrefs, and scales HUD bars to the time left on each effect. Awake seeds default save keys
 * for a new or level-1 profile. Start loads them into these fields and into the player's
 * PlayerHealth. Update writes back any level that changed and counts each timer down. PowerUps
 * sets the duration fields on collection; here they are counted down and drawn.
 */
using UnityEngine;

public class ShipSettings : MonoBehaviour
{
    public float MAXPowerUpDuration;
    public float rocketNukeAOE;

    public int moveSpeed;
    public int GunLevel;
    public int shieldLevel;

    public int MAXRockets;
    public int MAXBombs;
    private int cntMoveSpeed;
    private int cntGunLevel;
    private int cntShieldLevel;
    private int cntMAXRockets;
    private int cntMAXBombs;

    public float MAXfireSpeedMainGun;
    public float MAXfireSpeedSideGun;

    public bool _powerUpSpeed;
    public bool _powerDownSpeed;
    public bool _bonusGuns;

    public float powerUpDuration;
    public float bonusGunDuration;
    public float slowDownTimeDuration;
    public float shieldDuration;

    public Transform PowerUpDuration;
    public Transform bonusGunDurationT;
    public Transform ShieldDuration;
    public Transform TimeDuration;
    public Transform PowerUpBar;
    public Transform BonusGuns;

    public float _scalePowerUpBar;

    public float MAXBonusGunsDuration;
    public float shieldRegeneration;

    private GameSettings _GS;
    private PlayerHealth _ph;
    private float savedLevel;

    private void Awake()
    {

        // GetInt returns 0 for a missing key, so a profile with no save takes both branches below,
        // while a saved level of 1 resets the upgrade keys to 1 on every load.
        savedLevel = PlayerPrefs.GetInt("Level");
        if (savedLevel <= 1)
        {
            PlayerPrefs.SetInt("stageUnlock", 1);
            PlayerPrefs.SetInt("Level", 1);
            PlayerPrefs.SetFloat("MAXexp", 100);
            PlayerPrefs.SetInt("Movement", 1);
            PlayerPrefs.SetInt("Guns", 1);
            PlayerPrefs.SetInt("Shield", 1);
            PlayerPrefs.SetInt("Rockets", 1);
            PlayerPrefs.SetInt("Bombs", 1);
        }

        // Only a saved level of 0 or less, which includes no save at all, also gets MAXHealth set
        // to 100.
        if(savedLevel <= 0)
        {
            PlayerPrefs.SetFloat("MAXHealth", 100);
            PlayerPrefs.SetInt("Level", 1);
            PlayerPrefs.SetFloat("MAXexp", 100);
            PlayerPrefs.SetInt("Movement", 1);
            PlayerPrefs.SetInt("Guns", 1);
            PlayerPrefs.SetInt("Shield", 1);
            PlayerPrefs.SetInt("Rockets", 1);
            PlayerPrefs.SetInt("Bombs", 1);
        }
    }

    /// <summary>
    /// Runs after every Awake, so the keys seeded above are present when they are read here.
    /// </summary>
    void Start()
    {


        _GS = GameObject.FindGameObjectWithTag("GM").GetComponent<GameSettings>();
        _ph = PC.Instance.transform.GetComponent<PlayerHealth>();

        moveSpeed = PlayerPrefs.GetInt("Movement");
        GunLevel = PlayerPrefs.GetInt("Guns");
        shieldLevel = PlayerPrefs.GetInt("Shield");
        MAXRockets = PlayerPrefs.GetInt("Rockets");
        MAXBombs = PlayerPrefs.GetInt("Bombs");

        _ph.PointsToSpend = PlayerPrefs.GetInt("PointsToSpend");
        _ph.CURExp = PlayerPrefs.GetFloat("CURexp");
        _ph.MAXExp = PlayerPrefs.GetFloat("MAXexp");
        _ph.Level = PlayerPrefs.GetInt("Level");
    }

    void OnGUI()
    {
        if (_GS._showHUD)
        {
            PowerUpDuration.transform.gameObject.SetActive(true);
            ShieldDuration.transform.gameObject.SetActive(true);
            bonusGunDurationT.transform.gameObject.SetActive(true);
            TimeDuration.transform.gameObject.SetActive(true);
        }
        else
        {
            PowerUpDuration.transform.gameObject.SetActive(false);
            ShieldDuration.transform.gameObject.SetActive(false);
            bonusGunDurationT.transform.gameObject.SetActive(false);
            TimeDuration.transform.gameObject.SetActive(false);
        }

        // The x scale equals the seconds left, so a five-second shield draws a bar five units wide
        // that shrinks as Update counts it down.
        PowerUpDuration.transform.localScale = new Vector3(powerUpDuration, 3, 1);
        ShieldDuration.transform.localScale = new Vector3(shieldDuration, 4, 1);
        bonusGunDurationT.transform.localScale = new Vector3(bonusGunDuration, 3, 1);
        TimeDuration.transform.localScale = new Vector3(slowDownTimeDuration, 4, 1);
    }

    void Update()
    {
        // Clamped before saving, so a movement level below 1 is never written to the save.
        if(moveSpeed < 1)
        {
            moveSpeed = 1;
        }

        // The cnt fields hold the last value written. They start at 0, so the first frame saves
        // every loaded level other than 0 once, and later frames write only on change.
        if(cntMoveSpeed != moveSpeed)
        {
            cntMoveSpeed = moveSpeed;
            PlayerPrefs.SetInt("Movement", moveSpeed);
        }

        if (cntGunLevel != GunLevel)
        {
            cntGunLevel = GunLevel;
            PlayerPrefs.SetInt("Guns", GunLevel);
        }

        if (cntShieldLevel != shieldLevel)
        {
            cntShieldLevel = shieldLevel;
            PlayerPrefs.SetInt("Shield", shieldLevel);
        }

        if (cntMAXRockets != MAXRockets)
        {
            cntMAXRockets = MAXRockets;
            PlayerPrefs.SetInt("Rockets", MAXRockets);
        }

        if (cntMAXBombs != MAXBombs)
        {
            cntMAXBombs = MAXBombs;
            PlayerPrefs.SetInt("Bombs", MAXBombs);
        }

        // Overwritten every frame, so the bonus-gun limit always tracks MAXPowerUpDuration
        // whatever was set in the Inspector.
        MAXBonusGunsDuration = MAXPowerUpDuration;

        if (powerUpDuration > MAXPowerUpDuration)
        {
            powerUpDuration = 0;
            _powerUpSpeed = false;
        }

        if (bonusGunDuration > MAXBonusGunsDuration)
        {
            _bonusGuns = false;
        }


        // Timers count down only while at or above zero, so each stops one frame past zero at a
        // small negative value such as -0.016, which also keeps the bonus-gun object hidden.
        if (bonusGunDuration >= 0)
        {
            BonusGuns.gameObject.SetActive(true);
            bonusGunDuration -= Time.deltaTime;
        }
        if (bonusGunDuration < 0)
        {
            BonusGuns.gameObject.SetActive(false);
        }

        if (powerUpDuration >= 0)
        {
            powerUpDuration -= Time.deltaTime;
        }

        if (slowDownTimeDuration >= 0)
        {
            slowDownTimeDuration -= Time.deltaTime;
        }

        if (shieldDuration >= 0)
        {
            shieldDuration -= Time.deltaTime;
        }
    }
}
