using System.Linq;
using Player;
using UnityEngine;
using Xunit;

/// <summary>The travelling merchant: buying from his tiles, the paid refresh, more tiles as goods unlock.</summary>
public class MerchantTests
{
    const string Shop = "UIController/SpecialSellPanel/MovePanel/";

    static Session Start(string dir)
    {
        Session session = Farm.Open(dir);
        session.Run("wait 30");
        return session;
    }

    /// <summary>The merchant in, as at 7, 12 and 21 o'clock (ShangDianHouse.IEP), and his shop opened.</summary>
    static void Open(Session session)
    {
        ShangDianHouse.instance.StorePersonSR.gameObject.SetActive(true);
        session.Run("tap ShangDianhouse");
        session.Run("wait 3");
    }

    [Fact]
    public void BoughtGoodsGoToTheStoreForCoinsAndTheStockLeftIsKept()
    {
        string dir = TestData.NewDir();
        Session session = Start(dir);
        UIController.instance.coinNum = 1000;
        Open(session);
        SGridItem tile = SpecialSellPanel.instance.sGridItems.First(t => t.gameObject.activeSelf && t.CanBuyNum > 0);
        int num = tile.sGridNum, id = tile.sellGoodId, stock = tile.CanBuyNum, price = tile.BuyOneCoin;
        session.Run("click " + Shop + "SpecialSellBG/SGrid" + num + "/SGridItem");
        session.Run("wait 1");
        session.Run("click " + Shop + "SellBGPanel/BuyParent/BuyOkButton");
        Assert.Equal(1000 - price, UIController.instance.coinNum);
        Assert.Equal(1, StorehousePanel.instance.GetGoodNumById(id));
        Assert.Equal(stock - 1, tile.CanBuyNum);

        Start(dir);
        tile = SpecialSellPanel.instance.sGridItems[num];
        Assert.Equal(id, tile.sellGoodId);
        Assert.Equal(stock - 1, tile.CanBuyNum);
        Assert.Equal(1, StorehousePanel.instance.GetGoodNumById(id));
    }

    [Fact]
    public void APaidRefreshRollsNewGoodsOnceAndOnlyWithEnoughCrowns()
    {
        Session session = Start(TestData.NewDir());
        // the hour's one paid refresh; it costs 8 crowns a bought plot
        GameController.instance.needSaveTime.llsrFreshNum = 1;
        GameController.instance.onlyNumId.buyCropLandNum = 2;
        UIController.instance.leafNum = 10;
        Open(session);
        session.Run("click " + Shop + "SpecialSellBG/RefreshButton");
        Assert.Equal(10, UIController.instance.leafNum);
        Assert.Equal(1, GameController.instance.needSaveTime.llsrFreshNum);

        UIController.instance.leafNum = 20;
        session.Run("click " + Shop + "SpecialSellBG/RefreshButton");
        Assert.Equal(4, UIController.instance.leafNum);
        Assert.Equal(0, GameController.instance.needSaveTime.llsrFreshNum);
        Assert.False(SpecialSellPanel.instance.RefreshButton.gameObject.activeSelf);
        // the wheat and cabbage tiles now hold 2 each (a share of the bought plots)
        Assert.All(SpecialSellPanel.instance.sGridItems.Take(3).Where(t => t.sellGoodId <= 2), t => Assert.Equal(2, t.CanBuyNum));
        session.Run("wait 3");
        session.Run("click " + Shop + "SpecialSellBG/ReturnButton");
        Assert.Equal(Vector3.up * 10000, SpecialSellPanel.instance.transform.position);
    }

    [Fact]
    public void EveryThirdUnlockedGoodOpensOneMoreTile()
    {
        Session session = Start(TestData.NewDir());
        // as UnclockGrid hands on each bought seed card: wheat, cabbage, apple, wood and eggs, then rape, tomato, cotton
        foreach (int card in new[] { 203, 204, 205 })
            UnclockPanel.CardToGoodAddList(card);
        session.Run("wait 3");
        Assert.Equal(4, GameController.instance.onlyNumId.shopSGridActiveNum);
        Assert.True(SpecialSellPanel.instance.sGridItems[3].gameObject.activeSelf);
        Assert.Equal(4, SpecialSellPanel.sGridItemDic.Count);
        Assert.False(SpecialSellPanel.instance.sGridItems[4].gameObject.activeSelf);
    }
}
