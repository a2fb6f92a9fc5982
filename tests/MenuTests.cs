/*
 * Tests the menu through the example's scene by building it, stepping game time or clicking
 * buttons with MenuScene.Step, and then checking object positions, saved prefs and Engine.Log. Log
 * lines are compared whole, with the game time in their six-wide prefix, so a change in frame
 * timing or log wording breaks them.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// Each test builds the example's scene on a fresh engine and prefs; the engine's state is static,
// and the tests of one class don't run in parallel.
public class MenuTests
{
    public MenuTests()
    {
        // The prefs live in a file in the working folder, so without this a test would see what an
        // earlier test saved.
        PlayerPrefs.DeleteAll();
    }

    /// <summary>
    /// Searches every object, hidden ones too, unlike GameObject.Find, which only returns active
    /// objects.
    /// </summary>
    static string Position(string name) => Engine.Objects.Find(o => o.name == name).transform.position.ToString();
    static bool Logged(string line) => Engine.Log.Contains(line);

    [Fact]
    public void FirstRunSavesTheDefaultsAndRunsTheMenuActions()
    {
        Menu.Money = 250;
        // showedtimes is static and keeps counting across tests, so the check is against the value
        // before this build, not an absolute count.
        int loads = Menu.showedtimes;
        MenuScene.Build();
        Assert.True(Logged("[  0.00] gameConfigs.runActions page " + gameConfigs.MENU_page));
        string[] guns = { gameEnum.GunNumber1, gameEnum.GunNumber2, gameEnum.GunNumber3, gameEnum.GunNumber4, gameEnum.GunNumber5 };
        Assert.Equal(new[] { "true", "false", "false", "false", "false" }, guns.Select(PlayerPrefs.GetString));
        Assert.Equal(1, PlayerPrefs.GetInt(gameEnum.LevelsUnlocked));
        Assert.Equal(250, PlayerPrefs.GetInt(gameEnum.totmoney));
        Assert.Equal(loads + 1, Menu.showedtimes);
    }

    [Fact]
    public void ReturningPlayerGetsTheSavedGunsAndMoney()
    {
        PlayerPrefs.SetString(gameEnum.GunNumber1, "true");
        PlayerPrefs.SetString(gameEnum.GunNumber2, "true");
        PlayerPrefs.SetString(gameEnum.GunNumber3, "false");
        PlayerPrefs.SetString(gameEnum.GunNumber4, "true");
        PlayerPrefs.SetInt(gameEnum.LevelsUnlocked, 3);
        PlayerPrefs.SetInt(gameEnum.totmoney, 900);
        // Statics outlive a test; the all-false array makes the assertion below prove the guns
        // came from prefs. GunNumber5 is never set, and an unset key reads as "".
        SelectGun.UnlockGuns = new bool[5];
        Menu.Money = 0;
        MenuScene.Build();
        Assert.Equal(new[] { true, true, false, true, false }, SelectGun.UnlockGuns);
        Assert.Equal(900, Menu.Money);
        Assert.Equal(3, PlayerPrefs.GetInt(gameEnum.LevelsUnlocked));
    }

    [Fact]
    public void IntroFliesInTheDinoTheTitleAndTheButtons()
    {
        MenuScene.Build();
        MenuScene.Step("3");
        // The implicit bool operator turns a null result from GameObject.Find into false, so this
        // checks that both objects are hidden.
        Assert.False(GameObject.Find("Title") || GameObject.Find("play"));
        MenuScene.Step("17");
        Assert.Equal("(125, 11, 100)", Position("Main Camera"));
        Assert.Equal(new[] { "[  0.00] Footstepssound volume 0", "[  2.00] Footstepssound volume 1", "[  8.00] Footstepssound volume 0" },
            Engine.Log.Where(line => line.Contains("Footstepssound")));
        Assert.Equal("(130, 5, 125.27)", Position("Dino"));
        Assert.True(Logged("[  3.58] Dino animation Walk") && Logged("[  7.58] Dino animation Roaring"));
        Assert.True(Logged("[  7.50] Dinosound plays Roar") && Logged("[ 16.00] Dinosound clip Idle") && Logged("[ 16.00] Dinosound loop True")
            && Logged("[ 16.00] Dinosound plays Idle"));
        Assert.Equal("(130, 12, 116)", Position("Title"));
        Assert.Equal(Position("Cube5"), Position("DustEffect(Clone)"));
        Assert.Equal(new[] { "(0.4, 0.18, 5)", "(0.15, -0.05, 0)", "(0.48, 0.02, 0)", "(0.05, 0.02, 0)", "(0.74, 0.02, 0)" },
            new[] { "play", "store", "moregames", "rateme", "NoAds" }.Select(name => GameObject.Find(name).transform.position.ToString()));
    }

    [Fact]
    public void PlayDoesNothingWhileHidden()
    {
        MenuScene.Build();
        // At frame 0 the button's viewport y of -1 puts its centre below the screen.
        MenuScene.Step("play");
        MenuScene.Step("20");
        Assert.DoesNotContain(Engine.Log, line => line.Contains("LoadLevel"));
    }

    [Theory]
    [InlineData("play", "Application.LoadLevel SelectGun")]
    [InlineData("rateme", "Application.OpenURL https://play.google.com/store/apps/details?id=")]
    [InlineData("NoAds", "GoogleIAB.purchaseProduct noads: not paid")]
    [InlineData("moregames", "GameConfigs2015.moreGames")]
    public void ClickOnAShownButtonDoesItsJob(string button, string logged)
    {
        MenuScene.Build();
        // Twenty seconds is 1280 fixed frames of 1/64 s.
        MenuScene.Step("20");
        MenuScene.Step(button);
        // The art was drawn for 800 x 480; the stand-in's screen is 1280 x 720.
        Assert.Equal(new Rect(0, 0, 192, 90), GameObject.Find(button).GetComponent<GUITexture>().pixelInset);
        // The inset above works out as 120 × 1280 / 800 = 192 and 60 × 720 / 480 = 90. The
        // button's action has to appear in one of the last two log lines, and Contains lets the
        // store link end with any id.
        Assert.Single(Engine.Log.Skip(Engine.Log.Count - 2), line => line.Contains(logged));
    }

    [Fact]
    public void SettingsCloseMovesTheSettingsOutAndTheButtonsIn()
    {
        MenuScene.Build();
        MenuScene.Step("20");
        MenuScene.Step("Setting_Close");
        MenuScene.Step("3");
        Assert.Equal(new[] { "(0.07, 3.5, 5)", "(2, 0.83, 50)", "(1.5, 0.77, 6)", "(-2, 0.1, 1)", "(0.4, 0.18, 5)", "(0.74, 0.02, 0)" },
            new[] { "SettingsBG", "SettingTitle", "Setting_Close", "Sound_icon", "play", "NoAds" }.Select(Position));
    }
}
