/*
 * Drives a collectible pickup. It drifts along its own right axis in the z = 0 plane. When the
 * player's collider touches it, it applies every effect whose flag is set to the player's weapon,
 * ship-timer and health components, then removes itself. Components are looked up on PC.Instance
 * once in Start, so that object must exist before a pickup spawns. A pickup that is not collected
 * removes itself after ten seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PowerUps : MonoBehaviour
{
    public int moveSpeed;

    private SpecialWeaponScript _SwS;
    private ShipSettings _Ss;
    private PlayerHealth _ph;

    public bool _healthUp;
    public bool _powerUpSpeed;
    public bool _powerDownSpeed;
    public bool _twoGunsExtra;
    public bool _shieldUp;
    public bool _SlowTime;
    public bool _money;
    public bool _rocketUp;
    public bool _bombUp;

    void Start()
    {
        _SwS = PC.Instance.GetComponent<SpecialWeaponScript>();
        _Ss = PC.Instance.GetComponent<ShipSettings>();
        _ph = PC.Instance.GetComponent<PlayerHealth>();
        // Starts the DestroyPowerup countdown by name.
        SendMessage("DestroyPowerup");
    }

    void Update()
    {
        transform.position = new Vector3(transform.position.x, transform.position.y, 0);
        transform.position += transform.right * moveSpeed * Time.deltaTime;

        // Facing the camera also turns transform.right, so pickups other than coins move in a
        // direction that follows the camera from the next frame on.
        if (!_money)
        {
            if (Camera.main != null)
            {
                transform.LookAt(Camera.main.transform);
            }
        }
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            // The flags are checked independently, so one pickup with several flags set applies
            // all of their effects at once.
            if (_powerUpSpeed)
            {
                _SwS.transform.GetComponent<AudioSource>().PlayOneShot(_SwS.BonusSpeed);
                _Ss.powerUpDuration = _Ss.MAXPowerUpDuration;
            }

            if (_powerDownSpeed)
            {
                _Ss.powerUpDuration = 0;
                _Ss.bonusGunDuration = 0;
            }

            if (_twoGunsExtra)
            {
                _SwS.transform.GetComponent<AudioSource>().PlayOneShot(_SwS.BonusGuns);
                _Ss.bonusGunDuration = _Ss.MAXBonusGunsDuration;
            }

            if (_money)
            {
                _ph.coins++;
                _ph.TotalCoins++;
            }

            if (_healthUp)
            {
                _SwS.transform.GetComponent<AudioSource>().PlayOneShot(_SwS.HealUp);
                // Adds half of each maximum, for example 50 health when MAXHealth is 100.
                _ph.AddjustCurrentShield(_ph.MAXShield / 2f);
                _ph.AddjustCurrentHealth(_ph.MAXHealth / 2f);
            }

            if (_SlowTime)
            {
                _SwS.transform.GetComponent<AudioSource>().PlayOneShot(_SwS.TimeWarp);
                _Ss.slowDownTimeDuration = 3;
            }

            if (_shieldUp)
            {
                _SwS.transform.GetComponent<AudioSource>().PlayOneShot(_SwS.Immune);
                _Ss.shieldDuration = 5;
            }

            if (_rocketUp)
            {
                // At five rockets no sound plays and nothing is added, but the pickup is still
                // destroyed below.
                if (_SwS.RocketsAvailable < 5)
                {
                    _SwS.transform.GetComponent<AudioSource>().PlayOneShot(_SwS.RocketAdded);
                    _SwS.RocketsAvailable++;
                }
            }

            if (_bombUp)
            {
                if (_SwS.BombsAvailable < 5)
                {
                    _SwS.transform.GetComponent<AudioSource>().PlayOneShot(_SwS.BombAdded);
                    _SwS.BombsAvailable++;
                }
            }

            Destroy(transform.gameObject);
        }
    }

    IEnumerator DestroyPowerup()
    {
        yield return new WaitForSeconds(10f);
        Destroy(transform.gameObject);
    }
}
