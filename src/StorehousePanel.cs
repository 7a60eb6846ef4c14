/*
 * Runs the storehouse panel. A goods catalogue is built from two parallel static arrays indexed by
 * goods id. goodsGridItem maps grid names to stored stacks, and each Grid component's haveItem and
 * childGoodsItem must stay in step with it. SaveItem adds or removes goods, RemoveGoods closes
 * gaps, SaveStoreDic rewrites the file after each change, and ReadStoreDic restores it. Selling
 * goes through ShowGoodInfo, which sets the goods and the slider, then SellSliderOnChange, which
 * prices the chosen amount, then GoodSellButtonOnClick, which pays coins and removes the goods
 * through SaveItem.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 仓库面板：物品目录goodsDic（ID 1-26），存放的物品（每个格子一种，存档StoreDic），容量，
/// 以及点击物品后用滑动条选数量出售换金币。
/// </summary>
public class StorehousePanel : MonoBehaviour
{
    /// <summary>
    /// Assigned in Awake and used by other scripts to reach this panel.
    /// </summary>
    public static StorehousePanel instance;

    //物品图片所在的预制体，下标为物品ID：1-11作物，12-16水果，17木头，18-23畜牧产品（20蜂蜜），24-26杂物
    static readonly string[] goodsPaths = { "",
        "Prefabs/FruitPrefabs/XiaoMai", "Prefabs/FruitPrefabs/BaoXinCai", "Prefabs/FruitPrefabs/YouCaiHua", "Prefabs/FruitPrefabs/FanQie",
        "Prefabs/FruitPrefabs/MianHua", "Prefabs/FruitPrefabs/QingJiao", "Prefabs/FruitPrefabs/PuTao", "Prefabs/FruitPrefabs/XunYiCao",
        "Prefabs/FruitPrefabs/LanMei", "Prefabs/FruitPrefabs/NanGua", "Prefabs/FruitPrefabs/XiangRiKui",
        "Prefabs/FruitPrefabs/Apple", "Prefabs/FruitPrefabs/Coco", "Prefabs/FruitPrefabs/Pitaya", "Prefabs/FruitPrefabs/Mangon", "Prefabs/FruitPrefabs/Ginseng",
        "Prefabs/FruitPrefabs/Wood",
        "Prefabs/LivestockGoodPre/egg", "Prefabs/LivestockGoodPre/milk", "Prefabs/LivestockGoodPre/honey", "Prefabs/LivestockGoodPre/bacon",
        "Prefabs/LivestockGoodPre/wool", "Prefabs/LivestockGoodPre/alpacahair",
        "Prefabs/DynamicCPre/Grass", "Prefabs/DynamicCPre/Stone", "Prefabs/DynamicCPre/Deadwood" };
    //基础单价，作物、水果、畜牧产品与JingLingHouse离线换金币的单价相同
    static readonly int[] goodsPrices = { 0,
        2, 4, 7, 12, 19, 22, 26, 32, 38, 46, 56,
        1, 2, 3, 4, 5,
        10,
        8, 15, 48, 22, 38, 45,
        5, 10, 20 };

    /// <summary>
    /// 以物品ID为Key的物品目录
    /// </summary>
    public static Dictionary<int, GoodsInfo> goodsDic = NewGoodsDic();

    /// <summary>
    /// Runs from goodsDic's initializer. C# runs static field initializers in textual order, so
    /// both arrays declared above are already filled. Index 0 is skipped, so ids start at 1. For
    /// example, id 4 gets the FanQie prefab and price 12.
    /// </summary>
    static Dictionary<int, GoodsInfo> NewGoodsDic()
    {
        Dictionary<int, GoodsInfo> dic = new Dictionary<int, GoodsInfo>();
        for (int id = 1; id < goodsPaths.Length; id++)
        {
            dic.Add(id, new GoodsInfo(goodsPaths[id], goodsPrices[id]));
        }
        return dic;
    }

    /// <summary>
    /// 以格子名（"Grid0"）为Key的存放物品；有物品的格子都排在前面
    /// </summary>
    public Dictionary<string, GoodsGridItemInfo> goodsGridItem = new Dictionary<string, GoodsGridItemInfo>();

    /// <summary>
    /// ToolS一次拖动收获的物品（ID，数量），工具收起时由TooGetGoods存入仓库
    /// </summary>
    public Dictionary<int, int> toolGetDic = new Dictionary<int, int>();

    /// <summary>
    /// Sets instance before any Start on the scene's objects runs.
    /// </summary>
    private void Awake()
    {
        instance = this;
    }

    private void Start()
    {
        // The listeners are added once. The panel is later hidden by moving it, not by
        // deactivating it, so they stay attached.
        StoreReturnButton.onClick.AddListener(StoreReturnButtonOnClick);
        GoodSellButton.onClick.AddListener(GoodSellButtonOnClick);
        SellXButton.onClick.AddListener(SellXButtonOnClick);
        SellSlider.onValueChanged.AddListener(SellSliderOnChange);
    }

    #region 面板物体
    Transform _MovePanel;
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

    Transform _Grids;
    public Transform Grids
    {
        get
        {
            if (_Grids == null)
            {
                _Grids = MovePanel.Find("Grids");
            }
            return _Grids;
        }
    }

    Grid[] _grids;
    /// <summary>
    /// 格子Grid0到Grid25，每种物品最多占一个
    /// </summary>
    public Grid[] grids
    {
        get
        {
            if (_grids == null)
            {
                // One grid per catalogue entry, 26 in all. ChangeGoodPrice only replaces existing
                // keys, so the count never changes, and Grid0 through Grid25 must exist under
                // Grids.
                _grids = new Grid[goodsDic.Count];
                for (int i = 0; i < _grids.Length; i++)
                {
                    _grids[i] = Grids.Find("Grid" + i).GetComponent<Grid>();
                }
            }
            return _grids;
        }
    }

    //容量文本
    Text _ConentText;
    public Text ConentText
    {
        get
        {
            if (_ConentText == null)
            {
                _ConentText = MovePanel.Find("ConentText").GetComponent<Text>();
            }
            return _ConentText;
        }
    }

    Button _StoreReturnButton;
    public Button StoreReturnButton
    {
        get
        {
            if (_StoreReturnButton == null)
            {
                _StoreReturnButton = MovePanel.Find("StoreReturnButton").GetComponent<Button>();
            }
            return _StoreReturnButton;
        }
    }

    //出售面板
    GoodInfoBGPanel _GoodInfoBG;
    public GoodInfoBGPanel GoodInfoBG
    {
        get
        {
            if (_GoodInfoBG == null)
            {
                _GoodInfoBG = MovePanel.Find("GoodInfoBG").GetComponent<GoodInfoBGPanel>();
            }
            return _GoodInfoBG;
        }
    }

    Image _GoodImage;
    public Image GoodImage
    {
        get
        {
            if (_GoodImage == null)
            {
                _GoodImage = GoodInfoBG.transform.Find("GoodImage").GetComponent<Image>();
            }
            return _GoodImage;
        }
    }

    //单价文本
    Text _PriceText;
    public Text PriceText
    {
        get
        {
            if (_PriceText == null)
            {
                _PriceText = GoodInfoBG.transform.Find("PriceText").GetComponent<Text>();
            }
            return _PriceText;
        }
    }

    Text _CanGetCoinText;
    public Text CanGetCoinText
    {
        get
        {
            if (_CanGetCoinText == null)
            {
                _CanGetCoinText = GoodInfoBG.transform.Find("CanGetCoinText").GetComponent<Text>();
            }
            return _CanGetCoinText;
        }
    }

    Slider _SellSlider;
    public Slider SellSlider
    {
        get
        {
            if (_SellSlider == null)
            {
                _SellSlider = GoodInfoBG.transform.Find("SellSlider").GetComponent<Slider>();
            }
            return _SellSlider;
        }
    }

    Button _GoodSellButton;
    public Button GoodSellButton
    {
        get
        {
            if (_GoodSellButton == null)
            {
                _GoodSellButton = GoodInfoBG.transform.Find("GoodSellButton").GetComponent<Button>();
            }
            return _GoodSellButton;
        }
    }

    Button _SellXButton;
    public Button SellXButton
    {
        get
        {
            if (_SellXButton == null)
            {
                _SellXButton = GoodInfoBG.transform.Find("SellXButton").GetComponent<Button>();
            }
            return _SellXButton;
        }
    }
    #endregion

    #region 容量
    /// <summary>
    /// 仓库里所有物品的总数
    /// </summary>
    public int StoreConentNum
    {
        get
        {
            int num = 0;
            // Counts single goods, not kinds. For example, 3 wheat and 5 eggs make 8.
            foreach (var item in goodsGridItem.Values)
            {
                num += item.goodNum;
            }
            return num;
        }
    }

    public int StoreLimitNum
    {
        get
        {
            return GameController.instance.onlyNumId.storeLimitNum;
        }
    }

    /// <summary>
    /// 仓库已满时提示并返回true
    /// </summary>
    public bool CheckStoreIsNotEnough()
    {
        // The storehouse counts as full once the total equals the limit. The check ignores how
        // many goods are about to be added.
        if (StoreConentNum >= StoreLimitNum)
        {
            HintsParent.instance.ShowHintText("仓库已满！");
            return true;
        }
        return false;
    }

    /// <summary>
    /// 面板打开停稳后刷新显示的容量
    /// </summary>
    public void UpConentButDy()
    {
        // Shown as total over limit, for example "8/50".
        ConentText.text = StoreConentNum + "/" + StoreLimitNum;
    }
    #endregion

    #region 存取物品
    /// <summary>
    /// 存储物品，num为负时取出；取到0时物品移出格子，后面的物品前移
    /// </summary>
    public void SaveItem(int goodsId, int num)
    {
        // Occupied grids form an unbroken run from Grid0, so the first empty grid means no stack
        // of this goods id exists yet.
        for (int i = 0; i < grids.Length; i++)
        {
            //遇到空格子说明仓库里还没有该物品，放进这个格子
            if (!grids[i].haveItem)
            {
                // Only a negative num is turned away here. Any other value creates a new stack in
                // this grid.
                if (num < 0)
                {
                    print("仓库中没有该物品  goodsId:" + goodsId);
                    return;
                }
                // The entry is added before CreateNewItem, because CreateNewItem reads its id and
                // count back from goodsGridItem.
                goodsGridItem.Add(grids[i].name, new GoodsGridItemInfo(goodsId, num));
                CreateNewItem(i);
                SaveStoreDic();
                return;
            }
            // An occupied grid must have a matching dictionary entry, or this indexer throws.
            GoodsGridItemInfo info = goodsGridItem[grids[i].name];
            if (info.itemId == goodsId)
            {
                // Example: 3 held and num -5 gives -2. The call logs and returns, and nothing
                // changes or is saved.
                if (info.goodNum + num < 0)
                {
                    print("物品不够");
                    return;
                }
                info.goodNum += num;
                if (info.goodNum == 0)
                {
                    // At zero the stack leaves its grid and the later stacks move up. Otherwise
                    // only the number text is updated.
                    RemoveGoods(i);
                }
                else
                {
                    grids[i].childGoodsItem.NumText.text = info.goodNum.ToString();
                }
                // The whole storehouse file is rewritten after each successful change.
                SaveStoreDic();
                return;
            }
        }
    }

    /// <summary>
    /// 移除格子里的物品，后面的物品依次前移一格
    /// </summary>
    void RemoveGoods(int idNum)
    {
        // Example: Grid0 to Grid4 are occupied and Grid2 empties. Grid3's item and entry move to
        // Grid2, Grid4's move to Grid3, and Grid4 is marked empty with its key removed.
        Destroy(grids[idNum].childGoodsItem.gameObject);
        while (idNum + 1 < grids.Length && grids[idNum + 1].haveItem)
        {
            GoodsItem goodsItem = grids[idNum + 1].childGoodsItem;
            goodsItem.transform.SetParent(grids[idNum].transform);
            goodsItem.transform.localPosition = Vector3.zero;
            // The grid's reference is moved along with the item, so later reads of childGoodsItem
            // find the moved object, not the destroyed one.
            grids[idNum].childGoodsItem = goodsItem;
            goodsGridItem[grids[idNum].name] = goodsGridItem[grids[idNum + 1].name];
            idNum++;
        }
        // Only the last grid of the run becomes empty, which keeps the occupied grids unbroken.
        grids[idNum].haveItem = false;
        goodsGridItem.Remove(grids[idNum].name);
    }

    /// <summary>
    /// 在格子里创建goodsGridItem记录的物品
    /// </summary>
    void CreateNewItem(int gridIdNum)
    {
        GoodsGridItemInfo info = goodsGridItem[grids[gridIdNum].name];
        GoodsItem goodsItem = Instantiate(Resources.Load<GameObject>("Prefabs/OtherUIItem/GoodsItem")).GetComponent<GoodsItem>();
        goodsItem.itemId = info.itemId;
        // imagePath loads a prefab, and its SpriteRenderer sprite becomes the icon.
        goodsItem.MyImage.sprite = Resources.Load<GameObject>(goodsDic[info.itemId].imagePath).GetComponent<SpriteRenderer>().sprite;
        goodsItem.NumText.text = info.goodNum.ToString();
        goodsItem.transform.SetParent(grids[gridIdNum].transform);
        goodsItem.transform.localPosition = Vector3.zero;
        // Resets the scale that SetParent keeps from world space by default.
        goodsItem.transform.localScale = Vector3.one;
        grids[gridIdNum].childGoodsItem = goodsItem;
        // haveItem is what SaveItem and RemoveGoods test for occupancy, so it is set here together
        // with the child reference.
        grids[gridIdNum].haveItem = true;
    }

    void SaveStoreDic()
    {
        // The whole dictionary goes through Serialization because JsonUtility cannot write a
        // Dictionary directly.
        File.WriteAllText(DontDisScript.path + "/StoreDic" + DontDisScript.dicType, JsonUtility.ToJson(new Serialization<string, GoodsGridItemInfo>(goodsGridItem)));
    }

    /// <summary>
    /// 读取存放的物品并摆进格子
    /// </summary>
    public void ReadStoreDic()
    {
        // The file must exist when this runs. A file with no text leaves the storehouse empty.
        string jsonStr = File.ReadAllText(DontDisScript.path + "/StoreDic" + DontDisScript.dicType);
        if (jsonStr == "")
        {
            return;
        }
        // Replaces the dictionary object itself. The loop then builds views only for saved names
        // that match a grid.
        goodsGridItem = JsonUtility.FromJson<Serialization<string, GoodsGridItemInfo>>(jsonStr).ToDictionary();
        for (int i = 0; i < grids.Length; i++)
        {
            if (goodsGridItem.ContainsKey(grids[i].name))
            {
                CreateNewItem(i);
            }
        }
    }

    /// <summary>
    /// Each goods kind has at most one stack, so the first match is the full amount. It returns 0
    /// when the goods are absent.
    /// </summary>
    public int GetGoodNumById(int goodsId)
    {
        foreach (var item in goodsGridItem.Values)
        {
            if (item.itemId == goodsId)
            {
                return item.goodNum;
            }
        }
        return 0;
    }

    /// <summary>
    /// 订单需要的物品数量仓库里是否足够
    /// </summary>
    public bool CheckDingDanIsOk(int goodsId, int num)
    {
        // Equality is enough. For example, 5 held against an order of 5 returns true.
        return GetGoodNumById(goodsId) >= num;
    }

    /// <summary>
    /// 工具收起时，把这次拖动收获的物品存入仓库
    /// </summary>
    public void TooGetGoods()
    {
        // Each harvested kind goes through SaveItem. Clearing afterwards gives the next drag an
        // empty record.
        foreach (var item in toolGetDic)
        {
            SaveItem(item.Key, item.Value);
        }
        toolGetDic.Clear();
    }

    /// <summary>
    /// 物品价格浮动：每种物品的单价变为基础单价的0.8到1.2倍
    /// </summary>
    public void ChangeGoodPrice()
    {
        // Prices always start from the unchanged base array, so repeated calls do not build on
        // each other. Example: base 12 times 0.8 to 1.2 gives 9.6 to 14.4, which rounds to a price
        // from 10 to 14.
        for (int id = 1; id < goodsPrices.Length; id++)
        {
            goodsDic[id] = new GoodsInfo(goodsPaths[id], Mathf.RoundToInt(goodsPrices[id] * Random.Range(0.8f, 1.2f)));
        }
    }
    #endregion

    #region 出售
    //出售面板当前的物品ID
    int sellGoodId;

    /// <summary>
    /// 出售面板显示的金币，GoodInfoBGPanel让它逐步走向SellGetCoinNum
    /// </summary>
    public int CanGetCoin
    {
        get
        {
            // Parses the label text, so the label must always hold an integer.
            return System.Convert.ToInt32(CanGetCoinText.text);
        }
        set
        {
            CanGetCoinText.text = value.ToString();
        }
    }
    /// <summary>
    /// 按滑动条数量出售能得到的金币
    /// </summary>
    public int SellGetCoinNum;

    /// <summary>
    /// 点击格子里的物品，打开出售面板，出售数量从0开始
    /// </summary>
    public void ShowGoodInfo(GoodsItem goodsItem)
    {
        AudioController.Play(Resources.Load<AudioClip>("AudioRes/Tool/button"), transform.position, false, DontDisScript.instance.otherVolume);
        sellGoodId = goodsItem.itemId;
        GoodImage.sprite = goodsItem.MyImage.sprite;
        PriceText.text = goodsDic[sellGoodId].priceCoinNum.ToString();
        // The slider can go up to the amount held, so no more than that can be chosen for sale.
        SellSlider.maxValue = GetGoodNumById(sellGoodId);
        // The slider and the coin total start at zero, so a quick click on sell does nothing.
        SellSlider.value = 0;
        SellGetCoinNum = 0;
        GoodInfoBG.gameObject.SetActive(true);
    }

    void SellSliderOnChange(float valueNum)
    {
        // The cast applies to the slider value before the multiplication. For example, 3 units at
        // a price of 12 gives 36 coins.
        SellGetCoinNum = (int)valueNum * goodsDic[sellGoodId].priceCoinNum;
    }

    void GoodSellButtonOnClick()
    {
        AudioController.Play(Resources.Load<AudioClip>("AudioRes/Tool/button"), transform.position, false, DontDisScript.instance.otherVolume);
        // Truncated the same way as in SellSliderOnChange, so the goods removed match the coins
        // paid.
        int sellNum = (int)SellSlider.value;
        if (sellNum == 0)
        {
            return;
        }
        // Sets the spot the coin animation uses before ShowGetCoin is called.
        GetRewardPanelS.instance.coinTargetPos = GoodSellButton.transform.position;
        GetRewardPanelS.instance.ShowGetCoin(SellGetCoinNum);
        UIController.instance.coinNum += SellGetCoinNum;
        HintsParent.instance.ShowHintText("获得" + SellGetCoinNum + "个金币！");
        // The achievement adds the number of coins earned, not the number of goods sold.
        GameController.instance.achievementInfo.getSellGoodNum += SellGetCoinNum;
        GameController.instance.SaveAchievementInfoDic();

        // Coins are paid before the goods are removed, and the negative num makes SaveItem take
        // them out.
        SaveItem(sellGoodId, -sellNum);
        //卖完了关闭出售面板，否则从0重新选择数量
        int haveNum = GetGoodNumById(sellGoodId);
        if (haveNum == 0)
        {
            GoodInfoBG.gameObject.SetActive(false);
        }
        else
        {
            // The new maximum is set before the value is reset, so the slider range matches the
            // goods that remain.
            SellSlider.maxValue = haveNum;
            SellSlider.value = 0;
            SellGetCoinNum = 0;
        }
        // Refreshes the capacity label, since the sale lowered the total.
        UpConentButDy();
        TianTiController.instance.CkSellGood();
    }

    void SellXButtonOnClick()
    {
        AudioController.Play(Resources.Load<AudioClip>("AudioRes/Tool/button"), transform.position, false, DontDisScript.instance.otherVolume);
        GoodInfoBG.gameObject.SetActive(false);
    }

    /// <summary>
    /// 关闭仓库：面板移出屏幕，仓库音乐停止，主音乐继续
    /// </summary>
    void StoreReturnButtonOnClick()
    {
        AudioController.Play(Resources.Load<AudioClip>("AudioRes/Tool/button"), transform.position, false, DontDisScript.instance.otherVolume);
        GoodInfoBG.gameObject.SetActive(false);
        // Lets dragging on the farm work again once the panel is gone.
        UIController.isDragOnUI = false;
        // The panel is hidden by moving it far off screen, not by deactivating it, so its state
        // and listeners stay in place.
        transform.position = Vector3.up * 10000;
        ResManager.instance.LoadOrRelease(3, false);
        ReadDicLoading.instance.cangkuAC.Stop();
        // Stopped and then cleared, so the storehouse music is not held after leaving.
        ReadDicLoading.instance.cangkuAC = null;
        // The main music resumes from where it was paused.
        ReadDicLoading.instance.mainBGMAC.UnPause();
        UIController.instance.GoOutUIPanel();
    }
    #endregion
}
