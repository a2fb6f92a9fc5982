/*
 * Runs the main-menu intro and button handling: a timed camera sequence shakes the view, walks and
 * roars the dinosaur, drops in the title, then reveals and tweens in the menu buttons. Update
 * drives the sequence by lerping this transform towards one of five marker cubes chosen by
 * clickCount. Delayed coroutines (incrementnum, shaketrue, waittime, StopDino) advance clickCount
 * and toggle the shake and walk flags, so each stage starts only when an earlier timer ends. Awake
 * must run first: it finds the scene objects, hides the buttons and title, and loads gun unlocks
 * and money from PlayerPrefs. Clicks on active GUITextures are hit-tested in MovingControls.
 */
using UnityEngine;
using System.Collections;

public class Menu : MonoBehaviour
{
    GUITexture play;
    GUITexture RateMeBtn, NoAdsBtn;
    GUITexture store, moregames;
    GUITexture SettingsBG, SettingTitle, Setting_Close, Sound_icon;
    /// <summary>
    /// Stage of the intro, 1 to 4 in the shown flow; Update uses it to pick the target cube and
    /// which timer to start.
    /// </summary>
    int clickCount = 1;
    GameObject  cube1, cube2, cube3, cube4, cube5, Settingpage;
    GameObject dinocube,Dino;
    /// <summary>
    /// Counts the extra shakes waittime adds; once it reaches 2 no further shake is added.
    /// </summary>
    int countshake = 0;
    public GameObject DustEffect;
    public Transform camTransform;
    /// <summary>
    /// shake is the remaining shake time, counted down by Time.deltaTime * decreaseFactor;
    /// shakeAmount is the jitter radius.
    /// </summary>
    public float shake, shakeAmount = 0.04f, decreaseFactor = 0.2f;
    /// <summary>
    /// Rest position the camera returns to when a shake ends; shaketrue overwrites it with cube2's
    /// local position.
    /// </summary>
    Vector3 originalPos;
    /// <summary>
    /// waiting stops the shake-end branch in Update from starting waittime again before the last
    /// one finishes.
    /// </summary>
    bool shakeeffect, waiting;
    bool dinowalk;
    public Transform Myself;
    /// <summary>
    /// Target positions for the tweens; the plain ones slide items onto the screen, the back ones
    /// move them away again.
    /// </summary>
    Vector3 titlepos = new Vector3(130, 12, 116), playpos = new Vector3(0.4f, 0.18f, 5), storepos = new Vector3(0.15f, -0.05f, 0),
            mgpos = new Vector3(0.48f, 0.02f, 0), settingpos = new Vector3(0.18f, 0.07f, 5.138766f), settingbgpos = new Vector3(0.12f, 0.08f, 5), SettingTitlepos = new Vector3(0.33f, 0.75f, 50), SettingClosepos = new Vector3(0.8f, 0.77f, 6),
			Sound_iconpos = new Vector3(0.14f, 0.1f, 20),
            backplaypos = new Vector3(0.3f, -2.09f, 5), backstorepos = new Vector3(0.15f, -0.4f, 0),
            backmgpos = new Vector3(0.66f, -1.37f, 5), backsettingpos = new Vector3(0.18f, -0.98f, 5), backsettingbgpos = new Vector3(0.07f, 3.5f, 5), backSettingTitlepos = new Vector3(2, 0.825f, 50),
            backSettingClosepos = new Vector3(1.5f, 0.77f, 6), backSound_iconpos = new Vector3(-2f, 0.1f, 1),
            Achpos = new Vector3(0.05f, 0.84f, 2),
            Lbpos = new Vector3(0.15f, 0.84f, 2);
    public static int showedtimes = 0;
    /// <summary>
    /// Awake runs before OnEnable, so the fallback in Awake has already filled camTransform when it
    /// is null.
    /// </summary>
    void OnEnable()
    {
        originalPos = camTransform.localPosition;
    }
    GameObject Title;
    public static int LevelScore, TimeScore, HeadScore, TotalScore;
    public static bool frommenu=false;
    public static int Money;
    /// <summary>
    /// Sets up the scene, hides the menu until the intro ends, and restores saved progress.
    /// </summary>
    void Awake()
    {
        // Only runs the menu-page actions when that shared instance exists, so the menu still
        // loads without it.
        if (gameConfigs.mee)
        {
            gameConfigs.mee.runActions(gameConfigs.MENU_page);
        }
        frommenu = true;
        showedtimes++;
        play = GUIUtils.FindAndFit("play");
        RateMeBtn = GUIUtils.FindAndFit("rateme");
        NoAdsBtn = GUIUtils.FindAndFit("NoAds");
        store = GUIUtils.FindAndFit("store");
        moregames = GUIUtils.FindAndFit("moregames");
        SettingsBG = GUIUtils.FindAndFit("SettingsBG");
        Setting_Close = GUIUtils.FindAndFit("Setting_Close");
        SettingTitle = GUIUtils.FindAndFit("SettingTitle");
        Sound_icon = GUIUtils.FindAndFit("Sound_icon");
        Settingpage = GameObject.Find("Settingpage");
        // Buttons and title stay hidden until waittime and incrementnum show them at the end of
        // the intro.
        play.gameObject.SetActive(false);
        store.gameObject.SetActive(false);
        moregames.gameObject.SetActive(false);
        RateMeBtn.gameObject.SetActive(false);
        NoAdsBtn.gameObject.SetActive(false);
        Title = GameObject.Find("Title");
        Title.gameObject.SetActive(false);
        cube1 = GameObject.Find("Cube1");
        cube2 = GameObject.Find("Cube2");
        cube3 = GameObject.Find("Cube3");
        cube4 = GameObject.Find("Cube4");
        cube5 = GameObject.Find("Cube5");
        dinocube = GameObject.Find("dinocube");
        Dino = GameObject.Find("Dino");
        
        if (camTransform == null)
        {
            camTransform = GetComponent(typeof(Transform)) as Transform;
        }
        // A gun counts as unlocked only when its saved string is exactly "true"; any other value
        // or a missing key leaves the flag as it is.
        if (PlayerPrefs.GetString(gameEnum.GunNumber1) == "true")
        {
            SelectGun.UnlockGuns[0] = true;
        }
        if (PlayerPrefs.GetString(gameEnum.GunNumber2) == "true")
        {
            SelectGun.UnlockGuns[1] = true;
        }
        if (PlayerPrefs.GetString(gameEnum.GunNumber3) == "true")
        {
            SelectGun.UnlockGuns[2] = true;
        }
        if (PlayerPrefs.GetString(gameEnum.GunNumber4) == "true")
        {
            SelectGun.UnlockGuns[3] = true;
        }
        if (PlayerPrefs.GetString(gameEnum.GunNumber5) == "true")
        {
            SelectGun.UnlockGuns[4] = true;
        }


        // Default unlock strings are written only for keys not yet present: gun 1 starts as
        // "true", guns 2 to 5 as "false".
        if (!PlayerPrefs.HasKey(gameEnum.GunNumber1))
        {
            PlayerPrefs.SetString(gameEnum.GunNumber1, "true");
        }
        if (!PlayerPrefs.HasKey(gameEnum.GunNumber2))
        {
            PlayerPrefs.SetString(gameEnum.GunNumber2, "false");
        }
        if (!PlayerPrefs.HasKey(gameEnum.GunNumber3))
        {
            PlayerPrefs.SetString(gameEnum.GunNumber3, "false");
        }
        if (!PlayerPrefs.HasKey(gameEnum.GunNumber4))
        {
            PlayerPrefs.SetString(gameEnum.GunNumber4, "false");
        }
        if (!PlayerPrefs.HasKey(gameEnum.GunNumber5))
        {
            PlayerPrefs.SetString(gameEnum.GunNumber5, "false");
        }
        if (!PlayerPrefs.HasKey(gameEnum.LevelsUnlocked))
        {
            PlayerPrefs.SetInt(gameEnum.LevelsUnlocked, 1);
        }
        // A missing money key is seeded with the current static Money, and the saved value is then
        // read back, so Money always equals the stored total after Awake.
        if (!PlayerPrefs.HasKey(gameEnum.totmoney))
        {
            PlayerPrefs.SetInt(gameEnum.totmoney,Menu.Money);
        }
        Menu.Money = PlayerPrefs.GetInt(gameEnum.totmoney);
        StartCoroutine(footsound());
    }
    void Start()
    {

    }
    /// <summary>
    /// Keeps the footstep audio muted for 2 seconds, audible for 6, then muted again.
    /// </summary>
    IEnumerator footsound()
    {
        StartCoroutine(dinosound());
        GameObject.Find("Footstepssound").GetComponent<AudioSource>().volume = 0;
        yield return new WaitForSeconds(2);
        GameObject.Find("Footstepssound").GetComponent<AudioSource>().volume = 1;
        yield return new WaitForSeconds(6);
        GameObject.Find("Footstepssound").GetComponent<AudioSource>().volume = 0;
    }
    public AudioClip Idledinosound;
    /// <summary>
    /// After 7.5 seconds of silence plays the dinosaur sound at full volume, and 8.5 seconds later
    /// swaps to the idle clip on a loop.
    /// </summary>
    IEnumerator dinosound()
    {
        GameObject.Find("Dinosound").GetComponent<AudioSource>().volume =0;
        yield return new WaitForSeconds(7.5f);
        GameObject.Find("Dinosound").GetComponent<AudioSource>().Play();
        GameObject.Find("Dinosound").GetComponent<AudioSource>().volume = 1;
        yield return new WaitForSeconds(8.5f);
        GameObject.Find("Dinosound").GetComponent<AudioSource>().clip = Idledinosound;
        GameObject.Find("Dinosound").GetComponent<AudioSource>().loop = true;
        GameObject.Find("Dinosound").GetComponent<AudioSource>().Play();
    }
    bool MenuAnim;
    bool walkkdino = false;
    public GameObject loadingCube;
    /// <summary>
    /// Each frame handles clicks, the dinosaur walk, the camera's move to the current stage's cube,
    /// and the shake.
    /// </summary>
    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            MovingControls(Input.mousePosition);
        }
        // The first frame of walking starts StopDino once; walkkdino is never reset, so the walk
        // can only be stopped once.
        if (dinowalk)
        {
            dionwalkfun();
            if (walkkdino == false)
            {
                walkkdino = true;
                StartCoroutine(StopDino(4));
            }
        }
        // Lerp with Time.deltaTime as the factor closes a fixed share of the remaining gap per
        // frame: at 60 fps and factor 1 about 1.7%, so the camera eases in and never lands exactly
        // on the cube.
        switch (clickCount)
        {
            case 1:
                transform.position = Vector3.Lerp(transform.position, cube1.transform.position, Time.deltaTime * 1f);
                transform.localEulerAngles = new Vector3(cube1.transform.localEulerAngles.x, cube1.transform.localEulerAngles.y, cube1.transform.localEulerAngles.z);
                // Started on every frame of stage 1; the first to finish after 0.5 seconds raises
                // clickCount to 2 and later ones find it already at 2 and change nothing.
                StartCoroutine(incrementnum(0.5f));
                break;
            case 2:
                transform.position = Vector3.Lerp(transform.position, cube2.transform.position, Time.deltaTime * 2f);
                transform.localEulerAngles = new Vector3(cube2.transform.localEulerAngles.x, cube2.transform.localEulerAngles.y, cube2.transform.localEulerAngles.z);
                // Each call sets shakeeffect again 2.5 seconds later and resets the rest position
                // to cube2.
                StartCoroutine(shaketrue(2.5f));
                break;
            case 3:
                transform.position = Vector3.Lerp(transform.position, cube3.transform.position, Time.deltaTime * 2f);
                transform.localEulerAngles = new Vector3(cube3.transform.localEulerAngles.x, cube3.transform.localEulerAngles.y, cube3.transform.localEulerAngles.z);
                // Only the first of these to finish finds clickCount at 3 and moves to stage 4;
                // the rest find 4 and do nothing.
                StartCoroutine(incrementnum(4));
                break;
            case 4:
                transform.localEulerAngles = new Vector3(cube4.transform.localEulerAngles.x, cube4.transform.localEulerAngles.y, cube4.transform.localEulerAngles.z);
                transform.position = Vector3.Lerp(transform.position, cube4.transform.position, Time.deltaTime * 1f);
                break;
            case 5:
                transform.localEulerAngles = new Vector3(cube5.transform.localEulerAngles.x, cube5.transform.localEulerAngles.y, cube5.transform.localEulerAngles.z);
                transform.position = Vector3.Lerp(transform.position, cube5.transform.position, Time.deltaTime * 1f);
                break;
        }
        // With shake at 0.02 and decreaseFactor 0.2 the jitter lasts 0.02 / 0.2 = 0.1 seconds
        // before the camera snaps back to originalPos.
        if (shakeeffect)
        {
            if (shake > 0)
            {
                camTransform.localPosition = originalPos + Random.onUnitSphere * shakeAmount;
                shake -= Time.deltaTime * decreaseFactor;
            }
            else
            {
                // End of a shake: starts the dinosaur walking, stops the shake, and after one
                // second waittime may queue another shake.
                if (waiting == false)
                {
                    waiting = true;
                    dinowalk = true;
                    shakeeffect = false;
                    StartCoroutine(waittime(1));
                }
                shake = 0;
                camTransform.localPosition = originalPos;
            }
        }
    }
    /// <summary>
    /// Moves to stage 3 at once when the walk starts, then after sec seconds stops the walk and
    /// plays a slow roar.
    /// </summary>
    IEnumerator StopDino(float sec)
    {
        clickCount = 3;
        yield return new WaitForSeconds(sec);
        dinowalk = false;
        Myself.animation.CrossFade("Roaring", 0.3f);
        Myself.animation["Roaring"].speed = 0.3f;
    }
    /// <summary>
    /// After sec seconds moves stage 1 to 2, or stage 3 to 4 while also showing the title and
    /// starting its tween.
    /// </summary>
    IEnumerator incrementnum(float sec)
    {
        yield return new WaitForSeconds(sec);
        if (clickCount < 2)
        {
            clickCount++;
        }
        if (clickCount == 3)
        {
            clickCount = 4;
            Title.gameObject.SetActive(true);
            titletween();
        }
    }
    /// <summary>
    /// Clears waiting, queues one more short shake while fewer than two have been added, and in
    /// stage 4 spawns dust at cube5 and shows and tweens in the menu buttons.
    /// </summary>
    IEnumerator waittime(float sec)
    {
        yield return new WaitForSeconds(sec);
        waiting = false;
        if (countshake < 2)
        {
            countshake++;
            shake = 0.02f;
        }
        if (clickCount == 4)
        {
            GameObject clone1 = Instantiate(DustEffect, cube5.gameObject.transform.position, cube5.gameObject.transform.rotation) as GameObject;
            play.gameObject.SetActive(true);
            store.gameObject.SetActive(true);
            moregames.gameObject.SetActive(true);
            RateMeBtn.gameObject.SetActive(true);
            NoAdsBtn.gameObject.SetActive(true);
            MenuButtonAnim();
        }
    }
    /// <summary>
    /// Slides the buttons in one after another: play after 0.8 seconds, more games, rate and no-ads
    /// after 1.4, store after 1.6.
    /// </summary>
    void MenuButtonAnim()
    {
        iTween.MoveTo(play.gameObject, iTween.Hash("x", playpos.x, "y", playpos.y, "z", playpos.z, "time", 1, "delay", 0.8));
      iTween.MoveTo(store.gameObject, iTween.Hash("x", storepos.x, "y", storepos.y, "z", storepos.z, "time", 1, "delay", 1.6f));
        iTween.MoveTo(moregames.gameObject, iTween.Hash("x", mgpos.x, "y", mgpos.y, "z", mgpos.z, "time", 1, "delay",1.4f));
        // Rate and no-ads use fixed x and y with the more-games z, so they share its draw order.
        iTween.MoveTo(RateMeBtn.gameObject, iTween.Hash("x", 0.05f, "y", 0.02f, "z", mgpos.z, "time", 1, "delay", 1.4f));
        iTween.MoveTo(NoAdsBtn.gameObject, iTween.Hash("x", 0.74f, "y", 0.02f, "z", mgpos.z, "time", 1, "delay", 1.4f));
    }
    void loadadd()
    {
        Myself.animation.CrossFade("sneep", 0.3f);
        Myself.animation["sneep"].speed = 0.2f;
    }
    IEnumerator shaketrue(float sec)
    {
        yield return new WaitForSeconds(sec);
        originalPos = cube2.transform.localPosition;
        shakeeffect = true;
    }
    /// <summary>
    /// Called every frame while dinowalk is set; moves the dinosaur a share of the way towards
    /// dinocube each frame.
    /// </summary>
    void dionwalkfun()
    {
        Myself.animation.CrossFade("Walk");
        Myself.animation["Walk"].speed = 0.5f;
        Dino.transform.position = Vector3.Lerp(Dino.transform.position, dinocube.transform.position, Time.deltaTime * 1.2f);
    }
    /// <summary>
    /// Moves the title in after 0.5 seconds and starts waittime, which in stage 4 reveals the menu
    /// buttons.
    /// </summary>
    void titletween()
    {
        iTween.MoveTo(Title.gameObject, iTween.Hash("x", titlepos.x, "y", titlepos.y, "z", titlepos.z, "time", 1, "delay", 0.5f));
        StartCoroutine(waittime(1));
       
    }
    /// <summary>
    /// Sends the three main buttons back to their off-screen positions with an ease-in over one
    /// second.
    /// </summary>
    void MovemenuButtons()
    {
        iTween.MoveTo(play.gameObject, iTween.Hash("x", backplaypos.x, "y", backplaypos.y, "z", backplaypos.z, "time", 1, "delay", 0.2, "easetype", "easeInQuint"));
        iTween.MoveTo(store.gameObject, iTween.Hash("x", backstorepos.x, "y", backstorepos.y, "z", backstorepos.z, "time", 1, "delay", 0.2f, "easetype", "easeInQuint"));
        iTween.MoveTo(moregames.gameObject, iTween.Hash("x", backmgpos.x, "y", backmgpos.y, "z", backmgpos.z, "time", 1, "delay", 0.2f, "easetype", "easeInQuint"));
    }
    /// <summary>
    /// Sends the settings panel items back to their off-screen positions with the same ease-in
    /// timing.
    /// </summary>
    void SettingBackbtnMove()
    {
        iTween.MoveTo(SettingsBG.gameObject, iTween.Hash("x", backsettingbgpos.x, "y", backsettingbgpos.y, "z", backsettingbgpos.z, "time", 1, "delay", 0.2, "easetype", "easeInQuint"));
        iTween.MoveTo(SettingTitle.gameObject, iTween.Hash("x", backSettingTitlepos.x, "y", backSettingTitlepos.y, "z", backSettingTitlepos.z, "time", 1, "delay", 0.2f, "easetype", "easeInQuint"));
        iTween.MoveTo(Setting_Close.gameObject, iTween.Hash("x", backSettingClosepos.x, "y", backSettingClosepos.y, "z", backSettingClosepos.z, "time", 1, "delay", 0.2f, "easetype", "easeInQuint"));
        iTween.MoveTo(Sound_icon.gameObject, iTween.Hash("x", backSound_iconpos.x, "y", backSound_iconpos.y, "z", backSound_iconpos.z, "time", 1, "delay", 0.2f, "easetype", "easeInQuint"));
    }
    /// <summary>
    /// Slides the settings panel items in with staggered delays and durations.
    /// </summary>
    void SettingButtonsMove()
    {
        iTween.MoveTo(SettingsBG.gameObject, iTween.Hash("x", settingbgpos.x, "y", settingbgpos.y, "z", settingbgpos.z, "time", 1, "delay", 0.8));
        iTween.MoveTo(SettingTitle.gameObject, iTween.Hash("x", SettingTitlepos.x, "y", SettingTitlepos.y, "z", SettingTitlepos.z, "time", 1.2, "delay", 0.6f));
        iTween.MoveTo(Setting_Close.gameObject, iTween.Hash("x", SettingClosepos.x, "y", SettingClosepos.y, "z", SettingClosepos.z, "time", 1.4, "delay", 0.7f));
        iTween.MoveTo(Sound_icon.gameObject, iTween.Hash("x", Sound_iconpos.x, "y", Sound_iconpos.y, "z", Sound_iconpos.z, "time", 1, "delay", 1.3f));
    }
    /// <summary>
    /// Hit-tests a click against each button's screen rect and acts only when that button is
    /// active, so hidden buttons ignore clicks; several checks can fire for one click if rects
    /// overlap.
    /// </summary>
    void MovingControls(Vector2 position)
    {
        if (play.GetScreenRect().Contains(position)&&play.gameObject.activeInHierarchy)
        {
            Application.LoadLevel("SelectGun");
        }
        if (moregames.GetScreenRect().Contains(position) && moregames.gameObject.activeInHierarchy)
        {
          Debug.Log("more games");
          GameConfigs2015.moreGames();
        }
        // Closing settings brings the main buttons back and sends the settings panel away.
        if (Setting_Close.GetScreenRect().Contains(position) && Setting_Close.gameObject.activeInHierarchy)
        {
            MenuButtonAnim();
            SettingBackbtnMove();
        }
        if (RateMeBtn.GetScreenRect().Contains(position) && RateMeBtn.gameObject.activeInHierarchy)
        {
            print("MENU :: RateME");
            Application.OpenURL("https://play.google.com/store/apps/details?id=com.ralnerel.dinohunter&hl=en");
        }
        if (NoAdsBtn.GetScreenRect().Contains(position) && NoAdsBtn.gameObject.activeInHierarchy)
        {
            print("MENU :: NoAds");
            // Starts a purchase of the first product in the in-app list.
            GoogleIAB.purchaseProduct(MTSInApps.Instance.allSkus[0]);
        }
    }
}
