/*
 * Runs a shop panel in which the player picks an item from one of four category scroll views, sets
 * a quantity, and pays for it in coins. Child controls are found by name under the panel's
 * transform the first time each property is read, and are cached after that. TargetHB holds the
 * selected item, and its setter moves the single BuyButton onto it and restores the item selected
 * before. The confirm panel keeps BuyNum and BuyNeedCoinNum in step through the add, minus and
 * slider handlers. A confirmed purchase subtracts coins through CoinNum, which also saves the new
 * total through MasterHouseController.
 */
using System.Collections.Generic;
using System;
using UnityEngine;
using UnityEngine.UI;


public class HouseStorePanelS : MonoBehaviour
{
    /// <summary>
    /// Set in Awake, so other scripts reach the panel through this field; only the last instance to
    /// wake is kept.
    /// </summary>
    public static HouseStorePanelS instance;

    void Awake()
    {
        instance = this;
    }

    /// <summary>
    /// Each control property below follows the same pattern: look the child up by name on first
    /// read, then return the cached value. The null test uses Unity's overloaded equality, so a
    /// destroyed object is looked up again. If a child is renamed, Find returns null and the
    /// GetComponent call that follows throws.
    /// </summary>
    private Transform _GetPanel;
    public Transform GetPanel
    {
        get
        {
            if (_GetPanel == null)
            {
                _GetPanel = transform.Find("GetPanel");
            }
            return _GetPanel;
        }
    }

    private Button _ReturnButton;
    public Button ReturnButton
    {
        get
        {
            // Found under GetPanel, so GetPanel must resolve first; the other controls chain the
            // same way.
            if (_ReturnButton == null) { _ReturnButton = (GetPanel.transform.Find("ReturnButton").GetComponent<Button>()); }
            return _ReturnButton;
        }
    }

    private Image _ShowModeBG;
    public Image ShowModeBG
    {
        get
        {
            if (_ShowModeBG == null)
            {
                _ShowModeBG = GetPanel.Find("ShowModeBG").GetComponent<Image>();
            }
            return _ShowModeBG;
        }
    }


    private Transform _CoinLeafBG;
    /// <summary>
    /// Looked up on the panel root rather than under GetPanel, unlike most controls.
    /// </summary>
    public Transform CoinLeafBG
    {
        get
        {
            if (_CoinLeafBG == null) _CoinLeafBG = transform.Find("CoinLeafBG");
            return _CoinLeafBG;
        }
    }

    private Text _CoinText;
    public Text CoinText
    {
        get
        {
            if (_CoinText == null) _CoinText = CoinLeafBG.Find("Coin").Find("CoinText").GetComponent<Text>();
            return _CoinText;
        }
    }

    /// <summary>
    /// The label text is the stored value: the getter parses it, so text that is not an integer
    /// makes Convert.ToInt32 throw. The setter updates the label and writes the value into
    /// MasterHouseController's onlyNumId, then saves it, so every assignment is persisted.
    /// </summary>
    public int CoinNum
    {
        get
        {
            return Convert.ToInt32(CoinText.text);
        }
        set
        {
            CoinText.text = value.ToString();
            MasterHouseController.insrance.onlyNumId.coinNum = value;
            MasterHouseController.insrance.SaveOnlyNumIdDic(MasterHouseController.insrance.onlyNumId);
        }
    }

    private Text _LeafText;
    public Text LeafText
    {
        get
        {
            if (_LeafText == null) _LeafText = CoinLeafBG.Find("Leaf").Find("LeafText").GetComponent<Text>();
            return _LeafText;
        }
    }

    /// <summary>
    /// Works the same way as CoinNum, but for the leaf label and onlyNumId.leafNum.
    /// </summary>
    public int LeafNum
    {
        get
        {
            return Convert.ToInt32(LeafText.text);
        }
        set
        {
            LeafText.text = value.ToString();
            MasterHouseController.insrance.onlyNumId.leafNum = value;
            MasterHouseController.insrance.SaveOnlyNumIdDic(MasterHouseController.insrance.onlyNumId);
        }
    }

    /// <summary>
    /// There is a single BuyButton; the TargetHB setter reparents it under whichever item is
    /// selected.
    /// </summary>
    private Button _BuyButton;
    public Button BuyButton
    {
        get
        {
            if (_BuyButton == null)
            {
                _BuyButton = GetPanel.transform.Find("BuyButton").GetComponent<Button>();
            }
            return _BuyButton;
        }
    }


    /// <summary>
    /// Parent of the category tabs, the four scroll views, the preview images and the box images.
    /// </summary>
    private Transform _FourSVBG;
    public Transform FourSVBG
    {
        get
        {
            if (_FourSVBG == null)
            {
                _FourSVBG = GetPanel.transform.Find("FourSVBG");
            }
            return _FourSVBG;
        }
    }


    private Image _TargetImageP;
    public Image TargetImageP
    {
        get
        {
            if (_TargetImageP == null)
            {
                _TargetImageP = FourSVBG.Find("TargetImage").GetComponent<Image>();
            }
            return _TargetImageP;
        }
    }


    private Button _RightDirButton;
    public Button RightDirButton
    {
        get
        {
            if (_RightDirButton == null)
            {
                _RightDirButton = FourSVBG.Find("RightDir").GetComponent<Button>();
            }
            return _RightDirButton;
        }
    }


    private Button _LeftDirButton;
    public Button LeftDirButton
    {
        get
        {
            if (_LeftDirButton == null)
            {
                _LeftDirButton = FourSVBG.Find("LeftDir").GetComponent<Button>();
            }
            return _LeftDirButton;
        }
    }


    private Image _NowImageP;
    public Image NowImageP
    {
        get
        {
            if (_NowImageP == null)
            {
                _NowImageP = FourSVBG.Find("NowImage").GetComponent<Image>();
            }
            return _NowImageP;
        }
    }


    private Image _GoImageP;
    public Image GoImageP
    {
        get
        {
            if (_GoImageP == null)
            {
                _GoImageP = FourSVBG.Find("GoImage").GetComponent<Image>();
            }
            return _GoImageP;
        }
    }


    private Image _BoxUp;
    public Image BoxUp
    {
        get
        {
            if (_BoxUp == null)
            {
                _BoxUp = FourSVBG.Find("BoxUp").GetComponent<Image>();
            }
            return _BoxUp;
        }
    }


    private Image _Shine;
    public Image Shine
    {
        get
        {
            if (_Shine == null)
            {
                // Found under BoxUp, not under FourSVBG.
                _Shine = BoxUp.transform.Find("Shine").GetComponent<Image>();
            }
            return _Shine;
        }
    }


    private Image _BoxDown;
    public Image BoxDown
    {
        get
        {
            if (_BoxDown == null)
            {
                _BoxDown = FourSVBG.Find("BoxDown").GetComponent<Image>();
            }
            return _BoxDown;
        }
    }




    private Button _FButton;
    public Button FButton
    {
        get
        {
            if (_FButton == null)
            {
                _FButton = FourSVBG.Find("FButton").GetComponent<Button>();
            }
            return _FButton;
        }
    }


    private Image _FButtonImage;
    public Image FButtonImage
    {
        get
        {
            if (_FButtonImage == null)
            {
                // The Image on the tab button itself; the tab handlers swap its sprite between the
                // on and off states.
                _FButtonImage = FButton.GetComponent<Image>();
            }
            return _FButtonImage;
        }
    }


    private Button _AButton;
    public Button AButton
    {
        get
        {
            if (_AButton == null)
            {
                _AButton = FourSVBG.Find("AButton").GetComponent<Button>();
            }
            return _AButton;
        }
    }

    private Image _AButtonImage;
    public Image AButtonImage
    {
        get
        {
            if (_AButtonImage == null)
            {
                _AButtonImage = AButton.GetComponent<Image>();
            }
            return _AButtonImage;
        }
    }


    private Button _DButton;
    public Button DButton
    {
        get
        {
            if (_DButton == null)
            {
                _DButton = FourSVBG.Find("DButton").GetComponent<Button>();
            }
            return _DButton;
        }
    }


    private Image _DButtonImage;
    public Image DButtonImage
    {
        get
        {
            if (_DButtonImage == null)
            {
                _DButtonImage = DButton.GetComponent<Image>();
            }
            return _DButtonImage;
        }
    }


    private Button _OButton;
    public Button OButton
    {
        get
        {
            if (_OButton == null)
            {
                _OButton = FourSVBG.Find("OButton").GetComponent<Button>();
            }
            return _OButton;
        }
    }


    private Image _OButtonImage;
    public Image OButtonImage
    {
        get
        {
            if (_OButtonImage == null)
            {
                _OButtonImage = OButton.GetComponent<Image>();
            }
            return _OButtonImage;
        }
    }


    private Transform _FurnitureSV;
    public Transform FurnitureSV
    {
        get
        {
            if (_FurnitureSV == null)
            {
                // Each of the four scroll views is switched on through NowSV, which also switches
                // the previous one off.
                _FurnitureSV = FourSVBG.Find("FurnitureSV");
            }
            return _FurnitureSV;
        }
    }


    private Transform _ApplianceSV;
    public Transform ApplianceSV
    {
        get
        {
            if (_ApplianceSV == null)
            {
                _ApplianceSV = FourSVBG.Find("ApplianceSV");
            }
            return _ApplianceSV;
        }
    }


    private Transform _DecorationSV;
    public Transform DecorationSV
    {
        get
        {
            if (_DecorationSV == null)
            {
                _DecorationSV = FourSVBG.Find("DecorationSV");
            }
            return _DecorationSV;
        }
    }

    private Transform _OthersSV;
    public Transform OthersSV
    {
        get
        {
            if (_OthersSV == null)
            {
                _OthersSV = FourSVBG.Find("OthersSV");
            }
            return _OthersSV;
        }
    }
    /// <summary>
    /// Only the setter changes which scroll view is shown; the getter just returns the current one.
    /// </summary>
    private Transform _NowSV;
    public Transform NowSV
    {
        get
        {
            return _NowSV;
        }
        set
        {
            if (_NowSV == null)
            {
                // On the first assignment there is nothing to hide, so only the new view is
                // activated.
                value.gameObject.SetActive(true);
            }
            else
            {
                // The old view is hidden before the new one is shown, so assigning the same view
                // again leaves it active.
                _NowSV.gameObject.SetActive(false);
                value.gameObject.SetActive(true);
            }
            _NowSV = value;
        }
    }



    /// <summary>
    /// The quantity confirmation dialog; it is opened by BuyButtonOnClick and closed by a
    /// successful OK or by Cancel.
    /// </summary>
    private Transform _OkPanel;
    public Transform OkPanel
    {
        get
        {
            if (_OkPanel == null)
            {
                _OkPanel = transform.Find("OkPanel");
            }
            return _OkPanel;
        }
    }



    private Button _OkButton;
    public Button OkButton
    {
        get
        {
            if (_OkButton == null)
            {
                _OkButton = OkPanel.Find("OkButton").GetComponent<Button>();
            }
            return _OkButton;
        }
    }



    private Button _CancelButton;
    public Button CancelButton
    {
        get
        {
            if (_CancelButton == null)
            {
                _CancelButton = OkPanel.Find("CancelButton").GetComponent<Button>();
            }
            return _CancelButton;
        }
    }



    private Button _AddButton;
    public Button AddButton
    {
        get
        {
            if (_AddButton == null)
            {
                _AddButton = OkPanel.Find("AddButton").GetComponent<Button>();
            }
            return _AddButton;
        }
    }


    private Button _MinButton;
    public Button MinButton
    {
        get
        {
            if (_MinButton == null)
            {
                _MinButton = OkPanel.Find("MinButton").GetComponent<Button>();
            }
            return _MinButton;
        }
    }



    private Slider _BuySlider;
    public Slider BuySlider
    {
        get
        {
            if (_BuySlider == null)
            {
                _BuySlider = OkPanel.Find("BuySlider").GetComponent<Slider>();
            }
            return _BuySlider;
        }
    }


    private Text _BuyNeedCoin;
    public Text BuyNeedCoin
    {
        get
        {
            if (_BuyNeedCoin == null)
            {
                _BuyNeedCoin = OkPanel.Find("BuyNeedCoin").GetComponent<Text>();
            }
            return _BuyNeedCoin;
        }
    }


    /// <summary>
    /// Holds the total price for the current quantity, not the unit price. The value lives in the
    /// label text, like CoinNum, but setting it does not save anything.
    /// </summary>
    public int BuyNeedCoinNum
    {
        get
        {
            return Convert.ToInt32(BuyNeedCoin.text);
        }
        set
        {
            BuyNeedCoin.text = value.ToString();
        }
    }

    private Text _BuyNumTex;
    public Text BuyNumText
    {
        get
        {
            if (_BuyNumTex == null)
            {
                _BuyNumTex = OkPanel.Find("BuyNum").GetComponent<Text>();
            }
            return _BuyNumTex;
        }
    }


    /// <summary>
    /// Holds the chosen quantity as label text. It is kept between 1 and 20 by the add and minus
    /// handlers and clamped to at least 1 by the slider handler.
    /// </summary>
    public int BuyNum
    {
        get
        {
            return Convert.ToInt32(BuyNumText.text);
        }
        set
        {
            BuyNumText.text = value.ToString();
        }
    }

    /// <summary>
    /// Stays set after the panel is closed, so the next selection takes the "previous item exists"
    /// branch of the setter.
    /// </summary>
    private HouseBuyItem _TargetHB;

    public HouseBuyItem TargetHB
    {
        get
        {
            return _TargetHB;
        }
        // Selecting an item resets TargetImage's changeNum to 0, shows the item's sprite from
        // mGriditemDic in TargetImageP, highlights the item's parent background, and moves
        // BuyButton onto it. When an earlier item exists, it is also un-highlighted and its sprite
        // and price are restored from mGriditemDic.
        set
        {
            if (_TargetHB == null)
            {
                // Resets before the new sprite is shown, so the purchase id (idNum + changeNum)
                // starts at the item's base id.
                TargetImage.instance.changeNum = 0;
                TargetImageP.sprite = Resources.Load<Sprite>(MasterHouseUIController.mGriditemDic[value.idNum].imagePath);
                value.transform.parent.GetComponent<Image>().sprite = Resources.Load<Sprite>("UIRes/materhouse/A/hbon");
                // Reparenting keeps the button with the item as the scroll view moves; the
                // position is then snapped to the item's ButtonPos marker.
                BuyButton.transform.SetParent(value.transform);
                BuyButton.transform.position = value.ButtonPos.position;
            }
            else
            {
                TargetImageP.sprite = Resources.Load<Sprite>(MasterHouseUIController.mGriditemDic[value.idNum].imagePath);
                // Uses the old _TargetHB before it is overwritten at the end of the setter.
                _TargetHB.transform.parent.GetComponent<Image>().sprite = Resources.Load<Sprite>("UIRes/materhouse/A/hboff");
                value.transform.parent.GetComponent<Image>().sprite = Resources.Load<Sprite>("UIRes/materhouse/A/hbon");
                BuyButton.transform.SetParent(value.transform);
                BuyButton.transform.position = value.ButtonPos.position;
                // Puts back the previous item's base sprite and unit price, which may have been
                // changed while changeNum was nonzero.
                _TargetHB.ChildImage.sprite = Resources.Load<Sprite>(MasterHouseUIController.mGriditemDic[_TargetHB.idNum].imagePath);
                _TargetHB.NeedCoinNum = MasterHouseUIController.mGriditemDic[_TargetHB.idNum].price;
                TargetImage.instance.changeNum = 0;
            }
            // Assigned last because both branches need the old value first.
            _TargetHB = value;
        }
    }

    // Use this for initialization
    void Start()
    {
        // Listeners are added once here. Reading each property also runs its lazy lookup, so any
        // missing child fails at startup rather than on first click.
        ReturnButton.onClick.AddListener(ReturnButtonOnClick);

        BuyButton.onClick.AddListener(BuyButtonOnClick);

        FButton.onClick.AddListener(FButtonOnClick);
        AButton.onClick.AddListener(AButtonOnClick);
        DButton.onClick.AddListener(DButtonOnClick);
        OButton.onClick.AddListener(OButtonOnClick);
        // Goes through the NowSV setter on its first call, so it only activates FurnitureSV and
        // does not touch the other three views.
        NowSV = FurnitureSV;

        OkButton.onClick.AddListener(OkButtonOnClick);
        CancelButton.onClick.AddListener(CancelButtonOnClick);
        AddButton.onClick.AddListener(AddButtonOnClick);
        MinButton.onClick.AddListener(MinButtonOnClick);
        BuySlider.onValueChanged.AddListener(BuySliderOnClick);

        AdaptationPhone();
    }

    private void AdaptationPhone()
    {
        // Runs only when the screen height is exactly 2436 pixels. It moves the return button and
        // the coin/leaf bar 0.3 world units down, once per Start.
        if(Screen.height==2436)
        {
            ReturnButton.transform.position += Vector3.down * 0.3f;
            CoinLeafBG.transform.position += Vector3.down * 0.3f;
        }
    }

    /// <summary>
    /// Closes the panel unless TargetImage reports a buy or colour change in progress. It clears
    /// the selection visuals and the preview, but leaves _TargetHB set.
    /// </summary>
    void ReturnButtonOnClick()
    {
        AudioController.Play(Resources.Load<AudioClip>("AudioRes/Tool/button"), transform.position, false, DontDisScript.instance.otherVolume, 0, null);
        // The click sound still plays, but nothing else happens while TargetImage is busy.
        if (TargetImage.instance.isOnBuyOrChangeColor) { return; }
        LeftDirButton.gameObject.SetActive(false);
        RightDirButton.gameObject.SetActive(false);
        if (TargetHB != null)
        {
            TargetHB.transform.parent.GetComponent<Image>().sprite = Resources.Load<Sprite>("UIRes/materhouse/A/hboff");
            // Moves the button to world position (0, -100, 0), off screen, instead of deactivating
            // it; the next selection moves it back.
            BuyButton.transform.position = Vector3.down * 100;
            // Alpha 0 hides the preview while keeping its sprite.
            TargetImageP.color = new Color(1, 1, 1, 0);
            TargetImage.instance.changeNum = 0;
            TargetHB.ChildImage.sprite = Resources.Load<Sprite>(MasterHouseUIController.mGriditemDic[TargetHB.idNum].imagePath);
            // Clears TargetImage's cChange along with resetting changeNum, so no variant change
            // carries over to the next opening.
            TargetImage.instance.cChange = null;
        }
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Each tab handler shows its scroll view through NowSV and sets its own tab sprite to on and
    /// the other three to off; AButton, DButton and OButton repeat this with their own view.
    /// </summary>
    void FButtonOnClick()
    {
        AudioController.Play(Resources.Load<AudioClip>("AudioRes/Tool/button"), transform.position, false, DontDisScript.instance.otherVolume, 0, null);
        NowSV = FurnitureSV;
        FButtonImage.sprite = ResManager.instance.fButtonOn;
        AButtonImage.sprite = ResManager.instance.aButtonOff;
        DButtonImage.sprite = ResManager.instance.dButtonOff;
        OButtonImage.sprite = ResManager.instance.oButtonOff;
    }

    void AButtonOnClick()
    {
        AudioController.Play(Resources.Load<AudioClip>("AudioRes/Tool/button"), transform.position, false, DontDisScript.instance.otherVolume, 0, null);
        NowSV = ApplianceSV;
        FButtonImage.sprite = ResManager.instance.fButtonOff;
        AButtonImage.sprite = ResManager.instance.aButtonOn;
        DButtonImage.sprite = ResManager.instance.dButtonOff;
        OButtonImage.sprite = ResManager.instance.oButtonOff;
    }

    void DButtonOnClick()
    {
        AudioController.Play(Resources.Load<AudioClip>("AudioRes/Tool/button"), transform.position, false, DontDisScript.instance.otherVolume, 0, null);
        NowSV = DecorationSV;
        FButtonImage.sprite = ResManager.instance.fButtonOff;
        AButtonImage.sprite = ResManager.instance.aButtonOff;
        DButtonImage.sprite = ResManager.instance.dButtonOn;
        OButtonImage.sprite = ResManager.instance.oButtonOff;
    }

    void OButtonOnClick()
    {
        AudioController.Play(Resources.Load<AudioClip>("AudioRes/Tool/button"), transform.position, false, DontDisScript.instance.otherVolume, 0, null);
        NowSV = OthersSV;
        FButtonImage.sprite = ResManager.instance.fButtonOff;
        AButtonImage.sprite = ResManager.instance.aButtonOff;
        DButtonImage.sprite = ResManager.instance.dButtonOff;
        OButtonImage.sprite = ResManager.instance.oButtonOn;
    }


    void BuyButtonOnClick()
    {
        AudioController.Play(Resources.Load<AudioClip>("AudioRes/Tool/button"), transform.position, false, DontDisScript.instance.otherVolume, 0, null);
        // Makes the target image fully opaque before the busy check, so this also happens when the
        // purchase is refused.
        TargetImage.instance.MyImage.color = new Color(1, 1, 1, 1.0f);
        if (TargetImage.instance.isOnBuyOrChangeColor)
        {
            HintsParent.instance.ShowHintText1("别买得太快，忙不过来了!");
            return;

        }
        // Opens the dialog at quantity 1. Setting the slider to 1 can fire BuySliderOnClick, and
        // the next two lines then set the same values directly, so the cost equals one unit price.
        OkPanel.gameObject.SetActive(true);
        BuySlider.value = 1;
        BuyNum = 1;
        BuyNeedCoinNum = TargetHB.NeedCoinNum;
    }


    /// <summary>
    /// Items with idNum 9000 or higher can be bought only once. Ids 9000–9009 are compared with
    /// Floor.instacne.FloorId and higher ids with Wall.instacne.WallId. All of them are also
    /// checked against the ids already in oMGridItem; a match shows a hint and stops the purchase.
    /// </summary>
    void OkButtonOnClick()
    {
        AudioController.Play(Resources.Load<AudioClip>("AudioRes/Tool/button"), transform.position, false, DontDisScript.instance.otherVolume, 0, null);
        // Ids of 8999 and below skip all duplicate checks and can be bought any number of times.
        if (TargetHB.idNum > 8999)
        {
            if (TargetHB.idNum < 9010)
            {
                if (Floor.instacne.FloorId == TargetHB.idNum)
                {
                    print("已经买过了");
                    HintsParent.instance.ShowHintText1("已经买过了!");
                    return;
                }
            }
            else
            {
                if (Wall.instacne.WallId == TargetHB.idNum)
                {
                    print("已经买过了");
                    HintsParent.instance.ShowHintText1("已经买过了!");
                    return;
                }
            }
            // Compares against the base idNum, without changeNum, so a differently coloured
            // variant of an owned item also counts as owned.
            foreach (KeyValuePair<int, MGridItemInfo> KV in MasterHouseUIController.instance.oMGridItem)
            {
                if (KV.Value.itemId == TargetHB.idNum)
                {
                    print("已经买过了");
                    HintsParent.instance.ShowHintText1("已经买过了!");
                    return;
                }
            }
        }

        // Compares the total for the chosen quantity with the coin label. For example, 3 items at
        // 50 cost 150; with 500 coins the purchase goes ahead and CoinNum becomes 350, which is
        // saved.
        if (BuyNeedCoinNum <= CoinNum)
        {
            // Called before the coins are taken, and only on the path where the balance is enough.
            TianTiController.instance.ZrfSdBuy();
            HintsParent.instance.ShowHintText1("购买成功!");
            // Reads the label, subtracts, and writes it back through the setter, which saves the
            // new total.
            CoinNum -= BuyNeedCoinNum;

            BoxUp.gameObject.SetActive(true);
            BoxDown.gameObject.SetActive(true);
            TargetImage.instance.MyImage.color = new Color(1, 1, 1, 1.0f);
            TargetImage.instance.Move();
            // Saves the variant id (base id plus TargetImage's changeNum) with the quantity, so a
            // colour change picked in TargetImage is what gets stored.
            MasterHouseUIController.instance.SaveItem(TargetHB.idNum + TargetImage.instance.changeNum, BuyNum);
            MasterHouseController.insrance.BuyDeo.SetActive(true);
            // Looks up the type of the same variant id to turn on the marker for its category; the
            // activeSelf test avoids re-activating a marker that is already on.
            switch (MasterHouseUIController.mGriditemDic[TargetHB.idNum + TargetImage.instance.changeNum].mGridType)
            {
                case MGridType.FType:
                    if (!MasterHouseUIController.instance.FSpot.activeSelf)
                    {
                        MasterHouseUIController.instance.FSpot.SetActive(true);
                    }
                    break;
                case MGridType.AType:
                    if (!MasterHouseUIController.instance.ASpot.activeSelf)
                    {
                        MasterHouseUIController.instance.ASpot.SetActive(true);
                    }
                    break;
                case MGridType.DType:
                    if (!MasterHouseUIController.instance.DSpot.activeSelf)
                    {
                        MasterHouseUIController.instance.DSpot.SetActive(true);
                    }
                    break;
                case MGridType.OType:
                    if (!MasterHouseUIController.instance.OSpot.activeSelf)
                    {
                        MasterHouseUIController.instance.OSpot.SetActive(true);
                    }
                    break;
            }

            // The dialog closes only after a successful purchase; a refusal leaves it open so the
            // quantity can be changed.
            OkPanel.gameObject.SetActive(false);
        }
        else
        {
            // Nothing is deducted or saved on this path.
            HintsParent.instance.ShowHintText1("金币不够!");
        }
    }

    void CancelButtonOnClick()
    {
        AudioController.Play(Resources.Load<AudioClip>("AudioRes/Tool/button"), transform.position, false, DontDisScript.instance.otherVolume, 0, null);
        // Closes without changing quantity, cost or coins.
        OkPanel.gameObject.SetActive(false);
    }

    void AddButtonOnClick()
    {
        AudioController.Play(Resources.Load<AudioClip>("AudioRes/Tool/button"), transform.position, false, DontDisScript.instance.otherVolume, 0, null);
        // The cap is 20: at 19 one click gives 20, and at 20 a hint is shown and the count stays.
        if (BuyNum < 20)
        {
            BuyNum++;
            // The total is recomputed from the unit price each time, so it never drifts; for
            // example, 4 × 25 = 100.
            BuyNeedCoinNum = BuyNum * TargetHB.NeedCoinNum;
        }
        else
        {
            HintsParent.instance.ShowHintText1("不能再多了!");
        }
        // Keeps the slider in step with the count; a changed value fires BuySliderOnClick, which
        // sets the same numbers again.
        BuySlider.value = BuyNum;
    }

    void MinButtonOnClick()
    {
        AudioController.Play(Resources.Load<AudioClip>("AudioRes/Tool/button"), transform.position, false, DontDisScript.instance.otherVolume, 0, null);
        // The floor is 1: at 2 one click gives 1, and at 1 a hint is shown.
        if (BuyNum > 1)
        {
            BuyNum--;
            BuyNeedCoinNum = BuyNum * TargetHB.NeedCoinNum;
        }
        else
        {
            HintsParent.instance.ShowHintText1("不能再少了!");
        }
        BuySlider.value = BuyNum;
    }

    void BuySliderOnClick(float valueNum)
    {
        // Values below 1 are raised to 1, so a zero quantity and a zero price never occur.
        if (valueNum < 1)
        {
            valueNum = 1;
        }
        // The cast truncates, so 3.7 gives a quantity of 3; with a unit price of 40 the total
        // shown is 120.
        BuyNum = (int)valueNum;
        BuyNeedCoinNum = BuyNum * TargetHB.NeedCoinNum;
    }
    public Vector3 TargetImagePos;

    public HouseBuyItem[] FItems;
    public HouseBuyItem[] AItems;
    public HouseBuyItem[] DItems;
    public HouseBuyItem[] OItems;

    public RectTransform[] fadoRectTras;

}
