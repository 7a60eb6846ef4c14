/*
 * Drives the owner's house through the Player's text commands and direct pointer steps, then
 * checks the results both on live scene objects and in the JSON save files the game writes to the
 * test's folder. Each test starts a farm, sets coins, house level and chapter on the farm's
 * in-memory record, goes through the door, and only then acts, since SetFarm needs the farm loaded
 * and GoIn asserts the house scene. Restart checks call StartFarm again with the same folder, so
 * the second start reads what the first one saved. Save files come back through Dic, Coins and
 * Farm.Save.
 */
using System.Collections.Generic;
using System.IO;
using StandIn;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>The owner's house, entered from the farm as the game does it.</summary>
public class HouseTests
{
    const string UI = "MasterHouseUIController";
    const string Shop = UI + "/HouseStorePanel";
    /// <summary>
    /// Prefix of the shop's goods lists; each item path adds a scroll view, a frame and an item
    /// object, and those object names are what the Player's click command looks up.
    /// </summary>
    const string Goods = Shop + "/GetPanel/FourSVBG/";
    const string Bed = Goods + "FurnitureSV/Viewport/FContent/Frame2/HB1101";
    const string Rug = Goods + "DecorationSV/Viewport/DContent/Frame8/HB2901";
    const string Floor0 = Goods + "OthersSV/Viewport/OContent/Frame10/HB9000";
    const string Floor1 = Goods + "OthersSV/Viewport/OContent/Frame11/HB9001";
    /// <summary>
    /// The bed's card in the inventory bar, not its shop entry; it exists only after Buy(Bed), and
    /// Place drags it.
    /// </summary>
    const string BedCard = UI + "/AllSV/FurnitureSV/Viewport/FContent/MGrid0/床1a";
    const string Edit = UI + "/HouseOperatePanel/FourButtonObj/";
    /// <summary>
    /// The bed once it is in the room: a clone under FADOParent, which the Player's drag command
    /// moves.
    /// </summary>
    const string PlacedBed = "MasterHouseController/FADOParent/c1a(Clone)";
    const string Table = Goods + "FurnitureSV/Viewport/FContent/Frame0/HB1001";
    const string Lamp = Goods + "ApplianceSV/Viewport/AContent/Frame19/HB2601";

    /// <summary>Starts the game (a new save folder when none is given) and lets the farm load.</summary>
    static string StartFarm(string dir = null)
    {
        // Farm.Start reseeds Unity's random numbers to 0, so a restart on the same folder replays
        // the same draws.
        dir = Farm.Start(dir);
        // SetFarm reads GameController.instance, so this wait has to come before it.
        Farm.Run("wait 20");
        return dir;
    }

    /// <summary>The farm's record as the player has it before going in.</summary>
    static void SetFarm(int coins, int houseLevel = 1, int chapterZ = 1)
    {
        // Only the in-memory record changes; the values reach the house through the scene switch,
        // as the first test checks with 6000 coins.
        OnlyNumId farm = GameController.instance.onlyNumId;
        farm.coinNum = coins;
        farm.mHouseLevel = houseLevel;
        farm.chapterNumZ = chapterZ;
    }

    /// <summary>Through the owner's house door (open once the house has been visited).</summary>
    static void GoIn()
    {
        // The door is tapped 0.2 seconds after the house, and eight seconds covers the scene load
        // before the check.
        Farm.Run("tap ZhuRenhouse", "wait 0.2", "tap ZhuRenhouse/Door", "wait 8");
        Assert.Equal("MasterHouse", SceneManager.GetActiveScene().name);
    }

    static void Run(params string[] commands)
    {
        // Fails the test as soon as the Player reports an error for any of the commands.
        Assert.DoesNotContain("error:", Farm.Run(commands));
    }

    static void Buy(string item, int count = 1)
    {
        // Store, item, then its buy button, which opens OkPanel; the loop adds count minus one, so
        // count 2 clicks AddButton once.
        Run("click " + UI + "/ScreenButtons/StoreButton", "click " + item, "click " + item + "/BuyButton");
        for (int i = 1; i < count; i++) Run("click " + Shop + "/OkPanel/AddButton");
        // Three seconds after OK before the shop closes; tests read Coins(dir) right after Buy
        // returns.
        Run("click " + Shop + "/OkPanel/OkButton", "wait 3", "click " + Shop + "/GetPanel/ReturnButton");
    }

    /// <summary>
    /// Drags a bar's card onto the room at (x, y), as the EventSystem does it: the drag begins
    /// once the pointer has moved past the drag threshold (10 pixels, upward, so the card is used
    /// rather than the bar scrolled), before the camera's own 15-pixel threshold.
    /// </summary>
    static void Place(string card, float x, float y)
    {
        GameObject go = Engine.Lookup(card);
        MGridItem item = go.GetComponent<MGridItem>();
        Camera cam = MasterHouseController.materHCamera;
        // Both ends go through the house camera, so x and y are world units in the room and the
        // press starts on the card's own screen spot.
        Vector3 from = cam.WorldToScreenPoint(go.transform.position), to = cam.WorldToScreenPoint(new Vector3(x, y, 0));
        PointerEventData pointer = new PointerEventData();
        Engine.Mouse.position = from;
        Engine.Mouse.held = true;
        // One frame with the button held at the card registers the press before any move.
        Engine.Step();
        Engine.Mouse.position = from + Vector3.up * 12;
        Engine.Step();
        // The pointer data keeps its default fields; each position is set on Engine.Mouse before
        // the matching call.
        item.OnBeginDrag(pointer);
        // Six equal steps: at i = 3 the pointer is halfway, at i = 6 exactly on the target, with a
        // frame after each.
        for (int i = 1; i <= 6; i++)
        {
            Engine.Mouse.position = Vector3.Lerp(from, to, i / 6f);
            item.OnDrag(pointer);
            Engine.Step();
        }
        // Button up before OnEndDrag, then half a second for the drop before any save file is
        // read.
        Engine.Mouse.held = false;
        item.OnEndDrag(pointer);
        Run("wait 0.5");
    }

    static Dictionary<int, T> Dic<T>(string dir, string dicName)
    {
        string json = Farm.Save(dir, dicName);
        // An empty file stands for no entries (putting everything away leaves FADOItemDic.json as
        // ""), so it becomes an empty dictionary rather than being parsed; otherwise the keys and
        // values come wrapped in Serialization<int, T>.
        return json == "" ? new Dictionary<int, T>() : JsonUtility.FromJson<Serialization<int, T>>(json).ToDictionary();
    }

    static int Coins(string dir)
    {
        // Reads the saved coins, not the live record, so it shows what was written after a
        // purchase.
        return JsonUtility.FromJson<OnlyNumId>(Farm.Save(dir, "OnlyNumIdDic")).coinNum;
    }

    static AU Cell(int a, int b)
    {
        // Tile a, b of the room's grid; its HaveItem tells whether a placed piece covers it.
        return AllUnitsScript.instance.allAus[a][b];
    }

    /// <summary>
    /// A bed costs 4000 here: 6000 − 4000 = 2000 carried back to the farm, and differTime must fall
    /// in a window around the seconds waited inside the house.
    /// </summary>
    [Fact]
    public void TheHouseIsEnteredFromTheFarmAndLeftWithItsCoinsAndTime()
    {
        StartFarm();
        SetFarm(6000);
        GoIn();
        Assert.Equal(6000, MasterHouseController.insrance.onlyNumId.coinNum);
        Buy(Bed);
        // The controller records the 2 seconds of the pause command in pauseSecondTime.
        Run("wait 30", "pause 2");
        Assert.Equal(2, MasterHouseController.insrance.pauseSecondTime);
        Run("click " + UI + "/ScreenButtons/ReturnButton");
        Farm.Run("wait 10");
        Assert.Equal("GameGoOn", SceneManager.GetActiveScene().name);
        Assert.Equal(2000, GameController.instance.onlyNumId.coinNum);
        Assert.InRange(DontDisScript.differTime, 37, 47);
    }

    /// <summary>
    /// Two beds at 4000 each: 10000 − 8000 = 2000; both land in one inventory entry at key 0 with
    /// num 2, and the bar card shows the same count.
    /// </summary>
    [Fact]
    public void TheShopSellsFurnitureForCoinsIntoTheInventoryFile()
    {
        string dir = StartFarm();
        SetFarm(10000);
        GoIn();
        Buy(Bed, 2);
        Assert.Equal(2000, Coins(dir));
        MGridItemInfo bought = Dic<MGridItemInfo>(dir, "FMGridDic")[0];
        Assert.Equal(1101, bought.itemId);
        Assert.Equal(2, bought.num);
        Assert.Equal(2, Engine.Lookup(BedCard).GetComponent<MGridItem>().itemNum);
    }

    /// <summary>
    /// Floor 9000 is the one in use, so buying it spends nothing; 9001 costs 2000 once and the
    /// second attempt is refused because one already sits in the inventory.
    /// </summary>
    [Fact]
    public void AFloorInUseOrInTheInventoryCannotBeBoughtAgain()
    {
        string dir = StartFarm();
        SetFarm(10000, 2);
        GoIn();
        Buy(Floor0);
        Assert.Equal(10000, Coins(dir));
        Buy(Floor1);
        Buy(Floor1);
        Assert.Equal(8000, Coins(dir));
        MGridItemInfo floor = Assert.Single(Dic<MGridItemInfo>(dir, "OMGridDic").Values);
        Assert.Equal(9001, floor.itemId);
        Assert.Equal(1, floor.num);
    }

    [Fact]
    public void CardsFurnishTheRoomAndItComesBackAfterARestart()
    {
        string dir = StartFarm();
        SetFarm(20000, 2);
        GoIn();
        Buy(Bed);
        Buy(Rug);
        Buy(Floor1);
        // Dropped at (-4.5, -4.5), the bed covers cell (6, 7).
        Place(BedCard, -4.5f, -4.5f);
        // DButton and OButton switch the bar to decorations and others, whose first cards are the
        // rug and the floor.
        Run("click " + UI + "/AllSV/DButton");
        Place(UI + "/AllSV/DecorationSV/Viewport/DContent/MGrid0/地毯1a", 0.5f, 0.5f);
        Run("click " + UI + "/AllSV/OButton");
        Place(UI + "/AllSV/OthersSV/Viewport/OContent/MGrid0/地板1", 5.5f, 5.5f);
        FADOItemInfo bed = Assert.Single(Dic<FADOItemInfo>(dir, "FADOItemDic").Values);
        Assert.Equal(1101, bed.cardId);
        Assert.True(Cell(6, 7).HaveItem);
        Assert.Equal(2901, Assert.Single(Dic<FADOItemInfo>(dir, "RugItemDic").Values).cardId);
        // Laying 9001 makes it the saved floorId and sends the old floor, 9000, back to the others
        // inventory.
        Assert.Equal(9001, JsonUtility.FromJson<OnlyNumId>(Farm.Save(dir, "OnlyNumIdDic")).floorId);
        Assert.Equal(9000, Assert.Single(Dic<MGridItemInfo>(dir, "OMGridDic").Values).itemId);

        // Moved to (2.5, -7.5), the bed's saved column becomes 12; the restart must bring it back
        // there.
        Run("drag " + PlacedBed + " 2.5 -7.5");
        Assert.Equal(12, Dic<FADOItemInfo>(dir, "FADOItemDic")[bed.fadoId].aUab.b);

        // After the restart, occupancy follows the save: (2, 12) is taken and (5, 5) is free.
        StartFarm(dir);
        GoIn();
        Vector3 back = Assert.Single(MasterHouseController.insrance.fadoList).transform.position;
        Assert.Equal((2.5f, -7.5f), (back.x, back.y));
        Assert.True(Cell(2, 12).HaveItem);
        Assert.False(Cell(5, 5).HaveItem);
        Assert.Single(MasterHouseController.insrance.rugList);
        Assert.Equal(9001, Floor.instacne.FloorId);
    }

    [Fact]
    public void FurnitureDoesNotOverlapOnTheGrid()
    {
        string dir = StartFarm();
        SetFarm(10000);
        GoIn();
        Buy(Bed, 2);
        // The second drop on the same spot and the third one tile down-left both overlap the first
        // bed and are refused, so one bed stays in the bar.
        Place(BedCard, -4.5f, -4.5f);
        Place(BedCard, -4.5f, -4.5f);
        Place(BedCard, -5.5f, -5.5f);
        Assert.Single(MasterHouseController.insrance.fadoList);
        Assert.Equal(1, Dic<MGridItemInfo>(dir, "FMGridDic")[0].num);
        // Three tiles to the right is clear, so the second bed goes down and the bar's last entry
        // is removed.
        Place(BedCard, -1.5f, -4.5f);
        Assert.Equal(2, MasterHouseController.insrance.fadoList.Count);
        Assert.Empty(Dic<MGridItemInfo>(dir, "FMGridDic"));

        // the first bed, held over a free place, then over a taken tile of the second bed and
        // back, then off the room and back, fits the free place each time and is put down there
        FADOItem bed = MasterHouseController.insrance.fadoList[0];
        Camera cam = MasterHouseController.materHCamera;
        Engine.Mouse.position = cam.WorldToScreenPoint(bed.transform.position);
        Engine.Mouse.held = true;
        // Held 0.6 seconds, a long press, before moving the first bed.
        Engine.Run(0.6f);
        foreach (Vector3 to in new[] { new Vector3(2.5f, -7.5f), new Vector3(0.5f, -4.5f), new Vector3(2.5f, -7.5f), new Vector3(-20, -20), new Vector3(2.5f, -7.5f) })
        {
            Engine.Mouse.position = cam.WorldToScreenPoint(to);
            Engine.Run(0.2f);
            // Only x = 2.5 is free: (0.5, -4.5) overlaps the second bed at (-1.5, -4.5) and (-20,
            // -20) is off the room.
            Assert.Equal(to.x == 2.5f, bed.CanPlace);
        }
        Engine.Mouse.held = false;
        Engine.Step();
        // Released over the free spot, the bed is saved at column 12.
        Assert.Equal(12, Dic<FADOItemInfo>(dir, "FADOItemDic")[bed.fadoId].aUab.b);
    }

    [Fact]
    public void TheLastOfACardInAFullBarIsPlacedAndTheCardsBehindItMoveUp()
    {
        string dir = StartFarm();
        SetFarm(10000);
        // thirty kinds of furniture, one of each: every slot of the bar holds a card
        Dictionary<int, MGridItemInfo> bar = new Dictionary<int, MGridItemInfo>();
        foreach (MGridItemInfo info in MasterHouseUIController.mGriditemDic.Values)
            if (info.mGridType == MGridType.FType && bar.Count < 30) bar.Add(bar.Count, info);
        // Written straight to the save folder before going in, so the house loads it as its bar.
        File.WriteAllText(Path.Combine(dir, "FMGridDic.json"), JsonUtility.ToJson(new Serialization<int, MGridItemInfo>(bar)));
        GoIn();
        Place(UI + "/AllSV/FurnitureSV/Viewport/FContent/MGrid0/" + bar[0].name, -1.5f, -4.5f);
        Assert.Single(MasterHouseController.insrance.fadoList);
        Dictionary<int, MGridItemInfo> left = Dic<MGridItemInfo>(dir, "FMGridDic");
        Assert.Equal(29, left.Count);
        // Placing the only piece of key 0 removes that entry and renumbers the rest from 0: 29
        // left, key 0 now holding what was key 1.
        Assert.Equal(bar[1].itemId, left[0].itemId);
    }

    [Fact]
    public void EditModeTurnsUndoesAndPutsEverythingAway()
    {
        string dir = StartFarm();
        SetFarm(10000);
        GoIn();
        Buy(Bed);
        Buy(Rug);
        Place(BedCard, -4.5f, -4.5f);
        Run("click " + UI + "/AllSV/DButton");
        Place(UI + "/AllSV/DecorationSV/Viewport/DContent/MGrid0/地毯1a", 0.5f, 0.5f);
        // a long press on the rug lifts it (the room's cells lie behind it)
        Run("drag MasterHouseController/FADOParent/dt1a(Clone) 3.5 2.5");
        // Moved to (3.5, 2.5), the rug's saved column is 13.
        Assert.Equal(13, Assert.Single(Dic<FADOItemInfo>(dir, "RugItemDic").Values).aUab.b);
        FADOItem bed = MasterHouseController.insrance.fadoList[0];
        // Dragging the bed turns edit mode on before the edit panel's buttons are clicked.
        Run("drag " + PlacedBed + " -1.5 -1.5");
        Assert.True(MasterHouseController.isOnEdit);
        // Rotating saves isRight false and the turned footprint reaches cell (10, 8); XButton then
        // restores isRight true and frees that cell.
        Run("click " + Edit + "Rotatebutton");
        Assert.False(Dic<FADOItemInfo>(dir, "FADOItemDic")[bed.fadoId].isRight);
        Assert.True(Cell(10, 8).HaveItem);
        Run("click " + Edit + "XButton");
        Assert.True(Dic<FADOItemInfo>(dir, "FADOItemDic")[bed.fadoId].isRight);
        Assert.False(Cell(10, 8).HaveItem);

        // Put everything away and confirm: both placed files become empty, and bed and rug return
        // to the F and D inventories at key 0.
        Run("click " + UI + "/HouseOperatePanel/AllRecoButton", "click " + UI + "/HouseOperatePanel/AllRecoPanel/OkPanel/OkRecoButton", "wait 2");
        Assert.Equal("", Farm.Save(dir, "FADOItemDic"));
        Assert.Equal("", Farm.Save(dir, "RugItemDic"));
        Assert.Equal(1101, Dic<MGridItemInfo>(dir, "FMGridDic")[0].itemId);
        Assert.Equal(2901, Dic<MGridItemInfo>(dir, "DMGridDic")[0].itemId);
        Assert.False(Cell(8, 8).HaveItem);
        Assert.Empty(MasterHouseController.insrance.fadoList);
    }

    [Fact]
    public void PuttingAPieceAwayReturnsItToTheInventoryFile()
    {
        string dir = StartFarm();
        SetFarm(10000);
        GoIn();
        Buy(Bed);
        Place(BedCard, -4.5f, -4.5f);
        Run("drag " + PlacedBed + " -1.5 -1.5");
        // The lifted bed goes back: FADOItemDic empties, one 1101 returns, and its cell (8, 8) is
        // freed.
        Run("click " + Edit + "RecoverButton", "wait 0.5");
        Assert.Empty(Dic<FADOItemInfo>(dir, "FADOItemDic"));
        MGridItemInfo back = Dic<MGridItemInfo>(dir, "FMGridDic")[0];
        Assert.Equal(1101, back.itemId);
        Assert.Equal(1, back.num);
        Assert.False(Cell(8, 8).HaveItem);
    }

    [Fact]
    public void ALampOnABedsideTableComesBackAfterARestartAndGoesAwayWithTheTable()
    {
        string dir = StartFarm();
        SetFarm(10000, 3);
        GoIn();
        Buy(Table);
        Buy(Lamp);
        Place(UI + "/AllSV/FurnitureSV/Viewport/FContent/MGrid0/床头柜1a", 3.5f, 3.5f);
        Run("click " + UI + "/AllSV/AButton");
        // Dropped on the table's own point (3.5, 3.5), the lamp is saved in TLGItemDic with
        // ppFadoId naming the table, which the restart check compares.
        Place(UI + "/AllSV/ApplianceSV/Viewport/AContent/MGrid0/台灯1a", 3.5f, 3.5f);
        ThreeLayerInfo lamp = Assert.Single(Dic<ThreeLayerInfo>(dir, "TLGItemDic").Values);
        Assert.Equal(2601, lamp.cardId);

        StartFarm(dir);
        GoIn();
        ThreeLayerG back = Assert.Single(MasterHouseController.insrance.threeLayerList);
        Assert.Equal(lamp.ppFadoId, back.ParentCol.ParentFADOItem.fadoId);
        const string table = "MasterHouseController/FADOParent/ctg1a(Clone)";
        // a tap on the table picks its lamp; held past a second and let go off any table, the lamp
        // goes back and its place stays taken
        Run("tap " + table);
        Camera cam = MasterHouseController.materHCamera;
        Engine.Mouse.position = cam.WorldToScreenPoint(back.transform.position);
        Engine.Mouse.held = true;
        // Held 1.2 seconds on the lamp, moved to (-6, -6) where no table stands, then released;
        // the lamp returns and its table column stays taken.
        Engine.Run(1.2f);
        Engine.Mouse.position = cam.WorldToScreenPoint(new Vector3(-6, -6, 0));
        Engine.Run(0.2f);
        Engine.Mouse.held = false;
        Engine.Step();
        Assert.True(back.ParentCol.HaveItem);
        // Rotating the table also saves the lamp's isRight as false, and putting the table away
        // removes the lamp and returns it to the A inventory.
        Run("drag " + table + " 3.5 3.5", "click " + Edit + "Rotatebutton");
        Assert.False(Dic<ThreeLayerInfo>(dir, "TLGItemDic")[lamp.tlgId].isRight);
        Run("click " + Edit + "RecoverButton", "wait 0.5");
        Assert.Empty(Dic<ThreeLayerInfo>(dir, "TLGItemDic"));
        Assert.Equal(2601, Dic<MGridItemInfo>(dir, "AMGridDic")[0].itemId);
    }

    [Fact]
    public void AreasTwoAndThreeUnlockInTurnWithFifteenAndThirtyPiecesPlaced()
    {
        string dir = StartFarm();
        SetFarm(0);
        Dictionary<int, FADOItemInfo> rugs = new Dictionary<int, FADOItemInfo>();
        // Thirty rugs in rows of ten: i = 23 lies at (3 − 9.5, 2 − 9.5) = (-6.5, -7.5) with
        // AUab(2, 3).
        for (int i = 0; i < 30; i++) rugs.Add(i, new FADOItemInfo(i, new Vector3(i % 10 - 9.5f, i / 10 - 9.5f, 0.7f), 2901, new AUab(i / 10, i % 10), true));
        File.WriteAllText(Path.Combine(dir, "RugItemDic.json"), JsonUtility.ToJson(new Serialization<int, FADOItemInfo>(rugs)));
        GoIn();
        // With 0 coins and thirty pieces already placed, tapping Unlock3 first leaves the level at
        // 1: area three waits for area two.
        Run("wait 2", "tap MasterHouseController/Lock3/Unlock3");
        Assert.Equal(1, MasterHouseController.insrance.onlyNumId.mHouseLevel);
        Run("tap MasterHouseController/Lock2/Unlock2", "wait 1");
        Assert.Equal(2, JsonUtility.FromJson<OnlyNumId>(Farm.Save(dir, "OnlyNumIdDic")).mHouseLevel);
        Assert.False(Engine.Lookup("MasterHouseController/Lock2").activeSelf);
        Run("tap MasterHouseController/Lock3/Unlock3", "wait 1");
        Assert.Equal(3, JsonUtility.FromJson<OnlyNumId>(Farm.Save(dir, "OnlyNumIdDic")).mHouseLevel);

        StartFarm(dir);
        GoIn();
        Assert.False(Engine.Lookup("MasterHouseController/Lock2").activeSelf);
        Assert.False(Engine.Lookup("MasterHouseController/Lock3").activeSelf);
        // After the restart both locks stay hidden and the shop's Frame44 is shown.
        Assert.True(Engine.Lookup(Goods + "FurnitureSV/Viewport/FContent/Frame44").activeSelf);
    }

    [Fact]
    public void TheFirstVisitTourGivesCoinsAndWalksThroughBuyingAndPlacing()
    {
        string dir = StartFarm();
        // Chapter 0 with 4000 coins; the tour ends with chapter 1 saved.
        SetFarm(4000, 1, 0);
        // the farm's chapter 4 ends by going in (LeadPanelS)
        ZhuRenHouse.instance.MaoChange();
        Farm.Run("wait 8");
        const string hint = UI + "/HouseLeadPanel/HintBG/H1Text";
        // The taps on the UI root step through the tour; the shop then shows 4500, the 4000 set
        // plus 500 from the tour.
        Run("wait 3", "tap " + UI, "tap " + UI, "click " + UI + "/ScreenButtons/StoreButton", "wait 3", "tap " + UI, "tap " + UI, "tap " + UI, "wait 3");
        Assert.Equal("4500", Engine.Lookup(Shop + "/CoinLeafBG/Coin/CoinText").GetComponent<UnityEngine.UI.Text>().text);
        Run("click " + Bed, "wait 0.2", "click " + Bed + "/BuyButton", "wait 0.2", "click " + Shop + "/OkPanel/OkButton", "wait 3", "click " + Shop + "/GetPanel/ReturnButton", "wait 1");
        Assert.Contains("拖动家具", Farm.Run("show " + hint));
        Place(BedCard, -4.5f, -4.5f);
        Run("wait 3", "tap " + UI, "tap " + UI, "wait 0.5");
        Assert.False(Engine.Lookup(UI + "/HouseLeadPanel").activeSelf);
        OnlyNumId saved = JsonUtility.FromJson<OnlyNumId>(Farm.Save(dir, "OnlyNumIdDic"));
        // 4500 − 4000 for the bed leaves 500 saved.
        Assert.Equal(500, saved.coinNum);
        Assert.Equal(1, saved.chapterNumZ);
    }
}
