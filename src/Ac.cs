/*
 * Checks one reward tier of an achievement row each time it is enabled while the achievement panel
 * is open. A tier whose reward is claimed adds to the panel's progress count and hides its shine.
 * Otherwise the tier reads its index from its object name, and the row's current count and three
 * thresholds from the row's gridNum. If the count has reached the tier's threshold, the tier
 * shines, raises GameController.canRewardNum and lets its row be claimed. canAddProgressNum and
 * getReward must be set before the tier objects are enabled.
 */
using UnityEngine;

/// <summary>
/// 成就条（AcGrid）里的一档成就：子物体Ac0、Ac1、Ac2。
/// 成就面板打开时（canAddProgressNum为真）每档自己检查：已领取的计入面板进度；
/// 已达成未领取的闪光，并让所在的成就条可以领取。
/// </summary>
public class Ac : MonoBehaviour
{
    /// <summary>
    /// 单种作物、单种动物制品三档成就的数量
    /// </summary>
    public static int oneAllNum = 10;
    public static int twoAllNum = 50;
    public static int threeAllNum = 250;
    /// <summary>
    /// 单种果实、木材三档成就的数量
    /// </summary>
    public static int oneFruitNum = 20;
    public static int twoFruitNum = 100;
    public static int threeFruitNum = 200;

    /// <summary>
    /// 成就面板打开时为真，关闭时为假
    /// </summary>
    public static bool canAddProgressNum;

    /// <summary>
    /// 该档奖励是否已领取
    /// </summary>
    public bool getReward;

    private GameObject _Shine;
    public GameObject Shine
    {
        get
        {
            // Unity's overloaded == also treats a destroyed object as null, so the child is looked
            // up again after it is destroyed; a missing "Shine" child makes the .gameObject access
            // throw.
            if (_Shine == null)
            {
                _Shine = transform.Find("Shine").gameObject;
            }
            return _Shine;
        }
    }

    private AcGrid _ParentAcGrid;
    public AcGrid ParentAcGrid
    {
        get
        {
            if (_ParentAcGrid == null)
            {
                // Searches this object first, then its ancestors; the result stays null if none
                // has an AcGrid.
                _ParentAcGrid = GetComponentInParent<AcGrid>();
            }
            return _ParentAcGrid;
        }
    }

    private void OnEnable()
    {
        // With the panel closed, enabling a tier changes no counters or visuals.
        if (!canAddProgressNum)
        {
            return;
        }
        if (getReward)
        {
            AchievementPanel.instance.AcProgressNum++;
            Shine.SetActive(false);
            return;
        }
        // "Ac2" becomes "2" and then 2; any other characters left in the name make the conversion
        // throw.
        int acNum = System.Convert.ToInt32(name.Replace("Ac", ""));
        int[] needNums = NeedNums(ParentAcGrid.gridNum);
        // A row without thresholds is never reached. The index must be 0 to 2 to fit the array.
        // For example, gridNum 30 with a count of 12 reaches tier 1 (needs 10) but not tier 2
        // (needs 50).
        bool isReach = needNums != null && NowNum(ParentAcGrid.gridNum) >= needNums[acNum];
        Shine.SetActive(isReach);
        if (isReach)
        {
            // Incremented once for each reached, unclaimed tier, every time that tier is enabled
            // with the panel open.
            GameController.canRewardNum++;
            // The button pays what LeafNum shows, and AcGrid.OnDisable zeroed it, so the first
            // claimable tier puts its reward (10, 20, 30) back.
            if (acNum == 0 || ParentAcGrid.ChildAcs[acNum - 1].getReward)
            {
                // With Ac0 claimed, a reached Ac1 sets 20; a reached Ac2 whose Ac1 is still
                // unclaimed leaves the value alone.
                ParentAcGrid.LeafNum = (acNum + 1) * 10;
            }
            ParentAcGrid.canGetReward = true;
            ParentAcGrid.ShowGetImage();
        }
    }

    /// <summary>
    /// 成就条统计的数量，与AcGrid.GetButtonOnClick按gridNum比较的计数相同
    /// </summary>
    static int NowNum(int gridNum)
    {
        AchievementInfo info = GameController.instance.achievementInfo;
        // Cases 0–41 match those in NeedNums, so each row's count is compared with that row's own
        // thresholds.
        switch (gridNum)
        {
            case 0: return info.getXiaoMaiNum;
            case 1: return info.getBaoXinCaiNum;
            case 2: return info.getYouCaiHuaNum;
            case 3: return info.getFanQieNum;
            case 4: return info.getMianHuaNum;
            case 5: return info.getQingJiaoNum;
            case 6: return info.getPuTaoNum;
            case 7: return info.getXunYiCaoNum;
            case 8: return info.getLanMeiNum;
            case 9: return info.getNanGuaNum;
            case 10: return info.getXiangRiKuiNum;
            case 11: return info.getAllCropNum;
            case 12: return info.getAppleNum;
            case 13: return info.getCocoNum;
            case 14: return info.getPitayaNum;
            case 15: return info.getMangoNum;
            case 16: return info.getGinsengNum;
            case 17: return info.getWoodNum;
            case 18: return info.getAllFruitsNum;
            case 19: return info.getAllSiLiaoNum;
            case 20: return info.getJiDanNum;
            case 21: return info.getNiuNaiNum;
            case 22: return info.getFengMiNum;
            case 23: return info.getPeiGenNum;
            case 24: return info.getYangMaoNum;
            case 25: return info.getYangTuoMaoNum;
            case 26: return info.getAllCardNum;
            case 27: return info.getCropCardNum;
            case 28: return info.getZongJiaSuTimeNum;
            case 29: return info.getDingDanOverNum;
            case 30: return info.getBoxNum;
            case 31: return info.getZhuangShiPinNum;
            case 32: return info.getVariaNum;
            case 33: return info.getSellGoodNum;
            case 34: return info.getJiaChuHouseLevelNum;
            case 35: return info.getAllJiaChuCardNum;
            case 36: return info.getCoinNum;
            case 37: return info.getUnclockCropNumNum;
            case 38: return info.getRenWuNum;
            case 39: return info.getUnclockLand;
            case 40: return info.GetJingLingLevelNum;
            case 41: return info.GetXianXiaGoodNum;
        }
        // An unknown gridNum counts as 0; NeedNums returns null for it too, so it can never be
        // reached.
        return 0;
    }

    /// <summary>
    /// 成就条三档所需的数量，与AcGrid.GetButtonOnClick里的相同；没有的成就条返回null
    /// </summary>
    static int[] NeedNums(int gridNum)
    {
        switch (gridNum)
        {
            // These rows share the thresholds 10, 50 and 250 from the static fields, so changing
            // those fields moves all of them.
            case 0: case 1: case 2: case 3: case 4: case 5: case 6: case 7: case 8: case 9: case 10:
            case 20: case 21: case 22: case 23: case 24: case 25:
                return new int[] { oneAllNum, twoAllNum, threeAllNum };
            // These rows use 20, 100 and 200.
            case 12: case 13: case 14: case 15: case 16: case 17:
                return new int[] { oneFruitNum, twoFruitNum, threeFruitNum };
            case 11: return new int[] { 100, 500, 2500 };
            case 18: return new int[] { 100, 500, 1000 };
            case 19: return new int[] { 100, 500, 2500 };
            case 26: return new int[] { 100, 500, 2000 };
            case 27: return new int[] { 20, 50, 120 };
            case 28: return new int[] { 1000, 30000, 100000 };
            case 29: return new int[] { 10, 100, 500 };
            case 30: return new int[] { 3, 10, 50 };
            case 31: return new int[] { 3, 10, 30 };
            case 32: return new int[] { 50, 300, 1000 };
            case 33: return new int[] { 100, 3000, 10000 };
            case 34: return new int[] { 5, 9, 20 };
            case 35: return new int[] { 10, 50, 100 };
            case 36: return new int[] { 10000, 500000, 1000000 };
            case 37: return new int[] { 2, 5, 11 };
            case 38: return new int[] { 10, 25, 100 };
            case 39: return new int[] { 1, 2, 3 };
            case 40: return new int[] { 4, 6, 9 };
            case 41: return new int[] { 20, 100, 500 };
        }
        // Null is the only result that OnEnable checks before indexing.
        return null;
    }
}
