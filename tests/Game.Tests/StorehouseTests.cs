/*
 * Checks the warehouse: harvesting wheat into it, a full store refusing a harvest, taking goods
 * out, selling from the panel, clearing clutter with the tool and receiving goods gathered while
 * away. Start boots from a save folder and returns the panel. HarvestWheat taps the first crop and
 * calls DragToolOver, which plays the drag by hand: mouse placed and held, drag begun, three drag
 * frames, release, drag ended. Several tests start again from the same folder to see the store
 * read back from StoreDic.
 */
using System.IO;
using System.Linq;
using Player;
using StandIn;
using UnityEngine;
using Xunit;

public class StorehouseTests
{
    const string Panel = "UIController/StorehousePanel/MovePanel/";

    static StorehousePanel Start(string dir)
    {
        Farm.Start(dir);
        // Waiting 30 s lets the farm finish loading before the panel is used.
        Commands.Run("wait 30");
        return StorehousePanel.instance;
    }

    /// <summary>The harvest tool dragged over a world point, as the EventSystem sends it: the drag must rest on a target for a few frames.</summary>
    static void DragToolOver(Vector3 world)
    {
        ToolS tool = OperatePanelS.instance.Tool;
        // The world point is turned into screen coordinates with the main camera, so the drag
        // finds the pointer on the target.
        Engine.Mouse.position = GameController.mainCamera.WorldToScreenPoint(world);
        Engine.Mouse.held = true;
        Engine.Step();
        tool.OnBeginDrag(null);
        // Three OnDrag calls, each followed by a frame, keep the pointer over the target before
        // the release.
        for (int i = 0; i < 3; i++)
        {
            tool.OnDrag(null);
            Engine.Step();
        }
        Engine.Mouse.held = false;
        tool.OnEndDrag(null);
        Commands.Run("wait 1");
    }

    /// <summary>Taps the first ripe wheat of a new farm and drags the sickle over it.</summary>
    static void HarvestWheat()
    {
        Vector3 wheat = Engine.Lookup("CropItem(Clone)").transform.position;
        // Tapping the crop opens the operation panel whose Tool is then dragged.
        Commands.Run("tap CropItem(Clone)");
        Commands.Run("wait 1");
        DragToolOver(wheat);
    }

    [Fact]
    public void HarvestedWheatIsStoredAndComesBackAtTheNextStart()
    {
        string dir = TestData.NewDir();
        StorehousePanel store = Start(dir);
        HarvestWheat();
        // One wheat crop yields 2 of good 1, which the save holds as itemId 1 and goodNum 2.
        Assert.Equal(2, store.GetGoodNumById(1));
        Assert.Contains("\"itemId\":1,\"goodNum\":2", File.ReadAllText(dir + "/StoreDic" + DontDisScript.dicType));

        // A second start from the same folder fills grid 0 with the stored 2.
        store = Start(dir);
        Assert.Equal(2, store.GetGoodNumById(1));
        Assert.True(store.grids[0].haveItem);
        Assert.Equal("2", store.grids[0].childGoodsItem.NumText.text);
    }

    [Fact]
    public void AFullStoreRefusesTheHarvestWithAHint()
    {
        StorehousePanel store = Start(TestData.NewDir());
        // 49 of good 2 still leaves room; one more makes 50, the capacity, so the harvested wheat
        // is refused with the hint.
        store.SaveItem(2, 49);
        Assert.False(store.CheckStoreIsNotEnough());
        store.SaveItem(2, 1);
        HarvestWheat();
        Assert.Equal(0, store.GetGoodNumById(1));
        Assert.Equal(50, store.StoreConentNum);
        Assert.Contains(HintsParent.instance.hintSList, h => h.GetComponent<Hint1S>().ChildText.text == "仓库已满！");
    }

    [Fact]
    public void TakingGoodsOutKeepsTheGridsPackedAndRefusesMoreThanStored()
    {
        StorehousePanel store = Start(TestData.NewDir());
        // Stocks 2 of good 1, 3 of good 12 and 1 of good 18; taking 4 of good 12, or 1 of good 19
        // that is not stored, is refused and changes no count.
        store.SaveItem(1, 2);
        store.SaveItem(12, 3);
        store.SaveItem(18, 1);
        store.SaveItem(12, -4);
        store.SaveItem(19, -1);
        Assert.Equal(3, store.GetGoodNumById(12));
        Assert.Equal(0, store.GetGoodNumById(19));

        // Emptying good 1 from Grid0 shifts the rest up: 12 to Grid0, 18 to Grid1, and grid 2 is
        // left empty.
        store.SaveItem(1, -2);
        Assert.Equal(12, store.goodsGridItem["Grid0"].itemId);
        Assert.Equal(18, store.goodsGridItem["Grid1"].itemId);
        Assert.False(store.grids[2].haveItem);
        Assert.Equal(12, store.grids[0].childGoodsItem.itemId);
        Assert.Equal("3", store.grids[0].childGoodsItem.NumText.text);
        // The order check holds for 3 of good 12 but not for 4, one more than stored.
        Assert.True(store.CheckDingDanIsOk(12, 3));
        Assert.False(store.CheckDingDanIsOk(12, 4));
    }

    [Fact]
    public void TheWarehouseShowsStockAndRoomAndSellsForPriceTimesCount()
    {
        string dir = TestData.NewDir();
        StorehousePanel store = Start(dir);
        store.SaveItem(5, 3);
        Commands.Run("click UIController/StorehouseButton");
        Commands.Run("wait 3");
        // The button slides the panel to the origin, and the label reads 3 of a 50 capacity.
        Assert.Equal(Vector3.zero, store.transform.localPosition);
        Assert.Equal("3/50", store.ConentText.text);

        Commands.Run("click " + Panel + "Grids/Grid0/GoodsItem(Clone)");
        Assert.True(store.GoodInfoBG.gameObject.activeSelf);
        // The slider's maximum equals the stock of the tapped good.
        Assert.Equal(3, store.SellSlider.maxValue);
        int price = StorehousePanel.goodsDic[5].priceCoinNum;
        int coins = UIController.instance.coinNum;
        // Selling 1 pays the price once and keeps the info panel open with a maximum of 2.
        store.SellSlider.value = 1;
        Commands.Run("click " + Panel + "GoodInfoBG/GoodSellButton");
        Assert.Equal(coins + price, UIController.instance.coinNum);
        Assert.True(store.GoodInfoBG.gameObject.activeSelf);
        Assert.Equal(2, store.SellSlider.maxValue);
        Assert.Equal("2/50", store.ConentText.text);

        store.SellSlider.value = 2;
        Commands.Run("click " + Panel + "GoodInfoBG/GoodSellButton");
        Commands.Run("wait 1");
        // Selling the last 2 pays 2 × price more, 3 × price in all, closes the panel and empties
        // the saved keys.
        Assert.Equal(coins + 3 * price, UIController.instance.coinNum);
        Assert.False(store.GoodInfoBG.gameObject.activeSelf);
        Assert.Equal(0, store.StoreConentNum);
        // getSellGoodNum adds up the coins from selling, 3 × price, not the count of goods sold.
        Assert.Equal(3 * price, GameController.instance.achievementInfo.getSellGoodNum);
        Assert.Contains("\"keys\":[]", File.ReadAllText(dir + "/StoreDic" + DontDisScript.dicType));

        // the coins fly to the HUD, whose coin label shows again at the end of the count
        Commands.Run("wait 5");
        Assert.True(UIController.instance.Coin.gameObject.activeSelf);

        Commands.Run("click " + Panel + "StoreReturnButton");
        // Returning moves the panel off the origin and leaves cangkuAC null.
        Assert.NotEqual(Vector3.zero, store.transform.localPosition);
        Assert.Null(ReadDicLoading.instance.cangkuAC);
    }

    [Fact]
    public void ClearingClutterWithTheScoopStoresItsDrops()
    {
        string dir = TestData.NewDir();
        Start(dir);
        // Setting chapterNum to 1 and starting again puts the farm past the first chapter, where
        // clutter can appear.
        GameController.instance.onlyNumId.chapterNum = 1;
        GameController.instance.SaveOnlyNumIdDic(GameController.instance.onlyNumId);
        StorehousePanel store = Start(dir);
        int cleared = 0;
        // A piece drops a good or a coin only by chance, so clutter is cleared as it grows until both have come.
        for (int round = 0; round < 6 && (store.StoreConentNum == 0 || UIController.instance.coinNum == 0); round++)
        {
            Commands.Run("wait 60");
            // Only pieces whose collider is still enabled are left standing.
            foreach (Varia varia in DynamicCController.instance.GetComponentsInChildren<Varia>().Where(v => v.PolyCol.enabled))
            {
                // The rename lets the tap command find this piece by path, and renaming it Cleared
                // afterwards keeps the next tap from reaching it again.
                varia.name = "Clutter";
                Commands.Run("tap DynamicCController/Clutter");
                Commands.Run("wait 1");
                DragToolOver(varia.transform.position);
                varia.name = "Cleared";
                // A disabled collider after the drag marks the piece as cleared.
                if (!varia.PolyCol.enabled) cleared++;
            }
        }
        Assert.True(cleared > 0);
        Assert.True(store.StoreConentNum > 0);
        // the coins fly to the HUD and are counted
        Assert.True(UIController.instance.coinNum > 0);
        // Every stored good from clutter has an id from 24 to 26.
        Assert.All(store.goodsGridItem.Values, g => Assert.InRange(g.itemId, 24, 26));
    }

    [Fact]
    public void GoodsGatheredWhileAwayAreStoredOnReceive()
    {
        string dir = TestData.NewDir();
        Start(dir);
        GameController.instance.onlyNumId.chapterNum = 1;
        GameController.instance.SaveOnlyNumIdDic(GameController.instance.onlyNumId);
        // Backdating every save file by two hours makes the next start count two hours away.
        foreach (string file in Directory.GetFiles(dir)) File.SetLastWriteTime(file, System.DateTime.Now.AddHours(-2));
        StorehousePanel store = Start(dir);
        // The store has room, so Receive puts the gathered goods in it rather than paying coins.
        Assert.True(LoseFPanelS.instance.storeIsEnough);
        Commands.Run("click UIController/SpiritPanel/MovePanel/LoseFPanel/ReceiveButton");
        Commands.Run("wait 3");
        Assert.True(store.GetGoodNumById(1) > 0);
    }
}
