/*
 * Drives the main menu, store, mission selection and ad scenes through console commands, then
 * checks the prefs, loaded level, selected aircraft, drawn images, labels and plug-in logs that
 * result. Every test starts a scene with Player.Start and clicks the fixed screen points named by
 * the constants. Many then wait a frame with "wait 0" so the next draw reflects the click. Where a
 * pref is changed outside the menu, build index 0 is reloaded and a frame is waited before the
 * buttons are used.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
    /// <summary>
    /// Each constant is a console command that clicks one fixed screen point. The store reuses the
    /// menu's Next and Prev points, and Lock is the store's buy or unlock button.
    /// </summary>
    const string Play = "click 350 680", Store = "click 540 680", Share = "click 730 680", More = "click 920 680",
        Sound = "click 90 100", Prev = "click 120 360", Next = "click 1150 360", Back = "click 60 100", Lock = "click 620 340";

    /// <summary>
    /// Lists which of the five aircraft models GameObject.Find returns, in this fixed order, so an
    /// exact array check proves that only the selected model is in the scene.
    /// </summary>
    static string[] Shown() => new[] { "Gunship", "BlackHawk", "Mi24", "Tiger", "F16" }.Where(n => Find(n) != null).ToArray();

    [Fact]
    public void FirstStartSeedsThePrefsAndALaterStartKeepsThem()
    {
        // GetTempFileName creates the file, so it is deleted at once; the first start must then
        // find no saved prefs at that path.
        string file = Path.GetTempFileName();
        File.Delete(file);
        Player.Start("MainMenu", file);
        // The expected seeds, key by key: Level 1, Gunship unlocked, the other four aircraft
        // locked, FirstStart 1 and both balances 0.
        Assert.Equal(new[] { 1, 1, 0, 0, 0, 0, 1, 0, 0 }, new[] { "Level", "Gunship", "BlackHawk", "Mi24", "Tiger", "F16", "FirstStart", "TotalDoller", "TotalCoins" }.Select(k => PlayerPrefs.GetInt(k)));
        PlayerPrefs.SetInt("TotalDoller", 700);
        PlayerPrefs.SetInt("Level", 4);
        PlayerPrefs.Save();

        // A second start from the same file must keep the saved 700 dollars and level 4 instead of
        // seeding again, and the menu label must show the kept balance.
        Player.Start("MainMenu", file);
        File.Delete(file);
        Assert.Equal(700, PlayerPrefs.GetInt("TotalDoller"));
        Assert.Equal(4, PlayerPrefs.GetInt("Level"));
        Assert.True(Wrote("Total Dollars $700"));
    }

    [Fact]
    public void MenuShowsBalancesButtonsAndOnlyTheSelectedModel()
    {
        Player.Start("MainMenu");
        // With fresh prefs both balances read zero, the four main buttons are drawn in their off
        // image, and the sound button is drawn as on.
        Assert.True(Wrote("Total Dollars $0") && Wrote("Total Coins: 0"));
        Assert.All(new[] { "play_off", "store_off", "share_off", "more_off", "sound_on" }, b =>
            Assert.Contains(Host.Drawn, d => d.Kind == "button" && d.Image == "MainMenu/" + b));
        // Gunship is the default selection, so it is the only model found.
        Assert.Equal(new[] { "Gunship" }, Shown());
    }

    [Fact]
    public void NextAndPrevStepOverLockedAircraftAndWrap()
    {
        Player.Start("MainMenu");
        // With Gunship the only unlocked aircraft, the Next arrow image is not drawn at all.
        Assert.DoesNotContain(Host.Drawn, d => d.Image == "MainMenu/Next_off");
        PlayerPrefs.SetInt("Tiger", 1);
        // After Tiger is unlocked in the prefs, build index 0 is reloaded and a frame is waited
        // before Next is clicked.
        Host.Load(0);
        // Next from Gunship skips the locked BlackHawk and Mi24 and lands on Tiger, which becomes
        // both the shown model and AppLevelData.PlayerHelicopter.
        Run("wait 0", Next);
        Assert.Equal(new[] { "Tiger" }, Shown());
        Assert.Equal("Tiger", AppLevelData.PlayerHelicopter);
        // Next from Tiger skips the locked F16 and wraps to Gunship; Next then Prev goes to Tiger
        // and back again.
        Run(Next);
        Assert.Equal("Gunship", AppLevelData.PlayerHelicopter);
        Run(Next, Prev);
        Assert.Equal(new[] { "Gunship" }, Shown());
        Assert.Equal("Gunship", AppLevelData.PlayerHelicopter);
        PlayerPrefs.SetInt("Mi24", 1);
        Host.Load(0);
        // With Mi24 also unlocked, the reload starts again at Gunship, and two Nexts go Gunship,
        // Mi24, Tiger.
        Run("wait 0", Next, Next);
        Assert.Equal("Tiger", AppLevelData.PlayerHelicopter);
    }

    [Fact]
    public void PlayLoadsTheSelectionMenu()
    {
        Player.Start("MainMenu");
        Run(Play);
        // Build index 9 is the selection menu.
        Assert.Equal(9, Application.loadedLevel);
    }

    [Fact]
    public void ShareSharesThroughThePlugInAndUnlocksTiger()
    {
        Player.Start("MainMenu");
        Run(Share);
        Assert.True(Logged("SocialNetworks.ShareURL"));
        // Sharing calls the share plug-in and also unlocks Tiger in the prefs.
        Assert.Equal(1, PlayerPrefs.GetInt("Tiger"));
    }

    [Fact]
    public void MoreOpensTheDeveloperPage()
    {
        Player.Start("MainMenu");
        Run(More);
        Assert.True(Logged("Application.OpenURL https://play.google.com/store/apps/developer"));
    }

    [Fact]
    public void SoundTogglesThePauseAndTheIcon()
    {
        Player.Start("MainMenu");
        // Each click toggles AudioListener.pause, and the frame waited after it lets the icon
        // redraw to match.
        Run(Sound, "wait 0");
        Assert.True(AudioListener.pause && Drew("MainMenu/sound_off"));
        Run(Sound, "wait 0");
        Assert.True(!AudioListener.pause && Drew("MainMenu/sound_on"));
    }

    [Fact]
    public void EscapeAsksToExitTickQuitsCrossReturns()
    {
        Player.Start("MainMenu");
        Run("key Escape");
        Assert.True(Drew("MainMenu/Exit_title"));
        // The point 800 450 is the cross, which closes the dialog and brings the menu back; 540
        // 450 is the tick, which quits.
        Run("click 800 450", "wait 0");
        Assert.False(Drew("MainMenu/Exit_title"));
        Assert.True(Drew("MainMenu/play_off"));
        Run("key Escape", "click 540 450");
        Assert.True(Host.QuitRequested && Logged("Application.Quit"));
    }

    [Fact]
    public void CameraStartsAboveBehindAndADragOrbitsWithinThePitchLimits()
    {
        Player.Start("MainMenu");
        Transform camera = Find("MainCamera").transform;
        // The start (0, 4, -12) lies about 12.65 from the origin. After a drag, though, the camera
        // sits exactly 12 away, so the orbit radius is 12 and not the starting distance.
        Assert.Equal((0f, 4f, -12f), (camera.position.x, camera.position.y, camera.position.z));
        // The 1000-unit vertical part of the drag drives the pitch to its upper limit of 80
        // degrees, while the 10-unit horizontal part turns the yaw to 30.
        Run("drag 10 1000");
        Assert.Equal(12, camera.position.magnitude, 3);
        Assert.Equal(80, camera.rotation.eulerAngles.x, 2);
        Assert.Equal(30, camera.rotation.eulerAngles.y, 2);
        // Dragging 2000 the other way stops at the lower limit of 10 degrees, so the pitch stays
        // within 10 to 80.
        Run("drag 0 -2000");
        Assert.Equal(10, camera.rotation.eulerAngles.x, 2);
        // After a lift, a new touch that does not move must leave the pitch where it was rather
        // than make it jump.
        Run("lift", "drag 0 0");
        Assert.Equal(10, camera.rotation.eulerAngles.x, 2);
    }

    [Fact]
    public void StoreShowsDetailsIconsAndBalanceStepsWithoutWrapAndGoesBack()
    {
        Player.Start("MainMenu");
        PlayerPrefs.SetInt("Tiger", 1);
        Host.Load(0);
        // The store opens on its first aircraft, titled Apache, even though Tiger was selected on
        // the menu. That item shows gun icons, no bomb icon, no Prev arrow and no balance label.
        Run("wait 0", Next, Store, "wait 0");
        Assert.True(Wrote("Apache") && Drew("StoreMenu/BigGun_Icons") && Drew("StoreMenu/Gun_Icon"));
        Assert.False(Drew("StoreMenu/DropBombs_icon") || Drew("MainMenu/Prev_off"));
        Assert.DoesNotContain(Host.Drawn, d => d.Text != null && d.Text.StartsWith("Total"));
        // A priced aircraft shows its price and the balance in its own currency: BlackHawk costs
        // $500 against the dollar total, and F-16 costs 1000 Coins against the coin total.
        Run(Next, "wait 0");
        Assert.True(Wrote("Black Hawk") && Wrote("$500") && Wrote("Total Dollars $0") && Drew("StoreMenu/DropBombs_icon"));
        Assert.Equal(new[] { "BlackHawk" }, Shown());
        // Three more Nexts reach F-16, the last item, where no Next arrow is drawn; a Next then
        // Prev lands on Tiger rather than wrapping.
        Run(Next, Next, Next, "wait 0");
        Assert.True(Wrote("F-16") && Wrote("1000 Coins") && Wrote("Total Coins: 0") && Drew("StoreMenu/Big_Missile_Icon"));
        Assert.False(Drew("MainMenu/Next_off"));
        Run(Next, Prev, "wait 0");
        Assert.True(Wrote("Tiger"));
        // Going back returns to the menu with Gunship selected and shown, not the Tiger chosen
        // before the store opened.
        Run(Back, "wait 0");
        Assert.True(Wrote("Total Coins: 0") && Drew("MainMenu/play_off"));
        Assert.Equal(new[] { "Gunship" }, Shown());
        Assert.Equal("Gunship", AppLevelData.PlayerHelicopter);
    }

    [Theory]
    [InlineData(1, "BlackHawk", "TotalDoller", 500)]
    [InlineData(2, "Mi24", "TotalDoller", 1000)]
    [InlineData(4, "F16", "TotalCoins", 1000)]
    public void BuyingLowersTheBalanceAndUnlocksOnlyWhenItIsEnough(int index, string aircraft, string balance, int price)
    {
        Player.Start("MainMenu");
        // A balance one short of the price leaves both the balance and the lock pref unchanged.
        // With 50 to spare, the price is taken and the aircraft unlocked; for BlackHawk, 499 stays
        // 499, then 550 becomes 50.
        PlayerPrefs.SetInt(balance, price - 1);
        Run(Store);
        // Next is pressed index times from the store's first item, so index picks the aircraft: 1
        // is BlackHawk, 2 is Mi24 and 4 is F16.
        for (int i = 0; i < index; i++) Run(Next);
        Run(Lock);
        Assert.Equal((price - 1, 0), (PlayerPrefs.GetInt(balance), PlayerPrefs.GetInt(aircraft)));
        PlayerPrefs.SetInt(balance, price + 50);
        Run(Lock);
        Assert.Equal((50, 1), (PlayerPrefs.GetInt(balance), PlayerPrefs.GetInt(aircraft)));
        // Back on the menu, Next from Gunship skips the aircraft that are still locked and selects
        // the one just bought.
        Run(Back, "wait 0", Next);
        Assert.Equal(aircraft, AppLevelData.PlayerHelicopter);
    }

    [Fact]
    public void TigersLockButtonSharesAndUnlocks()
    {
        Player.Start("MainMenu");
        // Three Nexts reach Tiger, whose lock button shares instead of charging.
        Run(Store, Next, Next, Next, Lock);
        Assert.True(Logged("SocialNetworks.ShareURL") && PlayerPrefs.GetInt("Tiger") == 1);
        Run(Back, "wait 0", Next);
        Assert.Equal("Tiger", AppLevelData.PlayerHelicopter);
    }

    [Fact]
    public void SelectionOpensMissionsUpToTheLevelAndLoadsTheClickedOne()
    {
        Player.Start("MainMenu");
        Run(Play, "wait 0");
        // At Level 1 only mission 1 is open, and missions 2 to 8 each draw a lock image.
        Assert.Contains(Host.Drawn, d => d.Kind == "button" && d.Image == "Level1");
        Assert.True(Enumerable.Range(2, 7).All(i => Drew("LevelLock" + i)));
        // A click on locked mission 2 loads nothing, so the selection scene stays loaded; a click
        // on mission 1 shows the loading image and loads build index 1.
        Run("click 510 280");
        Assert.Equal(9, Application.loadedLevel);
        Run("click 260 280");
        Assert.True(Drew("SelectionMenu/Loading"));
        Assert.Equal(1, Application.loadedLevel);
    }

    [Fact]
    public void SelectionBackLoadsTheMainMenu()
    {
        Player.Start("SelectionMenu");
        Run(Back);
        Assert.Equal(0, Application.loadedLevel);
    }

    [Fact]
    public void TheOlderSelectionScreenOpensMissionOneAndLocksTheRest()
    {
        Player.Start("SelectionMenu1");
        // Seven of this screen's mission buttons are drawn locked, and 200 280 is mission 1.
        Assert.Equal(7, Host.Drawn.Count(d => d.Image == "SelectionMenu/lock"));
        Run("click 200 280");
        Assert.Equal(1, Application.loadedLevel);
    }

    [Fact]
    public void AdsScriptInitializesShowsAVideoAdAndTheBanner()
    {
        Player.Start("MainMenu");
        // Starting the menu alone is enough to initialize and show the video ad and to show the
        // banner.
        Assert.True(Logged("Advertisement.Initialize") && Logged("Advertisement.Show"));
        Assert.True(AdsManager.Instance.BannerShown);
    }

    [Fact]
    public void GamePlayAdsHandlesEachFlagOnce()
    {
        Player.Start("SelectionMenu");
        Run("wait 0");
        // All flags are set within one frame and the log is cleared first. The exact list after
        // 0.1 seconds therefore holds only what the ads script did with these flags, in that
        // order.
        foreach (string flag in new[] { "interstitial", "paused", "heyzap" }) PlayerPrefs.SetInt(flag, 1);
        PlayerPrefs.SetInt("banner", 0);
        Host.Logs.Clear();
        Run("wait 0.1");
        Assert.Equal(new[] { "AdsManager: banner hidden", "AdsManager: interstitial shown", "AdsManager: banner shown at top",
            "AdsManager: Heyzap ad shown", "AdsManager: Heyzap ad shown" }, Host.Logs);
        // Banner 1 shows the banner, after which the pref reads -1, so the same flag is not acted
        // on again.
        PlayerPrefs.SetInt("banner", 1);
        Run("wait 0.1");
        Assert.True(AdsManager.Instance.BannerShown);
        Assert.Equal(-1, PlayerPrefs.GetInt("banner"));
    }

    [Fact]
    public void AdsTestShowsTheBannerAndItsButtonAnInterstitial()
    {
        Player.Start("AdsTest");
        Assert.True(AdsManager.Instance.BannerShown);
        // The point 50 50 is this scene's interstitial button.
        Run("click 50 50");
        Assert.True(Logged("AdsManager: interstitial shown"));
    }
}
