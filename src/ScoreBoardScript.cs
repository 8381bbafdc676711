/*
 * Shows the last and best scores that Hitted saved in PlayerPrefs, with 0 for keys never saved. It
 * then logs whether screen point (0, 24) hits this rect's plane, and the world point it maps to.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScoreBoardScript : MonoBehaviour {
    public Text score;
    public Text bestScore;
    private Vector3 result;

	// Use this for initialization
	void Start () {
        score.text = "SCORE: " + PlayerPrefs.GetInt("CurrentScore").ToString();
        bestScore.text = "BEST: " + PlayerPrefs.GetInt("BestScore").ToString();

        Vector2 screenPoint = new Vector2(0, 24);
        Debug.Log(RectTransformUtility.ScreenPointToWorldPointInRectangle(GetComponent<RectTransform>(), screenPoint, Camera.main, out result));
        Debug.Log(result);
	}
}
