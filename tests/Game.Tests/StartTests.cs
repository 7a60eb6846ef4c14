using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>The start: boot, the farm from the saves, time away, settings, screenshot mode, the living world.</summary>
public class StartTests
{
    [Fact]
    public void TheFarmOpensFromBootWithItsHudAndTheFirstChapter()
    {
        Farm.Start();
        Farm.Run("wait 30");
        Assert.Equal("GameGoOn", SceneManager.GetActiveScene().name);
        Assert.Equal(4, GameController.instance.cropLands.Count);
        Assert.Contains("active, at", Farm.Run("show UIController/CoinLeafBG"));
        Assert.Contains("text \"0\"", Farm.Run("show UIController/CoinLeafBG/Coin"));
        Assert.False(LoadingPanelS.instance.gameObject.activeSelf);
        Assert.True(CameraMoveAndSize.instance.enabled);
        Assert.True(LeadPanelS.instance.gameObject.activeSelf);
    }

    [Fact]
    public void ASecondStartReadsBackWhatTheFirstSaved()
    {
        string dir = Farm.Start();
        Farm.Run("wait 30", "click UIController/FourButtonsParent/FourButtons/SettingButton", "wait 2",
            "click UIController/SettingPanel/MovePanel/SoundButton");
        Assert.Contains("\"soundIsOn\":false", Farm.Save(dir, "PriceForNumDic"));

        Farm.Start(dir);
        Farm.Run("wait 30");
        Assert.Equal(0, DontDisScript.instance.otherVolume);
        Assert.Equal(1, GameController.instance.onlyNumId.chapterNum);
        Assert.Contains(": inactive", Farm.Run("show UIController/LeadPanel"));
        Assert.Equal(4, GameController.instance.cropLands.Count);
    }

    [Fact]
    public void TimeAwayIsTakenOnceOffTheGrowingCrops()
    {
        string dir = TestData.NewDir();
        File.WriteAllText(Path.Combine(dir, "CropItemDic.json"),
            "{\"keys\":[7],\"values\":[{\"cropId\":7,\"cropType\":4,\"pos\":{\"x\":1,\"y\":-3,\"z\":0},\"time\":500,\"harvest\":0}]}");
        File.SetLastWriteTime(Path.Combine(dir, "CropItemDic.json"), DateTime.Now.AddSeconds(-300));
        Farm.Start(dir);
        Assert.InRange(DontDisScript.differTime, 300, 310);
        Farm.Run("wait 10");
        int afterStart = GameController.instance.cropLands[0].timeNum;
        Assert.InRange(afterStart, 170, 195);
        Farm.Run("wait 10");
        Assert.InRange(afterStart - GameController.instance.cropLands[0].timeNum, 9, 11);
    }

    [Fact]
    public void SettingsSwitchSoundAndVibrationAndOpenThePrivacyPage()
    {
        string dir = Farm.Start();
        Farm.Run("wait 30", "click UIController/FourButtonsParent/FourButtons/SettingButton", "wait 2");
        Farm.Run("click UIController/SettingPanel/MovePanel/SoundButton", "click UIController/SettingPanel/MovePanel/ShockButton");
        Assert.Equal(0, DontDisScript.instance.bgmVolume);
        Assert.Equal(0, ReadDicLoading.instance.mainBGMAC.volume);
        Assert.Contains("\"shockIsOn\":false", Farm.Save(dir, "PriceForNumDic"));
        Assert.Contains("OpenURL", Farm.Log("click UIController/SettingPanel/MovePanel/PrivacyPolicyButton"));
    }

    [Fact]
    public void ScreenshotModeHidesTheHudUntilItIsClosed()
    {
        Farm.Start();
        Farm.Run("wait 30", "click UIController/FourButtonsParent/FourButtons/CameraButton", "wait 1");
        Assert.Contains("inactive", Farm.Run("show UIController/RepertoryPanel"));
        Assert.Contains(": active", Farm.Run("show UIController/SharePanel"));
        Farm.Run("click UIController/SharePanel/ShareXButton");
        Assert.Contains(": active", Farm.Run("show UIController/RepertoryPanel"));
        Assert.Contains(": inactive", Farm.Run("show UIController/SharePanel"));
    }

    [Fact]
    public void HapticsAndAnalyticsReachTheirServices()
    {
        Farm.Start();
        Farm.Run("wait 30");
        string log = Farm.Log("click UIController/FourButtonsParent/FourButtons/AchievementButton", "wait 1");
        Assert.Contains("AppLogger.onEvent", log);
        Assert.Contains("Haptics: LightImpact", Farm.Log("drag Storehouse 6 2", "wait 1"));
    }

    [Fact]
    public void ClutterAndChestsAppearOnTheFarmOverTime()
    {
        string dir = Farm.Start();
        Farm.Run("wait 30");
        Farm.Start(dir);
        Farm.Run("wait 180");
        Assert.True(DynamicCController.allNowNum > 0);
        Assert.Contains("BoxPre(Clone)", Farm.Run("show"));
    }
}
