/*
 * Places a wind flower at a random point inside the kite's allowed area, spins it while the game
 * runs and fades it out over three seconds. If that fade ends unhit, the flower reports through
 * GameScenarioScript.WindFlowerDied and destroys itself. Hitted, sent by the kite on contact,
 * cancels the fade, plays a sound, disables the collider and runs a shorter fade-and-grow before
 * destruction.
 */
using UnityEngine;
using System.Collections;

public class WindFlowerScript : MonoBehaviour {
	
	SpriteRenderer mySprite;
	bool hitted = false;

	
	void Awake () {
		// Matches the clamp in KiteScript.MoveKite, so the kite can reach every flower.
		Vector3 newPos = new Vector3 (Random.Range (-2.4f, 2.4f), Random.Range (0.6f, 4.5f), 0f);
		this.transform.position = newPos;
		mySprite = this.GetComponent<SpriteRenderer> ();
	}
	
	// Use this for initialization
	void Start () {
		StartCoroutine ("Fade");
	}
	
	// Update is called once per frame
	void Update () {
		if (GameScenarioScript.isStarted && GameScenarioScript.isGoing) {
			this.transform.Rotate (new Vector3 (0, 0, -90f) * Time.deltaTime);
		}
	}
	
	// Fading Color
	IEnumerator Fade() {
		float startTime = Time.time;
		float timeFactor = 0;

		Color currentColor = mySprite.color;
		Color destColor = currentColor;
		destColor.a = 0;
		
		while (timeFactor < 1){
			// Dividing by 3 makes timeFactor reach 1 after three seconds; at 1.5 s alpha is
			// halfway down.
			timeFactor = (Time.time - startTime ) / 3;
			mySprite.color = Color.Lerp(currentColor, destColor, timeFactor);
			yield return new WaitForSeconds(0.1f);
		}
		
		if (!hitted) {
			GameScenarioScript.WindFlowerDied();
			Destroy(this.gameObject);
		}
		
		yield return null;
	}
	
	public void Hitted(){
		
		// Repeat calls do nothing, so the sound and animation start once.
		if (hitted) {
			return;
		}
		
		this.GetComponent<AudioSource> ().Play ();
		// Stopping Fade keeps it from reporting a death and destroying the flower mid-animation.
		StopCoroutine("Fade");
		this.GetComponent<CircleCollider2D> ().enabled = false;
		hitted = true;
		StartCoroutine ("FadeNScale");
	}

	IEnumerator FadeNScale() {
		float startTime = Time.time;
		float timeFactor = 0f;
		
		Color currentColor = mySprite.color;
		currentColor.a = 0.5f;
		Color destColor = currentColor;
		
		Vector3 currentScale = this.transform.localScale;
		Vector3 destScale = new Vector3 (2f, 2f, 2f);
		
		destColor.a = 0f;
		
		while (timeFactor < 1){
			// Multiplying by 1.5 finishes in about 0.67 s, fading from half alpha while scale
			// grows to 2.
			timeFactor = (Time.time - startTime ) * 1.5f;
			mySprite.color = Color.Lerp(currentColor, destColor, timeFactor);
			this.transform.localScale = Vector3.Lerp(currentScale, destScale, timeFactor);
			yield return new WaitForSeconds(0.03f);
		}
		
		Destroy(this.gameObject);
		yield return null;
	}
}
