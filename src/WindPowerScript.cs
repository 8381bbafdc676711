/*
 * Mirrors GameScenarioScript.windStrength on three gauge images: cells up to the strength get the
 * active sprite and the rest get the inactive one. It compares against the strength from the
 * previous call and pulses the changed cell through PowerCellScript's Increase or Decrease via
 * SendMessage.
 */
using UnityEngine;
using UnityEngine.UI;

public class WindPowerScript : MonoBehaviour {

    public Image power1, power2, power3;
    public Sprite activeSprite, inactiveSprite;
    /// <summary>
    /// This starts at 3, matching the strength Awake sets, so the first call from Start pulses
    /// nothing.
    /// </summary>
    private int previousPower = 3;

    public void UpdatePower()
    {
        switch (GameScenarioScript.windStrength)
        {
            case 3:
                power1.sprite = activeSprite;
                power2.sprite = activeSprite;
                power3.sprite = activeSprite;
                // Each case pulses only the cell next to the new level. A one-step change like 3
                // to 2 shrinks power3, and a jump from 3 to 1 pulses only power2.
                if (previousPower < 3)
                {
                    power3.gameObject.SendMessage("Increase");
                }
                break;
            case 2:
                power1.sprite = activeSprite;
                power2.sprite = activeSprite;
                power3.sprite = inactiveSprite;
                if (previousPower > 2)
                {
                    power3.gameObject.SendMessage("Decrease");
                }
                if (previousPower < 2)
                {
                    power2.gameObject.SendMessage("Increase");
                }
                break;
            case 1:
                power1.sprite = activeSprite;
                power2.sprite = inactiveSprite;
                power3.sprite = inactiveSprite;
                if (previousPower > 1)
                {
                    power2.gameObject.SendMessage("Decrease");
                }
                if (previousPower < 1)
                {
                    power1.gameObject.SendMessage("Increase");
                }
                break;
            case 0:
                power1.sprite = inactiveSprite;
                power2.sprite = inactiveSprite;
                power3.sprite = inactiveSprite;
                if (previousPower > 0)
                {
                    power1.gameObject.SendMessage("Decrease");
                }
                break;
        }
        // The value is recorded after the switch so the next call compares against it. Values
        // outside 0–3 match no case but are still recorded.
        previousPower = GameScenarioScript.windStrength;
    }
}
