/*
 * Runs the example host in-process under xUnit, one test at a time, since all share static state:
 * the scene list, timers, Time.time, PlayerPrefs and the scripts' static classes. Start readies
 * each run with a new temporary prefs file, the scripts' static fields restored from a snapshot,
 * empty GoogleIAB lists, HTTP sent through a proxy on local port 1, console output captured, and
 * Menu loaded. Each test then feeds commands to Program.Command and asserts on objects, prefs and
 * printed lines.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using Prime31;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test runs the example host's Menu scene, frames and taps, as `dotnet run` does.
public class MenuTests
{
    readonly StringWriter output = new StringWriter();

    // The scripts' static fields as they stand before any test.
    static readonly Dictionary<FieldInfo, object> initial = new[] { typeof(HighwayMenu), typeof(Loading) }
        .SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
        .Where(f => !f.IsLiteral).ToDictionary(f => f, f => Copy(f.GetValue(null)));

    /// <summary>
    /// Arrays are cloned, so a test writing into one cannot alter the snapshot; any other value is
    /// kept as the same reference.
    /// </summary>
    static object Copy(object value) { return value is Array ? ((Array)value).Clone() : value; }

    // Fresh PlayerPrefs holding the given "key\tvalue" lines, the scripts' static fields reset,
    // no more-games server, and the Menu scene loaded.
    void Start(params string[] prefs)
    {
        // A new empty temporary file keeps saved prefs from passing between tests; each given line
        // holds a key, a tab and a value.
        string file = Path.GetTempFileName();
        File.WriteAllLines(file, prefs);
        // Open also drops the cached dictionary, so the next read loads this file.
        PlayerPrefs.Open(file);
        // The snapshot is read on first use, before any test has run a frame, so this puts back
        // the values the fields start with.
        foreach (var field in initial)
            field.Key.SetValue(null, Copy(field.Value));
        GoogleIAB.approved.Clear();
        GoogleIAB.owned.Clear();
        // The tests expect port 1 to refuse, so downloads fail at once; the served-id test swaps
        // in a live proxy after this.
        HttpClient.DefaultProxy = new WebProxy("http://127.0.0.1:1");
        Console.SetOut(output);
        Program.Start();
    }

    static void Run(params string[] commands)
    {
        foreach (string command in commands)
            Program.Command(command);
    }

    // Past the title, on the car showroom.
    void Open(params string[] prefs)
    {
        Start(prefs);
        // 450 frames for the title, a tap, then 200 more frames.
        Run("wait 9", "tap taptouch", "wait 4");
    }

    string Show()
    {
        output.GetStringBuilder().Clear();
        Run("show");
        return output.ToString();
    }

    /// <summary>
    /// Find sees only active objects, so these helpers throw on an inactive or missing name.
    /// </summary>
    static GUITexture Gui(string name) { return GameObject.Find(name).guiTexture; }
    static GUIText Text(string name) { return GameObject.Find(name).GetComponent<GUIText>(); }
    static HighwayMenu Menu() { return GameObject.Find("Main Camera").GetComponent<HighwayMenu>(); }

    [Fact]
    public void SplashCyclesItsDotsTurnsAndSwapsTheLogos()
    {
        Start();
        TextMesh loading = GameObject.Find("loadingTxt").GetComponent<TextMesh>();
        // Checked at 1, 1.1, 1.6 and 2.1 seconds after loading, the text goes from one dot to two,
        // then three, then back to one.
        Run("wait 1");
        Assert.Equal("Loading.", loading.text);
        Assert.Equal(0, Gui("timuzlogo").color.a);
        Run("wait 0.1");
        Assert.Equal("Loading..", loading.text);
        Run("wait 0.5");
        Assert.Equal("Loading...", loading.text);
        Run("wait 0.5");
        Assert.Equal("Loading.", loading.text);
        Assert.Equal(0, Gui("plystore").color.a);
        // At 2.1 seconds, 105 frames, the logo's z angle must read -315.
        Assert.Equal(-3 * 105, GameObject.Find("bribeviaLogo").transform.rotation.eulerAngles.z);
        Run("wait 2");
        Assert.Equal(1, Gui("timuzlogo").color.a);
    }

    [Fact]
    public void MenuStartsFromSavedCoinsAndCarsThenShowsTheTitle()
    {
        // car3 is the only car saved as bought; CarsBuyed[..4] covers indices 0 to 3 and expects
        // car0 counted as well.
        Start("TotalCoins\t1234", "car3\ttrue");
        Run("wait 4.9");
        Assert.Equal("$1234", Text("AvailableMoney_txt").text);
        Assert.Equal(new[] { 1, 0, 0, 1 }, HighwayMenu.CarsBuyed[..4]);
        Assert.Equal(0, GameObject.Find("PoliceCar0").transform.position.x);
        Assert.Null(GameObject.Find("PoliceCar1"));
        Assert.Null(GameObject.Find("menubg"));
        // 3.92 more seconds, 196 frames and 8.82 in total, must bring in the backdrop and remove
        // the logo; 40 frames later the prompt must be nearly opaque.
        Run("wait 3.92");
        Assert.NotNull(GameObject.Find("menubg"));
        Assert.Null(GameObject.Find("bribeviaLogo"));
        Assert.True(Text("taptocontinue").color.a < .1f);
        Run("wait 0.8");
        Assert.True(Text("taptocontinue").color.a > .9f);

        Start();
        // Set after the reload but before any frame, so the menu's scripts see it from their first
        // frame.
        HighwayMenu.callstore = true;
        Run("wait 4");
        Assert.Null(GameObject.Find("bribeviaLogo"));
        Assert.Equal("UpgradePage", Menu().pageIs);
        Assert.Equal(1, Gui("buycoins_gui").color.a);
        Assert.Same(GameObject.Find("cam4a").transform, Menu().CamRef);
    }

    [Fact]
    public void TapToContinueOpensTheShowroom()
    {
        Open();
        string shown = Show();
        Assert.Contains("play_gui", shown);
        Assert.Contains("AvailableMoney_txt: $0", shown);
        Assert.DoesNotContain("taptocontinue", shown);
        Assert.DoesNotContain("menubg", shown);
        Assert.True(GameObject.Find("Main Camera").transform.position.z > -6.5f);
    }

    [Fact]
    public void ArrowsSwapTheCarAndShowItsPriceOrPlay()
    {
        // Each wait 3 gives 150 frames between taps.
        Open("car2\ttrue");
        Run("tap prevarrow", "wait 3");
        Assert.Equal(1, HighwayMenu.PoliceCarNumber);
        Assert.NotNull(GameObject.Find("PoliceCar1"));
        Assert.Equal("$50000", Text("carCost_txt").text);
        Assert.True(Gui("buyCar_gui").enabled && Text("carCost_txt").enabled);
        Assert.False(Gui("play_gui").enabled);
        // Only car2 is saved as bought, and this second prevarrow must show play instead of a
        // price.
        Run("tap prevarrow", "wait 3");
        Assert.True(Gui("play_gui").enabled);
        Assert.False(Gui("buyCar_gui").enabled || Text("carCost_txt").enabled);
        Run("tap nextarrow", "wait 3");
        Assert.Equal(1, HighwayMenu.PoliceCarNumber);
        Assert.True(Gui("buyCar_gui").enabled);
    }

    [Fact]
    public void BuyingTakesThePriceWhenTheCoinsAreEnough()
    {
        Open("TotalCoins\t60000");
        // Car 1's price is 50000, so 60000 leaves 10000, saved and shown within the tap's frame
        // since no wait follows.
        Run("tap prevarrow", "wait 3", "tap buyCar_gui");
        Assert.Equal("$10000", Text("AvailableMoney_txt").text);
        Assert.Equal(10000, PlayerPrefs.GetInt(gameEnum.TotalCoins));
        Assert.Equal("true", PlayerPrefs.GetString(gameEnum.car1));
        Assert.True(Gui("play_gui").enabled);
        Assert.False(Gui("buyCar_gui").enabled);

        // The next car must fail with 10000 coins: nothing is taken and car2 keeps no pref, which
        // GetString reports as "".
        Run("wait 1", "tap prevarrow", "wait 3", "tap buyCar_gui");
        Assert.Equal("$10000", Text("AvailableMoney_txt").text);
        Assert.Equal(10000, PlayerPrefs.GetInt(gameEnum.TotalCoins));
        Assert.Equal("", PlayerPrefs.GetString(gameEnum.car2));
        Assert.True(Gui("buyCar_gui").enabled);
        Assert.False(Gui("play_gui").enabled);
    }

    [Fact]
    public void PlayLoadsTheGameThroughTheLoadingScene()
    {
        Open();
        // levelName must still be the reset null after 20 frames and read MainGame after 30.
        Run("tap play_gui", "wait 0.4");
        Assert.Null(Loading.levelName);
        Run("wait 0.2");
        Assert.Equal("MainGame", Loading.levelName);
        // Build printed both names in turn: the Loading scene's Start called LoadLevel, and the
        // end of that frame loaded MainGame.
        Assert.Contains("scene Loading\nscene MainGame\n", output.ToString());
    }

    [Fact]
    public void SettingsAndUpgradeButtonsSwitchPages()
    {
        Open();
        Run("tap settings_btn", "wait 3");
        Assert.Equal("SettingsPage", Menu().pageIs);
        Assert.Equal(1, Gui("moregamesgui").color.a);
        Assert.Equal(1, Gui("soundGui").color.a);
        Run("tap upgrade_btn", "wait 3");
        Assert.Equal("UpgradePage", Menu().pageIs);
        Assert.Equal(0, Gui("moregamesgui").color.a);
        Assert.Same(GameObject.Find("cam4a").transform, Menu().CamRef);
    }

    [Fact]
    public void MoreGamesAsksTheAdsManager()
    {
        Open();
        Run("tap settings_btn", "wait 3", "tap moregamesgui");
        Assert.Contains("ads: show more games", output.ToString());
    }

    [Fact]
    public void StoreOpensWithItsPacksAndHomeClosesIt()
    {
        Open("miniPack\ttrue");
        Run("tap buycoins_gui", "wait 3");
        // miniPack is saved as bought, so only the first pack's check mark is on.
        Assert.Equal(1, Gui("superpack").color.a);
        Assert.True(Gui("check_ok_p1").enabled);
        Assert.False(Gui("check_ok_p2").enabled);
        Run("tap superpack", "wait 1");
        Assert.Contains("80kcash not bought (unpaid)", output.ToString());
        Assert.Equal("$0", Text("AvailableMoney_txt").text);
        Run("tap home_gui", "wait 1");
        Assert.Equal(0, Gui("superpack").color.a);
        Assert.False(Gui("check_ok_p1").enabled);
        Assert.Equal("UpgradePage", Menu().pageIs);
    }

    [Fact]
    public void ReportedPurchasesAddTheirCoinsAndHideThePack()
    {
        Open("TotalCoins\t500");
        // Only 40kcash and noads are approved, so the superpack tap, which asks for 80kcash, buys
        // nothing, and minipack's 40kcash gives 500 + 40000 = 40500.
        GoogleIAB.approved.AddRange(new[] { "com.integer.highwaycops.40kcash", "com.integer.highwaycops.noads" });
        // purchaseProduct reports success within the tap's own frame, so no wait is needed before
        // the checks.
        Run("tap buycoins_gui", "wait 3", "tap superpack", "tap minipack");
        Assert.Equal(40500, PlayerPrefs.GetInt(gameEnum.TotalCoins));
        Assert.Equal("$40500", Text("AvailableMoney_txt").text);
        Assert.Equal("true", PlayerPrefs.GetString(gameEnum.miniPack));
        Assert.Equal("", PlayerPrefs.GetString(gameEnum.boosterPack));
        Assert.Null(GameObject.Find("minipack"));
        Assert.True(Gui("check_ok_p1").enabled);
        Assert.NotNull(GameObject.Find("superpack"));
        Run("tap noads");
        Assert.Equal("true", PlayerPrefs.GetString("NoAds"));
        Assert.Null(GameObject.Find("noads"));
    }

    [Fact]
    public void OwnedPacksAreRestoredAtStart()
    {
        Start();
        // Filled after the reload but before any frame, so an inventory query from the first
        // frames already finds these owned.
        GoogleIAB.owned.AddRange(new[] { "com.integer.highwaycops.80kcash", "com.integer.highwaycops.noads" });
        Run("wait 0.1");
        Assert.Equal(80000, PlayerPrefs.GetInt(gameEnum.TotalCoins));
        Assert.Equal("$80000", Text("AvailableMoney_txt").text);
        Assert.Equal("true", PlayerPrefs.GetString(gameEnum.boosterPack));
        Assert.Equal("true", PlayerPrefs.GetString("NoAds"));
        Assert.Null(GameObject.Find("superpack"));
        Assert.NotNull(GameObject.Find("minipack"));
    }

    [Fact]
    public void FreeCoinsPayEachRewardOnce()
    {
        Open();
        Run("tap freecoins_gui", "wait 3", "tap like_free", "wait 4.9");
        Assert.Contains("OpenURL https://www.facebook.com/examplegames", output.ToString());
        Assert.Equal("$0", Text("AvailableMoney_txt").text);
        Run("tap share_free", "tap download_free", "wait 3");
        // Three seconds after the share and download taps, 3500 is saved; 2.1 seconds later, 4500
        // is both saved and shown.
        Assert.Equal(3500, PlayerPrefs.GetInt(gameEnum.TotalCoins));
        Run("wait 2.1");
        Assert.Equal("$4500", Text("AvailableMoney_txt").text);
        Assert.Equal(4500, PlayerPrefs.GetInt(gameEnum.TotalCoins));
        foreach (string key in new[] { gameEnum.likedFree, gameEnum.SharedFree, gameEnum.DownloadedFree })
            Assert.Equal("true", PlayerPrefs.GetString(key));
        Assert.True(Gui("check_ok_like").enabled && Gui("check_ok_share").enabled && Gui("check_ok_download").enabled);
        // Second taps after every key is true must add nothing, even after 6 seconds.
        Run("tap like_free", "tap share_free", "tap download_free", "wait 6");
        Assert.Equal(4500, PlayerPrefs.GetInt(gameEnum.TotalCoins));
    }

    [Fact]
    public void WithNoServerTheDefaultGameIdIsDownloaded()
    {
        Open();
        Assert.Contains("devlog error getting dggame data: Connection refused", output.ToString());
        Run("tap freecoins_gui", "wait 3", "tap download_free");
        Assert.Contains("OpenURL market://details?id=com.integer.highwaycops\n", output.ToString());
    }

    [Fact]
    public void TheServedGameIdReachesTheDownloadAddress()
    {
        TcpListener free = new TcpListener(IPAddress.Loopback, 0);
        free.Start();
        int port = ((IPEndPoint)free.LocalEndpoint).Port;
        free.Stop();
        string server = Path.Combine(AppContext.BaseDirectory, "../../../../stubs/moregames.py");
        using (Process moregames = Process.Start("python3", new[] { server, "com.example.served", port.ToString() }))
        {
            // Polls every 50 ms, up to 100 tries or about five seconds, until the server accepts a
            // connection.
            for (int tries = 0; !Listening(port) && tries < 100; tries++)
                Thread.Sleep(50);
            Start();
            // Must follow Start, which installs the refusing proxy; no frame has run yet, so any
            // WWW the scripts create goes through this server.
            HttpClient.DefaultProxy = new WebProxy("http://127.0.0.1:" + port);
            Run("wait 9", "tap taptouch", "wait 4", "tap freecoins_gui", "wait 3", "tap download_free");
            moregames.Kill();
        }
        Assert.Contains("OpenURL market://details?id=com.example.served\n", output.ToString());
    }

    static bool Listening(int port)
    {
        try { new TcpClient("127.0.0.1", port).Dispose(); return true; }
        catch (SocketException) { return false; }
    }

    [Fact]
    public void MenuAsksForTheMenuAd()
    {
        Start();
        // Five frames are enough for the MENU ad request to be printed.
        Run("wait 0.1");
        Assert.Contains("ads: show the MENU ad", output.ToString());
    }
}
