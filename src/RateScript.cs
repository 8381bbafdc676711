/*
 * Starts a one-second spin every two seconds. Each spin turns 30 degrees per 0.03-second step,
 * then resets the rotation to identity.
 */
using UnityEngine;
using System.Collections;

public class RateScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
        StartCoroutine("Rotator");
	}

    IEnumerator Rotator()
    {
        while (true)
        {
            // Spins are started without waiting on them; each ends about a second before the next
            // begins.
            StartCoroutine("Spin");
            yield return new WaitForSeconds(2f);
        }
    }

    IEnumerator Spin()
    {
        float startTime = Time.time;
        float timeFactor = 0f;
        while (timeFactor < 1)
        {
            timeFactor = (Time.time - startTime) * 1;
            transform.Rotate(new Vector3(0, 0, 30));
            yield return new WaitForSeconds(0.03f);
        }
        transform.rotation = Quaternion.identity;
        yield return null;
    }
}
