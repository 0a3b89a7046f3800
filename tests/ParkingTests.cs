/*
 * Runs the parking build through scripted Host commands and checks each menu and level feature by
 * its effects: PlayerPrefs values, widget state and the lines the stubs print. Each test starts
 * from Game.Start or Game.PlayLevel, which give it a fresh prefs file. It then moves time with
 * "wait", gives input with "click", "stay", "exit" and "drag", and reads results through the
 * static helpers below. Tests share static state such as FuelScript.Fuel and the Host scene, so
 * they rely on the assembly-wide setting that turns off parallel runs.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ParkingTests
{
    /// <summary>
    /// Looked up again on every use, because a scene load replaces the menu object and a cached
    /// reference would point at the old one.
    /// </summary>
    static MainMenu Menu => UnityEngine.Object.FindObjectOfType<MainMenu>();
    /// <summary>
    /// Finds by object name, so a renamed object makes this throw on the null result instead of
    /// failing an assertion.
    /// </summary>
    static T Get<T>(string name) => GameObject.Find(name).GetComponent<T>();
    /// <summary>
    /// A requested load shows up here only after Host ends the frame, which is why tests wait after
    /// clicks that change scene.
    /// </summary>
    static string Scene => UnityEngine.SceneManagement.SceneManager.GetActiveScene().name;

    [Fact]
    public void P1_FirstStartWritesDefaultsPulsesPlayAndShowsAds()
    {
        Game.Start("parking");
        var output = Game.Run("wait 2.1");
        // The -1 default stands for a missing key, so reading 1, 0, 0 proves the first start wrote
        // all three values.
        Assert.Equal(new[] { 1, 0, 0 }, new[] { "Sound", "LevelLock", "Coins" }.Select(k => PlayerPrefs.GetInt(k, -1)));
        Assert.True(Menu.playBtnPointer.activeSelf);
        // A scale other than 1 after 2.1 s shows that the play pointer is being animated.
        Assert.NotEqual(1f, Menu.playBtnPointer.transform.localScale.x);
        Assert.False(Menu.MoreGames.enabled);
        Assert.Contains("Unity Ads initialised", output);
        Assert.Contains("AdMob interstitial loaded", output);
        Assert.Contains("Chartboost interstitial cached", output);
        Assert.Contains("Chartboost interstitial shown", output);
    }

    [Fact]
    public void P1_LaterStartKeepsPrefsAndShowsLocksPointerAndStars()
    {
        // With FirstTime already set, the defaults must not be rewritten, so the preset Sound 0
        // and Coins 70 have to survive startup.
        Game.Start("parking", ("FirstTime", 1), ("Sound", 0), ("Coins", 70), ("LevelLock", 2), ("moreGamesStatus", 1), ("Stars1", 2));
        Game.Run("wait 0.1", "click MainMenu BtnPlay", "wait 0.1");
        Assert.Equal(0, PlayerPrefs.GetInt("Sound"));
        Assert.Equal(70, PlayerPrefs.GetInt("Coins"));
        Assert.False(Menu.playBtnPointer.activeSelf);
        Assert.False(Menu.moreGamesPointer.activeSelf);
        Assert.True(Menu.MoreGames.enabled);
        // This is the expected visibility of the first five level buttons for LevelLock 2, checked
        // exactly as listed.
        Assert.Equal(new[] { true, false, false, true, true }, Menu.BtnLevels.Take(5).Select(l => l.activeSelf));
        // Stars1 is 2, so the stars component beside the level 1 button should show two of its
        // three stars.
        var stars = Menu.BtnLevels[1].transform.parent.GetComponent<stars>().Stars;
        Assert.Equal(new[] { true, true, false }, stars.Select(s => s.activeSelf));
    }

    [Fact]
    public void P1_ManagersLiveOnAndTheirCopiesDestroyThemselves()
    {
        Game.PlayLevel(0);
        Game.Run("click Levels BtnMenu", "wait 0.1");
        Assert.Equal("MainMenu", Scene);
        foreach (var name in new[] { "AdManager", "FuelManager", "SoundManager" })
            Assert.Single(Host.ActiveObjects(), g => g.name == name);
        Assert.Equal(1, PlayerPrefs.GetInt("Sound"));
    }

    [Fact]
    public void P2_SoundButtonsMuteAndUnmute()
    {
        Game.Start("parking");
        Game.Run("wait 0.1", "click MainMenu SoundOn", "wait 0.02");
        Assert.Equal(0, PlayerPrefs.GetInt("Sound"));
        // Muting must reach both the menu's own AudioSource and the persistent SoundManager.
        Assert.True(Get<AudioSource>("MainMenu").mute);
        Assert.True(Get<AudioSource>("SoundManager").mute);
        Assert.True(Menu.BtnSoundOff.activeSelf);
        Assert.False(Menu.BtnSoundOn.activeSelf);
        var output = Game.Run("click MainMenu SoundOff", "wait 0.02");
        Assert.Contains("sound click on MainMenu", output);
        Assert.Equal(1, PlayerPrefs.GetInt("Sound"));
        Assert.False(Get<AudioSource>("SoundManager").mute);
    }

    [Fact]
    public void P3_FirstPlayGoesStraightToLevelZeroAndEndsWithThreeStars()
    {
        Game.Start("parking");
        // On a first run BtnPlay skips the level dialog and loads level 0. The bar fills at 0.5
        // per second (see the 0.25 after 0.5 s below), so a 3 s stay completes the level at 2 s,
        // shown as "00:02". The final wait lets the complete dialog appear before "show" prints
        // it.
        var output = Game.Run("wait 3", "click MainMenu BtnPlay", "wait 1", "click Levels onDone", "stay Arrow Finish 3", "wait 3", "show");
        Assert.Equal(1, PlayerPrefs.GetInt("FirstTime"));
        Assert.Equal(0, PlayerPrefs.GetInt("Level"));
        Assert.Contains("scene GamePlay", output);
        // The reported label is the level index plus one, so index 0 appears as "Level1".
        Assert.Contains("Level1 : Started", output);
        Assert.Contains("LCDialog", output);
        Assert.Contains("  TxtTimeTakenLC text=\"00:02\"", output);
        Assert.Equal(3, output.Split('\n').Count(l => l.StartsWith("  Star")));
        // Finishing level 0 raises LevelLock from 0 to 1 and stores three stars for it.
        Assert.Equal(1, PlayerPrefs.GetInt("LevelLock"));
        Assert.Equal(3, PlayerPrefs.GetInt("Stars0"));
    }

    [Fact]
    public void P3_LaterPlayOpensTheLevelDialogWithAnInterstitialAndBackCloses()
    {
        Game.Start("parking", ("FirstTime", 1));
        var output = Game.Run("wait 0.1", "click MainMenu BtnPlay");
        Assert.True(Menu.LevelDialog.activeSelf);
        Assert.False(Menu.MenuDialog.activeSelf);
        Assert.Contains("AdMob interstitial shown", output);
        Game.Run("click MainMenu BtnLBack", "wait 0.1");
        Assert.False(Menu.LevelDialog.activeSelf);
        Assert.True(Menu.MenuDialog.activeSelf);
        Assert.Equal("MainMenu", Scene);
    }

    [Fact]
    public void P4_LevelButtonCostsFuelAndLoadsThatLevel_WithoutFuelOpensRefill()
    {
        // Fresh prefs start fuel at 10, so one level costs a unit and leaves 9; only the chosen
        // level object is active.
        var levels = Game.PlayLevel(4);
        Assert.Equal("GamePlay", Scene);
        Assert.Equal(4, PlayerPrefs.GetInt("Level"));
        Assert.Equal(9, PlayerPrefs.GetInt("Fuel"));
        Assert.Equal(new[] { 4 }, Enumerable.Range(0, 10).Where(i => levels.Lvls[i].activeSelf));

        Game.Start("parking", ("FirstTime", 1), ("Fuel", 0));
        // With Fuel 0 the level button must not load the level but open the refill dialog instead.
        Game.Run("wait 0.1", "click MainMenu BtnLevel 2", "wait 0.1");
        Assert.Equal("MainMenu", Scene);
        Assert.True(Menu.RefillDialog.activeSelf);
    }

    [Fact]
    public void P5_ControlsAreStoredSetTheSteeringFlagsAndApplyAtLevelStart()
    {
        Game.Start("parking");
        Game.Run("wait 0.1", "click MainMenu BtnSettings");
        Assert.True(Menu.SettingsDialog.activeSelf);
        Game.Run("click MainMenu BtnBack");
        Assert.False(Menu.SettingsDialog.activeSelf);
        var settings = RCC_Settings.Instance;
        // Each tuple holds the button, the Control value it stores, and the expected accelerometer
        // and wheel flags.
        foreach (var (button, control, tilt, wheel) in new[] { ("SteeringCtrl", 2, false, true), ("TiltingCtrl", 1, true, false), ("ButtonsCtrl", 0, false, false) })
        {
            Game.Run("click MainMenu BtnSettings", "click MainMenu " + button);
            Assert.Equal(control, PlayerPrefs.GetInt("Control"));
            Assert.Equal((tilt, wheel), (settings.useAccelerometerForSteering, settings.useSteeringWheelForSteering));
            Assert.True(Menu.MenuDialog.activeSelf);
        }

        // The flag is cleared first, so seeing it set again shows that level start reapplies
        // Control 1.
        settings.useAccelerometerForSteering = false;
        Game.PlayLevel(0, ("Control", 1));
        Assert.True(settings.useAccelerometerForSteering);
    }

    [Fact]
    public void P6_RefillAfterTheVideoOncePerMenuLoad()
    {
        Game.Start("parking", ("FirstTime", 1), ("Fuel", 0));
        // With no fuel, the level click opens the refill dialog; the rewarded video then refills
        // fuel to 10 and closes the dialog.
        var output = Game.Run("wait 0.1", "click MainMenu BtnLevel 1", "click MainMenu RefillEngery", "wait 0.02");
        Assert.Contains("Unity Ads shows rewardedVideo", output);
        Assert.Equal(10, FuelScript.Fuel);
        Assert.False(Menu.RefillDialog.activeSelf);

        // A second refill in the same menu load must leave fuel at 0.
        FuelScript.Fuel = 0;
        Game.Run("click MainMenu RefillEngery", "wait 0.02");
        Assert.Equal(0, FuelScript.Fuel);
        Game.Run("click MainMenu BtnLevel 1", "click MainMenu RefillBack");
        Assert.False(Menu.RefillDialog.activeSelf);
    }

    [Fact]
    public void P7_FuelIsShownAndTheComeBackNotificationScheduledOnQuitAndPause()
    {
        Game.Start("parking", ("Fuel", 4));
        Game.Run("wait 0.1");
        // The bar is fuel divided by 10, so Fuel 4 gives 0.4.
        Assert.Equal("4", Get<Text>("FuelText").text);
        Assert.Equal(0.4f, Get<Image>("Fuel Bar").fillAmount, 3);
        // Both pause and quit schedule the come-back notification 1800 s ahead while fuel is below
        // full.
        Assert.Contains("notification in 1800 s", Game.Run("pause"));
        Assert.Contains("notification in 1800 s", Game.Run("quit"));
        // CloseTime must be parseable, since the next start reads it to work out the time spent
        // away.
        Assert.True(DateTime.TryParse(PlayerPrefs.GetString("CloseTime"), out _));

        Game.Start("parking");
        // A fresh start has full fuel, so neither pause nor quit schedules anything.
        Assert.DoesNotContain("notification", Game.Run("wait 0.1", "pause", "pause", "quit"));
    }

    [Theory]
    [InlineData(4, 1000, 7)]
    [InlineData(4, 299, 4)]
    [InlineData(8, 3600, 10)]
    public void P7_FuelComesBackOneUnitPerFiveMinutesAwayUpToMax(int fuel, int secondsAway, int expected)
    {
        // One unit returns per full 300 s away, capped at 10: 1000 s gives 3 units (4 to 7), 299 s
        // gives none, and 3600 s gives 12 units, capped from 8 up to 10.
        Game.Start("parking", ("Fuel", fuel), ("CloseTime", DateTime.Now.AddSeconds(-secondsAway).ToString()));
        Game.Run("wait 0.1");
        Assert.Equal(expected, FuelScript.Fuel);
        Assert.Equal(expected, PlayerPrefs.GetInt("Fuel"));
    }

    [Fact]
    public void P8_TrucksCycleAndBuyingTakesCoins()
    {
        Game.Start("parking", ("Coins", 1500));
        // PrevTruck from the starting truck wraps round to truck 3.
        Game.Run("wait 0.1", "click MainMenu PrevTruck");
        Assert.Equal(3, Menu.TruckNum);
        Game.Run("click MainMenu btnBuy");
        // 1500 falls to 700, so truck 3 costs 800 coins.
        Assert.Equal((700, 1), (PlayerPrefs.GetInt("Coins"), PlayerPrefs.GetInt("Truck3Lock")));
        Game.Run("click MainMenu NextTruck");
        Assert.Equal(1, Menu.TruckNum);
        Game.Run("click MainMenu btnBuy", "click MainMenu NextTruck", "click MainMenu btnBuy");
        // Across the buy on truck 1 and the buy on truck 2, coins fall by 500 in all.
        Assert.Equal((200, 1), (PlayerPrefs.GetInt("Coins"), PlayerPrefs.GetInt("Truck2Lock")));
    }

    [Fact]
    public void P9_RateFromTheMenuOpensTheStoreAndRewardsOnce()
    {
        Game.Start("parking");
        var output = Game.Run("wait 0.1", "click MainMenu onRateUsYes", "click MainMenu onRateUsYes");
        // Each click opens the store page, but the 50-coin reward is paid only once.
        Assert.Equal(2, output.Split('\n').Count(l => l == "OpenURL market://details?id=com.cynotia.multi.level.car.parking"));
        Assert.Equal(50, PlayerPrefs.GetInt("Coins"));
        Assert.Equal(1, PlayerPrefs.GetInt("rateTutorial"));
    }

    [Fact]
    public void P10_MoreGamesShowsMoreAppsAndHidesThePointer()
    {
        Game.Start("parking");
        var output = Game.Run("wait 0.1", "click MainMenu moreGames");
        Assert.Contains("Chartboost more apps shown", output);
        Assert.Equal(1, PlayerPrefs.GetInt("moreGamesStatus"));
        Assert.False(Menu.moreGamesPointer.activeSelf);
    }

    [Theory]
    [InlineData("click MainMenu Quit")]
    [InlineData("click ButtonFunctions Exit")]
    public void P11_QuitButtonsQuitTheApplication(string click)
    {
        // Fuel 9 is below full, so quitting should also schedule the notification and write
        // CloseTime.
        Game.Start("parking", ("Fuel", 9));
        var output = Game.Run("wait 0.1", click, "show");
        Assert.Contains("Application quit", output);
        Assert.Contains("notification in", output);
        Assert.True(PlayerPrefs.HasKey("CloseTime"));
    }

    [Fact]
    public void P12_LevelStartsAtItsSpawnWithMissionTimerAndArrow()
    {
        var levels = Game.PlayLevel(2);
        Game.Run("wait 1.2");
        var level = levels.Lvls[2].GetComponent<LevelManager>();
        // The player must be placed at the level's InstPoint, and the instructions text is copied
        // from the level.
        Assert.Equal(level.InstPoint.position.x, levels.Player.position.x);
        Assert.Equal(level.instructions, levels.instructions.text);
        Assert.False(levels.missionDetailBox.activeSelf);
        Assert.Equal("01:18", levels.TxtTimer.text);
        var arrow = GameObject.Find("Arrow").transform;
        // The expected heading is Atan2(20, 40), about 26.57 degrees: the yaw for an offset of 20
        // along x and 40 along z.
        Assert.Equal(Mathf.Atan2(20, 40) * Mathf.Rad2Deg, arrow.eulerAngles.y, 2);
    }

    [Fact]
    public void P12_StayingFillsTheBarAndLeavingResetsIt()
    {
        var levels = Game.PlayLevel(0);
        Game.Run("stay Arrow Finish 0.5");
        var fill = GameObject.Find("Arrow").transform.FindChild("LoadingBar").FindChild("Image").GetComponent<Image>();
        // 0.5 s at 0.5 per second gives 0.25.
        Assert.Equal(0.25f, fill.fillAmount, 3);
        Game.Run("exit Arrow Finish");
        Assert.Equal(0f, fill.fillAmount);
        Assert.False(fill.transform.parent.gameObject.activeSelf);
        // Leaving before the bar fills resets it, hides it and leaves the level not complete.
        Assert.False(levels.LC);
    }

    [Theory]
    [InlineData(6, true, true)]
    [InlineData(9, false, true)]
    [InlineData(5, true, false)]
    public void P12_CompleteDialogHidesNextOnTheLastLevelAndAsksForARating(int level, bool next, bool rate)
    {
        var levels = Game.PlayLevel(level);
        var output = Game.Run("stay Arrow Finish 3", "wait 2.5");
        Assert.True(levels.LCDialog.activeSelf);
        Assert.Contains("sound complete on Levels", output);
        // Matches must be exactly one, so the completion is reported once even though the stay
        // goes on past the fill.
        Assert.Single(System.Text.RegularExpressions.Regex.Matches(output, "Level" + (level + 1) + " : Completed"));
        // Level 9 is the last one, so its dialog hides Next; level 5 does not ask for a rating.
        Assert.Equal(next, levels.nxtBtn.activeSelf);
        Assert.Equal(rate, levels.rateDialog.activeSelf);
    }

    [Theory]
    [InlineData(0, 3)]
    [InlineData(20, 2)]
    [InlineData(30, 1)]
    public void StarsGoByTheShareOfTheLimitTaken(float waitBeforeParking, int stars)
    {
        var levels = Game.PlayLevel(0);
        // Level 0 has a 60 s limit (time-up after 61 s, Timer 60 while paused). About 2, 22 and 32
        // s taken, roughly 3%, 37% and 53% of the limit, give 3, 2 and 1 stars.
        Game.Run("wait " + waitBeforeParking, "stay Arrow Finish 3", "wait 2");
        Assert.Equal(stars, levels.Stars);
        Assert.Equal(stars, StarsPref.getStars(0));
        Assert.Equal(stars, levels.StarsObj.Count(s => s.activeSelf));
    }

    [Fact]
    public void StoredStarsAreOnlyRaised()
    {
        Game.PlayLevel(0, ("Stars0", 3));
        // A 30 s wait earns one star, yet the stored 3 must stay.
        Game.Run("wait 30", "stay Arrow Finish 3", "wait 2");
        Assert.Equal(3, StarsPref.getStars(0));
    }

    [Theory]
    [InlineData(6, 6, 7)]
    [InlineData(7, 7, 7)]
    [InlineData(2, 5, 5)]
    public void UnlockRaisesLevelLockBelowIndexSevenAndNeverLowersIt(int level, int lockBefore, int lockAfter)
    {
        // Level 6 raises lock 6 to 7, level 7 leaves 7 unchanged, and level 2 leaves a higher lock
        // of 5 unchanged.
        Game.PlayLevel(level, ("LevelLock", lockBefore));
        Game.Run("stay Arrow Finish 3");
        Assert.Equal(lockAfter, PlayerPrefs.GetInt("LevelLock"));
    }

    [Fact]
    public void TimerShowsMinutesAndSeconds()
    {
        var levels = Game.PlayLevel(3);
        Game.Run("wait 15.5");
        // Seconds are truncated, so 74.5 s left is shown as "01:14".
        Assert.Equal("01:14", levels.TxtTimer.text);
    }

    [Fact]
    public void P13_TimeUpEndsTheLevel()
    {
        var levels = Game.PlayLevel(0);
        var output = Game.Run("wait 61");
        Assert.Equal("Time Up", levels.TxtTimeTakenGO.text);
        Assert.True(levels.GODialog.activeSelf);
        Assert.False(levels.GamePlay.activeSelf);
        Assert.Contains("sound failed on Levels", output);
        Assert.Contains("Level1 : Failed", output);
        // After time-up, the body is left free except for Z movement.
        Assert.Equal(RigidbodyConstraints.FreezePositionZ, levels.Player.GetComponent<Rigidbody>().constraints);
    }

    [Fact]
    public void P14_ReviveGivesTheTimeBackAndTheCountdownGoesOn()
    {
        var levels = Game.PlayLevel(1);
        Game.Run("wait 71");
        // After running out of time on level 1, the revive watches a rewarded video and resumes
        // the countdown.
        var output = Game.Run("click Levels BtnRevive", "wait 1.5");
        Assert.Contains("Unity Ads shows rewardedVideo", output);
        Assert.False(levels.GODialog.activeSelf);
        Assert.False(levels.LF);
        Assert.Equal("01:08", levels.TxtTimer.text);
        Assert.True(levels.GamePlay.activeSelf);
        Assert.Equal(RigidbodyConstraints.None, levels.Player.GetComponent<Rigidbody>().constraints);
        Game.Run("wait 4", "stay Arrow Finish 3", "wait 2");
        // "00:07" matches the 1.5 + 4 + 2 s that passed after the revive, with seconds truncated.
        Assert.Equal("00:07", levels.TxtTimeTakenLC.text);
        Assert.Equal(3, levels.Stars);
    }

    [Fact]
    public void P15_PauseFreezesAndResumeUndoesIt()
    {
        var levels = Game.PlayLevel(0);
        Game.Run("click Levels BtnPause", "wait 5");
        var body = levels.Player.GetComponent<Rigidbody>();
        Assert.Equal(RigidbodyConstraints.FreezeAll, body.constraints);
        Assert.True(levels.PauseDialog.activeSelf);
        Assert.False(levels.GamePlay.activeSelf);
        // While paused, 5 s of waiting must not reduce the 60 s Timer.
        Assert.Equal(60f, levels.Timer);
        Game.Run("click Levels BtnResume", "wait 1.5");
        Assert.Equal(RigidbodyConstraints.None, body.constraints);
        Assert.False(levels.PauseDialog.activeSelf);
        Assert.True(levels.GamePlay.activeSelf);
        // 1.5 s after resume, 58.5 s is left, shown as "00:58".
        Assert.Equal("00:58", levels.TxtTimer.text);
    }

    [Fact]
    public void P16_RetryAndNextCostFuelAndShowAVideo_MenuGoesBack()
    {
        var first = Game.PlayLevel(3);
        // Retry plays a video, costs one fuel (9 to 8) and reloads the same level as a new Levels
        // instance.
        var output = Game.Run("click Levels BtnRetry", "wait 0.1");
        Assert.Contains("Unity Ads shows video", output);
        Assert.Equal(8, PlayerPrefs.GetInt("Fuel"));
        Assert.NotSame(first, UnityEngine.Object.FindObjectOfType<Levels>());
        Assert.Equal(3, PlayerPrefs.GetInt("Level"));
        Game.Run("click Levels BtnNext", "wait 0.1");
        Assert.Equal((4, 7), (PlayerPrefs.GetInt("Level"), PlayerPrefs.GetInt("Fuel")));
        Assert.True(UnityEngine.Object.FindObjectOfType<Levels>().Lvls[4].activeSelf);

        FuelScript.Fuel = 0;
        // With no fuel, Next neither changes Level nor leaves GamePlay, while Retry returns to the
        // menu.
        Game.Run("click Levels BtnNext", "wait 0.1");
        Assert.Equal(("GamePlay", 4), (Scene, PlayerPrefs.GetInt("Level")));
        Game.Run("click Levels BtnRetry", "wait 0.1");
        Assert.Equal("MainMenu", Scene);
    }

    [Fact]
    public void P17_RatingInALevel()
    {
        var levels = Game.PlayLevel(6);
        Game.Run("stay Arrow Finish 3", "wait 2.5");
        var output = Game.Run("click Levels onRateUsYes");
        Assert.Contains("OpenURL market://details?id=com.cynotia.multi.level.car.parking", output);
        Assert.Equal(1, PlayerPrefs.GetInt("rateTutorial"));
        Assert.False(levels.rateDialog.activeSelf);
        Assert.False(levels.img.activeSelf);
        foreach (var answer in new[] { "onRateUsNo", "onRateUsLater" })
        {
            // The dialog is reopened by hand so that each answer's close can be checked.
            levels.rateDialog.SetActive(true);
            Game.Run("click Levels " + answer);
            Assert.False(levels.rateDialog.activeSelf);
        }
    }

    [Fact]
    public void P18_SocialPagesRewardOnceAndTwitterOnlyAfterFacebook()
    {
        var levels = Game.PlayLevel(0);
        // Twitter is clicked before Facebook and both are clicked twice, yet all five clicks
        // together pay 50 coins.
        var output = Game.Run("click Levels Twiter", "click Levels FB", "click Levels FB", "click Levels Twiter", "click Levels Twiter");
        Assert.Contains("OpenURL https://www.facebook.com/CynotiaStudios", output);
        Assert.Contains("OpenURL https://twitter.com/CynotiaStudios", output);
        Assert.False(levels.fbRing.activeSelf);
        Assert.False(levels.twitterRing.activeSelf);
        Assert.Equal(50, PlayerPrefs.GetInt("Coins"));

        levels = Game.PlayLevel(0, ("Coins", 0));
        // The back buttons mark both pages as visited without paying, so later visits add no
        // coins.
        Game.Run("click Levels fbBack", "click Levels twitterBack", "click Levels FB", "click Levels Twiter");
        Assert.Equal((1, 1, 0), (PlayerPrefs.GetInt("fbStatus"), PlayerPrefs.GetInt("twitterStatus"), PlayerPrefs.GetInt("Coins")));
    }

    [Fact]
    public void P19_ScoresAreReportedAndTheBoardShown()
    {
        Game.Start("parking");
        // Two score reports go to the Local stub, which prints each board's scores highest first.
        var output = Game.Run("wait 0.1", "click AdManager BtnScore", "click AdManager BtnScore", "click AdManager ShowLeaderBoard");
        Assert.Contains("leaderboard test-leaderboard: 2, 1", output);
    }

    [Fact]
    public void P20_MovingParts()
    {
        Game.Start("parking");
        var truck = GameObject.Find("ShowcaseTruck").transform;
        Game.Run("wait 1");
        // The showcase truck turns over time: 50 degrees after 1 s, then 91 after 4 s.
        Assert.Equal(50, truck.eulerAngles.y, 0);
        Game.Run("wait 3");
        Assert.Equal(91, truck.eulerAngles.y, 0);
        Game.Run("drag Truck 3 2");
        Assert.Equal(40, GameObject.Find("Truck").transform.eulerAngles.x, 3);

        Game.PlayLevel(0);
        var finish = GameObject.Find("Finish").transform;
        // 100 samples 0.02 s apart cover 2 s of the finish marker's pulse, which stays between 1
        // and 1.2 and scales x and z alike.
        var widths = Enumerable.Range(0, 100).Select(_ => { Game.Run("wait 0.02"); return finish.localScale; }).ToList();
        Assert.Equal(1.2f, widths.Max(w => w.x), 1);
        Assert.Equal(1f, widths.Min(w => w.x), 1);
        Assert.All(widths, w => Assert.Equal(w.x, w.z));
    }

    [Fact]
    public void P21_TheLogViewerDrawsTheLogLines()
    {
        Game.Start("parking");
        var output = Game.Run("wait 0.1", "show");
        // "show" draws the on-screen log viewer, which should include the LevelLock line logged at
        // startup.
        Assert.Contains("gui LevelLock 0", output);
    }
}
