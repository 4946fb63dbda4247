/*
 * Shows a ship's health and shield each frame as up to four bar objects, turning segments on or
 * off from CURhealth and CURshield, and destroys the ship once its health reaches zero. The cases
 * for 3, 2 and 1 show three, two and one segments, so the display lines up with the full case when
 * the maxima are 4.
 */
using UnityEngine;

public class ShipHealth : MonoBehaviour
{
    public int MAXhealth;
    public int CURhealth;

    public int MAXshield;
    public int CURshield;

    public Transform Shield;

    public Transform Healthbar1;
    public Transform Healthbar2;
    public Transform Healthbar3;
    public Transform Healthbar4;

    public Transform Shieldbar1;
    public Transform Shieldbar2;
    public Transform Shieldbar3;
    public Transform Shieldbar4;

    void Start()
    {
        Shield.gameObject.SetActive(false);
    }

    void Update()
    {
        // Only exact matches change the bars: a value such as 5 with a maximum of 6 matches no
        // case and leaves the segments as an earlier frame set them.
        if (CURhealth == MAXhealth)
        {
            Healthbar4.gameObject.SetActive(true);
            Healthbar3.gameObject.SetActive(true);
            Healthbar2.gameObject.SetActive(true);
            Healthbar1.gameObject.SetActive(true);
        }

        if (CURhealth == 3)
        {
            Healthbar4.gameObject.SetActive(false);
            Healthbar3.gameObject.SetActive(true);
            Healthbar2.gameObject.SetActive(true);
            Healthbar1.gameObject.SetActive(true);
        }

        if (CURhealth == 2)
        {
            Healthbar4.gameObject.SetActive(false);
            Healthbar3.gameObject.SetActive(false);
            Healthbar2.gameObject.SetActive(true);
            Healthbar1.gameObject.SetActive(true);
        }

        if (CURhealth == 1)
        {
            Healthbar4.gameObject.SetActive(false);
            Healthbar3.gameObject.SetActive(false);
            Healthbar2.gameObject.SetActive(false);
            Healthbar1.gameObject.SetActive(true);
        }

        // Shield segments follow the same exact-value rules as health, independently of it.
        if (CURshield == MAXshield)
        {
            Shieldbar4.gameObject.SetActive(true);
            Shieldbar3.gameObject.SetActive(true);
            Shieldbar2.gameObject.SetActive(true);
            Shieldbar1.gameObject.SetActive(true);
        }

        if (CURshield == 3)
        {
            Shieldbar4.gameObject.SetActive(false);
            Shieldbar3.gameObject.SetActive(true);
            Shieldbar2.gameObject.SetActive(true);
            Shieldbar1.gameObject.SetActive(true);
        }

        if (CURshield == 2)
        {
            Shieldbar4.gameObject.SetActive(false);
            Shieldbar3.gameObject.SetActive(false);
            Shieldbar2.gameObject.SetActive(true);
            Shieldbar1.gameObject.SetActive(true);
        }

        if (CURshield == 1)
        {
            Shieldbar4.gameObject.SetActive(false);
            Shieldbar3.gameObject.SetActive(false);
            Shieldbar2.gameObject.SetActive(false);
            Shieldbar1.gameObject.SetActive(true);
        }

        // Destroy takes effect at the end of the frame, so hiding the bars afterwards still runs
        // this frame.
        if (CURhealth <= 0)
        {
            Destroy(transform.gameObject);
            Healthbar4.gameObject.SetActive(false);
            Healthbar3.gameObject.SetActive(false);
            Healthbar2.gameObject.SetActive(false);
            Healthbar1.gameObject.SetActive(false);
        }

        // Checked after the exact cases, so a shield at or below zero always ends the frame with
        // all four shield segments hidden.
        if (CURshield <= 0)
        {
            Shieldbar4.gameObject.SetActive(false);
            Shieldbar3.gameObject.SetActive(false);
            Shieldbar2.gameObject.SetActive(false);
            Shieldbar1.gameObject.SetActive(false);
        }

    }
}
