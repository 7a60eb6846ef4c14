/*
 * Shows reward feedback over the main UI through a singleton that other panels reach.
 * ShowDingDanReward stores an order reward and runs IEShowDD, which opens the overlay and plays an
 * intro. It then starts ShowGetCoin, ShowGetLeaf and ShowGetCard, and only afterwards adds the
 * amounts to UIController's totals; BoxAdsReward does the same for a box's leaf reward. The coin
 * and leaf paths spawn pooled flying items and put an overlay counter in place of the top-bar one.
 * GetCoinIsOver and GetLeafIsOver then run a sound loop and a count-up, which end when the overlay
 * reaches the real total.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class GetRewardPanelS : MonoBehaviour {

    /// <summary>
    /// Set in Awake, so each new instance overwrites it; AdsPanelS reads nowClickBox and
    /// GetCardPanelS reads TargetImage through it.
    /// </summary>
    public static GetRewardPanelS instance;

    private GameObject _CreatParentPanel;
    private GameObject _CoinLeafBG;
    private Transform _Coin;
    private Text _CoinText;
    private Transform _Leaf;
    private Text _LeafText;
    private Image _OFRewardPanel;
    private Image _CardImage;
    private Text _CardNumText;
    private Image _GZImage;
    private GameObject _RewardBGObj;
    private GameObject _RewardMask;
    private GameObject _RotaBG;
    private GameObject _GetCardPanel;
    private Image _TargetImage;
    private AdsPanelS _AdsPanel;

    [Header("防止报错")]
    public GameObject nowClickBox;
    /// <summary>
    /// The amount BoxAdsReward grants, so it must hold the box's leaf count before that method
    /// runs.
    /// </summary>
    public int tempLeaf;

    private void Awake () {
        instance = this;
    }

    /// <summary>
    /// Every accessor here finds its child by name under this transform or under another accessor's
    /// object and caches it. It searches again only when the cache compares equal to null, as it
    /// does after the object is destroyed.
    /// </summary>
    public GameObject CreatParentPanel {
        get {
            if (_CreatParentPanel == null) {
                _CreatParentPanel = transform.Find("CreatParentPanel").gameObject;
            }
            return _CreatParentPanel;
        }
    }
    public GameObject CoinLeafBG {
        get {
            if (_CoinLeafBG == null) {
                _CoinLeafBG = transform.Find("CoinLeafBG").gameObject;
            }
            return _CoinLeafBG;
        }
    }
    public Transform Coin {
        get {
            if (_Coin == null) {
                _Coin = CoinLeafBG.transform.Find("Coin");
            }
            return _Coin;
        }
    }
    public Text CoinText {
        get {
            if (_CoinText == null) {
                _CoinText = Coin.Find("CoinText").GetComponent<Text>();
            }
            return _CoinText;
        }
    }
    public Transform Leaf {
        get {
            if (_Leaf == null) {
                _Leaf = CoinLeafBG.transform.Find("Leaf");
            }
            return _Leaf;
        }
    }

    public Text LeafText {
        get {
            if (_LeafText == null) {
                _LeafText = Leaf.Find("LeafText").GetComponent<Text>();
            }
            return _LeafText;
        }
    }

    /// <summary>
    /// Backed by the overlay label's text rather than a field, so each count-up step parses the
    /// string and writes it back.
    /// </summary>
    public int CoinNum {
        get { return System.Convert.ToInt32(CoinText.text); }
        set { CoinText.text = value.ToString(); }
    }
    public int LeafNum {
        get { return System.Convert.ToInt32(LeafText.text); }
        set { LeafText.text = value.ToString(); }
    }

    public Image OFRewardPanel {
        get {
            if (_OFRewardPanel == null) {
                _OFRewardPanel = transform.Find("OFRewardPanel").GetComponent<Image>();
            }
            return _OFRewardPanel;
        }
    }

    public Image CardImage {
        get {
            if (_CardImage == null) {
                _CardImage = transform.Find("CardImage").GetComponent<Image>();
            }
            return _CardImage;
        }
    }

    public Text CardNumText {
        get {
            if (_CardNumText == null) {
                _CardNumText = CardImage.transform.Find("NumText").GetComponent<Text>();
            }
            return _CardNumText;
        }
    }

    public Image GZImage {
        get {
            if (_GZImage == null) {
                _GZImage = RewardBGObj.transform.Find("GZImage").GetComponent<Image>();
            }
            return _GZImage;
        }
    }

    public GameObject RewardBGObj {
        get {
            if (_RewardBGObj == null) {
                _RewardBGObj = OFRewardPanel.transform.Find("RewardBG").gameObject;
            }
            return _RewardBGObj;
        }
    }
    public GameObject RewardMask {
        get {
            if (_RewardMask == null) {
                _RewardMask = OFRewardPanel.transform.Find("RewardMask").gameObject;
            }
            return _RewardMask;
        }
    }
    public GameObject RotaBG {
        get {
            if (_RotaBG == null) {
                _RotaBG = OFRewardPanel.transform.Find("RotaBG").gameObject;
            }
            return _RotaBG;
        }
    }
    public GameObject GetCardPanel {
        get {
            if (_GetCardPanel == null) {
                _GetCardPanel = transform.Find("GetCardPanel").gameObject;
            }
            return _GetCardPanel;
        }
    }

    public Image TargetImage {
        get {
            if (_TargetImage == null) {
                _TargetImage = GetCardPanel.transform.Find("TargetImage").GetComponent<Image>();
            }
            return _TargetImage;
        }
    }

    public AdsPanelS AdsPanel {
        get {
            if (_AdsPanel == null) {
                _AdsPanel = transform.Find("AdsPanel").GetComponent<AdsPanelS>();
            }
            return _AdsPanel;
        }
    }

    // 飞金币和树叶相关
    public Vector3 coinTargetPos;
    /// <summary>
    /// These counters are static, so every instance shares them and they keep their values across
    /// scene loads. createCoinNum adds up the flying coins spawned and sets how many sound ticks
    /// IEReward plays.
    /// </summary>
    public static int createCoinNum;
    public static int nowCoinNum;
    public Vector3 leafTargetPos;
    public static int createLeafNum;
    public static int nowLeafNum;
    /// <summary>
    /// Half-range of the spawn scatter: Random.Range(-10, 10) on ints yields -10 to 9, and times 5
    /// that gives offsets from -50 to 45 units on each axis.
    /// </summary>
    private int randomX = 10;
    private int randomY = 10;

    private void Start () {
        coinTargetPos = transform.position;
        leafTargetPos = transform.position;
        createCoinNum = 0;
        nowCoinNum = 0;
    }

    #region 宝箱相关的视频奖励
    /// <summary>
    /// Saves tempLeaf as beforeGetLeaf and shows a hint, then starts the leaf animation before
    /// raising leafNum. IEGetLeaf copies the old total into the overlay before its first yield,
    /// which StartCoroutine reaches at once, so the later += leaves a gap for IEAddLeaf to count
    /// through.
    /// </summary>
    public void BoxAdsReward () {
        GameController.instance.priceForNum.beforeGetLeaf = tempLeaf;
        GameController.instance.SavePriceForNumDic();

        HintsParent.instance.ShowHintText("打开宝箱获得" + tempLeaf + "个皇冠");
        ShowGetLeaf(tempLeaf);
        // 获得树叶
        UIController.instance.leafNum += tempLeaf;
    }
    #endregion

    #region 金币相关参数
    // 获得金币，参数是金币数量
    public void ShowGetCoin (int num) {
        StartCoroutine("IEGetCoin", num);
    }

    // 获得金币动画
    private IEnumerator IEGetCoin (int num) {
        // 隐藏上面的金币
        CoinNum = UIController.instance.coinNum;
        // The overlay coin counter takes the top-bar one's place while the animation runs;
        // IEAddCoin brings the top-bar counter back when it finishes.
        UIController.instance.Coin.gameObject.SetActive(false);
        // 显示这个金币
        Coin.gameObject.SetActive(true);
        yield return null;
        // The reward size picks how many pooled coins fly: under 100 spawns 10, 100 to 499 spawns
        // 20, and 500 or more spawns 40. For example, 250 adds 20 to createCoinNum and spawns one
        // coin per frame over 20 frames.
        if (num < 100) {
            AudioController.Play(Resources.Load<AudioClip>("AudioRes/Tool/OneCoin"), Vector3.zero, false, DontDisScript.instance.otherVolume);
            createCoinNum += 10;
            for (int i = 0; i < 10; i++) {
                yield return null;
                GameObject go = PoolManager.CreatObj("Prefabs/OtherUIItem/RewardCoinPre");
                go.transform.position = coinTargetPos + new Vector3(Random.Range(-randomX, randomX) * 5, Random.Range(-randomY, randomY) * 5, 0);
                go.transform.SetParent(CreatParentPanel.transform);
            }
        } else if (num < 500) {
            AudioController.Play(Resources.Load<AudioClip>("AudioRes/Tool/OneCoin"), Vector3.zero, false, DontDisScript.instance.otherVolume);
            createCoinNum += 20;
            for (int i = 0; i < 20; i++) {
                yield return null;
                GameObject go = PoolManager.CreatObj("Prefabs/OtherUIItem/RewardCoinPre");
                go.transform.position = coinTargetPos + new Vector3(Random.Range(-randomX, randomX) * 5, Random.Range(-randomY, randomY) * 5, 0);
                go.transform.SetParent(CreatParentPanel.transform);
            }
        } else {
            AudioController.Play(Resources.Load<AudioClip>("AudioRes/Tool/OneCoin"), Vector3.zero, false, DontDisScript.instance.otherVolume);
            createCoinNum += 40;
            for (int i = 0; i < 40; i++) {
                yield return null;
                GameObject go = PoolManager.CreatObj("Prefabs/OtherUIItem/RewardCoinPre");
                go.transform.position = coinTargetPos + new Vector3(Random.Range(-randomX, randomX) * 5, Random.Range(-randomY, randomY) * 5, 0);
                go.transform.SetParent(CreatParentPanel.transform);
            }
        }
    }

    /// <summary>
    /// Runs the sound loop and the count-up side by side; they are linked through Coin.activeSelf,
    /// which IEAddCoin clears once the count reaches the top-bar total, ending IEReward's trailing
    /// loop.
    /// </summary>
    public void GetCoinIsOver () {
        StartCoroutine(IEReward());
        StartCoroutine(IEAddCoin());
    }
    private IEnumerator IEReward () {
        // One sound every 0.1 s per spawned coin, so 20 coins give about 2 s, then more ticks for
        // as long as the overlay counter stays visible.
        for (int i = 0; i < createCoinNum; i++) {
            yield return new WaitForSeconds(0.1f);
            AudioController.Play(Resources.Load<AudioClip>("AudioRes/Tool/CoinReward"), Vector3.zero, false, DontDisScript.instance.otherVolume);
        }
        if (Coin.gameObject.activeSelf) {
            do {
                yield return new WaitForSeconds(0.1f);
                AudioController.Play(Resources.Load<AudioClip>("AudioRes/Tool/CoinReward"), Vector3.zero, false, DontDisScript.instance.otherVolume);
            } while (Coin.gameObject.activeSelf);
        }
    }
    // 金币不断增加的动画
    private IEnumerator IEAddCoin () {
        // For the first 0.5 s the counter climbs by 1 per frame, then the step follows the
        // remaining gap. Example: overlay 300, total 1250, gap 950 is under 1000, so +100 per
        // frame. A step can overshoot, as when a gap of 5 takes +10; the loop then exits on the
        // next check, and the assignment after the loop sets the exact total.
        float oneAddTime = 0;
        while (true) {
            yield return null;
            oneAddTime += Time.deltaTime;
            // Checked before any step, so when the overlay already shows the total the loop ends
            // on the first frame.
            if (CoinNum >= UIController.instance.coinNum) { // 循环停止条件
                break;
            }

            if (oneAddTime < 0.5f) {
                CoinNum += 1;
            } else {
                if (UIController.instance.coinNum - CoinNum < 100) {
                    CoinNum += 10;
                } else if (UIController.instance.coinNum - CoinNum < 1000) {
                    CoinNum += 100;
                } else if (UIController.instance.coinNum - CoinNum < 10000) {
                    CoinNum += 1000;
                } else {
                    CoinNum += 10000;
                }
            }
        }
        CoinNum = UIController.instance.coinNum;
        Coin.gameObject.SetActive(false);
        UIController.instance.Coin.gameObject.SetActive(true);
    }
    #endregion

    #region 树叶相关参数
    public void ShowGetLeaf (int num) {
        StartCoroutine("IEGetLeaf", num);
    }

    // 获得树叶动画
    private IEnumerator IEGetLeaf (int num) {
        // 隐藏上面的树叶
        LeafNum = UIController.instance.leafNum;
        UIController.instance.Leaf.gameObject.SetActive(false);
        // 显示这个树叶
        Leaf.gameObject.SetActive(true);
        yield return null;
        // 根据不同数值播放不同的动画
        if (num < 100) {
            AudioController.Play(Resources.Load<AudioClip>("AudioRes/Tool/LeafReward"), Vector3.zero, false, DontDisScript.instance.otherVolume);
            createLeafNum += 5;
            for (int i = 0; i < 5; i++) {
                yield return null;
                GameObject go = PoolManager.CreatObj("Prefabs/OtherUIItem/RewardLeafPre");
                go.transform.position = coinTargetPos + new Vector3(Random.Range(-randomX, randomX) * 5, Random.Range(-randomY, randomY) * 5, 0);
                go.transform.SetParent(CreatParentPanel.transform);
            }
        } else if (num < 500) {
            AudioController.Play(Resources.Load<AudioClip>("AudioRes/Tool/LeafReward"), Vector3.zero, false, DontDisScript.instance.otherVolume);
            createLeafNum += 10;
            for (int i = 0; i < 10; i++) {
                yield return null;
                GameObject go = PoolManager.CreatObj("Prefabs/OtherUIItem/RewardLeafPre");
                go.transform.position = coinTargetPos + new Vector3(Random.Range(-randomX, randomX) * 5, Random.Range(-randomY, randomY) * 5, 0);
                go.transform.SetParent(CreatParentPanel.transform);
            }
        } else {
            AudioController.Play(Resources.Load<AudioClip>("AudioRes/Tool/LeafReward"), Vector3.zero, false, DontDisScript.instance.otherVolume);
            createLeafNum += 20;
            for (int i = 0; i < 20; i++) {
                yield return null;
                GameObject go = PoolManager.CreatObj("Prefabs/OtherUIItem/RewardLeafPre");
                go.transform.position = coinTargetPos + new Vector3(Random.Range(-randomX, randomX) * 5, Random.Range(-randomY, randomY) * 5, 0);
                go.transform.SetParent(CreatParentPanel.transform);
            }
        }
    }

    /// <summary>
    /// Same pairing as GetCoinIsOver, linked through Leaf.activeSelf.
    /// </summary>
    public void GetLeafIsOver () {
        StartCoroutine(IELeaf());
        StartCoroutine(IEAddLeaf());
    }
    private IEnumerator IELeaf () {
        for (int i = 0; i < createLeafNum; i++) {
            yield return new WaitForSeconds(0.1f);
            AudioController.Play(Resources.Load<AudioClip>("AudioRes/Tool/LeafReward"), Vector3.zero, false, DontDisScript.instance.otherVolume);
        }
        if (Leaf.gameObject.activeSelf) {
            do {
                yield return new WaitForSeconds(0.1f);
                AudioController.Play(Resources.Load<AudioClip>("AudioRes/Tool/LeafReward"), Vector3.zero, false, DontDisScript.instance.otherVolume);
            } while (Leaf.gameObject.activeSelf);
        }
    }
    // 树叶不断增加的动画
    private IEnumerator IEAddLeaf () {
        // Same schedule as IEAddCoin: +1 per frame for 0.5 s, then +10, +100, +1000 or +10000
        // while the remaining gap is under 100, under 1000, under 10000 or larger.
        float oneAddTime = 0;
        while (true) {
            yield return null;
            oneAddTime += Time.deltaTime;
            if (LeafNum >= UIController.instance.leafNum) { // 循环停止条件
                break;
            }
            if (oneAddTime < 0.5f) {
                LeafNum += 1;
            } else {
                if (UIController.instance.leafNum - LeafNum < 100) {
                    LeafNum += 10;
                } else if (UIController.instance.leafNum - LeafNum < 1000) {
                    LeafNum += 100;
                } else if (UIController.instance.leafNum - LeafNum < 10000) {
                    LeafNum += 1000;
                } else {
                    LeafNum += 10000;
                }
            }
        }
        LeafNum = UIController.instance.leafNum;
        Leaf.gameObject.SetActive(false);
        UIController.instance.Leaf.gameObject.SetActive(true);
    }
    #endregion
    // 生成一个立绘
    public void ShowGetCard (Sprite sprite) {
        // The count label shows cardNum, so ShowDingDanReward must have stored it first. Scale is
        // reset to 1 because IEDelayTime leaves it below 0.2.
        CardImage.gameObject.SetActive(true);
        CardImage.sprite = sprite;
        CardImage.transform.localScale = Vector3.one;
        CardNumText.text = cardNum.ToString();
        StartCoroutine(IEDelayTime());
    }

    // 隔一段时间移除
    private IEnumerator IEDelayTime () {
        // After a 0.5 s hold the card grows at 1 per second until its x scale passes 1.2, about
        // 0.2 s from 1. It then shrinks at 2 per second until below 0.2, about 0.5 s, before it is
        // hidden and haveShowCard is cleared.
        yield return new WaitForSeconds(0.5f);
        do {
            yield return null;
            CardImage.transform.localScale += Vector3.one * Time.deltaTime;
        } while (CardImage.transform.localScale.x <= 1.2f);
        do {
            yield return null;
            CardImage.transform.localScale -= Vector3.one * Time.deltaTime * 2;
        } while (CardImage.transform.localScale.x >= 0.2f);
        CardImage.gameObject.SetActive(false);
        haveShowCard = false;
    }

    #region 订单相关的奖励
    /// <summary>
    /// The pending order reward, set by ShowDingDanReward and read by IEShowDD, which zeroes the
    /// amounts and clears the sprite when it ends.
    /// </summary>
    public int dingDanCoinNum; // 皇冠
    public int dingDanLeafNum; // 帆布
    public Sprite dingDanSprite; // 立绘
    public int cardNum = 0; // 立绘个数
    public bool haveShowCard;

    // 传入的参数是皇冠数、帆布数（额外奖励）、精灵图信息(立绘), 困难等级
    public void ShowDingDanReward (int _coinNum, int _leaf, Sprite _sprite, int _diffLevel, int _cardNum) {
        // The overlay labels start at the totals before the reward, because IEShowDD adds the
        // rewards to UIController only after its intro, which leaves a gap to count up.
        CoinNum = UIController.instance.coinNum;
        LeafNum = UIController.instance.leafNum;
        dingDanCoinNum = _coinNum;
        dingDanLeafNum = _leaf;
        dingDanSprite = _sprite;
        cardNum = _cardNum;
        // 显示订单的奖励信息
        StartCoroutine("IEShowDD", _diffLevel);
        // 狂欢节
        if (GameController.instance.priceForNum.isMakeCarn && CarnivalPanelS.instance.dingDanIndex > -1) {
            if (!GameController.instance.onlyNumId.carnIsOver && GameController.instance.needSaveTime.carnTime < 1) {
                CarnivalPanelS.instance.carnivalDic[CarnivalPanelS.instance.dingDanIndex].nowNum++;
                CarnivalPanelS.instance.SaveCarnDic();
                CarnivalPanelS.instance.NoReferFreshInfo(CarnivalPanelS.instance.dingDanIndex);
            }
        }
    }

    private IEnumerator IEShowDD (int _diffLevel) {
        // Panel and mask open first, then the branch picks the counters to swap in. Level 1 shows
        // the coin overlay only, level 2 shows coin and leaf overlays while the top-bar leaf stays
        // visible, and any other level shows both and sets haveShowCard.
        OFRewardPanel.gameObject.SetActive(true);
        RewardMask.gameObject.SetActive(true);

        if (_diffLevel == 1) {
            UIController.instance.Coin.gameObject.SetActive(false); // 上面栏位皇冠
            Coin.gameObject.SetActive(true);
        } else if (_diffLevel == 2) {
            UIController.instance.Coin.gameObject.SetActive(false); // 上面栏位皇冠
            Coin.gameObject.SetActive(true); // 打开皇冠
            Leaf.gameObject.SetActive(true);
        } else {
            UIController.instance.Coin.gameObject.SetActive(false); // 上面栏位皇冠
            UIController.instance.Leaf.gameObject.SetActive(false); // 上面栏位树叶
            Coin.gameObject.SetActive(true); // 打开皇冠
            Leaf.gameObject.SetActive(true);
            haveShowCard = true; // 打开立绘
        }
        RotaBG.SetActive(true);
        // Mask intro: starting at 0.2, the scale grows 5 per second while alpha rises 5 per
        // second, so after about 0.2 s alpha reaches 1 and the scale is near 1.2. It then shrinks
        // below 0.9 and grows back past 1, a short bounce.
        RewardMask.transform.localScale = Vector3.one * 0.2f;
        float alpha = 0;
        while (true) {
            yield return null;
            alpha += Time.deltaTime * 5;
            RewardMask.transform.localScale += Vector3.one * Time.deltaTime * 5;
            if (alpha >= 1f) {
                break;
            }
            OFRewardPanel.color = new Color(1, 1, 1, alpha);
        }
        do {
            yield return null;
            RewardMask.transform.localScale -= Vector3.one * Time.deltaTime * 5;
        } while (RewardMask.transform.localScale.x >= 0.9f);
        do {
            yield return null;
            RewardMask.transform.localScale += Vector3.one * Time.deltaTime * 5;
        } while (RewardMask.transform.localScale.x <= 1f);
        RewardMask.gameObject.SetActive(false);

        RewardBGObj.transform.position = RewardMask.transform.position;
        RewardBGObj.transform.localScale = Vector3.one;
        // initGZPos is the world position before the keyframes and is restored when the sequence
        // ends. Four keyframes 0.05 s apart follow, moving GZImage up from local y -678 to -28,
        // shrinking it from 1 to 0.2 and raising its alpha from 0.1 to 1.
        Vector3 initGZPos = GZImage.transform.position;
        GZImage.gameObject.SetActive(true);
        GZImage.color = new Color(1, 1, 1, 0.1f);
        GZImage.transform.localPosition = new Vector3(-46, -678, 0);
        GZImage.transform.localScale = Vector3.one;
        yield return new WaitForSeconds(0.05f);
        GZImage.color = new Color(1, 1, 1, 0.3f);
        GZImage.transform.localPosition = new Vector3(-46, -400, 0);
        GZImage.transform.localScale = Vector3.one * 0.8f;
        yield return new WaitForSeconds(0.05f);
        GZImage.color = new Color(1, 1, 1, 0.7f);
        GZImage.transform.localPosition = new Vector3(-46, -150, 0);
        GZImage.transform.localScale = Vector3.one * 0.5f;
        yield return new WaitForSeconds(0.05f);
        GZImage.color = new Color(1, 1, 1, 1f);
        GZImage.transform.localPosition = new Vector3(-62, -28f, 0);
        GZImage.transform.localScale = Vector3.one * 0.2f;
        // 3个飞出物
        if (dingDanCoinNum > 0) {
            ShowGetCoin(dingDanCoinNum);
            UIController.instance.coinNum += dingDanCoinNum;
        }
        if (dingDanLeafNum > 0) {
            ShowGetLeaf(dingDanLeafNum);
            UIController.instance.leafNum += dingDanLeafNum;
        } else {
            // With no leaf reward the overlay leaf is hidden, and the top-bar leaf counter that a
            // level 3 reward hid is shown again here.
            Leaf.gameObject.SetActive(false);
            if (_diffLevel != 1 && _diffLevel != 2) {
                UIController.instance.Leaf.gameObject.SetActive(true);
            }
        }
        if (dingDanSprite != null) {
            ShowGetCard(dingDanSprite);
        }
        do {
            yield return null;
        } while (RotaBGS.instance.showAnimIsShow);
        yield return new WaitForSeconds(0.3f);
        RotaBG.SetActive(false);
        // Exit: the background grows at 8 per second past scale 2, about 0.125 s from 1, then
        // shrinks at 8 per second below 0, so it is clamped to zero.
        do {
            yield return null;
            RewardBGObj.transform.localScale += Vector3.one * Time.deltaTime * 8;
        } while (RewardBGObj.transform.localScale.x <= 2);
        do {
            yield return null;
            RewardBGObj.transform.localScale -= Vector3.one * Time.deltaTime * 8;
        } while (RewardBGObj.transform.localScale.x >= 0);
        RewardBGObj.transform.localScale = Vector3.zero;
        // 恢复初始化
        dingDanCoinNum = 0;
        dingDanLeafNum = 0;
        dingDanSprite = null;
        haveShowCard = false;
        // Moves the background down by one screen height in world units until the next IEShowDD
        // places it on the mask again.
        RewardBGObj.transform.position = Vector3.down * Screen.height;
        GZImage.transform.position = initGZPos;
        GZImage.gameObject.SetActive(false);
        OFRewardPanel.gameObject.SetActive(false);
        RewardBG.instance.ReturnInfo();
    }
    #endregion
}
