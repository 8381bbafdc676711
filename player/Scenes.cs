/*
 * Builds each scene in code. Register maps three names to builder methods, and Engine.Load runs
 * one of them after destroying the previous scene's objects, then wakes what it built. Every
 * GameObject joins Engine.Objects when constructed, so the builders only add components and set
 * the public fields that the scripts read. Make, Solid and Ui set the tag, position, collider or
 * RectTransform; Cell and Blank supply the wind meter's images and empty named sprites.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The game's three scenes as the editor holds them: their objects, components and public fields.
/// Sprites are blank placeholders.
/// </summary>
public static class Scenes
{
    public static void Register()
    {
        // These keys are the only names that Engine.Load and SceneManager.LoadScene accept;
        // Program.Start loads Game.
        Engine.Scenes["Game"] = BuildGame;
        Engine.Scenes["Highscore"] = BuildHighscore;
        Engine.Scenes["RateUs"] = BuildRateUs;
    }

    static void BuildGame()
    {
        GameObject camera = Make("Main Camera", "MainCamera", 0f, 0f);
        // The camera stays at x 0, y 0. On the default 1080 by 1920 screen with orthographicSize
        // 5, the screen point (540, 960) therefore maps to world (0, 0), and each pixel is 10/1920
        // units.
        camera.transform.position = new Vector3(0f, 0f, -10f);
        camera.AddComponent<Camera>();
        camera.AddComponent<CameraScript>();

        GameObject clouds = Make("Clouds", "Untagged", 0f, 2.5f);
        clouds.AddComponent<Renderer>();
        clouds.AddComponent<CloudsScript>();

        GameObject kite = Solid("Kite", "Kite", 0f, 2f);
        kite.AddComponent<SpriteRenderer>();
        kite.AddComponent<KiteScript>().kites = new[] { Blank("kite1"), Blank("kite2"), Blank("kite3") };

        Solid("Enemy1", "Enemy", -1.5f, 4f).AddComponent<EnemyScript>();
        Solid("Enemy2", "Enemy", 1.5f, 3f).AddComponent<EnemyScript>();
        Solid("TopBorder", "TopBorder", 0f, 5.2f);
        Solid("BottomBorder", "BottomBorder", 0f, 0.2f);
        Solid("LeftBorder", "LeftBorder", -2.9f, 2.5f);
        Solid("RightBorder", "RightBorder", 2.9f, 2.5f);

        WindPowerScript meter = new GameObject("WindMeter").AddComponent<WindPowerScript>();
        // Both sprites are set before the cells are made, because Cell gives each new Image the
        // meter's activeSprite.
        meter.activeSprite = Blank("active");
        meter.inactiveSprite = Blank("inactive");
        meter.power1 = Cell("Power1", meter, 900f);
        meter.power2 = Cell("Power2", meter, 950f);
        meter.power3 = Cell("Power3", meter, 1000f);

        GameObject flower = Make("WindFlower", "WindFlower", 0f, 0f);
        flower.AddComponent<SpriteRenderer>().sprite = Blank("flower");
        flower.AddComponent<AudioSource>();
        flower.AddComponent<CircleCollider2D>();
        flower.AddComponent<WindFlowerScript>();
        // Once taken out of Engine.Objects, the flower is never woken, updated, found by the
        // host's actions or destroyed by a scene load. It serves only through game.windFlowers,
        // and copies made by Instantiate join the list as new objects.
        Engine.Objects.Remove(flower);

        GameObject scenario = new GameObject("Scenario");
        scenario.AddComponent<AudioSource>();
        GameScenarioScript game = scenario.AddComponent<GameScenarioScript>();
        game.windFlowers = new[] { flower };
        game.wps = meter;

        GameObject score = Ui("Score", 540f, 1800f);
        score.AddComponent<Text>().text = "0";
        score.AddComponent<ScoreScript>();
        // While the score is inactive, its scripts are not woken, and Show and Find skip it. Its
        // scripts wake in the first frame after something activates it.
        score.SetActive(false);

        TouchScript touchArea = Ui("TouchArea", 540f, 960f).AddComponent<TouchScript>();
        touchArea.kite = kite;
        touchArea.score = score;

        GameObject pointer = Ui("Pointer", 540f, 700f);
        pointer.AddComponent<Image>().sprite = Blank("pointer");
        pointer.AddComponent<PointerScript>();
        GameObject hand = Ui("PointerHand", 580f, 660f);
        hand.AddComponent<Image>().sprite = Blank("hand");
        // As a child, the hand is active only while the pointer is active, but its position stays
        // its own world position.
        hand.transform.parent = pointer.transform;

        new GameObject("AdMob").AddComponent<AdMob>();
        GameObject music = new GameObject("Music");
        music.AddComponent<AudioScript>();
        // Play runs during the build, before any script's Awake.
        music.AddComponent<AudioSource>().Play();
        new GameObject("Analytics").AddComponent<UnityAnalyticsIntegration>();
    }

    static void BuildHighscore()
    {
        GameObject board = Ui("ScoreBoard", 540f, 1200f);
        ScoreBoardScript scoreBoard = board.AddComponent<ScoreBoardScript>();
        scoreBoard.score = Ui("ScoreText", 540f, 1300f).AddComponent<Text>();
        scoreBoard.bestScore = Ui("BestText", 540f, 1100f).AddComponent<Text>();
        new GameObject("HighScore").AddComponent<HighScore>();
        new GameObject("Buttons").AddComponent<NavigationScript>();
    }

    static void BuildRateUs()
    {
        GameObject icon = Ui("RateIcon", 540f, 1200f);
        icon.AddComponent<Image>().sprite = Blank("rate");
        icon.AddComponent<RateScript>();
        new GameObject("Buttons").AddComponent<NavigationScript>();
    }

    static GameObject Make(string name, string tag, float x, float y)
    {
        GameObject g = new GameObject(name);
        g.tag = tag;
        g.transform.position = new Vector3(x, y, 0f);
        return g;
    }

    static GameObject Solid(string name, string tag, float x, float y)
    {
        GameObject g = Make(name, tag, x, y);
        g.AddComponent<Collider2D>();
        return g;
    }

    static GameObject Ui(string name, float x, float y)
    {
        GameObject g = new GameObject(name);
        // The RectTransform replaces the default Transform, so this position is the object's
        // position.
        g.AddComponent<RectTransform>().position = new Vector3(x, y, 0f);
        return g;
    }

    static Image Cell(string name, WindPowerScript meter, float x)
    {
        GameObject cell = Ui(name, x, 1800f);
        cell.transform.parent = meter.transform;
        cell.AddComponent<PowerCellScript>();
        Image image = cell.AddComponent<Image>();
        image.sprite = meter.activeSprite;
        return image;
    }

    static Sprite Blank(string name)
    {
        Sprite sprite = new Sprite();
        sprite.name = name;
        return sprite;
    }
}
