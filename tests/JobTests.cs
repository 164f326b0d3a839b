/*
 * Run sends command lines to the host with the console redirected and returns the printed lines,
 * and Sees asserts that given lines appear whole. Objects, PlayerPrefs, Time and the singletons
 * are static and outlive a test. The constructor therefore clears the prefs and the billing flag,
 * most tests begin with a load, and parallel runs are turned off.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// One test a job of ../shared/JOBS.md, typed into example/'s host as a player would, read from what it prints.
public class JobTests
{
    /// <summary>
    /// Runs once, because each Start call adds the scene builder to sceneLoaded again, which would
    /// build every scene once more.
    /// </summary>
    static JobTests()
    {
        Host.Start();
    }

    public JobTests()
    {
        // xunit makes one instance per test, so no bought mode or paid billing carries over from
        // another test.
        PlayerPrefs.DeleteAll();
        ZallalinSDK.paid = false;
    }

    // Runs the commands, one a line, and gives back the lines printed.
    static string[] Run(string commands)
    {
        var output = new StringWriter();
        // Each Run swaps in a fresh writer, so only this call's lines are returned; that writer
        // stays the console afterwards.
        Console.SetOut(output);
        foreach (var command in commands.Split('\n')) Host.Command(command);
        return output.ToString().Split(Environment.NewLine);
    }

    static void Sees(string[] output, params string[] lines)
    {
        foreach (var line in lines) Assert.Contains(line, output);
    }

    /// <summary>
    /// Looks through all objects, inactive ones included, unlike GameObject.Find, and throws if the
    /// name is missing.
    /// </summary>
    static GameObject Obj(string name) => GameObject.all.First(g => g.name == name);

    [Fact]
    public void TitleScreenShowsTheLockUntilFreeModeIsBought()
    {
        Sees(Run("load Cover\nlook"), "LockFreeModeButton active", "FreeModePrice active text \"$3.99\"");
        PlayerPrefs.SetInt("FreeModeIsUnLock", 1);
        Sees(Run("load Cover\nlook"), "NormalFreeModeButton active");
    }

    [Fact]
    public void ProModeLoadsIngameTheFirstTimeAndTheGarageLater()
    {
        PlayerPrefs.SetInt("IsFreeMode", 1);
        // The 0.1 s wait is 6 frames, in which Cover, Loading and ingame follow one another, each
        // load applied at the start of a frame.
        Sees(Run("load Cover\nCover.OnProMode\nwait 0.1\nlook"), "Load scene: Loading", "Load scene: ingame", "UI active");
        Assert.Equal(0, PlayerPrefs.GetInt("IsFreeMode"));
        Sees(Run("load Cover\nCover.OnProMode\nwait 0.1"), "Load scene: Garage");
    }

    [Fact]
    public void LockedFreeModeShowsItsPanel()
    {
        var output = Run("load Cover\nCover.OnFreeMode\nwait 0.5\nlook\nCover.HideFreePanel\nwait 0.5\nlook");
        // Hiding only scales the panel to zero, so both looks show it active, the second at scale
        // zero.
        Sees(output, "Analytics: UnlockGameModeShowMenu Free Run ", "FreeModePanel active", "FreeModePanel active scale (0.00, 0.00, 0.00)");
        Assert.DoesNotContain("Load scene: Loading", output);
    }

    [Fact]
    public void BuyingFreeModeUnlocksItOnlyWhenPaid()
    {
        Sees(Run("load Cover\nCover.OnRealMoneyBuy\nlook"), "Billing FreeModeKey_6: unpaid", "LockFreeModeButton active");
        ZallalinSDK.paid = true;
        // No load here: the Cover from the last Run is tapped again, and with paid set, billing
        // calls its BuySucceeded at once.
        Sees(Run("Cover.OnRealMoneyBuy\nlook\nCover.OnFreeMode\nwait 0.1"), "NormalFreeModeButton active", "Load scene: Garage");
        Assert.Equal(1, PlayerPrefs.GetInt("IsFreeMode") * PlayerPrefs.GetInt("HaveEnteredFreeMode"));
        PlayerPrefs.DeleteAll();
        Sees(Run("load Cover\nCover.UnlockFreeMode\nlook"), "NormalFreeModeButton active");
    }

    [Fact]
    public void SocialPanelTogglesOnEachTap()
    {
        Sees(Run("load Cover\nCover.ToggleSocial\nwait 0.5\nlook"), "SettingSocial active");
        Sees(Run("Cover.ToggleSocial\nwait 0.5\nlook"), "SettingSocial active scale (0.00, 0.00, 0.00)");
    }

    [Fact]
    public void CoinCounterFollowsTheMoneyAndOpensTheShop()
    {
        Run("load Cover");
        Main.Sington().GetUserData().money = 1500;
        Sees(Run("Coins.OnShop\nwait 1.9\nlook\nwait 0.2"), "CoinsText active text \"1500\"", "Load scene: Shop");
    }

    [Fact]
    public void NumbersAreGroupedBeforeTheDecimalPoint()
    {
        // Digits are grouped in threes leftward from the decimal point and the fraction is left
        // alone; a group size of 4 with a space separator gives 1 2345.
        Assert.Equal("1,234,567", Coins.ToSeparatedNumber("1234567"));
        Assert.Equal("12,345.678", Coins.ToSeparatedNumber("12345.678"));
        Assert.Equal("1 2345", Coins.ToSeparatedNumber("12345", 4, " "));
    }

    [Fact]
    public void HudShowsTimeLevelMissionsAndInfo()
    {
        // The scene's time of 125 must read 02:05, and the mission texts are the counts 1/3 and
        // 0/2, since the stone counter is left unset.
        Sees(Run("load ingame\nCarParkUICtrl.ShowInfo Go\nCarParkUICtrl.FreashGoodData Good\nwait 0.5\nlook"), "gameTimeText active text \"02:05\"", "levelText active text \"LEVEL1\"",
            "missionNumber active text \"1/3\"", "stoneMissionNumber active text \"0/2\"", "FailinfoText active text \"Go\"", "goodText active text \"Good\"", "ShowInfo active");
    }

    [Fact]
    public void PauseOpensAndClosesAfterItsTween()
    {
        Sees(Run("load ingame\nCarParkUICtrl.OpenPause\nwait 0.5\nlook"), "Pause active");
        // The panel shrinks to zero within 0.5 s but is deactivated later, so the first look finds
        // it active and the second finds it inactive.
        Sees(Run("CarParkUICtrl.ClosePause\nwait 0.5\nlook\nwait 0.5\nlook"), "Pause active scale (0.00, 0.00, 0.00)", "Pause inactive scale (0.00, 0.00, 0.00)");
    }

    [Fact]
    public void WinFailAndFreeRunResults()
    {
        // The expected 420 equals 300 + 120, the first two SetWinInfo arguments.
        var output = Run("load ingame\nCarParkUICtrl.OpenWin\nCarParkUICtrl.SetWinInfo 300 120 3 95s x100 x1\nCarParkUICtrl.OpenFail\nCarParkUICtrl.OpenFail\nCarParkUICtrl.SetFreeInfo 4 50 250\nwait 0.5\nlook");
        Sees(output, "win active", "Fail active", "totalBonus active text \"420\"", "freeNum active text \"x4\"", "guideMoney active text \"x50\"");
        Assert.Single(output, "Sound: Fail");
    }

    [Fact]
    public void LoaderArmFollowsItsSlidersAndStops()
    {
        // 30 degrees is half of RotationItem's default 0 to 60 range, so percent 50; the shovel's
        // 60 in the next step is percent 100.
        Sees(Run("load ingame\nCarParkUICtrl.OnCrankDown\nwait 1\nlook"), "Sound: Servo_LargeRobot02", "crankSlider active value 1", "CrankDown inactive", "SnowClearer active", "LoaderCrank active turned (30.00, 0.00, 0.00)");
        Sees(Run("CarParkUICtrl.ChangeToShovel\nCarParkUICtrl.OnShovelDown\nwait 3\nlook"), "LoaderShovel active turned (60.00, 0.00, 0.00)", "SnowClearer inactive", "ShovelObj active", "CrankObj inactive");
        Assert.False(Obj("UI").GetComponent<CarParkUICtrl>().freshloaderSliderValue);
    }

    [Fact]
    public void SliderControlHandsOverBetweenArmAndSliders()
    {
        Run("load ingame\nCarParkUICtrl.OnCrankDown\nwait 3\nCarParkUICtrl.ToggleLoaderSliderControl false");
        Sees(Run("CarParkUICtrl.ToggleLoaderSliderControl true false\nlook"), "CrankObj inactive", "crankSliderMask active scale (0.00, 0.00, 0.00)");
        Obj("crankSlider").GetComponent<Slider>().value = 0;
        Sees(Run("CarParkUICtrl.ToggleLoaderSliderControl true\nlook"), "crankSlider active value 1", "crankSliderMask active");
        Obj("crankSlider").GetComponent<Slider>().value = 0.5f;
        Sees(Run("CarParkUICtrl.InitLoaderSlider\nlook"), "LoaderCrank active turned (30.00, 0.00, 0.00)", "SnowClearer inactive");
    }

    [Fact]
    public void ChangingVehicleReleasesEveryTouchButton()
    {
        Run("load ingame");
        Obj("RightButton").SetActive(false);
        // RightButton was deactivated first, so its Released line shows that the release reaches
        // inactive touch buttons as well.
        Sees(Run("CarParkUICtrl.ChangeVehicle 1\nlook"), "Released: RightButton", "CrankObj inactive");
        Sees(Run("CarParkUICtrl.ChangeVehicle 2\nCarParkUICtrl.ToggleControlRoot false\nlook"), "CrankObj active", "controlRoots inactive");
    }

    [Fact]
    public void OnlyTheNamedTipFires()
    {
        Sees(Run("load ingame\nCarParkUICtrl.OnTriggerTipEvent OtherTip\nlook"), "SnowTip inactive");
        Sees(Run("CarParkUICtrl.OnTriggerTipEvent SnowTip\nlook"), "SnowTip active");
    }

    [Fact]
    public void RewardsAddMoneyAfterTheAnimationButNotInFreeMode()
    {
        Run("load ingame");
        var money = Main.Sington().GetUserData().money;
        Sees(Run("CarParkUICtrl.ShowReward 30\nCarParkUICtrl.ShowReward_freemode 5\nlook"), "cashAnimText active text \"+5\"", "CashAnim active");
        // Both rewards play the Buy sound within a second, but money rises only by ShowReward's
        // 30.
        Assert.Equal(2, Run("wait 1").Count(l => l == "Sound: Buy"));
        Assert.Equal(money + 30, Main.Sington().GetUserData().money);
    }

    [Fact]
    public void DoorColourRunsRedGreenYellowAndStartsOver()
    {
        var red = "ColorDoor active colour RGBA(0.500, 0.000, 0.000, 0.500)";
        // Each colour is Color.red, green or yellow times 0.5, alpha included; 0.28 s is 17 frames
        // and each 0.3 s is 18.
        Assert.Equal(new[] { red, "ColorDoor active colour RGBA(0.000, 0.500, 0.000, 0.500)", "ColorDoor active colour RGBA(0.500, 0.460, 0.008, 0.500)", red },
            Run("load ingame\nwait 0.28\nlook\nwait 0.3\nlook\nwait 0.3\nlook\nwait 0.3\nlook").Where(l => l.StartsWith("ColorDoor")));
    }

    [Fact]
    public void SpectatorDancesThenWalksClimbsAndLeaves()
    {
        // WalkPoint2 is at (2, 0, 3), so z 2.02 after two seconds means the spectator is still on
        // its way there.
        Sees(Run("load ingame\nDancePeople.WalkToTarget WalkPoint1,WalkPoint2,WalkPoint3\nwait 2\nlook"), "Spectator plays IdleWalk", "Spectator active at (2.00, 0.00, 2.02)");
        Sees(Run("wait 4\nlook"), "Spectator plays UphillWalk");
        Assert.False(Obj("Spectator").activeSelf);
        Assert.InRange(Obj("Spectator").transform.position.y, 0.8f, 1.2f);
    }

    [Fact]
    public void ExitDialogQuitsClosesOrShowsMoreGames()
    {
        var quit = false;
        Application.quitting += () => quit = true;
        Run("load Cover\nExitGame.Yes");
        Assert.True(quit);
        Assert.DoesNotContain("ExitGame active", Run("ExitGame.No\nlook"));
        Sees(Run("load Cover\nExitGame.ShowMoreGame\nlook"), "More games shown", "Cover active");
        // Find skips inactive and destroyed objects alike, so this holds whether the dialog was
        // hidden or removed.
        Assert.Null(GameObject.Find("ExitGame"));
    }
}
