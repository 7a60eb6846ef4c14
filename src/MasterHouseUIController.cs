/*
 * Drives the master-room screen: a pack with four category pages of slots, the screen buttons
 * around it, and the exit back to scene 1. Each category owns a slot array, a dictionary from slot
 * id to item info, a save file under DontDisScript.path and a scroll content rect. Assigning
 * nowShowCardTypeObj, or SaveItem's switch, points the shared grids, gridItem, nowFilePath and
 * nowContentRect fields at one category. ReadInfo, SaveItem, CardUsedOver, CreateNewItem and
 * ChangeContentSize all work through those fields, so ReadInfo must run before SaveItem for the
 * dictionaries and slot flags to match the save files. UI children are found lazily by name and
 * cached, and the slide, scale and exit effects run as per-frame coroutines.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.IO;

/// <summary>
/// 主人房界面UI控制器
/// </summary>
public class MasterHouseUIController : MonoBehaviour
{
    /// <summary>
    /// Set in Awake so other scripts can reach the active controller; if several exist, the last
    /// one to wake wins.
    /// </summary>
    public static MasterHouseUIController instance;

    /// <summary>
    /// Slot arrays for the furniture, appliance, decoration and other pages. Items are kept packed
    /// at the front: SaveItem fills the first free slot and CardUsedOver closes gaps, so the first
    /// slot with haveItem false marks the end of the stored items.
    /// </summary>
    public MGrid[] fMGrids;
    public MGrid[] aMGrids;
    public MGrid[] dMGrids;
    public MGrid[] oMGrids;

    private GameObject _SharePanel;
    private Button _ShareButton;
    private Button _ShareXButton;
    private Button _ClearButton;
    private Transform _ScreenButtons;
    private Button _ReturnButton;
    private Transform _AllSV;
    private Button _FButton;
    private Image _FButtonImage;
    private GameObject _FSpot;
    private Button _AButton;
    private Image _AButtonImage;
    private GameObject _ASpot;
    private Button _DButton;
    private Image _DButtonImage;
    private GameObject _DSpot;
    private Button _OButton;
    private Image _OButtonImage;
    private GameObject _OSpot;
    private Button _PackButton;
    private GameObject _FurnitureSV;//家具ScrollView
    private GameObject _ApplianceSV;//家电ScrollView
    private GameObject _DecorationSV;//装饰ScrollView
    private GameObject _OthersSV;//其他ScrollView
    private RectTransform _FContentRect;
    private RectTransform _AContentRect;
    private RectTransform _DContentRect;
    private RectTransform _OContentRect;
    private Transform _HouseStorePanel;
    private GameObject _LoadingPanel;
    private GameObject _HouseLeadPanel;
    public static bool isDragOnUI;
    private Button _StoreButton;

    private void Awake()
    {
        instance = this;
    }


    /// <summary>
    /// True while the pack is shown. IEPackMove flips it at the very start of each slide, so it
    /// already holds the new state while the slide is still moving.
    /// </summary>
    public bool isOpen = true;//检测背包是否为打开的
    /// <summary>
    /// Per-category stores keyed by the slot's mGridIdNum, not by item id. ReadInfo replaces each
    /// with the deserialized save. While a category is current, gridItem holds the same dictionary
    /// reference, so SaveItem's edits land here directly.
    /// </summary>
    public Dictionary<int, MGridItemInfo> fMGridItem = new Dictionary<int, MGridItemInfo>();//所有的家具Item
    public Dictionary<int, MGridItemInfo> aMGridItem = new Dictionary<int, MGridItemInfo>();//所有的家电Item
    public Dictionary<int, MGridItemInfo> dMGridItem = new Dictionary<int, MGridItemInfo>();//所有的装饰Item
    public Dictionary<int, MGridItemInfo> oMGridItem = new Dictionary<int, MGridItemInfo>();//所有的其他Item
    /// <summary>
    /// Catalog keyed by item id. SaveItem reads an item's category and its template info from here,
    /// so an id must be registered before it can be stored. Being static, it outlives scene loads.
    /// </summary>
    public  static Dictionary<int, MGridItemInfo> mGriditemDic = new Dictionary<int, MGridItemInfo>();//以ItemId为Key的所有Item字典集



    /// <summary>
    /// Each property below finds its child by a fixed hierarchy name on first use and caches it. A
    /// missing name makes Find return null, and the .gameObject or GetComponent call after it then
    /// throws. Unity's == null is also true for destroyed objects, so the lookup runs again after a
    /// cached object is destroyed.
    /// </summary>
    public GameObject SharePanel
    {
        get
        {
            if (this._SharePanel == null)
            {
                this._SharePanel = transform.Find("SharePanel").gameObject;
            }
            return _SharePanel;
        }
    }
    public Button ShareButton
    {
        get
        {
            if (this._ShareButton == null)
            {
                this._ShareButton = SharePanel.transform.Find("ShareButton").GetComponent<Button>();
            }
            return _ShareButton;
        }
    }
    public Button ShareXButton
    {
        get
        {
            if (this._ShareXButton == null)
            {
                this._ShareXButton = SharePanel.transform.Find("ShareXButton").GetComponent<Button>();
            }
            return _ShareXButton;
        }
    }
    public Button ClearButton
    {
        get
        {
            if (this._ClearButton == null)
            {
                this._ClearButton = transform.Find("ClearButton").GetComponent<Button>();
            }
            return _ClearButton;
        }
    }
    public Transform ScreenButtons
    {
        get
        {
            if (this._ScreenButtons == null)
            {
                this._ScreenButtons = transform.Find("ScreenButtons");
            }
            return _ScreenButtons;
        }
    }
    public Button ReturnButton
    {
        get
        {
            if (this._ReturnButton == null)
            {
                this._ReturnButton = ScreenButtons.Find("ReturnButton").GetComponent<Button>();
            }
            return _ReturnButton;
        }
    }
    public Transform AllSV
    {
        get
        {
            if (this._AllSV == null)
            {
                this._AllSV = transform.Find("AllSV");
            }
            return _AllSV;
        }
    }
    public Button FButton
    {
        get
        {
            if (this._FButton == null)
            {
                this._FButton = AllSV.Find("FButton").GetComponent<Button>();
            }
            return _FButton;
        }
    }
    public Image FButtonImage
    {
        get
        {
            if (this._FButtonImage == null)
            {
                this._FButtonImage = FButton.GetComponent<Image>();
            }
            return _FButtonImage;
        }
    }
    public GameObject FSpot
    {
        get
        {
            if (this._FSpot == null)
            {
                this._FSpot = FButton.transform.Find("FSpot").gameObject;
            }
            return _FSpot;
        }
    }
    public Button AButton
    {
        get
        {
            if (this._AButton == null)
            {
                this._AButton = AllSV.Find("AButton").GetComponent<Button>();
            }
            return _AButton;
        }
    }
    public Image AButtonImage
    {
        get
        {
            if (this._AButtonImage == null)
            {
                this._AButtonImage = AButton.GetComponent<Image>();
            }
            return _AButtonImage;
        }
    }
    public GameObject ASpot
    {
        get
        {
            if (this._ASpot == null)
            {
                this._ASpot = AButton.transform.Find("ASpot").gameObject;
            }
            return _ASpot;
        }
    }
    public Button DButton
    {
        get
        {
            if (this._DButton == null)
            {
                this._DButton = AllSV.Find("DButton").GetComponent<Button>();
            }
            return _DButton;
        }
    }
    public Image DButtonImage
    {
        get
        {
            if (this._DButtonImage == null)
            {
                this._DButtonImage = DButton.GetComponent<Image>();
            }
            return _DButtonImage;
        }
    }
    public GameObject DSpot
    {
        get
        {
            if (this._DSpot == null)
            {
                this._DSpot = DButton.transform.Find("DSpot").gameObject;
            }
            return _DSpot;
        }
    }
    public Button OButton
    {
        get
        {
            if (this._OButton == null)
            {
                this._OButton = AllSV.Find("OButton").GetComponent<Button>();
            }
            return _OButton;
        }
    }
    public Image OButtonImage
    {
        get
        {
            if (this._OButtonImage == null)
            {
                this._OButtonImage = OButton.GetComponent<Image>();
            }
            return _OButtonImage;
        }
    }
    public GameObject OSpot
    {
        get
        {
            if (this._OSpot == null)
            {
                this._OSpot = OButton.transform.Find("OSpot").gameObject;
            }
            return _OSpot;
        }
    }
    public Button PackButton
    {
        get
        {
            if (this._PackButton == null)
            {
                this._PackButton = transform.Find("PackButton").GetComponent<Button>();
            }
            return _PackButton;
        }
    }
    public GameObject FurnitureSV
    {
        get
        {
            if (this._FurnitureSV == null)
            {
                this._FurnitureSV = AllSV.Find("FurnitureSV").gameObject;
            }
            return _FurnitureSV;
        }
    }
    public GameObject ApplianceSV
    {
        get
        {
            if (this._ApplianceSV == null)
            {
                this._ApplianceSV = AllSV.Find("ApplianceSV").gameObject;
            }
            return _ApplianceSV;
        }
    }
    public GameObject DecorationSV
    {
        get
        {
            if (this._DecorationSV == null)
            {
                this._DecorationSV = AllSV.Find("DecorationSV").gameObject;
            }
            return _DecorationSV;
        }
    }
    public GameObject OthersSV
    {
        get
        {
            if (this._OthersSV == null)
            {
                this._OthersSV = AllSV.Find("OthersSV").gameObject;
            }
            return _OthersSV;
        }
    }

    public RectTransform FContentRect
    {
        get
        {
            if (this._FContentRect == null)
            {
                // Goes through Viewport to the content object, so each scroll view must keep this
                // exact child path; the other three pages follow the same layout.
                this._FContentRect = FurnitureSV.transform.Find("Viewport").Find("FContent").GetComponent<RectTransform>();
            }
            return _FContentRect;
        }
    }
    public RectTransform AContentRect
    {
        get
        {
            if (this._AContentRect == null)
            {
                this._AContentRect = ApplianceSV.transform.Find("Viewport").Find("AContent").GetComponent<RectTransform>();
            }
            return _AContentRect;
        }
    }
    public RectTransform DContentRect
    {
        get
        {
            if (this._DContentRect == null)
            {
                this._DContentRect = DecorationSV.transform.Find("Viewport").Find("DContent").GetComponent<RectTransform>();
            }
            return _DContentRect;
        }
    }
    public RectTransform OContentRect
    {
        get
        {
            if (this._OContentRect == null)
            {
                this._OContentRect = OthersSV.transform.Find("Viewport").Find("OContent").GetComponent<RectTransform>();
            }
            return _OContentRect;
        }
    }

    public Transform HouseStorePanel
    {
        get
        {
            if (this._HouseStorePanel == null)
            {
                this._HouseStorePanel = transform.Find("HouseStorePanel");
            }
            return _HouseStorePanel;
        }
    }
    public GameObject LoadingPanel
    {
        get
        {
            if (this._LoadingPanel == null)
            {
                this._LoadingPanel = transform.Find("LoadingPanel").gameObject;
            }
            return _LoadingPanel;
        }
    }
    public GameObject HouseLeadPanel
    {
        get
        {
            if (this._HouseLeadPanel == null)
            {
                this._HouseLeadPanel = transform.Find("HouseLeadPanel").gameObject;
            }
            return _HouseLeadPanel;
        }
    }
    



    private void Start()
    {
        // Each button gets its listener once here; the getters resolve the children on this first
        // access.
        ShareButton.onClick.AddListener(ShareButtonOnClick);
        ShareXButton.onClick.AddListener(ShareXButtonOnClick);
        ClearButton.onClick.AddListener(ClearButtonOnClick);
        ReturnButton.onClick.AddListener(ReturnButtonOnClick);
        FButton.onClick.AddListener(FButtonOnClick);
        AButton.onClick.AddListener(AButtonOnClick);
        DButton.onClick.AddListener(DButtonOnClick);
        OButton.onClick.AddListener(OButtonOnClick);
        PackButton.onClick.AddListener(PackButtonOnClick);
        StoreButton.onClick.AddListener(StoreButtonOnClick);

        if (DontDisScript.isLiuHaiDevice)
        {
            // The offset scales with screen height, with 2436 pixels giving 0.3 world units; a
            // 1218-pixel-high screen gives 0.15.
            float sizeNum = 0.3f * Screen.height / 2436;
            print("主人房sizeNum" + sizeNum);
            AdaptationPhone(sizeNum);
        }
    }

    /// <summary>
    /// 适配刘海屏
    /// </summary>
    /// <param name="sizeNum">真机测试得到的数值</param>
    void AdaptationPhone(float sizeNum)
    {
        // Applied once from Start. The later slides compute their targets from current positions,
        // so they keep this offset.
        AllSV.transform.position += Vector3.up * sizeNum;
        PackButton.transform.position += Vector3.up * sizeNum;
        ScreenButtons.transform.position += Vector3.down * sizeNum;
        ClearButton.transform.position += Vector3.down * sizeNum;
    }


    //点击按钮，有上下移动效果
    public void InEdit(bool isDown)
    {
        if (isDown)
        {
            StartCoroutine("IEButUD", true);
        }
        else
        {
            StartCoroutine("IEButUD", false);
        }
    }
    /// <summary>
    /// Moves ClearButton and ScreenButtons 3 units one way and AllSV and PackButton 3 units the
    /// other. Targets are taken from the current positions, so each call moves relative to where
    /// things are rather than to fixed spots.
    /// </summary>
    IEnumerator IEButUD(bool isDown)
    {
        Vector3 targetPos1, targetPos2, targetPos3, targetPos4;
        // Each frame closes 20% of the remaining gap, so ClearButton's 3-unit gap shrinks as
        // 3×0.8^n. It drops under 0.1 after 16 frames (3×0.8^15≈0.106, 3×0.8^16≈0.084), and then
        // all four snap to their targets. Only ClearButton is checked, which works because all
        // four start 3 units away.
        if (isDown)//向下缩进，开始编辑状态
        {
            targetPos1 = ClearButton.transform.position + Vector3.down * 3;
            targetPos2 = ScreenButtons.transform.position + Vector3.down * 3;
            targetPos3 = AllSV.transform.position + Vector3.up * 3;
            targetPos4 = PackButton.transform.position + Vector3.up * 3;
            while (true)
            {
                yield return null;
                ClearButton.transform.position = Vector3.Lerp(ClearButton.transform.position, targetPos1, 0.2f);
                ScreenButtons.transform.position = Vector3.Lerp(ScreenButtons.transform.position, targetPos2, 0.2f);
                AllSV.transform.position = Vector3.Lerp(AllSV.transform.position, targetPos3, 0.2f);
                PackButton.transform.position = Vector3.Lerp(PackButton.transform.position, targetPos4, 0.2f);
                if (Vector3.Distance(ClearButton.transform.position, targetPos1) < 0.1f)
                {
                    ClearButton.transform.position = targetPos1;
                    ScreenButtons.transform.position = targetPos2;
                    AllSV.transform.position = targetPos3;
                    PackButton.transform.position = targetPos4;
                    break;
                }
            }
        }
        else
        {
            targetPos1 = ClearButton.transform.position + Vector3.up * 3;
            targetPos2 = ScreenButtons.transform.position + Vector3.up * 3;
            targetPos3 = AllSV.transform.position + Vector3.down * 3;
            targetPos4 = PackButton.transform.position + Vector3.down * 3;
            // This direction accelerates instead: speed grows by deltaTime each frame and is added
            // to the position, so after n frames the move is deltaTime×n(n+1)/2. At 60 fps that
            // passes 3 units on frame 19, and the snap below undoes the overshoot of the last
            // frame.
            float speed = 0;
            while (true)
            {
                yield return null;
                speed += Time.deltaTime;

                ClearButton.transform.position += Vector3.up * speed;
                ScreenButtons.transform.position += Vector3.up * speed;
                AllSV.transform.position += Vector3.down * speed;
                PackButton.transform.position += Vector3.down * speed;
                if (ClearButton.transform.position.y > targetPos1.y)
                {
                    ClearButton.transform.position = targetPos1;
                    ScreenButtons.transform.position = targetPos2;
                    AllSV.transform.position = targetPos3;
                    PackButton.transform.position = targetPos4;
                    break;
                }
            }
        }
    }



    #region 商店取消按钮

    public Button StoreButton
    {
        get
        {
            if (this._StoreButton == null)
            {
                this._StoreButton = ScreenButtons.Find("StoreButton").GetComponent<Button>();
            }
            return _StoreButton;
        }
    }

    /// <summary>
    /// Plays the sound, opens the store panel, hands it the current coin and leaf counts from
    /// MasterHouseController, and shows its background with a random sprite.
    /// </summary>
    private void StoreButtonOnClick()
    {
        AudioController.Play(Resources.Load<AudioClip>("AudioRes/BG/mao"), transform.position, false, DontDisScript.instance.otherVolume);//打开商店

        HouseStorePanel.gameObject.SetActive(true);
        HouseStorePanelS.instance.CoinNum = MasterHouseController.insrance.onlyNumId.coinNum;
        HouseStorePanelS.instance.LeafNum = MasterHouseController.insrance.onlyNumId.leafNum;

        HouseStorePanelS.instance.ShowModeBG.gameObject.SetActive(true);
        // Random.Range with ints excludes the upper bound, so the sprite name is 1 to 8.
        HouseStorePanelS.instance.ShowModeBG.sprite = Resources.Load<Sprite>("UIRes/materhouse/HouseBG/" + Random.Range(1, 9));

        TianTiController.instance.ZrfSdEnter();
    }

    #endregion


    #region 家具图标填删换位置集合
    /// <summary>
    /// Holds the running pack slide. PackButtonOnClick ignores clicks while it is non-null, and
    /// IEPackMove clears it when the slide ends.
    /// </summary>
    Coroutine cMove;



    /// <summary>
    /// Setting this switches the whole working context: grids, gridItem, nowFilePath and
    /// nowContentRect are pointed at the matching category, and any object other than the first
    /// three pages selects Others. Only the pages' active states depend on the previous value. The
    /// first assignment just activates the page, a different page deactivates the old one, and
    /// setting the same page again changes nothing visible.
    /// </summary>
    public GameObject nowShowCardTypeObj//当前显示的卡牌页面
    {
        get
        {
            return _nowShowCardTypeObj;
        }
        set
        {
            if (value == FurnitureSV)
            {
                grids = fMGrids;
                gridItem = fMGridItem;
                // The file name is the category prefix plus DontDisScript.dicType, later appended
                // to DontDisScript.path, so the four categories keep separate files.
                nowFilePath = "/FMGridDic" + DontDisScript.dicType;
                nowContentRect = FContentRect;

            }
            else if (value == ApplianceSV)
            {
                grids = aMGrids;
                gridItem = aMGridItem;
                nowFilePath = "/AMGridDic" + DontDisScript.dicType;
                nowContentRect = AContentRect;
            }
            else if (value == DecorationSV)
            {
                grids = dMGrids;
                gridItem = dMGridItem;
                nowFilePath = "/DMGridDic" + DontDisScript.dicType;
                nowContentRect = DContentRect;
            }
            else
            {
                grids = oMGrids;
                gridItem = oMGridItem;
                nowFilePath = "/OMGridDic" + DontDisScript.dicType;
                nowContentRect = OContentRect;
            }

            if (_nowShowCardTypeObj == null)
            {
                value.SetActive(true);
                _nowShowCardTypeObj = value;
            }
            else if (_nowShowCardTypeObj != value)
            {
                _nowShowCardTypeObj.SetActive(false);

                value.SetActive(true);

                _nowShowCardTypeObj = value;
            }
        }
    }
    /// <summary>
    /// Null until the first assignment; the setter uses that to tell the first activation apart.
    /// </summary>
    private GameObject _nowShowCardTypeObj;
    /// <summary>
    /// Working context shared by ReadInfo, SaveItem, CardUsedOver, CreateNewItem and
    /// ChangeContentSize. It describes whichever category was selected most recently.
    /// </summary>
    public MGrid[] grids;
    public string nowFilePath;
    public Dictionary<int, MGridItemInfo> gridItem;
    public RectTransform nowContentRect;
    /// <summary>
    /// Holds the running button-scale effect and returns to null 0.1 s after the effect finishes,
    /// so it stays non-null for the whole effect.
    /// </summary>
    public Coroutine csCortinue;

    /// <summary>
    /// 读取背包信息
    /// </summary>
    public void ReadInfo()
    {
        StartCoroutine(IEDelayThreeS());
    }

    /// <summary>
    /// Loads the pages in the order Others, Decoration, Appliance, Furniture, one frame apart, so
    /// Furniture is left showing and current at the end. Each step reads a whole save file. The
    /// file must exist, since File.ReadAllText throws when it doesn't, and empty text means that
    /// category has nothing saved.
    /// </summary>
    IEnumerator IEDelayThreeS()
    {

        nowShowCardTypeObj = OthersSV;
        nowContentRect = OContentRect;
        yield return null;
        string otherGridInfo = File.ReadAllText(DontDisScript.path + nowFilePath);
        if (otherGridInfo != "")//检测是否有存档
        {
            // The deserialized dictionary replaces gridItem, which then no longer refers to
            // oMGridItem; the assignment after the loop stores it back.
            gridItem = JsonUtility.FromJson<Serialization<int, MGridItemInfo>>(otherGridInfo).ToDictionary();//反序列化
            // Rebuilds a view for every slot whose id is a key. The scan stops once i exceeds the
            // entry count, which also sizes the content: with 3 saved entries it checks slots 0 to
            // 4, and at i = 4 it calls ChangeContentSize and breaks. With fewer than count+2
            // slots, the loop ends without calling it.
            for (int i = 0; i < grids.Length; i++)
            {
                if (gridItem.ContainsKey(grids[i].mGridIdNum))//检测集合里有无该数据
                {
                    CreateNewItem(gridItem[grids[i].mGridIdNum], i);//在背包里创建已存放的物品
                    grids[i].haveItem = true;
                }
                if (i > gridItem.Count)
                {
                    ChangeContentSize();
                    break;
                }
            }
            oMGridItem = gridItem;
        }

        nowShowCardTypeObj = DecorationSV;
        nowContentRect = DContentRect;
        yield return null;
        string decoGridInfo = File.ReadAllText(DontDisScript.path + nowFilePath);
        if (decoGridInfo != "")//检测是否有存档
        {
            // Same rebuild as for Others, against the decoration slots and file.
            gridItem = JsonUtility.FromJson<Serialization<int, MGridItemInfo>>(decoGridInfo).ToDictionary();//反序列化
            for (int i = 0; i < grids.Length; i++)
            {
                if (gridItem.ContainsKey(grids[i].mGridIdNum))//检测集合里有无该数据
                {
                    CreateNewItem(gridItem[grids[i].mGridIdNum], i);//在背包里创建已存放的物品
                    grids[i].haveItem = true;
                }
                if (i > gridItem.Count)
                {
                    ChangeContentSize();
                    break;
                }
            }
            dMGridItem = gridItem;
        }

        nowShowCardTypeObj = ApplianceSV;
        nowContentRect = AContentRect;
        yield return null;
        string appClinceGridInfo = File.ReadAllText(DontDisScript.path + nowFilePath);
        if (appClinceGridInfo != "")//检测是否有存档
        {
            // Same rebuild, against the appliance slots and file.
            gridItem = JsonUtility.FromJson<Serialization<int, MGridItemInfo>>(appClinceGridInfo).ToDictionary();//反序列化
            for (int i = 0; i < grids.Length; i++)
            {
                if (gridItem.ContainsKey(grids[i].mGridIdNum))//检测集合里有无该数据
                {
                    CreateNewItem(gridItem[grids[i].mGridIdNum], i);//在背包里创建已存放的物品
                    grids[i].haveItem = true;
                }
                if (i > gridItem.Count)
                {
                    ChangeContentSize();
                    break;
                }
            }
            aMGridItem = gridItem;
        }

        nowShowCardTypeObj = FurnitureSV;
        nowContentRect = FContentRect;
        yield return null;
        string furnitureGridInfo = File.ReadAllText(DontDisScript.path + nowFilePath);
        if (furnitureGridInfo != "")//检测是否有存档
        {
            // Same rebuild, against the furniture slots and file.
            gridItem = JsonUtility.FromJson<Serialization<int, MGridItemInfo>>(furnitureGridInfo).ToDictionary();//反序列化
            for (int i = 0; i < grids.Length; i++)
            {
                if (gridItem.ContainsKey(grids[i].mGridIdNum))//检测集合里有无该数据
                {
                    CreateNewItem(gridItem[grids[i].mGridIdNum], i);//在背包里创建已存放的物品
                    grids[i].haveItem = true;
                }
                if (i > gridItem.Count)
                {
                    ChangeContentSize();
                    break;
                }
            }
            // Furniture stays current when loading ends, so later work through gridItem goes to
            // fMGridItem until another page is chosen.
            fMGridItem = gridItem;
        }
    }

    /// <summary>
    /// 存储物品
    /// </summary>
    /// <param name="itemId">某物品的唯一ID</param>
    /// <param name="num">物品数量</param>
    public void SaveItem(int itemId, int num)
    {
        // The catalog entry decides the category. An id missing from mGriditemDic throws
        // KeyNotFoundException here. The switch retargets the working fields without changing
        // which page is visible.
        MGridType nowType = mGriditemDic[itemId].mGridType;
        switch (nowType)
        {
            case MGridType.FType:
                grids = fMGrids;
                gridItem = fMGridItem;
                nowFilePath = "/FMGridDic" + DontDisScript.dicType;
                nowContentRect = FContentRect;
                break;
            case MGridType.AType:
                grids = aMGrids;
                gridItem = aMGridItem;
                nowFilePath = "/AMGridDic" + DontDisScript.dicType;
                nowContentRect = AContentRect;
                break;
            case MGridType.DType:
                grids = dMGrids;
                gridItem = dMGridItem;
                nowFilePath = "/DMGridDic" + DontDisScript.dicType;
                nowContentRect = DContentRect;
                break;
            case MGridType.OType:
                grids = oMGrids;
                gridItem = oMGridItem;
                nowFilePath = "/OMGridDic" + DontDisScript.dicType;
                nowContentRect = OContentRect;
                break;
        }

        // First pass: walks the packed slots up to the first empty one, looking for a view with
        // this item id. If one is found, num is added to its count, and a negative num takes items
        // away.
        for (int i = 0; i < grids.Length; i++)
        {
            if (grids[i].haveItem == false)
            {
                break;
            }

            // Passing true also finds a view on an inactive object.
            MGridItem mGridItem = grids[i].GetComponentInChildren<MGridItem>(true);
            if (itemId == mGridItem.id)
            {
                // A count that lands exactly on zero removes the item, e.g. 2 held and num −2. Its
                // entry and view go, the content is resized and the category file is rewritten.
                // When the slot index differs from gridItem.Count, CardUsedOver also shifts the
                // later items forward.
                if (mGridItem.itemNum + num == 0)
                {
                    if (i == gridItem.Count)//如果是最后一个物品
                    {
                        print("移除最后面的物品");
                        grids[i].haveItem = false;
                        gridItem.Remove(grids[i].mGridIdNum);
                        Destroy(mGridItem.gameObject);
                    }
                    else//如果不是最后一个物品
                    {
                        print("中间物品");
                        gridItem.Remove(grids[i].mGridIdNum);
                        Destroy(mGridItem.gameObject);
                        // The Remove above drops this slot's entry first. CardUsedOver then
                        // refills it with the next slot's entry and removes the key of the slot
                        // left empty at the end.
                        CardUsedOver(i);
                    }
                    ChangeContentSize();

                    string allGridInfo = JsonUtility.ToJson(new Serialization<int, MGridItemInfo>(gridItem));
                    File.WriteAllText(DontDisScript.path + nowFilePath, allGridInfo);
                    return;
                }

                // A take larger than the stock changes nothing: e.g. 3 held and num −5 prints a
                // message and returns without saving.
                if (mGridItem.itemNum + num < 0)
                {
                    print("物品不够");
                    return;
                }

                // Otherwise the view's count and the stored entry's num are both updated. The
                // whole category dictionary is then serialized and the file overwritten.
                mGridItem.itemNum += num;
                gridItem[grids[i].mGridIdNum].num = mGridItem.itemNum;
                string itemInfo = JsonUtility.ToJson(new Serialization<int, MGridItemInfo>(gridItem));
                File.WriteAllText(DontDisScript.path + nowFilePath, itemInfo);
                return;
            }
        }

        // Second pass, reached only when no view has this id. A negative num has nothing to take
        // from and returns on the first iteration. Otherwise the item goes into the first empty
        // slot, and a num of 0 stores an entry with count 0. When every slot is full, nothing is
        // created or saved.
        for (int i = 0; i < grids.Length; i++)
        {
            if (num < 0)
            {
                print("背包中没有该物品  itemId:" + itemId);
                return;
            }
            if (grids[i].haveItem == false)
            {
                
                MGridItemInfo mGridItemInfo = mGriditemDic[itemId];
                GameObject itemObj = CreateNewItem(mGridItemInfo, i);
                // CreateNewItem writes the catalog entry's num into the label, so the label is set
                // to num straight after.
                itemObj.GetComponentInChildren<Text>(true).text = num.ToString();
                grids[i].haveItem = true;

                //缓存数据
                gridItem.Add(grids[i].mGridIdNum, mGridItemInfo);
                gridItem[grids[i].mGridIdNum].num = num;
                ChangeContentSize();//更改Content长度

                //字典序列化   转JSON   数据存储起来
                string allGridInfo = JsonUtility.ToJson(new Serialization<int, MGridItemInfo>(gridItem));
                File.WriteAllText(DontDisScript.path + nowFilePath, allGridInfo);
                return;
            }
        }
    }
    /// <summary>
    /// 卡牌使用完了之后的补位
    /// </summary>
    void CardUsedOver(int idNum)
    {
        while (true)
        {
            // The pre-increment advances idNum before the check. The loop therefore ends at the
            // first empty slot or at grids.Length, and idNum−1 is the last occupied slot, which
            // gets cleared after the loop.
            if (++idNum < grids.Length && grids[idNum].haveItem)
            {
                Transform tran = grids[idNum].GetComponentInChildren<MGridItem>(true).transform;
                tran.SetParent(grids[idNum - 1].transform);
                tran.localPosition = Vector3.zero;
                MGridItemInfo mGridItemInfo = gridItem[grids[idNum].mGridIdNum];
                // Copies the entry to the previous slot's key; the duplicate left under the last
                // key is removed after the loop.
                gridItem[grids[idNum - 1].mGridIdNum] = mGridItemInfo;
            }
            else
            {
                break;
            }
        }
        grids[idNum - 1].haveItem = false;
        gridItem.Remove(grids[idNum - 1].mGridIdNum);
    }

    /// <summary>
    /// 在背包里创建物品 
    /// </summary>
    public GameObject CreateNewItem(MGridItemInfo mGridItemInfo, int gridIdNum)
    {
        // Instantiates the card prefab on each call and fills sprite, name, count label and id
        // from the info. It parents the card into a slot of the current grids array, so the
        // working context must already point at the right category.
        GameObject itemObj = Instantiate(Resources.Load<GameObject>("Prefabs/MasterHousePre/UIPre/MGridItem"));//拿到预设体
        itemObj.GetComponent<Image>().sprite = Resources.Load<Sprite>(mGridItemInfo.imagePath);//加载图片
        itemObj.name = mGridItemInfo.name; //名字
        itemObj.GetComponentInChildren<Text>().text = mGridItemInfo.num.ToString();//数量数字
        itemObj.GetComponent<MGridItem>().id = mGridItemInfo.itemId;//卡牌ID

        // SetParent keeps the world position by default, so local position and scale are reset to
        // center the card at full size in its slot.
        itemObj.transform.SetParent(grids[gridIdNum].transform);//将卡牌摆放到格子里
        itemObj.transform.localPosition = Vector3.zero;
        itemObj.transform.localScale = Vector3.one;//设定卡牌大小

        return itemObj;
    }


    #region ButtonScale变化
    /// <summary>
    /// 判断按钮按下的效果
    /// </summary>
    public void ButtonChangeScale(Transform targetTranform)
    {
        csCortinue = StartCoroutine("IEButtonCS", targetTranform);
    }
    /// <summary>
    /// Grows the target by 2 per second while turning it 2 degrees per frame until its x scale
    /// passes 1.3, then shrinks and turns it back until the scale is under 1. From scale 1 at 60
    /// fps, each half takes about 10 frames and about 20 degrees.
    /// </summary>
    IEnumerator IEButtonCS(Transform targetTranform)
    {
        while (true)
        {
            yield return null;
            targetTranform.localScale += Vector3.one * Time.deltaTime * 2f;//放大变化
            targetTranform.Rotate(Vector3.forward, 2f);
            if(targetTranform.localScale.x > 1.3f)
            {
                break;
            }
        }
        while (true)
        {
            yield return null;
            targetTranform.localScale -= Vector3.one * Time.deltaTime * 2f;//缩小变化
            targetTranform.Rotate(Vector3.forward, -2f);
            if (targetTranform.localScale.x < 1f)
            {
                break;
            }
        }
        // Frame-based steps don't cancel exactly, so scale and rotation are forced back; setting
        // right to Vector3.right clears the turn about z.
        targetTranform.localScale = Vector3.one;
        targetTranform.right = Vector3.right;
        // csCortinue stays set for this extra 0.1 s.
        yield return new WaitForSeconds(0.1f);
        csCortinue = null;
    }

    #endregion



    /// <summary>
    /// Sizes the current page's content from the current dictionary count. Under 5 entries it stays
    /// 580 wide. From 5 up it is 120 per entry plus 20 for each of the count+1 gaps: 5 entries give
    /// 600+120 = 720, and 8 give 960+180 = 1140. The formula would give 580 at 4 entries, so the
    /// width has no jump. Height stays 200.
    /// </summary>
    public void ChangeContentSize()
    {
        if (gridItem.Count < 5)
        {
            nowContentRect.sizeDelta = new Vector2(580, 200);
        }
        else
        {
            nowContentRect.sizeDelta = new Vector2(120 * gridItem.Count + 20 * (gridItem.Count + 1), 200);
        }
    }


    #endregion

    #region 屏幕以及按钮UI控制

    /// <summary>
    /// 分享按钮
    /// </summary>
    public void ShareButtonOnClick()
    {
        // Only plays the click and shows a hint.
        AudioController.Play(Resources.Load<AudioClip>("AudioRes/Tool/button"), transform.position, false, DontDisScript.instance.otherVolume);
        HintsParent.instance.ShowHintText1("功能待开放！");
    }
    /// <summary>
    /// x按钮
    /// </summary>
    public void ShareXButtonOnClick()
    {

        AudioController.Play(Resources.Load<AudioClip>("AudioRes/Tool/button"), transform.position, false, DontDisScript.instance.otherVolume);
        // Returns to portrait and restores the four screen elements that ClearButtonOnClick hid,
        // then closes the share panel.
        Screen.orientation = ScreenOrientation.Portrait;
        ScreenButtons.gameObject.SetActive(true);
        AllSV.gameObject.SetActive(true);
        PackButton.gameObject.SetActive(true);
        ClearButton.gameObject.SetActive(true);
        SharePanel.SetActive(false);
    }


    /// <summary>
    /// 清空UI  进入该模式下
    /// </summary>
    public void ClearButtonOnClick()
    {
        AudioController.Play(Resources.Load<AudioClip>("AudioRes/Tool/button"), transform.position, false, DontDisScript.instance.otherVolume);
        // Switches to landscape and hides everything but the share panel.
        Screen.orientation = ScreenOrientation.Landscape;
        ScreenButtons.gameObject.SetActive(false);
        AllSV.gameObject.SetActive(false);
        PackButton.gameObject.SetActive(false);
        SharePanel.SetActive(true);
        ClearButton.gameObject.SetActive(false);
    }
    /// <summary>
    /// 清空主人房UI
    /// </summary>
    public  void ClearHouseScreenUI()
    {
        // Hides the same four elements without touching orientation or the share panel;
        // ShowHouseScreenUI undoes it.
        ScreenButtons.gameObject.SetActive(false);
        AllSV.gameObject.SetActive(false);
        PackButton.gameObject.SetActive(false);
        ClearButton.gameObject.SetActive(false);
    }
    /// <summary>
    /// 显示主人房UI
    /// </summary>
    public void ShowHouseScreenUI()
    {
        ScreenButtons.gameObject.SetActive(true);
        AllSV.gameObject.SetActive(true);
        PackButton.gameObject.SetActive(true);
        ClearButton.gameObject.SetActive(true);
    }

    /// <summary>
    /// 返回按钮
    /// </summary>
    void ReturnButtonOnClick()
    {
        AudioController.Play(Resources.Load<AudioClip>("AudioRes/Tool/button"), transform.position, false, DontDisScript.instance.otherVolume);
        StartCoroutine(IEMao());
    }
    /// <summary>
    /// Exit sequence: slides the UI away, shrinks MaoBG, grows MaoSR, records the time, then loads
    /// scene build index 1.
    /// </summary>
    IEnumerator IEMao()
    {
        float speed = 0;
        Vector3 clearButtontargetPos = ClearButton.transform.position + Vector3.up * 3;
        while (true)
        {
            yield return null;
            // Speed grows by twice deltaTime each frame, so ClearButton moves deltaTime×n(n+1) in
            // n frames; at 60 fps it passes 3 units on frame 13. The four elements are not snapped
            // afterwards.
            speed += Time.deltaTime * 2;
            ClearButton.transform.position += Vector3.up * speed;
            ScreenButtons.transform.position += Vector3.up * speed;
            AllSV.position -= Vector3.up * speed;
            PackButton.transform.position -= Vector3.up * speed;
            if (ClearButton.transform.position.y > clearButtontargetPos.y)
            {
                break;
            }
        }
        LoadingPanel.SetActive(true);
        MaterHCameraMS.instance.MaoBG.gameObject.SetActive(true);

        // MaoBG starts at twice cameraSize and shrinks to a fifth of it. Each frame's step is
        // Sizespeed×cameraSize, and Sizespeed rises by 0.5×deltaTime until it reaches 1. Example:
        // cameraSize 5 gives 10 down to 1. At 60 fps Sizespeed after n frames is n/120 and the
        // total shrink is 5·n(n+1)/240, which passes 9 on frame 21.
        MaterHCameraMS.instance.MaoBG.localScale = Vector3.one * MaterHCameraMS.instance.cameraSize * 2;
        float size = MaterHCameraMS.instance.cameraSize * 0.2f;
        float Sizespeed = 0;
        while (true)
        {
            yield return null;
            if (Sizespeed < 1)
            {
                Sizespeed += Time.deltaTime * 0.5f;
            }
            MaterHCameraMS.instance.MaoBG.localScale -= Vector3.one * Sizespeed * MaterHCameraMS.instance.cameraSize;
            if (MaterHCameraMS.instance.MaoBG.localScale.x < size)
            {
                break;
            }
        }
        MaterHCameraMS.instance.MaoBG.localScale = Vector3.one * size;


        // MaoSR starts at 0.8 of its current scale and grows by 3×size per second until it passes
        // size, then is fixed at size. If 0.8 of its scale already exceeds size, one frame passes
        // before the snap.
        MaterHCameraMS.instance.MaoSR.transform.localScale = MaterHCameraMS.instance.MaoSR.transform.localScale * 0.8f;
        MaterHCameraMS.instance.MaoSR.color = Color.white;
        MaterHCameraMS.instance.MaoSR.gameObject.SetActive(true);
        while (true)
        {
            yield return null;
            MaterHCameraMS.instance.MaoSR.transform.localScale += Vector3.one * Time.deltaTime * size * 3;

            if (MaterHCameraMS.instance.MaoSR.transform.localScale.x > size)
            {
                break;
            }
        }
        MaterHCameraMS.instance.MaoSR.transform.localScale = Vector3.one * size;

        print("onSecondTime:" + MasterHouseController.insrance.onSecondTime + "pauseSecondTime:" + MasterHouseController.insrance.pauseSecondTime);



        // differTime is static on DontDisScript, so this sum survives the scene load that follows.
        DontDisScript.differTime = MasterHouseController.insrance.onSecondTime + MasterHouseController.insrance.pauseSecondTime;

        AudioController.ChSeReStatic();
        PoolManager.ChSeReStatic();
        SceneManager.LoadScene(1);
    }


    /// <summary>
    /// 家具按钮
    /// </summary>
    private void FButtonOnClick()
    {
        AudioController.Play(Resources.Load<AudioClip>("AudioRes/Tool/button"), transform.position, false, DontDisScript.instance.otherVolume);
        // Switching the page through the setter also retargets the working context at furniture.
        // The sprites then show only this button as on, and its spot is hidden.
        nowShowCardTypeObj = FurnitureSV;

        FButtonImage.sprite = ResManager.instance.fButtonOn;
        AButtonImage.sprite = ResManager.instance.aButtonOff;
        DButtonImage.sprite = ResManager.instance.dButtonOff;
        OButtonImage.sprite = ResManager.instance.oButtonOff;

        FSpot.SetActive(false);
    }
    /// <summary>
    /// 家电按钮
    /// </summary>
    private void AButtonOnClick()
    {
        AudioController.Play(Resources.Load<AudioClip>("AudioRes/Tool/button"), transform.position, false, DontDisScript.instance.otherVolume);
        // Same switch as the furniture button, for appliances.
        nowShowCardTypeObj = ApplianceSV;

        FButtonImage.sprite = ResManager.instance.fButtonOff;
        AButtonImage.sprite = ResManager.instance.aButtonOn;
        DButtonImage.sprite = ResManager.instance.dButtonOff;
        OButtonImage.sprite = ResManager.instance.oButtonOff;

        ASpot.SetActive(false);
    }
    /// <summary>
    /// 装饰按钮
    /// </summary>
    private void DButtonOnClick()
    {
        AudioController.Play(Resources.Load<AudioClip>("AudioRes/Tool/button"), transform.position, false, DontDisScript.instance.otherVolume);
        // Same switch, for decorations.
        nowShowCardTypeObj = DecorationSV;

        FButtonImage.sprite = ResManager.instance.fButtonOff;
        AButtonImage.sprite = ResManager.instance.aButtonOff;
        DButtonImage.sprite = ResManager.instance.dButtonOn;
        OButtonImage.sprite = ResManager.instance.oButtonOff;

        DSpot.SetActive(false);
    }
    /// <summary>
    /// 其他按钮
    /// </summary>
    private void OButtonOnClick()
    {

        AudioController.Play(Resources.Load<AudioClip>("AudioRes/Tool/button"), transform.position, false, DontDisScript.instance.otherVolume);
        // Same switch, for other items.
        nowShowCardTypeObj = OthersSV;

        FButtonImage.sprite = ResManager.instance.fButtonOff;
        AButtonImage.sprite = ResManager.instance.aButtonOff;
        DButtonImage.sprite = ResManager.instance.dButtonOff;
        OButtonImage.sprite = ResManager.instance.oButtonOn;

        OSpot.SetActive(false);
    }



    /// <summary>
    /// 打开背包按钮
    /// </summary>
    public void PackButtonOnClick()
    {

        AudioController.Play(Resources.Load<AudioClip>("AudioRes/Tool/openpack"), Vector3.zero, false, DontDisScript.instance.otherVolume);
        // Clicks are ignored while a slide runs. When open, the pack slides down and the button
        // shows packoff; when closed, it slides up and shows packon. The sprite changes at once,
        // before the slide.
        if (cMove == null)
        {
            if (isOpen)
            {
                // StartCoroutine runs IEPackMove up to its first yield before returning, so isOpen
                // is already flipped and cMove is assigned before IEPackMove can set it back to
                // null.
                cMove = StartCoroutine("IEPackMove", 1);
                PackButton.GetComponent<Image>().sprite = Resources.Load<Sprite>("UIRes/materhouse/A/packoff");
            }
            else
            {
                cMove = StartCoroutine("IEPackMove", 2);
                PackButton.GetComponent<Image>().sprite = Resources.Load<Sprite>("UIRes/materhouse/A/packon");
            }
        }
    }
    /// <summary>
    /// Each slide closes 20% of the remaining 10-unit gap per frame. 10×0.8^n falls under 0.1 after
    /// 21 frames (10×0.8^20≈0.115, 10×0.8^21≈0.092), and then AllSV snaps to the target and cMove
    /// is cleared. Targets are relative to the current position.
    /// </summary>
    IEnumerator IEPackMove(int num)
    {
        isOpen = !isOpen;
        if (num == 1)
        {
            Vector3 targetV3 = AllSV.transform.position + Vector3.down * 10;
            while (true)
            {
                yield return null;
                AllSV.transform.position = Vector3.Lerp(AllSV.transform.position, targetV3, 0.2f);
                if (Vector3.Distance(AllSV.transform.position, targetV3) < 0.1f)
                {
                    AllSV.transform.position = targetV3;
                    cMove = null;
                    break;
                }
            }
        }
        else
        {
            Vector3 targetV3 = AllSV.transform.position + Vector3.up * 10;
            while (true)
            {
                yield return null;
                AllSV.transform.position = Vector3.Lerp(AllSV.transform.position, targetV3, 0.2f);
                if (Vector3.Distance(AllSV.transform.position, targetV3) < 0.1f)
                {
                    AllSV.transform.position = targetV3;
                    cMove = null;
                    break;
                }
            }
        }
    }
    #endregion
}
