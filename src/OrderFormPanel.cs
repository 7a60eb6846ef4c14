/*
 * Keeps orders and tasks in two static dictionaries keyed by grid number, with task counters in
 * sixTypeNum, and saves each as a JSON file. ReadOrderFormDic either loads the files or, on first
 * run, generates and saves fresh data. The Resh methods replace entries, save, and redraw grids
 * through ShowOGrid and ShowOOGrid, which clear the claim state. DingDanIsOk then re-enables
 * claiming for orders the storehouse can fill and for the claimed task once its counter is
 * reached. Every lookup indexes the dictionaries directly, so ReadOrderFormDic must run before the
 * grids are drawn or checked.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 订单面板：六个订单格（OGrid，交仓库里的物品）和三个任务格（OOGrid，按SixTypeNum计数完成），
/// 订单、任务和计数的存储与读取。面板关闭时移到屏幕外，不隐藏，刷新倒计时（FreshImageS）照常进行。
/// </summary>
public class OrderFormPanel : MonoBehaviour
{
    public static OrderFormPanel instance;
    private void Awake()
    {
        instance = this;
    }

    //键是格子的编号（OGrid0的0）
    public static Dictionary<int, OrderInfo> orderInfoDic = new Dictionary<int, OrderInfo>();
    /// <summary>
    /// Keyed by ooGridNum of OOGrid0 to OOGrid2, in the same way orderInfoDic is keyed by oGridNum.
    /// </summary>
    public static Dictionary<int, OnlineOOGridInfo> onlineOOGridInfoDic = new Dictionary<int, OnlineOOGridInfo>();

    //任务计数，领取任务时对应的那一项清零
    public SixTypeNum sixTypeNum = new SixTypeNum(0, 0, 0, 0, 0);

    public OGrid selectedOGrid;
    //已领取的任务，同时只有一个
    public OOGrid selectedOOGrid;
    public GameObject LastClickGameObj;

    //订单和任务的头像名字，headNum是下标
    public string[] dingDanHeads = { "兔子小白", "熊大叔", "狐狸阿香", "猫咪花花", "小猪噜噜", "山羊爷爷" };
    public string[] renwuHeads = { "村长", "邮差", "猎人" };
    //难度3的奖励卡片：耕地卡和加速卡
    int[] rewardCardIds = { 101, 103, 104, 105 };
    //任务描述，顺序同OrderFormType
    string[] renwuStrs = { "种植{0}次农作物", "收获{0}次农作物", "喂养{0}次牲畜", "收获{0}次畜产品", "清除{0}个杂物" };

    private Transform _MovePanel;
    public Transform MovePanel
    {
        get
        {
            if (_MovePanel == null)
            {
                _MovePanel = transform.Find("MovePanel");
            }
            return _MovePanel;
        }
    }
    private Button _ReturnButton;
    public Button ReturnButton
    {
        get
        {
            if (_ReturnButton == null)
            {
                _ReturnButton = MovePanel.Find("ReturnButton").GetComponent<Button>();
            }
            return _ReturnButton;
        }
    }
    private OGrid[] _oGrids;
    public OGrid[] oGrids
    {
        get
        {
            if (_oGrids == null)
            {
                // Expects children OGrid0 to OGrid5 under MovePanel. ReshOneOGrid indexes this
                // array by oGridNum, so the grid at index i must carry oGridNum i.
                _oGrids = new OGrid[6];
                for (int i = 0; i < 6; i++)
                {
                    _oGrids[i] = MovePanel.Find("OGrid" + i).GetComponent<OGrid>();
                }
            }
            return _oGrids;
        }
    }
    private OOGrid[] _oOGrids;
    public OOGrid[] oOGrids
    {
        get
        {
            if (_oOGrids == null)
            {
                _oOGrids = new OOGrid[3];
                for (int i = 0; i < 3; i++)
                {
                    _oOGrids[i] = MovePanel.Find("OOGrid" + i).GetComponent<OOGrid>();
                }
            }
            return _oOGrids;
        }
    }

    void Start()
    {
        ReturnButton.onClick.AddListener(ReturnButtonOnClick);
    }

    void ReturnButtonOnClick()
    {
        AudioController.Play(Resources.Load<AudioClip>("AudioRes/Tool/button"), transform.position, false, DontDisScript.instance.otherVolume, 0, null);
        UIController.isDragOnUI = false;
        // The panel is pushed 10000 units up in local space rather than deactivated.
        transform.localPosition = Vector3.up * 10000;
        //订单音乐停掉，主音乐继续
        Destroy(ReadDicLoading.instance.dingDanAC.gameObject);
        ReadDicLoading.instance.mainBGMAC.UnPause();
        //有标记的订单或领取的任务时显示签到按钮
        if (DescriptionImage.instance.nowSignOGrid != null || selectedOOGrid != null)
        {
            UIController.instance.SignButton.gameObject.SetActive(true);
        }
    }

    #region 存储和读取
    void SaveOGridInfo()
    {
        // The dictionary is wrapped in Serialization because Unity's JsonUtility cannot serialize
        // a Dictionary directly. The path is DontDisScript.path plus the file name plus dicType.
        File.WriteAllText(DontDisScript.path + "/OrderInfoDic" + DontDisScript.dicType, JsonUtility.ToJson(new Serialization<int, OrderInfo>(orderInfoDic)));
    }
    public void SaveOOGridInfo()
    {
        File.WriteAllText(DontDisScript.path + "/OnlineOOGridInfoDic" + DontDisScript.dicType, JsonUtility.ToJson(new Serialization<int, OnlineOOGridInfo>(onlineOOGridInfoDic)));
    }
    public void SaveSixInfoDic()
    {
        File.WriteAllText(DontDisScript.path + "/SixTypeNumDic" + DontDisScript.dicType, JsonUtility.ToJson(sixTypeNum));
    }
    public void ReadOrderFormDic()
    {
        print("读取订单信息");
        //第一次打开游戏：生成订单和任务
        if (!File.Exists(DontDisScript.path + "/OrderInfoDic" + DontDisScript.dicType))
        {
            // On first run, ReshOGridInfo and ReshOOGridInfo each save their own file and
            // SaveSixInfoDic writes the zero counters, so all three files exist before the next
            // launch.
            ReshOGridInfo();
            ReshOOGridInfo();
            SaveSixInfoDic();
            return;
        }
        // The static dictionaries are replaced wholesale by the loaded data.
        orderInfoDic = JsonUtility.FromJson<Serialization<int, OrderInfo>>(File.ReadAllText(DontDisScript.path + "/OrderInfoDic" + DontDisScript.dicType)).ToDictionary();
        onlineOOGridInfoDic = JsonUtility.FromJson<Serialization<int, OnlineOOGridInfo>>(File.ReadAllText(DontDisScript.path + "/OnlineOOGridInfoDic" + DontDisScript.dicType)).ToDictionary();
        sixTypeNum = JsonUtility.FromJson<SixTypeNum>(File.ReadAllText(DontDisScript.path + "/SixTypeNumDic" + DontDisScript.dicType));
        //还在刷新的格子继续倒计时（FreshImageS从存下的freshTime接着数）
        foreach (OGrid item in oGrids)
        {
            ShowOGrid(item);
            // The indexer throws if a grid's number is missing from the loaded file. The refresh
            // image shows while the stored freshTime is above zero.
            item.FreshImage.SetActive(orderInfoDic[item.oGridNum].freshTime > 0);
        }
        foreach (OOGrid item in oOGrids)
        {
            ShowOOGrid(item);
            item.FreshImage.SetActive(onlineOOGridInfoDic[item.ooGridNum].freshTime > 0);
            // isOnGet marks the claimed task. If more than one entry is flagged, the last one in
            // array order becomes selectedOOGrid.
            if (onlineOOGridInfoDic[item.ooGridNum].isOnGet)
            {
                selectedOOGrid = item;
            }
        }
    }
    #endregion

    #region 刷新
    /// <summary>
    /// 每日刷新：六个订单全部换新
    /// </summary>
    public void ReshOGridInfo()
    {
        foreach (OGrid item in oGrids)
        {
            orderInfoDic[item.oGridNum] = NewOrderInfo(0);
            item.FreshImage.SetActive(false);
            ShowOGrid(item);
        }
        SaveOGridInfo();
    }
    /// <summary>
    /// 每日刷新：已领取的任务不换
    /// </summary>
    public void ReshOOGridInfo()
    {
        foreach (OOGrid item in oOGrids)
        {
            // ContainsKey guards the first run, when the dictionary is still empty. A claimed task
            // keeps its entry and is not redrawn.
            if (onlineOOGridInfoDic.ContainsKey(item.ooGridNum) && onlineOOGridInfoDic[item.ooGridNum].isOnGet) { continue; }
            onlineOOGridInfoDic[item.ooGridNum] = NewOOGridInfo(0);
            item.FreshImage.SetActive(false);
            ShowOOGrid(item);
        }
        SaveOOGridInfo();
    }
    /// <summary>
    /// 提交或X掉一个订单后换新，freshTime秒后（FreshImageS倒计时）才能再点；仓库少了物品，重新判断哪些订单能提交
    /// </summary>
    public void ReshOneOGrid(int oGridNum, int freshTime)
    {
        // The new entry carries freshTime. ReadOrderFormDic later shows the refresh image when
        // that value is above zero.
        orderInfoDic[oGridNum] = NewOrderInfo(freshTime);
        SaveOGridInfo();
        ShowOGrid(oGrids[oGridNum]);
        // All six orders are re-evaluated, because ShowOGrid has just reset this grid's canReward.
        DingDanIsOk();
    }
    public void ReshOneOOGrid(int ooGridNum, int freshTime)
    {
        onlineOOGridInfoDic[ooGridNum] = NewOOGridInfo(freshTime);
        SaveOOGridInfo();
        ShowOOGrid(oOGrids[ooGridNum]);
    }

    /// <summary>
    /// 一个新订单：从已有的物品（allGoodIDsList）里要一种或两种，奖励金币是卖价的两倍，难度2加叶子，难度3再加卡片
    /// </summary>
    OrderInfo NewOrderInfo(int freshTime)
    {
        List<int> goodIds = GameController.instance.allGoodIDsInfo.allGoodIDsList;
        // allGoodIDsList must not be empty, since Random.Range(0, 0) returns 0 and indexing would
        // then fail. Each id must also exist in StorehousePanel.goodsDic.
        int id0 = goodIds[Random.Range(0, goodIds.Count)];
        // The integer Random.Range excludes its upper bound, so each quantity falls between 2 and
        // 6.
        int num0 = Random.Range(2, 7);
        int id1 = goodIds[Random.Range(0, goodIds.Count)];
        int num1 = Random.Range(2, 7);
        //一半的订单只要一种物品
        if (id1 == id0 || Random.Range(0, 2) == 0)
        {
            id1 = 0;
            num1 = 0;
        }
        // For example, a price of 5 with quantity 3 gives 30 coins. Adding a second good priced 8
        // with quantity 2 adds 32, for 62 in total.
        int coinNum = StorehousePanel.goodsDic[id0].priceCoinNum * num0 * 2;
        if (id1 != 0)
        {
            coinNum += StorehousePanel.goodsDic[id1].priceCoinNum * num1 * 2;
        }
        // Difficulty is 1 to 3. Leaves (1–3) are added from difficulty 2, and a reward card with a
        // count of 1–2 is added only at difficulty 3.
        int diffLevel = Random.Range(1, 4);
        return new OrderInfo(id0, num0, id1, num1, coinNum, diffLevel == 3 ? rewardCardIds[Random.Range(0, rewardCardIds.Length)] : 0,
            diffLevel == 3 ? Random.Range(1, 3) : 0, diffLevel > 1 ? Random.Range(1, 4) : 0, diffLevel, false, Random.Range(0, dingDanHeads.Length), freshTime);
    }
    /// <summary>
    /// 一个新任务：一种计数达到needNum，奖励同订单
    /// </summary>
    OnlineOOGridInfo NewOOGridInfo(int freshTime)
    {
        // The range 0–4 covers all five OrderFormType values.
        OrderFormType orderFormType = (OrderFormType)Random.Range(0, 5);
        // needNum falls between 5 and 15, and the coin reward is ten times that. For example,
        // needNum 12 gives 120 coins.
        int needNum = Random.Range(5, 16);
        int diffLevel = Random.Range(1, 4);
        return new OnlineOOGridInfo(orderFormType, needNum, needNum * 10, diffLevel == 3 ? rewardCardIds[Random.Range(0, rewardCardIds.Length)] : 0,
            diffLevel == 3 ? Random.Range(1, 3) : 0, diffLevel > 1 ? Random.Range(1, 4) : 0, diffLevel, false,
            string.Format(renwuStrs[(int)orderFormType], needNum), Random.Range(0, renwuHeads.Length), freshTime);
    }

    void ShowOGrid(OGrid oGrid)
    {
        OrderInfo info = orderInfoDic[oGrid.oGridNum];
        // whatNum is 2 only when a second good is present.
        oGrid.whatNum = info.needGoodId1 == 0 ? 1 : 2;
        // Drawing always clears claimability, so DingDanIsOk has to run afterwards to show the
        // reward image again.
        oGrid.canReward = false;
        oGrid.HaveRewardImage.gameObject.SetActive(false);
        oGrid.CoinNum = info.rewardCoinNum;
        oGrid.Leaf.gameObject.SetActive(info.diffLevel > 1);
        oGrid.LeafNum = info.rewardLeafNum;
        oGrid.GoodOrCard.gameObject.SetActive(info.diffLevel > 2);
        oGrid.GoodOrCardNum = info.rewardGoodOrCardNum;
        if (info.diffLevel > 2)
        {
            // The reward icon is taken from the SpriteRenderer of the prefab at the item's
            // imagePath, so that prefab must exist and carry a SpriteRenderer.
            oGrid.GoodOrCardImage.sprite = Resources.Load<GameObject>(RepertoryPanel.itemDic[info.id].imagePath).GetComponent<SpriteRenderer>().sprite;
        }
    }
    void ShowOOGrid(OOGrid oOGrid)
    {
        OnlineOOGridInfo info = onlineOOGridInfoDic[oOGrid.ooGridNum];
        // The claim state is cleared here as in ShowOGrid. Only DingDanIsOk sets it back, and only
        // for selectedOOGrid.
        oOGrid.canReward = false;
        oOGrid.HaveRewardImage.gameObject.SetActive(false);
        oOGrid.CoinNum = info.rewardCoinNum;
        oOGrid.Leaf.gameObject.SetActive(info.diffLevel > 1);
        oOGrid.LeafNum = info.rewardLeafNum;
        oOGrid.GoodOrCard.gameObject.SetActive(info.diffLevel > 2);
        oOGrid.GoodOrCardNum = info.goodOrCardNum;
        if (info.diffLevel > 2)
        {
            oOGrid.GoodOrCardImage.sprite = Resources.Load<GameObject>(RepertoryPanel.itemDic[info.id].imagePath).GetComponent<SpriteRenderer>().sprite;
        }
    }
    #endregion

    /// <summary>
    /// 打开面板时判断：仓库物品够的订单、计数已满的领取任务可以提交（canReward，显示HaveRewardImage）。
    /// 计数在这里存一次，领取任务时也存
    /// </summary>
    public void DingDanIsOk()
    {
        foreach (OGrid item in oGrids)
        {
            OrderInfo info = orderInfoDic[item.oGridNum];
            // Both goods must be in stock. The second check is skipped when needGoodId1 is 0.
            item.canReward = StorehousePanel.instance.CheckDingDanIsOk(info.needGoodId0, info.needGoodNum0)
                && (info.needGoodId1 == 0 || StorehousePanel.instance.CheckDingDanIsOk(info.needGoodId1, info.needGoodNum1));
            item.HaveRewardImage.gameObject.SetActive(item.canReward);
        }
        // Only the claimed task is evaluated, so the other task grids keep the false state
        // ShowOOGrid gave them. For example, with needNum 10, a counter of 10 makes the task
        // claimable.
        if (selectedOOGrid != null)
        {
            OnlineOOGridInfo info = onlineOOGridInfoDic[selectedOOGrid.ooGridNum];
            selectedOOGrid.canReward = SixNumByType(info.orderFormType) >= info.needNum;
            selectedOOGrid.HaveRewardImage.gameObject.SetActive(selectedOOGrid.canReward);
        }
        SaveSixInfoDic();
    }
    int SixNumByType(OrderFormType orderFormType)
    {
        switch (orderFormType)
        {
            case OrderFormType.plantCropType:
                return sixTypeNum.plantCropNum;
            case OrderFormType.getCropType:
                return sixTypeNum.getCropNum;
            case OrderFormType.feedLivestockType:
                return sixTypeNum.feedLivestockNum;
            case OrderFormType.getLivestockType:
                return sixTypeNum.getLivestockNum;
            // The default branch covers disVariaType and any value outside the other four cases.
            default:
                return sixTypeNum.disVariaNum;
        }
    }
}
