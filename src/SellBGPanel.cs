/*
 * The quantity dialog for buying from the selected SGridItem, reached through the static instance.
 * Child widgets are found by name on first use and cached; quantity, total cost and remaining
 * stock are stored only as text and parsed back when read. The plus and minus buttons and the
 * slider keep quantity, cost and slider position in step, bounded by the target cell's CanBuyNum
 * and by 1. Confirming checks storage, quantity and coins in that order, then spends the coins,
 * lowers the cell's stock, stores the goods and closes the dialog through SpecialSellPanel.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
public class SellBGPanel : MonoBehaviour
{
    /// <summary>
    /// Assigned in Awake, so it is null until this component has awoken, and a second instance
    /// would replace the first.
    /// </summary>
    public static SellBGPanel instance;
    /// <summary>
    /// Both sprites are loaded from Resources in Awake, overwriting any value set in the Inspector.
    /// </summary>
    public Sprite carduiBG;
    public Sprite wupinBG;
    void Awake()
    {
        instance = this;
        carduiBG = Resources.Load<Sprite>("UIRes/UI/cardui");
        wupinBG = Resources.Load<Sprite>("UIRes/UI/wupin");
    }

    private Image _MyImage;
    public Image MyImage
    {
        get
        {
            if (_MyImage == null)
            {
                _MyImage = GetComponent<Image>();
            }
            return _MyImage;
        }
    }

    private Transform _ShowBG;
    public Transform ShowBG
    {
        get
        {
            if (_ShowBG == null)
            {
                // transform.Find returns null for a missing child; the getters that chain
                // GetComponent then throw NullReferenceException on first access.
                _ShowBG = transform.Find("ShowBG");
            }
            return _ShowBG;
        }
    }

    private Image _ShowBGImage;
    public Image ShowBGImage
    {
        get
        {
            if (_ShowBGImage == null)
            {
                _ShowBGImage = ShowBG.GetComponent<Image>();
            }
            return _ShowBGImage;
        }
    }

    private Transform _BuyParent;
    public Transform BuyParent
    {
        get
        {
            if (_BuyParent == null)
            {
                _BuyParent = transform.Find("BuyParent");
            }
            return _BuyParent;
        }
    }

    private Image _TargetGoodBG;
    public Image TargetGoodBG
    {
        get
        {
            if (_TargetGoodBG == null)
            {
                _TargetGoodBG = transform.Find("TargetGoodBG").GetComponent<Image>();
            }
            return _TargetGoodBG;
        }
    }

    private Button _AddButton;
    public Button AddButton
    {
        get
        {
            if (_AddButton == null)
            {
                _AddButton = BuyParent.Find("AddButton").GetComponent<Button>();
            }
            return _AddButton;
        }
    }

    private Button _JianButton;
    public Button JianButton
    {
        get
        {
            if (_JianButton == null)
            {
                _JianButton = BuyParent.Find("JianButton").GetComponent<Button>();
            }
            return _JianButton;
        }
    }

    private Button _CancelButton;
    public Button CancelButton
    {
        get
        {
            if (_CancelButton == null)
            {
                _CancelButton = BuyParent.Find("CancelButton").GetComponent<Button>();
            }
            return _CancelButton;
        }
    }

    private Button _BuyOkButton;
    public Button BuyOkButton
    {
        get
        {
            if (_BuyOkButton == null)
            {
                _BuyOkButton = BuyParent.Find("BuyOkButton").GetComponent<Button>();
            }
            return _BuyOkButton;
        }
    }

    private Text _BuyGoodNumText;
    public Text BuyGoodNumText
    {
        get
        {
            if (_BuyGoodNumText == null)
            {
                _BuyGoodNumText = BuyParent.Find("BuyGoodNumText").GetComponent<Text>();
            }
            return _BuyGoodNumText;
        }
    }
    /// <summary>
    /// The quantity exists only as the displayed text; the setter writes the decimal string and the
    /// getter parses it back, so the text must hold an integer before the first read.
    /// </summary>
    public int BuyGoodNum
    {
        get
        {
            return Convert.ToInt32(BuyGoodNumText.text);
        }
        set
        {
            BuyGoodNumText.text = value + "";
        }
    }
    private Transform _BuyCoinBG;
    public Transform BuyCoinBG
    {
        get
        {
            if (_BuyCoinBG == null)
            {
                _BuyCoinBG = BuyParent.Find("BuyCoinBG");
            }
            return _BuyCoinBG;
        }
    }

    private Text _BuyGoodNeedCoinText;
    public Text BuyGoodNeedCoinText
    {
        get
        {
            if (_BuyGoodNeedCoinText == null)
            {
                _BuyGoodNeedCoinText = BuyCoinBG.Find("BuyGoodNeedCoinText").GetComponent<Text>();
            }
            return _BuyGoodNeedCoinText;
        }
    }
    public int BuyGoodNeedCoinNum
    {
        get
        {
            return Convert.ToInt32(BuyGoodNeedCoinText.text);
        }
        set
        {
            BuyGoodNeedCoinText.text = value + "";
        }
    }

    private Image _TargetGoodImage;
    public Image TargetGoodImage
    {
        get
        {
            if (_TargetGoodImage == null)
            {
                _TargetGoodImage = BuyParent.Find("TargetGoodImage").GetComponent<Image>();
            }
            return _TargetGoodImage;
        }
    }

    private Slider _BuySlider;
    public Slider BuySlider
    {
        get
        {
            if (_BuySlider == null)
            {
                _BuySlider = BuyParent.Find("BuySlider").GetComponent<Slider>();
            }
            return _BuySlider;
        }
    }

    public int BuySliderMaxValue
    {
        get
        {
            // The cast truncates a fractional maximum, e.g. 7.9 reads back as 7.
            return (int)BuySlider.maxValue;
        }
        set
        {
            BuySlider.maxValue = value;
        }
    }

    private Text _CanBuyNumText;
    public Text CanBuyNumText
    {
        get
        {
            if (_CanBuyNumText == null)
            {
                _CanBuyNumText = BuyParent.Find("CanBuyNumText").GetComponent<Text>();
            }
            return _CanBuyNumText;
        }
    }
    public int CanBuyNum
    {
        get
        {
            return Convert.ToInt32(CanBuyNumText.text);
        }
        set
        {
            CanBuyNumText.text = value + "";
        }
    }
    /// <summary>
    /// Listeners are added in Start, which runs once per component, so each click invokes its
    /// handler once.
    /// </summary>
    void Start()
    {
        AddButton.onClick.AddListener(AddButtonOnClick);
        JianButton.onClick.AddListener(JianButtonOnClick);
        BuyOkButton.onClick.AddListener(BuyOkButtonOnClick);
        CancelButton.onClick.AddListener(CancelButtonOnClick);
        BuySlider.onValueChanged.AddListener(BuySliderOnChange);
    }
    void AddButtonOnClick()
    {
        AudioController.Play(Resources.Load<AudioClip>("AudioRes/Tool/button"), transform.position, false, DontDisScript.instance.otherVolume);
        // The upper bound is the target cell's remaining stock: with stock 3 and quantity 3, the
        // click only shows a hint.
        if (BuyGoodNum >= SpecialSellPanel.instance.targetSGridItem.CanBuyNum)
        {
            print("不能再多了");
            HintsParent.instance.ShowHintText("不能再多了");
            return;
        }
        BuyGoodNum++;
        // The total is recomputed from the cell's price: 4 items at 25 coins show 100.
        BuyGoodNeedCoinNum = BuyGoodNum * SpecialSellPanel.instance.targetSGridItem.BuyOneCoin;
        // Setting Slider.value clamps it to the slider's range and, when it changes, invokes
        // onValueChanged, so BuySliderOnChange runs and recomputes the same values.
        BuySlider.value = BuyGoodNum;
    }
    void JianButtonOnClick()
    {
        AudioController.Play(Resources.Load<AudioClip>("AudioRes/Tool/button"), transform.position, false, DontDisScript.instance.otherVolume);
        // One is the lowest quantity the minus button allows.
        if (BuyGoodNum <= 1)
        {
            print("不能在少了");
            HintsParent.instance.ShowHintText("不能在少了");
            return;
        }
        BuyGoodNum--;
        BuyGoodNeedCoinNum = BuyGoodNum * SpecialSellPanel.instance.targetSGridItem.BuyOneCoin;
        BuySlider.value = BuyGoodNum;
    }
    void BuySliderOnChange(float valueNum)
    {
        // The cast truncates, so a slider that does not use whole numbers maps 2.7 to 2.
        BuyGoodNum = (Int32)valueNum;
        BuyGoodNeedCoinNum = BuyGoodNum * SpecialSellPanel.instance.targetSGridItem.BuyOneCoin;
        ScaleChangeController.instance.ClickStyle(TargetGoodImage.transform, 40);
    }
    void CancelButtonOnClick()
    {
        AudioController.Play(Resources.Load<AudioClip>("AudioRes/Tool/button"), transform.position, false, DontDisScript.instance.otherVolume);
        // Cancel is ignored while SpecialSellPanel.instance.isOnShow is true.
        if (!SpecialSellPanel.instance.isOnShow)
        {
            SpecialSellPanel.instance.CloseBuy();
        }
    }
    void BuyOkButtonOnClick()
    {
        AudioController.Play(Resources.Load<AudioClip>("AudioRes/Tool/button"), transform.position, false, DontDisScript.instance.otherVolume);
        // When CheckStoreIsNotEnough returns true the purchase stops before any other check or
        // change.
        if (StorehousePanel.instance.CheckStoreIsNotEnough())
            return;
        if (BuyGoodNum < 1)
        {
            print("购买数量不能为零");
            HintsParent.instance.ShowHintText("购买数量不能为零");
            return;
        }
        // The cost is price times quantity: 4 items at 30 coins need 120, so a balance of 100 is
        // refused.
        if (UIController.instance.coinNum < SpecialSellPanel.instance.targetSGridItem.BuyOneCoin * BuyGoodNum)
        {
            print("金币不够");
            HintsParent.instance.ShowHintText("金币不够");
            return;
        }

        //执行购买流程
        UIController.instance.coinNum -= BuyGoodNum * SpecialSellPanel.instance.targetSGridItem.BuyOneCoin;

        // This goes through SGridItem.CanBuyNum's setter, which saves the remaining stock to disk
        // when SpecialSellPanel.canSave is set.
        SpecialSellPanel.instance.targetSGridItem.CanBuyNum -= BuyGoodNum;
        // A cell that reaches zero is tinted grey; its click handler already refuses further
        // purchases at zero.
        if (SpecialSellPanel.instance.targetSGridItem.CanBuyNum == 0)
        {
            //置灰，卖光了
            SpecialSellPanel.instance.targetSGridItem.MyImage.color = new Color(0.5f, 0.5f, 0.5f, 1);
        }

        // Ids below 100 go to StorehousePanel and the rest to RepertoryPanel, e.g. 26 to the
        // former and 105 to the latter.
        if(SpecialSellPanel.instance.targetSGridItem.sellGoodId<100)
            StorehousePanel.instance.SaveItem(SpecialSellPanel.instance.targetSGridItem.sellGoodId, BuyGoodNum);
        else
            RepertoryPanel.instance.SaveItem(SpecialSellPanel.instance.targetSGridItem.sellGoodId, BuyGoodNum);

        HintsParent.instance.ShowHintText("购买成功！");
        // The dialog closes before TianTiController is notified, and only after coins, stock and
        // storage have all been updated.
        SpecialSellPanel.instance.CloseBuy();
        TianTiController.instance.LlsdBuyGood();
    }
}
