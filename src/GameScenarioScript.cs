/*
 * Holds one round's state in static fields that the enemy, touch, score, wind and ad scripts read
 * and change directly. The instance field gives the static methods access to components. Awake
 * resets this state, and Start syncs the wind gauge, advances the ad countdown and starts the wind
 * coroutine.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.Analytics;

public class GameScenarioScript : MonoBehaviour {
    public static GameScenarioScript instance { get; private set; }

    public GameObject[] windFlowers;

    public static int score;
    public static bool isStarted, isGoing;
    public WindPowerScript wps;
    public static float[] windMatrix = new float[]{1f, 0.5f, 0.25f, 0.1f};
    public static int windStrength;
    public static bool flowerActive;
    public static float screenFactor, scaleFactor, gameTime;
    public static int adsCount = 5;

    void Awake()
    {
        instance = this;

        score = 0;
        isStarted = false;
        isGoing = true;
        windStrength = 3;
        flowerActive = false;
        // A height/width ratio of 1.6 or taller gives 1. Squarer screens rise toward 2: a ratio of
        // 1.5 gives 1.5, and 4:3 portrait gives 2.
        screenFactor = Mathf.Clamp((1.8f - (float)Screen.height / Screen.width) * 5 , 1,2);
        DefineIsTablet();
        gameTime = Time.time;
        Analytics.CustomEvent("gameStart", new Dictionary<string, object>
        {
        });
    }

    void Start()
    {
        wps.UpdatePower();
        AdMob.LoadInterstitial();
        StartCoroutine("WindDecreaser");
    }

    public static void DefineIsTablet()
    {
        float screenDPI = Screen.dpi;
        // Screen.dpi can report 0, so 96 is assumed. At 96 DPI, 1080×1920 comes out at about 22.9
        // inches.
        if (screenDPI == 0) {
            screenDPI = 96f;
        }
        float screenInches = Mathf.Sqrt(
            Screen.width * Screen.width + Screen.height * Screen.height) / screenDPI;
        if (screenInches >= 6f)
        {
            scaleFactor = 2.5f;
        }
        else
        {
            scaleFactor = 2.5f;
        }
    }

    public static void Hitted()
    {
        isGoing = false;
        instance.GetComponent<AudioSource>().Play();
        // PlayerPrefs.GetInt returns 0 for a missing key, so the first positive score becomes the
        // best.
        if (score > PlayerPrefs.GetInt("BestScore"))
        {
            PlayerPrefs.SetInt("BestScore", score);
        }
        PlayerPrefs.SetInt("CurrentScore", score);
        AdMob.ShowInterstitial();
        // The scene change runs as a coroutine on the live instance because this method is static.
        instance.StartCoroutine("OnHitted");

    }

    IEnumerator OnHitted()
    {
        Analytics.CustomEvent("gameEnd", new Dictionary<string, object>{
            {"playTime", (int)(Time.time - gameTime)}
        });
        yield return new WaitForSeconds(0.5f);
        Application.LoadLevel("Highscore");
        yield return null;
    }

    public static void IncreaseWind()
    {
        // Clearing flowerActive lets the next wind tick spawn another pickup. Strength stops at 3
        // here and at 0 in DecreaseWind.
        flowerActive = false;
        if (windStrength < 3)
        {
            windStrength++;
        }
        instance.wps.UpdatePower();
        Debug.Log("Wind: " + windStrength);
    }
    public static void DecreaseWind()
    {
        if (windStrength > 0)
        {
            windStrength--;
        }
        instance.wps.UpdatePower();
        Debug.Log("Wind: " + windStrength);
    }

    public static void SpownWindFlower()
    {
        // At most one pickup exists at a time, and none spawns at full wind.
        if (windStrength < 3 && !flowerActive)
        {
            flowerActive = true;
            Instantiate(instance.windFlowers[Random.Range(0, instance.windFlowers.Length)]);
        }
    }
    public static void WindFlowerDied()
    {
        flowerActive = false;
    }
    IEnumerator WindDecreaser()
    {
        // The loop polls once a second until the first drag. After that, wind drops one step every
        // 3 seconds (3 falls to 0 in 9 seconds without pickups), and the loop ends at the first
        // check after a hit.
        while (!isStarted)
        {
            yield return new WaitForSeconds(1);
        }
        while (isGoing)
        {
            yield return new WaitForSeconds(3);
            DecreaseWind();
            SpownWindFlower();
        }
        yield return null;
    }
}
