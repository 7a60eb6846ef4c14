/*
 * Boots the farm in several states and checks what the player meets: the scene and HUD, settings
 * saved to PriceForNumDic and read back, saves rebuilt into trees, pens, animals and decorations,
 * the rules for panning the camera, crop timers shortened by time away and by a pause, the button
 * row and screenshot mode, calls out to haptics, analytics and the privacy page, and the clutter,
 * chests and clouds that appear over time. Most tests start from Farm.Start and wait 30 s. Two
 * first write save files into a fresh folder, through Write or as raw JSON.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using StandIn;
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
        // A new farm begins with four crop lands.
        Assert.Equal(4, GameController.instance.cropLands.Count);
        Assert.Contains("active, at", Farm.Run("show UIController/CoinLeafBG"));
        Assert.Contains("text \"0\"", Farm.Run("show UIController/CoinLeafBG/Coin"));
        Assert.False(LoadingPanelS.instance.gameObject.activeSelf);
        Assert.True(CameraMoveAndSize.instance.enabled);
        // The first chapter shows LeadPanel on a new farm; after a restart with chapterNum 1 the
        // next test finds it hidden.
        Assert.True(LeadPanelS.instance.gameObject.activeSelf);
    }

    [Fact]
    public void ASecondStartReadsBackWhatTheFirstSaved()
    {
        string dir = Farm.Start();
        Farm.Run("wait 30", "click UIController/FourButtonsParent/FourButtons/SettingButton", "wait 2",
            "click UIController/SettingPanel/MovePanel/SoundButton");
        // The toggled sound setting is saved as soundIsOn false, and the second start reads it
        // back as otherVolume 0.
        Assert.Contains("\"soundIsOn\":false", Farm.Save(dir, "PriceForNumDic"));

        Farm.Start(dir);
        Farm.Run("wait 30");
        Assert.Equal(0, DontDisScript.instance.otherVolume);
        Assert.Equal(1, GameController.instance.onlyNumId.chapterNum);
        Assert.Contains(": inactive", Farm.Run("show UIController/LeadPanel"));
        Assert.Equal(4, GameController.instance.cropLands.Count);
    }

    [Fact]
    public void ARestartRebuildsTreesPensAnimalsAndDecorationsFromTheSaves()
    {
        string dir = TestData.NewDir();
        // Each Write lays one record under a chosen id; the cow record, id 8, carries 5, the pen's
        // id, and 3, read back as LoveNum.
        Write(dir, "TreeItemDic", new Dictionary<int, TreeItemInfo> { { 3, new TreeItemInfo(3, TreeType.keKe, new Vector3(2, -4, 0), 500, 0, 0, 0, 0) } });
        Write(dir, "LivestockHouseDic", new Dictionary<int, LivestockHouseInfo> { { 5, new LivestockHouseInfo(5, LivestockHouseType.cowHouse, new Vector3(5, -1, 0), 2, 25) } });
        Write(dir, "LivestocksDic", new Dictionary<int, LivestockInfo> { { 8, new LivestockInfo(LivestockType.cow, 8, 5, 3, 100, 0, 40, false) } });
        Write(dir, "MapDressUpDic", new Dictionary<int, MapDressInfo> { { 1, new MapDressInfo(1, 107, new Vector3(3, 6, 0), false, MapDressType.Srfc, true, 0, 0, 2) } });
        Farm.Start(dir);
        Farm.Run("wait 30");

        TreeItem tree = GameController.instance.treeLands[0];
        Assert.Equal(TreeType.keKe, tree.treeType);
        Assert.Equal(new Vector3(2, -4, 0), tree.transform.position);
        LivestockHouseItem pen = GameController.instance.allLivestockHouseItems[0];
        Assert.Equal(2, pen.myLevel);
        Assert.Equal(25, pen.upgradeValue);
        Cow cow = pen.GetComponentInChildren<Cow>();
        Assert.Equal(3, cow.LoveNum);
        Assert.Equal(LivestockType.cow, cow.livestockType);
        // Decoration 107 is found by its clone name, and its goId and false flag come back as the
        // record gave them.
        TTDressMove dress = StandIn.Engine.Lookup("107(Clone)").GetComponent<TTDressMove>();
        Assert.Equal(1, dress.goId);
        Assert.False(dress.IsRight);
        // the rebuild saves nothing back: the records stay as they were written
        Assert.Contains("\"upgradeValue\":25", Farm.Save(dir, "LivestockHouseDic"));
    }

    static void Write<T>(string dir, string dicName, Dictionary<int, T> dic)
    {
        // Writes the same wrapper JSON the game reads, under the name dicName + ".json".
        File.WriteAllText(Path.Combine(dir, dicName + ".json"), JsonUtility.ToJson(new Serialization<int, T>(dic)));
    }

    [Fact]
    public void DraggingTheGroundPansTheCameraButNotDuringTheFirstChapterNorWhileABuildingIsCarried()
    {
        string dir = Farm.Start();
        // During the first chapter a ground drag of 3 leaves the camera at x = 0.
        Farm.Run("wait 30", "drag GameController 3 0");
        Assert.Equal(0, GameController.mainCamera.transform.position.x);
        Farm.Start(dir);
        // a long press lifts a building, and the camera stays still while it is carried
        Farm.Run("wait 30", "drag Storehouse 7 4", "wait 1");
        Assert.Equal(0, GameController.mainCamera.transform.position.x);
        // The carried storehouse is put down within 0.01 of (7, 4), as saved in ckPos.
        Assert.True(Vector2.Distance(new Vector2(7, 4), GameController.instance.onlyNumId.ckPos) < 0.01f);
        // On this second start the same ground drag pans the camera the opposite way, to an x
        // between -3.1 and -2.5.
        Farm.Run("drag GameController 3 0");
        Assert.InRange(GameController.mainCamera.transform.position.x, -3.1f, -2.5f);
        Assert.True(CameraMoveAndSize.cameraHasMoved);
    }

    [Fact]
    public void TimeAwayAndAPauseAreTakenOnceOffTheGrowingCrops()
    {
        string dir = TestData.NewDir();
        // One crop with time 500 is written, and its file is backdated 300 s so the start counts
        // about 300 s away, a differTime of 300 to 310.
        File.WriteAllText(Path.Combine(dir, "CropItemDic.json"),
            "{\"keys\":[7],\"values\":[{\"cropId\":7,\"cropType\":4,\"pos\":{\"x\":1,\"y\":-3,\"z\":0},\"time\":500,\"harvest\":0}]}");
        File.SetLastWriteTime(Path.Combine(dir, "CropItemDic.json"), DateTime.Now.AddSeconds(-300));
        Farm.Start(dir);
        Assert.InRange(DontDisScript.differTime, 300, 310);
        Farm.Run("wait 10");
        int afterStart = GameController.instance.cropLands[0].timeNum;
        // 500 - 300 away - 10 waited leaves about 190; the range 170 to 195 allows for load time.
        Assert.InRange(afterStart, 170, 195);
        Farm.Run("wait 10");
        // A further 10 s takes off 9 to 11, so the time away was not taken off a second time.
        Assert.InRange(afterStart - GameController.instance.cropLands[0].timeNum, 9, 11);
        // two seconds in the background are taken off once as well
        afterStart = GameController.instance.cropLands[0].timeNum;
        Farm.Run("pause 2", "wait 2");
        // 2 s paused plus 2 s waited make the drop of 4 to 6.
        Assert.InRange(afterStart - GameController.instance.cropLands[0].timeNum, 4, 6);
    }

    [Fact]
    public void SettingsSwitchSoundAndVibrationAndOpenThePrivacyPage()
    {
        string dir = Farm.Start();
        Farm.Run("wait 30", "click UIController/FourButtonsParent/FourButtons/SettingButton", "wait 2");
        Farm.Run("click UIController/SettingPanel/MovePanel/SoundButton", "click UIController/SettingPanel/MovePanel/ShockButton");
        // With sound off, both the stored bgm volume and the main music source are at 0; vibration
        // off is saved as shockIsOn false.
        Assert.Equal(0, DontDisScript.instance.bgmVolume);
        Assert.Equal(0, ReadDicLoading.instance.mainBGMAC.volume);
        Assert.Contains("\"shockIsOn\":false", Farm.Save(dir, "PriceForNumDic"));
        // The log taken during the privacy click shows an OpenURL call.
        Assert.Contains("OpenURL", Farm.Log("click UIController/SettingPanel/MovePanel/PrivacyPolicyButton"));
    }

    [Fact]
    public void TheButtonRowCollapsesAndScreenshotModeHidesTheHudUntilItIsClosed()
    {
        Farm.Start();
        // a tap on the row's button during the setting button's press animation does nothing, and leaves the button working
        Farm.Run("wait 30", "click UIController/FourButtonsParent/FourButtons/SettingButton", "click UIController/UpDownButton", "wait 2",
            "click UIController/SettingPanel/MovePanel/RerurnButton", "wait 2");
        // Within 5 of the parent's position means the row is shown; more than 1000 above it means
        // it is folded away.
        Assert.True(Vector3.Distance(UIController.instance.FourButtons.position, UIController.instance.FourButtonsParent.position) < 5);
        Farm.Run("click UIController/UpDownButton", "wait 2");
        Assert.True(UIController.instance.FourButtons.position.y > UIController.instance.FourButtonsParent.position.y + 1000);
        Farm.Run("click UIController/UpDownButton", "wait 2");
        Assert.True(Vector3.Distance(UIController.instance.FourButtons.position, UIController.instance.FourButtonsParent.position) < 5);
        // Screenshot mode hides RepertoryPanel and shows SharePanel, and its close button reverses
        // both.
        Farm.Run("click UIController/FourButtonsParent/FourButtons/CameraButton", "wait 1");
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
        // Opening achievements logs an analytics event, and lifting a building logs a light haptic
        // impact.
        string log = Farm.Log("click UIController/FourButtonsParent/FourButtons/AchievementButton", "wait 1");
        Assert.Contains("AppLogger.onEvent", log);
        Assert.Contains("Haptics: LightImpact", Farm.Log("drag Storehouse 6 2", "wait 1"));
    }

    [Fact]
    public void ClutterAndChestsAppearOnTheFarmOverTime()
    {
        string dir = Farm.Start();
        Farm.Run("wait 30");
        // The restart reads back the saved chapter, so the farm is past its first chapter.
        Farm.Start(dir);
        // a chest comes after 30 to 120 s and stays about a minute: looked for every 30 s
        string seen = Farm.Run(Enumerable.Repeat(new[] { "wait 30", "show" }, 6).SelectMany(c => c).ToArray());
        Assert.True(DynamicCController.allNowNum > 0);
        Assert.Contains("BoxPre(Clone)", seen);
        // clouds drift across and go back to the pool rather than piling up
        Farm.Run("wait 300");
        // Engine.Roots may hold destroyed objects, so each entry is tested as a bool before its
        // name is read.
        GameObject[] clouds = Engine.Roots.Where(r => r && r.name == "Cloud(Clone)").ToArray();
        // After 300 s more there are 1 to 12 cloud objects, and at least one is inactive, held in
        // the pool.
        Assert.InRange(clouds.Length, 1, 12);
        Assert.Contains(clouds, c => !c.activeSelf);
    }
}
