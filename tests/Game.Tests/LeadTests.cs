using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>
/// The farm tutorial: LeadPanelS chapters 1-9, each played to its end through typed
/// commands; a tap anywhere (here on the overlay) moves the talk on.
/// </summary>
public class LeadTests
{
    const string Lead = "UIController/LeadPanel";
    const string Next = "tap " + Lead;
    const string Pack = "UIController/RepertoryPanel/DownRepertoryBG/";
    const string Tool = "UIController/OperatePanel/HarvestToolBG/Tool";
    const string Board = "UIController/UnclockPanel/MovePanel/";
    const string Orders = "UIController/OrderFormPanel/MovePanel/";
    const string Carnival = "UIController/CarnivalPanel/";

    static string Hint()
    {
        return LeadPanelS.instance.H1Text.text;
    }

    /// <summary>Runs the commands; the game code throws nothing on the way.</summary>
    static void Play(params string[] commands)
    {
        Assert.DoesNotContain("error:", Farm.Run(commands));
    }

    /// <summary>The chapter came to its end: its counter saved at 1, the overlay closed.</summary>
    static void Ended(string dir, string counter)
    {
        Assert.Contains("\"" + counter + "\":1", Farm.Save(dir, "OnlyNumIdDic"));
        Assert.False(LeadPanelS.instance.gameObject.activeSelf);
    }

    /// <summary>
    /// A farm past its first start (which counts chapter 1 as it begins: its four wheat plots
    /// still ripe), with the chapter counters set as given, started again.
    /// </summary>
    static string Due(Action<OnlyNumId> counters)
    {
        string dir = Farm.Start();
        Farm.Run("wait 30");
        counters(GameController.instance.onlyNumId);
        GameController.instance.SaveOnlyNumIdDic(GameController.instance.onlyNumId);
        Farm.Start(dir);
        Farm.Run("wait 30");
        return dir;
    }

    /// <summary>Taps a ripe plot, which opens the sickle, and cuts it.</summary>
    static string[] Cut(string x, string y)
    {
        return new[] { "tap " + x + " " + y, "wait 0.1", "drag " + Tool + " " + x + " " + y };
    }

    [Fact]
    public void TheFirstRunsLetterLeadsThroughTheWheatHarvestToItsEnd()
    {
        string dir = Farm.Start();
        Play("wait 30", "click " + Lead + "/LetterP/Letter", "wait 3", Next, Next, "wait 4", Next, Next, "wait 3");
        Assert.Equal("点击成熟的小麦，会出现镰刀！", Hint());
        // the sickle shows itself over the four plots, then the player cuts them one by one
        Play("tap CropItem(Clone)", "wait 8", "drag " + Tool + " -0.8 -2.16", "wait 0.5");
        Assert.Equal("收割完全部小麦！", Hint());
        Play(Cut("-1.2", "-2.44").Concat(Cut("-1.6", "-2.72")).Concat(Cut("-2", "-3")).Concat(new[] { "wait 1" }).ToArray());
        Assert.Equal("小麦收割完了，棒棒哒！", Hint());
        Play("wait 4", Next, "wait 1");

        Ended(dir, "chapterNum");
        Assert.Equal(8, StorehousePanel.instance.GetGoodNumById(1));
        Assert.False(UIController.isDragOnUI);
    }

    [Fact]
    public void TheWarehouseShopAndOrderChaptersRunToTheirEndsAndTheLastMarksTheOwnersHouse()
    {
        string dir = Due(n => { });
        // chapter 5: sell from the warehouse (the chapter stores one wheat when it is empty)
        Play("tap Storehouse", "wait 4", Next, "wait 1", "click UIController/StorehousePanel/MovePanel/Grids/Grid0/GoodsItem(Clone)", "wait 2",
            "drag UIController/StorehousePanel/MovePanel/GoodInfoBG/SellSlider 100 0", "wait 0.5",
            "click UIController/StorehousePanel/MovePanel/GoodInfoBG/GoodSellButton", "wait 2",
            "click UIController/StorehousePanel/MovePanel/StoreReturnButton", "wait 2");
        Ended(dir, "chapterNumCK");
        Assert.True(UIController.instance.coinNum > 0);

        // chapter 6: buy land and wheat, lay the land, cut the ripe wheat, sow, meet the crop spirit
        Play("tap Unclockhouse", "wait 4", Next, "wait 2", "click " + Board + "UnclockBG/PlantUnclockBB/Viewport/Content/PGrid0", "wait 0.5",
            "click " + Board + "GetCardsBG/YesButton", "wait 1.5", Next, "click " + Board + "GetCardsBG/XButton", "wait 0.5",
            "click " + Board + "UnclockBG/PlantUnclockBB/Viewport/Content/PGrid1", "wait 0.5", "click " + Board + "GetCardsBG/YesButton", "wait 0.5",
            "click " + Board + "GetCardsBG/XButton", "wait 0.5", "click " + Board + "UnclockBG/ReturnButton", "wait 6");
        Assert.Equal("把田地拖到空地上", Hint());
        string[] land = { "1 -2", "2 -2", "1 -3", "2 -3" }, ripe = { "-0.8 -2.16", "-1.2 -2.44", "-1.6 -2.72", "-2 -3" };
        Play(land.Select(p => "drag " + Pack + "FunctionCardsDown/Grid0/耕地 " + p).ToArray());
        Play("wait 1", "click " + Pack + "ThreeButtons/CropButton", "wait 1", "click UIController/RepertoryPanel/DownBGOpenCloseButton", "wait 2");
        Assert.Equal("收割小麦！", Hint());
        Play(ripe.SelectMany(p => Cut(p.Split(' ')[0], p.Split(' ')[1])).ToArray());
        Play("wait 1");
        Assert.Equal("将小麦拖动到农田上去！", Hint());
        Play(land.Concat(ripe).Select(p => "drag " + Pack + "CropCardsDown/Grid0/小麦 " + p).ToArray());
        Play("wait 1", Next, "wait 10", Next, "wait 1", Next, "wait 3", "tap AllSpirits/ThreeSpirits/CropSpirit", "wait 4", Next, "wait 1");
        Ended(dir, "chapterNumSYS");
        Assert.Equal(8, GameController.instance.cropLands.Count(c => c.cropType == CropType.xiaomai));

        // chapter 7: pick an order the farm cannot fill yet, mark it, read it on the sign board (whether
        // another order can be handed in depends on the orders drawn: the last talk waits 0.5 s then)
        Play("tap DingDanhouse", "wait 3", Next, "wait 2");
        int slot = Enumerable.Range(1, 5).Last(i => !OrderFormPanel.instance.oGrids[i].HaveRewardImage.gameObject.activeSelf);
        Play("click " + Orders + "OGrid" + slot, "wait 1.5", Next, "wait 0.5", "click " + Orders + "DescriptionImage/ThreeButtons/ReferButton", "wait 0.5",
            "click " + Orders + "ReturnButton", "wait 2", "click UIController/CoinLeafBG/SignButton", "wait 1.5", Next, "wait 0.5", Next, "wait 1", Next, "wait 1");
        Ended(dir, "chapterNumDD");
        OnlyTheOwnersHouseMarked();
        Farm.Start(dir);
        Farm.Run("wait 30");
        OnlyTheOwnersHouseMarked();
    }

    static void OnlyTheOwnersHouseMarked()
    {
        Assert.Contains("LeadSign(Clone)", Farm.Run("show ZhuRenhouse"));
        foreach (string house in new[] { "Storehouse", "Unclockhouse", "DingDanhouse" })
            Assert.Equal("no object " + house + "/LeadSign", Farm.Run("show " + house + "/LeadSign"));
    }

    [Fact]
    public void TheHouseChapterEntersTheHouseAndTheSpiritHouseChapterThenHandsInWheat()
    {
        string dir = Due(n => n.chapterNumCK = n.chapterNumSYS = n.chapterNumDD = 1);
        Play("tap ZhuRenhouse", "wait 0.2", "tap ZhuRenhouse/Door", "wait 3", Next, "wait 1", "click " + Lead + "/ClickIsOk", "wait 8");
        Assert.Equal("MasterHouse", SceneManager.GetActiveScene().name);
        Assert.Contains("\"chapterNumZ\":1", Farm.Save(dir, "OnlyNumIdDic"));

        // back on the farm with the first land bought (four crop cards); a tap on the spirit house after 5 o'clock
        // makes the tutorial's carnival: wheat in the first card, 32 for 10 points, and the chapter tops the wheat up to it
        Farm.Start(dir);
        Farm.Run("wait 30");
        GameController.instance.achievementInfo.getCropCardNum = 4;
        Play("tap JingLinghouse", "wait 5", Next, "wait 0.5");
        Play("tap JingLinghouse");
        Play("wait 3");
        Assert.Equal(1, CarnivalPanelS.instance.carnItems[0].taskId);
        Assert.Equal(32, StorehousePanel.instance.GetGoodNumById(1));
        Play("click " + Carnival + "StartPanel/StartButton", "wait 3", "click " + Carnival + "MovePanel/CarnivalBB/ViewPort/Content/CarnItem0", "wait 1");
        Assert.Equal("提交小麦，可以提升进度值和金币", Hint());
        Play("drag " + Carnival + "MovePanel/ReferGoodBG/GoodRefer/ReferSlider 100 0", "click " + Carnival + "MovePanel/ReferGoodBG/GoodRefer/ReferGoodButton", "wait 4",
            Next, "wait 0.5", "click " + Carnival + "MovePanel/ReferGoodBG", "wait 0.5", "click " + Carnival + "MovePanel/InfoButton", "wait 1.5",
            Next, "wait 0.5", "click " + Carnival + "MovePanel/InfoBG", "wait 0.5", "click " + Carnival + "MovePanel/ReturnButton", "wait 1.5",
            Next, "wait 3", Next, "wait 1");
        Ended(dir, "chapterNumKHJ");
        Assert.Contains("text \"10\"", Farm.Run("show " + Carnival + "MovePanel/HaveScore"));
    }

    [Fact]
    public void TheMerchantTheFirstTreeAndTheFirstPenEachBringTheirChapter()
    {
        // land bought (chapter 6), so the merchant's wheat and cabbage are in stock
        string dir = Due(n => n.buyCropLandNum = 1);
        // the merchant in, as at 7, 12 and 21 o'clock: his first stay starts chapter 9 (the hour check sends him off again here)
        ShangDianHouse.instance.StorePersonSR.gameObject.SetActive(true);
        Play("wait 12", "wait 3", Next, "wait 6", Next, "wait 0.5");
        Assert.Equal("点击进入杂货铺", Hint());
        ShangDianHouse.instance.StorePersonSR.gameObject.SetActive(true);
        Play("tap ShangDianhouse", "wait 4", Next, "wait 0.5", "click " + Lead + "/ClickIsOk", "wait 1.5",
            "click UIController/SpecialSellPanel/MovePanel/SpecialSellBG/SGrid0/SGridItem", "wait 1", Next, "wait 1");
        Ended(dir, "chapterNumLLSR");

        RepertoryPanel.instance.SaveItem(213, 1);
        RepertoryPanel.instance.SaveItem(313, 1);
        Play("click " + Pack + "ThreeButtons/CropButton", "drag " + Pack + "CropCardsDown/Grid0/可可树 3 -4", "wait 0.5");
        Assert.Equal("哇，果树小精灵出来了，去看看吧！", Hint());
        Play(Next, "wait 10", Next, "wait 1");
        Ended(dir, "chapterNumF");
        Play("click " + Pack + "ThreeButtons/LivestockButton", "drag " + Pack + "LivestockCardsDown/Grid0/鸡栏 4 -3", "wait 0.5");
        Assert.Equal("哇，动物小精灵出来了，去看看吧！", Hint());
        Play(Next, "wait 10", Next, "wait 1");
        Ended(dir, "chapterNumL");
    }

    [Fact]
    public void TheOrderTreeTheSpiritHouseAndTheDoorWaitForTheChaptersBefore()
    {
        Due(n => { });
        string[][] taps = { new[] { "tap DingDanhouse" }, new[] { "tap JingLinghouse" }, new[] { "tap ZhuRenhouse", "wait 0.2", "tap ZhuRenhouse/Door" } };
        string[] hints = { "先去商店看看吧!", "先进主人房里面看看吧！", "消灭完白色泡泡后开放!" };
        for (int i = 0; i < 3; i++)
        {
            Play(taps[i]);
            Assert.Equal(hints[i], HintsParent.instance.hintSList[HintsParent.instance.hintSList.Count - 1].GetComponent<Hint1S>().ChildText.text);
        }
        Assert.False(UIController.instance.LeadPanel.gameObject.activeSelf);
    }
}
