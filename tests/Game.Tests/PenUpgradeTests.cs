/*
 * Drives pen upgrades end to end: Pen writes a one-pen LivestockHouseDic save, boots the farm from
 * that folder and hands back the live pen, and each test then taps the pen and clicks through its
 * level panel under Panel. The first test follows a paid upgrade through the cost label, the level
 * rise, the leafNum deduction, the saved record, the achievement counter and the panel closing.
 * The second meets the two refusals in turn, too little experience and then too little leafNum,
 * using Hinted to find the shown hint text.
 */
using System.IO;
using System.Linq;
using Player;
using Xunit;

/// <summary>Upgrading a livestock pen: the pen's level panel, experience from produce, crowns paid.</summary>
public class PenUpgradeTests
{
    const string Panel = "UIController/OperatePanel/UpLevelPanel/";

    /// <summary>A started farm with one chicken pen at (4, -2), saved at the given level and experience.</summary>
    static LivestockHouseItem Pen(string dir, int level, int experience)
    {
        // The save holds one chicken pen, id 0, at (4, -2), with level and experience spliced into
        // the JSON text as plain numbers.
        File.WriteAllText(Path.Combine(dir, "LivestockHouseDic.json"), "{\"keys\":[0],\"values\":[{\"houseId\":0,\"livestockHouseType\":0,"
            + "\"pos\":{\"x\":4,\"y\":-2,\"z\":0},\"houseLevel\":" + level + ",\"upgradeValue\":" + experience + "}]}");
        Farm.Start(dir);
        // Thirty seconds of run time let the load finish before index 0 of the pen list is read.
        Commands.Run("wait 30");
        return GameController.instance.allLivestockHouseItems[0];
    }

    static bool Hinted(string text)
    {
        // True when any hint in the list carries exactly this text.
        return HintsParent.instance.hintSList.Any(h => h.GetComponent<Hint1S>().ChildText.text == text);
    }

    [Fact]
    public void APenWithEnoughExperienceRisesALevelForCrowns()
    {
        string dir = TestData.NewDir();
        LivestockHouseItem pen = Pen(dir, 1, 20);
        UIController.instance.leafNum = 150;
        // With 20 experience at level 1 the panel offers the paid upgrade, whose button shows a
        // cost of 100.
        Farm.Run("tap chickenHouse(Clone)", "wait 1", "click " + Panel + "UpLevelButton");
        Assert.Contains("text \"100\"", Farm.Run("show " + Panel + "NeedCoinButton/CoinText"));
        Farm.Run("click " + Panel + "NeedCoinButton");
        Assert.Equal(2, pen.myLevel);
        // 150 before the click minus the 100 shown leaves 50.
        Assert.Equal(50, UIController.instance.leafNum);
        Assert.Contains("\"houseLevel\":2", Farm.Save(dir, "LivestockHouseDic"));
        Assert.Equal(1, GameController.instance.achievementInfo.getJiaChuHouseLevelNum);
        Assert.False(OperatePanelS.instance.UpLevelPanel.gameObject.activeSelf);
    }

    [Fact]
    public void ProduceGivesTheExperienceAndTheUpgradeStillNeedsTheCrowns()
    {
        string dir = TestData.NewDir();
        LivestockHouseItem pen = Pen(dir, 1, 18);
        Farm.Run("tap chickenHouse(Clone)", "wait 1", "click " + Panel + "UpLevelButton");
        // At 18 experience the panel refuses with a hint and keeps the pay button hidden.
        Assert.True(Hinted("经验不够升级！"));
        Assert.Contains(": inactive", Farm.Run("show " + Panel + "NeedCoinButton"));

        // two eggs collected (ToolS adds one to the pen a product)
        pen.upgradeValue++;
        pen.upgradeValue++;
        // 18 + 2 = 20 reaches the amount that let the first test upgrade, and the save already
        // holds it.
        Assert.True(pen.canUpLevel);
        Assert.Contains("\"upgradeValue\":20", Farm.Save(dir, "LivestockHouseDic"));
        Farm.Run("tap chickenHouse(Clone)", "wait 1", "click " + Panel + "UpLevelButton", "click " + Panel + "NeedCoinButton");
        // leafNum is not topped up in this test, so the pay click is refused and the level stays
        // 1.
        Assert.True(Hinted("皇冠不够！"));
        Assert.Equal(1, pen.myLevel);
    }
}
