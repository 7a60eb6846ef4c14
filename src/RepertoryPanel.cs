/*
 * Runs the card backpack below the farm: a static catalogue maps card ids to names, images, text
 * and kind, and three rows of 20 grids hold card stacks, one stack per grid. Scene children are
 * looked up by name on first use and then cached. SaveItem sends a card to its row through GetRow,
 * changes or creates its stack, closes the gap through CardUsedOver when a stack reaches zero, and
 * rewrites that row's file with SaveRow. ReadRepertoryDic rebuilds the rows from those files. The
 * open/close button slides the lower bar in a coroutine, and cMinTime blocks a second toggle until
 * the first one ends.
 */
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 仓库（农场下方的卡片背包）：三排卡片（作物、功能、畜牧），每排的格子Grid0、Grid1……从前往后放卡片，
/// 中间不留空格。每排的卡片存在一个字典里（格子名→CardItemInfo），每次变化整排存档。
/// </summary>
public class RepertoryPanel : MonoBehaviour
{
    /// <summary>
    /// Set in Awake. If more than one panel wakes, the last one assigned wins.
    /// </summary>
    public static RepertoryPanel instance;

    /// <summary>
    /// 卡片图鉴：卡片id→名字、图片、说明、种类（num不用）
    /// </summary>
    public static Dictionary<int, CardItemInfo> itemDic = new Dictionary<int, CardItemInfo>
    {
        { 101, new CardItemInfo(101, "耕地", "Pictures/CardPictures/FunctionCards/gengdicard", 1, "拖到空地上，开出一块耕地", CardType.landCard) },
        { 103, new CardItemInfo(103, "5分加速卡", "Pictures/CardPictures/FunctionCards/5mincard", 1, "拖到作物、果树、动物或蜂箱上，加速5分钟", CardType.timeCard) },
        { 104, new CardItemInfo(104, "10分加速卡", "Pictures/CardPictures/FunctionCards/10mincard", 1, "拖到作物、果树、动物或蜂箱上，加速10分钟", CardType.timeCard) },
        { 105, new CardItemInfo(105, "30分加速卡", "Pictures/CardPictures/FunctionCards/30mincard", 1, "拖到作物、果树、动物或蜂箱上，加速30分钟", CardType.timeCard) },
        { 106, new CardItemInfo(106, "地图装饰1", "Pictures/CardPictures/FunctionCards/dress1card", 1, "拖到空地上摆放装饰", CardType.mapDressCard) },
        { 107, new CardItemInfo(107, "地图装饰2", "Pictures/CardPictures/FunctionCards/dress2card", 1, "拖到空地上摆放装饰", CardType.mapDressCard) },
        { 108, new CardItemInfo(108, "地图装饰3", "Pictures/CardPictures/FunctionCards/dress3card", 1, "拖到空地上摆放装饰", CardType.mapDressCard) },
        { 109, new CardItemInfo(109, "地图装饰4", "Pictures/CardPictures/FunctionCards/dress4card", 1, "拖到空地上摆放装饰", CardType.mapDressCard) },
        { 110, new CardItemInfo(110, "地图装饰5", "Pictures/CardPictures/FunctionCards/dress5card", 1, "拖到空地上摆放装饰", CardType.mapDressCard) },
        { 111, new CardItemInfo(111, "地图装饰6", "Pictures/CardPictures/FunctionCards/dress6card", 1, "拖到空地上摆放装饰", CardType.mapDressCard) },
        { 112, new CardItemInfo(112, "地图装饰7", "Pictures/CardPictures/FunctionCards/dress7card", 1, "拖到空地上摆放装饰", CardType.mapDressCard) },
        { 113, new CardItemInfo(113, "地图装饰8", "Pictures/CardPictures/FunctionCards/dress8card", 1, "拖到空地上摆放装饰", CardType.mapDressCard) },
        { 114, new CardItemInfo(114, "建筑移动卡", "Pictures/CardPictures/FunctionCards/movecard", 1, "拖动建筑到新的位置", CardType.moveCard) },

        { 201, new CardItemInfo(201, "小麦", "Pictures/CardPictures/CropCards/xiaomaicard", 1, "拖到耕地上种下小麦", CardType.cropCard) },
        { 202, new CardItemInfo(202, "包心菜", "Pictures/CardPictures/CropCards/baoxincaicard", 1, "拖到耕地上种下包心菜", CardType.cropCard) },
        { 203, new CardItemInfo(203, "油菜花", "Pictures/CardPictures/CropCards/youcaihuacard", 1, "拖到耕地上种下油菜花", CardType.cropCard) },
        { 204, new CardItemInfo(204, "番茄", "Pictures/CardPictures/CropCards/fanqiecard", 1, "拖到耕地上种下番茄", CardType.cropCard) },
        { 205, new CardItemInfo(205, "棉花", "Pictures/CardPictures/CropCards/mianhuacard", 1, "拖到耕地上种下棉花", CardType.cropCard) },
        { 206, new CardItemInfo(206, "青椒", "Pictures/CardPictures/CropCards/qingjiaocard", 1, "拖到耕地上种下青椒", CardType.cropCard) },
        { 207, new CardItemInfo(207, "葡萄", "Pictures/CardPictures/CropCards/putaocard", 1, "拖到耕地上种下葡萄", CardType.cropCard) },
        { 208, new CardItemInfo(208, "薰衣草", "Pictures/CardPictures/CropCards/xunyicaocard", 1, "拖到耕地上种下薰衣草", CardType.cropCard) },
        { 209, new CardItemInfo(209, "蓝莓", "Pictures/CardPictures/CropCards/lanmeicard", 1, "拖到耕地上种下蓝莓", CardType.cropCard) },
        { 210, new CardItemInfo(210, "南瓜", "Pictures/CardPictures/CropCards/nanguacard", 1, "拖到耕地上种下南瓜", CardType.cropCard) },
        { 211, new CardItemInfo(211, "向日葵", "Pictures/CardPictures/CropCards/xiangrikuicard", 1, "拖到耕地上种下向日葵", CardType.cropCard) },
        { 212, new CardItemInfo(212, "苹果树", "Pictures/CardPictures/CropCards/appletreecard", 1, "拖到空地上种下苹果树", CardType.treeCard) },
        { 213, new CardItemInfo(213, "可可树", "Pictures/CardPictures/CropCards/cocotreecard", 1, "拖到空地上种下可可树", CardType.treeCard) },
        { 214, new CardItemInfo(214, "火龙果树", "Pictures/CardPictures/CropCards/dragontreecard", 1, "拖到空地上种下火龙果树", CardType.treeCard) },
        { 215, new CardItemInfo(215, "芒果树", "Pictures/CardPictures/CropCards/mangotreecard", 1, "拖到空地上种下芒果树", CardType.treeCard) },
        { 216, new CardItemInfo(216, "人参果树", "Pictures/CardPictures/CropCards/panaxtreecard", 1, "拖到空地上种下人参果树", CardType.treeCard) },

        { 301, new CardItemInfo(301, "鸡", "Pictures/CardPictures/LivestockCards/chickencard", 1, "拖到鸡栏里，每个栏最多5只", CardType.livestockCard) },
        { 302, new CardItemInfo(302, "牛", "Pictures/CardPictures/LivestockCards/cowcard", 1, "拖到牛栏里，每个栏最多5只", CardType.livestockCard) },
        { 304, new CardItemInfo(304, "猪", "Pictures/CardPictures/LivestockCards/pigcard", 1, "拖到猪栏里，每个栏最多5只", CardType.livestockCard) },
        { 305, new CardItemInfo(305, "羊", "Pictures/CardPictures/LivestockCards/sheepcard", 1, "拖到羊栏里，每个栏最多5只", CardType.livestockCard) },
        { 306, new CardItemInfo(306, "羊驼", "Pictures/CardPictures/LivestockCards/alpacacard", 1, "拖到羊驼栏里，每个栏最多5只", CardType.livestockCard) },
        { 307, new CardItemInfo(307, "鸡饲料", "Pictures/CardPictures/LivestockCards/chickenfoddercard", 1, "拖到饿了的鸡身上", CardType.fodderCard) },
        { 308, new CardItemInfo(308, "牛饲料", "Pictures/CardPictures/LivestockCards/cowfoddercard", 1, "拖到饿了的牛身上", CardType.fodderCard) },
        { 310, new CardItemInfo(310, "猪饲料", "Pictures/CardPictures/LivestockCards/pigfoddercard", 1, "拖到饿了的猪身上", CardType.fodderCard) },
        { 311, new CardItemInfo(311, "羊饲料", "Pictures/CardPictures/LivestockCards/sheepfoddercard", 1, "拖到饿了的羊身上", CardType.fodderCard) },
        { 312, new CardItemInfo(312, "羊驼饲料", "Pictures/CardPictures/LivestockCards/alpacafoddercard", 1, "拖到饿了的羊驼身上", CardType.fodderCard) },
        { 313, new CardItemInfo(313, "鸡栏", "Pictures/CardPictures/LivestockCards/chickenbarcard", 1, "拖到空地上建一个鸡栏", CardType.livestockHouseCard) },
        { 314, new CardItemInfo(314, "牛栏", "Pictures/CardPictures/LivestockCards/cowbarcard", 1, "拖到空地上建一个牛栏", CardType.livestockHouseCard) },
        { 315, new CardItemInfo(315, "蜂巢", "Pictures/CardPictures/LivestockCards/beebarcard", 1, "拖到空地上建一个蜂巢", CardType.livestockHouseCard) },
        { 316, new CardItemInfo(316, "猪栏", "Pictures/CardPictures/LivestockCards/pigbarcard", 1, "拖到空地上建一个猪栏", CardType.livestockHouseCard) },
        { 317, new CardItemInfo(317, "羊栏", "Pictures/CardPictures/LivestockCards/sheepbarcard", 1, "拖到空地上建一个羊栏", CardType.livestockHouseCard) },
        { 318, new CardItemInfo(318, "羊驼栏", "Pictures/CardPictures/LivestockCards/alpacabarard", 1, "拖到空地上建一个羊驼栏", CardType.livestockHouseCard) },
    };

    /// <summary>
    /// 上方卡片栏的原始位置（UIController.Start记下）
    /// </summary>
    public static Vector3 upRepertoryBGInitPos;

    /// <summary>
    /// 每排的格子数
    /// </summary>
    const int gridNum = 20;

    /// <summary>
    /// Unity runs Awake on the scene's objects before any Start, so other scripts can use instance
    /// from their own Start.
    /// </summary>
    private void Awake()
    {
        instance = this;
    }

    private void Start()
    {
        // All button lookups go through the lazy properties, so the named children must exist by
        // the time Start runs.
        downBGOpenCloseButton.onClick.AddListener(OpenCloseButtonOnClick);
        cropButton.onClick.AddListener(CropButtonOnClick);
        functionButton.onClick.AddListener(FunctionButtonOnClick);
        livestockButton.onClick.AddListener(LivestockButtonOnClick);
        // Assigning through the setter, not the backing field, shows the crop row, hides the other
        // two and sets all three button sprites.
        nowShowCardTypeObj = cropCardsDown;
    }

    #region 场景物体
    /// <summary>
    /// Each scene-object property looks up its child by exact name on the first read and keeps the
    /// result. A wrong name makes Find return null, and reading .gameObject from that null throws.
    /// </summary>
    GameObject _upRepertoryBG;
    public GameObject upRepertoryBG
    {
        get
        {
            if (_upRepertoryBG == null)
            {
                _upRepertoryBG = transform.Find("UpRepertoryBG").gameObject;
            }
            return _upRepertoryBG;
        }
    }
    GameObject _downRepertoryBG;
    public GameObject downRepertoryBG
    {
        get
        {
            if (_downRepertoryBG == null)
            {
                _downRepertoryBG = transform.Find("DownRepertoryBG").gameObject;
            }
            return _downRepertoryBG;
        }
    }
    Button _downBGOpenCloseButton;
    public Button downBGOpenCloseButton
    {
        get
        {
            if (_downBGOpenCloseButton == null)
            {
                _downBGOpenCloseButton = transform.Find("DownBGOpenCloseButton").GetComponent<Button>();
            }
            return _downBGOpenCloseButton;
        }
    }
    GameObject _threeButtons;
    public GameObject threeButtons
    {
        get
        {
            if (_threeButtons == null)
            {
                // The three row buttons sit under ThreeButtons, which sits under DownRepertoryBG,
                // so these lookups chain through downRepertoryBG.
                _threeButtons = downRepertoryBG.transform.Find("ThreeButtons").gameObject;
            }
            return _threeButtons;
        }
    }
    Button _cropButton;
    public Button cropButton
    {
        get
        {
            if (_cropButton == null)
            {
                _cropButton = threeButtons.transform.Find("CropButton").GetComponent<Button>();
            }
            return _cropButton;
        }
    }
    Button _functionButton;
    public Button functionButton
    {
        get
        {
            if (_functionButton == null)
            {
                _functionButton = threeButtons.transform.Find("FunctionButton").GetComponent<Button>();
            }
            return _functionButton;
        }
    }
    Button _livestockButton;
    public Button livestockButton
    {
        get
        {
            if (_livestockButton == null)
            {
                _livestockButton = threeButtons.transform.Find("LivestockButton").GetComponent<Button>();
            }
            return _livestockButton;
        }
    }
    GameObject _cropCardsDown;
    public GameObject cropCardsDown
    {
        get
        {
            if (_cropCardsDown == null)
            {
                _cropCardsDown = downRepertoryBG.transform.Find("CropCardsDown").gameObject;
            }
            return _cropCardsDown;
        }
    }
    GameObject _functionCardsDown;
    public GameObject functionCardsDown
    {
        get
        {
            if (_functionCardsDown == null)
            {
                _functionCardsDown = downRepertoryBG.transform.Find("FunctionCardsDown").gameObject;
            }
            return _functionCardsDown;
        }
    }
    GameObject _livestockCardsDown;
    public GameObject livestockCardsDown
    {
        get
        {
            if (_livestockCardsDown == null)
            {
                _livestockCardsDown = downRepertoryBG.transform.Find("LivestockCardsDown").gameObject;
            }
            return _livestockCardsDown;
        }
    }
    CardInfoBGPanel _cardInfoBG;
    /// <summary>
    /// 卡片说明（点击卡片时显示，点击背景关闭）
    /// </summary>
    public CardInfoBGPanel cardInfoBG
    {
        get
        {
            if (_cardInfoBG == null)
            {
                _cardInfoBG = transform.Find("CardInfoBG").GetComponent<CardInfoBGPanel>();
            }
            return _cardInfoBG;
        }
    }
    #endregion

    #region 格子
    Transform[] _cropGrids;
    public Transform[] cropGrids
    {
        get
        {
            if (_cropGrids == null)
            {
                // Built once. Index i holds the child named "Grid" + i, so the array order is the
                // fill order the save logic depends on.
                _cropGrids = FindGrids(cropCardsDown);
            }
            return _cropGrids;
        }
    }
    Transform[] _functionGrids;
    public Transform[] functionGrids
    {
        get
        {
            if (_functionGrids == null)
            {
                _functionGrids = FindGrids(functionCardsDown);
            }
            return _functionGrids;
        }
    }
    Transform[] _livestockGrids;
    public Transform[] livestockGrids
    {
        get
        {
            if (_livestockGrids == null)
            {
                _livestockGrids = FindGrids(livestockCardsDown);
            }
            return _livestockGrids;
        }
    }
    /// <summary>
    /// 作物排的卡片位置，就是作物排的格子（cropCards[0]是第一张卡所在的格子）
    /// </summary>
    public Transform[] cropCards
    {
        get { return cropGrids; }
    }
    /// <summary>
    /// Same array as functionGrids. The livestock row has no matching alias.
    /// </summary>
    public Transform[] functionCards
    {
        get { return functionGrids; }
    }

    /// <summary>
    /// Always returns gridNum (20) entries. For example, grids[3] is the child "Grid3". A name that
    /// does not exist leaves null at that index, because Transform.Find returns null.
    /// </summary>
    Transform[] FindGrids(GameObject cardsDown)
    {
        Transform[] grids = new Transform[gridNum];
        for (int i = 0; i < gridNum; i++)
        {
            grids[i] = cardsDown.transform.Find("Grid" + i);
        }
        return grids;
    }

    /// <summary>
    /// 每排格子里的卡片：格子名→卡片信息（num是张数）
    /// </summary>
    public Dictionary<string, CardItemInfo> cropGridItem = new Dictionary<string, CardItemInfo>();
    /// <summary>
    /// The keys of each row's dictionary always form an unbroken run from Grid0. SaveItem and
    /// CardUsedOver depend on this and keep it that way.
    /// </summary>
    public Dictionary<string, CardItemInfo> functionGridItem = new Dictionary<string, CardItemInfo>();
    public Dictionary<string, CardItemInfo> livestockGridItem = new Dictionary<string, CardItemInfo>();
    #endregion

    #region 三排卡片的切换
    /// <summary>
    /// Compared by reference in the setter below.
    /// </summary>
    GameObject _nowShowCardTypeObj;
    /// <summary>
    /// 当前显示的一排卡片：只显示这一排，三个按钮里它的按钮亮起
    /// </summary>
    public GameObject nowShowCardTypeObj
    {
        get
        {
            return _nowShowCardTypeObj;
        }
        set
        {
            _nowShowCardTypeObj = value;
            // Exactly one row is active when value is one of the three rows. Any other object
            // hides all three rows and turns all three buttons off.
            cropCardsDown.SetActive(value == cropCardsDown);
            functionCardsDown.SetActive(value == functionCardsDown);
            livestockCardsDown.SetActive(value == livestockCardsDown);
            // The sprites come from ResManager.instance, so that singleton must exist before the
            // first assignment.
            cropButton.image.sprite = value == cropCardsDown ? ResManager.instance.cropButtonOn : ResManager.instance.cropButtonOff;
            functionButton.image.sprite = value == functionCardsDown ? ResManager.instance.functionButtonOn : ResManager.instance.functionButtonOff;
            livestockButton.image.sprite = value == livestockCardsDown ? ResManager.instance.livestockButtonOn : ResManager.instance.livestockButtonOff;
        }
    }
    void CropButtonOnClick()
    {
        // Clicking the row that is already shown still plays the sound and reapplies the same
        // visibility and sprites.
        AudioController.Play(Resources.Load<AudioClip>("AudioRes/Tool/button"), transform.position, false, DontDisScript.instance.otherVolume);
        nowShowCardTypeObj = cropCardsDown;
    }
    void FunctionButtonOnClick()
    {
        AudioController.Play(Resources.Load<AudioClip>("AudioRes/Tool/button"), transform.position, false, DontDisScript.instance.otherVolume);
        nowShowCardTypeObj = functionCardsDown;
    }
    void LivestockButtonOnClick()
    {
        AudioController.Play(Resources.Load<AudioClip>("AudioRes/Tool/button"), transform.position, false, DontDisScript.instance.otherVolume);
        nowShowCardTypeObj = livestockCardsDown;
    }
    #endregion

    #region 打开关闭
    /// <summary>
    /// 背包是否打开（打开时下方卡片栏升起，挡住农场的拖动）
    /// </summary>
    public bool isOpen;
    /// <summary>
    /// 正在打开或关闭时不为null，这时点击按钮不起作用
    /// </summary>
    public Coroutine cMinTime;
    /// <summary>
    /// 打开时下方卡片栏升起的高度
    /// </summary>
    const float openHeight = 300;

    public void OpenCloseButtonOnClick()
    {
        // The sound plays on every click, even when an animation already running makes the click
        // do nothing.
        AudioController.Play(Resources.Load<AudioClip>("AudioRes/Tool/openpack"), Vector3.zero, false, DontDisScript.instance.otherVolume);
        // While cMinTime is non-null a slide is still running, so this click neither reverses nor
        // restarts it.
        if (cMinTime == null)
        {
            cMinTime = StartCoroutine(IEOpenClose());
        }
    }
    /// <summary>
    /// 打开时下方卡片栏从-openHeight升到0，关闭时降回去；每帧走剩下距离的20%，差0.1以内时到位
    /// </summary>
    IEnumerator IEOpenClose()
    {
        // The flag flips before any movement, so while the bar slides isOpen and
        // UIController.isDragOnUI already report the target state.
        isOpen = !isOpen;
        UIController.isDragOnUI = isOpen;
        // Open is local position zero. Closed is openHeight (300) units below that.
        Vector3 targetPos = isOpen ? Vector3.zero : Vector3.down * openHeight;
        while (true)
        {
            // Yielding first means the first move happens on the next frame.
            yield return null;
            // Each frame moves 20% of the remaining distance, so the gap shrinks by 0.8 every
            // frame. From 300: 240, then 192, and so on. It drops below 0.1 after 36 frames, so
            // the duration depends on frame rate.
            downRepertoryBG.transform.localPosition = Vector3.Lerp(downRepertoryBG.transform.localPosition, targetPos, 0.2f);
            if (Vector3.Distance(downRepertoryBG.transform.localPosition, targetPos) < 0.1f)
            {
                // Snapping to the target removes the leftover fraction that Lerp alone would never
                // close.
                downRepertoryBG.transform.localPosition = targetPos;
                break;
            }
        }
        // Cleared only after the bar has settled, which lets the next click start a new slide.
        cMinTime = null;
    }

    /// <summary>
    /// isDown为true时卡片栏和开关按钮一起降到屏幕下方（编辑、移动物体时），为false时回到原来的位置
    /// </summary>
    public void ShowUpDown(bool isDown)
    {
        // No handle is kept for this coroutine, unlike IEOpenClose, so each call runs on its own.
        StartCoroutine(IEShowUpDown(isDown));
    }
    IEnumerator IEShowUpDown(bool isDown)
    {
        // The target is built from the stored start position, not the current one, so down always
        // ends 300 world units below it and up ends exactly on it. This uses world position, while
        // IEOpenClose moves the lower bar in local position.
        Vector3 targetPos = isDown ? upRepertoryBGInitPos + Vector3.down * openHeight : upRepertoryBGInitPos;
        // 开关按钮跟着卡片栏走
        Vector3 buttonOffset = downBGOpenCloseButton.transform.position - upRepertoryBG.transform.position;
        // The offset is captured once, so the button keeps the same spacing from the bar for the
        // whole move.
        while (true)
        {
            yield return null;
            upRepertoryBG.transform.position = Vector3.Lerp(upRepertoryBG.transform.position, targetPos, 0.2f);
            if (Vector3.Distance(upRepertoryBG.transform.position, targetPos) < 0.1f)
            {
                // The snap happens before the button is placed, so on the last frame the button
                // also lands at its exact final spot.
                upRepertoryBG.transform.position = targetPos;
            }
            downBGOpenCloseButton.transform.position = upRepertoryBG.transform.position + buttonOffset;
            // Exact equality is reached only through the snap assignment above, which ends the
            // loop.
            if (upRepertoryBG.transform.position == targetPos)
            {
                break;
            }
        }
    }
    #endregion

    #region 存取卡片
    /// <summary>
    /// 卡片种类决定它在哪一排，以及那一排的存档文件
    /// </summary>
    void GetRow(CardType cardType, out Transform[] grids, out Dictionary<string, CardItemInfo> gridItem, out string fileName)
    {
        // Crop and tree cards go to the crop row. Livestock-house, livestock and fodder cards go
        // to the livestock row. Every other kind, such as land, time, map-decoration and move
        // cards, falls to the function row.
        switch (cardType)
        {
            case CardType.cropCard:
            case CardType.treeCard:
                grids = cropGrids;
                gridItem = cropGridItem;
                fileName = "/CropGridDic";
                break;
            case CardType.livestockHouseCard:
            case CardType.livestockCard:
            case CardType.fodderCard:
                grids = livestockGrids;
                gridItem = livestockGridItem;
                fileName = "/LivestockGridDic";
                break;
            default:
                grids = functionGrids;
                gridItem = functionGridItem;
                fileName = "/FunctionGridDic";
                break;
        }
    }

    /// <summary>
    /// 存储卡片：num为正时加卡，为负时减卡。一种卡没有了就从背包里拿掉，后面的卡往前补位。
    /// 没有这种卡或张数不够时不变。
    /// </summary>
    public void SaveItem(int id, int num)
    {
        // id must be a key of itemDic. An unknown id makes the indexer below throw before anything
        // changes.
        Transform[] grids;
        Dictionary<string, CardItemInfo> gridItem;
        string fileName;
        GetRow(itemDic[id].cardType, out grids, out gridItem, out fileName);

        // The first pass looks for an existing stack of this id in the occupied part of the row.
        for (int i = 0; i < grids.Length; i++)
        {
            // 卡片从Grid0开始连续存放，第一个空格子后面不会再有卡片
            if (!gridItem.ContainsKey(grids[i].name))
            {
                break;
            }
            CardItemInfo info = gridItem[grids[i].name];
            if (info.itemId != id)
            {
                continue;
            }
            // Example: the stack holds 2 and num is -3, which gives -1. The call logs and returns,
            // and the stack, the view and the save all stay as they were.
            if (info.num + num < 0)
            {
                print("卡片不够");
                return;
            }
            info.num += num;
            // The card on screen shows the new count, including zero just before it is removed.
            CardItem cardItem = CardInGrid(grids[i]);
            cardItem.itemNum = info.num;
            // At zero, the card object is removed and every later stack moves up one grid.
            if (info.num == 0)
            {
                // 先移出格子，补位后的格子里只剩补上来的卡
                cardItem.transform.SetParent(transform);
                // Destroy only takes effect at the end of the frame. Reparenting first keeps the
                // dying card out of the grid, so CardInGrid's first child there is the card moved
                // in by CardUsedOver.
                Destroy(cardItem.gameObject);
                CardUsedOver(grids, gridItem, i);
            }
            // The whole row file is rewritten after every change, including a change of zero.
            SaveRow(gridItem, fileName);
            return;
        }

        // No stack of this id exists. A zero or negative num only logs. The row, the view and the
        // file stay untouched.
        if (num <= 0)
        {
            print("背包中没有该卡片 id:" + id);
            return;
        }
        // The second pass takes the first empty grid, which is the first grid after the occupied
        // run. When all 20 grids are occupied the loop ends with no change.
        for (int i = 0; i < grids.Length; i++)
        {
            if (!gridItem.ContainsKey(grids[i].name))
            {
                CardItemInfo catalogue = itemDic[id];
                // The new stack copies the catalogue entry's fields but takes num as its count, so
                // the catalogue's own num stays as it was.
                CardItemInfo info = new CardItemInfo(id, catalogue.name, catalogue.imagePath, num, catalogue.function, catalogue.cardType);
                gridItem.Add(grids[i].name, info);
                CreateCardItem(grids[i], info);
                SaveRow(gridItem, fileName);
                return;
            }
        }
    }

    /// <summary>
    /// 第idNum格的卡用完了：后面的卡依次往前挪一格，最后一张卡原来的格子空出来
    /// </summary>
    void CardUsedOver(Transform[] grids, Dictionary<string, CardItemInfo> gridItem, int idNum)
    {
        // Example: Grid0 to Grid3 hold cards and Grid1 empties. Grid2's card and entry move to
        // Grid1, Grid3's move to Grid2, and then the Grid3 key is removed. The bound check stops
        // at Grid19 when the row is full.
        while (idNum + 1 < grids.Length && gridItem.ContainsKey(grids[idNum + 1].name))
        {
            Transform card = CardInGrid(grids[idNum + 1]).transform;
            card.SetParent(grids[idNum]);
            card.localPosition = Vector3.zero;
            // The dictionary entry moves together with its card, so keys and views stay matched.
            gridItem[grids[idNum].name] = gridItem[grids[idNum + 1].name];
            idNum++;
        }
        gridItem.Remove(grids[idNum].name);
    }

    /// <summary>
    /// 格子里的卡片（那一排没有显示时也能找到）
    /// </summary>
    CardItem CardInGrid(Transform grid)
    {
        // includeInactive is true so the search also works while this row is hidden by
        // SetActive(false).
        return grid.GetComponentsInChildren<CardItem>(true)[0];
    }

    /// <summary>
    /// 在格子里生成一张卡片
    /// </summary>
    CardItem CreateCardItem(Transform grid, CardItemInfo info)
    {
        GameObject itemObj = Instantiate(Resources.Load<GameObject>("Prefabs/OtherUIItem/CardItem"));
        // The card object is named after the card's display name, not its grid or id.
        itemObj.name = info.name;
        itemObj.transform.SetParent(grid);
        itemObj.transform.localPosition = Vector3.zero;
        // SetParent keeps the world scale by default, so the local scale is reset to match the
        // grid.
        itemObj.transform.localScale = Vector3.one;
        CardItem cardItem = itemObj.GetComponent<CardItem>();
        cardItem.itemId = info.itemId;
        cardItem.itemNum = info.num;
        // imagePath points to a prefab, and the card uses that prefab's SpriteRenderer sprite.
        // Every catalogue path must load a prefab that has one.
        cardItem.image.sprite = Resources.Load<GameObject>(info.imagePath).GetComponent<SpriteRenderer>().sprite;
        return cardItem;
    }

    void SaveRow(Dictionary<string, CardItemInfo> gridItem, string fileName)
    {
        // The row dictionary goes through Serialization because JsonUtility cannot write a
        // Dictionary directly.
        string json = JsonUtility.ToJson(new Serialization<string, CardItemInfo>(gridItem));
        // fileName starts with "/" so it joins to the save folder, and dicType is added as the
        // ending.
        File.WriteAllText(DontDisScript.path + fileName + DontDisScript.dicType, json);
    }

    /// <summary>
    /// 读取背包：三排卡片按存档放回各自的格子
    /// </summary>
    public void ReadRepertoryDic()
    {
        // Each row reads its own file, so a missing file leaves only that row empty.
        ReadRow(cropGrids, cropGridItem, "/CropGridDic");
        ReadRow(functionGrids, functionGridItem, "/FunctionGridDic");
        ReadRow(livestockGrids, livestockGridItem, "/LivestockGridDic");
    }
    void ReadRow(Transform[] grids, Dictionary<string, CardItemInfo> gridItem, string fileName)
    {
        // 第一次游戏还没有存档
        if (!File.Exists(DontDisScript.path + fileName + DontDisScript.dicType))
        {
            return;
        }
        // Saved entries whose keys match none of this row's grid names are ignored by the loop
        // below.
        Dictionary<string, CardItemInfo> saved = JsonUtility.FromJson<Serialization<string, CardItemInfo>>(File.ReadAllText(DontDisScript.path + fileName + DontDisScript.dicType)).ToDictionary();
        for (int i = 0; i < grids.Length; i++)
        {
            if (saved.ContainsKey(grids[i].name))
            {
                // Add throws on an existing key, so each row's dictionary must be empty when it is
                // read.
                gridItem.Add(grids[i].name, saved[grids[i].name]);
                CreateCardItem(grids[i], saved[grids[i].name]);
            }
        }
    }
    #endregion
}
