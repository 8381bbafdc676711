/*
 * Sets the screen from up to three numeric arguments, loads the first scene, then runs each line
 * of standard input as one action until input ends. Act picks an action by its first word and word
 * count. Each action finds the scene's objects by scanning Engine.Objects for active ones at the
 * moment it runs, so it sees whatever earlier actions and frames left.
 */
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Does the engine player's part: sets the device's screen, loads "Game", then runs the player's
/// actions, one a line on standard input, through the objects that the scenes wire to them.
/// </summary>
public static class Program
{
    public static void Main(string[] args)
    {
        // Missing arguments take their defaults by position: with the single argument 720, the
        // defaults skip one value and the array is {720, 1920, 0}. Extra arguments are ignored,
        // and a non-number throws here before anything loads.
        float[] screen = args.Select(float.Parse).Concat(new[] { 1080f, 1920f, 0f }.Skip(args.Length)).ToArray();
        Start((int)screen[0], (int)screen[1], screen[2]);
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            Do(line);
        }
    }

    public static void Start(int width, int height, float dpi)
    {
        Screen.SetResolution(width, height, true);
        Screen.dpi = dpi;
        Scenes.Register();
        // Register must run first, since Load looks the name up in Engine.Scenes.
        Engine.Load("Game");
    }

    public static void Do(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        try
        {
            if (!Act(words))
            {
                Console.WriteLine("Not an action here: " + line);
            }
        }
        catch (FormatException)
        {
            // Only float.Parse failures are caught; an exception thrown by a script that an action
            // invokes leaves Do and ends the loop.
            Console.WriteLine("Not a number in: " + line);
        }
    }

    static bool Act(string[] words)
    {
        TouchScript touchArea = Find<TouchScript>();
        // Set only for two-word lines whose second word names a public instance method declared on
        // NavigationScript itself; any other word gives null, and tap then falls through to false.
        MethodInfo button = words.Length == 2
            ? typeof(NavigationScript).GetMethod(words[1], BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly)
            : null;
        switch (words.FirstOrDefault())
        {
            case "wait" when words.Length == 2:
                // Runs whole 1/60 s frames: wait 0.5 runs 30 frames, and a wait under 1/120 s runs
                // none.
                for (int i = (int)Math.Round(float.Parse(words[1]) * 60); i > 0; i--)
                {
                    Engine.Frame(1f / 60f);
                }
                return true;
            case "down" when words.Length == 3 && touchArea != null:
                // The position is set before the calls, so the scripts read it from
                // Input.mousePosition.
                Input.mousePosition = new Vector3(float.Parse(words[1]), float.Parse(words[2]), 0f);
                Find<PointerScript>().OnClick();
                touchArea.BeginDrag();
                return true;
            case "drag" when words.Length == 3 && touchArea != null:
                Input.mousePosition = new Vector3(float.Parse(words[1]), float.Parse(words[2]), 0f);
                touchArea.Drag();
                return true;
            case "touch" when words.Length == 3 && Collider(words[1]) is Collider2D a && Collider(words[2]) is Collider2D b:
                Engine.Touch(a, b);
                return true;
            case "tap" when button != null && Find<NavigationScript>() is NavigationScript buttons:
                button.Invoke(buttons, null);
                return true;
            case "show" when words.Length == 1:
                Show();
                return true;
        }
        return false;
    }

    static T Find<T>()
    {
        // Returns the first match in Engine.Objects order, which is the order the objects were
        // created.
        return Engine.Objects.Where(g => g.activeInHierarchy).Select(g => g.GetComponent<T>()).FirstOrDefault(c => c != null);
    }

    static Collider2D Collider(string name)
    {
        return Engine.Objects.Where(g => g.name == name && g.activeInHierarchy)
            .Select(g => g.GetComponent<Collider2D>()).FirstOrDefault(c => c != null);
    }

    static void Show()
    {
        Console.WriteLine(Engine.Scene + " at " + Time.time.ToString("F2") + " s");
        foreach (GameObject g in Engine.Objects.Where(g => g.activeInHierarchy))
        {
            Text text = g.GetComponent<Text>();
            Image image = g.GetComponent<Image>();
            SpriteRenderer sprite = g.GetComponent<SpriteRenderer>();
            // Text takes precedence over Image, and Image over SpriteRenderer; a disabled Image
            // prints hidden, and a missing sprite prints an empty name.
            string look = text != null ? " \"" + text.text + "\""
                : image != null ? " " + (image.enabled ? image.sprite?.name : "hidden")
                : sprite != null ? " " + sprite.sprite?.name + " alpha " + sprite.color.a.ToString("F2")
                : "";
            Console.WriteLine("  " + g.name + " " + g.transform.position + look);
        }
    }
}
