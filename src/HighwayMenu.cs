/*
 * Runs the main menu scene. Each frame the camera eases toward the Transform in CamRef, while a
 * logo and title sequence, or a direct jump to the upgrade page when callstore is set, decides
 * what appears first. A single mouse-down block in Update hit-tests the GUITextures. It switches
 * between the upgrade page, the settings page, the coin store panel and the free-coins panel, buys
 * cars, and starts the game. The coin balance lives in the static HighWayTotalCoins and is written
 * to PlayerPrefs after every change. GoogleIAB results arrive through the two handlers registered
 * in OnEnable, which credit coins and hide bought packs. The string pageIs is the shared state,
 * and the coroutines enablebuttons, sendtominscreen and removeclick reopen input after fixed
 * delays.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Prime31;

public class HighwayMenu : MonoBehaviour {
    bool Showtitlee = false;
    public GameObject menubg;
    public GameObject bribeviaLogo;
    /// <summary>
    /// Target that Update lerps and slerps this camera toward; the shown code assigns cam4a for the
    /// upgrade page and cam6a for the settings page.
    /// </summary>
    public Transform CamRef;
    public GUIText taptocontinue;
    public GUITexture taptouch;
    public GUIText AvailableMoney_txt, carCost_txt;
    public Transform cam1a, cam2a, cam3a, cam4a, cam5a, cam6a;
    bool removetitle;
    /// <summary>
    /// Filled by name in Start through GUIUtils.FindAndFit; the code that follows dereferences them
    /// with no checks, so each named object has to exist in the scene.
    /// </summary>
    GUITexture upgrade_btn, settings_btn, availablemoney_gui, costbox_gui, costboxlock_gui, prevarrow, nextarrow, buyCar_gui, play_gui, timuzsetting_gui, soundGui;
    public GameObject moregamesgui;
    GUITexture freecoins_gui, buycoins_gui;

    public GameObject SecondCamera;
    /// <summary>
    /// Set on an arrow click; Update tweens both each frame while pageIs is "ClickedNext" or
    /// "ClickedPrev".
    /// </summary>
    GameObject outgoingCar, incomingCar;
    /// <summary>
    /// dummypos3 is the display spot for the selected car; an outgoing car goes to dummypos1 on
    /// next and to dummypos2 on previous.
    /// </summary>
    public Transform dummypos1, dummypos2, dummypos3;
    public GameObject[] PoliceCars;
    /// <summary>
    /// Static, so the selection survives the reload into and out of the game scene; it indexes
    /// PoliceCars, CarPrices and CarsBuyed together.
    /// </summary>
    public static int PoliceCarNumber = 0;
    public static bool runnRotation = false;
    public string pageIs = "UpgradePage";
    /// <summary>
    /// Per-second factors for the camera easing in Update.
    /// </summary>
    float SpeedPos = 1.0f, SpeedRot = 1.0f;
    /// <summary>
    /// Debounces the settings and upgrade buttons: a click clears it and enablebuttons sets it
    /// again 0.8 seconds later.
    /// </summary>
    bool clickNow = true;
    public static int RewardAmount;
    /// <summary>
    /// Indexed by PoliceCarNumber; the next arrow stops at index 6, the last entry, and entry 0
    /// costs nothing.
    /// </summary>
    public static int[] CarPrices = { 0, 50000, 100000, 150000, 205000, 250000, 350000 };
    /// <summary>
    /// 1 marks an owned car, and entry 0 starts owned. Start only ever sets entries to 1 from
    /// PlayerPrefs, and the array is static, so ownership also persists across scene reloads within
    /// a session.
    /// </summary>
    public static int[] CarsBuyed = new int[] { 1, 0, 0, 0, 0, 0, 0, 0, 0, 0 };

    public static int[] RewardsToEarn = new int[5] { 5000, 10000, 5000, 15000, 5000 };
    public static float TotalCoins = 0f;
    public static int KilledTheifs = 0;
    public AudioClip CarSwap, sirenSingle, carbuyorplay;
    public GameObject singleShotSound;
    /// <summary>
    /// Static handle to the live menu, assigned in Start.
    /// </summary>
    public static HighwayMenu mee;
    /// <summary>
    /// Balance shown in AvailableMoney_txt; it is a float but every save casts it to int.
    /// </summary>
    public static float HighWayTotalCoins = 0;
    /// <summary>
    /// When true at Start, the title sequence is skipped and the upgrade page and store buttons
    /// fade straight in; it also blocks the tap-to-continue check in Update.
    /// </summary>
    public static bool callstore = false;
    public static int showads = 0;

    //  GUI stuff added
    GUITexture transperent_gui, like_free, share_free, download_free, home_gui;
    public static GUITexture minipack;
    GUITexture superpack, ultrapack, hugepack, noads;
    GUITexture check_ok_like, check_ok_share, check_ok_download;
    GUITexture check_ok_p1, check_ok_p2, check_ok_p3, check_ok_p4, check_ok_p5;

    /// <summary>
    /// Inminiscreen is true while the store or free-coins panel is open and blocks the main page
    /// buttons. Inbuycoinss and Infreecoinss pick which panel's buttons respond.
    /// </summary>
    bool onTimeclick = false, Inbuycoinss = false, Infreecoinss = false, upgrade = false,Inminiscreen=false;
    /// <summary>
    /// Package id used by the download reward; getMoreGamesPhpData overwrites it with the server
    /// response.
    /// </summary>
    string gameID = "com.integer.highwaycops";
    public GameObject adfreeBtn;
    /// <summary>
    /// Coroutine that fetches a package id; on success the whole response text replaces gameID
    /// as-is, and on any error the default stays.
    /// </summary>
    IEnumerator getMoreGamesPhpData()
    {
        print("devlog Loading Data from php");
        WWW downloader = new WWW("http://games.example/apps/moregames/dg.php");
        // Suspends until the request finishes, so downloader.error and downloader.text are final
        // on the next line.
        yield return downloader;
        if (downloader.error == null)
        {
            print("devlog Data free cash downlo=" + downloader.text);
            gameID = downloader.text;
        }
        else
        {
            print("devlog error getting dggame data: " + downloader.error + downloader.text);
        }

    }

    /// <summary>
    /// The order matters here: the GUITextures must be looked up before the fades and resets that
    /// use them, and both resets must run before either page is shown.
    /// </summary>
    void Start()
    {

        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        menubg.SetActive(false);
        // Clears a static flag on carControlls that may still be set from a previous round.
        carControlls.TheifDied = false;

        mee = this;
        runnRotation = false;
        // Places the label relative to screen size. At 1280x720 the x offset is 1280/6.5 ≈ 196.9,
        // while the y offset is int division, 720/130 = 5.
        taptocontinue.pixelOffset = new Vector2(Screen.width / 6.5f, Screen.height / 130);
        // Integer division: at 1280 wide the font size is 1280/35 = 36.
        taptocontinue.fontSize = Screen.width / 35;
        // PlayerPrefs.GetInt returns 0 when the key has never been written, so a fresh install
        // starts at $0.
        HighWayTotalCoins = PlayerPrefs.GetInt(gameEnum.TotalCoins);

        AvailableMoney_txt.text = "$" + HighWayTotalCoins;
        AvailableMoney_txt.fontSize = Screen.width / 45;
        carCost_txt.fontSize = Screen.width / 35;

        // Restores ownership from the per-car keys; only the exact string "true" counts, and an
        // entry is never reset to 0 here.
        if (PlayerPrefs.GetString(gameEnum.car0) == "true")
            CarsBuyed[0] = 1;
        if (PlayerPrefs.GetString(gameEnum.car1) == "true")
            CarsBuyed[1] = 1;
        if (PlayerPrefs.GetString(gameEnum.car2) == "true")
            CarsBuyed[2] = 1;
        if (PlayerPrefs.GetString(gameEnum.car3) == "true")
            CarsBuyed[3] = 1;
        if (PlayerPrefs.GetString(gameEnum.car4) == "true")
            CarsBuyed[4] = 1;
        if (PlayerPrefs.GetString(gameEnum.car5) == "true")
            CarsBuyed[5] = 1;
        if (PlayerPrefs.GetString(gameEnum.car6) == "true")
            CarsBuyed[6] = 1;
        if (PlayerPrefs.GetString(gameEnum.car7) == "true")
            CarsBuyed[7] = 1;
        if (PlayerPrefs.GetString(gameEnum.car8) == "true")
            CarsBuyed[8] = 1;
        



        // Deactivating every car and then activating only the selected one ensures a single car
        // sits at the display spot when the scene opens.
        foreach (GameObject car in PoliceCars)
        {
            car.SetActive(false);
        }
        PoliceCars[PoliceCarNumber].SetActive(true);
        PoliceCars[PoliceCarNumber].transform.position = dummypos3.position;


        removetitle = false;
        // A zero-time fade hides the label at once; Showtitle later brings it back.
        iTween.FadeTo(taptocontinue.gameObject, iTween.Hash("alpha", 0, "time", 0));
        bribeviaLogo.SetActive(true);

        upgrade_btn = GUIUtils.FindAndFit("upgrade_btn");
        settings_btn = GUIUtils.FindAndFit("settings_btn");
        availablemoney_gui = GUIUtils.FindAndFit("availablemoney_gui");
        costbox_gui = GUIUtils.FindAndFit("costbox_gui");
        costboxlock_gui = GUIUtils.FindAndFit("costboxlock");

        // nextarrow is bound to the object named "prevarrow" and prevarrow to "nextarrow"; the x
        // targets used in ShowupgradePageButtons, .07 and .88, are written against this binding.
        nextarrow = GUIUtils.FindAndFit("prevarrow");
        prevarrow = GUIUtils.FindAndFit("nextarrow");
        buyCar_gui = GUIUtils.FindAndFit("buyCar_gui");
        play_gui = GUIUtils.FindAndFit("play_gui");

        //  gui added
        freecoins_gui = GUIUtils.FindAndFit("freecoins_gui");
        buycoins_gui = GUIUtils.FindAndFit("buycoins_gui");
        transperent_gui = GUIUtils.FindAndFit("transperent_gui");
        like_free = GUIUtils.FindAndFit("like_free");
        share_free = GUIUtils.FindAndFit("share_free");
        download_free = GUIUtils.FindAndFit("download_free");
        home_gui = GUIUtils.FindAndFit("home_gui");
        minipack = GUIUtils.FindAndFit("minipack");
        superpack = GUIUtils.FindAndFit("superpack");
        ultrapack = GUIUtils.FindAndFit("ultrapack");
        hugepack = GUIUtils.FindAndFit("hugepack");
        noads = GUIUtils.FindAndFit("noads");
        timuzsetting_gui = GUIUtils.FindAndFit("timuzsetting_gui");
        soundGui = GUIUtils.FindAndFit("soundGui");

        check_ok_like = GUIUtils.FindAndFit("check_ok_like");
        check_ok_share = GUIUtils.FindAndFit("check_ok_share");
        check_ok_download = GUIUtils.FindAndFit("check_ok_download");
        check_ok_p1 = GUIUtils.FindAndFit("check_ok_p1");
        check_ok_p2 = GUIUtils.FindAndFit("check_ok_p2");
        check_ok_p3 = GUIUtils.FindAndFit("check_ok_p3");
        check_ok_p4 = GUIUtils.FindAndFit("check_ok_p4");
        check_ok_p5 = GUIUtils.FindAndFit("check_ok_p5");
        // Check marks start hidden and are enabled only while a panel is open and its PlayerPrefs
        // flag is "true".
        check_ok_like.enabled = false;
        check_ok_share.enabled = false;
        check_ok_download.enabled = false;
        check_ok_p1.enabled = false;
        check_ok_p2.enabled = false;
        check_ok_p3.enabled = false;
        check_ok_p4.enabled = false;
        check_ok_p5.enabled = false;





        // Everything starts fully transparent. The store, free-coins and home clicks require alpha
        // to be exactly 1, so they stay inert until their fade-in has finished.
        iTween.FadeTo(upgrade_btn.gameObject, iTween.Hash("alpha", 0, "time", 0));
        iTween.FadeTo(settings_btn.gameObject, iTween.Hash("alpha", 0, "time", 0));
        iTween.FadeTo(availablemoney_gui.gameObject, iTween.Hash("alpha", 0, "time", 0));
        iTween.FadeTo(AvailableMoney_txt.gameObject, iTween.Hash("alpha", 0, "time", 0));
        iTween.FadeTo(freecoins_gui.gameObject, iTween.Hash("alpha", 0, "time", 0));
        iTween.FadeTo(buycoins_gui.gameObject, iTween.Hash("alpha", 0, "time", 0));
        iTween.FadeTo(transperent_gui.gameObject, iTween.Hash("alpha", 0, "time", 0));
        iTween.FadeTo(like_free.gameObject, iTween.Hash("alpha", 0, "time", 0));
        iTween.FadeTo(share_free.gameObject, iTween.Hash("alpha", 0, "time", 0));
        iTween.FadeTo(download_free.gameObject, iTween.Hash("alpha", 0, "time", 0));
        iTween.FadeTo(home_gui.gameObject, iTween.Hash("alpha", 0, "time", 0));
        iTween.FadeTo(minipack.gameObject, iTween.Hash("alpha", 0, "time", 0));
        iTween.FadeTo(superpack.gameObject, iTween.Hash("alpha", 0, "time", 0));
        iTween.FadeTo(ultrapack.gameObject, iTween.Hash("alpha", 0, "time", 0));
        iTween.FadeTo(hugepack.gameObject, iTween.Hash("alpha", 0, "time", 0));
        iTween.FadeTo(noads.gameObject, iTween.Hash("alpha", 0, "time", 0));

        // Puts the upgrade widgets off screen and fades out the settings widgets, so either page
        // can then slide or fade in from a known state.
        upgradePageButtonsReset();
        settingPageButtonsReset();

        // Coming back with callstore set skips the logo and title and lands on the upgrade page.
        if (callstore)
        {
            CamRef = cam4a;
            bribeviaLogo.SetActive(false);

            iTween.FadeTo(taptocontinue.gameObject, iTween.Hash("alpha", 0, "time", .5f));
            bribeviaLogo.SetActive(false);
            iTween.FadeTo(upgrade_btn.gameObject, iTween.Hash("alpha", 1, "time", 1.0f, "delay", .8f));
            iTween.FadeTo(settings_btn.gameObject, iTween.Hash("alpha", 1, "time", 2, "delay", 1.5f));
            iTween.FadeTo(availablemoney_gui.gameObject, iTween.Hash("alpha", 1, "time", 1, "delay", 2));
            iTween.FadeTo(AvailableMoney_txt.gameObject, iTween.Hash("alpha", 1, "time", 1, "delay", 2.5f));
            singleShotSound.GetComponent<AudioSource>().clip = sirenSingle;
            singleShotSound.GetComponent<AudioSource>().PlayOneShot(sirenSingle);
            singleShotSound.GetComponent<AudioSource>().volume = 0.4f;
            // Blocks the page buttons while the staggered fades run; enablebuttons unblocks them
            // after 0.8 seconds.
            clickNow = false;
            StartCoroutine("enablebuttons");


            iTween.FadeTo(freecoins_gui.gameObject, iTween.Hash("alpha", 1, "time", 1, "delay", 2.5f));
            iTween.FadeTo(buycoins_gui.gameObject, iTween.Hash("alpha", 1, "time", 1, "delay", 2.5f));

            settingPageButtonsReset();

            ShowupgradePageButtons();


            CamRef = cam4a;

        }

        else
            StartCoroutine("Showtitle");






        onTimeclick = false;



        // Starts the package-id download, requests the menu ad, and asks the billing library for
        // owned items; the results arrive later in queryInventorySucceededEvent.
        StartCoroutine("getMoreGamesPhpData");
        PromiseAdsManager.Instance.ShowAd(GameState.MENU);
        GoogleIAB.queryInventory(new string[] { "com.integer.highwaycops.noads", "com.integer.highwaycops.40kcash", "com.integer.highwaycops.80kcash", "com.integer.highwaycops.300kcash", "com.integer.highwaycops.650kcash" });

    }

    /// <summary>
    /// Subscribes to the billing events; OnDisable removes the same handlers so a disabled or
    /// destroyed menu is no longer called.
    /// </summary>
    void OnEnable()
    {
        GoogleIABManager.purchaseSucceededEvent += purchaseSucceededEvent;
        GoogleIABManager.queryInventorySucceededEvent += queryInventorySucceededEvent;
    }

    void OnDisable()
    {
        GoogleIABManager.purchaseSucceededEvent -= purchaseSucceededEvent;
        GoogleIABManager.queryInventorySucceededEvent -= queryInventorySucceededEvent;
    }

    /// <summary>
    /// Runs after a successful purchase. It matches the product id to add the pack's coins, saves
    /// the balance, sets the pack's flag key, shows its check mark and hides its button. The no-ads
    /// product only sets the "NoAds" key.
    /// </summary>
    void purchaseSucceededEvent(GooglePurchase purchase)
    {
        onTimeclick = false;
        if (purchase.productId == "com.integer.highwaycops.noads")
        {
            Debug.Log("called no adds");

            PlayerPrefs.SetString("NoAds", "true");
            check_ok_p5.enabled = true;
            noads.gameObject.SetActive(false);
        }

        if (purchase.productId == "com.integer.highwaycops.40kcash")
        {
            HighWayTotalCoins += 40000;
            // The balance is saved, flushed and read back, so the in-memory value becomes the
            // truncated int. For example, 10000 plus 40000 becomes 50000.
            PlayerPrefs.SetInt(gameEnum.TotalCoins, (int)HighWayTotalCoins);
            PlayerPrefs.Save();
            HighWayTotalCoins = PlayerPrefs.GetInt(gameEnum.TotalCoins);
            PlayerPrefs.SetString(gameEnum.miniPack, "true");
            check_ok_p1.enabled = true;
            minipack.gameObject.SetActive(false);
        }
        if (purchase.productId == "com.integer.highwaycops.80kcash")
        {
            HighWayTotalCoins += 80000;
            PlayerPrefs.SetInt(gameEnum.TotalCoins, (int)HighWayTotalCoins);
            PlayerPrefs.Save();
            HighWayTotalCoins = PlayerPrefs.GetInt(gameEnum.TotalCoins);

            PlayerPrefs.SetString(gameEnum.boosterPack, "true");
            check_ok_p2.enabled = true;
            superpack.gameObject.SetActive(false);

        }
        if (purchase.productId == "com.integer.highwaycops.300kcash")
        {
            HighWayTotalCoins += 300000;
            PlayerPrefs.SetInt(gameEnum.TotalCoins, (int)HighWayTotalCoins);
            PlayerPrefs.Save();
            HighWayTotalCoins = PlayerPrefs.GetInt(gameEnum.TotalCoins);

            PlayerPrefs.SetString(gameEnum.proPack, "true");
            check_ok_p3.enabled = true;
            ultrapack.gameObject.SetActive(false);

        }
        if (purchase.productId == "com.integer.highwaycops.650kcash")
        {
            HighWayTotalCoins += 650000;
            PlayerPrefs.SetInt(gameEnum.TotalCoins, (int)HighWayTotalCoins);
            PlayerPrefs.Save();
            HighWayTotalCoins = PlayerPrefs.GetInt(gameEnum.TotalCoins);

            PlayerPrefs.SetString(gameEnum.superPack, "true");
            check_ok_p4.enabled = true;
            hugepack.gameObject.SetActive(false);

        }
        // Hides every pack already flagged, then refreshes the balance label to match.
        checkLocks();
        AvailableMoney_txt.text = "$" + HighWayTotalCoins;
    }

    /// <summary>
    /// Hides each pack button whose PlayerPrefs flag is "true"; the no-ads button is not handled
    /// here.
    /// </summary>
    void checkLocks()
    {
        if (PlayerPrefs.GetString(gameEnum.miniPack) == "true")
        {
            minipack.gameObject.SetActive(false);

        }
        if (PlayerPrefs.GetString(gameEnum.boosterPack) == "true")
        {
            superpack.gameObject.SetActive(false);

        }
        if (PlayerPrefs.GetString(gameEnum.proPack) == "true")
        {
            ultrapack.gameObject.SetActive(false);

        }
        if (PlayerPrefs.GetString(gameEnum.superPack) == "true")
        {
            hugepack.gameObject.SetActive(false);

        }

    }


    /// <summary>
    /// Runs after the inventory query from Start. For each returned purchase it applies the same
    /// coin amounts and flags as purchaseSucceededEvent, without touching check marks, then hides
    /// flagged packs and updates the label.
    /// </summary>
    void queryInventorySucceededEvent(List<GooglePurchase> purchases, List<GoogleSkuInfo> skus)
    {
        Debug.Log(string.Format("queryInventorySucceededEvent. total purchases: {0}, total skus: {1}", purchases.Count, skus.Count));
        Prime31.Utils.logObject(purchases);
        Prime31.Utils.logObject(skus);

        foreach (GooglePurchase p in purchases)
        {
            if (p.productId == "com.integer.highwaycops.noads")
            {
                PlayerPrefs.SetString("NoAds", "true");
                noads.gameObject.SetActive(false);
            }

            if (p.productId == "com.integer.highwaycops.40kcash")
            {
                HighWayTotalCoins += 40000;
                PlayerPrefs.SetInt(gameEnum.TotalCoins, (int)HighWayTotalCoins);
                PlayerPrefs.Save();
                HighWayTotalCoins = PlayerPrefs.GetInt(gameEnum.TotalCoins);
                PlayerPrefs.SetString(gameEnum.miniPack, "true");
                minipack.gameObject.SetActive(false);
            }
            if (p.productId == "com.integer.highwaycops.80kcash")
            {
                HighWayTotalCoins += 80000;
                PlayerPrefs.SetInt(gameEnum.TotalCoins, (int)HighWayTotalCoins);
                PlayerPrefs.Save();
                HighWayTotalCoins = PlayerPrefs.GetInt(gameEnum.TotalCoins);

                PlayerPrefs.SetString(gameEnum.boosterPack, "true");
                superpack.gameObject.SetActive(false);
            }
            if (p.productId == "com.integer.highwaycops.300kcash")
            {
                HighWayTotalCoins += 300000;
                PlayerPrefs.SetInt(gameEnum.TotalCoins, (int)HighWayTotalCoins);
                PlayerPrefs.Save();
                HighWayTotalCoins = PlayerPrefs.GetInt(gameEnum.TotalCoins);

                PlayerPrefs.SetString(gameEnum.proPack, "true");
                ultrapack.gameObject.SetActive(false);
            }
            if (p.productId == "com.integer.highwaycops.650kcash")
            {
                HighWayTotalCoins += 650000;
                PlayerPrefs.SetInt(gameEnum.TotalCoins, (int)HighWayTotalCoins);
                PlayerPrefs.Save();
                HighWayTotalCoins = PlayerPrefs.GetInt(gameEnum.TotalCoins);

                PlayerPrefs.SetString(gameEnum.superPack, "true");
                hugepack.gameObject.SetActive(false);
            }



        }
        checkLocks();
        AvailableMoney_txt.text = "$" + HighWayTotalCoins;
    }


    /// <summary>
    /// Snaps the upgrade widgets off screen with zero-time tweens. GUITexture positions are
    /// viewport fractions, so y -1 and x ±2 lie outside the 0–1 visible range.
    /// </summary>
    void upgradePageButtonsReset()
    {
        iTween.FadeTo(carCost_txt.gameObject, iTween.Hash("alpha", 0, "time", 0));
        iTween.MoveTo(costbox_gui.gameObject, iTween.Hash("y", -1, "time", 0));
        iTween.MoveTo(costboxlock_gui.gameObject, iTween.Hash("y", -1, "time", 0));
        iTween.MoveTo(nextarrow.gameObject, iTween.Hash("x", -2, "time", 0));
        iTween.MoveTo(prevarrow.gameObject, iTween.Hash("x", 2, "time", 0));
        iTween.MoveTo(buyCar_gui.gameObject, iTween.Hash("y", -1, "time", 0));
        iTween.MoveTo(play_gui.gameObject, iTween.Hash("y", -1, "time", 0));


    }

    /// <summary>
    /// Zero-time fades that hide the settings page widgets.
    /// </summary>
    void settingPageButtonsReset()
    {

        iTween.FadeTo(timuzsetting_gui.gameObject, iTween.Hash("alpha", 0, "time", 0));
        iTween.FadeTo(soundGui.gameObject, iTween.Hash("alpha", 0, "time", 0));
        iTween.FadeTo(moregamesgui, iTween.Hash("alpha", 0, "time", 0));


    }

    // Update is called once per frame

    void Update()
    {
        // Each frame moves a fraction deltaTime*SpeedPos of the remaining distance. At 60 fps with
        // SpeedPos 1 that is about 1.7% per frame, an exponential approach that slows near the
        // target.
        transform.position = Vector3.Lerp(transform.position, CamRef.position, Time.deltaTime * SpeedPos);
        transform.rotation = Quaternion.Slerp(transform.rotation, CamRef.rotation, Time.deltaTime * SpeedRot);


        // When returning from the game with car 0 selected, the buy widgets are hidden each frame
        // so only play is offered.
        if(!camfollow.AssigingTask && camfollow.comingfrmgame && PoliceCarNumber == 0)
        {
            costbox_gui.enabled = false;
            costboxlock_gui.enabled = false;
            carCost_txt.enabled = false;
            buyCar_gui.enabled = false;
            

        }



        // Every hit test below runs in order on the same mouse-down, so one click can trigger
        // several handlers wherever their rectangles and flags overlap.
        if (Input.GetMouseButtonDown(0))
        {


          



            // Accepted only after Showtitle sets removetitle, and not on the callstore path, which
            // has no title.
            if (removetitle && !callstore)
            {
                if (taptocontinue.gameObject.activeSelf)
                {
                    if (taptouch.GetScreenRect().Contains(Input.mousePosition))
                    {
                        pageIs = "UpgradePage";
                        taptouch.gameObject.SetActive(false);
                        CamRef = cam4a;
                        taptocontinue.gameObject.SetActive(false);
                        iTween.FadeTo(taptocontinue.gameObject, iTween.Hash("alpha", 0, "time", .1, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.loop));
                        menubg.SetActive(false);
                        AtfirstShowupgradePageButtons();
                        upgrade = true;
                    }
                }

            }


            // Switches to the settings page: dims the button briefly, locks clicks for 0.8
            // seconds, moves the camera to cam6a, and hides the upgrade widgets before fading the
            // settings widgets in.
            if (settings_btn.GetScreenRect().Contains(Input.mousePosition) && clickNow && !Inminiscreen)
            {
                iTween.FadeTo(settings_btn.gameObject, iTween.Hash("alpha", .1, "time", .1));
                iTween.FadeTo(settings_btn.gameObject, iTween.Hash("alpha", 1, "time", .2, "delay", .3));
                clickNow = false;
                StartCoroutine("enablebuttons");
                CamRef = cam6a;
                singleShotSound.GetComponent<AudioSource>().clip = sirenSingle;
                singleShotSound.GetComponent<AudioSource>().PlayOneShot(sirenSingle);
                singleShotSound.GetComponent<AudioSource>().volume = 0.4f;
                upgradePageButtonsReset();
                ShowSettingsPage();

            }
            // Fires only while the texture is enabled and at least partly visible; it is hidden on
            // the other pages through alpha 0.
            if (moregamesgui.GetComponent<GUITexture>().GetScreenRect().Contains(Input.mousePosition) && moregamesgui.guiTexture.enabled && moregamesgui.guiTexture.color.a > 0 && !Inminiscreen)
            {
                PromiseAdsManager.Instance.ShowMoreGamesNew();

            }


            // Returns to the upgrade page, re-enables this camera and deactivates SecondCamera
            // before restoring the upgrade widgets.
            if (upgrade_btn.GetScreenRect().Contains(Input.mousePosition) && clickNow && !Inminiscreen)
            {
                iTween.FadeTo(upgrade_btn.gameObject, iTween.Hash("alpha", .1, "time", .1));
                iTween.FadeTo(upgrade_btn.gameObject, iTween.Hash("alpha", 1, "time", .2, "delay", .3));
                clickNow = false;
                StartCoroutine("enablebuttons");

                CamRef = cam4a;
                singleShotSound.GetComponent<AudioSource>().clip = sirenSingle;
                singleShotSound.GetComponent<AudioSource>().PlayOneShot(sirenSingle);
                singleShotSound.GetComponent<AudioSource>().volume = 0.4f;


                // Reactivating this camera and turning off SecondCamera leaves this camera
                // rendering the menu.
                GetComponent<Camera>().enabled = true;

                SecondCamera.SetActive(false);


                settingPageButtonsReset();
                ShowupgradePageButtons();

            }


            // play_gui is enabled only for an owned car; startgame waits 0.5 seconds so the sound
            // and the tap feedback play before the scene changes.
            if (play_gui.GetScreenRect().Contains(Input.mousePosition) && play_gui.enabled && !Inminiscreen)
            {
                iTween.FadeTo(play_gui.gameObject, iTween.Hash("alpha", .1, "time", .1));
                iTween.FadeTo(play_gui.gameObject, iTween.Hash("alpha", 1, "time", .2, "delay", .3));

                print("clicked to play");
                singleShotSound.GetComponent<AudioSource>().clip = carbuyorplay;
                singleShotSound.GetComponent<AudioSource>().PlayOneShot(carbuyorplay);
                singleShotSound.GetComponent<AudioSource>().volume = 1f;
                StartCoroutine("startgame");
                print("clicked to play 1");


            }

            // Buying is allowed only when the balance covers the price. For example, 120000 with
            // car 1 at 50000 leaves 70000, which is saved, and the car is marked owned; with 40000
            // nothing changes.
            if (buyCar_gui.GetScreenRect().Contains(Input.mousePosition) && buyCar_gui.enabled && !Inminiscreen)
            {

                iTween.FadeTo(buyCar_gui.gameObject, iTween.Hash("alpha", .1, "time", .1));
                iTween.FadeTo(buyCar_gui.gameObject, iTween.Hash("alpha", 1, "time", .2, "delay", .3));
                if (CarPrices[PoliceCarNumber] <= HighWayTotalCoins)
                {
                    HighWayTotalCoins -= CarPrices[PoliceCarNumber];
                    AvailableMoney_txt.text = "$" + HighWayTotalCoins;
                    PlayerPrefs.SetInt(gameEnum.TotalCoins, (int)HighWayTotalCoins);
                    PlayerPrefs.Save();
                    CarsBuyed[PoliceCarNumber] = 1;
                    costbox_gui.enabled = false;
                    costboxlock_gui.enabled = false;
                    carCost_txt.enabled = false;
                    buyCar_gui.enabled = false;
                    play_gui.enabled = true;
                    



                    // Persists ownership under the key matching the current index, which Start
                    // reads back on the next launch.
                    if (PoliceCarNumber == 0)
                    {
                        PlayerPrefs.SetString(gameEnum.car0, "true");
                        print("buyed 1 car");

                    }

                    if (PoliceCarNumber == 1)
                    {
                        PlayerPrefs.SetString(gameEnum.car1, "true");
                        print("buyed 2 car");

                    }

                    if (PoliceCarNumber == 2)
                    {
                        PlayerPrefs.SetString(gameEnum.car2, "true");
                        print("buyed 3 car");

                    }

                    if (PoliceCarNumber == 3)
                    {
                        PlayerPrefs.SetString(gameEnum.car3, "true");
                        print("buyed 4 car");

                    }

                    if (PoliceCarNumber == 4)
                    {
                        PlayerPrefs.SetString(gameEnum.car4, "true");

                    }

                    if (PoliceCarNumber == 5)
                    {
                        PlayerPrefs.SetString(gameEnum.car5, "true");

                    }

                    if (PoliceCarNumber == 6)
                    {
                        PlayerPrefs.SetString(gameEnum.car6, "true");

                    }

                    if (PoliceCarNumber == 7)
                    {
                        PlayerPrefs.SetString(gameEnum.car7, "true");

                    }

                    if (PoliceCarNumber == 8)
                    {
                        PlayerPrefs.SetString(gameEnum.car8, "true");

                    }



                }


            }
            // The alpha == 1 test ignores taps while the button is faded out or still fading in.
            if (buycoins_gui.GetScreenRect().Contains(Input.mousePosition) && !Inminiscreen)

             {
                if (buycoins_gui.guiTexture.color.a == 1)
                {
                    Debug.Log("store "+pageIs);
                    iTween.FadeTo(buycoins_gui.gameObject, iTween.Hash("alpha", .1, "time", .1));
                    iTween.FadeTo(buycoins_gui.gameObject, iTween.Hash("alpha", 1, "time", .2, "delay", .3));
                    moregamesgui.SetActive(false);

                    Inbuycoinss = true;
                    iTween.FadeTo(transperent_gui.gameObject, iTween.Hash("alpha", .65f, "time", .5f, "delay", .1));
                    iTween.FadeTo(minipack.gameObject, iTween.Hash("alpha", 1, "time", .5f, "delay", .5f));
                    iTween.FadeTo(superpack.gameObject, iTween.Hash("alpha", 1, "time", .5f, "delay", .8f));
                    iTween.FadeTo(ultrapack.gameObject, iTween.Hash("alpha", 1, "time", .5f, "delay", 1f));
                    iTween.FadeTo(hugepack.gameObject, iTween.Hash("alpha", 1, "time", .5f, "delay", 1.5f));
                    iTween.FadeTo(home_gui.gameObject, iTween.Hash("alpha", 1, "time", .5f, "delay", 1.5f));
                    iTween.FadeTo(noads.gameObject, iTween.Hash("alpha", 1, "time", .5f, "delay", 1.7f));
                    // Leaving "UpgradePage" here also disables the car arrows, whose block
                    // requires that state.
                    pageIs = "store";
                    // Inminiscreen is set 0.5 seconds later, not at once, so the same click cannot
                    // fall through to the pack buttons or home button tested further down this
                    // frame.
                    StartCoroutine("sendtominscreen");

                    // Shows a check mark for each pack whose flag is already "true".
                    if (PlayerPrefs.GetString(gameEnum.miniPack) == "true")
                    {
                        check_ok_p1.enabled = true;

                    }
                    if (PlayerPrefs.GetString(gameEnum.boosterPack) == "true")
                    {
                        check_ok_p2.enabled = true;

                    }
                    if (PlayerPrefs.GetString(gameEnum.proPack) == "true")
                    {
                        check_ok_p3.enabled = true;

                    }
                    if (PlayerPrefs.GetString(gameEnum.superPack) == "true")
                    {
                        check_ok_p4.enabled = true;

                    }
                    if (PlayerPrefs.GetString("NoAds", "false") == "true")
                    {
                        check_ok_p5.enabled = true;

                    }
                }
             }
            if (freecoins_gui.GetScreenRect().Contains(Input.mousePosition) && !Inminiscreen)
             {
                if (freecoins_gui.guiTexture.color.a == 1)
                {
                    iTween.FadeTo(freecoins_gui.gameObject, iTween.Hash("alpha", .1, "time", .1));
                    iTween.FadeTo(freecoins_gui.gameObject, iTween.Hash("alpha", 1, "time", .2, "delay", .3));
                    moregamesgui.SetActive(false);

                    Infreecoinss = true;
                    iTween.FadeTo(transperent_gui.gameObject, iTween.Hash("alpha", .65f, "time", .5f, "delay", .1));
                    iTween.FadeTo(like_free.gameObject, iTween.Hash("alpha", 1, "time", .5f, "delay", .5f));
                    iTween.FadeTo(share_free.gameObject, iTween.Hash("alpha", 1, "time", .5f, "delay", .8f));
                    iTween.FadeTo(download_free.gameObject, iTween.Hash("alpha", 1, "time", .5f, "delay", 1f));
                    iTween.FadeTo(home_gui.gameObject, iTween.Hash("alpha", 1, "time", .5f, "delay", 1.5f));
                    pageIs = "freecoins";
                    StartCoroutine("sendtominscreen");

                    if (PlayerPrefs.GetString(gameEnum.likedFree) == "true")
                    {
                        check_ok_like.enabled = true;

                    }
                    if (PlayerPrefs.GetString(gameEnum.SharedFree) == "true")
                    {
                        check_ok_share.enabled = true;

                    }
                    if (PlayerPrefs.GetString(gameEnum.DownloadedFree) == "true")
                    {
                        check_ok_download.enabled = true;

                    }
                }
             }


             // Closes whichever panel is open: it resets the three panel flags, brings back the
             // more-games object, fades the free-coins items out in a staggered order and hides
             // the store items instantly.
             if (home_gui.GetScreenRect().Contains(Input.mousePosition) && Inminiscreen)
             {   
                 if (home_gui.guiTexture.color.a == 1)
                 {
                     Debug.Log("aa");
                     pageIs = "UpgradePage";
                     moregamesgui.SetActive(true);
                     Inminiscreen = false;
                     Inbuycoinss = false;
                     Infreecoinss = false;

                     iTween.FadeTo(transperent_gui.gameObject, iTween.Hash("alpha", 0, "time", .5f, "delay", .5f));
                     iTween.FadeTo(like_free.gameObject, iTween.Hash("alpha", 0, "time", .5f, "delay", .4f));
                     iTween.FadeTo(share_free.gameObject, iTween.Hash("alpha", 0, "time", .5f, "delay", .3f));
                     iTween.FadeTo(download_free.gameObject, iTween.Hash("alpha", 0, "time", .5f, "delay", .2f));
                     iTween.FadeTo(home_gui.gameObject, iTween.Hash("alpha", 0, "time", .2f, "delay", .1f));

                     iTween.FadeTo(minipack.gameObject, iTween.Hash("alpha", 0, "time", 0));
                     iTween.FadeTo(superpack.gameObject, iTween.Hash("alpha", 0, "time", 0));
                     iTween.FadeTo(ultrapack.gameObject, iTween.Hash("alpha", 0, "time", 0));
                     iTween.FadeTo(hugepack.gameObject, iTween.Hash("alpha", 0, "time", 0));
                     iTween.FadeTo(noads.gameObject, iTween.Hash("alpha", 0, "time", 0f, "delay", 0f));


                     // Hides all check marks; the next panel open re-enables them from
                     // PlayerPrefs.
                     check_ok_like.enabled = false;
                     check_ok_share.enabled = false;
                     check_ok_download.enabled = false;

                     check_ok_p1.enabled = false;
                     check_ok_p2.enabled = false;
                     check_ok_p3.enabled = false;
                     check_ok_p4.enabled = false;
                     check_ok_p5.enabled = false;
                 }
             }


             // Starts a purchase of this pack. Coins are not added here; they arrive in
             // purchaseSucceededEvent if the purchase completes.
             if (minipack.GetScreenRect().Contains(Input.mousePosition) && Inminiscreen && Inbuycoinss)
             {
                 iTween.FadeTo(minipack.gameObject, iTween.Hash("alpha", .1, "time", .1));
                 iTween.FadeTo(minipack.gameObject, iTween.Hash("alpha", 1, "time", .2, "delay", .2));
                 GoogleIAB.purchaseProduct("com.integer.highwaycops.40kcash", "payload that gets stored and returned");
                 onTimeclick = true;

             }


             if (superpack.GetScreenRect().Contains(Input.mousePosition) && Inminiscreen && Inbuycoinss)
             {
                 iTween.FadeTo(superpack.gameObject, iTween.Hash("alpha", .1, "time", .1));
                 iTween.FadeTo(superpack.gameObject, iTween.Hash("alpha", 1, "time", .2, "delay", .2));
                 GoogleIAB.purchaseProduct("com.integer.highwaycops.80kcash", "payload that gets stored and returned");
                 onTimeclick = true;
             }


             if (ultrapack.GetScreenRect().Contains(Input.mousePosition) && Inminiscreen && Inbuycoinss)
             {
                 iTween.FadeTo(ultrapack.gameObject, iTween.Hash("alpha", .1, "time", .1));
                 iTween.FadeTo(ultrapack.gameObject, iTween.Hash("alpha", 1, "time", .2, "delay", .2));
                 GoogleIAB.purchaseProduct("com.integer.highwaycops.300kcash", "payload that gets stored and returned");
                 onTimeclick = true;
             }


             if (hugepack.GetScreenRect().Contains(Input.mousePosition) && Inminiscreen && Inbuycoinss)
             {
                 iTween.FadeTo(hugepack.gameObject, iTween.Hash("alpha", .1, "time", .1));
                 iTween.FadeTo(hugepack.gameObject, iTween.Hash("alpha", 1, "time", .2, "delay", .2));
                 GoogleIAB.purchaseProduct("com.integer.highwaycops.650kcash", "payload that gets stored and returned");
                 onTimeclick = true;
             }

             if (noads.GetScreenRect().Contains(Input.mousePosition) && Inminiscreen && Inbuycoinss)
             {
                 Debug.Log("noads clicked");
                 iTween.FadeTo(noads.gameObject, iTween.Hash("alpha", .1, "time", .1));
                 iTween.FadeTo(noads.gameObject, iTween.Hash("alpha", 1, "time", .2, "delay", .2));
                 GoogleIAB.purchaseProduct("com.integer.highwaycops.noads", "payload that gets stored and returned");
                 onTimeclick = true;
             }

            


             // Free reward for liking: once the PlayerPrefs flag is "true" the offer is gone for
             // good, and within a session the static addedLikeMoney blocks repeat taps.
             // givemoneyLike grants 1000 coins 5 seconds after the page opens.
             if (PlayerPrefs.GetString(gameEnum.likedFree) != "true")
             {
                
                 if (like_free.GetScreenRect().Contains(Input.mousePosition) && Inminiscreen && Infreecoinss && !addedLikeMoney)
                 {
                   
                     addedLikeMoney = true;
                     Application.OpenURL("https://www.facebook.com/examplegames");
                      Invoke("givemoneyLike", 5);
                   
                 }

             }



             // Same guard pattern as the like reward; no page is opened, and givemoneyShare grants
             // 1000 coins after 5 seconds.
             if (PlayerPrefs.GetString(gameEnum.SharedFree) != "true")
             {
                 if (share_free.GetScreenRect().Contains(Input.mousePosition) && Inminiscreen && Infreecoinss && !addedShareMoney)
                 {
                     print(" ********* share n give money ");
                                         
                     addedShareMoney = true;
                      Invoke("givemoneyShare", 5);

                 }
             }

             // Opens the store page for gameID, which may already be replaced by the server value,
             // and grants 2500 coins 3 seconds later through givemoneyDownload.
             if (PlayerPrefs.GetString(gameEnum.DownloadedFree) != "true")
             {
                 if (download_free.GetScreenRect().Contains(Input.mousePosition) && Inminiscreen && Infreecoinss && !addedDownloadMoney)
                 { Application.OpenURL("market://details?id=" + gameID);

                 Invoke("givemoneyDownload", 3);

                 addedDownloadMoney = true;
             }
             }
            













             // Arrows respond only in the idle "UpgradePage" state. Each click switches to
             // "ClickedNext" or "ClickedPrev", which ignores further arrow clicks until
             // removeclick restores the state 2.5 seconds later.
             if (pageIs == "UpgradePage")
             {
                 // The bound keeps the index at 6 or below, the last valid entry of CarPrices.
                 if (nextarrow.GetScreenRect().Contains(Input.mousePosition) && PoliceCarNumber < 6)
                 {
                     iTween.FadeTo(nextarrow.gameObject, iTween.Hash("alpha", .1, "time", .05f));
                     iTween.FadeTo(nextarrow.gameObject, iTween.Hash("alpha", 1, "time", .1, "delay", .2));
                     pageIs = "ClickedNext";
                     runnRotation = true;

                     // The outgoing car must be captured before the index moves; the incoming car
                     // is activated first so it is visible as it slides in.
                     outgoingCar = PoliceCars[PoliceCarNumber];
                     PoliceCars[PoliceCarNumber + 1].SetActive(true);
                     incomingCar = PoliceCars[PoliceCarNumber + 1];

                     PoliceCarNumber++;
                     StartCoroutine("removeclick");
                     singleShotSound.GetComponent<AudioSource>().clip = CarSwap;
                     singleShotSound.GetComponent<AudioSource>().PlayOneShot(CarSwap);
                     singleShotSound.GetComponent<AudioSource>().volume = 1;

                     // An unowned car shows its price box and buy button and disables play; an
                     // owned car shows only play. For example, stepping to car 2 unowned shows
                     // "$100000".
                     if (CarsBuyed[PoliceCarNumber] == 0)
                     {
                         costbox_gui.enabled = true;
                         costboxlock_gui.enabled = true;
                         carCost_txt.enabled = true;
                         buyCar_gui.enabled = true;
                         play_gui.enabled = false;
                         carCost_txt.text = "$" + CarPrices[PoliceCarNumber];
                     }

                     else
                     {
                         costbox_gui.enabled = false;
                         costboxlock_gui.enabled = false;
                         carCost_txt.enabled = false;
                         buyCar_gui.enabled = false;
                         play_gui.enabled = true;

                     }
                 }
                 // prevarrow is disabled at index 0 by the state blocks below and by the show-page
                 // methods, which keeps the index from going negative.
                 if (prevarrow.GetScreenRect().Contains(Input.mousePosition) && prevarrow.enabled && !Inminiscreen)
                 {
                     iTween.FadeTo(prevarrow.gameObject, iTween.Hash("alpha", .1, "time", .05f));
                     iTween.FadeTo(prevarrow.gameObject, iTween.Hash("alpha", 1, "time", .1, "delay", .2));
                     pageIs = "ClickedPrev";
                     runnRotation = true;
                     outgoingCar = PoliceCars[PoliceCarNumber];
                     PoliceCars[PoliceCarNumber - 1].SetActive(true);
                     incomingCar = PoliceCars[PoliceCarNumber - 1];
                     PoliceCarNumber--;
                     StartCoroutine("removeclick");
                     singleShotSound.GetComponent<AudioSource>().clip = CarSwap;
                     singleShotSound.GetComponent<AudioSource>().PlayOneShot(CarSwap);
                     singleShotSound.GetComponent<AudioSource>().volume = 0.7f;
                     if (CarsBuyed[PoliceCarNumber] == 0)
                     {
                         costbox_gui.enabled = true;
                         costboxlock_gui.enabled = true;
                         carCost_txt.enabled = true;
                         buyCar_gui.enabled = true;
                         play_gui.enabled = false;
                         carCost_txt.text = "$" + CarPrices[PoliceCarNumber];
                     }
                     else
                     {
                         costbox_gui.enabled = false;
                         costboxlock_gui.enabled = false;
                         carCost_txt.enabled = false;
                         buyCar_gui.enabled = false;
                         play_gui.enabled = true;

                     }
                 }
             }
        }//left mouse down

        // Runs every frame while the state holds and reissues 3-second moves toward the targets,
        // so the cars keep heading to their spots until removeclick ends the state after 2.5
        // seconds.
        if (pageIs == "ClickedPrev")
        {
            
            iTween.MoveTo(outgoingCar, iTween.Hash("x", dummypos2.position.x, "y", dummypos2.position.y, "z", dummypos2.position.z, "time", 3));
            iTween.MoveTo(incomingCar, iTween.Hash("x", dummypos3.position.x, "y", dummypos3.position.y, "z", dummypos3.position.z, "time", 3));

            // At the first car the previous arrow is switched off; the next arrow is switched back
            // on, since index 6 or below always has a next car unless it is the last.
            if (PoliceCarNumber == 0)
            {
                prevarrow.enabled = false;

                }
            if (PoliceCarNumber <= 6)
            {
                nextarrow.enabled = true;
            } // end of enabling cls


        }//clicked previous
        if (pageIs == "ClickedNext")
        {
            
            iTween.MoveTo(outgoingCar, iTween.Hash("x", dummypos1.position.x, "y", dummypos1.position.y, "z", dummypos1.position.z, "time", 3));
            iTween.MoveTo(incomingCar, iTween.Hash("x", dummypos3.position.x, "y", dummypos3.position.y, "z", dummypos3.position.z, "time", 3));

            if (PoliceCarNumber > 0)
            {
                prevarrow.enabled = true;
            }

            // At the last car, index 6, the next arrow is disabled; any index above 0 re-enables
            // the previous arrow.
            if (PoliceCarNumber == 6)
            {
                nextarrow.enabled = false;

            }







        }//clicked next     


    }//end of Update



    /// <summary>
    /// Static, so each free reward can be claimed once per app session even if the menu scene
    /// reloads before the PlayerPrefs flag is written.
    /// </summary>
    static bool addedDownloadMoney = false, addedShareMoney = false, addedLikeMoney = false;
    /// <summary>
    /// Invoked 5 seconds after the like tap: it adds 1000 coins, sets the flag that hides the offer
    /// for good, then saves and reads back the balance as an int.
    /// </summary>
    void givemoneyLike()
    {
        HighWayTotalCoins += 1000;
        check_ok_like.enabled = true;
        PlayerPrefs.SetString(gameEnum.likedFree, "true");
        PlayerPrefs.SetInt(gameEnum.TotalCoins, (int)HighWayTotalCoins);
        PlayerPrefs.Save();
        HighWayTotalCoins = PlayerPrefs.GetInt(gameEnum.TotalCoins);
        AvailableMoney_txt.text = "$" + HighWayTotalCoins;

    }
    /// <summary>
    /// Invoked 5 seconds after the share tap; it follows the same credit, flag and save sequence as
    /// givemoneyLike.
    /// </summary>
    void givemoneyShare()
    {
        HighWayTotalCoins += 1000;
        check_ok_share.enabled = true;
        PlayerPrefs.SetString(gameEnum.SharedFree, "true");
        PlayerPrefs.SetInt(gameEnum.TotalCoins, (int)HighWayTotalCoins);
        PlayerPrefs.Save();
        HighWayTotalCoins = PlayerPrefs.GetInt(gameEnum.TotalCoins);
        AvailableMoney_txt.text = "$" + HighWayTotalCoins;
    }
    /// <summary>
    /// Invoked 3 seconds after the download tap; it adds 2500 coins and sets the download flag.
    /// </summary>
    void givemoneyDownload()
    {
        HighWayTotalCoins += 2500;
        check_ok_download.enabled = true;
        PlayerPrefs.SetString(gameEnum.DownloadedFree, "true");
        PlayerPrefs.SetInt(gameEnum.TotalCoins, (int)HighWayTotalCoins);
        PlayerPrefs.Save();
        HighWayTotalCoins = PlayerPrefs.GetInt(gameEnum.TotalCoins);
        AvailableMoney_txt.text = "$" + HighWayTotalCoins;
    }
    /// <summary>
    /// Reopens the settings and upgrade buttons 0.8 seconds after a click.
    /// </summary>
    IEnumerator enablebuttons()
    {
        yield return new WaitForSeconds(0.8f);
        clickNow = true;
    }
    /// <summary>
    /// Coroutine form of the share reward: after 2 seconds it adds 1000 coins and sets the share
    /// flag.
    /// </summary>
    IEnumerator givefreecoins()
    {
        yield return new WaitForSeconds(2);

        HighWayTotalCoins += 1000;
        check_ok_share.enabled = true;
        PlayerPrefs.SetString(gameEnum.SharedFree, "true");
        PlayerPrefs.SetInt(gameEnum.TotalCoins, (int)HighWayTotalCoins);
        PlayerPrefs.Save();
        HighWayTotalCoins = PlayerPrefs.GetInt(gameEnum.TotalCoins);
        AvailableMoney_txt.text = "$" + HighWayTotalCoins;
    }
    /// <summary>
    /// Marks the panel as open once the opening click's frame has passed.
    /// </summary>
    IEnumerator sendtominscreen()
    {
        yield return new WaitForSeconds(.5f);
        Inminiscreen = true;
    }

    /// <summary>
    /// Clears runnRotation after 1.5 seconds and restores "UpgradePage" a second later, ending the
    /// car tweens in Update and reopening the arrows.
    /// </summary>
    IEnumerator removeclick()
    {

        yield return new WaitForSeconds(1.5f);
        runnRotation = false;
        yield return new WaitForSeconds(1f);
        pageIs = "UpgradePage";
    }

    /// <summary>
    /// First entry from the title screen. It runs ShowupgradePageButtons, then issues
    /// longer-delayed tweens for the same widgets plus the money and coin buttons. The buy widgets
    /// start disabled because car 0 needs no purchase.
    /// </summary>
    void AtfirstShowupgradePageButtons()
    {
        pageIs = "UpgradePage";
        ShowupgradePageButtons();
        iTween.FadeTo(upgrade_btn.gameObject, iTween.Hash("alpha", .1f, "time", 1f, "delay", 1.0f));
        iTween.FadeTo(settings_btn.gameObject, iTween.Hash("alpha", 1, "time", 2, "delay", 1f));
        iTween.FadeTo(availablemoney_gui.gameObject, iTween.Hash("alpha", 1, "time", 1, "delay", 1.5f));
        iTween.FadeTo(AvailableMoney_txt.gameObject, iTween.Hash("alpha", 1, "time", 1, "delay", 2));

        iTween.FadeTo(freecoins_gui.gameObject, iTween.Hash("alpha", 1, "time", 1, "delay", 2.5f));
        iTween.FadeTo(buycoins_gui.gameObject, iTween.Hash("alpha", 1, "time", 1, "delay", 2.5f));

        iTween.MoveTo(costbox_gui.gameObject, iTween.Hash("y", .1, "time", 2, "delay", 2.5f));
        iTween.MoveTo(costboxlock_gui.gameObject, iTween.Hash("y", .11, "time", 2, "delay", 2.5f));
        iTween.FadeTo(carCost_txt.gameObject, iTween.Hash("alpha", 1, "time", 2, "delay", 3.5f));
        iTween.MoveTo(nextarrow.gameObject, iTween.Hash("x", .07, "time", 2, "delay", 1.8f));
        iTween.MoveTo(prevarrow.gameObject, iTween.Hash("x", .88, "time", 2, "delay", 1.9f));
        iTween.MoveTo(buyCar_gui.gameObject, iTween.Hash("y", .1, "time", 0, "delay", 2.6f));
        iTween.MoveTo(play_gui.gameObject, iTween.Hash("y", .04, "time", 1, "delay", 2.8f));
        
        
        costbox_gui.enabled = false;
        costboxlock_gui.enabled = false;
        carCost_txt.enabled = false;
        buyCar_gui.enabled = false;
        if (PoliceCarNumber == 0)
        {
            prevarrow.enabled = false;
        }


    }

    /// <summary>
    /// Passes the target scene name through the static Loading.levelName, then loads the "Loading"
    /// scene, which is expected to read it.
    /// </summary>
    IEnumerator startgame()
    {
        yield return new WaitForSeconds(0.5f);
        Loading.levelName = "MainGame";
        Application.LoadLevel("Loading");
       

    }

    /// <summary>
    /// Slides the upgrade widgets back to their on-screen positions. upgrade_btn is dimmed to 0.1
    /// to mark the current page, while settings_btn returns to full alpha.
    /// </summary>
    void ShowupgradePageButtons()
    {
        pageIs = "UpgradePage";
        print("aaasssd");
        iTween.FadeTo(upgrade_btn.gameObject, iTween.Hash("alpha", .1, "time", .5f, "delay", 1f));
        iTween.FadeTo(settings_btn.gameObject, iTween.Hash("alpha", 1, "time", .5f, "delay", 1));
        iTween.MoveTo(costbox_gui.gameObject, iTween.Hash("y", .1, "time", 2, "delay", .2f));
        iTween.MoveTo(costboxlock_gui.gameObject, iTween.Hash("y", .11, "time", 2, "delay", 2.5f));
        iTween.FadeTo(carCost_txt.gameObject, iTween.Hash("alpha", 1, "time", 2, "delay", .4f));

        iTween.MoveTo(nextarrow.gameObject, iTween.Hash("x", .07, "time", 2, "delay", .4f));
        iTween.MoveTo(prevarrow.gameObject, iTween.Hash("x", .88, "time", 2, "delay", .6f));
        iTween.MoveTo(buyCar_gui.gameObject, iTween.Hash("y", .06, "time", 0, "delay", .6f));
        iTween.MoveTo(play_gui.gameObject, iTween.Hash("y", .04, "time", 1, "delay", .5f));
        if (PoliceCarNumber == 0)
        {
            prevarrow.enabled = false;
        }
    }

    /// <summary>
    /// Fades the settings widgets in and swaps the dimming, so settings_btn shows as the current
    /// page.
    /// </summary>
    void ShowSettingsPage()
    {

        pageIs = "SettingsPage";

        iTween.FadeTo(upgrade_btn.gameObject, iTween.Hash("alpha", 1, "time", .5f, "delay", 1.0f));
        iTween.FadeTo(settings_btn.gameObject, iTween.Hash("alpha", .1, "time", .5, "delay", 1.0f));

        iTween.FadeTo(timuzsetting_gui.gameObject, iTween.Hash("alpha", 1, "time", 1, "delay", .5f));
        iTween.FadeTo(soundGui.gameObject, iTween.Hash("alpha", 1, "time", 2, "delay", .6f));
        iTween.FadeTo(moregamesgui, iTween.Hash("alpha", 1, "time", 2, "delay", .6f));
    }

    /// <summary>
    /// Title timing: the logo shows for 5 seconds, the background fades in over the next 2 seconds,
    /// then the tap label starts blinking. Taps are accepted after 1 more second, about 8 seconds
    /// in total.
    /// </summary>
    IEnumerator Showtitle()
    {

        yield return new WaitForSeconds(5f);
        iTween.FadeTo(bribeviaLogo, iTween.Hash("alpha", 0, "time", .3));
        menubg.SetActive(true);
        iTween.FadeFrom(menubg, iTween.Hash("alpha", 0, "time", 2f, "delay", 0.01));
        iTween.FadeTo(menubg, iTween.Hash("alpha", 1, "time", 1));
        yield return new WaitForSeconds(2f);
        bribeviaLogo.SetActive(false);
        SpeedPos = 1.0f;

        iTween.FadeTo(taptocontinue.gameObject, iTween.Hash("alpha", 1, "time", .1));
        // Ping-pong looping makes the label pulse between visible and hidden until the tap hides
        // it.
        iTween.FadeTo(taptocontinue.gameObject, iTween.Hash("alpha", 0, "time", .8f, "delay", 1, "looptype", iTween.LoopType.pingPong));



        yield return new WaitForSeconds(1f);
        removetitle = true;

    }//end of showtitle 






}//end of class
