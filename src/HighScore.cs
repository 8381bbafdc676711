using UnityEngine;

public class HighScore : MonoBehaviour {

	// Use this for initialization
	void Start () {
        // Relies on AdMob.Start having already created the banner.
        AdMob.bannerView.Show();
	}
}
