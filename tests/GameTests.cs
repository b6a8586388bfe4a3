// One test for each job of the game, through the example's levels and input lines. The engine's state is static:
// the tests stand in one class, so xunit runs them one at a time.
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class GameTests
{
    const string Message = "I%27m+just+counted+out+%24+100+from+my+Bunch+Of+Money.+How+many+you+can+count+off%3F";
    readonly StringWriter output = new StringWriter();

    /// <summary>
    /// xunit builds a new instance for each test, so every test captures its own console text. quit
    /// is reset because Play runs no frames while it is true, and the Escape test leaves it set.
    /// </summary>
    public GameTests()
    {
        System.Console.SetOut(output);
        Player.quit = false;
    }

    /// <summary>
    /// GameObject.Find only sees live objects, so this needs level s1 loaded.
    /// </summary>
    static scriptCounter Counter() => (scriptCounter)GameObject.Find("prefabCounter").GetComponent(typeof(scriptCounter));

    /// <summary>
    /// Counts by name over the whole scene, inactive prefabs included. A clone is named
    /// "banknote(Clone)", so the prefab "banknote" is never counted. Destroyed objects drop out at
    /// the end of each frame.
    /// </summary>
    static int Count(string name) => Player.scene.Count(o => o.name == name);

    static void At(float x, float y, float z, GameObject o)
    {
        Assert.Equal(x, o.transform.position.x, 3);
        Assert.Equal(y, o.transform.position.y, 3);
        Assert.Equal(z, o.transform.position.z, 3);
    }

    /// <summary>
    /// With the s1 camera, one pixel is 2·5/480 = 1/48 unit, so 435 and 470 lie about 0.73 and 1.46
    /// units right of the centre. The empty line runs one frame with no touches.
    /// </summary>
    static void CountOneBanknote()
    {
        Game.Play("touch Began 400 240");
        Game.Play("touch Moved 400 240 20 0");
        Game.Play("touch Moved 435 240 20 0");
        Game.Play("touch Moved 470 240 20 0");
        Game.Play("");
    }

    static void LevelWithACamera()
    {
        // Registers a level straight in Player.levels. Player.Load clears the scene and runs it,
        // leaving a camera at z -10.
        Player.levels["camera"] = () => new GameObject("camera").AddComponent<Camera>().transform.position = new Vector3(0, 0, -10);
        Player.Load("camera");
    }

    [Fact]
    public void LoadScreenOpensTheGameAfterItsWaitTimeOrAtOneTouch()
    {
        Game.Load("s0");
        // Time.time is frameCount/30, and Load does not reset frameCount. 55 frames add about 1.83
        // s and s1 has not loaded; 10 more, about 2.17 s in all, and it has.
        Game.Play("55");
        Assert.Equal("s0", Player.level);
        Game.Play("10");
        Assert.Equal("s1", Player.level);
        Game.Load("s0");
        // A line with two touch entries gives Input.touchCount 2, which does not open s1; a single
        // touch does.
        Game.Play("touch Began 100 100 touch Began 200 200");
        Assert.Equal("s0", Player.level);
        Game.Play("touch Began 100 100");
        Assert.Equal("s1", Player.level);
    }

    [Fact]
    public void ATouchOnTheBunchDealsOneBanknoteAtTheCentre()
    {
        Game.Load("s1");
        // Screen (100, 400) maps to world (-6.25, 3.33). The bunch's box only spans ±1.5 by ±0.75,
        // so the ray misses and nothing is dealt.
        Game.Play("touch Began 100 400");
        Assert.Equal(0, Count("banknote(Clone)"));
        Assert.Equal(0, Counter().activeBanknote);
        Game.Play("touch Began 400 240");
        Assert.Equal(1, Counter().activeBanknote);
        At(0, 0, 0, GameObject.Find("banknote(Clone)"));
        Game.Play("touch Moved 400 240 20 0");
        // 345 maps to x ≈ -1.15, still over the bunch, yet only one clone exists afterwards.
        Game.Play("touch Began 345 240");
        Assert.Equal(1, Count("banknote(Clone)"));
    }

    [Fact]
    public void ABanknoteSwipedPastTwoSlidesIntoTheCounter()
    {
        Game.Load("s1");
        Game.Play("touch Began 400 240");
        var banknote = GameObject.Find("banknote(Clone)");
        // The second finger in the same frame keeps the note at the centre.
        Game.Play("touch Moved 400 240 20 0 touch Moved 100 100 20 0");
        At(0, 0, 0, banknote);
        Game.Play("touch Moved 400 240 20 0");
        // A count with no input clears Input.touches, so these five frames run without a finger.
        Game.Play("5");
        At(0.733f, 0, 0, banknote);
        Game.Play("touch Moved 435 240 20 0");
        Game.Play("touch Moved 470 240 20 0");
        Assert.True(banknote.transform.position.x > 2);
        Assert.Equal(0, Counter().amountOfMoney);
        Game.Play("");
        Assert.Equal(100, Counter().amountOfMoney);
        Assert.Equal(0, Counter().activeBanknote);
        Assert.Equal(1, Count("audio(Clone)"));
        // Uses Object's bool operator, which is false once the banknote is destroyed.
        Assert.False(banknote);
        var old = new GameObject("old banknote") { tag = "banknote" };
        old.transform.position = new Vector3(3, 0, 0);
        old.AddComponent<BoxCollider>().size = new Vector3(3, 1.5f, 0.1f);
        old.AddComponent<AudioSource>().clip = new AudioClip { length = 1 };
        var oldNote = old.AddComponent<scriptBanknote__old>();
        oldNote.tagName = "banknote";
        oldNote.rayDistance = 20;
        oldNote.otherClip2 = new AudioClip { name = "old", length = 1 };
        Game.Play("");
        // Mouse x 592 maps to world x 192/48 = 4, inside the old note's box, which spans 1.5 to
        // 4.5.
        Game.Play("20 mouse 592 240");
        Assert.Equal(200, Counter().amountOfMoney);
        // Player.Run writes a script's exception as its type name, so this text would appear if
        // one was thrown.
        Assert.DoesNotContain("Exception", output.ToString());
    }

    [Fact]
    public void TheCountingSoundGoesOnceItsClipIsOver()
    {
        Game.Load("s1");
        CountOneBanknote();
        // The rustle clip is 1 s, or 30 frames. After 25 frames the audio clone is still there,
        // and after 35 it has gone.
        Game.Play("25");
        Assert.Equal(1, Count("audio(Clone)"));
        Game.Play("10");
        Assert.Equal(0, Count("audio(Clone)"));
    }

    [Fact]
    public void PayEndsTheCountAndOffersToShare()
    {
        Game.Load("s1");
        // GUI rects count from the top, so mouse y 460 tests GUI y 480 - 460 = 20.
        Game.Play("mouse 690 460");
        Assert.DoesNotContain("Money problems", Player.screen);
        CountOneBanknote();
        Assert.DoesNotContain("sound", output.ToString());
        Game.Play("mouse 690 460");
        Assert.Equal(100, Counter().finalScore);
        Assert.Equal(0, Counter().amountOfMoney);
        Assert.Contains("sound cash", output.ToString());
        Assert.Contains("<Money problems are solved!> | You have counted out $ 100! Share score?", Player.screen);
        Game.Play("mouse 720 277");
        // Player.screen holds what the clicking frame drew, so one more frame is needed to see the
        // window gone.
        Game.Play("");
        Assert.DoesNotContain("Money problems", Player.screen);
    }

    [Fact]
    public void ShareButtonsOpenTheScoresMessage()
    {
        Game.Load("s1");
        CountOneBanknote();
        Game.Play("mouse 690 460");
        Game.Play("mouse 245 215");
        Game.Play("mouse 555 215");
        Assert.Contains("open http://www.facebook.com/dialog/feed?app_id=YOUR_FACEBOOK_APP_ID&link=https%3A%2F%2Fapps.example%2Fbunch-of-money&picture=https%3A%2F%2Fimages.example%2Fbunch-of-money%2Fshare.png&name=Bunch+Of+Money&caption=Get+new+score!&description=" + Message + "&redirect_uri=http%3A%2F%2Fwww.facebook.com\n", output.ToString());
        Assert.Contains("open http://twitter.com/intent/tweet?text=" + Message + "&url=https%3A%2F%2Fapps.example%2Fbunch-of-money&related=&lang=en\n", output.ToString());
    }

    [Fact]
    public void EscapeAsksEnoughMoneyAndYesQuits()
    {
        Game.Load("s1");
        Game.Play("key Escape");
        Assert.Contains("<> | Enough money? | [Yes] | [No]", Player.screen);
        Game.Play("mouse 538 216");
        // The frame of the No click still drew the dialog, so this empty frame shows the screen
        // without it.
        Game.Play("");
        Assert.DoesNotContain("Enough money?", Player.screen);
        Assert.False(Player.quit);
        Game.Play("key Escape");
        Game.Play("mouse 260 216");
        Assert.True(Player.quit);
    }

    [Fact]
    public void TouchObjectMoverPutsItsObjectUnderAFingerOverACollider()
    {
        LevelWithACamera();
        new GameObject("box").AddComponent<BoxCollider>();
        var target = new GameObject("target");
        new GameObject("mover").AddComponent<TouchObjectMover>().@object = target;
        // Screen (700, 100) maps to world (6.25, -2.92), off the 1×1 box at the origin, so the
        // target does not move.
        Game.Play("touch Began 700 100");
        At(0, 0, 0, target);
        Game.Play("touch Moved 412 252");
        // Screen (412, 252) maps to world (0.25, 0.25). The ray from z -10 meets the box's near
        // face at z -0.5.
        At(0.25f, 0.25f, -0.5f, target);
        Game.Play("touch Stationary 388 228");
        At(0.25f, 0.25f, -0.5f, target);
    }

    [Fact]
    public void MoneyFollowsTheHeldMouseAtZeroDepth()
    {
        LevelWithACamera();
        var note = new GameObject("money");
        note.AddComponent<money>();
        // Screen (448, 288) is 48 pixels right of and above the centre, which is world (1, 1). The
        // depth is 0, not the camera's -10.
        Game.Play("mouse 448 288");
        At(1, 1, 0, note);
        Game.Play("");
        At(1, 1, 0, note);
    }
}
