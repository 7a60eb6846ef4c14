/*
 * Drives the unlock-and-purchase panel. Three tab boards (plant, animal, function) list
 * UnclockGrid entries. A purchase sub-panel chooses a quantity and checks coins or crowns, and an
 * unlock sub-panel checks requirements and plays an unlock animation. Each UI element is found by
 * name under the MovePanel hierarchy on first read and then cached, so the scene's child names
 * must match the strings used here. Code outside this class sets selectedGrid before the buttons
 * are used; each buy or unlock handler reads its id, validates it against GameController,
 * UIController and RepertoryPanel state, and then hands the action to selectedGrid.BuyCard or
 * UnclockCard. The static unclokCardDic is saved as JSON under DontDisScript.path, and
 * CardToGoodAddList and SpecialStoreActiveGrid grow the stored good-id list and open more
 * special-shop slots as it grows.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// MonoBehaviour on the panel root; every child lookup in the component region starts from this
/// component's transform.
/// </summary>
public class UnclockPanel : MonoBehaviour
{
    /// <summary>
    /// Assigned in Awake, so it stays null until this panel has woken, and a later Awake on another
    /// instance overwrites it.
    /// </summary>
    public static UnclockPanel instance;
    /// <summary>
    /// Read only by ReturnButtonOnClick: while this is true, the Return button plays its click
    /// sound and leaves the panel open.
    /// </summary>
    public static bool isOnUnclock; //标定是否通过购买升级进入解锁界面
    //一个静态字典,用来记录解锁卡片信息
    public static Dictionary<string, UnclockCardInfo> unclokCardDic = new Dictionary<string, UnclockCardInfo>();

    #region 组件
    /// <summary>
    /// Cache for the lookup below; the getter repeats the Find whenever the cache is null, so a
    /// missing child is searched for again on every access rather than remembered as absent.
    /// </summary>
    Transform _MovePanel;
    public Transform MovePanel
    {
        get
        {
            if (_MovePanel == null)
            {
                // Transform.Find searches direct children by name (or by a slash path), so
                // MovePanel must sit directly under the panel's root.
                _MovePanel = transform.Find("MovePanel");
            }
            return _MovePanel;
        }
    }
    Transform _UnclockBG;
    /// <summary>
    /// Parent of the tab buttons, the Return button and the three tab boards; UnclockButtons and
    /// the boards are looked up beneath it.
    /// </summary>
    public Transform UnclockBG
    {
        get
        {
            if (_UnclockBG == null)
            {
                // Reading UnclockBG first resolves MovePanel; every property in this region chains
                // to its parent in the same way, so one renamed ancestor breaks all the lookups
                // below it.
                _UnclockBG = MovePanel.Find("UnclockBG");
            }
            return _UnclockBG;
        }
    }
    Transform _UnclockButtons;
    public Transform UnclockButtons //解锁按钮列表
    {
        get
        {
            if (_UnclockButtons == null)
            {
                _UnclockButtons = UnclockBG.Find("UnclockButtons");
            }
            return _UnclockButtons;
        }
    }
    Button _PlantButton;
    public Button PlantButton
    {
        get
        {
            if (_PlantButton == null)
            {
                // GetComponent runs on the Find result; if no child named PlantButton exists, Find
                // returns null and this line throws NullReferenceException on first access.
                _PlantButton = UnclockButtons.Find("PlantButton").GetComponent<Button>();
            }
            return _PlantButton;
        }
    }
    Button _AnimalButton;
    public Button AnimalButton
    {
        get
        {
            if (_AnimalButton == null)
            {
                _AnimalButton = UnclockButtons.Find("AnimalButton").GetComponent<Button>();
            }
            return _AnimalButton;
        }
    }
    Button _FunctionButton;
    public Button FunctionButton
    {
        get
        {
            if (_FunctionButton == null)
            {
                _FunctionButton = UnclockButtons.Find("FunctionButton").GetComponent<Button>();
            }
            return _FunctionButton;
        }
    }
    Button _ReturnButton;
    public Button ReturnButton
    {
        get
        {
            if (_ReturnButton == null)
            {
                // The Return button is found under UnclockBG, not under UnclockButtons like the
                // three tab buttons.
                _ReturnButton = UnclockBG.Find("ReturnButton").GetComponent<Button>();
            }
            return _ReturnButton;
        }
    }
    GameObject _PlantUnclockBB;
    public GameObject PlantUnclockBB //植物解锁背景板
    {
        get
        {
            if (_PlantUnclockBB == null)
            {
                // The boards are never switched with SetActive in this class; NowUnclockBB shows
                // or hides them only by moving their localPosition.
                _PlantUnclockBB = UnclockBG.Find("PlantUnclockBB").gameObject;
            }
            return _PlantUnclockBB;
        }
    }
    GameObject _AnimalUnclockBB;
    public GameObject AnimalUnclockBB //动物解锁背景板
    {
        get
        {
            if (_AnimalUnclockBB == null)
            {
                _AnimalUnclockBB = UnclockBG.Find("AnimalUnclockBB").gameObject;
            }
            return _AnimalUnclockBB;
        }
    }
    GameObject _FunctionUnclockBB;
    public GameObject FunctionUnclockBB //功能解锁背景板
    {
        get
        {
            if (_FunctionUnclockBB == null)
            {
                _FunctionUnclockBB = UnclockBG.Find("FunctionUnclockBB").gameObject;
            }
            return _FunctionUnclockBB;
        }
    }
    GameObject _NowUnclockBB;
    public GameObject NowUnclockBB //标记当前选择的解锁背景板
    {
        get
        {
            // On the first read this falls back to the plant board without moving it. If that read
            // comes before any assignment, a later assignment of PlantUnclockBB returns early at
            // the equality check below, and the plant board stays where the scene placed it.
            if (_NowUnclockBB == null)
            {
                _NowUnclockBB = PlantUnclockBB;
            }
            return _NowUnclockBB;
        }
        set
        {
            // Selecting the board that is already current does nothing, so clicking the active tab
            // skips the repositioning.
            if (_NowUnclockBB == value)
            {
                return;
            }
            if (_NowUnclockBB == null)    // 默认3个中选择第一个,而NowUnclockBB默认为植物背景板.所以只要_NowUnclockBB == null,该if成立
            {
                PlantUnclockBB.transform.localPosition = Vector3.zero + Vector3.down * 153.5f;
            }
            else // 只有该判断成立时才会执行_NowUnclockBB.transform...隐藏原背景板
            {
                // Moves the outgoing board 10000 units up, offset from the panel's world position
                // and far outside the visible area, so its grids keep their state and their active
                // flag.
                _NowUnclockBB.transform.localPosition = transform.position + Vector3.up * 10000f;
            }
            // The chosen board goes to the same visible slot, 153.5 units below its parent's
            // origin. On the first assignment this repeats the placement just done for the plant
            // board.
            value.transform.localPosition = Vector3.zero + Vector3.down * 153.5f;
            // Stored last so that the next assignment knows which board to move away.
            _NowUnclockBB = value;
        }
    }
    Transform _GetCardsBG;
    public Transform GetCardsBG//购买界面的背景板
    {
        get
        {
            if (_GetCardsBG == null)
            {
                // GetCardsBG is the purchase sub-panel; XButtonOnClick deactivates it, and the
                // controls below are found only when first read.
                _GetCardsBG = MovePanel.Find("GetCardsBG");
            }
            return _GetCardsBG;
        }
    }
    Image _ChooseCardImage;
    public Image ChooseCardImage//选中的卡片，进行动态展示
    {
        get
        {
            if (_ChooseCardImage == null)
            {
                // This is the card image that IEGS lifts, scales and tilts, and that
                // GetSliderOnChange pulses on every slider change.
                _ChooseCardImage = GetCardsBG.Find("ChooseCardImage").GetComponent<Image>();
            }
            return _ChooseCardImage;
        }
    }
    Text _NeedCoinText;
    public Text NeedCoinText//需要金币提示
    {
        get
        {
            if (_NeedCoinText == null)
            {
                _NeedCoinText = GetCardsBG.Find("NeedCoinText").GetComponent<Text>();
            }
            return _NeedCoinText;
        }
    }
    /// <summary>
    /// Backed by the label text, not a field. The getter parses NeedCoinText.text with
    /// Convert.ToInt32, so the label must hold a plain integer: null text reads as 0 and
    /// non-numeric text throws FormatException. The purchase checks compare the wallet amounts with
    /// this parsed value.
    /// </summary>
    public int NeedCoinNum
    {
        get
        {
            return System.Convert.ToInt32(NeedCoinText.text);
        }
        set
        {
            NeedCoinText.text = value.ToString();
        }
    }
    Text _GetCardNumText;
    public Text GetCardNumText//购买数量提示
    {
        get
        {
            if (_GetCardNumText == null)
            {
                _GetCardNumText = GetCardsBG.Find("GetCardNumText").GetComponent<Text>();
            }
            return _GetCardNumText;
        }
    }
    /// <summary>
    /// Same label-backed pattern for the quantity. The Add and Minus handlers read, change and
    /// write it through the text, and YesButtonOnClick passes it to BuyCard.
    /// </summary>
    public int GetCardNum
    {
        get
        {
            return System.Convert.ToInt32(GetCardNumText.text);
        }
        set
        {
            GetCardNumText.text = value.ToString();
        }
    }
    Button _AddButton;
    public Button AddButton//购买数量+按钮
    {
        get
        {
            if (_AddButton == null)
            {
                _AddButton = GetCardsBG.Find("AddButton").GetComponent<Button>();
            }
            return _AddButton;
        }
    }
    Button _MinusButton;
    public Button MinusButton//购买数量-按钮
    {
        get
        {
            if (_MinusButton == null)
            {
                _MinusButton = GetCardsBG.Find("MinusButton").GetComponent<Button>();
            }
            return _MinusButton;
        }
    }
    Button _YesButton;
    public Button YesButton//购买按钮
    {
        get
        {
            if (_YesButton == null)
            {
                _YesButton = GetCardsBG.Find("YesButton").GetComponent<Button>();
            }
            return _YesButton;
        }
    }
    Image _YesButtonImage;
    public Image YesButtonImage//确定购买按钮的image组件
    {
        get
        {
            if (_YesButtonImage == null)
            {
                // Only YesButtonOnClick changes this image's color in this class, tinting it half
                // grey when a daily stock runs out.
                _YesButtonImage = YesButton.GetComponent<Image>();
            }
            return _YesButtonImage;
        }
    }
    Button _XButton;
    public Button XButton//取消按钮
    {
        get
        {
            if (_XButton == null)
            {
                _XButton = GetCardsBG.Find("XButton").GetComponent<Button>();
            }
            return _XButton;
        }
    }
    Slider _GetSlider;
    public Slider GetSlider //购买滑动条
    {
        get
        {
            if (_GetSlider == null)
            {
                // No minimum is set on the slider here; GetSliderOnChange itself raises values
                // below 1 back to 1.
                _GetSlider = GetCardsBG.Find("GetSlider").GetComponent<Slider>();
            }
            return _GetSlider;
        }
    }
    /// <summary>
    /// Integer view of the slider's maxValue; the getter truncates a fractional maximum.
    /// YesButtonOnClick sets it to the remaining daily stock after each purchase of ids 212–216.
    /// </summary>
    public int GetSliderMaxValue
    {
        get
        {
            return (int)GetSlider.maxValue;
        }
        set
        {
            GetSlider.maxValue = value;
        }
    }
    Image _GetHandleImage;
    public Image GetHandleImage //滑动条的拖动按钮
    {
        get
        {
            if (_GetHandleImage == null)
            {
                // Nested path Slider → HArea → Handle, so the handle must live under a child named
                // exactly HArea.
                _GetHandleImage = GetSlider.transform.Find("HArea").Find("Handle").GetComponent<Image>();
            }
            return _GetHandleImage;
        }
    }
    Text _Name;
    public Text Name//卡片名
    {
        get
        {
            if (_Name == null)
            {
                _Name = GetCardsBG.transform.Find("Name").GetComponent<Text>();
            }
            return _Name;
        }
    }
    Image _GetShow;
    public Image GetShow//中间展示图片
    {
        get
        {
            if (_GetShow == null)
            {
                // Shown only while IEGS runs; during that time it cycles through the sysBuy
                // sprites, and it is hidden again at the end.
                _GetShow = GetCardsBG.Find("GetShow").GetComponent<Image>();
            }
            return _GetShow;
        }
    }
    Image _CoinLeaf;
    public Image CoinLeaf//图标
    {
        get
        {
            if (_CoinLeaf == null)
            {
                _CoinLeaf = GetCardsBG.Find("CoinLeaf").GetComponent<Image>();
            }
            return _CoinLeaf;
        }
    }
    Transform _UnclockCardsBG;
    public Transform UnclockCardsBG //显示具体需要解锁内容的背景板
    {
        get
        {
            if (_UnclockCardsBG == null)
            {
                // UnclockCardsBG is the unlock sub-panel; IEUS and UXButtonOnClick both close it
                // by deactivating it.
                _UnclockCardsBG = MovePanel.Find("UnclockCardsBG");
            }
            return _UnclockCardsBG;
        }
    }
    Image _ChooseUnclockCardImage;
    public Image ChooseUnclockCardImage//选中的物体
    {
        get
        {
            if (_ChooseUnclockCardImage == null)
            {
                // The card image that IEUS moves, scales and recolors; its resting local position
                // is 132 units up.
                _ChooseUnclockCardImage = UnclockCardsBG.Find("ChooseUnclockCardImage").GetComponent<Image>();
            }
            return _ChooseUnclockCardImage;
        }
    }
    Transform _NeedOne;
    public Transform NeedOne//需要的物体一
    {
        get
        {
            if (_NeedOne == null)
            {
                // Group for the first requirement; IEUS hides and re-shows the whole group, not
                // its icon and text one by one.
                _NeedOne = UnclockCardsBG.Find("NeedOne");
            }
            return _NeedOne;
        }
    }
    Transform _NeedTwo;
    public Transform NeedTwo//需要的物体二
    {
        get
        {
            if (_NeedTwo == null)
            {
                _NeedTwo = UnclockCardsBG.Find("NeedTwo");
            }
            return _NeedTwo;
        }
    }
    Image _UnclockNeed1Image;
    public Image UnclockNeed1Image//需要物体一的图标
    {
        get
        {
            if (_UnclockNeed1Image == null)
            {
                _UnclockNeed1Image = NeedOne.Find("UnclockNeed1Image").GetComponent<Image>();
            }
            return _UnclockNeed1Image;
        }
    }
    Image _UnclockNeed2Image;
    public Image UnclockNeed2Image//需要物体二的图标
    {
        get
        {
            if (_UnclockNeed2Image == null)
            {
                _UnclockNeed2Image = NeedTwo.Find("UnclockNeed2Image").GetComponent<Image>();
            }
            return _UnclockNeed2Image;
        }
    }
    Text _UnclockNeed1Text;
    public Text UnclockNeed1Text//需要物体一的花费
    {
        get
        {
            if (_UnclockNeed1Text == null)
            {
                _UnclockNeed1Text = NeedOne.Find("UnclockNeed1Text").GetComponent<Text>();
            }
            return _UnclockNeed1Text;
        }
    }
    Text _HaveNeed1Text;
    public Text HaveNeed1Text//拥有的皇冠数量
    {
        get
        {
            if (_HaveNeed1Text == null)
            {
                _HaveNeed1Text = NeedOne.Find("HaveNeed1Text").GetComponent<Text>();
            }
            return _HaveNeed1Text;
        }
    }
    Text _UnclockNeed2Text;
    public Text UnclockNeed2Text//需要物体二的花费
    {
        get
        {
            if (_UnclockNeed2Text == null)
            {
                _UnclockNeed2Text = NeedTwo.Find("UnclockNeed2Text").GetComponent<Text>();
            }
            return _UnclockNeed2Text;
        }
    }
    Button _UnclockButton;
    public Button UnclockButton//解锁按钮
    {
        get
        {
            if (_UnclockButton == null)
            {
                _UnclockButton = UnclockCardsBG.Find("UnclockButton").GetComponent<Button>();
            }
            return _UnclockButton;
        }
    }
    Button _UXButton;
    public Button UXButton//取消解锁按钮
    {
        get
        {
            if (_UXButton == null)
            {
                _UXButton = UnclockCardsBG.Find("UXButton").GetComponent<Button>();
            }
            return _UXButton;
        }
    }
    Image _AImage;
    /// <summary>
    /// At the end of IEUS this image fades out together with the card and is then reset to opaque
    /// white.
    /// </summary>
    public Image AImage //A套图片
    {
        get
        {
            if (_AImage == null)
            {
                _AImage = UnclockCardsBG.Find("AImage").GetComponent<Image>();
            }
            return _AImage;
        }
    }
    GameObject _BImage;
    public GameObject BImage//B套图片
    {
        get
        {
            if (_BImage == null)
            {
                // Hidden for the whole unlock animation and re-activated when IEUS finishes.
                _BImage = UnclockCardsBG.Find("BImage").gameObject;
            }
            return _BImage;
        }
    }
    Image _UnlcokShow;
    /// <summary>
    /// Overlay that plays the SYS2 frames in IEUS. It is kept 70 units above the chosen card (50
    /// during the pop-in phase) and is hidden again when the animation ends.
    /// </summary>
    public Image UnlcokShow//动态解锁卡片
    {
        get
        {
            if (_UnlcokShow == null)
            {
                _UnlcokShow = UnclockCardsBG.Find("UnlcokShow").GetComponent<Image>();
            }
            return _UnlcokShow;
        }
    }
    GameObject _ShowText;
    public GameObject ShowText//解锁完成后显示的文字
    {
        get
        {
            if (_ShowText == null)
            {
                // Hidden at the start of IEUS, switched on when it finishes, and then left active.
                _ShowText = UnclockCardsBG.Find("ShowText").gameObject;
            }
            return _ShowText;
        }
    }
    #endregion

    /// <summary>
    /// Public and set from outside. The buy and unlock handlers dereference it without a check, so
    /// they must not run before it is assigned.
    /// </summary>
    public UnclockGrid selectedGrid;    //通过解锁界面传送过来的selectedGrid,利用selectedGrid来进行解锁,展示效果以及解锁后数据赋值.
    //三个解锁按钮对应的sprite
    private Sprite pAn;
    /// <summary>
    /// Filled by initThreeButtonsSprite in Awake. The tab click handlers put the ...Liang sprite on
    /// the selected tab and the ...An sprite on the other two.
    /// </summary>
    private Sprite pLiang;
    private Sprite aAn;
    private Sprite aLiang;
    private Sprite fAn;
    private Sprite fLiang;
    //标记是否在展示
    private bool isOnShowCard;

    #region 解锁列表
    /// <summary>
    /// Grid arrays assigned in the Inspector. InitShowUnclock scans cropUG from index 1 and fruitUG
    /// and livestockUG from index 0, and it uses livesFeedUG indexes 0 to 7 for livestock indexes 1
    /// to 4.
    /// </summary>
    public UnclockGrid[] cropUG;
    public UnclockGrid[] fruitUG;
    public UnclockGrid[] livestockUG;
    public UnclockGrid[] livesFeedUG;
    #endregion

    /// <summary>
    /// Runs before Start, so the instance, the loaded dictionary and the tab sprites are ready when
    /// Start wires the buttons and paints the plant tab.
    /// </summary>
    private void Awake()
    {
        instance = this;

        // The file path is DontDisScript.path + "/UnlockCardsDic" + DontDisScript.dicType. The
        // same concatenation appears in SaveUnclockCardInfo and ReadUnclockCardInfo, so all three
        // must change together.
        if (!System.IO.File.Exists(DontDisScript.path + "/UnlockCardsDic" + DontDisScript.dicType))
        {
            // With no save file, nothing is read. The dictionary as it stands one second later is
            // written out, so entries added during that second are part of the first save.
            StartCoroutine(IEDelay());
        }
        else
        {
            // An existing file replaces the static dictionary outright, discarding any entries put
            // into it before this Awake.
            ReadUnclockCardInfo();
        }
        // This has to happen here and not in Start, because Start assigns pLiang to the plant tab
        // right away.
        initThreeButtonsSprite();
    }

    private IEnumerator IEDelay()
    {
        // WaitForSeconds uses scaled time, so a Time.timeScale of 0 delays this first save until
        // time runs again.
        yield return new WaitForSeconds(1);
        SaveUnclockCardInfo();
    }

    #region 监听
    /// <summary>
    /// Unity calls Start only once per component, even if the panel is later disabled and
    /// re-enabled, so reopening the panel does not add the listeners a second time.
    /// </summary>
    private void Start()
    {
        #region 按钮监听
        PlantButton.onClick.AddListener(PlantButtonOnClick);
        AnimalButton.onClick.AddListener(AnimalButtonOnClick);
        FunctionButton.onClick.AddListener(FunctionButtonOnClick);
        ReturnButton.onClick.AddListener(ReturnButtonOnClick);
        AddButton.onClick.AddListener(AddButtonOnClick);
        MinusButton.onClick.AddListener(MinusButtonOnClick);
        YesButton.onClick.AddListener(YesButtonOnClick);
        XButton.onClick.AddListener(XButtonOnClick);
        UXButton.onClick.AddListener(UXButtonOnClick);
        UnclockButton.onClick.AddListener(UnclockButtonOnClick);
        #endregion
        // The slider handler fires on every value change, including the value assignments in the
        // Add, Minus and Yes handlers. Those assignments therefore also recompute the price and
        // replay the card pulse.
        GetSlider.onValueChanged.AddListener(GetSliderOnChange);
        //初始化为植物背景板
        NowUnclockBB = PlantUnclockBB;
        // Only the plant tab's sprite is set here; the animal and function tabs keep their scene
        // sprites until a tab is clicked.
        PlantButton.image.sprite = pLiang;
    }
    #endregion

    #region 解锁按钮
    /// <summary>
    /// Pass-through to the grid; UnclockButtonOnClick calls it only after CanUnclockCard returns
    /// true.
    /// </summary>
    public void UnclockCard()
    {
        selectedGrid.UnclockCard();
    }
    #endregion

    #region 购买时
    /// <summary>
    /// Sets the quantity on the grid before calling the grid's BuyCard, so the grid sees the new
    /// buyCardsNum during that call.
    /// </summary>
    public void BuyCard(int cardsNum)
    {
        // Id 101 always buys a fixed batch of 4 whatever cardsNum is; for example, BuyCard(1) with
        // grid 101 still sets buyCardsNum to 4. The Add and Minus handlers refuse to change the
        // count for 101.
        if (selectedGrid.id == 101)
        {
            selectedGrid.buyCardsNum = 4;
        }
        else
        {
            selectedGrid.buyCardsNum = cardsNum;
        }
        selectedGrid.BuyCard();
    }
    #endregion

    #region 初始化解锁按钮的sprite
    /// <summary>
    /// Each path must name a prefab in a Resources folder that has a SpriteRenderer on its root.
    /// Resources.Load returns null for an unknown path, and the GetComponent call that follows
    /// would then throw.
    /// </summary>
    private void initThreeButtonsSprite()
    {
        pAn = Resources.Load<GameObject>("SpritePre/UILoad/sys4").GetComponent<SpriteRenderer>().sprite;
        pLiang = Resources.Load<GameObject>("SpritePre/UILoad/sys1").GetComponent<SpriteRenderer>().sprite;
        aAn = Resources.Load<GameObject>("SpritePre/UILoad/sys5").GetComponent<SpriteRenderer>().sprite;
        aLiang = Resources.Load<GameObject>("SpritePre/UILoad/sys2").GetComponent<SpriteRenderer>().sprite;
        fAn = Resources.Load<GameObject>("SpritePre/UILoad/sys6").GetComponent<SpriteRenderer>().sprite;
        fLiang = Resources.Load<GameObject>("SpritePre/UILoad/sys3").GetComponent<SpriteRenderer>().sprite;
    }
    #endregion

    #region 滑动条上发生改变时，滑动发生
    /// <summary>
    /// Keeps the slider, the quantity label and the price label in step with each other.
    /// </summary>
    public void GetSliderOnChange(float valueNum)
    {
        // Values below 1 are pushed back to 1. Writing GetSlider.value calls this handler again
        // with 1, which takes the normal path, and the outer call then writes the same results a
        // second time.
        if (valueNum < 1)
        {
            valueNum = 1;
            GetSlider.value = 1;
        }
        // The cast applies to valueNum before the multiplication, so a fractional value is
        // truncated first. For example, a value of 2.7 with a unit price of 50 gives 2 × 50 = 100,
        // and the quantity label shows 2.
        NeedCoinNum = (int)valueNum * selectedGrid.buyNeedCoinNum;
        GetCardNum = (int)valueNum;

        // Replays the click scale effect on the card image, with argument 40, on every change, so
        // dragging the slider pulses the card again and again.
        ScaleChangeController.instance.ClickStyle(ChooseCardImage.transform, 40f);
    }
    #endregion

    #region 解锁界面按钮监听事件
    //植物解锁界面
    public void PlantButtonOnClick()
    {
        // Switches boards through the NowUnclockBB setter, which moves the previous board out of
        // view.
        NowUnclockBB = PlantUnclockBB;
        // Tabs are highlighted only by swapping sprites; the selected tab gets its ...Liang
        // sprite.
        PlantButton.image.sprite = pLiang;
        AnimalButton.image.sprite = aAn;
        FunctionButton.image.sprite = fAn;
        // The click clip is loaded from Resources on every press and played at DontDisScript's
        // otherVolume.
        AudioController.Play(Resources.Load<AudioClip>("AudioRes/Tool/button"), transform.position, false, DontDisScript.instance.otherVolume, 0f, null);
    }
    //动物解锁界面
    public void AnimalButtonOnClick()
    {
        NowUnclockBB = AnimalUnclockBB;
        PlantButton.image.sprite = pAn;
        AnimalButton.image.sprite = aLiang;
        FunctionButton.image.sprite = fAn;
        AudioController.Play(Resources.Load<AudioClip>("AudioRes/Tool/button"), transform.position, false, DontDisScript.instance.otherVolume, 0f, null);
    }
    //功能解锁界面
    public void FunctionButtonOnClick()
    {
        NowUnclockBB = FunctionUnclockBB;
        PlantButton.image.sprite = pAn;
        AnimalButton.image.sprite = aAn;
        FunctionButton.image.sprite = fLiang;
        AudioController.Play(Resources.Load<AudioClip>("AudioRes/Tool/button"), transform.position, false, DontDisScript.instance.otherVolume, 0f, null);
    }
    //返回按钮
    public void ReturnButtonOnClick()
    {
        if (!isOnUnclock) // 如果不是通过购买升级进入的解锁界面
        {
            // Resets UIController.isDragOnUI, asks UIController to leave the UI panel, and
            // deactivates this panel's GameObject. When isOnUnclock is true, none of this runs and
            // only the sound plays.
            UIController.isDragOnUI = false;
            UIController.instance.GoOutUIPanel();
            gameObject.SetActive(false);
        }
        AudioController.Play(Resources.Load<AudioClip>("AudioRes/Tool/button"), transform.position, false, DontDisScript.instance.otherVolume, 0f, null);
    }
    #endregion

    #region 购买界面按钮监听事件
    /// <summary>
    /// Quantity limits by id: 101, 313–318 and 105–113 are fixed-count items and only show a hint;
    /// 301–306 allow up to 3 per purchase; every other id is capped by onlyNumId.canGetCardsNum.
    /// </summary>
    public void AddButtonOnClick()
    {
        AudioController.Play(Resources.Load<AudioClip>("AudioRes/Tool/button"), transform.position, false, DontDisScript.instance.otherVolume, 0f, null);
        if (selectedGrid.id == 101)
        {
            HintsParent.instance.ShowHintText("不能再多了");
        }
        else if (selectedGrid.id >= 313 && selectedGrid.id <= 318)
        {
            HintsParent.instance.ShowHintText("不能再多了");
        }
        else if (selectedGrid.id >= 301 && selectedGrid.id <= 306)
        {
            // Example: with a count of 2 for id 303, the count becomes 3 and the price 3 ×
            // buyNeedCoinNum; one more press shows the three-at-most hint.
            if (GetCardNum < 3)
            {
                GetCardNum++;
                NeedCoinNum = GetCardNum * selectedGrid.buyNeedCoinNum;
            }
            else
            {
                HintsParent.instance.ShowHintText("一次最多只能购买3只！");
            }
        }
        else if (selectedGrid.id > 104 && selectedGrid.id < 114)
        {
            HintsParent.instance.ShowHintText("不能再多了");
        }
        else
        {
            // The general cap is read from GameController's onlyNumId on each press, so a change
            // to it takes effect without reopening the panel.
            if (GetCardNum < GameController.instance.onlyNumId.canGetCardsNum)
            {
                GetCardNum++;
                NeedCoinNum = GetCardNum * selectedGrid.buyNeedCoinNum;
            }
            else
            {
                HintsParent.instance.ShowHintText("不能再多了");
            }
        }
        // Runs on every branch, including the refused ones. The slider clamps the assignment to
        // its own range, and when the value changes, GetSliderOnChange recomputes the price from
        // the slider value and pulses the card.
        GetSlider.value = GetCardNum;
    }

    /// <summary>
    /// Mirrors AddButtonOnClick, except that 301–306 have no branch of their own and fall into the
    /// general floor of 1.
    /// </summary>
    public void MinusButtonOnClick()
    {
        AudioController.Play(Resources.Load<AudioClip>("AudioRes/Tool/button"), transform.position, false, DontDisScript.instance.otherVolume, 0f, null);
        if (selectedGrid.id == 101)
        {
            // print also writes the message to the Unity console, in addition to the on-screen
            // hint.
            print("不能再少了");
            HintsParent.instance.ShowHintText("不能再少了");
        }
        else if (selectedGrid.id >= 313 && selectedGrid.id <= 318)
        {
            print("不能再少了");
            HintsParent.instance.ShowHintText("不能再少了");
        }
        else if (selectedGrid.id > 104 && selectedGrid.id < 114)
        {
            HintsParent.instance.ShowHintText("不能再少了");
        }
        else
        {
            // Floor of 1: a count of 1 is never reduced to 0, so this button cannot bring the
            // price to zero.
            if (GetCardNum > 1)
            {
                GetCardNum--;
                NeedCoinNum = GetCardNum * selectedGrid.buyNeedCoinNum;
            }
            else
            {
                print("不能再少了");
                HintsParent.instance.ShowHintText("不能再少了");
            }
        }
        // Same slider resync as in AddButtonOnClick.
        GetSlider.value = GetCardNum;
    }
    /// <summary>
    /// Purchase confirmation, in this order: the animation guard comes first; ids 212–216 take the
    /// daily-stock path and return; id 101 is checked against crowns (leafNum); all other ids are
    /// checked against coins and then must pass CanBuyCard.
    /// </summary>
    public void YesButtonOnClick()
    {
        // isOnShowCard is true while IEGS plays, so presses during that animation of about 0.7 s
        // are ignored instead of buying again.
        if (isOnShowCard)
        {
            return;
        }
        // 212–216 form the daily-stock group. They are checked against coins and their stock
        // counter only; CanBuyCard is not consulted for them.
        if (selectedGrid.id > 211 && selectedGrid.id < 217)
        {
            if (UIController.instance.coinNum < NeedCoinNum)
            {
                HintsParent.instance.ShowHintText("金币不够");
                return;
            }
            switch (selectedGrid.id)
            {
                case 212:
                    // Stock counters live in GameController.instance.priceForNum. A value below 1
                    // means sold out, which shows the hint and collapses the quantity controls if
                    // they are still visible.
                    if (GameController.instance.priceForNum.buyApple < 1)
                    {
                        HintsParent.instance.ShowHintText("售罄，明天再买吧！");
                        // The activeSelf check makes the collapse run once; after it the slider is
                        // inactive, and later presses only show the hint.
                        if (GetSlider.gameObject.activeSelf)
                        {
                            GetSlider.gameObject.SetActive(false);
                            AddButton.gameObject.SetActive(false);
                            MinusButton.gameObject.SetActive(false);
                            GetCardNumText.gameObject.SetActive(false);
                            // The half-grey tint marks the Yes button as unavailable, but its
                            // listener stays attached, so presses still reach this method.
                            YesButtonImage.color = new Color(0.5f, 0.5f, 0.5f, 1f);
                        }
                        return;
                    }
                    BuyCard(GetCardNum);
                    // Subtracts the chosen quantity after the purchase: with buyApple at 5 and a
                    // count of 3, the stock becomes 2 and the slider maximum becomes 2. The check
                    // above only requires at least one item left.
                    GameController.instance.priceForNum.buyApple -= GetCardNum;
                    GetSliderMaxValue = GameController.instance.priceForNum.buyApple;
                    // Saved right after each change, so the reduced stock is written at once.
                    GameController.instance.SavePriceForNumDic();
                    // Reaching exactly 0 collapses the controls straight away instead of on the
                    // next press.
                    if (GameController.instance.priceForNum.buyApple == 0)
                    {
                        if (GetSlider.gameObject.activeSelf)
                        {
                            GetSlider.gameObject.SetActive(false);
                            AddButton.gameObject.SetActive(false);
                            MinusButton.gameObject.SetActive(false);
                            GetCardNumText.gameObject.SetActive(false);
                            YesButtonImage.color = new Color(0.5f, 0.5f, 0.5f, 1f);
                        }
                    }
                    break;
                case 213:
                    // Same flow as case 212, using the buyCoCo counter; cases 214 to 216 repeat it
                    // with buyDragon, buyMango and buyPanax.
                    if (GameController.instance.priceForNum.buyCoCo < 1)
                    {
                        HintsParent.instance.ShowHintText("售罄，明天再买吧！");
                        if (GetSlider.gameObject.activeSelf)
                        {
                            GetSlider.gameObject.SetActive(false);
                            AddButton.gameObject.SetActive(false);
                            MinusButton.gameObject.SetActive(false);
                            GetCardNumText.gameObject.SetActive(false);
                            YesButtonImage.color = new Color(0.5f, 0.5f, 0.5f, 1f);
                        }
                        return;
                    }
                    BuyCard(GetCardNum);
                    GameController.instance.priceForNum.buyCoCo -= GetCardNum;
                    GetSliderMaxValue = GameController.instance.priceForNum.buyCoCo;
                    GameController.instance.SavePriceForNumDic();
                    if (GameController.instance.priceForNum.buyCoCo == 0)
                    {
                        if (GetSlider.gameObject.activeSelf)
                        {
                            GetSlider.gameObject.SetActive(false);
                            AddButton.gameObject.SetActive(false);
                            MinusButton.gameObject.SetActive(false);
                            GetCardNumText.gameObject.SetActive(false);
                            YesButtonImage.color = new Color(0.5f, 0.5f, 0.5f, 1f);
                        }
                    }
                    break;
                case 214:
                    if (GameController.instance.priceForNum.buyDragon < 1)
                    {
                        HintsParent.instance.ShowHintText("售罄，明天再买吧！");
                        if (GetSlider.gameObject.activeSelf)
                        {
                            GetSlider.gameObject.SetActive(false);
                            AddButton.gameObject.SetActive(false);
                            MinusButton.gameObject.SetActive(false);
                            GetCardNumText.gameObject.SetActive(false);
                            YesButtonImage.color = new Color(0.5f, 0.5f, 0.5f, 1f);
                        }
                        return;
                    }
                    BuyCard(GetCardNum);
                    GameController.instance.priceForNum.buyDragon -= GetCardNum;
                    GetSliderMaxValue = GameController.instance.priceForNum.buyDragon;
                    GameController.instance.SavePriceForNumDic();
                    if (GameController.instance.priceForNum.buyDragon == 0)
                    {
                        if (GetSlider.gameObject.activeSelf)
                        {
                            GetSlider.gameObject.SetActive(false);
                            AddButton.gameObject.SetActive(false);
                            MinusButton.gameObject.SetActive(false);
                            GetCardNumText.gameObject.SetActive(false);
                            YesButtonImage.color = new Color(0.5f, 0.5f, 0.5f, 1f);
                        }
                    }
                    break;
                case 215:
                    if (GameController.instance.priceForNum.buyMango < 1)
                    {
                        HintsParent.instance.ShowHintText("售罄，明天再买吧！");
                        if (GetSlider.gameObject.activeSelf)
                        {
                            GetSlider.gameObject.SetActive(false);
                            AddButton.gameObject.SetActive(false);
                            MinusButton.gameObject.SetActive(false);
                            GetCardNumText.gameObject.SetActive(false);
                            YesButtonImage.color = new Color(0.5f, 0.5f, 0.5f, 1f);
                        }
                        return;
                    }
                    BuyCard(GetCardNum);
                    GameController.instance.priceForNum.buyMango -= GetCardNum;
                    GetSliderMaxValue = GameController.instance.priceForNum.buyMango;
                    GameController.instance.SavePriceForNumDic();
                    if (GameController.instance.priceForNum.buyMango == 0)
                    {
                        if (GetSlider.gameObject.activeSelf)
                        {
                            GetSlider.gameObject.SetActive(false);
                            AddButton.gameObject.SetActive(false);
                            MinusButton.gameObject.SetActive(false);
                            GetCardNumText.gameObject.SetActive(false);
                            YesButtonImage.color = new Color(0.5f, 0.5f, 0.5f, 1f);
                        }
                    }
                    break;
                case 216:
                    if (GameController.instance.priceForNum.buyPanax < 1)
                    {
                        HintsParent.instance.ShowHintText("售罄，明天再买吧！");
                        if (GetSlider.gameObject.activeSelf)
                        {
                            GetSlider.gameObject.SetActive(false);
                            AddButton.gameObject.SetActive(false);
                            MinusButton.gameObject.SetActive(false);
                            GetCardNumText.gameObject.SetActive(false);
                            YesButtonImage.color = new Color(0.5f, 0.5f, 0.5f, 1f);
                        }
                        return;
                    }
                    BuyCard(GetCardNum);
                    GameController.instance.priceForNum.buyPanax -= GetCardNum;
                    GetSliderMaxValue = GameController.instance.priceForNum.buyPanax;
                    GameController.instance.SavePriceForNumDic();
                    if (GameController.instance.priceForNum.buyPanax == 0)
                    {
                        if (GetSlider.gameObject.activeSelf)
                        {
                            GetSlider.gameObject.SetActive(false);
                            AddButton.gameObject.SetActive(false);
                            MinusButton.gameObject.SetActive(false);
                            GetCardNumText.gameObject.SetActive(false);
                            YesButtonImage.color = new Color(0.5f, 0.5f, 0.5f, 1f);
                        }
                    }
                    break;
                default:
                    break;
            }
            // Resetting the slider to 1 fires GetSliderOnChange if the slider held another value,
            // which brings the quantity and price labels back to one unit.
            GetSlider.value = 1;
            // The animation and the purchase sound play only after a successful stock purchase;
            // the sold-out returns above skip both.
            StartCoroutine(IEGS());
            AudioController.Play(Resources.Load<AudioClip>("AudioRes/Tool/sysbuy"), transform.position, false, DontDisScript.instance.otherVolume, 0f, null);
            return;
        }
        // For all other ids, the purchase sound plays before the funds checks, so it is heard even
        // when a hint then rejects the purchase.
        AudioController.Play(Resources.Load<AudioClip>("AudioRes/Tool/sysbuy"), transform.position, false, DontDisScript.instance.otherVolume, 0f, null);
        if (selectedGrid.id == 101) // 如果购买的是皇冠
        {
            // Crowns are compared with NeedCoinNum, the same price label that the coin purchases
            // use.
            if (UIController.instance.leafNum < NeedCoinNum)
            {
                HintsParent.instance.ShowHintText("皇冠不够");
                return;
            }
            // BuyCard replaces GetCardNum with the fixed 4 for this id.
            BuyCard(GetCardNum);    // 购买皇冠
            GetSlider.value = 1;
            StartCoroutine(IEGS());
            return;
        }
        if (UIController.instance.coinNum < NeedCoinNum) //金币不够
        {
            HintsParent.instance.ShowHintText("金币不够");
            return;
        }
        // CanBuyCard only limits grids whose name contains A; for any other grid it returns true.
        if (!CanBuyCard())
        {
            return;
        }
        BuyCard(GetCardNum);
        GetSlider.value = 1;
        StartCoroutine(IEGS());
    }

    //购买后动态效果
    IEnumerator IEGS()
    {
        // Seven-frame purchase flash. Each step swaps GetShow to the next sysBuy sprite and waits
        // 0.1 s, so ResManager.instance.sysBuy needs at least 7 entries. The guard is set first so
        // that YesButtonOnClick ignores presses until the end.
        isOnShowCard = true;
        GetShow.gameObject.SetActive(true);
        GetShow.sprite = ResManager.instance.sysBuy[0];
        ChooseCardImage.transform.localScale = Vector3.one;
        // Setting transform.right to world right clears any tilt left from an earlier run before
        // the wobble starts.
        ChooseCardImage.transform.right = Vector3.right;
        ChooseCardImage.transform.localPosition = Vector3.up * 135;
        yield return new WaitForSeconds(0.1f);
        GetShow.sprite = ResManager.instance.sysBuy[1];
        ChooseCardImage.transform.localScale = Vector3.one * 1.25f;
        // Four +3-degree tilts about Vector3.back reach 12 degrees, and the -6 step brings it to
        // 6. Frame six resets and applies -6 again, and the final transform.right reset removes
        // that last tilt.
        ChooseCardImage.transform.Rotate(Vector3.back, 3);
        yield return new WaitForSeconds(0.1f);
        GetShow.sprite = ResManager.instance.sysBuy[2];
        ChooseCardImage.transform.localScale = Vector3.one * 1.25f;
        ChooseCardImage.transform.Rotate(Vector3.back, 3);
        yield return new WaitForSeconds(0.1f);
        GetShow.sprite = ResManager.instance.sysBuy[3];
        ChooseCardImage.transform.localScale = Vector3.one * 1.25f;
        ChooseCardImage.transform.Rotate(Vector3.back, 3);
        yield return new WaitForSeconds(0.1f);
        GetShow.sprite = ResManager.instance.sysBuy[4];
        ChooseCardImage.transform.localScale = Vector3.one * 1.25f;
        ChooseCardImage.transform.Rotate(Vector3.back, 3);
        yield return new WaitForSeconds(0.1f);
        GetShow.sprite = ResManager.instance.sysBuy[5];
        ChooseCardImage.transform.localScale = Vector3.one * 1.2f;
        ChooseCardImage.transform.Rotate(Vector3.back, -6);
        yield return new WaitForSeconds(0.1f);
        GetShow.sprite = ResManager.instance.sysBuy[6];
        ChooseCardImage.transform.localScale = Vector3.one;
        ChooseCardImage.transform.right = Vector3.right;
        ChooseCardImage.transform.Rotate(Vector3.back, -6);
        yield return new WaitForSeconds(0.1f);
        ChooseCardImage.transform.localScale = Vector3.one;
        GetShow.gameObject.SetActive(false);
        ChooseCardImage.transform.right = Vector3.right;
        // Puts the card back at its resting height of 78 (it was lifted to 135 for the show),
        // after GetShow has been hidden.
        ChooseCardImage.transform.localPosition = Vector3.up * 78;
        // Cleared here at the end, and also by XButtonOnClick.
        isOnShowCard = false;
    }

    /// <summary>
    /// Closes the purchase sub-panel and re-shows the Return button. Clearing isOnShowCard lets Yes
    /// presses through again even while IEGS is still running on this component.
    /// </summary>
    public void XButtonOnClick()
    {
        AudioController.Play(Resources.Load<AudioClip>("AudioRes/Tool/button"), transform.position, false, DontDisScript.instance.otherVolume, 0f, null);
        GetCardsBG.gameObject.SetActive(false);
        ReturnButton.gameObject.SetActive(true);
        isOnShowCard = false;
    }
    #endregion

    #region 解锁界面按钮监听事件
    /// <summary>
    /// Closes the unlock sub-panel and re-shows the Return button. It does not touch isOnShowCard,
    /// which only guards purchases.
    /// </summary>
    public void UXButtonOnClick()
    {
        AudioController.Play(Resources.Load<AudioClip>("AudioRes/Tool/button"), transform.position, false, DontDisScript.instance.otherVolume, 0f, null);
        UnclockCardsBG.gameObject.SetActive(false);
        ReturnButton.gameObject.SetActive(true);
    }

    /// <summary>
    /// The click sound plays before validation; on failure, CanUnclockCard has already shown its
    /// hint. On success the grid is unlocked first and the animation only displays the result, so
    /// the unlock has already happened when the animation starts.
    /// </summary>
    public void UnclockButtonOnClick()
    {
        AudioController.Play(Resources.Load<AudioClip>("AudioRes/Tool/button"), transform.position, false, DontDisScript.instance.otherVolume, 0f, null);
        if (!CanUnclockCard())
        {
            return;
        }
        UnclockCard();
        StartCoroutine(IEUS());
    }

    IEnumerator IEUS()
    {
        // Loads the SYS2 sprites from Resources on every unlock. The frames below index the array
        // up to 7, so it must hold at least 8 sprites.
        Sprite[] sprites = Resources.LoadAll<Sprite>("Pictures/OtherPic/SYS2");
        // Everything except the card and the overlay is hidden during the animation and restored
        // at the end.
        BImage.gameObject.SetActive(false);
        NeedOne.gameObject.SetActive(false);
        NeedTwo.gameObject.SetActive(false);
        UnclockButton.gameObject.SetActive(false);
        UXButton.gameObject.SetActive(false);
        UnlcokShow.gameObject.SetActive(true);
        ShowText.SetActive(false);
        // The card starts half grey and turns white only when it pops back in later.
        ChooseUnclockCardImage.color = new Color(0.5f, 0.5f, 0.5f, 1f);
        UnlcokShow.sprite = sprites[0];
        ChooseUnclockCardImage.transform.localPosition = Vector3.up * 132;
        // The overlay follows the card in world space, 70 units above it, after each card move.
        UnlcokShow.transform.position = ChooseUnclockCardImage.transform.position + Vector3.up * 70;
        yield return new WaitForSeconds(0.1f);
        UnlcokShow.sprite = sprites[1];
        ChooseUnclockCardImage.transform.localPosition = Vector3.zero;
        UnlcokShow.transform.position = ChooseUnclockCardImage.transform.position + Vector3.up * 70;
        ChooseUnclockCardImage.transform.localScale = Vector3.one * 1.2f;
        yield return new WaitForSeconds(0.1f);
        UnlcokShow.sprite = sprites[2];
        ChooseUnclockCardImage.transform.localPosition = Vector3.down * 157;
        UnlcokShow.transform.position = ChooseUnclockCardImage.transform.position + Vector3.up * 70;
        ChooseUnclockCardImage.transform.localScale = Vector3.one * 1.5f;
        yield return new WaitForSeconds(0.1f);
        UnlcokShow.sprite = sprites[3];
        ChooseUnclockCardImage.transform.localPosition = Vector3.down * 120;
        UnlcokShow.transform.position = ChooseUnclockCardImage.transform.position + Vector3.up * 70;
        yield return new WaitForSeconds(0.1f);
        UnlcokShow.sprite = sprites[4];
        ChooseUnclockCardImage.transform.localPosition = Vector3.down * 157;
        UnlcokShow.transform.position = ChooseUnclockCardImage.transform.position + Vector3.up * 70;
        yield return new WaitForSeconds(0.1f);
        UnlcokShow.sprite = sprites[5];
        ChooseUnclockCardImage.transform.localPosition = Vector3.down * 120;
        UnlcokShow.transform.position = ChooseUnclockCardImage.transform.position + Vector3.up * 70;
        ChooseUnclockCardImage.transform.localScale = Vector3.one;
        yield return new WaitForSeconds(0.1f);
        UnlcokShow.sprite = sprites[6];
        yield return new WaitForSeconds(0.1f);
        UnlcokShow.sprite = sprites[7];
        // The card shrinks to half size, then to zero while turning white, and then reappears at
        // 1.8× lower down as a pop-in.
        ChooseUnclockCardImage.transform.localScale = Vector3.one * 0.5f;
        yield return new WaitForSeconds(0.1f);
        ChooseUnclockCardImage.color = Color.white;
        ChooseUnclockCardImage.transform.localScale = Vector3.zero;
        yield return new WaitForSeconds(0.1f);
        // From here the SYS2 frames run backward from 7 to 0 while the card's scale alternates
        // between 1 and 1.2–1.3 as a settling bounce.
        UnlcokShow.sprite = sprites[7];
        ChooseUnclockCardImage.transform.localScale = Vector3.one * 1.8f;
        ChooseUnclockCardImage.transform.localPosition = Vector3.down * 60;
        UnlcokShow.transform.position = ChooseUnclockCardImage.transform.position + Vector3.up * 50;
        yield return new WaitForSeconds(0.1f);
        UnlcokShow.sprite = sprites[6];
        yield return new WaitForSeconds(0.1f);
        UnlcokShow.sprite = sprites[5];
        ChooseUnclockCardImage.transform.localScale = Vector3.one;
        yield return new WaitForSeconds(0.1f);
        UnlcokShow.sprite = sprites[4];
        ChooseUnclockCardImage.transform.localScale = Vector3.one * 1.3f;
        yield return new WaitForSeconds(0.1f);
        UnlcokShow.sprite = sprites[3];
        ChooseUnclockCardImage.transform.localScale = Vector3.one;
        yield return new WaitForSeconds(0.1f);
        UnlcokShow.sprite = sprites[2];
        ChooseUnclockCardImage.transform.localScale = Vector3.one * 1.2f;
        yield return new WaitForSeconds(0.1f);
        UnlcokShow.sprite = sprites[1];
        ChooseUnclockCardImage.transform.localScale = Vector3.one;
        yield return new WaitForSeconds(0.1f);
        UnlcokShow.sprite = sprites[0];
        ChooseUnclockCardImage.transform.localScale = Vector3.one;
        yield return new WaitForSeconds(0.1f);
        // Fade: alpha drops by the frame's deltaTime each frame and stops once below 0.1, which
        // takes about 0.9 s at any frame rate; at 60 fps that is about 55 frames.
        float a = 1f;
        while (true)
        {
            yield return null;
            a -= Time.deltaTime;
            AImage.color = new Color(1, 1, 1, a);
            ChooseUnclockCardImage.color = new Color(1, 1, 1, a);
            if (a < 0.1f)
            {
                break;
            }
        }
        // Restores the sub-panel's controls and opacity before closing it, so the next time it
        // opens the controls are visible and the images opaque.
        ShowText.SetActive(true);
        BImage.gameObject.SetActive(true);
        NeedOne.gameObject.SetActive(true);
        NeedTwo.gameObject.SetActive(true);
        UnclockButton.gameObject.SetActive(true);
        UXButton.gameObject.SetActive(true);
        AImage.color = Color.white;
        ChooseUnclockCardImage.color = Color.white;
        UnlcokShow.gameObject.SetActive(false);
        ChooseUnclockCardImage.transform.localPosition = Vector3.up * 132;
        // The sub-panel closes itself at the end, so no UX press is needed after an unlock.
        UnclockCardsBG.gameObject.SetActive(false);
        ReturnButton.gameObject.SetActive(true);
    }
    #endregion

    #region 解锁字典的存储与读取
    public void SaveUnclockCardInfo()
    {
        // JsonUtility cannot serialize a Dictionary directly, so the static dictionary is wrapped
        // in Serialization<string, UnclockCardInfo> first; File.WriteAllText replaces any existing
        // file.
        string str = JsonUtility.ToJson(new Serialization<string, UnclockCardInfo>(unclokCardDic));
        System.IO.File.WriteAllText(DontDisScript.path + "/UnlockCardsDic" + DontDisScript.dicType, str);
    }
    public void ReadUnclockCardInfo()
    {
        // Replaces the static dictionary with the one read from the file; Awake calls this only
        // after File.Exists has found the file.
        unclokCardDic = JsonUtility.FromJson<Serialization<string, UnclockCardInfo>>(System.IO.File.ReadAllText(DontDisScript.path + "/UnlockCardsDic" + DontDisScript.dicType)).ToDictionary();
    }
    #endregion

    #region 一些判断
    /// <summary>
    /// 根据物品种类判断是否可以解锁
    /// </summary>
    /// <returns></returns>
    private bool CanUnclockCard()
    {
        // The branch is chosen by a substring of the grid's GameObject name, tested in order: a
        // name containing P takes the plant rules even if it also contains A. Contains is
        // case-sensitive here, so a lowercase p or a does not count.
        if (selectedGrid.name.Contains("P"))
        {
            switch (selectedGrid.id)
            {
                case 202:
                    // Ids 202–211 need a harvest total from achievementInfo that reaches the
                    // grid's needGoodsNum, and each id reads its own counter.
                    if (GameController.instance.achievementInfo.getXiaoMaiNum < selectedGrid.needGoodsNum)// 判断当前是否满足条件
                    {
                        HintsParent.instance.ShowHintText("收获的小麦总量不够解锁");
                        return false;
                    }
                    break;
                case 204:
                    if (GameController.instance.achievementInfo.getYouCaiHuaNum < selectedGrid.needGoodsNum)// 判断当前是否满足条件
                    {
                        HintsParent.instance.ShowHintText("收获的油菜花总量不够解锁");
                        return false;
                    }
                    break;
                case 206:
                    if (GameController.instance.achievementInfo.getMianHuaNum < selectedGrid.needGoodsNum)// 判断当前是否满足条件
                    {
                        HintsParent.instance.ShowHintText("收获的棉花总量不够解锁");
                        return false;
                    }
                    break;
                case 208:
                    if (GameController.instance.achievementInfo.getPuTaoNum < selectedGrid.needGoodsNum)// 判断当前是否满足条件
                    {
                        HintsParent.instance.ShowHintText("收获的葡萄总量不够解锁");
                        return false;
                    }
                    break;
                case 210:
                    if (GameController.instance.achievementInfo.getLanMeiNum < selectedGrid.needGoodsNum)// 判断当前是否满足条件
                    {
                        HintsParent.instance.ShowHintText("收获的蓝莓总量不够解锁");
                        return false;
                    }
                    break;
                case 203:
                    if (GameController.instance.achievementInfo.getBaoXinCaiNum < selectedGrid.needGoodsNum)// 判断当前是否满足条件
                    {
                        HintsParent.instance.ShowHintText("收获的包心菜总量不够解锁");
                        return false;
                    }
                    break;
                case 205:
                    if (GameController.instance.achievementInfo.getFanQieNum < selectedGrid.needGoodsNum)// 判断当前是否满足条件
                    {
                        HintsParent.instance.ShowHintText("收获的番茄总量不够解锁");
                        return false;
                    }
                    break;
                case 207:
                    if (GameController.instance.achievementInfo.getQingJiaoNum < selectedGrid.needGoodsNum)// 判断当前是否满足条件
                    {
                        HintsParent.instance.ShowHintText("收获的青椒总量不够解锁");
                        return false;
                    }
                    break;
                case 209:
                    if (GameController.instance.achievementInfo.getXunYiCaoNum < selectedGrid.needGoodsNum)// 判断当前是否满足条件
                    {
                        HintsParent.instance.ShowHintText("收获的薰衣草总量不够解锁");
                        return false;
                    }
                    break;
                case 211:
                    if (GameController.instance.achievementInfo.getNanGuaNum < selectedGrid.needGoodsNum)// 判断当前是否满足条件
                    {
                        HintsParent.instance.ShowHintText("收获的南瓜总量不够解锁");
                        return false;
                    }
                    break;
                case 212:
                    // buyCropLandNum is multiplied by 4 before the comparison, so id 212 needs at
                    // least 3 (3 × 4 = 12). With 4 (16), 212 passes but 213, which needs 20,
                    // fails.
                    if (GameController.instance.onlyNumId.buyCropLandNum * 4 < 12)
                    {
                        HintsParent.instance.ShowHintText("田地不够，继续努力");
                        return false;
                    }
                    break;
                case 213:
                    if (GameController.instance.onlyNumId.buyCropLandNum * 4 < 20)
                    {
                        HintsParent.instance.ShowHintText("田地不够，继续努力");
                        return false;
                    }
                    break;
                case 214:
                    if (GameController.instance.onlyNumId.buyCropLandNum * 4 < 40)
                    {
                        HintsParent.instance.ShowHintText("田地不够，继续努力");
                        return false;
                    }
                    break;
                case 215:
                    if (GameController.instance.onlyNumId.buyCropLandNum * 4 < 60)
                    {
                        HintsParent.instance.ShowHintText("田地不够，继续努力");
                        return false;
                    }
                    break;
                case 216:
                    if (GameController.instance.onlyNumId.buyCropLandNum * 4 < 80)
                    {
                        HintsParent.instance.ShowHintText("田地不够，继续努力");
                        return false;
                    }
                    break;
                default:
                    break;
            }
            // The crown cost is checked after the category rule, so a player short on both sees
            // only the category hint.
            if (UIController.instance.leafNum < selectedGrid.unclockLeafNum)
            {
                HintsParent.instance.ShowHintText("皇冠不够");
                return false;
            }
        }
        else if (selectedGrid.name.Contains("A"))
        {
            // Animal thresholds on buyCropLandNum × 4: 20, 28, 40, 60, 80 for 301/302/304/305/306;
            // the same for 307/308/310–312; and 20, 28, 90, 40, 60, 80 for 313–318. Ids without a
            // case face only the crown check.
            switch (selectedGrid.id)
            {
                case 301:
                    if (GameController.instance.onlyNumId.buyCropLandNum * 4 < 20)
                    {
                        HintsParent.instance.ShowHintText("田地不够，继续努力");
                        return false;
                    }
                    break;
                case 302:
                    if (GameController.instance.onlyNumId.buyCropLandNum * 4 < 28)
                    {
                        HintsParent.instance.ShowHintText("田地不够，继续努力");
                        return false;
                    }
                    break;
                case 304:
                    if (GameController.instance.onlyNumId.buyCropLandNum * 4 < 40)
                    {
                        HintsParent.instance.ShowHintText("田地不够，继续努力");
                        return false;
                    }
                    break;
                case 305:
                    if (GameController.instance.onlyNumId.buyCropLandNum * 4 < 60)
                    {
                        HintsParent.instance.ShowHintText("田地不够，继续努力");
                        return false;
                    }
                    break;
                case 306:
                    if (GameController.instance.onlyNumId.buyCropLandNum * 4 < 80)
                    {
                        HintsParent.instance.ShowHintText("田地不够，继续努力");
                        return false;
                    }
                    break;
                case 307:
                    if (GameController.instance.onlyNumId.buyCropLandNum * 4 < 20)
                    {
                        HintsParent.instance.ShowHintText("田地不够，继续努力");
                        return false;
                    }
                    break;
                case 308:
                    if (GameController.instance.onlyNumId.buyCropLandNum * 4 < 28)
                    {
                        HintsParent.instance.ShowHintText("田地不够，继续努力");
                        return false;
                    }
                    break;
                case 310:
                    if (GameController.instance.onlyNumId.buyCropLandNum * 4 < 40)
                    {
                        HintsParent.instance.ShowHintText("田地不够，继续努力");
                        return false;
                    }
                    break;
                case 311:
                    if (GameController.instance.onlyNumId.buyCropLandNum * 4 < 60)
                    {
                        HintsParent.instance.ShowHintText("田地不够，继续努力");
                        return false;
                    }
                    break;
                case 312:
                    if (GameController.instance.onlyNumId.buyCropLandNum * 4 < 80)
                    {
                        HintsParent.instance.ShowHintText("田地不够，继续努力");
                        return false;
                    }
                    break;
                case 313:
                    if (GameController.instance.onlyNumId.buyCropLandNum * 4 < 20)
                    {
                        HintsParent.instance.ShowHintText("田地不够，继续努力");
                        return false;
                    }
                    break;
                case 314:
                    if (GameController.instance.onlyNumId.buyCropLandNum * 4 < 28)
                    {
                        HintsParent.instance.ShowHintText("田地不够，继续努力");
                        return false;
                    }
                    break;
                case 315:
                    if (GameController.instance.onlyNumId.buyCropLandNum * 4 < 90)
                    {
                        HintsParent.instance.ShowHintText("田地不够，继续努力");
                        return false;
                    }
                    break;
                case 316:
                    if (GameController.instance.onlyNumId.buyCropLandNum * 4 < 40)
                    {
                        HintsParent.instance.ShowHintText("田地不够，继续努力");
                        return false;
                    }
                    break;
                case 317:
                    if (GameController.instance.onlyNumId.buyCropLandNum * 4 < 60)
                    {
                        HintsParent.instance.ShowHintText("田地不够，继续努力");
                        return false;
                    }
                    break;
                case 318:
                    if (GameController.instance.onlyNumId.buyCropLandNum * 4 < 80)
                    {
                        HintsParent.instance.ShowHintText("田地不够，继续努力");
                        return false;
                    }
                    break;
                default:
                    break;
            }
            if (UIController.instance.leafNum < selectedGrid.unclockLeafNum)
            {
                HintsParent.instance.ShowHintText("皇冠不够");
                return false;
            }
        }
        else
        {
            // Names containing neither P nor A are gated only by their crown cost.
            if (UIController.instance.leafNum < selectedGrid.unclockLeafNum)
            {
                HintsParent.instance.ShowHintText("皇冠不够");
                return false;
            }
        }
        return true;
    }
    /// <summary>
    /// 根据物品种类判断是否可以购买
    /// </summary>
    /// <returns></returns>
    private bool CanBuyCard()
    {
        // Only A-named grids have purchase limits. Any other grid, and any A id without a case
        // below, is allowed.
        if (selectedGrid.name.Contains("A"))
        {
            switch (selectedGrid.id)
            {
                case 313:
                    // 313–318 compare the number already bought of each house type with that
                    // type's maximum from onlyNumId.
                    if(GameController.instance.onlyNumId.buyChickenHouseNum >= GameController.instance.onlyNumId.buyChickenHouseMaxNum)
                    {
                        HintsParent.instance.ShowHintText("鸡栏已经达到上限，不能再购买了");
                        return false;
                    }
                    break;
                case 314:
                    if (GameController.instance.onlyNumId.buyCowHouseNum >= GameController.instance.onlyNumId.buyCowHouseMaxNum)
                    {
                        HintsParent.instance.ShowHintText("牛栏已经达到上限，不能再购买了");
                        return false;
                    }
                    break;
                case 315:
                    if (GameController.instance.onlyNumId.buyBeeHouseNum >= GameController.instance.onlyNumId.buyBeeHouseMaxNum)
                    {
                        HintsParent.instance.ShowHintText("蜂巢已经达到上限，不能再购买了");
                        return false;
                    }
                    break;
                case 316:
                    if (GameController.instance.onlyNumId.buyPigHouseNum >= GameController.instance.onlyNumId.buyPigHouseMaxNum)
                    {
                        HintsParent.instance.ShowHintText("猪栏已经达到上限，不能再购买了");
                        return false;
                    }
                    break;
                case 317:
                    if (GameController.instance.onlyNumId.buySheepHouseNum >= GameController.instance.onlyNumId.buySheepHouseMaxNum)
                    {
                        HintsParent.instance.ShowHintText("羊栏已经达到上限，不能再购买了");
                        return false;
                    }
                    break;
                case 318:
                    if (GameController.instance.onlyNumId.buyAlpacaHouseNum >= GameController.instance.onlyNumId.buyAlpacaHouseMaxNum)
                    {
                        HintsParent.instance.ShowHintText("羊驼栏已经达到上限，不能再购买了");
                        return false;
                    }
                    break;
                case 301:
                    // Capacity for id 301: placed chicken houses are counted from
                    // allLivestockHouseItems, and stored houses from RepertoryPanel entries with
                    // itemId 313.
                    int chickenHouseNum = 0;//鸡栏数量
                    foreach (var item in GameController.instance.allLivestockHouseItems)
                    {
                        if (item.livestockHouseType == LivestockHouseType.chickenHouse)
                        {
                            chickenHouseNum += 1;
                        }
                    }
                    // Stored houses are added by their num, so one stored stack of 2 chicken
                    // houses adds 2.
                    foreach (var item in RepertoryPanel.instance.livestockGridItem)
                    {
                        if (item.Value.itemId == 313)
                        {
                            chickenHouseNum += item.Value.num;
                        }
                    }

                    // Five per house: with 2 placed and 1 stored (3 houses) and 12 already bought,
                    // need1 = 15 − 12 = 3, so a count up to 3 passes and 4 is refused. A need of
                    // zero or less refuses any amount.
                    int need1 = chickenHouseNum * 5 - GameController.instance.onlyNumId.buyChickenNum; //用于判断当前最多允许购买的小鸡数量
                    if (need1 > 0)
                    {
                        if (need1 < GetCardNum)
                        {
                            HintsParent.instance.ShowHintText("请升级鸡栏或购买新的鸡栏放置！");
                            return false;
                        }
                    }
                    else
                    {
                        HintsParent.instance.ShowHintText("请升级鸡栏或购买新的鸡栏放置！");
                        return false;
                    }
                    break;
                case 302:
                    // Same capacity rule for 302, using cowHouse placements and stored item 314.
                    int cowHouseNum = 0;//牛栏数量
                    foreach (var item in GameController.instance.allLivestockHouseItems)
                    {
                        if (item.livestockHouseType == LivestockHouseType.cowHouse)
                        {
                            cowHouseNum += 1;
                        }
                    }
                    foreach (var item in RepertoryPanel.instance.livestockGridItem)
                    {
                        if (item.Value.itemId == 314)
                        {
                            cowHouseNum += item.Value.num;
                        }
                    }

                    int need2 = cowHouseNum * 5 - GameController.instance.onlyNumId.buyCowNum; //用于判断当前最多允许购买的牛数量
                    if (need2 > 0)
                    {
                        if (need2 < GetCardNum)
                        {
                            HintsParent.instance.ShowHintText("请升级牛栏或购买新的牛栏放置！");
                            return false;
                        }
                    }
                    else
                    {
                        HintsParent.instance.ShowHintText("请升级牛栏或购买新的牛栏放置！");
                        return false;
                    }
                    break;
                case 304:
                    // 304 pairs with pigHouse and stored item 316; 305 and 306 below pair with
                    // sheep (317) and alpaca (318).
                    int pigHouseNum = 0;//猪栏数量
                    foreach (var item in GameController.instance.allLivestockHouseItems)
                    {
                        if (item.livestockHouseType == LivestockHouseType.pigHouse)
                        {
                            pigHouseNum += 1;
                        }
                    }
                    foreach (var item in RepertoryPanel.instance.livestockGridItem)
                    {
                        if (item.Value.itemId == 316)
                        {
                            pigHouseNum += item.Value.num;
                        }
                    }

                    int need3 = pigHouseNum * 5 - GameController.instance.onlyNumId.buyPigNum; //用于判断当前最多允许购买的猪数量
                    if (need3 > 0)
                    {
                        if (need3 < GetCardNum)
                        {
                            HintsParent.instance.ShowHintText("请升级猪栏或购买新的猪栏放置！");
                            return false;
                        }
                    }
                    else
                    {
                        HintsParent.instance.ShowHintText("请升级猪栏或购买新的猪栏放置！");
                        return false;
                    }
                    break;
                case 305:
                    int sheepHouseNum = 0;//羊栏数量
                    foreach (var item in GameController.instance.allLivestockHouseItems)
                    {
                        if (item.livestockHouseType == LivestockHouseType.sheepHouse)
                        {
                            sheepHouseNum += 1;
                        }
                    }
                    foreach (var item in RepertoryPanel.instance.livestockGridItem)
                    {
                        if (item.Value.itemId == 317)
                        {
                            sheepHouseNum += item.Value.num;
                        }
                    }

                    int need4 = sheepHouseNum * 5 - GameController.instance.onlyNumId.buySheepNum; //用于判断当前最多允许购买的羊数量
                    if (need4 > 0)
                    {
                        if (need4 < GetCardNum)
                        {
                            HintsParent.instance.ShowHintText("请升级羊栏或购买新的羊栏放置！");
                            return false;
                        }
                    }
                    else
                    {
                        HintsParent.instance.ShowHintText("请升级羊栏或购买新的羊栏放置！");
                        return false;
                    }
                    break;
                case 306:
                    int alpacaHouseNum = 0;//羊驼栏数量
                    foreach (var item in GameController.instance.allLivestockHouseItems)
                    {
                        if (item.livestockHouseType == LivestockHouseType.alpacaHouse)
                        {
                            alpacaHouseNum += 1;
                        }
                    }
                    foreach (var item in RepertoryPanel.instance.livestockGridItem)
                    {
                        if (item.Value.itemId == 318)
                        {
                            alpacaHouseNum += item.Value.num;
                        }
                    }

                    int need5 = alpacaHouseNum * 5 - GameController.instance.onlyNumId.buyAlpacaNum; //用于判断当前最多允许购买的羊驼数量
                    if (need5 > 0)
                    {
                        if (need5 < GetCardNum)
                        {
                            HintsParent.instance.ShowHintText("请升级羊驼栏或购买新的羊驼栏放置！");
                            return false;
                        }
                    }
                    else
                    {
                        HintsParent.instance.ShowHintText("请升级羊驼栏或购买新的羊驼栏放置！");
                        return false;
                    }
                    break;
                default:
                    break;
            }
        }
        return true;
    }
    #endregion

    #region 购买卡片后的操作
    /// <summary>
    /// 对购买的卡片类型判断并将相应ID号添加到字典或列表的操作
    /// </summary>
    /// <param name="idNum"></param>
    public static void CardToGoodAddList(int idNum)
    {
        // Maps an unlocked card id to a good id and appends it: 203–211 and 213–216 become id −
        // 200 (207 → 7), and 314–318 become id − 295 (316 → 21). Ids without a case add nothing,
        // but the list is still saved. A repeated call for the same id appends it again and raises
        // the count that SpecialStoreActiveGrid reads.
        switch (idNum)
        {
            case 203:
                GameController.instance.allGoodIDsInfo.allGoodIDsList.Add(3);
                // The shop check runs after each append, so it sees the new list length.
                SpecialStoreActiveGrid();
                break;
            case 204:
                GameController.instance.allGoodIDsInfo.allGoodIDsList.Add(4);
                SpecialStoreActiveGrid();
                break;
            case 205:
                GameController.instance.allGoodIDsInfo.allGoodIDsList.Add(5);
                SpecialStoreActiveGrid();
                break;
            case 206:
                GameController.instance.allGoodIDsInfo.allGoodIDsList.Add(6);
                SpecialStoreActiveGrid();
                break;
            case 207:
                GameController.instance.allGoodIDsInfo.allGoodIDsList.Add(7);
                SpecialStoreActiveGrid();
                break;
            case 208:
                GameController.instance.allGoodIDsInfo.allGoodIDsList.Add(8);
                SpecialStoreActiveGrid();
                break;
            case 209:
                GameController.instance.allGoodIDsInfo.allGoodIDsList.Add(9);
                SpecialStoreActiveGrid();
                break;
            case 210:
                GameController.instance.allGoodIDsInfo.allGoodIDsList.Add(10);
                SpecialStoreActiveGrid();
                break;
            case 211:
                GameController.instance.allGoodIDsInfo.allGoodIDsList.Add(11);
                SpecialStoreActiveGrid();
                break;

            case 213:
                GameController.instance.allGoodIDsInfo.allGoodIDsList.Add(13);
                SpecialStoreActiveGrid();
                break;
            case 214:
                GameController.instance.allGoodIDsInfo.allGoodIDsList.Add(14);
                SpecialStoreActiveGrid();
                break;
            case 215:
                GameController.instance.allGoodIDsInfo.allGoodIDsList.Add(15);
                SpecialStoreActiveGrid();
                break;
            case 216:
                GameController.instance.allGoodIDsInfo.allGoodIDsList.Add(16);
                SpecialStoreActiveGrid();
                break;

            case 314:
                GameController.instance.allGoodIDsInfo.allGoodIDsList.Add(19);
                SpecialStoreActiveGrid();
                break;
            case 315:
                GameController.instance.allGoodIDsInfo.allGoodIDsList.Add(20);
                SpecialStoreActiveGrid();
                break;
            case 316:
                GameController.instance.allGoodIDsInfo.allGoodIDsList.Add(21);
                SpecialStoreActiveGrid();
                break;
            case 317:
                GameController.instance.allGoodIDsInfo.allGoodIDsList.Add(22);
                SpecialStoreActiveGrid();
                break;
            case 318:
                GameController.instance.allGoodIDsInfo.allGoodIDsList.Add(23);
                SpecialStoreActiveGrid();
                break;
            default:
                break;
        }
        // Saved once more here, in addition to the save inside SpecialStoreActiveGrid.
        GameController.instance.SaveAllGoodIDs();
    }
    /// <summary>
    /// 购买特定卡片后商店活动格一并解锁
    /// </summary>
    private static void SpecialStoreActiveGrid()
    {
        // Opens more special-shop slots at exact list lengths: 8 → 4, 11 → 5, 14 → 6, 17 → 7, 20 →
        // 8, 23 → 9, that is 4 + (count − 8) / 3. Any other length changes nothing, so a length
        // that is skipped over without landing on one of these values grants no slot.
        switch (GameController.instance.allGoodIDsInfo.allGoodIDsList.Count)
        {
            case 8:
                GameController.instance.onlyNumId.shopSGridActiveNum = 4;
                // The new slot count is written through SaveOnlyNumIdDic before the special-sell
                // panel is refreshed.
                GameController.instance.SaveOnlyNumIdDic(GameController.instance.onlyNumId);
                SpecialSellPanel.instance.RefreshByTime();
                break;
            case 11:
                GameController.instance.onlyNumId.shopSGridActiveNum = 5;
                GameController.instance.SaveOnlyNumIdDic(GameController.instance.onlyNumId);
                SpecialSellPanel.instance.RefreshByTime();
                break;
            case 14:
                GameController.instance.onlyNumId.shopSGridActiveNum = 6;
                GameController.instance.SaveOnlyNumIdDic(GameController.instance.onlyNumId);
                SpecialSellPanel.instance.RefreshByTime();
                break;
            case 17:
                GameController.instance.onlyNumId.shopSGridActiveNum = 7;
                GameController.instance.SaveOnlyNumIdDic(GameController.instance.onlyNumId);
                SpecialSellPanel.instance.RefreshByTime();
                break;
            case 20:
                GameController.instance.onlyNumId.shopSGridActiveNum = 8;
                GameController.instance.SaveOnlyNumIdDic(GameController.instance.onlyNumId);
                SpecialSellPanel.instance.RefreshByTime();
                break;
            case 23:
                GameController.instance.onlyNumId.shopSGridActiveNum = 9;
                GameController.instance.SaveOnlyNumIdDic(GameController.instance.onlyNumId);
                SpecialSellPanel.instance.RefreshByTime();
                break;
        }
        GameController.instance.SaveAllGoodIDs(); //将特殊产品区字典存储到本地
    }
    #endregion

    #region 解锁界面根据解锁情况的会略以及ContentSize的适配
    /// <summary>
    /// Rebuilds visibility for one tab board: num 1 means the plant board (crop and fruit grids),
    /// and any other value the animal board. Unlocked grids before the first locked one are left as
    /// they are; the first locked grid is shown as the next target and all later ones are hidden.
    /// The scroll Content height is then set from how far the unlocks reach.
    /// </summary>
    public void InitShowUnclock(int num)
    {
        int cropSuo = 0;//cropUnclockGrid列表中第一个未解锁的小格子的下标    
        int danyuanshu = 0;//不同列表格子长度
        RectTransform rectTransform;
        if (num == 1) // 植物背景板
        {
            rectTransform = PlantUnclockBB.transform.Find("Viewport").Find("Content").GetComponent<RectTransform>();
            danyuanshu = cropUG.Length;//长度
            // Defaults to the array length, meaning everything is unlocked; the hide loop below
            // then starts past the end and does nothing.
            cropSuo = danyuanshu;//第一个未解锁的小格子的下标      
            #region 先遍历cropUnclockGrid列表 从食物信息添加到页面 
            // Index 0 of cropUG is never examined, so this method neither reveals nor hides the
            // first crop grid.
            for (int i = 1; i < danyuanshu; ++i)//遍历此时传进来的列表,从下标1开始
            {
                if (!cropUG[i].isUnclock)//有一个为解锁，判断小格子是否不是解锁的
                {
                    cropSuo = i;//找到第一个未解锁的，记录，退出，在UnclockGrid的解锁按钮事件里面应添加解锁后刷新UnclockPanel页面的方法
                    // The next target becomes fully opaque and clickable, with its mask and crown
                    // icon shown and its price text hidden.
                    cropUG[cropSuo].MyImage.color = new Color(1, 1, 1, 1);//看得见
                    cropUG[cropSuo].MyImage.raycastTarget = true;//可以点击
                    cropUG[cropSuo].MaskImage.gameObject.SetActive(true);//看得见
                    cropUG[cropSuo].Price.gameObject.SetActive(false);//皇冠文字不看得见
                    cropUG[cropSuo].A.gameObject.SetActive(true);//皇冠图标看得见
                    break;//退出
                }
            }
            for (int i = cropSuo + 1; i < danyuanshu; ++i)//剩下未解锁的格子应为隐藏的
            {
                // Alpha 0 with raycastTarget off hides a grid and blocks clicks while its
                // GameObject stays active.
                cropUG[i].MyImage.color = new Color(1, 1, 1, 0);//隐藏
                cropUG[i].MyImage.raycastTarget = false;
                cropUG[i].MaskImage.gameObject.SetActive(false);
                cropUG[i].Price.gameObject.SetActive(false);//皇冠文字不看得见
                cropUG[i].A.gameObject.SetActive(false);//皇冠图标不看得见
            }
            #endregion
            #region 遍历fruitUnclockGrid列表 从食物信息添加到页面
            danyuanshu = fruitUG.Length;//长度
            // guo starts at fruitUG.Length for the all-unlocked case, just as cropSuo does.
            int guo = danyuanshu;//水果里面
            for (int i = 0; i < danyuanshu; ++i)
            {
                if (!fruitUG[i].isUnclock)//有一个为解锁，判断小格子是否不是解锁的
                {
                    guo = i;//找到第一个未解锁的，记录，退出，在UnclockGrid的解锁按钮事件里面应添加解锁后刷新UnclockPanel页面的方法
                    //在是装水果的列表里面
                    fruitUG[guo].MyImage.color = new Color(1, 1, 1, 1);//看得见
                    fruitUG[guo].MyImage.raycastTarget = true;//可以点击
                    fruitUG[guo].MaskImage.gameObject.SetActive(true);//看得见
                    fruitUG[guo].Price.gameObject.SetActive(false);//皇冠文字不看得见
                    fruitUG[guo].A.gameObject.SetActive(true);//皇冠图标看得见
                    break;//退出
                }
            }
            for (int i = guo + 1; i < danyuanshu; ++i)//剩下未解锁的格子应为隐藏的
            {
                fruitUG[i].MyImage.color = new Color(1, 1, 1, 0);//隐藏
                fruitUG[i].MyImage.raycastTarget = false;
                fruitUG[i].MaskImage.gameObject.SetActive(false);
                fruitUG[i].Price.gameObject.SetActive(false);//皇冠文字不看得见
                fruitUG[i].A.gameObject.SetActive(false);//皇冠图标不看得见
            }
            #endregion
            //分情况调整content的size
            int h2 = Mathf.CeilToInt(cropSuo / 2f);
            // h2 is the number of crop rows at two per row (cropSuo 7 gives ceil(3.5) = 4), and h3
            // is the fruit index at one per row; the taller of the two decides the height.
            int h3 = guo;

            #region Content size
            if (h2 < 3 && h3 < 3)
            {
                // When both are under 3 rows the height is fixed at 786.
                rectTransform.sizeDelta = new Vector2(590, 786);
            }
            else if (h2 >= h3)
            {
                if (h2 < 6)
                {
                    // 100 + 80 per row + 180 per row plus one: h2 = 4 gives 100 + 320 + 900 =
                    // 1320. For h2 of 6 or more this branch leaves the previous size as it was.
                    rectTransform.sizeDelta = new Vector2(590, 100 + h2 * 80 + 180 * (h2 + 1));
                }
            }
            else
            {
                if (h3 < 5)
                {
                    rectTransform.sizeDelta = new Vector2(590, 100 + h3 * 80 + 180 * (h3 + 1));
                }
                else
                {
                    // From h3 = 5 the formula uses h3 − 1: h3 = 5 gives 100 + 320 + 900 = 1320,
                    // the same as h3 = 4 gives in the branch above.
                    rectTransform.sizeDelta = new Vector2(590, 100 + (h3 - 1) * 80 + 180 * (h3));
                }
            }
            #endregion
        }
        else //动物背景板
        {
            // The animal board scans livestockUG from index 0 and switches whole GameObjects
            // instead of fading images.
            rectTransform = AnimalUnclockBB.transform.Find("Viewport").Find("Content").GetComponent<RectTransform>();
            danyuanshu = livestockUG.Length;//长度
            cropSuo = danyuanshu;//第一个未解锁的小格子的下标      
            for (int i = 0; i < danyuanshu; ++i)//先遍历livestockUG列表
            {
                if (!livestockUG[i].isUnclock)//有一个为解锁，判断小格子是否不是解锁的
                {
                    cropSuo = i;//找到第一个未解锁的，记录，退出，在UnclockGrid的解锁按钮事件里面应添加解锁后刷新UnclockPanel页面的方法

                    livestockUG[i].gameObject.SetActive(true);//出现

                    #region 饲料的显现
                    //出现相应饲料
                    switch (i)
                    {
                        // Livestock index i from 1 to 4 owns feed grids 2(i − 1) and 2(i − 1) + 1,
                        // for example index 3 → feeds 4 and 5; index 0 has no feed pair here.
                        case 1:
                            livesFeedUG[0].gameObject.SetActive(true);
                            livesFeedUG[1].gameObject.SetActive(true);
                            break;
                        case 2:
                            livesFeedUG[2].gameObject.SetActive(true);
                            livesFeedUG[3].gameObject.SetActive(true);
                            break;
                        case 3:
                            livesFeedUG[4].gameObject.SetActive(true);
                            livesFeedUG[5].gameObject.SetActive(true);
                            break;
                        case 4:
                            livesFeedUG[6].gameObject.SetActive(true);
                            livesFeedUG[7].gameObject.SetActive(true);
                            break;
                        default:
                            break;
                    }
                    #endregion

                    break;//退出
                }
            }
            for (int i = cropSuo + 1; i < danyuanshu; ++i)//剩下未解锁的格子应为隐藏的
            {
                // Each livestock grid after the first locked one is deactivated along with its
                // feed pair; indexes 5 and up have no feed entries.
                livestockUG[i].gameObject.SetActive(false);//消失

                #region 饲料的消失
                //消失相应饲料
                switch (i)
                {
                    case 1:
                        livesFeedUG[0].gameObject.SetActive(false);
                        livesFeedUG[1].gameObject.SetActive(false);
                        break;
                    case 2:
                        livesFeedUG[2].gameObject.SetActive(false);
                        livesFeedUG[3].gameObject.SetActive(false);
                        break;
                    case 3:
                        livesFeedUG[4].gameObject.SetActive(false);
                        livesFeedUG[5].gameObject.SetActive(false);
                        break;
                    case 4:
                        livesFeedUG[6].gameObject.SetActive(false);
                        livesFeedUG[7].gameObject.SetActive(false);
                        break;
                    default:
                        break;
                }
                #endregion

            }
            //分情况调整content的size
            if (cropSuo < 3)
            {
                // Below 3 the height is fixed at 786; from 3 to 5 the plant board's formula
                // applies (cropSuo 4 → 1320); from 6 on the size is left unchanged.
                rectTransform.sizeDelta = new Vector2(590, 786);
            }
            else if (cropSuo < 6)
            {
                rectTransform.sizeDelta = new Vector2(590, 100 + cropSuo * 80 + 180 * (cropSuo + 1));
            }


        }
    }
    #endregion
}
