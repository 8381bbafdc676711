/*
 * Bobs a hint pointer up and down around its starting point until it is clicked. A click removes
 * the pointer's children and hides its image.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class PointerScript : MonoBehaviour {
    private bool clicked;

	// Use this for initialization
	void Start () {
        StartCoroutine("Floating");
	}
	
	public void OnClick()
	{
        clicked = true;
        foreach (Transform child in transform)
        {
            Destroy(child.gameObject);
        }
        GetComponent<Image>().enabled = false;
    }

    IEnumerator Floating()
    {
        Vector3 topPos = transform.position;
        Vector3 downPos = transform.position;
        // The offset is 20 units divided by screenFactor, so a screenFactor of 2 gives 10 units
        // each way. This relies on GameScenarioScript.Awake having set screenFactor.
        topPos.y += 20 / GameScenarioScript.screenFactor;
        downPos.y -= 20 / GameScenarioScript.screenFactor;
        transform.position = downPos;
        bool toTop = true;
        // The clicked flag is checked only between legs, so the motion stops at the end of the
        // current leg.
        while (!clicked)
        {
            float startTime = Time.time;
            float timeFactor = 0f;
            while (timeFactor < 1)
            {
                // Each leg lasts 2 seconds. Lerp by deltaTime closes only part of the remaining
                // gap per step, so the pointer eases and may turn before reaching its target.
                timeFactor = (Time.time - startTime) / 2;
                if (toTop)
                {
                    transform.position = Vector3.Lerp(transform.position, topPos, Time.deltaTime);
                }
                else
                {
                    transform.position = Vector3.Lerp(transform.position, downPos, Time.deltaTime);
                }
                yield return new WaitForSeconds(0.03f);
            }
            toTop = !toTop;
        }
        yield return null;
    }
}
