/*
 * Builds save folders with known orders and tasks, loads them through Farm.Open, and drives the
 * order panel with typed clicks. Each test opens the panel, clicks an order grid (OGrid) or task
 * grid (OOGrid), presses a button, then checks coins, stock and the static OrderFormPanel
 * dictionaries. A changed dictionary entry (NotSame) shows the entry was renewed; the same object
 * shows it was kept. Reloading the same folder with Farm.Open checks what was saved.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Player;
using UnityEngine;
using Xunit;

/// <summary>
/// Orders, tasks and the sign board, started from a saved game whose orders and
/// tasks are known: order 0 wants 3 wheat and 2 apples (30 coins, 2 leaves, two 5-minute cards),
/// orders 1 and 2 want 3 wheat each (20 coins), orders 3-5 want 4 eggs; task 0 is "harvest 1
/// time" (40 coins), task 1 "clear 5 clutter", task 2 "collect 5 produce".
/// </summary>
public class OrderTests
{
    const string Panel = "UIController/OrderFormPanel/MovePanel/";
    const string Buttons = Panel + "DescriptionImage/ThreeButtons/";
    /// <summary>
    /// Good ids as GetGoodNumById and SaveItem take them; orders 3-5 use a third id directly.
    /// </summary>
    const int Wheat = 1, Apple = 12;

    /// <summary>
    /// Writes the four save files the game loads. beforeReshDay is stored as a day of the month:
    /// today's day means no daily renewal when the panel opens. task0Accepted goes into task 0's
    /// data; only the daily-renewal test passes true.
    /// </summary>
    static string SavedGame(int beforeReshDay, bool task0Accepted)
    {
        string dir = TestData.NewDir();
        // The second-to-last argument of each order matches its dictionary key, giving 0, 1, 2
        // here and 3 to 5 in the loop.
        Dictionary<int, OrderInfo> orders = new Dictionary<int, OrderInfo>
        {
            { 0, new OrderInfo(Wheat, 3, Apple, 2, 30, 103, 2, 2, 3, false, 0, 0) },
            { 1, new OrderInfo(Wheat, 3, 0, 0, 20, 0, 0, 0, 1, false, 1, 0) },
            { 2, new OrderInfo(Wheat, 3, 0, 0, 20, 0, 0, 0, 1, false, 2, 0) },
        };
        // Orders 3, 4 and 5 are identical, so the tests can mark or discard one without affecting
        // the others.
        for (int i = 3; i < 6; i++) orders.Add(i, new OrderInfo(18, 4, 0, 0, 40, 0, 0, 0, 1, false, i, 0));
        Dictionary<int, OnlineOOGridInfo> tasks = new Dictionary<int, OnlineOOGridInfo>
        {
            { 0, new OnlineOOGridInfo(OrderFormType.getCropType, 1, 40, 0, 0, 0, 1, task0Accepted, "收获1次农作物", 0, 0) },
            { 1, new OnlineOOGridInfo(OrderFormType.disVariaType, 5, 50, 0, 0, 0, 1, false, "清除5个杂物", 1, 0) },
            { 2, new OnlineOOGridInfo(OrderFormType.getLivestockType, 5, 50, 0, 0, 0, 1, false, "收获5次畜产品", 2, 0) },
        };
        // JsonUtility cannot serialize a Dictionary directly, so each dictionary goes through the
        // Serialization wrapper.
        File.WriteAllText(Path.Combine(dir, "OrderInfoDic.json"), JsonUtility.ToJson(new Serialization<int, OrderInfo>(orders)));
        File.WriteAllText(Path.Combine(dir, "OnlineOOGridInfoDic.json"), JsonUtility.ToJson(new Serialization<int, OnlineOOGridInfo>(tasks)));
        // All task counters start at zero, so a single harvest later reads exactly 1.
        File.WriteAllText(Path.Combine(dir, "SixTypeNumDic.json"), JsonUtility.ToJson(new SixTypeNum(0, 0, 0, 0, 0)));
        // The second argument is the day the daily renewal compares against.
        File.WriteAllText(Path.Combine(dir, "NeedSaveTimeDic.json"), JsonUtility.ToJson(new NeedSaveTime(0, beforeReshDay, 0, 0, 0)));
        return dir;
    }

    /// <summary>The saved game loaded, its orders renewed today, with the order chapter of the tutorial behind it (as LeadPanelS chapter 7 leaves it).</summary>
    static Session Loaded(string dir)
    {
        Session s = Farm.Open(dir);
        s.Run("wait 30");
        // Set only in memory after loading, so the order house opens without starting the
        // tutorial's order chapter; a later reload does not set it again.
        GameController.instance.onlyNumId.chapterNumDD = 1;
        return s;
    }

    static Session Loaded()
    {
        // Today's day, so the opened panel shows the orders exactly as written.
        return Loaded(SavedGame(DateTime.Now.Day, false));
    }

    static void Open(Session s)
    {
        s.Run("tap DingDanhouse");
        // The wait lets the panel slide in; the first test checks that it rests at the origin.
        s.Run("wait 3");
    }

    [Fact]
    public void AnOrderIsSubmittedWithItsGoodsForItsRewardAndTheRenewedOrderIsReadBack()
    {
        // The folder is kept so the renewed order can be read back from disk at the end.
        string dir = SavedGame(DateTime.Now.Day, false);
        Session s = Loaded(dir);
        // Exactly order 0's needs (3 wheat, 2 apples), so its grid shows the reward image and the
        // submit empties both stocks.
        StorehousePanel.instance.SaveItem(Wheat, 3);
        StorehousePanel.instance.SaveItem(Apple, 2);
        int coins = UIController.instance.coinNum, leaves = UIController.instance.leafNum;
        // The reference taken before submitting; a different object afterwards shows the order was
        // replaced.
        OrderInfo submitted = OrderFormPanel.orderInfoDic[0];
        Open(s);
        Assert.Equal(Vector3.zero, OrderFormPanel.instance.transform.localPosition);
        Assert.True(OrderFormPanel.instance.oGrids[0].HaveRewardImage.gameObject.activeSelf);

        s.Run("click " + Panel + "OGrid0");
        Assert.Equal("提交订单", DescriptionImage.instance.ReferButtonText.text);
        s.Run("click " + Buttons + "ReferButton");
        // The wait lets the submit and reward steps finish before anything is checked.
        s.Run("wait 10");

        Assert.Equal(0, StorehousePanel.instance.GetGoodNumById(Wheat));
        Assert.Equal(0, StorehousePanel.instance.GetGoodNumById(Apple));
        Assert.Equal(coins + 30, UIController.instance.coinNum);
        Assert.Equal(leaves + 2, UIController.instance.leafNum);
        // The reward cards may be spread over several function grid items, so counts are summed
        // across every item with that id.
        Assert.Equal(2, RepertoryPanel.instance.functionGridItem.Values.Where(c => c.itemId == 103).Sum(c => c.num));
        OrderInfo renewed = OrderFormPanel.orderInfoDic[0];
        Assert.NotSame(submitted, renewed);
        // A submitted order's replacement shows no cooldown image, unlike a discarded one.
        Assert.False(OrderFormPanel.instance.oGrids[0].FreshImage.activeSelf);

        s.Run("click " + Panel + "ReturnButton");
        Assert.NotEqual(Vector3.zero, OrderFormPanel.instance.transform.localPosition);
        s = Farm.Open(dir);
        s.Run("wait 30");
        // Comparing the JSON text checks that the replacement was saved, since reloading creates
        // new objects.
        Assert.Equal(JsonUtility.ToJson(renewed), JsonUtility.ToJson(OrderFormPanel.orderInfoDic[0]));
    }

    [Fact]
    public void AnAcceptedTaskCountsTheHarvestAndIsSubmittedForItsRewardAfterAQuit()
    {
        string dir = SavedGame(DateTime.Now.Day, false);
        Session s = Loaded(dir);
        Open(s);
        // The task must be accepted before the harvest, or the harvest would not be counted for
        // it.
        s.Run("click " + Panel + "OOGrid0");
        s.Run("click " + Buttons + "AcceptButton");
        Assert.Same(OrderFormPanel.instance.oOGrids[0], OrderFormPanel.instance.selectedOOGrid);
        s.Run("click " + Panel + "ReturnButton");

        // A ripe wheat plot of a new farm, cut with the sickle.
        Vector3 plot = StandIn.Engine.Lookup("CropItem(Clone)").transform.position;
        s.Run("tap CropItem(Clone)");
        s.Run("wait 1");
        // The sickle is dragged to the plot's world position read above.
        s.Run("drag UIController/OperatePanel/HarvestToolBG/Tool " + plot.x + " " + plot.y);
        s.Run("wait 2");
        Assert.Equal(1, OrderFormPanel.instance.sixTypeNum.getCropNum);
        // After quitting, the harvest count and the acceptance must survive the reload for the
        // reward image to appear.
        s.Run("quit");
        s = Loaded(dir);

        int coins = UIController.instance.coinNum;
        OnlineOOGridInfo task = OrderFormPanel.onlineOOGridInfoDic[0];
        Open(s);
        Assert.True(OrderFormPanel.instance.oOGrids[0].HaveRewardImage.gameObject.activeSelf);
        s.Run("click " + Panel + "OOGrid0");
        Assert.Equal("提交任务", DescriptionImage.instance.ReferButtonText.text);
        s.Run("click " + Buttons + "ReferButton");
        s.Run("wait 10");

        // Task 0's reward of 40 coins.
        Assert.Equal(coins + 40, UIController.instance.coinNum);
        // Submitting clears the selection and replaces task 0 with a new task that is not
        // accepted.
        Assert.Null(OrderFormPanel.instance.selectedOOGrid);
        Assert.NotSame(task, OrderFormPanel.onlineOOGridInfoDic[0]);
        Assert.False(OrderFormPanel.onlineOOGridInfoDic[0].isOnGet);
        Assert.Equal(1, GameController.instance.achievementInfo.getDingDanOverNum);
    }

    [Fact]
    public void TheSignBoardShowsWhatTheMarkedOrderAndTheAcceptedTaskStillNeed()
    {
        Session s = Loaded();
        // One wheat against order 0's three wheat and two apples leaves 2 wheat and 2 apples still
        // needed: Num1 and Num2.
        StorehousePanel.instance.SaveItem(Wheat, 1);
        Open(s);
        s.Run("click " + Panel + "OGrid0");
        // With too few goods the same button marks the order instead of submitting it.
        s.Run("click " + Buttons + "ReferButton");
        Assert.Same(OrderFormPanel.instance.oGrids[0], DescriptionImage.instance.nowSignOGrid);
        s.Run("click " + Panel + "OOGrid0");
        s.Run("click " + Buttons + "AcceptButton");
        s.Run("click " + Panel + "ReturnButton");
        Assert.True(UIController.instance.SignButton.gameObject.activeSelf);

        s.Run("click UIController/CoinLeafBG/SignButton");
        s.Run("wait 2");
        Assert.True(UIController.instance.SignIsOpen);
        Assert.Equal(2, UIController.instance.Num1);
        Assert.Equal(2, UIController.instance.Num2);
        Assert.Equal("收获1次农作物", UIController.instance.TaskText.text);
        // No harvest has happened yet, so task 0's single harvest is still needed.
        Assert.Equal(1, UIController.instance.TaskNeedNum);
    }

    [Fact]
    public void AnOrderWithoutItsGoodsIsMarkedInsteadOfSubmitted()
    {
        Session s = Loaded();
        StorehousePanel.instance.SaveItem(Wheat, 3);
        int coins = UIController.instance.coinNum;
        Open(s);
        // The 3 stored wheat are enough for order 1 or 2 but there are no eggs, so grid 2 shows
        // the reward image and grid 3 does not.
        Assert.True(OrderFormPanel.instance.oGrids[2].HaveRewardImage.gameObject.activeSelf);
        Assert.False(OrderFormPanel.instance.oGrids[3].HaveRewardImage.gameObject.activeSelf);

        // No eggs at all: the button marks the order.
        OrderInfo eggs = OrderFormPanel.orderInfoDic[3];
        s.Run("click " + Panel + "OGrid3");
        Assert.Equal("标记订单", DescriptionImage.instance.ReferButtonText.text);
        s.Run("click " + Buttons + "ReferButton");
        Assert.Same(OrderFormPanel.instance.oGrids[3], DescriptionImage.instance.nowSignOGrid);
        // Marking leaves the order object in place; it is not renewed.
        Assert.Same(eggs, OrderFormPanel.orderInfoDic[3]);

        // Orders 1 and 2 both want the 3 wheat; once order 1 has them, order 2 cannot be submitted.
        s.Run("click " + Panel + "OGrid1");
        s.Run("click " + Buttons + "ReferButton");
        // Submitting order 1 uses all 3 wheat, so order 2 loses its reward image and its button
        // falls back to marking.
        s.Run("wait 10");
        OrderInfo second = OrderFormPanel.orderInfoDic[2];
        Assert.False(OrderFormPanel.instance.oGrids[2].HaveRewardImage.gameObject.activeSelf);
        s.Run("click " + Panel + "OGrid2");
        Assert.Equal("标记订单", DescriptionImage.instance.ReferButtonText.text);
        s.Run("click " + Buttons + "ReferButton");
        s.Run("wait 10");
        Assert.Same(second, OrderFormPanel.orderInfoDic[2]);
        // Only order 1 paid out: 20 coins.
        Assert.Equal(coins + 20, UIController.instance.coinNum);
        Assert.Equal(0, StorehousePanel.instance.GetGoodNumById(Wheat));
        // two marks and one submit: the achievements count one order done
        Assert.Equal(1, GameController.instance.achievementInfo.getDingDanOverNum);
    }

    [Fact]
    public void OnlyOneTaskIsAcceptedAtATimeAndTheAcceptedOneIsReadBack()
    {
        string dir = SavedGame(DateTime.Now.Day, false);
        Session s = Loaded(dir);
        Open(s);
        s.Run("click " + Panel + "OOGrid0");
        s.Run("click " + Buttons + "AcceptButton");
        s.Run("click " + Panel + "OOGrid1");
        // A second accept while task 0 is held is refused: the selection stays on task 0 and task
        // 1 stays unaccepted.
        s.Run("click " + Buttons + "AcceptButton");
        Assert.Same(OrderFormPanel.instance.oOGrids[0], OrderFormPanel.instance.selectedOOGrid);
        Assert.False(OrderFormPanel.onlineOOGridInfoDic[1].isOnGet);

        // The accepted task cannot be discarded; once cancelled, another can be accepted.
        OnlineOOGridInfo first = OrderFormPanel.onlineOOGridInfoDic[0];
        s.Run("click " + Panel + "OOGrid0");
        // Discarding the accepted task leaves the same object; only Cancel releases it.
        s.Run("click " + Buttons + "XButton");
        Assert.Same(first, OrderFormPanel.onlineOOGridInfoDic[0]);
        s.Run("click " + Buttons + "CancelButton");
        Assert.Null(OrderFormPanel.instance.selectedOOGrid);
        s.Run("click " + Panel + "OOGrid1");
        s.Run("click " + Buttons + "AcceptButton");
        Assert.Same(OrderFormPanel.instance.oOGrids[1], OrderFormPanel.instance.selectedOOGrid);

        s = Farm.Open(dir);
        s.Run("wait 30");
        // After a reload the accepted task is restored from disk, together with the sign button.
        Assert.Same(OrderFormPanel.instance.oOGrids[1], OrderFormPanel.instance.selectedOOGrid);
        Assert.True(UIController.instance.SignButton.gameObject.activeSelf);
    }

    [Fact]
    public void ADiscardedOrderComesBackAfterItsCooldown()
    {
        Session s = Loaded();
        Open(s);
        OrderInfo discarded = OrderFormPanel.orderInfoDic[4];
        s.Run("click " + Panel + "OGrid4");
        // Discarding replaces the order at once, but the new one waits behind a cooldown image.
        s.Run("click " + Buttons + "XButton");
        Assert.NotSame(discarded, OrderFormPanel.orderInfoDic[4]);
        Assert.True(OrderFormPanel.instance.oGrids[4].FreshImage.activeSelf);

        s.Run("wait 590");
        s.Run("click " + Panel + "OGrid4");
        // While cooling down, the description shows the cooldown marker and hides the submit
        // button.
        Assert.True(DescriptionImage.instance.IsOnFresh.activeSelf);
        Assert.False(DescriptionImage.instance.ReferButton.gameObject.activeSelf);

        // 590 s in the cooldown still holds and 605 s in it has ended, so its length lies between
        // those two.
        s.Run("wait 15");
        Assert.False(OrderFormPanel.instance.oGrids[4].FreshImage.activeSelf);
        s.Run("click " + Panel + "OGrid4");
        Assert.True(DescriptionImage.instance.ReferButton.gameObject.activeSelf);
    }

    [Fact]
    public void OrdersAreRenewedOnceADayExceptTheAcceptedTask()
    {
        // Yesterday's day (on the 1st of a month this gives 30 or 31) differs from today, so
        // opening the panel triggers the daily renewal.
        Session s = Loaded(SavedGame(DateTime.Now.AddDays(-1).Day, true));
        OrderInfo order = OrderFormPanel.orderInfoDic[0];
        OnlineOOGridInfo accepted = OrderFormPanel.onlineOOGridInfoDic[0], other = OrderFormPanel.onlineOOGridInfoDic[1];
        // The renewal happens when the panel opens, not when the game loads: the references above
        // were taken after loading.
        Open(s);
        Assert.NotSame(order, OrderFormPanel.orderInfoDic[0]);
        Assert.NotSame(other, OrderFormPanel.onlineOOGridInfoDic[1]);
        Assert.Same(accepted, OrderFormPanel.onlineOOGridInfoDic[0]);

        order = OrderFormPanel.orderInfoDic[0];
        s.Run("click " + Panel + "ReturnButton");
        // A second open in the same session must not renew the orders again.
        Open(s);
        Assert.Same(order, OrderFormPanel.orderInfoDic[0]);
    }
}
