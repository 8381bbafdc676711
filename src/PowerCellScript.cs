/*
 * Pulses a wind-gauge cell when WindPowerScript reports a change. The cell grows toward 1.2 or
 * shrinks toward 0.8 over about a sixth of a second, then snaps back to the scale it had at Start.
 */
using UnityEngine;
using System.Collections;

public class PowerCellScript : MonoBehaviour
{
    private RectTransform myRect;
    private Vector3 restScale;

    void Start()
    {
        myRect = GetComponent<RectTransform>();
        // The rest scale is captured once, and every pulse ends at it even if it started
        // mid-pulse.
        restScale = myRect.localScale;
    }

    public void Increase()
    {
        StartCoroutine("FastIncrease");
    }

    /// <summary>
    /// Pops the cell to 1.2 scale, then snaps back to the scale the cell had at Start.
    /// </summary>
    IEnumerator FastIncrease()
    {
        float startTime = Time.time;
        float timeFactor = 0;
        // Interpolating from the current scale means a pulse started during another begins from
        // that mid-pulse size.
        Vector3 currentScale = myRect.localScale;
        Vector3 destScale = new Vector3(1.2f,1.2f,1.2f);
        while (timeFactor < 1)
        {
            // Multiplying by 6 makes a pulse last about 1/6 second. Lerp clamps t above 1 to the
            // target.
            timeFactor = (Time.time - startTime) * 6;
            myRect.localScale = Vector3.Lerp(currentScale, destScale, timeFactor);
            yield return new WaitForSeconds(0.03f);
        }
        myRect.localScale = restScale;
        yield return null;
    }

    public void Decrease()
    {
        StartCoroutine("FastDecrease");
    }

    IEnumerator FastDecrease()
    {
        float startTime = Time.time;
        float timeFactor = 0;
        Vector3 currentScale = myRect.localScale;
        Vector3 destScale = new Vector3(0.8f, 0.8f, 0.8f);
        while (timeFactor < 1)
        {
            timeFactor = (Time.time - startTime) * 6;
            myRect.localScale = Vector3.Lerp(currentScale, destScale, timeFactor);
            yield return new WaitForSeconds(0.03f);
        }
        myRect.localScale = restScale;
        yield return null;
    }
}
