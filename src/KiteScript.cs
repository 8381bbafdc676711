/*
 * Drives a kite sprite that picks a random look, drifts on a random velocity refreshed every 0.03
 * s, rocks back and forth, and eases toward a clamped target position. Update adds drift to
 * futurePos through MoveKite only while GameScenarioScript reports started and going, and
 * LateUpdate then moves the kite toward that target. Touching a WindFlower-tagged object raises
 * the wind and spawns a new flower.
 */
using UnityEngine;
using System.Collections;

public class KiteScript : MonoBehaviour {
	
	public Sprite[] kites;
	
	Vector3 currentPos;
	Vector3 futurePos;
	Vector3 floatingSpeed = Vector3.zero;
	Vector3 swaySpeed = new Vector3(0,0,0.5f);

	// Use this for initialization
	void Start () {
		futurePos = this.transform.position;
		StartCoroutine ("ChangeFloatingSpeed");
		StartCoroutine ("Sway");
		this.GetComponent<SpriteRenderer> ().sprite = kites [Random.Range (0, kites.Length)];
	}
	
	// Update is called once per frame
	void Update () {
		if (GameScenarioScript.isStarted && GameScenarioScript.isGoing) {
			this.MoveKite (floatingSpeed * Time.deltaTime);
		}
	}
	
	void LateUpdate(){
		// A factor of 0.5 closes half the remaining gap each frame, so a 1-unit offset shrinks to
		// 0.5, then 0.25.
		this.transform.position = Vector3.Lerp (this.transform.position, futurePos, 0.5f);
	}

	IEnumerator ChangeFloatingSpeed(){
		// This loop and the one in Sway end once isGoing turns false, and nothing here restarts
		// them.
		while (GameScenarioScript.isGoing) {

			// windStrength indexes windMatrix, and the value found there caps the drift speed on
			// both axes.
			float maxSpeed = GameScenarioScript.windMatrix[GameScenarioScript.windStrength];

			floatingSpeed = new Vector3 (Random.Range (-maxSpeed, maxSpeed), Random.Range (-maxSpeed, maxSpeed), 0);
			yield return new WaitForSeconds(0.03f);
		}
		yield return null;
	}
	
	IEnumerator Sway(){
		bool toLeft = false;
		while (GameScenarioScript.isGoing){
			float startTime = Time.time;
			float timeFactor = 0;
			
			// timeFactor grows by one per second, so each direction lasts about a second, up to
			// roughly 50 turns of 0.5 degrees.
			while (timeFactor < 1){
				timeFactor = (Time.time - startTime) * 1f;
				if (toLeft) {
					this.transform.Rotate (swaySpeed * -1f);
				} else {
					this.transform.Rotate (swaySpeed);
				}
				yield return new WaitForSeconds(0.02f);
			}
			
			toLeft = !toLeft;
		}
		yield return null;
		
	}
	
	public void MoveKite(Vector3 newPos){
		futurePos += newPos;
		// Keeps the target within x -2.4..2.4 and y 0.6..4.5.
		if (futurePos.y >  4.5f) {
			futurePos.y = 4.5f;
		}
		if (futurePos.y < 0.6f){
			futurePos.y = 0.6f;
		}
		if (futurePos.x > 2.4f) {
			futurePos.x = 2.4f;
		}
		if (futurePos.x < -2.4f){
			futurePos.x = -2.4f;
		}
		
	}

	void OnTriggerEnter2D(Collider2D other) {
		if (other.gameObject.tag == "WindFlower") {
			GameScenarioScript.IncreaseWind ();
			other.gameObject.SendMessage("Hitted");
			GameScenarioScript.SpownWindFlower();
		}
	}
}
