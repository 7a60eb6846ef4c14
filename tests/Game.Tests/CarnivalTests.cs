/*
 * Builds carnival states by writing the tasks file CarnDic.json into a save folder and starting
 * the farm again on it, then plays the carnival through the panel opened by tapping JingLinghouse:
 * handing in goods, watching the ad task, starting at 100 points or more, letting the countdown
 * run out, and buying decorations at half price. Several tests quit and start again from the same
 * folder to check what the saved files keep.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The carnival: tasks, hand-in, the ad task, the start at 100 points, the countdown and its end, the half-price shop.</summary>
public class CarnivalTests
{
    const string Panel = "UIController/CarnivalPanel/";
    const string Cards = Panel + "MovePanel/CarnivalBB/ViewPort/Content/";
    const string Form = Panel + "MovePanel/ReferGoodBG/";

    /// <summary>
    /// Builds one task as JSON the way CarnDic stores it: the first and second tiers always score
    /// 10 and 15, the third scores score3, and needNum1 to needNum3 are the amounts for each tier.
    /// </summary>
    static string Task(int slot, int needId, int nowNum, int need1, int need2, int need3, int score3)
    {
        return "{\"taskNum\":" + slot + ",\"needId\":" + needId + ",\"isHard\":false,\"nowNum\":" + nowNum + ",\"Score1\":10,\"Score2\":15,\"Score3\":" + score3
            + ",\"needNum1\":" + need1 + ",\"needNum2\":" + need2 + ",\"needNum3\":" + need3 + "}";
    }

    /// <summary>
    /// A farm past the carnival chapter, started again on today's carnival in preparation (CarnDic): wheat wanted in slot 0
    /// (3 for 20 points), four finished clearing tasks (80 points), a spirit task, and the ad task in slot 6 with the ads already watched.
    /// </summary>
    static string PreparedCarnival(int wheat, int adsWatched)
    {
        string dir = Farm.Start();
        Farm.Run("wait 30");
        // Chapter 1 and today's day number mark the farm as past the carnival chapter with today's
        // carnival already made, so the restart reads the written tasks instead of making new
        // ones.
        GameController.instance.onlyNumId.chapterNumKHJ = 1;
        GameController.instance.onlyNumId.dayNum = DateTime.Now.Day;
        GameController.instance.SaveOnlyNumIdDic(GameController.instance.onlyNumId);
        GameController.instance.priceForNum.isMakeCarn = true;
        GameController.instance.SavePriceForNumDic();
        StorehousePanel.instance.SaveItem(1, wheat);
        string tasks = Task(0, 1, 0, 1, 2, 3, 20);
        // Slots 1 to 4 want goods 24 and already hold 30, their third-tier need, so each scores
        // 20: the 80 points shown at the start.
        for (int i = 1; i < 5; i++) tasks += "," + Task(i, 24, 30, 20, 25, 30, 20);
        tasks += "," + Task(5, -1, 0, 20, 25, 30, 20) + "," + Task(6, -3, adsWatched, 4, 7, 10, 80);
        File.WriteAllText(Path.Combine(dir, "CarnDic.json"), "{\"keys\":[0,1,2,3,4,5,6],\"values\":[" + tasks + "]}");
        Farm.Start(dir);
        Farm.Run("wait 30", "tap JingLinghouse", "wait 2");
        return dir;
    }

    /// <summary>
    /// True when any hint on screen carries exactly this text.
    /// </summary>
    static bool Hinted(string text)
    {
        return HintsParent.instance.hintSList.Exists(h => h.GetComponent<Hint1S>().ChildText.text == text);
    }

    [Fact]
    public void HandedInWheatBringsAHundredPointsAndStartsACarnivalThatSpeedsGrowthUntilItsCountdownEnds()
    {
        string dir = PreparedCarnival(5, 0);
        Assert.Contains("text \"80\"", Farm.Run("show " + Panel + "MovePanel/HaveScore"));
        Assert.Contains(": active", Farm.Run("show " + Cards + "CarnItem0/CKIsHave"));
        // Three AddButton clicks bring the hand-in count to 3; submitting takes 3 of the 5 wheat,
        // pays each at its coin price and lifts the score from 80 to 100.
        Farm.Run("click " + Cards + "CarnItem0", "click " + Form + "GoodRefer/AddButton", "click " + Form + "GoodRefer/AddButton",
            "click " + Form + "GoodRefer/AddButton", "click " + Form + "GoodRefer/ReferGoodButton", "click " + Form);
        Assert.Equal(2, StorehousePanel.instance.GetGoodNumById(1));
        Assert.Equal(3 * StorehousePanel.goodsDic[1].priceCoinNum, UIController.instance.coinNum);
        Assert.Contains("\"needId\":1,\"isHard\":false,\"nowNum\":3", Farm.Save(dir, "CarnDic"));
        Assert.Contains("text \"100\"", Farm.Run("show " + Panel + "MovePanel/HaveScore"));

        Farm.Run("click " + Panel + "MovePanel/CarbutBG/StartCarnButton", "wait 2");
        // 100 points start level 1, which sets growSpeed to 0.66.
        Assert.Equal(1, GameController.instance.onlyNumId.carnLevel);
        Assert.Equal(0.66f, GameController.instance.growSpeed);
        Assert.Contains("text \"09\"", Farm.Run("show UIController/OperatePanel/CarnPanel/MTime"));
        Farm.Run("tap " + Panel + "StartOkPanel", "wait 1");
        Assert.Contains(": inactive", Farm.Run("show " + Panel + "StartOkPanel"));

        // 600 seconds end the level-1 countdown: growth speed returns to 1, carnIsOver is saved
        // and the panel shows the finished state.
        Farm.Run("wait 600");
        Assert.Equal(1f, GameController.instance.growSpeed);
        Assert.Contains("\"carnIsOver\":true", Farm.Save(dir, "OnlyNumIdDic"));
        Farm.Run("tap JingLinghouse", "wait 3");
        Assert.Contains(": active", Farm.Run("show " + Panel + "StartPanel/HappyOver"));
    }

    [Fact]
    public void TheDaysTasksAreSavedAndReadBackAtTheNextStartWithThreeDecorationsPickedByPrice()
    {
        string dir = Farm.Start();
        Farm.Run("wait 30");
        GameController.instance.onlyNumId.chapterNumKHJ = 1;
        // CreateCarn makes the day's seven tasks, one of them the ad task (needId -3), and picks
        // decorations whose prices fall in set bands: 0 to 1000 for the first, 1001 to 5000 for
        // the third.
        CarnivalPanelS.instance.CreateCarn();
        Farm.Run("wait 5");
        string saved = Farm.Save(dir, "CarnDic");
        Assert.Contains("\"needId\":-3", saved);
        Assert.Equal(7, CarnivalPanelS.instance.carnivalDic.Count);
        PriceForNum price = GameController.instance.priceForNum;
        Assert.InRange(MasterHouseUIController.mGriditemDic[price.carnFadoId1].price, 0, 1000);
        Assert.InRange(MasterHouseUIController.mGriditemDic[price.carnFadoId3].price, 1001, 5000);
        int[] needs = new int[7];
        for (int i = 0; i < 7; i++) needs[i] = CarnivalPanelS.instance.carnItems[i].NeedNum3;

        Farm.Start(dir);
        Farm.Run("wait 30");
        Assert.True(ReadDicLoading.instance.allDicReadOver);
        for (int i = 0; i < 7; i++) Assert.Equal(needs[i], CarnivalPanelS.instance.carnItems[i].NeedNum3);
    }

    [Fact]
    public void ANewDaysFirstTapMakesACarnivalOnlyAfterFiveOClock()
    {
        string dir = Farm.Start();
        Farm.Run("wait 30");
        GameController.instance.onlyNumId.chapterNumKHJ = 1;
        // Any day d maps to d % 28 + 1, which never equals d: day 28 gives 1, day 31 gives 4, day
        // 5 gives 6, so the stored day is always a different one.
        GameController.instance.onlyNumId.dayNum = DateTime.Now.Day % 28 + 1;
        // Hour 6 or later counts as due; before that the tap makes no tasks and leaves the stored
        // day unchanged.
        bool due = DateTime.Now.Hour > 5;
        Farm.Run("tap JingLinghouse", "wait 5");
        Assert.Equal(due ? 7 : 0, CarnivalPanelS.instance.carnivalDic.Count);
        Assert.Equal(due, GameController.instance.onlyNumId.dayNum == DateTime.Now.Day);
        Assert.Contains(": active", Farm.Run("show " + Panel + "StartPanel/StartButton"));
    }

    [Fact]
    public void TheAdTaskPaysItsRewardAndAGoodsTaskWantsTheGoods()
    {
        string dir = PreparedCarnival(0, 0);
        GameController.instance.onlyNumId.buyCropLandNum = 5;
        Farm.Run("click " + Cards + "CarnItem0");
        // Slot 0 wants wheat and none is stored, so clicking it only shows the not-enough hint.
        Assert.True(Hinted("物品不足，不能提交！"));
        Farm.Run("click " + Cards + "CarnItem6");
        // With no ads watched the ad task offers 400 coins; after one watch its reward shows 40
        // and nowNum is 1.
        Assert.Contains("text \"400\"", Farm.Run("show " + Form + "AdsLook/RewardNum"));
        Farm.Run("click " + Form + "AdsLook/OkButton");
        Assert.Equal(400, UIController.instance.coinNum);
        Assert.Contains("\"needId\":-3,\"isHard\":false,\"nowNum\":1", Farm.Save(dir, "CarnDic"));
        Assert.Contains("text \"40\"", Farm.Run("show " + Form + "AdsLook/RewardNum"));
    }

    [Fact]
    public void UnderAHundredPointsNothingStartsAndAtAHundredAndFiftyTheRedCarnivalRunsLongest()
    {
        PreparedCarnival(0, 0);
        Farm.Run("click " + Panel + "MovePanel/CarbutBG/StartCarnButton");
        // The 80 points of PreparedCarnival(0, 0) are under 100, so nothing starts and carnTime
        // stays 0.
        Assert.True(Hinted("筹办进度值不足！"));
        Assert.Equal(0, GameController.instance.needSaveTime.carnTime);

        // With 10 ads watched the ad task reaches its third tier, adding its 80 points; this
        // starts level 3, whose countdown is about 1800 seconds and whose growth speed is 0.4.
        PreparedCarnival(0, 10);
        Farm.Run("click " + Panel + "MovePanel/CarbutBG/StartCarnButton");
        Assert.Equal(3, GameController.instance.onlyNumId.carnLevel);
        Assert.InRange(GameController.instance.needSaveTime.carnTime, 1790, 1800);
        Farm.Run("wait 1");
        Assert.Equal(0.4f, GameController.instance.growSpeed);
    }

    [Fact]
    public void DuringTheCarnivalTheHouseSellsNineDecorationsAtHalfPriceAlsoAfterAQuit()
    {
        string dir = PreparedCarnival(0, 10);
        Farm.Run("click " + Panel + "MovePanel/CarbutBG/StartCarnButton", "tap " + Panel + "StartOkPanel", "wait 2", "tap JingLinghouse", "wait 2");
        Assert.Contains(": active", Farm.Run("show " + Panel + "NinePanel"));
        CGrid grid = CarnivalPanelS.instance.cGrids[0];
        // Half of the first decoration's listed price is the carnival price; with 0 coins the
        // purchase fails with a hint.
        int half = MasterHouseUIController.mGriditemDic[grid.myId].price / 2;
        Farm.Run("click " + Panel + "NinePanel/DecorationBB/CGrid0", "click " + Panel + "NinePanel/BuyOkBut");
        Assert.True(Hinted("金币不够!"));

        UIController.instance.coinNum = half;
        // Exactly half the price is enough: the coins drop to 0, the id is saved in carnBuyList
        // and the item is marked not for sale, so picking it again shows the sold-out hint.
        Farm.Run("click " + Panel + "NinePanel/BuyOkBut");
        Assert.Equal(0, UIController.instance.coinNum);
        Assert.Contains("\"carnBuyList\":[" + grid.myId + "]", Farm.Save(dir, "AllGoodIDsDic"));
        Assert.Contains("\"canBuy\":false", Farm.Save(dir, "AllGoodIDsDic"));
        Farm.Run("wait 3", "click " + Panel + "NinePanel/GetDecoBB", "click " + Panel + "NinePanel/DecorationBB/CGrid0");
        Assert.True(Hinted("该物品已经售完!"));

        // closed and started again: the countdown goes on, the same nine are for sale, the bought one still sold
        int[] ids = CarnivalPanelS.instance.cGrids.Select(g => g.myId).ToArray();
        Farm.Run("quit");
        Farm.Start(dir);
        Farm.Run("wait 30", "tap JingLinghouse", "wait 2", "click " + Panel + "NinePanel/DecorationBB/CGrid0");
        // Between 1700 and 1790 of the 1800 seconds remain: the countdown went on through the quit
        // and the 30-second load.
        Assert.InRange(GameController.instance.needSaveTime.carnTime, 1700, 1790);
        Assert.Equal(ids, CarnivalPanelS.instance.cGrids.Select(g => g.myId));
        Assert.True(Hinted("该物品已经售完!"));
        Farm.Run("click " + Panel + "NinePanel/DecorationBB/CGrid1");
        Assert.Same(CarnivalPanelS.instance.cGrids[1], CarnivalPanelS.instance.NowClickCGrid);
    }

    [Fact]
    public void ARunningCarnivalGoesOnCountingDownAfterARestart()
    {
        string dir = PreparedCarnival(5, 0);
        // A level-2 carnival with 500 seconds left is saved; after the restart's 30-second wait
        // about 470 remain, and growth runs at 0.5.
        GameController.instance.needSaveTime.carnTime = 500;
        GameController.instance.SaveNeedSaveTimeDic(GameController.instance.needSaveTime);
        GameController.instance.onlyNumId.carnLevel = 2;
        GameController.instance.SaveOnlyNumIdDic(GameController.instance.onlyNumId);
        Farm.Start(dir);
        Farm.Run("wait 30");
        Assert.InRange(GameController.instance.needSaveTime.carnTime, 465, 495);
        Assert.Equal(0.5f, GameController.instance.growSpeed);
    }
}
