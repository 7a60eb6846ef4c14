/*
 * Seeds an achievement progress file, opens the achievement panel through its button, claims
 * rewards and checks leaves, progress and the saved claim flags, then starts again from the same
 * folder to see the claims kept.
 */
using System.IO;
using System.Linq;
using Xunit;

/// <summary>Achievements: progress shown, reached tiers claimed for crowns, the flags saved.</summary>
public class AchievementTests
{
    const string Rows = "UIController/AchievementPanel/AchievementBG/Viewport/Content/";

    /// <summary>
    /// Starts a farm in the given folder and opens the panel; the 30-second wait lets the farm
    /// finish loading before the button is clicked.
    /// </summary>
    static void OpenAchievements(string dir)
    {
        Farm.Start(dir);
        Farm.Run("wait 30", "click UIController/FourButtonsParent/FourButtons/AchievementButton", "wait 2");
    }

    [Fact]
    public void ReachedTiersAreClaimedForCrownsAndStayClaimedAfterARestart()
    {
        string dir = TestData.NewDir();
        // 60 wheat gathered, written before the start so the farm reads it while loading.
        File.WriteAllText(Path.Combine(dir, "AchievementInfoDic.json"), "{\"getXiaoMaiNum\":60}");
        OpenAchievements(dir);
        Assert.Contains(": active", Farm.Run("show " + Rows + "AcGrid0/Ac1/Shine"));
        Assert.Contains(": inactive", Farm.Run("show " + Rows + "AcGrid0/Ac2/Shine"));

        // AcGrid1 has nothing reached yet, so its claim button only shows a hint and pays no
        // leaves.
        Farm.Run("click " + Rows + "AcGrid1/GetButton");
        Assert.Contains(HintsParent.instance.hintSList, h => h.GetComponent<Hint1S>().ChildText.text == "成就未达成！");
        Assert.Equal(0, UIController.instance.leafNum);
        // one claim takes both reached tiers of wheat and pays both rewards, 10 and 20
        Farm.Run("click " + Rows + "AcGrid0/GetButton");
        Assert.Equal(30, UIController.instance.leafNum);
        Assert.Equal(2, AchievementPanel.instance.AcProgressNum);
        Assert.Contains("{\"ac0\":true,\"ac1\":true,\"ac2\":false}", Farm.Save(dir, "AchievementBoolInfoDic"));
        Farm.Run("click UIController/AchievementPanel/AchievementBG/ReturnButton");
        Assert.False(AchievementPanel.instance.gameObject.activeSelf);

        OpenAchievements(dir);
        Assert.Equal(2, AchievementPanel.instance.AcProgressNum);
        Assert.Equal(0, GameController.canRewardNum);
    }
}
