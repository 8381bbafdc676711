/*
 * Button handlers for the menus: they toggle the persistent music, load scenes by name and open
 * fixed store listing URLs.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class NavigationScript : MonoBehaviour {
    public void ToggleSound()
    {
        // The music source sits on the AudioScript object that survives scene loads, so the toggle
        // holds across scenes.
        if (AudioScript.instance.GetComponent<AudioSource>().isPlaying)
        {
            AudioScript.instance.GetComponent<AudioSource>().Stop();
        }
        else
        {
            AudioScript.instance.GetComponent<AudioSource>().Play();
        }
    }

    public void GoToGame()
    {
        Application.LoadLevel("Game");
    }

    public void GoToRateUs()
    {
        // HighScore shows the shared banner, so it is hidden before leaving for RateUs.
        AdMob.bannerView.Hide();
        Application.LoadLevel("RateUs");
    }

    public void GoToHighscore()
    {
        Application.LoadLevel("Highscore");
    }

    public void Rate()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.torlarel.kiterider");
    }

    public void GoToPanda()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.torlarel.bsp");
    }

    public void GoToBurger()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.torlarel.burgertowergame");
    }

    public void GoToAA()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.Torlarel.AADefense");
    }
}
