// The host's part: lays out the scenes' objects as the scene files would, loads "Menu", runs frames,
// and reads commands from standard input: tap NAME, wait SECONDS, show.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

/// <summary>
/// Start hooks Build in as the scene builder and loads Menu; each command line then taps, runs
/// frames for a span of seconds, or prints what is visible.
/// </summary>
public static class Program
{
    // The menu's GUI textures: name, centre x and y on the screen (0..1), width and height in pixels.
    // The buttons stand apart, so that a tap on one's centre hits no other.
    const string MenuLayout = @"
menubg .5 .5 800 480
taptouch .5 .3 80 40
upgrade_btn .1 .9 80 40
settings_btn .25 .9 80 40
availablemoney_gui .45 .9 80 40
freecoins_gui .7 .9 80 40
buycoins_gui .85 .9 80 40
moregamesgui .5 .6 80 40
timuzsetting_gui .5 .75 80 40
soundGui .3 .6 80 40
costbox_gui .5 .1 80 40
costboxlock .5 .11 80 40
prevarrow .07 .5 80 40
nextarrow .88 .5 80 40
buyCar_gui .3 .1 80 40
play_gui .7 .04 80 40
transperent_gui .5 .5 800 480
minipack .2 .7 80 40
superpack .4 .7 80 40
ultrapack .6 .7 80 40
hugepack .8 .7 80 40
noads .5 .45 80 40
like_free .3 .2 80 40
share_free .5 .2 80 40
download_free .7 .2 80 40
home_gui .9 .3 80 40
check_ok_like .3 .25 20 20
check_ok_share .5 .25 20 20
check_ok_download .7 .25 20 20
check_ok_p1 .2 .75 20 20
check_ok_p2 .4 .75 20 20
check_ok_p3 .6 .75 20 20
check_ok_p4 .8 .75 20 20
check_ok_p5 .5 .5 20 20";

    /// <summary>
    /// Stops when standard input ends and ReadLine gives null; with no input only Menu is built and
    /// no frame runs.
    /// </summary>
    public static void Main()
    {
        Start();
        string line;
        while ((line = Console.ReadLine()) != null)
            Command(line);
    }

    public static void Start()
    {
        // Must be set before LoadScene, which calls sceneBuilder with the scene name, both here
        // and for each LoadLevel that a frame carries out.
        Application.sceneBuilder = Build;
        Engine.LoadScene("Menu");
    }

    public static void Command(string line)
    {
        // Repeated spaces give no empty words, so "wait  2" still splits into two.
        string[] words = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
        float seconds;
        // A wait runs Round(seconds / 0.02) frames, so "wait 0.5" is 25, "wait 9" is 450 and a
        // negative time runs none; InvariantCulture reads the dot in any locale, and an unparsable
        // time falls through to "cannot read".
        if (words.Length == 2 && words[0] == "tap")
            Tap(words[1]);
        else if (words.Length == 2 && words[0] == "wait" && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out seconds))
            for (int frames = (int)Math.Round(seconds / Time.deltaTime); frames > 0; frames--)
                Engine.Frame();
        else if (words.Length == 1 && words[0] == "show")
            Show();
        else
            Console.WriteLine("cannot read: " + line);
    }

    static void Tap(string name)
    {
        // Searches the whole scene list rather than GameObject.Find, so an inactive object can
        // still be tapped; the first object of that name with a GUITexture is used.
        GUITexture gui = GameObject.scene.Where(o => o.name == name).Select(o => o.guiTexture).FirstOrDefault(g => g != null);
        if (gui == null)
        {
            Console.WriteLine("no GUITexture named " + name);
            return;
        }
        // Aims at the rectangle's centre: taptouch at (.5, .3) with an 80x40 inset gives (360,
        // 124, 80, 40) on 800x480, so the point is (400, 144).
        Rect rect = gui.GetScreenRect();
        Input.mousePosition = new Vector3(rect.x + rect.width / 2, rect.y + rect.height / 2, 0);
        Input.mouseDown = true;
        // Frame clears mouseDown when it ends, so only this one frame sees the press.
        Engine.Frame();
    }

    static void Show()
    {
        // activeInHierarchy also skips objects under an inactive parent.
        foreach (GameObject o in GameObject.scene.Where(o => o.activeInHierarchy))
            foreach (Component c in o.components)
            {
                GUIElement element = c as GUIElement;
                TextMesh mesh = c as TextMesh;
                // A GUIElement counts when enabled with alpha above zero, a TextMesh on alpha
                // alone; texts print as "name: text", textures as the bare name.
                if (element != null && element.enabled && element.color.a > 0 || mesh != null && mesh.color.a > 0)
                    Console.WriteLine(o.name + (c is GUIText ? ": " + ((GUIText)c).text : mesh != null ? ": " + mesh.text : ""));
            }
    }

    static void Build(string scene)
    {
        Console.WriteLine("scene " + scene);
        // Any other name builds nothing, and LoadScene has already emptied the scene, so no
        // behaviour runs after it.
        if (scene == "Menu")
            BuildMenu();
        else if (scene == "Loading")
            new GameObject("Loading").AddComponent<Loading>();
        else
            Console.WriteLine(scene + " is not part of this project: nothing more runs");
    }

    /// <summary>
    /// The constructor adds the object to GameObject.scene; for a GUITexture, x and y are screen
    /// fractions, which GetScreenRect scales by the screen size.
    /// </summary>
    static GameObject Place(string name, float x, float y, float z = 0, Transform parent = null)
    {
        GameObject o = new GameObject(name);
        o.transform.position = new Vector3(x, y, z);
        o.transform.parent = parent;
        return o;
    }

    static GUIText Text(string name, float x, float y, string text)
    {
        GUIText gui = Place(name, x, y).AddComponent<GUIText>();
        gui.text = text;
        return gui;
    }

    static void BuildMenu()
    {
        // The layout opens with a line break, so Skip(1) drops the empty first piece; each row is
        // a name and four numbers.
        foreach (string[] row in MenuLayout.Split('\n').Skip(1).Select(l => l.Split(' ')))
        {
            float[] n = row.Skip(1).Select(s => float.Parse(s, CultureInfo.InvariantCulture)).ToArray();
            // Centres the inset on the position: menubg's 800x480 at (.5, .5) gives (-400, -240,
            // 800, 480), which fills the screen from (0, 0).
            Place(row[0], n[0], n[1]).AddComponent<GUITexture>().pixelInset = new Rect(-n[2] / 2, -n[3] / 2, n[2], n[3]);
        }

        GameObject logo = Place("bribeviaLogo", 0, 0);
        BribeviaLoading loading = logo.AddComponent<BribeviaLoading>();
        // The logo's parts are its children, so deactivating bribeviaLogo hides them all.
        loading.timuzlogo = Place("timuzlogo", .5f, .6f, 0, logo.transform);
        loading.timuzlogo.AddComponent<GUITexture>().pixelInset = new Rect(-100, -50, 200, 100);
        loading.plystore = Place("plystore", .5f, .4f, 0, logo.transform);
        loading.plystore.AddComponent<GUITexture>().pixelInset = new Rect(-100, -50, 200, 100);
        loading.loadingTxt = Place("loadingTxt", .5f, .2f, 0, logo.transform).AddComponent<TextMesh>();

        GameObject camera = Place("Main Camera", 0, 2, -10);
        camera.AddComponent<Camera>();
        // Wiring fields after AddComponent is in time, since Engine.Frame, not AddComponent, sends
        // Awake and Start.
        HighwayMenu menu = camera.AddComponent<HighwayMenu>();
        menu.bribeviaLogo = logo;
        menu.menubg = GameObject.Find("menubg");
        menu.moregamesgui = GameObject.Find("moregamesgui");
        menu.taptouch = GameObject.Find("taptouch").guiTexture;
        menu.taptocontinue = Text("taptocontinue", .5f, .3f, "TAP TO CONTINUE");
        menu.AvailableMoney_txt = Text("AvailableMoney_txt", .45f, .9f, "");
        menu.carCost_txt = Text("carCost_txt", .5f, .1f, "");
        menu.cam1a = menu.CamRef = Place("cam1a", 0, 2, -10).transform;
        menu.cam2a = Place("cam2a", 5, 2, -10).transform;
        menu.cam3a = Place("cam3a", -5, 2, -10).transform;
        menu.cam4a = Place("cam4a", 0, 1, -6).transform;
        menu.cam5a = Place("cam5a", 0, 4, -8).transform;
        menu.cam6a = Place("cam6a", 6, 2, -6).transform;
        menu.dummypos1 = Place("dummypos1", -8, 0, 0).transform;
        menu.dummypos2 = Place("dummypos2", 8, 0, 0).transform;
        menu.dummypos3 = Place("dummypos3", 0, 0, 0).transform;
        menu.PoliceCars = Enumerable.Range(0, 7).Select(i => Place("PoliceCar" + i, 8, 0, 0)).ToArray();
        menu.SecondCamera = Place("SecondCamera", 0, 10, 0);
        menu.SecondCamera.AddComponent<Camera>();
        menu.singleShotSound = Place("singleShotSound", 0, 0);
        menu.singleShotSound.AddComponent<AudioSource>();
        // A clip is only a name, which PlayOneShot prints as "sound NAME".
        menu.CarSwap = new AudioClip { name = "CarSwap" };
        menu.sirenSingle = new AudioClip { name = "sirenSingle" };
        menu.carbuyorplay = new AudioClip { name = "carbuyorplay" };
    }
}
