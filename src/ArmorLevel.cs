/*
 * Every frame, this component reads five upgrade levels from the ShipSettings component on
 * PC.Instance: movement speed, gun level, shield level, maximum rockets and maximum bombs. For
 * each level it shows one indicator object per level above 1. Start caches the ShipSettings
 * reference, and Update then runs the five level methods. Each method reads a different field and
 * toggles its own four objects, so their order does not matter. A level of 0 writes 1 to a
 * PlayerPrefs key instead of toggling anything. A value matching none of 0 to 5 leaves the
 * indicators as they were.
 */
using UnityEngine;

public class ArmorLevel : MonoBehaviour {


    /// <summary>
    /// Indicators for movement levels 2 through 5. There is no level-1 object, because level 1 is
    /// shown by all four being inactive.
    /// </summary>
    public Transform move2;
    public Transform move3;
    public Transform move4;
    public Transform move5;

    /// <summary>
    /// Gun indicators for levels 2 to 5. They follow the same switching pattern as the movement
    /// set.
    /// </summary>
    public Transform gun2;
    public Transform gun3;
    public Transform gun4;
    public Transform gun5;

    /// <summary>
    /// Shield indicators for levels 2 to 5, switched by ShieldLevel.
    /// </summary>
    public Transform shield2;
    public Transform shield3;
    public Transform shield4;
    public Transform shield5;

    /// <summary>
    /// Rocket indicators for levels 2 to 5, driven by MAXRockets rather than a level field.
    /// </summary>
    public Transform rocket2;
    public Transform rocket3;
    public Transform rocket4;
    public Transform rocket5;

    /// <summary>
    /// Bomb indicators for levels 2 to 5, driven by MAXBombs.
    /// </summary>
    public Transform bomb2;
    public Transform bomb3;
    public Transform bomb4;
    public Transform bomb5;

    /// <summary>
    /// This is null until Start runs. Every level method dereferences it, so Update depends on
    /// Start having run first, which Unity guarantees for an enabled component.
    /// </summary>
    private ShipSettings _Ss;



    // Use this for initialization
    void Start () {
        // PC.Instance must exist and carry a ShipSettings component on the same object. Otherwise
        // every Update call fails on the null reference.
        _Ss = PC.Instance.transform.GetComponent<ShipSettings>();
    }
	
	// Update is called once per frame
	void Update ()
    {
        // All five methods are run every frame, so indicators follow level changes made elsewhere
        // within one frame.
        MoveLevel();

        GunLevel();

        ShieldLevel();

        RocketLevel();

        BombLevel();

    }

    /// <summary>
    /// Level n turns on move2 to move(n) and turns off the rest. For example, moveSpeed 3 leaves
    /// move2 and move3 active and move4 and move5 inactive. The checks are exact equality tests, so
    /// a value outside 0 to 5 matches no branch.
    /// </summary>
    void MoveLevel()
    {
        // At 0 the Movement key is rewritten to 1 on every frame that the value stays 0.
        // ShipSettings itself is not changed here, and the indicators keep their previous state
        // for that frame.
        if (_Ss.moveSpeed == 0)
        {
            PlayerPrefs.SetInt("Movement", 1);
        }

        // Level 1 is the base state, with all four indicators hidden.
        if (_Ss.moveSpeed == 1)
        {
            move2.gameObject.SetActive(false);
            move3.gameObject.SetActive(false);
            move4.gameObject.SetActive(false);
            move5.gameObject.SetActive(false);
        }
        if (_Ss.moveSpeed == 2)
        {
            move2.gameObject.SetActive(true);

            move3.gameObject.SetActive(false);
            move4.gameObject.SetActive(false);
            move5.gameObject.SetActive(false);
        }
        if (_Ss.moveSpeed == 3)
        {
            move2.gameObject.SetActive(true);
            move3.gameObject.SetActive(true);

            move4.gameObject.SetActive(false);
            move5.gameObject.SetActive(false);
        }
        if (_Ss.moveSpeed == 4)
        {
            move2.gameObject.SetActive(true);
            move3.gameObject.SetActive(true);
            move4.gameObject.SetActive(true);

            move5.gameObject.SetActive(false);
        }
        if (_Ss.moveSpeed == 5)
        {
            move2.gameObject.SetActive(true);
            move3.gameObject.SetActive(true);
            move4.gameObject.SetActive(true);
            move5.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// This follows the same pattern as MoveLevel, keyed on GunLevel with the Guns PlayerPrefs key.
    /// For example, GunLevel 4 shows gun2 to gun4 and hides gun5.
    /// </summary>
    void GunLevel()
    {
        if (_Ss.GunLevel == 0)
        {
           PlayerPrefs.SetInt("Guns", 1);
        }

        // Base gun level, with every gun indicator hidden.
        if (_Ss.GunLevel == 1)
        {
            gun2.gameObject.SetActive(false);
            gun3.gameObject.SetActive(false);
            gun4.gameObject.SetActive(false);
            gun5.gameObject.SetActive(false);
        }

        if (_Ss.GunLevel == 2)
        {
            gun2.gameObject.SetActive(true);

            gun3.gameObject.SetActive(false);
            gun4.gameObject.SetActive(false);
            gun5.gameObject.SetActive(false);
        }

        if (_Ss.GunLevel == 3)
        {
            gun2.gameObject.SetActive(true);
            gun3.gameObject.SetActive(true);

            gun4.gameObject.SetActive(false);
            gun5.gameObject.SetActive(false);
        }

        if (_Ss.GunLevel == 4)
        {
            gun2.gameObject.SetActive(true);
            gun3.gameObject.SetActive(true);
            gun4.gameObject.SetActive(true);

            gun5.gameObject.SetActive(false);
        }

        if (_Ss.GunLevel == 5)
        {
            gun2.gameObject.SetActive(true);
            gun3.gameObject.SetActive(true);
            gun4.gameObject.SetActive(true);
            gun5.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// This follows the same pattern, keyed on shieldLevel with the Shield key. For example,
    /// shieldLevel 2 shows only shield2.
    /// </summary>
    void ShieldLevel()
    {

        if (_Ss.shieldLevel == 0)
        {
            PlayerPrefs.SetInt("Shield", 1);
        }

        if (_Ss.shieldLevel == 1)
        {
            shield2.gameObject.SetActive(false);
            shield3.gameObject.SetActive(false);
            shield4.gameObject.SetActive(false);
            shield5.gameObject.SetActive(false);
        }
        if (_Ss.shieldLevel == 2)
        {
            shield2.gameObject.SetActive(true);

            shield3.gameObject.SetActive(false);
            shield4.gameObject.SetActive(false);
            shield5.gameObject.SetActive(false);
        }
        if (_Ss.shieldLevel == 3)
        {
            shield2.gameObject.SetActive(true);
            shield3.gameObject.SetActive(true);

            shield4.gameObject.SetActive(false);
            shield5.gameObject.SetActive(false);
        }
        if (_Ss.shieldLevel == 4)
        {
            shield2.gameObject.SetActive(true);
            shield3.gameObject.SetActive(true);
            shield4.gameObject.SetActive(true);

            shield5.gameObject.SetActive(false);
        }
        if (_Ss.shieldLevel == 5)
        {
            shield2.gameObject.SetActive(true);
            shield3.gameObject.SetActive(true);
            shield4.gameObject.SetActive(true);
            shield5.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// This follows the same pattern, but the maximum rocket count is treated as the level, with
    /// the Rockets key. For example, MAXRockets 5 shows all four rocket indicators.
    /// </summary>
    void RocketLevel()
    {
        if (_Ss.MAXRockets == 0)
        {
            PlayerPrefs.SetInt("Rockets", 1);
        }

        if (_Ss.MAXRockets == 1)
        {
            rocket2.gameObject.SetActive(false);
            rocket3.gameObject.SetActive(false);
            rocket4.gameObject.SetActive(false);
            rocket5.gameObject.SetActive(false);
        }
        if (_Ss.MAXRockets == 2)
        {
            rocket2.gameObject.SetActive(true);

            rocket3.gameObject.SetActive(false);
            rocket4.gameObject.SetActive(false);
            rocket5.gameObject.SetActive(false);
        }
        if (_Ss.MAXRockets == 3)
        {
            rocket2.gameObject.SetActive(true);
            rocket3.gameObject.SetActive(true);

            rocket4.gameObject.SetActive(false);
            rocket5.gameObject.SetActive(false);
        }
        if (_Ss.MAXRockets == 4)
        {
            rocket2.gameObject.SetActive(true);
            rocket3.gameObject.SetActive(true);
            rocket4.gameObject.SetActive(true);

            rocket5.gameObject.SetActive(false);
        }
        if (_Ss.MAXRockets == 5)
        {
            rocket2.gameObject.SetActive(true);
            rocket3.gameObject.SetActive(true);
            rocket4.gameObject.SetActive(true);
            rocket5.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// This follows the same pattern for MAXBombs and the Bombs key. For example, MAXBombs 3 shows
    /// bomb2 and bomb3 and hides bomb4 and bomb5.
    /// </summary>
    void BombLevel()
    {
        if (_Ss.MAXBombs == 0)
        {
            PlayerPrefs.SetInt("Bombs", 1);
        }

        if (_Ss.MAXBombs == 1)
        {
            bomb2.gameObject.SetActive(false);
            bomb3.gameObject.SetActive(false);
            bomb4.gameObject.SetActive(false);
            bomb5.gameObject.SetActive(false);
        }
        if (_Ss.MAXBombs == 2)
        {
            bomb2.gameObject.SetActive(true);
            bomb3.gameObject.SetActive(false);
            bomb4.gameObject.SetActive(false);
            bomb5.gameObject.SetActive(false);
        }
        if (_Ss.MAXBombs == 3)
        {
            bomb2.gameObject.SetActive(true);
            bomb3.gameObject.SetActive(true);

            bomb4.gameObject.SetActive(false);
            bomb5.gameObject.SetActive(false);
        }
        if (_Ss.MAXBombs == 4)
        {
            bomb2.gameObject.SetActive(true);
            bomb3.gameObject.SetActive(true);
            bomb4.gameObject.SetActive(true);

            bomb5.gameObject.SetActive(false);
        }
        if (_Ss.MAXBombs == 5)
        {
            bomb2.gameObject.SetActive(true);
            bomb3.gameObject.SetActive(true);
            bomb4.gameObject.SetActive(true);
            bomb5.gameObject.SetActive(true);
        }
    }
}
