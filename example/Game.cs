// The start of "Bunch Of Money": it does Unity's part. It builds the levels for Application.LoadLevel (scenes are not written)
// and runs one frame for each line of standard input, a touch screen read as text.
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

public static class Game
{
    static string screen = "";

    public static void Main()
    {
        Load("s0");
        string line;
        while (!Player.quit && (line = System.Console.ReadLine()) != null)
            Play(line);
    }

    public static void Load(string level)
    {
        // Registering on each Load only overwrites the same entries.
        Player.levels["s0"] = LoadScreen;
        Player.levels["s1"] = Counting;
        Player.Load(level);
    }

    // A line: [COUNT] then a frame's input: touch PHASE X Y [DX DY] for each finger, mouse X Y, key NAME.
    public static void Play(string line)
    {
        // RemoveEmptyEntries lets runs of spaces through, and an empty line runs one frame with no
        // touch, no mouse and no key.
        var words = new Queue<string>(line.Split(' ', System.StringSplitOptions.RemoveEmptyEntries));
        int repeat = 1;
        if (words.Count > 0 && int.TryParse(words.Peek(), out var count))
        {
            repeat = count;
            words.Dequeue();
        }
        var touches = new List<Touch>();
        // Mouse and keys last for one line only; touches are replaced too, below.
        Input.mouseHeld = false;
        Input.keysDown.Clear();
        while (words.Count > 0)
        {
            switch (words.Dequeue())
            {
                case "touch":
                    var touch = new Touch { phase = System.Enum.Parse<TouchPhase>(words.Dequeue()), position = new Vector2(Number(words), Number(words)) };
                    // DX DY are read only when at least two words remain and the first parses as a
                    // number, which no keyword does.
                    if (words.Count > 1 && float.TryParse(words.Peek(), NumberStyles.Float, CultureInfo.InvariantCulture, out _))
                        touch.deltaPosition = new Vector2(Number(words), Number(words));
                    touches.Add(touch);
                    break;
                case "mouse":
                    Input.mouseHeld = true;
                    Input.mousePosition = new Vector3(Number(words), Number(words), 0);
                    break;
                case "key":
                    Input.keysDown.Add(System.Enum.Parse<KeyCode>(words.Dequeue()));
                    break;
            }
        }
        Input.touches = touches.ToArray();
        // The input set above holds for every repeated frame, so "20 mouse 592 240" keeps the
        // button held for 20 frames, about 0.67 s at 1/30 s a frame.
        for (int frame = 0; frame < repeat && !Player.quit; frame++)
        {
            Player.Frame();
            // Only a change of screen is printed, so a screen that stays the same over many frames
            // writes one line.
            if (Player.screen != screen)
                System.Console.WriteLine("screen " + (screen = Player.screen));
        }
    }

    /// <summary>
    /// The invariant culture keeps "0.5" a number whatever the machine's locale. A missing word
    /// throws from Dequeue.
    /// </summary>
    static float Number(Queue<string> words) => float.Parse(words.Dequeue(), CultureInfo.InvariantCulture);

    // s0, the load screen.
    static void LoadScreen()
    {
        new GameObject("Main Camera").AddComponent<Camera>();
        new GameObject("load screen").AddComponent<scriptLoadScreen>();
    }

    // s1, the game: the counter, the bunch at the centre (layer 8, which banknotes' rays pass through) and two inactive prefabs.
    static void Counting()
    {
        new GameObject("Main Camera").AddComponent<Camera>().transform.position = new Vector3(0, 0, -10);
        var counter = new GameObject("prefabCounter");
        var score = counter.AddComponent<scriptCounter>();
        score.buttonFacebook = new Texture { name = "facebook" };
        score.buttonTwitter = new Texture { name = "twitter" };
        counter.AddComponent<AudioSource>().clip = new AudioClip { name = "cash", length = 1.5f };
        var audio = Prefab("audio", "Untagged");
        audio.AddComponent<scriptAudio>();
        audio.AddComponent<AudioSource>().clip = new AudioClip { name = "rustle", length = 1 };
        var banknote = Prefab("banknote", "banknote");
        banknote.AddComponent<BoxCollider>().size = new Vector3(3, 1.5f, 0.1f);
        var note = banknote.AddComponent<scriptBanknote>();
        note.tagName = "banknote";
        note.rayDistance = 20;
        note.prefabAudio = audio.transform;
        var bunch = new GameObject("bunch") { tag = "bunch", layer = 8 };
        // This box spans z 0.25 to 0.75: behind a banknote at z 0, whose box spans -0.05 to 0.05,
        // and within 20 of the camera at z -10.
        bunch.transform.position = new Vector3(0, 0, 0.5f);
        bunch.AddComponent<BoxCollider>().size = new Vector3(3, 1.5f, 0.5f);
        var deal = bunch.AddComponent<scriptBunch>();
        deal.tagName = "bunch";
        deal.rayDistance = 20;
        deal.prefab = banknote.transform;
        deal.scoreObject = counter;
    }

    static GameObject Prefab(string name, string tag)
    {
        var prefab = new GameObject(name) { tag = tag };
        // Prefabs stay inactive, so Player.Frame runs none of their scripts and GameObject.Find
        // skips them.
        prefab.SetActive(false);
        return prefab;
    }
}
