/*
 * Drives the game through Program.Start and Program.Do action strings such as "wait", "down",
 * "drag", "touch" and "tap", then checks the static fields of GameScenarioScript, the named
 * objects in Engine.Objects, PlayerPrefs and the text written to the console. The constructor
 * sends console output to a StringWriter and calls Start at 1080 by 1920 before each test. Some
 * tests call Start again with another screen size. Play, Named and At keep the test bodies short
 * by running action lists and finding objects by name.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
    /// <summary>
    /// Tests search this text for sound, banner and ad messages; tests that clear its StringBuilder
    /// check only what was written after the clear.
    /// </summary>
    private readonly StringWriter output = new StringWriter();

    public GameTests()
    {
        // Redirecting before Start means messages written during startup land in this test's
        // writer too.
        Console.SetOut(output);
        Program.Start(1080, 1920, 0f);
    }

    static void Play(params string[] actions)
    {
        foreach (string action in actions)
        {
            Program.Do(action);
        }
    }

    /// <summary>
    /// First throws InvalidOperationException when no object has the name, and returns the earliest
    /// match when several share it.
    /// </summary>
    static GameObject Named(string name)
    {
        return Engine.Objects.First(g => g.name == name);
    }

    static Vector3 At(string name)
    {
        return Named(name).transform.position;
    }

    [Fact]
    public void RunStartsAtTheFirstTouchAndScoresTenPointsASecond()
    {
        Play("wait 2");
        Assert.Equal(3, GameScenarioScript.windStrength);
        Assert.False(Named("Score").activeSelf);
        Assert.Equal(0, GameScenarioScript.score);
        Assert.Equal(new Vector3(-1.5f, 4f, 0f), At("Enemy1"));
        Assert.Equal(new Vector3(0f, 2f, 0f), At("Kite"));
        Play("down 540 960", "wait 1");
        Assert.False(Named("Pointer").GetComponent<Image>().enabled);
        Assert.True(Named("Score").activeSelf);
        Assert.InRange(GameScenarioScript.score, 9, 11);
        Assert.Equal(GameScenarioScript.score.ToString(), Named("Score").GetComponent<Text>().text);
    }

    [Fact]
    public void DragMovesTheKiteByScaledWorldDistanceWithinBounds()
    {
        Program.Start(1280, 1920, 0f);
        Play("wait 0.1", "down 640 960", "drag 740 1060", "wait 0.5");
        // An orthographic size is half the view height, so one pixel spans 2·size/1920 world
        // units; with a size of 5 the 100-pixel drag is about 0.52 units.
        float world = 100f * 2f * Camera.main.orthographicSize / 1920f;
        Assert.Equal(world * 2.5f, At("Kite").x, 0.06);
        // The vertical move is also multiplied by 1.5, the screenFactor the last test expects at
        // 1280 by 1920.
        Assert.Equal(2f + world * 2.5f * 1.5f, At("Kite").y, 0.06);
        // An oversized drag shows the clamp: the kite stops at x -2.4 and y 0.6.
        Play("drag -5000 -5000", "wait 0.5");
        Assert.Equal(-2.4f, At("Kite").x, 0.06);
        Assert.Equal(0.6f, At("Kite").y, 0.06);
        // Once the enemy has hit the kite, the run is over and later drags must leave the kite
        // where it is.
        Play("touch Enemy1 Kite");
        Vector3 end = At("Kite");
        Play("drag 5000 5000", "wait 0.1");
        Assert.Equal(end.x, At("Kite").x, 0.01);
        Assert.Equal(end.y, At("Kite").y, 0.01);
    }

    [Fact]
    public void WindDrainsEveryThreeSecondsAndFlowersRaiseIt()
    {
        // At 3.5 seconds exactly one drain has happened, so Power3 shows the inactive sprite and
        // one flower exists.
        Play("down 540 960", "wait 3.5");
        Assert.Equal(2, GameScenarioScript.windStrength);
        Assert.Equal("inactive", Named("Power3").GetComponent<Image>().sprite.name);
        Assert.Single(Engine.Objects, g => g.name == "WindFlower(Clone)");
        Play("wait 3");
        Assert.Equal(1, GameScenarioScript.windStrength);
        Assert.DoesNotContain(Engine.Objects, g => g.name == "WindFlower(Clone)");
        Play("wait 3");
        Assert.Equal(0, GameScenarioScript.windStrength);
        Collider2D kite = Named("Kite").GetComponent<Collider2D>();
        Collider2D flower = Named("WindFlower(Clone)").GetComponent<Collider2D>();
        // Engine.Touch is called with the colliders directly; touching the same flower a second
        // time leaves the wind at 1.
        Engine.Touch(kite, flower);
        Assert.Equal(1, GameScenarioScript.windStrength);
        Assert.Equal("active", Named("Power1").GetComponent<Image>().sprite.name);
        Engine.Touch(kite, flower);
        Assert.Equal(1, GameScenarioScript.windStrength);
        Play("wait 6");
        Assert.Equal(0, GameScenarioScript.windStrength);
    }

    [Fact]
    public void WindMeterPulsesTheCellThatChanged()
    {
        Play("down 540 960", "wait 3.1");
        // Just after the drain at 3 seconds the cell that changed, Power3, is shrinking while
        // Power2 stays at scale 1.
        Assert.True(Named("Power3").transform.localScale.x < 1f);
        Assert.Equal(1f, Named("Power2").transform.localScale.x);
        Play("wait 0.3", "touch Kite WindFlower(Clone)", "wait 0.1");
        // Collecting the flower raises the wind back to 3, so Power3 now grows above 1.
        Assert.True(Named("Power3").transform.localScale.x > 1f);
        Assert.Equal(1f, Named("Power2").transform.localScale.x);
    }

    /// <summary>
    /// Samples the enemy's movement over 0.2 seconds so the signs of x and y give its direction.
    /// </summary>
    static Vector3 Drift()
    {
        Vector3 start = At("Enemy1");
        Play("wait 0.2");
        return At("Enemy1") - start;
    }

    [Fact]
    public void EnemyTurnsAtBordersAndEndsTheRunAtTheKite()
    {
        // A best score of 1000 is above anything this short run reaches, so it must survive; the
        // second run sets it to 1 so it is replaced.
        PlayerPrefs.SetInt("BestScore", 1000);
        Play("down 540 960");
        Vector3 before = Drift();
        Play("touch Enemy1 TopBorder");
        Vector3 after = Drift();
        // A negative product means that axis flipped: the top border reverses only y, and the
        // right border reverses only x.
        Assert.True(after.y * before.y < 0 && after.x * before.x > 0);
        Play("touch Enemy1 RightBorder");
        Vector3 last = Drift();
        Assert.True(last.x * after.x < 0 && last.y * after.y > 0);

        int score = GameScenarioScript.score;
        Play("touch Enemy1 Kite", "wait 0.4");
        Assert.Equal(score, GameScenarioScript.score);
        Assert.Contains("Sound: Scenario plays", output.ToString());
        Assert.Equal(score, PlayerPrefs.GetInt("CurrentScore"));
        Assert.Equal(1000, PlayerPrefs.GetInt("BestScore"));
        // The scene is still Game 0.4 seconds after the hit and is Highscore by 0.6 seconds.
        Assert.Equal("Game", Engine.Scene);
        Play("wait 0.2");
        Assert.Equal("Highscore", Engine.Scene);

        Program.Start(1080, 1920, 0f);
        PlayerPrefs.SetInt("BestScore", 1);
        Play("down 540 960", "wait 0.5", "touch Enemy1 Kite");
        Assert.Equal(GameScenarioScript.score, PlayerPrefs.GetInt("BestScore"));
    }

    [Fact]
    public void HighscoreShowsTheSavedScoresAndTheBanner()
    {
        PlayerPrefs.SetInt("CurrentScore", 12);
        PlayerPrefs.SetInt("BestScore", 34);
        Play("wait 0.1");
        Application.LoadLevel("Highscore");
        Play("wait 0.1");
        Assert.Equal("SCORE: 12", Named("ScoreText").GetComponent<Text>().text);
        Assert.Equal("BEST: 34", Named("BestText").GetComponent<Text>().text);
        Assert.Contains("Banner shown", output.ToString());
    }

    [Fact]
    public void MenuButtonsChangeSceneAndToggleTheMusic()
    {
        Play("down 540 960", "wait 3.5");
        Application.LoadLevel("Highscore");
        Play("wait 0.1");
        // Cleared so that "Banner hidden" can only come from the tap that follows.
        output.GetStringBuilder().Clear();
        Play("tap GoToRateUs", "wait 0.1");
        Assert.Equal("RateUs", Engine.Scene);
        Assert.Contains("Banner hidden", output.ToString());

        AudioSource music = AudioScript.instance.GetComponent<AudioSource>();
        Assert.True(music.isPlaying);
        Play("tap ToggleSound");
        Assert.False(music.isPlaying);
        Play("tap ToggleSound");
        Assert.True(music.isPlaying);

        Play("tap GoToGame", "wait 0.1");
        Assert.Equal("Game", Engine.Scene);
        Assert.Equal(0, GameScenarioScript.score);
        Assert.Equal(3, GameScenarioScript.windStrength);
        // Returning to Game must not add a second Music object.
        Assert.Single(Engine.Objects, g => g.name == "Music");
    }

    [Fact]
    public void InterstitialComesOnTheFifthGameAndShowsAtItsHit()
    {
        // Starting at 5, each Game load lowers the count; the loop leaves it at 1, the next wait
        // requests the ad, and after the ad is shown the count is back at 5.
        GameScenarioScript.adsCount = 5;
        for (int game = 1; game < 5; game++)
        {
            Play("wait 0.1");
            Assert.Equal(5 - game, GameScenarioScript.adsCount);
            Application.LoadLevel("Game");
        }
        Assert.DoesNotContain("requested", output.ToString());
        Play("wait 0.1");
        Assert.Contains("requested", output.ToString());
        Play("down 540 960", "touch Enemy1 Kite");
        Assert.Contains("INTERSTITIAL_AD_UNIT_ID shown", output.ToString());
        Assert.Equal(5, GameScenarioScript.adsCount);

        output.GetStringBuilder().Clear();
        Application.LoadLevel("Game");
        Play("wait 0.1", "down 540 960", "touch Enemy1 Kite");
        Assert.DoesNotContain("INTERSTITIAL_AD_UNIT_ID shown", output.ToString());
        Assert.Equal(4, GameScenarioScript.adsCount);
    }

    [Fact]
    public void CameraFitsTheScreenWidthAndShortScreensAmplifyVerticalDrags()
    {
        Play("wait 0.1");
        // At 1080 by 1920 the size is about 4.997, and the top screen edge maps to world y 5.
        Assert.Equal(4.997, Camera.main.orthographicSize, 0.001);
        Assert.Equal(5, Camera.main.ScreenToWorldPoint(new Vector3(0f, 1920f, 0f)).y, 0.001);
        Program.Start(1280, 1920, 0f);
        Assert.Equal(1.5, GameScenarioScript.screenFactor, 0.001);
    }
}
