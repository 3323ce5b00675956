/*
 * xUnit tests that drive the scenes frame by frame and check panels, drink choice, pouring,
 * tilting, ice, sound, ads and links. xUnit builds a new JobTests for each test, so every test
 * starts right after a fresh main-scene load with the device upright. Engine objects, Shown, the
 * ad script's Instance and the clock are static and carry over between tests, so parallel runs are
 * turned off and ad checks compare against Shown's count taken at the test's start.
 */
using System.Linq;
using AppodealAds.Unity.Api;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using static Xunit.Assert;
using static AppodealAds.Unity.Android.AndroidAppodealClient;
using static Scenes;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// One test a job of shared/JOBS.md, on the example's scenes as the engine stand-in runs them.
public class JobTests
{
    public JobTests()
    {
        // Register overwrites the same dictionary keys each time, so running it before every test
        // is harmless.
        Register();
        Input.acceleration = new Vector3(0f, -1f, 0f);
        Load("_Main");
    }

    static string Active => SceneManager.GetActiveScene().name;

    /// <summary>
    /// Loads Cola and then runs the given number of extra frames; with 0 the drink scene has had
    /// only its first started frame.
    /// </summary>
    static OffsetScroller Drink(int frames)
    {
        Load("Cola");
        Engine.Frame(frames);
        return Find<OffsetScroller>("Drink");
    }

    [Fact]
    public void AdsStartOnceAndASecondCopyStartsNothing()
    {
        var first = AdvertismentScript.Instance;
        // Shown only grows, so loading the main scene again must leave its count unchanged; the
        // banner, type 2, must be in it from some earlier start, and logging must be on with both
        // types, 1 | 2 = 3, initialized.
        int shown = Shown.Count;
        Load("_Main");
        Same(first, AdvertismentScript.Instance);
        Equal(shown, Shown.Count);
        Contains(Appodeal.BANNER_BOTTOM, Shown);
        True(Logging && AdTypes == (Appodeal.INTERSTITIAL | Appodeal.BANNER_BOTTOM));
    }

    [Fact]
    public void InterstitialAndBannerOnDemand()
    {
        var first = AdvertismentScript.Instance;
        int shown = Shown.Count;
        first.ShowInterstitial();
        True(first.isInterstitialLoaded() && first.ShowBanner());
        // Type 4 was never initialized, so 3 & 4 = 0 fails the loaded check, show returns false,
        // and Shown gains only 1 and 2.
        False(Appodeal.show(4));
        Equal(new[] { Appodeal.INTERSTITIAL, Appodeal.BANNER_BOTTOM }, Shown.Skip(shown));
    }

    [Fact]
    public void PlaySwapsPanelsBothWays()
    {
        var play = Find<PlayButtonScript>("Play");
        play.SwitchPanels();
        True(play.panel2.activeInHierarchy && !play.panel1.activeInHierarchy);
        play.SwitchPanels();
        True(play.panel1.activeInHierarchy && !play.panel2.activeInHierarchy);
    }

    [Fact]
    public void EscapeOnMainSwapsPanels()
    {
        // Set for a single frame; Engine.Frame resets it to None after Update.
        Input.keyDown = KeyCode.Escape;
        Engine.Frame();
        True(Find<PlayButtonScript>("Play").panel2.activeInHierarchy);
    }

    [Fact]
    public void ChoosingWrapsAtBothEnds()
    {
        var selector = Find<DrinkSelector>("DrinkImage");
        // Each test starts at index 0, Cola, so Prev wraps to the last drink and Next then wraps
        // back to the first.
        selector.OnPrevPressed();
        Equal("Juice", selector.GetComponent<Image>().sprite.name);
        selector.OnNextPressed();
        Equal("Cola", selector.GetComponent<Image>().sprite.name);
    }

    [Fact]
    public void DrinkChosenLoadsItsScene()
    {
        var selector = Find<DrinkSelector>("DrinkImage");
        selector.ChangeDrink(2);
        selector.OnDrinkPressed();
        // One frame is enough to change the active scene, because the load happens at that frame's
        // end.
        Engine.Frame();
        Equal("Juice", Active);
    }

    [Fact]
    public void PourRisesUntilPoured()
    {
        var drink = Drink(0);
        // Compared to 3 decimals after Load's two frames; the drink is not yet poured after 263
        // more frames but is after the 264th, and by then the texture offset has moved.
        Equal(-8.08f, drink.transform.position.y, 3);
        Engine.Frame(263);
        False(drink.IsPoured);
        Engine.Frame();
        True(drink.IsPoured);
        NotEqual(0f, drink.GetComponent<Renderer>().sharedMaterial.GetTextureOffset("_MainTex").x);
    }

    [Fact]
    public void TiltingDrinksUntilEmpty()
    {
        var drink = Drink(300);
        // After 300 frames the drink has risen above -2.81; 100 tilted frames bring the drink
        // sound, and 200 more empty it, show refresh and disable its edge.
        True(drink.transform.position.y > -2.81f);
        Input.acceleration = new Vector3(0f, 1f, 0f);
        Engine.Frame(100);
        Equal("drink", drink.GetComponent<AudioSource>().clip.name);
        Engine.Frame(200);
        True(drink.refreshButton.activeInHierarchy && !drink.GetComponent<EdgeCollider2D>().enabled);
    }

    [Fact]
    public void ScreenFrameFromTheMainCamera()
    {
        var top = Drink(0).glass.GetComponent<BoxCollider2D>();
        // Half width 6.5 × 9/16 = 3.65625; the edge runs top-left, bottom-left, bottom-right,
        // top-right, and the top strip is 7.3125 wide and 0.1 high along y = 6.5.
        float x = 6.5f * 9f / 16f;
        Equal(new[] { new Vector2(-x, 6.5f), new Vector2(-x, -6.5f), new Vector2(x, -6.5f), new Vector2(x, 6.5f) }, top.GetComponent<EdgeCollider2D>().points);
        Equal(new Vector2(2 * x, 0.1f), top.size);
        Equal(new Vector2(0f, 6.5f), top.offset);
    }

    [Fact]
    public void NoSoundStartsWhileAClipPlays()
    {
        var sounds = Drink(0).GetComponent<AudioController>();
        // Right after the load the pouring clip, index 1, is still playing, so PlayDrink changes
        // nothing; 400 frames, 8 s, outlast it, then the drink clip starts and PlayPouring right
        // after cannot replace it.
        sounds.PlayDrink();
        Same(sounds.audioClips[1], sounds.GetComponent<AudioSource>().clip);
        Engine.Frame(400);
        sounds.PlayDrink();
        sounds.PlayPouring();
        Same(sounds.audioClips[0], sounds.GetComponent<AudioSource>().clip);
    }

    [Fact]
    public void IceFloatsThenSettles()
    {
        var drink = Drink(0);
        var ice = Engine.Objects.Where(o => o.name == "Ice").Select(o => o.GetComponent<Rigidbody2D>()).ToArray();
        // All pieces start at z -1, at or below y -1, with gravity 1.
        True(ice[0].transform.position.z == -1 && ice[0].transform.position.y <= -1 && ice[0].gravityScale == 1);
        Engine.Frame(265);
        float rolled = ice[0].gravityScale;
        InRange(rolled, -0.05f, 0.04f);
        Engine.Frame(60);
        NotEqual(rolled, ice[0].gravityScale);
        // Placing one piece on the drink's position sets only its gravity to 0.5 within two
        // frames; moving the drink to y -7 then sets the first piece's gravity to 0.5 after one
        // frame.
        ice[1].transform.position = drink.transform.position;
        Engine.Frame(2);
        True(ice[1].gravityScale == 0.5f && ice[0].gravityScale != 0.5f);
        drink.transform.position = new Vector3(0f, -7f, 0f);
        Engine.Frame();
        Equal(0.5f, ice[0].gravityScale);
    }

    [Fact]
    public void RefreshShowsAnInterstitialAndReloads()
    {
        // By 300 frames the drink is poured; the interstitial, type 1, is recorded before any
        // frame, and two frames later a new Drink object exists and has not been poured.
        var drink = Drink(300);
        int shown = Shown.Count;
        drink.refreshButton.GetComponent<RefreshLevel>().OnResreshLevel();
        Equal(Appodeal.INTERSTITIAL, Shown[shown]);
        Engine.Frame(2);
        Equal("Cola", Active);
        False(Find<OffsetScroller>("Drink").IsPoured);
    }

    [Fact]
    public void EscapeFromADrinkGoesBackToMain()
    {
        Drink(0);
        int shown = Shown.Count;
        Input.keyDown = KeyCode.Escape;
        Engine.Frame();
        // One frame both shows an interstitial and makes the main scene active.
        Equal(Appodeal.INTERSTITIAL, Shown[shown]);
        Equal("_Main", Active);
    }

    [Fact]
    public void LinksOpen()
    {
        // Each press is checked through the last URL passed to Application.OpenURL.
        Find<OpenPrivacy>("Privacy").OnOpenPressed();
        Equal("https://samplestudio.example/privacy/com.samplestudio.drinkphone", Application.openedURL);
        Find<OpenOtherGames>("OtherGames").OnOpenPressed();
        Equal("market://search?q=pub:Sample+Studio", Application.openedURL);
    }
}
