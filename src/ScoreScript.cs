/*
 * Adds one to the shared score every 0.1 seconds while the round is going and displays it, so each
 * second survived is worth about ten points.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class ScoreScript : MonoBehaviour {
    private Text myText;

	// Use this for initialization
	void Start () {
        myText = GetComponent<Text>();
        StartCoroutine("UpdateScore");
    }

    IEnumerator UpdateScore()
    {
        while (GameScenarioScript.isGoing)
        {
            GameScenarioScript.score++;
            myText.text = GameScenarioScript.score.ToString();
            yield return new WaitForSeconds(0.1f);
        }
        yield return null;
    }
}
