// The start: it does the engine's part, building and wiring the scenes, and plays as a player would.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using static AppodealAds.Unity.Android.AndroidAppodealClient;

public static class Scenes
{
    /// <summary>
    /// Order matters: each name is both a scene key and, in BuildMain, the name of the sprite at
    /// the same index, so index 0, Cola, is the drink shown first.
    /// </summary>
    public static readonly string[] Drinks = { "Cola", "Milk", "Juice" };

    public static void Register()
    {
        // Engine.Frame builds a loaded scene by looking its name up here; a name with no entry
        // loads a scene with no objects.
        Engine.Scenes["_Main"] = BuildMain;
        foreach (string drink in Drinks)
        {
            // All three drink scenes share one builder, so they differ only in the active scene's
            // name.
            Engine.Scenes[drink] = BuildDrink;
        }
    }

    /// <summary>
    /// Takes the first object with that name, so with three objects named Ice it returns the one
    /// created first; a name with no object makes List.Find return null, and the call then throws
    /// NullReferenceException.
    /// </summary>
    public static T Find<T>(string name) => Engine.Objects.Find(o => o.name == name).GetComponent<T>();

    // The load happens at the end of the first frame, and the second starts the scene.
    public static void Load(string scene)
    {
        SceneManager.LoadScene(scene);
        Engine.Frame(2);
    }

    static void BuildMain()
    {
        new GameObject("Ads").AddComponent<AdvertismentScript>();
        PlayButtonScript play = new GameObject("Play").AddComponent<PlayButtonScript>();
        play.panel1 = new GameObject("MenuPanel");
        play.panel2 = new GameObject("DrinkPanel");
        // The drink panel starts hidden, so the first SwitchPanels shows it and hides the menu
        // panel.
        play.panel2.SetActive(false);
        new GameObject("Back").AddComponent<BackChecker>().c = play.gameObject;
        GameObject image = new GameObject("DrinkImage");
        // The sprites carry the drink names, which is how Main and the tests read which drink is
        // picked.
        Sprite[] sprites = Drinks.Select(d => new Sprite { name = d }).ToArray();
        image.AddComponent<DrinkSelector>().sprites = sprites;
        image.AddComponent<Image>().sprite = sprites[0];
        new GameObject("Privacy").AddComponent<OpenPrivacy>();
        new GameObject("OtherGames").AddComponent<OpenOtherGames>();
    }

    static void BuildDrink()
    {
        // The camera is the glass, on a portrait screen 13 units high.
        GameObject glass = new GameObject("Glass");
        Camera camera = glass.AddComponent<Camera>();
        // This is half the height, 6.5 × 2 = 13 units; with aspect 9/16 the half width is 6.5 ×
        // 9/16 = 3.65625, the figures the screen-frame test checks.
        camera.orthographicSize = 6.5f;
        camera.aspect = 9f / 16f;
        glass.AddComponent<EdgeCollider2D>();
        glass.AddComponent<BoxCollider2D>();
        glass.AddComponent<RotateCamera>();
        GameObject drink = new GameObject("Drink");
        drink.AddComponent<Renderer>().sharedMaterial = new Material();
        drink.AddComponent<EdgeCollider2D>();
        // The liquid's box reaches 0.2 above the drink's position and 3.8 below it.
        BoxCollider2D liquid = drink.AddComponent<BoxCollider2D>();
        liquid.size = new Vector2(6f, 4f);
        liquid.offset = new Vector2(0f, -1.8f);
        drink.AddComponent<AudioSource>();
        // Index 0 is the drink sound, 1 s long, and index 1 the pouring sound, 2 s long; at 0.02 s
        // per frame a clip counts as playing for 50 or 100 frames.
        drink.AddComponent<AudioController>().audioClips = new[] { new AudioClip { name = "drink", length = 1f }, new AudioClip { name = "pouring", length = 2f } };
        OffsetScroller scroller = drink.AddComponent<OffsetScroller>();
        scroller.glass = glass;
        scroller.refreshButton = new GameObject("Refresh");
        scroller.refreshButton.AddComponent<RefreshLevel>();
        scroller.refreshButton.SetActive(false);
        // Three ice pieces share the name Ice, and each holds a reference to the drink object.
        for (int i = 0; i < 3; i++)
        {
            GameObject ice = new GameObject("Ice");
            ice.AddComponent<Rigidbody2D>();
            ice.AddComponent<CircleCollider2D>();
            ice.AddComponent<IceGravityChanger>().drink = drink;
        }
        new GameObject("Escape").AddComponent<ButtonChecker>();
    }
}

public static class Program
{
    /// <summary>
    /// Shown is the static list of ad types shown so far, so a single bottom banner prints as [2].
    /// </summary>
    static string Ads => $"scene {SceneManager.GetActiveScene().name}, ads shown [{string.Join(",", Shown)}]";

    // Frames until done, printing every 40th.
    static void Play(string step, OffsetScroller drink, Func<bool> done)
    {
        AudioSource audio = drink.GetComponent<AudioSource>();
        // With three pieces named Ice, only the first one's gravity is printed.
        Rigidbody2D ice = Scenes.Find<Rigidbody2D>("Ice");
        // done is checked before each frame, so nothing runs or prints if it already holds; it is
        // checked again after the frame so the final state prints even when it falls between
        // 40-frame steps.
        for (int frame = 1; !done(); frame++)
        {
            Engine.Frame();
            if (frame % 40 == 0 || done())
            {
                Console.WriteLine($"{step}: drink y {drink.transform.position.y:0.00}, poured {drink.IsPoured}, offset {drink.GetComponent<Renderer>().sharedMaterial.GetTextureOffset("_MainTex").x:0.00}, "
                    + $"glass angle {drink.glass.transform.rotation.angle:0}, clip {(audio.isPlaying ? audio.clip.name : "none")}, edge {drink.GetComponent<EdgeCollider2D>().enabled}, "
                    + $"refresh {drink.refreshButton.activeInHierarchy}, ice gravity {ice.gravityScale:0.000}");
            }
        }
    }

    public static void Main()
    {
        Input.acceleration = new Vector3(0f, -1f, 0f); // upright
        Scenes.Register();
        // After this the main scene's objects exist and have had Start and one Update.
        Scenes.Load("_Main");
        AdvertismentScript ads = AdvertismentScript.Instance;
        Console.WriteLine($"Started: {Ads}, ad types {AdTypes}, logging {Logging}, interstitial loaded {ads.isInterstitialLoaded()}");
        PlayButtonScript play = Scenes.Find<PlayButtonScript>("Play");
        play.SwitchPanels();
        Console.WriteLine($"Play: drink panel showing {play.panel2.activeInHierarchy}");
        DrinkSelector selector = Scenes.Find<DrinkSelector>("DrinkImage");
        // Starting from Cola, the three Next presses walk past the last of the three drinks and
        // wrap, and Prev then steps back across that wrap; each press prints the sprite that is
        // showing.
        foreach (Action press in new Action[] { selector.OnNextPressed, selector.OnNextPressed, selector.OnNextPressed, selector.OnPrevPressed })
        {
            press();
            Console.WriteLine($"{press.Method.Name}: {selector.GetComponent<Image>().sprite.name}");
        }
        selector.ChangeDrink(1);
        selector.OnDrinkPressed();
        // The press asks for the scene load; as in Scenes.Load, the first frame performs it and
        // the second starts the drink scene, so its objects can be looked up below.
        Engine.Frame(2);
        OffsetScroller drink = Scenes.Find<OffsetScroller>("Drink");
        // The glass's box is the thin strip along the top of the screen, and the edge on the same
        // object traces the screen's outline.
        BoxCollider2D top = drink.glass.GetComponent<BoxCollider2D>();
        Transform ice = Scenes.Find<Transform>("Ice");
        Console.WriteLine($"Drink chosen: {Ads}, screen edge {string.Join(" ", top.GetComponent<EdgeCollider2D>().points.Select(p => $"{p.x},{p.y}"))}, "
            + $"top strip {top.size.x}x{top.size.y} at y {top.offset.y}, ice at {ice.position.x},{ice.position.y},{ice.position.z} turned {ice.rotation.angle:0}");
        // With the device upright the drink rises until IsPoured, about 264 frames after the scene
        // starts.
        Play("Pouring", drink, () => drink.IsPoured);
        // timeSinceLevelLoad restarts at 0 on each load and grows by 0.02 per frame, so this runs
        // until about 350 frames after the load.
        Play("Upright", drink, () => Time.timeSinceLevelLoad > 7f);
        // Turning the device over tilts the glass; the run goes on until the drink is empty and
        // the refresh button shows.
        Input.acceleration = new Vector3(0f, 1f, 0f);
        Play("Tilted", drink, () => drink.refreshButton.activeInHierarchy);
        // Refresh shows an interstitial at once and asks for the same drink scene to load again.
        drink.refreshButton.GetComponent<RefreshLevel>().OnResreshLevel();
        // Upright again before the reload, so the new drink scene does not start tilted.
        Input.acceleration = new Vector3(0f, -1f, 0f);
        Engine.Frame(2);
        Console.WriteLine($"Refresh: {Ads}, drink y {Scenes.Find<Transform>("Drink").position.y:0.00}");
        // The key counts only for the next frame, because Engine.Frame clears it after Update;
        // from a drink scene it shows an interstitial and goes back to the main scene.
        Input.keyDown = KeyCode.Escape;
        Engine.Frame(2);
        // Counts the objects holding the ad script after the main scene is built again, which
        // shows whether a second copy stays.
        Console.WriteLine($"Escape: {Ads}, ad objects {Engine.Objects.Count(o => o.GetComponent<AdvertismentScript>() != null)}");
        // On the main scene the same key swaps the panels, so one frame is enough to see the drink
        // panel.
        Input.keyDown = KeyCode.Escape;
        Engine.Frame();
        Console.WriteLine($"Escape: drink panel showing {Scenes.Find<PlayButtonScript>("Play").panel2.activeInHierarchy}, banner shown on demand {ads.ShowBanner()}");
        // Each press opens its link through Application.OpenURL, which also prints it.
        Scenes.Find<OpenPrivacy>("Privacy").OnOpenPressed();
        Scenes.Find<OpenOtherGames>("OtherGames").OnOpenPressed();
    }
}
