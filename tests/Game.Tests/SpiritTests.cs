/*
 * Covers the spirits: Saved builds a farm, edits the start counters through a callback, saves
 * them, can fill the store or age every save file by two hours, and then boots again from the same
 * folder so the changes are loaded. The gathering tests poll CropSpirit's animation number, and
 * the gallery test moves the mouse and fires the drag start by hand through Swipe. The away tests
 * read the offline panel under Away. The chest test steers the ad outcome through
 * Advertisement.NextResult and checks the chest counter after a quit and restart.
 */
using System;
using System.IO;
using System.Linq;
using StandIn;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

/// <summary>The spirits and their gallery, what they gathered while you were away, the treasure chest.</summary>
public class SpiritTests
{
    const string Away = "UIController/SpiritPanel/MovePanel/LoseFPanel/";
    const string Pack = "UIController/RepertoryPanel/DownRepertoryBG/";

    /// <summary>A farm saved once with the start counters changed, then started again and loaded.</summary>
    static string Saved(Action<OnlyNumId> change, bool fullStore = false, bool away = false)
    {
        string dir = Farm.Start();
        Farm.Run("wait 30");
        // The callback runs on the live onlyNumId before it is saved, so whatever it changes in
        // the scene also happens before the second start.
        change(GameController.instance.onlyNumId);
        GameController.instance.SaveOnlyNumIdDic(GameController.instance.onlyNumId);
        // 49 of good 2 leaves the store one below the capacity of 50 that the warehouse label
        // shows.
        if (fullStore) StorehousePanel.instance.SaveItem(2, 49);
        if (away)
            foreach (string file in Directory.GetFiles(dir)) File.SetLastWriteTime(file, DateTime.Now.AddHours(-2));
        Farm.Start(dir);
        Farm.Run("wait 30");
        return dir;
    }

    [Fact]
    public void ASpiritGathersAGoodThatATapStoresWithItsExperienceOnceTheStoreHasRoom()
    {
        string dir = Saved(o => o.chapterNumSYS = 1);
        CropSpirit spirit = CropSpirit.instance;
        // Polls in 10 s steps, up to 600 s, until NowPlayAnimNum reaches 5; the assert then allows
        // 5 or 6.
        for (int i = 0; i < 60 && spirit.NowPlayAnimNum < 5; i++) Farm.Run("wait 10");
        Assert.InRange(spirit.NowPlayAnimNum, 5, 6);
        // exp is the gallery value expected after the tap: the 1000 a fresh spirit shows plus
        // getExp.
        int good = spirit.targetGetGood.goodId, exp = 1000 + spirit.getExp;

        // Adding 50 of good 2 fills the store, so the first tap cannot store the good and the
        // spirit keeps its state.
        StorehousePanel.instance.SaveItem(2, 50);
        Farm.Run("tap AllSpirits/ThreeSpirits/CropSpirit");
        Assert.InRange(spirit.NowPlayAnimNum, 5, 6);
        // Taking the 50 out again makes room, and the second tap stores one of the good.
        StorehousePanel.instance.SaveItem(2, -50);
        Farm.Run("tap AllSpirits/ThreeSpirits/CropSpirit", "wait 1");
        Assert.Equal(1, StorehousePanel.instance.GetGoodNumById(good));
        Assert.Equal(exp, SpiritPanelScript.instance.spGrids[1].ExpNum);
        Assert.Contains("[" + exp + ",1000,1000]", Farm.Save(dir, "SpiritExpDic"));
    }

    [Fact]
    public void ASpiritThatFindsOnlyTilledLandGoesOnWandering()
    {
        Saved(o =>
        {
            o.chapterNumSYS = 1;
            // Every crop land is turned into tilled land before the save, so the spirit finds
            // nothing ripe to gather.
            foreach (CropItem land in GameController.instance.cropLands) land.cropType = CropType.gengdi;
        });
        CropSpirit spirit = CropSpirit.instance;
        // last holds the position from the previous 10 s step, so a walking state with no movement
        // can be caught.
        Vector3 last = spirit.transform.position;
        for (int i = 0; i < 60; i++)
        {
            Farm.Run("wait 10");
            // walking (3 or 4) means moving: a walk that ended on tilled land leaves it idle, not
            // walking on the spot
            Assert.False(spirit.NowPlayAnimNum > 2 && spirit.transform.position == last, "stuck walking after " + (i * 10) + " s");
            last = spirit.transform.position;
        }
    }

    /// <summary>A swipe over the gallery: the mouse moves as the drag begins.</summary>
    static void Swipe(float dx)
    {
        // The pointer starts at (540, 960) and moves by dx between two steps, so the drag start
        // sees a horizontal move.
        Engine.Mouse.position = new Vector3(540, 960, 0);
        Engine.Step();
        Engine.Mouse.position += new Vector3(dx, 0, 0);
        Engine.Step();
        // OnBeginDrag gets no event data, so the move it acts on must come from the mouse steps
        // above.
        SpiritPanelScript.instance.SpiritInfoBG.GetComponent<SpiritInfoBGS>().OnBeginDrag(null);
        Farm.Run("wait 2");
    }

    [Fact]
    public void TheGalleryShowsTheLevelsTurnsPagesAndCloses()
    {
        Farm.Start();
        Farm.Run("wait 30");
        SpiritPanelScript gallery = SpiritPanelScript.instance;
        Assert.Equal(1000, gallery.spGrids[1].ExpNum);
        Assert.Equal(10000, gallery.spGrids[3].UpLevelNeedNum);
        // The slider value is checked to three decimals.
        Assert.Equal(0.1f, gallery.spGrids[2].ExpSlider.value, 3);

        // A leftward swipe of 20 moves the page holder to (-900, -400) and shows Ldir; the
        // rightward one below brings it back to zero, hides Talk on the grid that was clicked and
        // hides Ldir.
        Swipe(-20);
        Assert.Equal(new Vector3(-900, -400, 0), gallery.SpGParent.localPosition);
        Assert.True(gallery.Ldir.activeSelf);
        Farm.Run("click UIController/SpiritPanel/MovePanel/SpiritInfoBG/SpGParent/SpGrid1");
        Assert.True(gallery.spGrids[1].Talk.activeSelf);
        Swipe(20);
        Assert.Equal(Vector3.zero, gallery.SpGParent.localPosition);
        Assert.False(gallery.spGrids[1].Talk.activeSelf);
        Assert.False(gallery.Ldir.activeSelf);

        Farm.Run("click UIController/SpiritPanel/MovePanel/SpiritInfoBG/ReturnButton");
        Assert.False(gallery.SpiritInfoBG.gameObject.activeSelf);
        // Closing parks the gallery at x = 10000 rather than deactivating the gallery object.
        Assert.Equal(Vector3.right * 10000, gallery.transform.position);
    }

    [Fact]
    public void AnAdDoublesTheGoodsGatheredAwayAndASkippedAdGivesNothing()
    {
        // a pen of three chickens, bought as cards and laid on the farm (its tutorial chapter, which moves the camera, behind)
        Saved(o =>
        {
            o.chapterNum = o.chapterNumL = 1;
            // One card 313 and three cards 301 are given; the first drag lays the pen at (4, -2),
            // and the repeated drag lays the three animals there.
            RepertoryPanel.instance.SaveItem(313, 1);
            RepertoryPanel.instance.SaveItem(301, 3);
            Farm.Run("click " + Pack + "ThreeButtons/LivestockButton", "drag " + Pack + "LivestockCardsDown/Grid0/鸡栏 4 -2");
            Farm.Run(Enumerable.Repeat("drag " + Pack + "LivestockCardsDown/Grid0/鸡 4 -2", 3).ToArray());
        }, away: true);
        // After two hours away the spirit panel opens at the origin to show what was gathered.
        Assert.Equal(Vector3.zero, SpiritPanelScript.instance.transform.localPosition);
        // wheat is the first row of the away panel and eggs the count from JingLingHouse; both are
        // expected doubled below.
        int wheat = LoseFPanelS.instance.lFItems[0].ChildNum, eggs = JingLingHouse.instance.allchickNum;
        Assert.InRange(eggs, 3, 5);

        // A skipped ad shows a failure hint and stores nothing.
        Advertisement.NextResult = ShowResult.Skipped;
        Farm.Run("click " + Away + "AdsReButton");
        Assert.Contains(HintsParent.instance.hintSList, h => h.GetComponent<Hint1S>().ChildText.text == "视频观看失败，未能获得奖励");
        Farm.Run("wait 3");
        Assert.Equal(0, StorehousePanel.instance.GetGoodNumById(1));

        Advertisement.NextResult = ShowResult.Finished;
        // the plain collect, tapped while the doubled counts pop, gives nothing more
        Farm.Run("click " + Away + "AdsReButton", "click " + Away + "ReceiveButton", "wait 5");
        // The finished ad pays each count twice: 2 × wheat of good 1 and 2 × eggs of good 18.
        Assert.Equal(2 * wheat, StorehousePanel.instance.GetGoodNumById(1));
        Assert.Equal(2 * eggs, StorehousePanel.instance.GetGoodNumById(18));
        Assert.False(LoseFPanelS.instance.gameObject.activeSelf);
    }

    [Fact]
    public void AFullStorePaysWhatWasGatheredAwayInCoins()
    {
        // A full store on return makes the away panel pay out in coins instead of goods.
        string dir = Saved(o => o.chapterNum = 1, fullStore: true, away: true);
        Assert.False(LoseFPanelS.instance.storeIsEnough);
        int coins = LoseFPanelS.instance.CropCoinNum;
        Assert.True(coins > 0);
        Farm.Run("click " + Away + "ReceiveButton", "wait 3");
        // coinNum equals CropCoinNum exactly, so the payout is the only coin income, and the store
        // stays at 49 with nothing added.
        Assert.Equal(coins, UIController.instance.coinNum);
        Assert.Contains("\"coinNum\":" + coins, Farm.Save(dir, "OnlyNumIdDic"));
        Assert.Equal(49, StorehousePanel.instance.StoreConentNum);
    }

    [Fact]
    public void AChestOpensForAWatchedAdWithCrownsAndIsLostToASkippedOneAndTheCountOutlastsAQuit()
    {
        string dir = Farm.Start();
        Farm.Run("wait 30");
        // Waits up to 300 s in 10 s steps for a chest to appear.
        for (int i = 0; i < 30 && DynamicCController.instance.boxNum == 0; i++) Farm.Run("wait 10");
        Farm.Run("tap BoxPre(Clone)");
        // GetNum is read from the ad panel before watching, and the watched ad pays exactly that
        // into leafNum.
        int crowns = GetRewardPanelS.instance.AdsPanel.GetNum;
        Farm.Run("click GetRewardPanel/AdsPanel/LookButton", "wait 5");
        Assert.True(crowns > 0);
        Assert.Equal(crowns, UIController.instance.leafNum);
        // the crowns fly to the HUD, whose crown label shows again at the end of the count
        Assert.True(UIController.instance.Leaf.gameObject.activeSelf);
        // PriceForNumDic records the paid amount as beforeGetLeaf.
        Assert.Contains("\"beforeGetLeaf\":" + crowns, Farm.Save(dir, "PriceForNumDic"));
        Assert.Equal(1, GameController.instance.achievementInfo.getBoxNum);
        Assert.Equal(0, DynamicCController.instance.boxNum);

        // A second chest is awaited, and a skipped ad loses it: boxNum returns to 0 while leafNum
        // and getBoxNum stay as they were.
        for (int i = 0; i < 30 && DynamicCController.instance.boxNum == 0; i++) Farm.Run("wait 10");
        Advertisement.NextResult = ShowResult.Skipped;
        Farm.Run("tap BoxPre(Clone)", "click GetRewardPanel/AdsPanel/LookButton", "wait 5");
        Assert.Equal(crowns, UIController.instance.leafNum);
        Assert.Equal(1, GameController.instance.achievementInfo.getBoxNum);
        Assert.Equal(0, DynamicCController.instance.boxNum);
        Assert.False(GetRewardPanelS.instance.AdsPanel.gameObject.activeSelf);
        // Quitting and starting again from the same folder shows that getBoxNum was saved at 1.
        Farm.Run("quit");
        Farm.Start(dir);
        Farm.Run("wait 30");
        Assert.Equal(1, GameController.instance.achievementInfo.getBoxNum);
    }
}
