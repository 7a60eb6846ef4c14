/*
 * Drives a started farm through session commands (tap, click, drag, wait, quit) to put cards from
 * the pack onto the farm, and checks the objects and saved state they change. Cards enter the pack
 * through RepertoryPanel.SaveItem or through the unlock boards, and some tests start again from
 * the same folder to see what was saved. Each card is reached by a path of tab, grid slot and card
 * name under the pack.
 */
using System;
using Player;
using StandIn;
using UnityEngine;
using Xunit;

/// <summary>The card pack (RepertoryPanel) and what each card does on the farm (CardItem).</summary>
public class CardTests
{
    const string Pack = "UIController/RepertoryPanel/DownRepertoryBG/";

    /// <summary>A started farm, loaded and waiting for input.</summary>
    static Session Farm(string dir)
    {
        // global:: is needed because this helper is itself named Farm; the 30-second wait lets
        // loading finish before a test acts.
        Session session = global::Farm.Open(dir);
        session.Run("wait 30");
        return session;
    }

    /// <summary>Cards handed to the pack as the shops and rewards hand them (RepertoryPanel.SaveItem).</summary>
    static void Give(int id, int num)
    {
        RepertoryPanel.instance.SaveItem(id, num);
    }

    [Fact]
    public void BoughtLandCardsArriveInThePackAndComeBackAtTheNextStart()
    {
        string dir = TestData.NewDir();
        Session session = Farm(dir);
        string board = "UIController/UnclockPanel/MovePanel/";
        // Opens the unlock board, picks the first plant card and buys it; the purchase arrives as
        // four cards of id 101 in the first function slot.
        session.Run("tap Unclockhouse");
        session.Run("click " + board + "UnclockBG/PlantUnclockBB/Viewport/Content/PGrid0");
        session.Run("click " + board + "GetCardsBG/YesButton");
        Assert.Equal(101, RepertoryPanel.instance.functionGridItem["Grid0"].itemId);
        Assert.Equal(4, RepertoryPanel.instance.functionGridItem["Grid0"].num);

        // A second start from the same folder must read the four back, shown as the slot's count
        // text.
        Farm(dir);
        Assert.Contains("text \"4\"", Commands.Run("show " + Pack + "FunctionCardsDown/Grid0/耕地/NumText"));
    }

    [Fact]
    public void CardsUnlockedWithCrownsOnTheShopBoardAreBoughtIntoThePack()
    {
        Session session = Farm(TestData.NewDir());
        UIController.instance.coinNum = 1000;
        UIController.instance.leafNum = 500;
        // five plots bought (20 land cards): what pens, animals and feed need besides crowns
        GameController.instance.onlyNumId.buyCropLandNum = 5;
        string board = "UIController/UnclockPanel/MovePanel/";
        session.Run("tap Unclockhouse");
        // Before a card is picked the unlock button stays inactive, so clicking it only reports
        // that.
        Assert.Equal(board + "UnclockCardsBG/UnclockButton is not active", session.Run("click " + board + "UnclockCardsBG/UnclockButton"));
        // the chicken pen, chickens and the first decoration
        foreach (string card in new[] { "AnimalUnclockBB/Viewport/Content/AGrid0", "AnimalUnclockBB/Viewport/Content/AGrid1", "FunctionUnclockBB/Viewport/Content/FGrid1" })
        {
            // Per card: pick it, unlock it with crowns, let the board update, pick it again, buy
            // it, and close the purchase box.
            session.Run("click " + board + "UnclockBG/" + card);
            session.Run("click " + board + "UnclockCardsBG/UnclockButton");
            session.Run("wait 5");
            session.Run("click " + board + "UnclockBG/" + card);
            session.Run("click " + board + "GetCardsBG/YesButton");
            session.Run("wait 1");
            session.Run("click " + board + "GetCardsBG/XButton");
        }
        // Crowns 500 less 50, 50 and 100 leave 300; coins 1000 less 100, 10 and 100 leave 790.
        Assert.Equal(500 - 50 - 50 - 100, UIController.instance.leafNum);
        Assert.Equal(1000 - 100 - 10 - 100, UIController.instance.coinNum);
        Assert.Equal(313, RepertoryPanel.instance.livestockGridItem["Grid0"].itemId);
        Assert.Equal(301, RepertoryPanel.instance.livestockGridItem["Grid1"].itemId);
        Assert.Equal(106, RepertoryPanel.instance.functionGridItem["Grid0"].itemId);
    }

    [Fact]
    public void AnUnlockedPlotGivesItsRewardCard()
    {
        Session session = Farm(TestData.NewDir());
        UIController.instance.coinNum = 5000;
        UIController.instance.leafNum = 500;
        // Tapping the locked plot, then its border, opens the unlock panel; unlocking pays from
        // the coins and leaves set above, and the reward lands as 5 to 9 cards of id 201 in the
        // first crop slot.
        session.Run("tap UnclockLandParent/UnclockLand0");
        session.Run("tap DynamicCController/BianJiePre");
        session.Run("click UIController/UnclockLandPanel/UnclockLandBG/UnlcokButton");
        session.Run("click UIController/UnclockLandPanel/RewardBG/GetButton");
        CardItemInfo reward = RepertoryPanel.instance.cropGridItem["Grid0"];
        Assert.Equal(201, reward.itemId);
        Assert.InRange(reward.num, 5, 9);
    }

    [Fact]
    public void ALandCardMakesTilledLandAndAWheatCardPlantsItTillItRipens()
    {
        Session session = Farm(TestData.NewDir());
        Give(101, 1);
        Give(103, 2);
        Give(201, 1);
        session.Run("click " + Pack + "ThreeButtons/FunctionButton");
        session.Run("drag " + Pack + "FunctionCardsDown/Grid0/耕地 2 -2");
        // The farm starts with four crop lands (the count checked in the next test), so the new
        // tilled land is index 4; the card dropped at (2, -2) gives it a saved position with z
        // -4.2.
        CropItem land = GameController.instance.cropLands[4];
        Assert.Equal(CropType.gengdi, land.cropType);
        Assert.True(Vector3.Distance(new Vector3(2, -2, -4.2f), GameController.instance.cropItemDic[land.cropItemId].pos) < 0.001f);
        // the used-up land card left, and the next card took its slot
        Assert.Equal(103, RepertoryPanel.instance.functionGridItem["Grid0"].itemId);
        Assert.False(RepertoryPanel.instance.functionGridItem.ContainsKey("Grid1"));

        session.Run("click " + Pack + "ThreeButtons/CropButton");
        session.Run("drag " + Pack + "CropCardsDown/Grid0/小麦 2 -2");
        Assert.Equal(CropType.xiaomai, land.cropType);
        Assert.Equal(CropType.xiaomai, GameController.instance.cropItemDic[land.cropItemId].cropType);
        Assert.Empty(RepertoryPanel.instance.cropGridItem);
        Assert.Equal(1, OrderFormPanel.instance.sixTypeNum.plantCropNum);
        // After 62 seconds the wheat's timer has reached 0 and it shows its last growth stage.
        session.Run("wait 62");
        Assert.Equal(0, land.timeNum);
        Assert.Equal(CropAnimType.threeAnimType, land.cropAnimType);
    }

    [Fact]
    public void ACropCardGoesOnlyOnTilledLand()
    {
        Session session = Farm(TestData.NewDir());
        Give(202, 2);
        // the starting wheat is ripe, not tilled; the other spot is bare ground
        session.Run("drag " + Pack + "CropCardsDown/Grid0/包心菜 -2 -3");
        session.Run("drag " + Pack + "CropCardsDown/Grid0/包心菜 2 -2");
        // Neither drop takes the card: no land is added and both cards stay in the slot.
        Assert.Equal(CropType.xiaomai, GameController.instance.cropLands[0].cropType);
        Assert.Equal(4, GameController.instance.cropLands.Count);
        Assert.Equal(2, RepertoryPanel.instance.cropGridItem["Grid0"].num);
    }

    [Fact]
    public void ATreeCardPlantsATreeThatGrowsAndKeepsItsGrowthPastAQuit()
    {
        string dir = TestData.NewDir();
        Session session = Farm(dir);
        Give(213, 1);
        session.Run("drag " + Pack + "CropCardsDown/Grid0/可可树 3 -3");
        TreeItem tree = GameController.instance.treeLands[0];
        Assert.Equal(TreeType.keKe, tree.treeType);
        // The tree starts with 2700 seconds to grow; after 10 seconds its timer reads between 2680
        // and 2695.
        Assert.Equal(2700, GameController.instance.treeItemDic[tree.treeItemId].time);
        session.Run("wait 10");
        Assert.InRange(tree.timeNum, 2680, 2695);
        // 2700 less the 100 seconds waited and the 30 of the next start's load is about 2570, so
        // the range shows the timer was saved and resumed, not reset to 2700.
        session.Run("wait 90");
        session.Run("quit");
        Farm(dir);
        Assert.InRange(GameController.instance.treeLands[0].timeNum, 2555, 2580);
    }

    [Fact]
    public void APenTakesFiveAnimalsOfItsKindAndAHungryOneEats()
    {
        Session session = Farm(TestData.NewDir());
        Give(313, 1);
        Give(302, 1);
        Give(301, 6);
        Give(307, 1);
        session.Run("click " + Pack + "ThreeButtons/LivestockButton");
        // Dropping the pen card uses it up, so the cow, chicken and feed cards sit in slots Grid0,
        // Grid1 and Grid2 for the drags that follow.
        session.Run("drag " + Pack + "LivestockCardsDown/Grid0/鸡栏 4 -2");
        LivestockHouseItem pen = GameController.instance.allLivestockHouseItems[0];
        Assert.Equal(LivestockHouseType.chickenHouse, pen.livestockHouseType);
        // a cow does not go into a chicken pen; the sixth chicken finds it full
        session.Run("drag " + Pack + "LivestockCardsDown/Grid0/牛 4 -2");
        for (int i = 0; i < 6; i++)
        {
            session.Run("drag " + Pack + "LivestockCardsDown/Grid1/鸡 4 -2");
        }
        Assert.Equal(5, pen.GetComponentsInChildren<Chicken>().Length);
        Assert.Empty(pen.GetComponentsInChildren<Cow>());
        // Six chickens offered, five placed: one card stays in Grid1, and livestockDic holds just
        // the five chickens.
        Assert.Equal(1, RepertoryPanel.instance.livestockGridItem["Grid1"].num);
        Assert.Equal(5, GameController.instance.livestockDic.Count);

        foreach (Chicken chicken in pen.GetComponentsInChildren<Chicken>())
        {
            // as after collecting an egg (ToolS)
            chicken.NowPlayAnimNum = 7;
            chicken.IsHungry = true;
            chicken.StopCoroutine();
        }
        Vector3 hungry = pen.GetComponentsInChildren<Chicken>()[0].transform.position;
        // Invariant formatting keeps the decimal point a dot whatever the culture, so the drag
        // command parses the hungry chicken's coordinates.
        session.Run(FormattableString.Invariant($"drag {Pack}LivestockCardsDown/Grid2/鸡饲料 {hungry.x} {hungry.y}"));
        // Only the chicken under the drop is fed, and the single feed card is gone from the pack.
        Assert.Single(pen.GetComponentsInChildren<Chicken>(), c => !c.IsHungry);
        Assert.False(RepertoryPanel.instance.livestockGridItem.ContainsKey("Grid2"));
    }

    [Fact]
    public void ATapOnTheBeehiveShowsItsHoneyTimeAndOnceFullCollectsTheHoney()
    {
        Session session = Farm(TestData.NewDir());
        Give(315, 1);
        session.Run("click " + Pack + "ThreeButtons/LivestockButton");
        session.Run("drag " + Pack + "LivestockCardsDown/Grid0/蜂巢 4 -2");
        // The hive at (4, -2) is tapped; while its honey is not ready the tap shows its time
        // panel.
        session.Run("tap 4 -2");
        session.Run("wait 0.1");
        Assert.True(OperatePanelS.instance.TimeInfoBG.gameObject.activeSelf);
        // two hours on: the honey is ready
        GameController.instance.allLivestockHouseItems[0].GetComponentInChildren<ClickBeeHouse>().honeyTime = 7200;
        session.Run("tap 4 -2");
        // With honeyTime at 7200 the next tap collects one honey, stored as goods id 20.
        Assert.Equal(1, StorehousePanel.instance.GetGoodNumById(20));
    }

    [Fact]
    public void ATimeCardSpeedsUpAGrowingCrop()
    {
        Session session = Farm(TestData.NewDir());
        Give(101, 1);
        Give(205, 1);
        Give(104, 2);
        session.Run("click " + Pack + "ThreeButtons/FunctionButton");
        session.Run("drag " + Pack + "FunctionCardsDown/Grid0/耕地 2 -2");
        session.Run("click " + Pack + "ThreeButtons/CropButton");
        session.Run("drag " + Pack + "CropCardsDown/Grid0/棉花 2 -2");
        CropItem cotton = GameController.instance.cropLands[4];
        // Timer read after planting, so the card's effect is measured from it.
        int before = cotton.timeNum;
        session.Run("click " + Pack + "ThreeButtons/FunctionButton");
        session.Run("drag " + Pack + "FunctionCardsDown/Grid0/10分加速卡 2 -2");
        // The card takes 600 seconds off; the one-second slack allows a tick of growth between the
        // read and the drop. One of the two cards remains, and the total sped-up time recorded for
        // achievements is 600.
        Assert.InRange(cotton.timeNum, before - 600 - 1, before - 600);
        Assert.Equal(1, RepertoryPanel.instance.functionGridItem["Grid0"].num);
        Assert.Equal(600, GameController.instance.achievementInfo.getZongJiaSuTimeNum);
    }

    /// <summary>A card dragged through world points in turn, as the Player's drag does along a straight line.</summary>
    static void DragThrough(string card, params Vector3[] points)
    {
        CardItem cardItem = Engine.Lookup(Pack + card).GetComponent<CardItem>();
        UnityEngine.EventSystems.PointerEventData data = new UnityEngine.EventSystems.PointerEventData();
        Engine.Mouse.held = true;
        Engine.Step();
        cardItem.OnBeginDrag(data);
        foreach (Vector3 point in points)
        {
            // Each point is turned into screen coordinates through the main camera, since the
            // mouse position the game reads is in screen space; a frame is stepped after each
            // OnDrag so the game updates at that point.
            Engine.Mouse.position = GameController.mainCamera.WorldToScreenPoint(point);
            cardItem.OnDrag(data);
            Engine.Step();
        }
        Engine.Mouse.held = false;
        cardItem.OnEndDrag(data);
        Engine.Step();
    }

    [Fact]
    public void TheRelocationCardMovesABuildingOnYesAndPutsItBackOnNo()
    {
        Session session = Farm(TestData.NewDir());
        Give(114, 2);
        session.Run("click " + Pack + "ThreeButtons/FunctionButton");
        // the card picks up the owner's house at (0, 3) on its way and carries it along
        DragThrough("FunctionCardsDown/Grid0/建筑移动卡", new Vector3(0, 3), new Vector3(0, 6));
        Assert.Same(ZhuRenHouse.instance.GetComponent<HouseMove>(), HouseMoveUI.instance.nowHouseMove);
        // Yes places the house at (0, 6), keeps its z of -4, saves the new y in zrfPos and uses
        // one of the two cards.
        session.Run("tap HouseMoveUI/HouseYesButton");
        Assert.True(Vector3.Distance(new Vector3(0, 6, -4), ZhuRenHouse.instance.transform.position) < 0.001f);
        Assert.Equal(6, GameController.instance.onlyNumId.zrfPos.y, 3);
        Assert.Equal(1, RepertoryPanel.instance.functionGridItem["Grid0"].num);

        // The second move, to (3, 8), is refused with No: the house goes back to (0, 6) and the
        // card count stays at 1, so a refused move costs no card.
        DragThrough("FunctionCardsDown/Grid0/建筑移动卡", new Vector3(0, 6), new Vector3(3, 8));
        session.Run("tap HouseMoveUI/HouseNoButton");
        Assert.True(Vector3.Distance(new Vector3(0, 6, -4), ZhuRenHouse.instance.transform.position) < 0.001f);
        Assert.Equal(1, RepertoryPanel.instance.functionGridItem["Grid0"].num);
    }

    [Fact]
    public void ADecorationPutAwayInEditModeGoesBackIntoThePack()
    {
        Session session = Farm(TestData.NewDir());
        Give(107, 1);
        session.Run("click " + Pack + "ThreeButtons/FunctionButton");
        session.Run("drag " + Pack + "FunctionCardsDown/Grid0/地图装饰2 2 6");
        // Placing the decoration at (2, 6) adds it to mapDressDic and empties the pack.
        Assert.Single(GameController.instance.mapDressDic);
        Assert.Empty(RepertoryPanel.instance.functionGridItem);
        // lifted, carried and dropped on free ground
        session.Run("drag 107(Clone) 3.5 7");
        // The placed copy is found by its instantiated name, and its saved entry, key 1, follows
        // it to x 3.5.
        Assert.Equal(3.5f, GameController.instance.mapDressDic[1].pos.x, 3);

        // a long press lifts the decoration and opens the edit buttons; the release selects it
        Engine.Mouse.position = GameController.mainCamera.WorldToScreenPoint(new Vector3(3.5f, 7, 0));
        Engine.Mouse.held = true;
        Engine.Run(0.6f);
        Engine.Mouse.held = false;
        Engine.Run(1f);
        // Putting it away removes its saved entry and returns card 107 to the first function slot.
        session.Run("click UIController/OperatePanel/EditBG/MapDreButs/MRecoverBut");
        Assert.Empty(GameController.instance.mapDressDic);
        Assert.Equal(107, RepertoryPanel.instance.functionGridItem["Grid0"].itemId);
    }
}
