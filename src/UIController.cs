/*
 * Drives the main-screen HUD as a scene-wide singleton: it finds child UI objects by name the
 * first time each is used and caches them, and it reacts to the HUD buttons. Coin and leaf totals
 * are read back from their labels, while the setters also store the value through GameController
 * and save it. The sign button slides a panel in or out; while that panel is open, a coroutine
 * refreshes the remaining order goods and the task progress once per second. The other buttons
 * wait for ScaleChangeController's button animation to finish before they open their panels, most
 * with a drop-and-settle motion. Start must run after the other panel singletons exist, because it
 * adjusts their positions.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class UIController : MonoBehaviour {
    /// <summary>
    /// Set in Awake, so other scripts can use it from Start onward; if several instances Awake, the
    /// last one wins.
    /// </summary>
    public static UIController instance;

    /// <summary>
    /// Shared flag that this class sets to true whenever it opens a panel or starts the lead;
    /// nothing in this class sets it back to false.
    /// </summary>
    public static bool isDragOnUI;

    private Vector3[] fiveGoodsPos;

    public int plantUnclockBBDisableTime;
    public int animalUnclockBBDisableTime;
    public int functionUnclockBBDisableTime;

    /// <summary>
    /// Records whether the sign button was visible when GoToUIPanel hid it, so that GoOutUIPanel
    /// brings it back only if it was shown before.
    /// </summary>
    public bool SignButtonIsShow=false;

    private void Awake() {
        instance = this;
    }

    #region UI

    /// <summary>
    /// Each UI property below follows the same pattern: the first read calls Find by name and
    /// caches the result. Unity's null check is also true for destroyed objects, so a destroyed or
    /// missing child is looked up again on the next read. A missing child makes the chained
    /// GetComponent calls throw.
    /// </summary>
    Transform _CoinLeafBG;
    public Transform CoinLeafBG {
        get {
            if (_CoinLeafBG == null) {
                _CoinLeafBG = transform.Find("CoinLeafBG");
            }
            return _CoinLeafBG;
        }
    }

    Transform _Coin;
    public Transform Coin {
        get {
            if (_Coin == null) {
                _Coin = CoinLeafBG.Find("Coin");
            }
            return _Coin;
        }
    }

    Transform _Leaf;
    public Transform Leaf {
        get {
            if (_Leaf == null) {
                _Leaf = CoinLeafBG.Find("Leaf");
            }
            return _Leaf;
        }
    }

    Text _coinText;
    public Text coinText {
        get {
            if (_coinText == null) {
                _coinText = Coin.GetComponentInChildren<Text>();
            }
            return _coinText;
        }
    }
    /// <summary>
    /// The getter parses the label, so the displayed text is the value that reads return, and
    /// non-numeric text throws a FormatException. The setter writes to onlyNumId, saves it, and
    /// then updates the label. For example, coinNum += 50 with "120" shown saves and displays 170.
    /// </summary>
    public int coinNum {
        get {
            return System.Convert.ToInt32(coinText.text);
        }
        set {
            GameController.instance.onlyNumId.coinNum = value;
            GameController.instance.SaveOnlyNumIdDic(GameController.instance.onlyNumId);
            coinText.text = value.ToString();
        }
    }

    Text _leafText;
    public Text leafText {
        get {
            if (_leafText == null) {
                _leafText = Leaf.GetComponentInChildren<Text>();
            }
            return _leafText;
        }
    }
    /// <summary>
    /// Works like coinNum: reads parse the label, and writes persist through GameController before
    /// the label changes.
    /// </summary>
    public int leafNum {
        get {
            return System.Convert.ToInt32(leafText.text);
        }
        set {
            GameController.instance.onlyNumId.leafNum = value;
            GameController.instance.SaveOnlyNumIdDic(GameController.instance.onlyNumId);
            leafText.text = value.ToString();
        }
    }

    Button _SignButton;
    public Button SignButton {
        get {
            if (_SignButton == null) {
                _SignButton = CoinLeafBG.Find("SignButton").GetComponent<Button>();
            }
            return _SignButton;
        }
    }

    /// <summary>
    /// The panel that IEM slides in and out; it sits under the sign button's hierarchy and rests at
    /// its parent's position when open.
    /// </summary>
    Transform _TwoBG;
    public Transform TwoBG {
        get {
            if (_TwoBG == null) {
                _TwoBG = SignButton.transform.Find("TwoBG");
            }
            return _TwoBG;
        }
    }

    /// <summary>
    /// Rotated back and forth by IEM as a short wobble each time the panel opens or closes.
    /// </summary>
    Transform _ShowBG;
    public Transform ShowBG {
        get {
            if (_ShowBG == null) {
                _ShowBG = SignButton.transform.Find("ShowBG");
            }
            return _ShowBG;
        }
    }

    /// <summary>
    /// Holds the one or two goods the current sign order still needs; it is hidden when no order
    /// grid is signed.
    /// </summary>
    Transform _OBG;
    public Transform OBG {
        get {
            if (_OBG == null) {
                _OBG = TwoBG.transform.Find("OBG");
            }
            return _OBG;
        }
    }

    Image _Good1;
    public Image Good1 {
        get {
            if (_Good1 == null) {
                _Good1 = OBG.transform.Find("Good1").GetComponent<Image>();
            }
            return _Good1;
        }
    }
    Text _Num1Text;
    public Text Num1Text {
        get {
            if (_Num1Text == null) {
                _Num1Text = Good1.GetComponentInChildren<Text>();
            }
            return _Num1Text;
        }
    }
    /// <summary>
    /// The remaining count of the first good, kept only in its label; IEF rewrites it every second
    /// while the panel is open.
    /// </summary>
    public int Num1 {
        get {
            return System.Convert.ToInt32(Num1Text.text);
        }
        set {
            Num1Text.text = value.ToString();
        }
    }

    Image _Good2;
    public Image Good2 {
        get {
            if (_Good2 == null) {
                _Good2 = OBG.transform.Find("Good2").GetComponent<Image>();
            }
            return _Good2;
        }
    }
    Text _Num2Text;
    public Text Num2Text {
        get {
            if (_Num2Text == null) {
                _Num2Text = Good2.GetComponentInChildren<Text>();
            }
            return _Num2Text;
        }
    }
    public int Num2 {
        get {
            return System.Convert.ToInt32(Num2Text.text);
        }
        set {
            Num2Text.text = value.ToString();
        }
    }

    /// <summary>
    /// Holds the online task line: TaskText shows the description and TaskNum shows how many steps
    /// remain.
    /// </summary>
    Transform _OOBG;
    public Transform OOBG {
        get {
            if (_OOBG == null) {
                _OOBG = TwoBG.transform.Find("OOBG");
            }
            return _OOBG;
        }
    }

    Text _TaskText;
    public Text TaskText {
        get {
            if (_TaskText == null) {
                _TaskText = OOBG.transform.Find("TaskText").GetComponent<Text>();
            }
            return _TaskText;
        }
    }

    Text _TaskNum;
    public Text TaskNum {
        get {
            if (_TaskNum == null) {
                _TaskNum = OOBG.transform.Find("TaskNum").GetComponent<Text>();
            }
            return _TaskNum;
        }
    }
    /// <summary>
    /// Parsed from and written to the TaskNum label; IEF sets it to the task's target minus the
    /// progress counter.
    /// </summary>
    public int TaskNeedNum {
        get {
            return System.Convert.ToInt32(TaskNum.text);
        }
        set {
            TaskNum.text = value.ToString();
        }
    }

    Button _storehouseButton;
    public Button storehouseButton {
        get {
            if (_storehouseButton == null) {
                _storehouseButton = transform.Find("StorehouseButton").GetComponent<Button>();
            }
            return _storehouseButton;
        }
    }

    /// <summary>
    /// Found under StorehousePanel.instance instead of this transform, so that singleton must exist
    /// before the first read.
    /// </summary>
    GameObject _storehouseBG;
    public GameObject storehouseBG {
        get {
            if (_storehouseBG==null) {
                _storehouseBG = StorehousePanel.instance.transform.Find("StorehouseBG").gameObject;
            }
            return _storehouseBG;
        }
    }

    Transform _orderFormPanel;
    public Transform orderFormPanel {
        get {
            if (_orderFormPanel == null) {
                _orderFormPanel = transform.Find("OrderFormPanel");
            }
            return _orderFormPanel;
        }
    }

    //解锁panel
    Transform _UnclockPanelP;
    public Transform UnclockPanelP {
        get {
            if (_UnclockPanelP == null) {
                _UnclockPanelP = transform.Find("UnclockPanel");
            }
            return _UnclockPanelP;
        }
    }

    Transform _FourButtonsParent;
    public Transform FourButtonsParent {
        get {
            if (_FourButtonsParent == null) {
                _FourButtonsParent = transform.Find("FourButtonsParent");
            }
            return _FourButtonsParent;
        }
    }
    Transform _FourButtons;
    public Transform FourButtons {
        get {
            if (_FourButtons == null) {
                _FourButtons = FourButtonsParent.transform.Find("FourButtons");
            }
            return _FourButtons;
        }
    }

    Button _SettingButton;
    public Button SettingButton {
        get {
            if (_SettingButton == null) {
                _SettingButton = FourButtons.transform.Find("SettingButton").GetComponent<Button>();
            }
            return _SettingButton;
        }
    }

    Button _AchievementButton;
    public Button AchievementButton {
        get {
            if (_AchievementButton == null) {
                _AchievementButton = FourButtons.transform.Find("AchievementButton").GetComponent<Button>();
            }
            return _AchievementButton;
        }
    }

    Button _CameraButton;
    public Button CameraButton {
        get {
            if (_CameraButton == null) {
                _CameraButton = FourButtons.transform.Find("CameraButton").GetComponent<Button>();
            }
            return _CameraButton;
        }
    }

    Transform _CanRewardNumBG;
    public Transform CanRewardNumBG {
        get {
            if (_CanRewardNumBG==null) {
                _CanRewardNumBG = AchievementButton.transform.Find("CanRewardNumBG");
            }
            return _CanRewardNumBG;
        }
    }
    Text _CanRewardNumText;
    public Text CanRewardNumText {
        get {
            if (_CanRewardNumText==null) {
                _CanRewardNumText = CanRewardNumBG.GetComponentInChildren<Text>();
            }
            return _CanRewardNumText;
        }
    }

    Button _UpDownButton;
    public Button UpDownButton {
        get {
            if (_UpDownButton == null) {
                _UpDownButton = transform.Find("UpDownButton").GetComponent<Button>();
            }
            return _UpDownButton;
        }
    }

    GameObject _SharePanel;
    public GameObject SharePanel {
        get {
            if (_SharePanel == null) {
                _SharePanel = transform.Find("SharePanel").gameObject;
            }
            return _SharePanel;
        }
    }

    Button _ShareButton;
    public Button ShareButton {
        get {
            if (_ShareButton == null) {
                _ShareButton = SharePanel.transform.Find("ShareButton").GetComponent<Button>();
            }
            return _ShareButton;
        }
    }

    Button _ShareXButton;
    public Button ShareXButton {
        get {
            if (_ShareXButton == null) {
                _ShareXButton = SharePanel.transform.Find("ShareXButton").GetComponent<Button>();
            }
            return _ShareXButton;
        }
    }

    /// <summary>
    /// Blocks UpDownButtonOnClick from the moment the four-button bar starts moving until
    /// IEFourButMove has finished.
    /// </summary>
    private bool canOnClick = true;

    Transform _achievementPanel;
    public Transform _AchievementPanel {
        get {
            if (_achievementPanel == null) {
                _achievementPanel = transform.Find("AchievementPanel");
            }
            return _achievementPanel;
        }
    }

    Transform _specialSellPanel;
    public Transform _SpecialSellPanel {
        get {
            if (_specialSellPanel == null) {
                _specialSellPanel = transform.Find("SpecialSellPanel");
            }
            return _specialSellPanel;
        }
    }

    Transform _repertoryPanel;
    public Transform repertoryPanel {
        get {
            if (_repertoryPanel == null) {
                _repertoryPanel = transform.Find("RepertoryPanel");
            }
            return _repertoryPanel;
        }
    }

    Transform _UpRepertoryBG;
    public Transform UpRepertoryBG {
        get {
            if (_UpRepertoryBG == null) {
                _UpRepertoryBG = repertoryPanel.Find("UpRepertoryBG");
            }
            return _UpRepertoryBG;
        }
    }

    Transform _SpiritPanel;
    public Transform SpiritPanel {
        get {
            if (_SpiritPanel == null) {
                _SpiritPanel = transform.Find("SpiritPanel");
            }
            return _SpiritPanel;
        }
    }

    GameObject _UnclockLandPanel;
    public GameObject UnclockLandPanel {
        get {
            if (_UnclockLandPanel == null) {
                _UnclockLandPanel = transform.Find("UnclockLandPanel").gameObject;
            }
            return _UnclockLandPanel;
        }
    }
    //加载panel
    Image _LoadingPanelImage;
    public Image LoadingPanelImage {
        get {
            if (_LoadingPanelImage == null) {
                _LoadingPanelImage = transform.Find("LoadingPanel").GetComponent<Image>();
            }
            return _LoadingPanelImage;
        }
    }

    //引导panel
    Transform _LeadPanel;
    public Transform LeadPanel {
        get {
            if (_LeadPanel == null) {
                _LeadPanel = transform.Find("LeadPanel");
            }
            return _LeadPanel;
        }
    }
    /// <summary>
    /// Activates the lead panel before calling LeadShow, so LeadPanelS works on an active object,
    /// and marks input as being on the UI.
    /// </summary>
    public void StartLead(int chapterNum) {
        LeadPanel.gameObject.SetActive(true);
        isDragOnUI = true;
        LeadPanelS.instance.LeadShow(chapterNum);
    }

    Transform _CarnivalPanel;
    public Transform CarnivalPanel {
        get {
            if (_CarnivalPanel == null) {
                _CarnivalPanel = transform.Find("CarnivalPanel");
            }
            return _CarnivalPanel;
        }
    }

    Transform _OperatePanel;
    public Transform OperatePanel {
        get {
            if (_OperatePanel == null) {
                _OperatePanel = transform.Find("OperatePanel");
            }
            return _OperatePanel;
        }
    }
    GameObject _SettingPanel;
    public GameObject SettingPanel {
        get {
            if (_SettingPanel==null) {
                _SettingPanel = transform.Find("SettingPanel").gameObject;
            }
            return _SettingPanel;
        }
    }
    #endregion

    /// <summary>
    /// Each listener is added once here; the rest of Start positions the repertory panel and runs
    /// the notch adaptation.
    /// </summary>
    private void Start() {
        //仓库
        storehouseButton.onClick.AddListener(StorehouseButtonOnClick);
        //上下按钮
        UpDownButton.onClick.AddListener(UpDownButtonOnClick);
        //清除按钮
        CameraButton.onClick.AddListener(ClearButtonOnClick);
        //分享按钮
        ShareButton.onClick.AddListener(ShareButtonOnClick);
        ShareXButton.onClick.AddListener(ShareXButtonOnClick);
        //设置按钮
        SettingButton.onClick.AddListener(SettingButtonOnClick);
        //引导按钮
        AchievementButton.onClick.AddListener(AchievementButtonOnClick);
        //签到
        SignButton.onClick.AddListener(SignButtonOnClick);
        // The upper repertory panel's rest position is saved before it is moved away, so other
        // code can restore it later; AdaptationPhone then shifts this saved value, not the parked
        // transform.
        RepertoryPanel.upRepertoryBGInitPos = RepertoryPanel.instance.upRepertoryBG.transform.position;
        // Parks the panel 1000 units below its place in world space, so it starts off-screen.
        RepertoryPanel.instance.upRepertoryBG.transform.position = Vector3.down * 1000;
        if (DontDisScript.isLiuHaiDevice) {
            print("屏幕尺寸适配");
            // Scales a 60-unit offset by screen height against 2436. For example, a 2436-pixel
            // screen gives 60, and 1792 gives 60*1792/2436 ≈ 44.1, which rounds to 44.
            var sizeNum = Mathf.RoundToInt(60 * Screen.height / 2436f);
            AdaptationPhone(sizeNum);
        }
        // Lets the first sign click start IEM, and sets two CardItem statics to true.
        moveIsOver = true;
        CardItem.canPlant = true;
        CardItem.canAddTime = true;
    }

    /// <summary>
    /// Shifts HUD elements by sizeNum world units. Top elements, such as the coin bar, the four
    /// buttons and the storehouse button, move down; the bottom repertory open/close button and the
    /// OperatePanelS elements move up. The saved upper repertory rest position also moves up.
    /// </summary>
    void AdaptationPhone(int sizeNum) {
        CoinLeafBG.transform.position += Vector3.down * sizeNum;
        FourButtonsParent.position += Vector3.down * sizeNum;
        UpDownButton.transform.position += Vector3.down * sizeNum;
        storehouseButton.transform.position += Vector3.down * sizeNum;

        // Adding Vector3.down lowers the y scale by 0.1 each time this runs, for example from 1 to
        // 0.9.
        RepertoryPanel.instance.downRepertoryBG.transform.localScale += Vector3.down*0.1f;
        RepertoryPanel.instance.downRepertoryBG.transform.Find("FunctionCardsDown").position += Vector3.down * sizeNum;
        RepertoryPanel.instance.downRepertoryBG.transform.Find("CropCardsDown").position += Vector3.down * sizeNum;
        RepertoryPanel.instance.downRepertoryBG.transform.Find("LivestockCardsDown").position += Vector3.down * sizeNum;
        RepertoryPanel.instance.threeButtons.transform.position += Vector3.down * sizeNum;
        RepertoryPanel.instance.downBGOpenCloseButton.transform.position += Vector3.up * sizeNum;

        // The saved rest position is adjusted here because the transform itself is parked
        // off-screen by Start.
        RepertoryPanel.upRepertoryBGInitPos += Vector3.up * sizeNum;
        GetRewardPanelS.instance.CoinLeafBG.transform.position += Vector3.down * sizeNum;

        OperatePanelS.instance.HarvestToolBG.transform.position += Vector3.up * sizeNum;
        OperatePanelS.instance.TimeInfoBG.transform.position += Vector3.up * sizeNum;
        OperatePanelS.instance.UpLevelPanel.transform.position += Vector3.up * sizeNum;
        OperatePanelS.instance.EditBG.transform.position += Vector3.up * sizeNum;

        print("适配界面结束");
    }

    #region 签到任务面板
    /// <summary>
    /// The refresh coroutine is tied to this flag: setting it true starts IEF and keeps its handle
    /// in cF, and setting it false stops that handle.
    /// </summary>
    public bool SignIsOpen {
        get {
            return _SignIsOpen;
        }
        set {
            if (value) {
                cF = StartCoroutine(IEF());
            } else {
                StopCoroutine(cF);
            }
            _SignIsOpen = value;
        }
    }
    private bool _SignIsOpen;

    private Coroutine cF;

    /// <summary>
    /// Cached by IEM when the panel opens; IEF keeps reading these cached entries even if the
    /// selected grids change while the panel is open.
    /// </summary>
    private OrderInfo orderInfo;
    private OnlineOOGridInfo onlineOOGridInfo;

    /// <summary>
    /// Runs while SignIsOpen is true. Because StartCoroutine runs up to the first yield at once,
    /// the labels are filled in the same call that opens the panel. The remaining goods are what
    /// the order needs minus what the storehouse holds, floored at 0: need 5 with 3 stored shows 2,
    /// and with 7 stored it shows 0. An id of 0 for the second good means there is no second good.
    /// </summary>
    IEnumerator IEF() {
        while (true) {
            if (DescriptionImage.instance.nowSignOGrid != null) {
                Num1 = orderInfo.needGoodNum0-StorehousePanel.instance.GetGoodNumById(orderInfo.needGoodId0);
                if (Num1 < 0) {
                    Num1 = 0;
                }
                if (orderInfo.needGoodId1!=0) {
                    Num2= orderInfo.needGoodNum1 - StorehousePanel.instance.GetGoodNumById(orderInfo.needGoodId1);
                    if (Num2 < 0) {
                        Num2 = 0;
                    }
                }
            }
            // The progress counter is chosen by order type. For example, a target of 10 with 10
            // crops planted gives 0, which is below 1, so the task text is replaced by the
            // completion message and the number is hidden. Types not listed leave the labels
            // unchanged.
            if (OrderFormPanel.instance.selectedOOGrid!=null) {
                switch (onlineOOGridInfo.orderFormType) {
                    case OrderFormType.plantCropType:
                        TaskNeedNum= onlineOOGridInfo.needNum - OrderFormPanel.instance.sixTypeNum.plantCropNum;
                        if (TaskNeedNum<1) {
                            TaskText.text = "任务完成！";
                            TaskNum.gameObject.SetActive(false);
                        } else {
                            if (!TaskNum.gameObject.activeSelf) {
                                TaskNum.gameObject.SetActive(true);
                            }
                        }
                        break;
                    case OrderFormType.getCropType:
                        TaskNeedNum = onlineOOGridInfo.needNum - OrderFormPanel.instance.sixTypeNum.getCropNum;
                        if (TaskNeedNum < 1) {
                            TaskText.text = "任务完成！";
                            TaskNum.gameObject.SetActive(false);
                        } else {
                            if (!TaskNum.gameObject.activeSelf) {
                                TaskNum.gameObject.SetActive(true);
                            }
                        }
                        break;
                    case OrderFormType.feedLivestockType:
                        TaskNeedNum = onlineOOGridInfo.needNum - OrderFormPanel.instance.sixTypeNum.feedLivestockNum;
                        if (TaskNeedNum < 1) {
                            TaskText.text = "任务完成！";
                            TaskNum.gameObject.SetActive(false);
                        } else {
                            if (!TaskNum.gameObject.activeSelf) {
                                TaskNum.gameObject.SetActive(true);
                            }
                        }
                        break;
                    case OrderFormType.getLivestockType:
                        TaskNeedNum = onlineOOGridInfo.needNum - OrderFormPanel.instance.sixTypeNum.getLivestockNum;
                        if (TaskNeedNum < 1) {
                            TaskText.text = "任务完成！";
                            TaskNum.gameObject.SetActive(false);
                        } else {
                            if (!TaskNum.gameObject.activeSelf) {
                                TaskNum.gameObject.SetActive(true);
                            }
                        }
                        break;
                    case OrderFormType.disVariaType:
                        TaskNeedNum = onlineOOGridInfo.needNum - OrderFormPanel.instance.sixTypeNum.disVariaNum;
                        if (TaskNeedNum < 1) {
                            TaskText.text = "任务完成！";
                            TaskNum.gameObject.SetActive(false);
                        } else {
                            if (!TaskNum.gameObject.activeSelf) {
                                TaskNum.gameObject.SetActive(true);
                            }
                        }
                        break;
                    default:
                        break;
                }
            }
            // Refreshes once per second instead of every frame.
            yield return new WaitForSeconds(1f);
        }
    }


    #region Sign与BB组合
    /// <summary>
    /// Clicks are ignored while a slide is still running, but the button sound plays on every
    /// click.
    /// </summary>
    public void SignButtonOnClick() {
        if (moveIsOver) {
            StartCoroutine(IEM());
        }
        AudioController.Play(Resources.Load<AudioClip>("AudioRes/Tool/button"), transform.position, false, DontDisScript.instance.otherVolume);
    }

    /// <summary>
    /// False from the start of IEM until its slide finishes; it blocks overlapping toggles.
    /// </summary>
    private bool moveIsOver;
    /// <summary>
    /// Toggles the panel. The wobble rotates ShowBG by 1 degree per frame for 11 frames, then back
    /// for 11 frames, so it ends where it began. Meanwhile each frame covers 20% of the remaining
    /// distance. A 2000-unit trip drops below 1 unit after 35 frames, since 2000·0.8^35 &lt; 1, and
    /// then snaps to the target.
    /// </summary>
    IEnumerator IEM() {
        moveIsOver = false;
        yield return null;

        int farme = 0;
        int a=1;
        int num = 0;
        if (SignIsOpen) {
            // The closed position is 2000 world units to the right of the panel's parent.
            var targetPos = TwoBG.transform.parent.position+Vector3.right*2000;
            do {
                yield return null;
                if (num < 2) {
                    ++(farme);
                    ShowBG.transform.Rotate(Vector3.forward, a);
                    if (farme > 10) {
                        a = -a;
                        farme = 0;
                        ++(num);
                    }
                }
                TwoBG.transform.position = Vector3.Lerp(TwoBG.transform.position, targetPos, 0.2f);
            } while (!(Vector3.Distance(TwoBG.transform.position, targetPos) < 1));
            TwoBG.transform.position = targetPos;
            moveIsOver = true;
            // Cleared only after the panel is off-screen, so the numbers keep refreshing while it
            // slides away.
            SignIsOpen = false;
        } else {
            // Both goods are hidden first, so a second good left from an earlier order does not
            // stay visible when the new order needs only one.
            Good1.gameObject.SetActive(false);
            Good2.gameObject.SetActive(false);
            if (DescriptionImage.instance.nowSignOGrid!=null) {
                OBG.gameObject.SetActive(true);
                // Dictionary indexing throws if the grid number has no entry in orderInfoDic.
                orderInfo = OrderFormPanel.orderInfoDic[DescriptionImage.instance.nowSignOGrid.oGridNum];
                Good1.gameObject.SetActive(true);
                // The icon is the sprite of a prefab's SpriteRenderer, loaded from Resources at
                // the goods entry's imagePath.
                Good1.sprite = Resources.Load<GameObject>(StorehousePanel.goodsDic[orderInfo.needGoodId0].imagePath).GetComponent<SpriteRenderer>().sprite;
                if (orderInfo.needGoodId1!=0) {
                    Good2.gameObject.SetActive(true);
                    Good2.sprite = Resources.Load<GameObject>(StorehousePanel.goodsDic[orderInfo.needGoodId1].imagePath).GetComponent<SpriteRenderer>().sprite;
                }
            } else {
                OBG.gameObject.SetActive(false);
            }
            if (OrderFormPanel.instance.selectedOOGrid!=null) {
                OOBG.gameObject.SetActive(true);
                onlineOOGridInfo = OrderFormPanel.onlineOOGridInfoDic[OrderFormPanel.instance.selectedOOGrid.ooGridNum];
                TaskText.text = onlineOOGridInfo.desStr;
            } else {
                OOBG.gameObject.SetActive(false);
            }

            // Set before the slide starts, so IEF fills in the counts right away and they are
            // current while the panel moves in.
            SignIsOpen = true;
            var targetPos = TwoBG.transform.parent.position;
            do {
                yield return null;
                if (num < 2) {
                    ++(farme);
                    ShowBG.transform.Rotate(Vector3.back, a);
                    if (farme > 10) {
                        a = -a;
                        farme = 0;
                        ++(num);
                    }
                }
                TwoBG.transform.position = Vector3.Lerp(TwoBG.transform.position, targetPos, 0.2f);
            } while (!(Vector3.Distance(TwoBG.transform.position, targetPos) < 1));
            TwoBG.transform.position = targetPos;
            moveIsOver = true;
        }
    }
    #endregion

    #endregion

    #region 设置按钮方法
    /// <summary>
    /// The panel opens only if no button scale animation is running; the sound and SettingEnter
    /// still run on every click.
    /// </summary>
    public void SettingButtonOnClick() {
        if (ScaleChangeController.instance.csCortinue == null) {
            isDragOnUI = true;
            ScaleChangeController.instance.ButtonChangeScale(SettingButton.transform);
            StartCoroutine(IEWait5());
        }
        AudioController.Play(Resources.Load<AudioClip>("AudioRes/Tool/button"), transform.position, false, DontDisScript.instance.otherVolume);
        TianTiController.instance.SettingEnter();

    }

    /// <summary>
    /// Waits for the button scale animation to end, then drops the panel from y = 50 at 5 units per
    /// frame, slowing by 0.1 each frame. After 13 frames it has moved 5·13 − 0.05·13·12 = 57.2
    /// units to y ≈ −7.2, which passes −6.
    /// </summary>
    IEnumerator IEWait5() {
        do {
            yield return null;
        } while (!(ScaleChangeController.instance.csCortinue == null));
        SettingPanel.SetActive(true);
        SettingPanelS.instance.MovePanel.localPosition = Vector3.up*50;
        float i = 5;
        do {
            yield return null;
            SettingPanelS.instance.MovePanel.localPosition += Vector3.down * i;
            if (i > 0) {
                i -= 0.1f;
            }
        } while (!(SettingPanelS.instance.MovePanel.localPosition.y<-6));
        // The rebound starts at 1 unit per frame and slows toward a small floor until y goes above
        // 0; it then snaps to exactly zero.
        i = 1;
        do {
            yield return null;
            SettingPanelS.instance.MovePanel.localPosition += Vector3.up * i;
            if (i>0.2f) {
                i -= 0.1f;
            }
        } while (!(SettingPanelS.instance.MovePanel.localPosition.y>0));
        SettingPanelS.instance.MovePanel.localPosition = Vector3.zero;
    }
    #endregion

    #region 打开仓库面板
    /// <summary>
    /// Swaps the music: the main background track is paused, and a looping storehouse track starts,
    /// with its handle stored in cangkuAC. The argument 3 is passed through to ResManager as it
    /// stands.
    /// </summary>
    public void StorehouseButtonOnClick() {
        ResManager.instance.LoadOrRelease(3,true);
        isDragOnUI = true;
        StartCoroutine(IES());
        ReadDicLoading.instance.mainBGMAC.Pause();
        ReadDicLoading.instance.cangkuAC = AudioController.Play(ResManager.instance.cangKu, Vector3.zero, true, DontDisScript.instance.bgmVolume);
        AudioController.Play(Resources.Load<AudioClip>("AudioRes/Tool/button"), transform.position, false, DontDisScript.instance.otherVolume);
    }

    /// <summary>
    /// Moves the panel root to its local origin to bring it on-screen, plays the same
    /// drop-and-rebound motion as the settings panel, and calls UpConentButDy only after the panel
    /// has landed.
    /// </summary>
    IEnumerator IES() {
        StorehousePanel.instance.transform.localPosition = Vector3.zero;
        StorehousePanel.instance.MovePanel.localPosition=Vector3.up*50;
        float i = 5;
        do {
            yield return null;
            StorehousePanel.instance.MovePanel.localPosition += Vector3.down * i;
            if (i > 0) {
                i -= 0.1f;
            }
        } while (!(StorehousePanel.instance.MovePanel.localPosition.y < -6));
        i = 1;
        do {
            yield return null;
            StorehousePanel.instance.MovePanel.localPosition += Vector3.up * i;
            if (i > 0.2f) {
                i -= 0.1f;
            }
        } while (!(StorehousePanel.instance.MovePanel.localPosition.y > 0));
        StorehousePanel.instance.MovePanel.localPosition = Vector3.zero;
        StorehousePanel.instance.UpConentButDy();
    }
    #endregion

    #region UpDownButtonOnClick
    /// <summary>
    /// Needs both canOnClick and no running scale animation. A bar within 5 units of its parent
    /// counts as at rest, so the click hides it; otherwise the click brings it back. The button
    /// sprite is swapped to match.
    /// </summary>
    public void UpDownButtonOnClick() {
        if (!canOnClick)
            return;
        if (ScaleChangeController.instance.csCortinue == null) {
            canOnClick = false;
            ScaleChangeController.instance.ButtonChangeScale(UpDownButton.transform);
            if (Vector3.Distance(FourButtons.transform.position, FourButtonsParent.position) < 5) {
                // The string overload of StartCoroutine passes the single int argument that
                // selects the direction.
                StartCoroutine("IEFourButMove", 0);
                UpDownButton.GetComponent<Image>().sprite = Resources.Load<GameObject>("SpritePre/UILoad/UI_07").GetComponent<SpriteRenderer>().sprite;
            } else {
                StartCoroutine("IEFourButMove", 1);
                UpDownButton.GetComponent<Image>().sprite = Resources.Load<GameObject>("SpritePre/UILoad/UI_01").GetComponent<SpriteRenderer>().sprite;
            }
        }
        AudioController.Play(Resources.Load<AudioClip>("AudioRes/Tool/button"), transform.position, false, DontDisScript.instance.otherVolume);


    }
    /// <summary>
    /// With 0, the bar moves 1200 units up from where it is; 1200·0.8^32 &lt; 1, so it arrives
    /// after 32 frames. Any other value pulls it back to its parent and resets localPosition to
    /// zero. canOnClick is restored only when the move ends.
    /// </summary>
    IEnumerator IEFourButMove(int num) {
        if (num == 0) {
            var targetPos = FourButtons.position + Vector3.up * 1200;
            do {
                yield return null;
                FourButtons.position = Vector3.Lerp(FourButtons.position, targetPos, 0.2f);
            } while (!(Vector3.Distance(FourButtons.position, targetPos) < 1));
            FourButtons.position = targetPos;
            canOnClick = true;
        } else {
            do {
                yield return null;
                FourButtons.position = Vector3.Lerp(FourButtons.position, FourButtons.parent.position, 0.2f);
            } while (!(Vector3.Distance(FourButtons.position, FourButtons.parent.position) < 1));
            FourButtons.localPosition = Vector3.zero;
            canOnClick = true;
        }
    }
    #endregion

    #region 清除屏幕上ui按钮

    /// <summary>
    /// Wired to CameraButton in Start. It hides the HUD after the button's scale animation instead
    /// of opening a panel.
    /// </summary>
    public void ClearButtonOnClick() {
        if (ScaleChangeController.instance.csCortinue == null) {
            ScaleChangeController.instance.ButtonChangeScale(CameraButton.transform);
            StartCoroutine(IEWait3());
        }
        AudioController.Play(Resources.Load<AudioClip>("AudioRes/Tool/button"), transform.position, false, DontDisScript.instance.otherVolume);
    }

    /// <summary>
    /// Allows the screen to rotate, waits one frame, then hides the HUD pieces and shows the share
    /// panel. ShareXButtonOnClick undoes each step.
    /// </summary>
    IEnumerator IEWait3() {
        do {
            yield return null;
        } while (!(ScaleChangeController.instance.csCortinue == null));
        Screen.orientation = ScreenOrientation.AutoRotation;
        yield return null;
        FourButtons.gameObject.SetActive(false);
        UpDownButton.gameObject.SetActive(false);
        // The parents of the coin and leaf labels are the Coin and Leaf objects, which sit under
        // CoinLeafBG, and CoinLeafBG is hidden as well.
        coinText.transform.parent.gameObject.SetActive(false);
        leafText.transform.parent.gameObject.SetActive(false);
        repertoryPanel.gameObject.SetActive(false);
        CoinLeafBG.gameObject.SetActive(false);
        SharePanel.SetActive(true);
    }
    #endregion

    #region 分享按钮
    /// <summary>
    /// Only plays the sound and shows a hint message; no sharing happens.
    /// </summary>
    public void ShareButtonOnClick() {
        AudioController.Play(Resources.Load<AudioClip>("AudioRes/Tool/button"), transform.position, false,DontDisScript.instance.otherVolume);
        HintsParent.instance.ShowHintText("功能待开放！");
    }
    /// <summary>
    /// Locks the screen to portrait again and restores the same HUD pieces that IEWait3 hid.
    /// </summary>
    void ShareXButtonOnClick() {
        Screen.orientation = ScreenOrientation.Portrait;
        FourButtons.gameObject.SetActive(true);
        UpDownButton.gameObject.SetActive(true);
        coinText.transform.parent.gameObject.SetActive(true);
        leafText.transform.parent.gameObject.SetActive(true);
        repertoryPanel.gameObject.SetActive(true);
        CoinLeafBG.gameObject.SetActive(true);
        SharePanel.SetActive(false);
        AudioController.Play(Resources.Load<AudioClip>("AudioRes/Tool/button"), transform.position, false,DontDisScript.instance.otherVolume);
    }
    #endregion

    #region 切换界面显示隐藏的ui
    /// <summary>
    /// Hides the same HUD set as IEWait3 but does not open the share panel; ShowMainScreenUI is its
    /// exact reverse.
    /// </summary>
    public void ClearMainScreenUI() {
        FourButtons.gameObject.SetActive(false);
        UpDownButton.gameObject.SetActive(false);
        coinText.transform.parent.gameObject.SetActive(false);
        leafText.transform.parent.gameObject.SetActive(false);
        repertoryPanel.gameObject.SetActive(false);
        CoinLeafBG.gameObject.SetActive(false);
    }
    
    /// <summary>
    /// Switches the active camera back to the main one and asks the house UI to hide its own
    /// elements; GoToHouseScreen does the mirror image.
    /// </summary>
    public void GoToMainScreen() {
        ShowMainScreenUI();
        GameController.mainCamera.gameObject.SetActive(true);
        MasterHouseController.materHCamera.gameObject.SetActive(false);
        MasterHouseUIController.instance.ClearHouseScreenUI();
    }

    public void GoToHouseScreen() {
        ClearMainScreenUI();
        GameController.mainCamera.gameObject.SetActive(false);
        MasterHouseController.materHCamera.gameObject.SetActive(true);
        MasterHouseUIController.instance.ShowHouseScreenUI();
    }

    public void ShowMainScreenUI() {
        FourButtons.gameObject.SetActive(true);
        UpDownButton.gameObject.SetActive(true);
        coinText.transform.parent.gameObject.SetActive(true);
        leafText.transform.parent.gameObject.SetActive(true);
        repertoryPanel.gameObject.SetActive(true);
        CoinLeafBG.gameObject.SetActive(true);
    }
    #endregion

    #region 任务系列方法
    /// <summary>
    /// The panel opens only if no scale animation is running; AchiEnter is called on every click.
    /// </summary>
    public void AchievementButtonOnClick() {
        if (ScaleChangeController.instance.csCortinue == null) {
            ScaleChangeController.instance.ButtonChangeScale(AchievementButton.transform);
            StartCoroutine(IEWait1());
        }
        AudioController.Play(Resources.Load<AudioClip>("AudioRes/Tool/button"), transform.position, false, DontDisScript.instance.otherVolume);
        TianTiController.instance.AchiEnter();
    }

    /// <summary>
    /// After the scale animation, the panel opens only while GameController allows it. Opening
    /// resets canRewardNum to 0, sets canAddProgressNum on Ac, places the panel at its local origin
    /// and hides the sign button.
    /// </summary>
    IEnumerator IEWait1() {
        do {
            yield return null;
        } while (!(ScaleChangeController.instance.csCortinue == null));
        if (GameController.canClickAchButton) {
            GameController.canRewardNum = 0;
            isDragOnUI = true;
            Ac.canAddProgressNum = true;
            _AchievementPanel.gameObject.SetActive(true);
            _AchievementPanel.gameObject.transform.localPosition = Vector3.zero;
            GoToUIPanel();
        }
    }

    /// <summary>
    /// Calls must alternate with GoOutUIPanel: a second call in a row would record the
    /// already-hidden button as not shown.
    /// </summary>
    public void GoToUIPanel() {
        SignButtonIsShow = SignButton.gameObject.activeSelf;
        SignButton.gameObject.SetActive(false);
    }
    /// <summary>
    /// Only re-shows the button; if it was hidden before GoToUIPanel, it stays hidden.
    /// </summary>
    public void GoOutUIPanel() {
        if (SignButtonIsShow) {
            SignButton.gameObject.SetActive(true);
        }
    }
    #endregion
}
