/*
 * Runs the land-unlock popup. A caller sets a plot index and its leaf and coin costs, and the
 * unlock button charges them. After that the panel switches to a reward view whose card, count and
 * item ID depend on how many lands have been unlocked so far. Costs and the reward count are kept
 * only as the text of UI Text fields and are parsed back to ints whenever they are read. A
 * successful unlock saves the plot list, the unlock counter and achievement data through other
 * singletons. The reward itself is stored only when the get button is pressed, using the targetId
 * and Num left behind by the unlock click.
 */
using UnityEngine;
using UnityEngine.UI;

public class UnclockLandPanelS : MonoBehaviour
{
    //单例
    public static UnclockLandPanelS instance;

    //奖励物品的ID
    public int targetId;
    //需要解锁的土地Index
    public int landIndexNum;

    private GameObject _ClickPanel;
    /// <summary>
    /// Found by name on first access and then cached; Transform.Find returns null for a missing
    /// child, so a renamed object makes the .gameObject access throw.
    /// </summary>
    public GameObject ClickPanel
    {
        get
        {
            // The null check makes the lookup run once; every later read returns the cached
            // reference.
            if (_ClickPanel == null)
            {
                _ClickPanel = transform.Find("ClickPanel").gameObject;
            }
            return _ClickPanel;
        }
    }
    private Transform _UnclockLandBG;
    /// <summary>
    /// Container of the cost view; UnlcokButton, NeedLeafText and NeedCoinText are searched under
    /// it rather than under the panel root.
    /// </summary>
    public Transform UnclockLandBG
    {
        get
        {
            if (_UnclockLandBG == null)
            {
                _UnclockLandBG = transform.Find("UnclockLandBG");
            }
            return _UnclockLandBG;
        }
    }
    private Button _UnlcokButton;
    public Button UnlcokButton
    {
        get
        {
            if (_UnlcokButton == null)
            {
                // Depends on UnclockLandBG resolving first, since the button is a child of that
                // container.
                _UnlcokButton = UnclockLandBG.Find("UnlcokButton").GetComponent<Button>();
            }
            return _UnlcokButton;
        }
    }
    private Text _NeedLeafText;
    public Text NeedLeafText
    {
        get
        {
            if (_NeedLeafText == null)
            {
                _NeedLeafText = UnclockLandBG.Find("NeedLeafText").GetComponent<Text>();
            }
            return _NeedLeafText;
        }
    }
    /// <summary>
    /// The cost is stored as displayed text: the setter writes value.ToString() and the getter
    /// parses it with Convert.ToInt32, so what InitPanelInfo wrote is exactly what the click
    /// handler compares and charges, e.g. 120 becomes "120" and reads back as 120; text that is not
    /// a number throws FormatException.
    /// </summary>
    public int NeedLeafNum
    {
        get
        {
            return System.Convert.ToInt32(NeedLeafText.text);
        }
        set
        {
            NeedLeafText.text = value.ToString();
        }
    }
    private Text _NeedCoinText;
    public Text NeedCoinText
    {
        get
        {
            if (_NeedCoinText == null)
            {
                _NeedCoinText = UnclockLandBG.Find("NeedCoinText").GetComponent<Text>();
            }
            return _NeedCoinText;
        }
    }
    /// <summary>
    /// Same text round trip as NeedLeafNum, used for the coin cost.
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
    private Transform _RewardBG;
    /// <summary>
    /// Container of the reward view; NumText, TalkText, TargetImage and GetButton are searched
    /// under it.
    /// </summary>
    public Transform RewardBG
    {
        get
        {
            if (_RewardBG == null)
            {
                _RewardBG = transform.Find("RewardBG");
            }
            return _RewardBG;
        }
    }
    private Text _NumText;
    public Text NumText
    {
        get
        {
            if (_NumText == null)
            {
                // Depends on RewardBG resolving first, since the count label is its child.
                _NumText = RewardBG.Find("NumText").GetComponent<Text>();
            }
            return _NumText;
        }
    }
    /// <summary>
    /// The reward count is held as NumText's text: the switch assigns it and GetButtonOnClick
    /// parses it back for SaveItem, so the number shown is the number stored.
    /// </summary>
    public int Num
    {
        get
        {
            return System.Convert.ToInt32(NumText.text);
        }
        set
        {
            NumText.text = value.ToString();
        }
    }
    private Text _TalkText;
    public Text TalkText
    {
        get
        {
            if (_TalkText == null)
            {
                _TalkText = RewardBG.Find("TalkText").GetComponent<Text>();
            }
            return _TalkText;
        }
    }
    private Image _TargetImage;
    public Image TargetImage
    {
        get
        {
            if (_TargetImage == null)
            {
                _TargetImage = RewardBG.Find("TargetImage").GetComponent<Image>();
            }
            return _TargetImage;
        }
    }
    private Transform _NowShowBG;
    /// <summary>
    /// Tracks which background view is currently visible; it has no lazy lookup and stays null
    /// until first assigned.
    /// </summary>
    public Transform NowShowBG
    {
        get
        {
            return _NowShowBG;
        }
        set
        {
            // The old view is hidden only when it is a different Transform, so assigning the same
            // view twice leaves it visible; on the first assignment there is nothing to hide.
            if (_NowShowBG != null && _NowShowBG != value)
            {
                _NowShowBG.gameObject.SetActive(false);
            }
            // The new view is activated after the old one is hidden, so exactly one tracked view
            // ends up active.
            value.gameObject.SetActive(true);
            _NowShowBG = value;
        }
    }
    private Button _GetButton;
    public Button GetButton
    {
        get
        {
            if (_GetButton == null)
            {
                _GetButton = RewardBG.Find("GetButton").GetComponent<Button>();
            }
            return _GetButton;
        }
    }

    private void Awake()
    {
        // The singleton is set in Awake so it exists before any Start runs.
        instance = this;
    }

    // Start is called before the first frame update
    void Start()
    {
        // Start runs once per component lifetime, so these listeners are registered a single time
        // even when the panel is hidden and shown again.
        UnlcokButton.onClick.AddListener(UnlcokButtonOnClick);
        GetButton.onClick.AddListener(GetButtonOnClick);
    }

    /// <summary>
    /// Pays for the plot and prepares its reward. The leaf cost is checked before the coin cost, so
    /// when both are short only the leaf branch runs. On either failure nothing is spent or saved
    /// and BianJieScript.waitTime is set to 0; success sets it to 3.
    /// </summary>
    private void UnlcokButtonOnClick()
    {
        // The click sound plays before the checks, so failed attempts also play it.
        AudioController.Play(Resources.Load<AudioClip>("AudioRes/Tool/button"), transform.position, false,
            DontDisScript.instance.otherVolume);
        // Both checks use less-or-equal, so holding exactly the cost is enough, e.g. NeedLeafNum 5
        // with leafNum 5 passes and leaves 0.
        if (NeedLeafNum <= UIController.instance.leafNum)
        {
            if (NeedCoinNum <= UIController.instance.coinNum)
            {
                // The index is appended and the file written through UnclockLandParent before the
                // currencies are deducted, so a later ReadUnclockLands and InitMap hides this plot
                // again.
                UnclockLandParent.instance.unclockLandsInfo.unclockLandsList.Add(landIndexNum);
                UnclockLandParent.instance.SaveUnclockLands();

                // The deductions parse NeedLeafNum and NeedCoinNum from the text again, which
                // still hold the values just checked.
                UIController.instance.leafNum = UIController.instance.leafNum - NeedLeafNum;
                UIController.instance.coinNum = UIController.instance.coinNum - NeedCoinNum;

                // Hides the plot and its boundary at landIndexNum in both parallel arrays, the
                // same pair that InitMap hides on load.
                UnclockLandParent.instance.unclockLands[landIndexNum].gameObject.SetActive(false);
                UnclockLandParent.instance.allBJs[landIndexNum].gameObject.SetActive(false);

                HintsParent.instance.ShowHintText("解锁成功!");
                BianJieScript.instance.waitTime = 3;

                // The counter is incremented and saved before the switch. The first successful
                // unlock therefore selects case 1, the second case 2, and so on; the count is
                // global and does not depend on which plot was opened.
                GameController.instance.onlyNumId.unclockLandNum++;
                GameController.instance.SaveOnlyNumIdDic(GameController.instance.onlyNumId);

                // Shows the reward view, hiding the previously assigned view if there was one, and
                // hides ClickPanel while the reward is up.
                NowShowBG = RewardBG;
                ClickPanel.SetActive(false);
                // Each case sets the card sprite, a count and an item ID. Random.Range with int
                // arguments includes the minimum and excludes the maximum, so Range(5, 10) yields
                // 5 to 9 and Range(1, 3) yields 1 or 2.
                switch (GameController.instance.onlyNumId.unclockLandNum)
                {
                    case 1:
                        // The sprite is read from the SpriteRenderer of a prefab loaded from
                        // Resources rather than loaded as a Sprite asset; Resources.Load returns
                        // null for a path it cannot find, which would make GetComponent throw.
                        TargetImage.sprite =
                            Resources.Load<GameObject>("Pictures/CardPictures/CropCards/xiaomaicard")
                                .GetComponent<SpriteRenderer>()
                                .sprite;
                        // Num is assigned before TalkText so that the message includes the rolled
                        // count, e.g. a roll of 7 appears in NumText and in the sentence.
                        Num = Random.Range(5, 10);
                        TalkText.text = "一不小心就得到了" + Num + "个小麦！";
                        targetId = 201;
                        break;
                    case 2:
                        TargetImage.sprite =
                            Resources.Load<GameObject>("Pictures/CardPictures/LivestockCards/chickenbarcard")
                                .GetComponent<SpriteRenderer>()
                                .sprite;
                        // Barn cards here are granted as a fixed single item instead of a roll.
                        Num = 1;
                        TalkText.text = "被遗忘的鸡栏，小鸡小鸡快到栏里来！";
                        targetId = 313;
                        break;
                    case 3:
                        TargetImage.sprite =
                            Resources.Load<GameObject>("Pictures/CardPictures/CropCards/appletreecard")
                                .GetComponent<SpriteRenderer>()
                                .sprite;
                        // Rolls 1 or 2, and the branch below picks the message from the value
                        // rolled.
                        Num = Random.Range(1, 3);
                        targetId = 212;
                        if (Num == 1)
                        {
                            TalkText.text = "1棵苹果树好孤单，我带你回家！";
                        }
                        else
                        {
                            TalkText.text = "2棵苹果！在一起会生孩子吗？";
                        }

                        break;
                    case 4:
                        TargetImage.sprite =
                            Resources.Load<GameObject>("Pictures/CardPictures/FunctionCards/5mincard")
                                .GetComponent<SpriteRenderer>()
                                .sprite;
                        // Range(10, 21) gives 10 to 20 cards, and the count is written into the
                        // message.
                        Num = Random.Range(10, 21);
                        TalkText.text = Num + "张5分加速卡，时间像飞一样！";
                        targetId = 103;
                        break;
                    case 5:
                        TargetImage.sprite =
                            Resources.Load<GameObject>("Pictures/CardPictures/CropCards/baoxincaicard")
                                .GetComponent<SpriteRenderer>()
                                .sprite;
                        Num = Random.Range(5, 10);
                        TalkText.text = "包心菜没有心。。。";
                        targetId = 202;
                        break;
                    case 6:
                        TargetImage.sprite =
                            Resources.Load<GameObject>("Pictures/CardPictures/FunctionCards/gengdicard")
                                .GetComponent<SpriteRenderer>()
                                .sprite;
                        // Rolls 1 or 2.
                        Num = Random.Range(1, 3);
                        TalkText.text = "如果只得到1张，后面不可能得到1张了，最少也是2张！";
                        targetId = 101;
                        break;
                    case 7:
                        TargetImage.sprite =
                            Resources.Load<GameObject>("Pictures/CardPictures/FunctionCards/10mincard")
                                .GetComponent<SpriteRenderer>()
                                .sprite;
                        Num = Random.Range(10, 21);
                        TalkText.text = "居然不是5分加速卡，好亏！";
                        targetId = 104;
                        break;
                    case 8:
                        TargetImage.sprite =
                            Resources.Load<GameObject>("Pictures/CardPictures/LivestockCards/chickenfoddercard")
                                .GetComponent<SpriteRenderer>()
                                .sprite;
                        // Range(20, 31) gives 20 to 30.
                        Num = Random.Range(20, 31);
                        TalkText.text = "不要让小鸡饿着哟！";
                        targetId = 307;
                        break;
                    case 9:
                        TargetImage.sprite =
                            Resources.Load<GameObject>("Pictures/CardPictures/LivestockCards/beebarcard")
                                .GetComponent<SpriteRenderer>()
                                .sprite;
                        Num = 1;
                        TalkText.text = "蜜蜂们的家！";
                        targetId = 315;
                        break;
                    case 10:
                        TargetImage.sprite =
                            Resources.Load<GameObject>("Pictures/CardPictures/CropCards/youcaihuacard")
                                .GetComponent<SpriteRenderer>()
                                .sprite;
                        Num = Random.Range(5, 10);
                        TalkText.text = "路边的野花不要踩，油菜花可以采！";
                        targetId = 203;
                        break;
                    case 11:
                        TargetImage.sprite =
                            Resources.Load<GameObject>("Pictures/CardPictures/FunctionCards/gengdicard")
                                .GetComponent<SpriteRenderer>()
                                .sprite;
                        // Range(2, 3) has one possible value, so this case grants 2 every time.
                        Num = Random.Range(2, 3);
                        TalkText.text = "说了不会得1张就不会得1张！";
                        targetId = 101;
                        break;
                    case 12:
                        TargetImage.sprite =
                            Resources.Load<GameObject>("Pictures/CardPictures/FunctionCards/5mincard")
                                .GetComponent<SpriteRenderer>()
                                .sprite;
                        // Range(15, 26) gives 15 to 25.
                        Num = Random.Range(15, 26);
                        TalkText.text = "5分加速卡，比10分加速卡更持久！";
                        targetId = 103;
                        break;
                    case 13:
                        TargetImage.sprite =
                            Resources.Load<GameObject>("Pictures/CardPictures/LivestockCards/cowbarcard")
                                .GetComponent<SpriteRenderer>()
                                .sprite;
                        Num = 1;
                        TalkText.text = "牛栏是牛牛们的家！";
                        targetId = 314;
                        break;
                    case 14:
                        TargetImage.sprite =
                            Resources.Load<GameObject>("Pictures/CardPictures/CropCards/fanqiecard")
                                .GetComponent<SpriteRenderer>()
                                .sprite;
                        Num = Random.Range(5, 10);
                        TalkText.text = "西红柿炒番茄，好好吃！";
                        targetId = 204;
                        break;
                    case 15:
                        TargetImage.sprite =
                            Resources.Load<GameObject>("Pictures/CardPictures/CropCards/appletreecard")
                                .GetComponent<SpriteRenderer>()
                                .sprite;
                        // Range(3, 6) gives 3 to 5.
                        Num = Random.Range(3, 6);
                        TalkText.text = "这么多苹果树，能结好多苹果！";
                        targetId = 212;
                        break;
                    case 16:
                        TargetImage.sprite =
                            Resources.Load<GameObject>("Pictures/CardPictures/CropCards/cocotreecard")
                                .GetComponent<SpriteRenderer>()
                                .sprite;
                        Num = Random.Range(1, 3);
                        TalkText.text = "可可好吃吗？";
                        targetId = 213;
                        break;
                    case 17:
                        TargetImage.sprite =
                            Resources.Load<GameObject>("Pictures/CardPictures/CropCards/mianhuacard")
                                .GetComponent<SpriteRenderer>()
                                .sprite;
                        Num = Random.Range(5, 10);
                        TalkText.text = "白菜都没有棉花白。。。";
                        targetId = 205;
                        break;
                    case 18:
                        TargetImage.sprite =
                            Resources.Load<GameObject>("Pictures/CardPictures/FunctionCards/10mincard")
                                .GetComponent<SpriteRenderer>()
                                .sprite;
                        Num = Random.Range(15, 26);
                        TalkText.text = "10分加速卡好像更好用！";
                        targetId = 104;
                        break;
                    case 19:
                        TargetImage.sprite =
                            Resources.Load<GameObject>("Pictures/CardPictures/FunctionCards/gengdicard")
                                .GetComponent<SpriteRenderer>()
                                .sprite;
                        // Range(3, 5) gives 3 or 4.
                        Num = Random.Range(3, 5);
                        TalkText.text = "很神奇的卡，能种植各种作物！";
                        targetId = 101;
                        break;
                    case 20:
                        TargetImage.sprite =
                            Resources.Load<GameObject>("Pictures/CardPictures/CropCards/qingjiaocard")
                                .GetComponent<SpriteRenderer>()
                                .sprite;
                        Num = Random.Range(5, 10);
                        TalkText.text = "辣椒好好吃！";
                        targetId = 206;
                        break;
                    case 21:
                        TargetImage.sprite =
                            Resources.Load<GameObject>("Pictures/CardPictures/LivestockCards/pigbarcard")
                                .GetComponent<SpriteRenderer>()
                                .sprite;
                        Num = 1;
                        TalkText.text = "猪栏是干嘛的？";
                        targetId = 316;
                        break;
                    case 22:
                        TargetImage.sprite =
                            Resources.Load<GameObject>("Pictures/CardPictures/FunctionCards/5mincard")
                                .GetComponent<SpriteRenderer>()
                                .sprite;
                        // Range(20, 31) gives 20 to 30, and the count is inserted into the
                        // message.
                        Num = Random.Range(20, 31);
                        TalkText.text = Num + "张5分加速卡等于多少张 10分加速卡呢？";
                        targetId = 103;
                        break;
                    case 23:
                        TargetImage.sprite =
                            Resources.Load<GameObject>("Pictures/CardPictures/CropCards/dragontreecard")
                                .GetComponent<SpriteRenderer>()
                                .sprite;
                        Num = Random.Range(1, 3);
                        TalkText.text = "火龙果树，附近有火龙吗？";
                        targetId = 214;
                        break;
                    case 24:
                        TargetImage.sprite =
                            Resources.Load<GameObject>("Pictures/CardPictures/CropCards/putaocard")
                                .GetComponent<SpriteRenderer>()
                                .sprite;
                        Num = Random.Range(5, 10);
                        TalkText.text = "葡萄酸不酸？";
                        targetId = 207;
                        break;
                    case 25:
                        TargetImage.sprite =
                            Resources.Load<GameObject>("Pictures/CardPictures/FunctionCards/10mincard")
                                .GetComponent<SpriteRenderer>()
                                .sprite;
                        Num = Random.Range(20, 31);
                        TalkText.text = "好多10分加速卡！";
                        targetId = 104;
                        break;
                    case 26:
                        TargetImage.sprite =
                            Resources.Load<GameObject>("Pictures/CardPictures/CropCards/cocotreecard")
                                .GetComponent<SpriteRenderer>()
                                .sprite;
                        // Range(2, 4) gives 2 or 3.
                        Num = Random.Range(2, 4);
                        TalkText.text = "可可树没见过？";
                        targetId = 213;
                        break;
                    case 27:
                        TargetImage.sprite =
                            Resources.Load<GameObject>("Pictures/CardPictures/CropCards/xunyicaocard")
                                .GetComponent<SpriteRenderer>()
                                .sprite;
                        Num = Random.Range(5, 10);
                        TalkText.text = "薰衣草是薰衣服的吗？";
                        targetId = 208;
                        break;
                    case 28:
                        TargetImage.sprite =
                            Resources.Load<GameObject>("Pictures/CardPictures/FunctionCards/gengdicard")
                                .GetComponent<SpriteRenderer>()
                                .sprite;
                        // Range(4, 6) gives 4 or 5.
                        Num = Random.Range(4, 6);
                        TalkText.text = "很神奇的卡又出现了！";
                        targetId = 101;
                        break;
                    case 29:
                        TargetImage.sprite =
                            Resources.Load<GameObject>("Pictures/CardPictures/FunctionCards/5mincard")
                                .GetComponent<SpriteRenderer>()
                                .sprite;
                        // Range(25, 35) yields 25 to 34.
                        Num = Random.Range(25, 35);
                        TalkText.text = "好多5分加速卡，有没有30分加速卡呢？";
                        targetId = 103;
                        break;
                    case 30:
                        TargetImage.sprite =
                            Resources.Load<GameObject>("Pictures/CardPictures/CropCards/dragontreecard")
                                .GetComponent<SpriteRenderer>()
                                .sprite;
                        // Range(2, 5) gives 2 to 4.
                        Num = Random.Range(2, 5);
                        TalkText.text = "再也不会有火龙果树了。";
                        targetId = 214;
                        break;
                    case 31:
                        TargetImage.sprite =
                            Resources.Load<GameObject>("Pictures/CardPictures/LivestockCards/chickenbarcard")
                                .GetComponent<SpriteRenderer>()
                                .sprite;
                        Num = 1;
                        TalkText.text = "运气不错，是鸡栏耶！";
                        targetId = 313;
                        break;
                    case 32:
                        TargetImage.sprite =
                            Resources.Load<GameObject>("Pictures/CardPictures/CropCards/lanmeicard")
                                .GetComponent<SpriteRenderer>()
                                .sprite;
                        Num = Random.Range(5, 10);
                        TalkText.text = "蓝莓好看又好吃！";
                        targetId = 209;
                        break;
                    case 33:
                        TargetImage.sprite =
                            Resources.Load<GameObject>("Pictures/CardPictures/FunctionCards/30mincard")
                                .GetComponent<SpriteRenderer>()
                                .sprite;
                        // Range(10, 21) gives 10 to 20.
                        Num = Random.Range(10, 21);
                        TalkText.text = "果然有30分加速卡！";
                        targetId = 105;
                        break;
                    case 34:
                        TargetImage.sprite =
                            Resources.Load<GameObject>("Pictures/CardPictures/CropCards/mangotreecard")
                                .GetComponent<SpriteRenderer>()
                                .sprite;
                        Num = Random.Range(1, 3);
                        TalkText.text = "里面外面都是黄的！";
                        targetId = 215;
                        break;
                    case 35:
                        TargetImage.sprite =
                            Resources.Load<GameObject>("Pictures/CardPictures/LivestockCards/sheepbarcard")
                                .GetComponent<SpriteRenderer>()
                                .sprite;
                        Num = 1;
                        TalkText.text = "羊栏，咩咩咩！";
                        targetId = 317;
                        break;
                    case 36:
                        TargetImage.sprite =
                            Resources.Load<GameObject>("Pictures/CardPictures/CropCards/nanguacard")
                                .GetComponent<SpriteRenderer>()
                                .sprite;
                        Num = Random.Range(5, 10);
                        TalkText.text = "南瓜，，西瓜，冬瓜，还有什么瓜？";
                        targetId = 210;
                        break;
                    case 37:
                        TargetImage.sprite =
                            Resources.Load<GameObject>("Pictures/CardPictures/FunctionCards/10mincard")
                                .GetComponent<SpriteRenderer>()
                                .sprite;
                        // Range(25, 36) gives 25 to 35.
                        Num = Random.Range(25, 36);
                        TalkText.text = "再也不可能有10分加速卡了！";
                        targetId = 104;
                        break;
                    case 38:
                        TargetImage.sprite =
                            Resources.Load<GameObject>("Pictures/CardPictures/CropCards/panaxtreecard")
                                .GetComponent<SpriteRenderer>()
                                .sprite;
                        Num = Random.Range(1, 3);
                        TalkText.text = "人生果，吃一口，能长生么？";
                        targetId = 216;
                        break;
                    case 39:
                        TargetImage.sprite =
                            Resources.Load<GameObject>("Pictures/CardPictures/FunctionCards/gengdicard")
                                .GetComponent<SpriteRenderer>()
                                .sprite;
                        // Range(5, 7) gives 5 or 6.
                        Num = Random.Range(5, 7);
                        TalkText.text = "还要更多这种很神奇的卡！";
                        targetId = 101;
                        break;
                    case 40:
                        TargetImage.sprite =
                            Resources.Load<GameObject>("Pictures/CardPictures/CropCards/xiangrikuicard")
                                .GetComponent<SpriteRenderer>()
                                .sprite;
                        Num = Random.Range(5, 10);
                        TalkText.text = "面向太阳的！";
                        targetId = 211;
                        break;
                    case 41:
                        TargetImage.sprite =
                            Resources.Load<GameObject>("Pictures/CardPictures/FunctionCards/5mincard")
                                .GetComponent<SpriteRenderer>()
                                .sprite;
                        // A fixed count instead of a roll, like cases 43 to 45 and the default.
                        Num = 100;
                        TalkText.text = "哇，100张5分加速卡！";
                        targetId = 103;
                        break;
                    case 42:
                        TargetImage.sprite =
                            Resources.Load<GameObject>("Pictures/CardPictures/LivestockCards/alpacabarard")
                                .GetComponent<SpriteRenderer>()
                                .sprite;
                        Num = 1;
                        TalkText.text = "羊驼样子呆呆的！";
                        targetId = 318;
                        break;
                    case 43:
                        TargetImage.sprite =
                            Resources.Load<GameObject>("Pictures/CardPictures/FunctionCards/30mincard")
                                .GetComponent<SpriteRenderer>()
                                .sprite;
                        Num = 50;
                        TalkText.text = "30分加速卡是最高的，没有更高的了。";
                        targetId = 105;
                        break;
                    case 44:
                        TargetImage.sprite =
                            Resources.Load<GameObject>("Pictures/CardPictures/FunctionCards/gengdicard")
                                .GetComponent<SpriteRenderer>()
                                .sprite;
                        Num = 10;
                        TalkText.text = "耕地耕地，收下收下！";
                        targetId = 101;
                        break;
                    case 45:
                        TargetImage.sprite =
                            Resources.Load<GameObject>("Pictures/CardPictures/FunctionCards/gengdicard")
                                .GetComponent<SpriteRenderer>()
                                .sprite;
                        Num = 20;
                        TalkText.text = "很神奇的耕地，有点多！";
                        targetId = 101;
                        break;
                    // Reached from the 46th unlock onward.
                    default:
                        TargetImage.sprite =
                            Resources.Load<GameObject>("Pictures/CardPictures/FunctionCards/30mincard")
                                .GetComponent<SpriteRenderer>()
                                .sprite;
                        Num = 100;
                        TalkText.text = "哇，100张30分加速卡！";
                        targetId = 105;
                        break;
                }

                // The achievement counter is separate from onlyNumId.unclockLandNum; it is bumped
                // and saved only after the reward has been prepared.
                GameController.instance.achievementInfo.getUnclockLand++;
                GameController.instance.SaveAchievementInfoDic();
            }
            else
            {
                // Coins are short: a hint is shown and only waitTime changes, so the leaf balance
                // and the saved data stay as they were.
                HintsParent.instance.ShowHintText("金币不够,不能解锁！");
                BianJieScript.instance.waitTime = 0;
            }
        }
        else
        {
            // Leaves are short: the coin cost is never checked in this branch.
            HintsParent.instance.ShowHintText("皇冠不够,不能解锁！");
            BianJieScript.instance.waitTime = 0;
        }
    }

    /// <summary>
    /// Grants the reward prepared by the last successful unlock. targetId and the count parsed back
    /// from NumText go to RepertoryPanel.SaveItem, then the whole panel is deactivated.
    /// </summary>
    private void GetButtonOnClick()
    {
        AudioController.Play(Resources.Load<AudioClip>("AudioRes/Tool/button"), transform.position, false,
            DontDisScript.instance.otherVolume);
        HintsParent.instance.ShowHintText("领取成功！");
        RepertoryPanel.instance.SaveItem(targetId, Num);
        // Nothing else in this class clears this static flag, so it is reset here just before the
        // panel deactivates.
        UIController.isDragOnUI = false;
        // Deactivating the root hides both views at once; the children keep their own active
        // states for the next time the panel is shown.
        gameObject.SetActive(false);
    }

    //初始化面板信息
    public void InitPanelInfo(int indexNum, int needLeaf, int needCoin)
    {
        // The plot index goes into a field, but the two costs live only in the text fields that
        // the unlock handler parses back, e.g. needCoin 300 is displayed as "300" and charged as
        // 300. The visible view is not changed here.
        landIndexNum = indexNum;
        NeedLeafNum = needLeaf;
        NeedCoinNum = needCoin;
    }
}
