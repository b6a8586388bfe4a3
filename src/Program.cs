/*
 * Runs a touch-driven money-counting game in which one banknote at a time is spawned from a bunch,
 * dragged, and, once released far enough right, slides off, adds its value to a running total and
 * leaves a sound object behind. scriptCounter holds the shared state: scriptBunch spawns only
 * while activeBanknote is 0 and then sets it to 1, and scriptBanknote sets it back to 0 and adds
 * nominalValue to amountOfMoney when it is counted. scriptCounter also draws the total, moves it
 * into finalScore on PAY, offers Facebook and Twitter share links, and asks before quitting on
 * Escape. The remaining components move an object to a touch or mouse point, destroy a sound
 * object after its clip, and leave a load screen for scene s1.
 */
using System;
[System.Serializable]
public class TouchObjectMover : UnityEngine.MonoBehaviour
{
    /// <summary>
    /// Object that is moved under any touch whose ray hits a collider within 100 units.
    /// </summary>
    public UnityEngine.GameObject @object;
    public virtual void Update()
    {
        UnityEngine.Touch touch;
        UnityEngine.Ray ray;
        UnityEngine.RaycastHit hit;
        UnityEngine.Vector3 cameraOrigin;
        var touchIndex = 0;
        var touches = UnityEngine.Input.touches;
        var touchTotal = touches.Length;
        while (touchIndex < touchTotal) {
            touch = touches[touchIndex];
            ray = UnityEngine.Camera.main.ScreenPointToRay(touch.position);
            if (UnityEngine.Physics.Raycast(ray, out hit, 100)) {
                // Only the Began and Moved phases move the object, so it stays where it was when a
                // finger rests or lifts.
                if (touch.phase == UnityEngine.TouchPhase.Began || touch.phase == UnityEngine.TouchPhase.Moved)
                {
                    // Transforming the world origin into camera space gives its depth along the
                    // camera's view axis. For example, with the camera 10 units in front of the
                    // origin, z is 10 and the object is placed at depth 9.5, half a unit nearer to
                    // the camera than the origin.
                    cameraOrigin = UnityEngine.Camera.main.transform.InverseTransformPoint(0, 0, 0);
                    @object.transform.position = UnityEngine.Camera.main.ScreenToWorldPoint(new UnityEngine.Vector3(touch.position.x, touch.position.y, cameraOrigin.z - 0.5f));
                }
            }
            touchIndex++;
        }
    }
}
[System.Serializable]
public class money : UnityEngine.MonoBehaviour
{
    public virtual void Update()
    {
        // While the left button is held, the object follows the cursor. Input.mousePosition has z
        // 0, so the conversion uses zero depth, and z is then forced to 0 to keep the object on
        // the z = 0 plane.
        if (UnityEngine.Input.GetMouseButton(0))
        {
            UnityEngine.Vector3 position;
            var worldPoint = UnityEngine.Camera.main.ScreenToWorldPoint(UnityEngine.Input.mousePosition);
            UnityEngine.MonoBehaviour.print(worldPoint);
            position = worldPoint;
            position.z = 0;
            this.transform.position = position;
        }
    }
}
[System.Serializable]
public class scriptAudio : UnityEngine.MonoBehaviour
{
    protected bool playAudio;
    public virtual void Start()
    {
    }
    /// <summary>
    /// A new AudioPlay coroutine is started every frame. The first one to finish its wait destroys
    /// the object, and destroying it also stops the others.
    /// </summary>
    public virtual void Update()
    {
        StartCoroutine_Auto(this.AudioPlay());
    }
    /// <summary>
    /// Waits for the length of the attached AudioSource clip and then destroys this object. That
    /// length sets how long a spawned sound object lives.
    /// </summary>
    public virtual System.Collections.IEnumerator AudioPlay()
    {
        this.playAudio = true;
        if (!(this.playAudio) && this.GetComponent<UnityEngine.AudioSource>().clip)
        {
            this.GetComponent<UnityEngine.AudioSource>().PlayOneShot(this.GetComponent<UnityEngine.AudioSource>().clip);
            this.playAudio = false;
        }
        yield return new UnityEngine.WaitForSeconds(this.GetComponent<UnityEngine.AudioSource>().clip.length);
        UnityEngine.Object.Destroy(this.gameObject);
    }
}
[System.Serializable]
public class scriptBanknote : UnityEngine.MonoBehaviour
{
    public string tagName;
    public float rayDistance;
    public float slideSpeed;
    public int nominalValue;
    public UnityEngine.AudioClip otherClip1;
    public UnityEngine.AudioClip otherClip2;
    protected bool playAudio;
    /// <summary>
    /// Sound object spawned at the banknote's position when it is counted, just before the banknote
    /// destroys itself.
    /// </summary>
    public UnityEngine.Transform prefabAudio;
    public float horizontalLimit;
    public float verticalLimit;
    /// <summary>
    /// Accumulated drag position on x and y. It starts at the spawn position and is clamped to
    /// ±horizontalLimit and ±verticalLimit.
    /// </summary>
    protected float scrollDistanceX;
    protected float scrollDistanceY;
    protected UnityEngine.RaycastHit hit;
    /// <summary>
    /// Inverted in Start, so the raycast hits every layer except those whose bits are set in this
    /// value.
    /// </summary>
    protected int layerMask = 260;
    public scriptBanknote()
    {
        slideSpeed = 150f;
        nominalValue = 100;
        horizontalLimit = 5.5f;
        verticalLimit = 3.5f;
    }
    public virtual void Start()
    {
        this.playAudio = false;
        // The starting x and y seed the scroll distances, so the first drag moves the note
        // relative to where it spawned rather than from 0.
        this.scrollDistanceX = this.transform.position.x;
        this.scrollDistanceY = this.transform.position.y;
        this.layerMask = ~this.layerMask;
        UnityEngine.Vector3 position = this.transform.position;
        position.z = 0;
        this.transform.position = position;
    }
    public virtual void Update()
    {
        UnityEngine.Touch touch;
        UnityEngine.Ray ray;
        float deltaX;
        float deltaY;
        UnityEngine.GameObject counterObject;
        scriptCounter counter;
        if (UnityEngine.Input.touchCount > 0)
        {
            touch = UnityEngine.Input.GetTouch(0);
            ray = UnityEngine.Camera.main.ScreenPointToRay(touch.position);
            // A drag counts only when exactly one finger is down and the ray hits something tagged
            // tagName. The test is on the tag of whatever was hit, not on this object itself.
            if (UnityEngine.Physics.Raycast(ray, out hit, this.rayDistance, this.layerMask) && this.hit.transform.tag == this.tagName && UnityEngine.Input.touchCount == 1)
            {
                UnityEngine.Vector3 position = this.transform.position;
                position.z = 0;
                this.transform.position = position;
                UnityEngine.MonoBehaviour.print("You hit an object");
                deltaX = touch.deltaPosition.x;
                deltaY = touch.deltaPosition.y;
                // The touch delta in pixels is scaled by frame time and by 1.1 before clamping.
                // For example, a 20 px move at deltaTime 0.02 adds 0.44, taking x from 1.0 to
                // 1.44, while anything beyond ±5.5 stays at the limit.
                this.scrollDistanceX = UnityEngine.Mathf.Clamp(this.scrollDistanceX + deltaX * UnityEngine.Time.deltaTime * 1.1f, -this.horizontalLimit, this.horizontalLimit);
                this.scrollDistanceY = UnityEngine.Mathf.Clamp(this.scrollDistanceY + deltaY * UnityEngine.Time.deltaTime * 1.1f, -this.verticalLimit, this.verticalLimit);
                UnityEngine.MonoBehaviour.print(this.transform.position.x);
                // Each axis is written through a copy because transform.position returns a Vector3
                // value, and setting a field on it directly would not change the transform.
                UnityEngine.Vector3 positionX = this.transform.position;
                positionX.x = this.scrollDistanceX;
                this.transform.position = positionX;
                UnityEngine.Vector3 positionY = this.transform.position;
                positionY.y = this.scrollDistanceY;
                this.transform.position = positionY;
                UnityEngine.Vector3 positionZ = this.transform.position;
                positionZ.z = 0;
                this.transform.position = positionZ;
            }
        }
        // Keeps the note from going left of x = -0.25, whether or not it is being dragged.
        if (!(this.transform.position.x > -0.25f))
            this.transform.position = new UnityEngine.Vector3(-0.25f, this.transform.position.y, 0);
        // Once every finger is lifted and the note is at x ≥ 2, it slides right along its local x
        // axis. At the default speed of 150 and a deltaTime of 0.016, it moves 2.4 units per
        // frame, so it passes 4.5 within two frames.
        if (UnityEngine.Input.touchCount == 0 && !(this.transform.position.x < 2))
        {
            this.transform.Translate(this.slideSpeed * UnityEngine.Time.deltaTime, 0, 0);
            if (!(this.transform.position.x < 4.5f))
            {
                // The counter is looked up by the object name "prefabCounter". Resetting
                // activeBanknote to 0 lets scriptBunch spawn the next note, and the note's value
                // is added to the running total.
                counterObject = UnityEngine.GameObject.Find("prefabCounter");
                counter = (scriptCounter)counterObject.GetComponent(typeof(scriptCounter));
                counter.activeBanknote = 0;
                counter.amountOfMoney = counter.amountOfMoney + this.nominalValue;
                UnityEngine.Object.Instantiate(this.prefabAudio, this.transform.position, this.transform.rotation);
                UnityEngine.Object.Destroy(this.gameObject);
            }
        }
    }
}
[System.Serializable]
public class scriptBanknote__old : UnityEngine.MonoBehaviour
{
    public string tagName;
    public float rayDistance;
    public float slideSpeed;
    public int nominalValue;
    public UnityEngine.AudioClip otherClip2;
    protected bool playAudio;
    public scriptBanknote__old()
    {
        slideSpeed = 10f;
        nominalValue = 100;
    }
    public virtual void Start()
    {
    }
    public virtual void Update()
    {
        UnityEngine.RaycastHit hit;
        UnityEngine.Ray ray;
        // point stays at the zero vector unless the ray hits a tagged object, so a press that
        // misses leaves x at 0 and none of the x-based branches run.
        UnityEngine.Vector3 point = default(UnityEngine.Vector3);
        UnityEngine.GameObject counterObject;
        scriptCounter counter = null;
        if (UnityEngine.Input.GetMouseButton(0))
        {
            ray = UnityEngine.Camera.main.ScreenPointToRay(UnityEngine.Input.mousePosition);
            if (UnityEngine.Physics.Raycast(ray, out hit, this.rayDistance) && hit.transform.tag == this.tagName)
            {
                UnityEngine.MonoBehaviour.print("You hit an object");
                point = UnityEngine.Camera.main.ScreenToWorldPoint(UnityEngine.Input.mousePosition);
                point.z = 0;
                // Only points left of x = 1.5 move the note to the cursor. Points from 1.5 onward
                // instead take the sliding branch below.
                if (!(point.x >= 1.5f))
                    this.transform.position = point;
                else
                    UnityEngine.MonoBehaviour.print("This is not an banknote");
            }
            if (!(point.x > -0.25f))
                this.transform.position = new UnityEngine.Vector3(-0.25f, point.y, 0);
            if (!(point.x < 1.5f))
            {
                point.x = 1.5f;
                this.transform.Translate(this.slideSpeed * UnityEngine.Time.deltaTime, 0, 0);
                // The total is credited once the note reaches x ≥ 4.5 while playAudio is still
                // false.
                if (!(this.transform.position.x < 4.5f) && !this.playAudio)
                {
                    counterObject = UnityEngine.GameObject.Find("prefabCounter");
                    counter = (scriptCounter)counterObject.GetComponent(typeof(scriptCounter));
                    counter.activeBanknote = 0;
                    counter.amountOfMoney = counter.amountOfMoney + this.nominalValue;
                }
            }
        }
        // counter is non-null only in the frame that credited the total, so playAudio is set only
        // in that frame.
        if (counter != null && counter.activeBanknote == 0)
            this.playAudio = true;
        StartCoroutine_Auto(this.AudioPlay());
    }
    public virtual System.Collections.IEnumerator AudioPlay()
    {
        // When playAudio is set and a clip exists, the source switches to otherClip2 and plays it.
        // Each instance then waits the current clip's length before clearing the flag and
        // destroying the note.
        if (this.playAudio && this.GetComponent<UnityEngine.AudioSource>().clip)
        {
            this.GetComponent<UnityEngine.AudioSource>().clip = this.otherClip2;
            this.GetComponent<UnityEngine.AudioSource>().Play();
        }
        yield return new UnityEngine.WaitForSeconds(this.GetComponent<UnityEngine.AudioSource>().clip.length);
        this.playAudio = false;
        UnityEngine.Object.Destroy(this.gameObject);
    }
}
[System.Serializable]
public class scriptBunch : UnityEngine.MonoBehaviour
{
    public string tagName;
    public float rayDistance;
    public UnityEngine.Transform prefab;
    public UnityEngine.GameObject scoreObject;
    protected UnityEngine.RaycastHit hit;
    public virtual void Start()
    {
    }
    public virtual void Update()
    {
        // Only a single touch can spawn a note. The activeBanknote check below keeps a second note
        // from spawning until the current one is counted.
        if (UnityEngine.Input.touchCount == 1)
        {
            UnityEngine.Touch touch;
            UnityEngine.Ray ray;
            touch = UnityEngine.Input.GetTouch(0);
            ray = UnityEngine.Camera.main.ScreenPointToRay(touch.position);
            if (UnityEngine.Physics.Raycast(ray, out hit, this.rayDistance) && this.hit.transform.tag == this.tagName)
            {
                scriptCounter counter;
                counter = (scriptCounter)this.scoreObject.GetComponent(typeof(scriptCounter));
                if (counter.activeBanknote == 0)
                {
                    counter.activeBanknote = 1;
                    // The new note appears at the world origin and uses this object's rotation.
                    UnityEngine.Object.Instantiate(this.prefab, new UnityEngine.Vector3(0, 0, 0), this.transform.rotation);
                }
            }
        }
    }
}
[System.Serializable]
public class scriptCounter : UnityEngine.MonoBehaviour
{
    /// <summary>
    /// 1 while a spawned banknote is still in play and 0 when a new one may be spawned. scriptBunch
    /// sets it to 1 and scriptBanknote resets it to 0.
    /// </summary>
    public int activeBanknote;
    public int amountOfMoney;
    protected bool showText;
    public int textTime;
    public UnityEngine.GUISkin mainMenu;
    public UnityEngine.GUIStyle popUpWindow;
    public UnityEngine.GUIStyle popUpWindowButtons;
    /// <summary>
    /// Total captured at the last PAY press. It feeds the share text and the result window.
    /// </summary>
    public int finalScore;
    protected string appId;
    protected string shareUrl;
    protected string messageLink;
    protected string pictureLink;
    protected string messageName;
    protected string messageCaption;
    protected string messageDescription;
    protected string redirectUri;
    protected string shareAddress;
    protected string twitText;
    protected string twitUrl;
    protected string related;
    protected string twitLang;
    protected UnityEngine.Rect windowRect0;
    protected UnityEngine.Rect windowRect1;
    protected bool doWindow0;
    protected bool doWindow1;
    public UnityEngine.Texture buttonFacebook;
    public UnityEngine.Texture buttonTwitter;
    public scriptCounter()
    {
        textTime = 3;
        appId = "YOUR_FACEBOOK_APP_ID";
        shareUrl = "http://www.facebook.com/dialog/feed";
        messageLink = "https://apps.example/bunch-of-money";
        pictureLink = "https://images.example/bunch-of-money/share.png";
        redirectUri = "http://www.facebook.com";
        shareAddress = "http://twitter.com/intent/tweet";
        twitLang = "en";
        // Both windows are centred, 7/8 of the screen wide and 1/5 of it high, using integer
        // division. For example, on an 800×480 screen, the width is 700, x is 400 − 350 = 50, the
        // height is 96, and y is 240 − 48 = 192.
        windowRect0 = new UnityEngine.Rect(UnityEngine.Screen.width / 2 - (UnityEngine.Screen.width - UnityEngine.Screen.width / 8) / 2, UnityEngine.Screen.height / 2 - UnityEngine.Screen.height / 5 / 2, UnityEngine.Screen.width - UnityEngine.Screen.width / 8, UnityEngine.Screen.height / 5);
        windowRect1 = new UnityEngine.Rect(UnityEngine.Screen.width / 2 - (UnityEngine.Screen.width - UnityEngine.Screen.width / 8) / 2, UnityEngine.Screen.height / 2 - UnityEngine.Screen.height / 5 / 2, UnityEngine.Screen.width - UnityEngine.Screen.width / 8, UnityEngine.Screen.height / 5);
    }
    public virtual void Start()
    {
        showText = false;
    }
    public virtual void Update()
    {
        messageName = "Bunch Of Money";
        messageCaption = "Get new score!";
        // Rebuilt every frame, so the share text always reflects the latest finalScore. The tweet
        // reuses the same description and link.
        messageDescription = "I'm just counted out $ " + this.finalScore + " from my Bunch Of Money. How many you can count off?";
        twitText = this.messageDescription;
        twitUrl = this.messageLink;
        // Escape only opens the quit prompt. Quitting happens from WindowFunction1.
        if (UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.Escape))
            doWindow1 = true;
    }
    public virtual void OnGUI()
    {
        UnityEngine.GUI.skin = mainMenu;
        UnityEngine.GUI.Label(new UnityEngine.Rect(UnityEngine.Screen.width / 80, UnityEngine.Screen.height / 80, UnityEngine.Screen.width / 1.5f, UnityEngine.Screen.height / 25), "Counted out $ " + amountOfMoney);
        // The button is drawn and tested before amountOfMoney is checked, so pressing it with a
        // zero total does nothing.
        if (UnityEngine.GUI.Button(new UnityEngine.Rect(UnityEngine.Screen.width / 1.35f, UnityEngine.Screen.height / 256, UnityEngine.Screen.width / 4, UnityEngine.Screen.height / 10), "PAY") && amountOfMoney > 0)
        {
            // The score is copied before the total is zeroed, so the result window and share text
            // show the paid amount while counting restarts from 0.
            finalScore = amountOfMoney;
            doWindow0 = true;
            amountOfMoney = 0;
            if (this.GetComponent<UnityEngine.AudioSource>().clip)
                this.GetComponent<UnityEngine.AudioSource>().Play();
        }
        // Each window is drawn only while its flag is set, and its close buttons clear that flag.
        // The returned rectangle is stored back so the window keeps its position.
        if (doWindow0)
            windowRect0 = UnityEngine.GUI.Window(0, windowRect0, this.WindowFunction0, "Money problems are solved!");
        if (doWindow1)
            windowRect1 = UnityEngine.GUI.Window(1, windowRect1, this.WindowFunction1, string.Empty);
    }
    /// <summary>
    /// Waits textTime seconds and then clears showText.
    /// </summary>
    public virtual System.Collections.IEnumerator Text()
    {
        yield return new UnityEngine.WaitForSeconds(textTime);
        showText = false;
    }
    public virtual void FacebookShare()
    {
        // Opens a Facebook feed dialog URL in which every value except appId is URL-escaped before
        // it is appended as a query parameter.
        UnityEngine.Application.OpenURL(shareUrl + "?app_id=" + appId + "&link=" + UnityEngine.WWW.EscapeURL(this.messageLink) + "&picture=" + UnityEngine.WWW.EscapeURL(this.pictureLink) + "&name=" + UnityEngine.WWW.EscapeURL(this.messageName) + "&caption=" + UnityEngine.WWW.EscapeURL(this.messageCaption) + "&description=" + UnityEngine.WWW.EscapeURL(this.messageDescription) + "&redirect_uri=" + UnityEngine.WWW.EscapeURL(this.redirectUri));
    }
    public virtual void TwitterShare()
    {
        // Opens a Twitter tweet intent with the text, URL, related accounts and language passed as
        // escaped query parameters.
        UnityEngine.Application.OpenURL(shareAddress + "?text=" + UnityEngine.WWW.EscapeURL(this.twitText) + "&url=" + UnityEngine.WWW.EscapeURL(this.twitUrl) + "&related=" + UnityEngine.WWW.EscapeURL(related) + "&lang=" + UnityEngine.WWW.EscapeURL(this.twitLang));
    }
    public virtual void WindowFunction0(int windowID)
    {
        UnityEngine.GUI.Label(new UnityEngine.Rect(UnityEngine.Screen.width / 13.33f, UnityEngine.Screen.height / 25.6f, UnityEngine.Screen.width / 1.33f, UnityEngine.Screen.height / 6.4f), "You have counted out $ " + this.finalScore + "! Share score?");
        // "X" closes the result window, and the two texture buttons open the Facebook and Twitter
        // share links.
        if (UnityEngine.GUI.Button(new UnityEngine.Rect(UnityEngine.Screen.width / 1.24f, UnityEngine.Screen.height / 256, UnityEngine.Screen.width / 16, UnityEngine.Screen.height / 25.6f), "X", popUpWindowButtons))
            doWindow0 = false;
        if (UnityEngine.GUI.Button(new UnityEngine.Rect(UnityEngine.Screen.width / 5, UnityEngine.Screen.height / 8, UnityEngine.Screen.width / 11.43f, UnityEngine.Screen.height / 18.29f), this.buttonFacebook, popUpWindow))
            FacebookShare();
        if (UnityEngine.GUI.Button(new UnityEngine.Rect(UnityEngine.Screen.width / 1.7f, UnityEngine.Screen.height / 8, UnityEngine.Screen.width / 11.43f, UnityEngine.Screen.height / 18.29f), this.buttonTwitter, popUpWindow))
            TwitterShare();
    }
    public virtual void WindowFunction1(int windowID)
    {
        UnityEngine.GUI.Label(new UnityEngine.Rect(UnityEngine.Screen.width / 3.865f, UnityEngine.Screen.height / 32, UnityEngine.Screen.width / 1.33f, UnityEngine.Screen.height / 6.4f), "Enough money?");
        // "Yes" quits the application, and "No" only hides the prompt.
        if (UnityEngine.GUI.Button(new UnityEngine.Rect(UnityEngine.Screen.width / 5, UnityEngine.Screen.height / 8, UnityEngine.Screen.width / 8, UnityEngine.Screen.height / 20), "Yes"))
            UnityEngine.Application.Quit();
        if (UnityEngine.GUI.Button(new UnityEngine.Rect(UnityEngine.Screen.width / 1.82f, UnityEngine.Screen.height / 8, UnityEngine.Screen.width / 8, UnityEngine.Screen.height / 20), "No"))
            doWindow1 = false;
    }
}
[System.Serializable]
public class scriptLoadScreen : UnityEngine.MonoBehaviour
{
    public float waitTime;
    public scriptLoadScreen()
    {
        waitTime = 2f;
    }
    public virtual void Start()
    {
    }
    public virtual void Update()
    {
        var touchIndex = 0;
        var touches = UnityEngine.Input.touches;
        var touchTotal = touches.Length;
        // When exactly one finger is down, the loop runs once and loads s1 at once. With two or
        // more fingers, the touchCount check fails on every pass.
        while (touchIndex < touchTotal) {
            if (UnityEngine.Input.touchCount == 1)
                UnityEngine.Application.LoadLevel("s1");
            touchIndex++;
        }
        // A new wait coroutine starts every frame. The earliest one loads s1 after waitTime
        // seconds, which is 2 by default, if no touch has loaded it first.
        StartCoroutine_Auto(this.WaitTime());
    }
    public virtual System.Collections.IEnumerator WaitTime()
    {
        yield return new UnityEngine.WaitForSeconds(waitTime);
        UnityEngine.Application.LoadLevel("s1");
    }
}
