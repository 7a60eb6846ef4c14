/*
 * Drives the order-detail panel. Each child UI element is found by name under this object's
 * transform the first time it is used, then cached. Start connects four buttons to handlers that
 * change order state kept in OrderFormPanel's static dictionaries and instance fields. Which data
 * a handler touches depends on OrderFormPanel.instance.LastClickGameObj: an object tagged
 * Tag.oGrid is treated as an OGrid order, keyed through orderInfoDic, and anything else as an
 * OOGrid task, keyed through onlineOOGridInfoDic. Accepting or cancelling flips isOnGet and saves,
 * while submitting pays the reward, updates achievement counters, saves, refreshes the slot and
 * hides the panel's controls.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System;
public class DescriptionImage : MonoBehaviour
{
    /// <summary>
    /// Set in Awake, so it holds the most recently awakened panel and is null before any panel has
    /// woken.
    /// </summary>
    public static DescriptionImage instance;
    private void Awake()
    {
        instance = this;
    }
    Text _HeadText;
    /// <summary>
    /// Each accessor like this one calls Find on first use and caches the result. If the named
    /// child is missing, Find returns null and the chained GetComponent throws. Because the cache
    /// then stays null, the lookup is retried on every later access.
    /// </summary>
    public Text HeadText
    {
        get
        {
            if (_HeadText == null)
            {
                _HeadText = transform.Find("HeadText").GetComponent<Text>();
            }
            return _HeadText;
        }
    }
    Image _MyImage;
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

    Transform _FiveImages;
    public Transform FiveImages
    {
        get
        {
            if (_FiveImages == null)
            {
                // The AImage and BImage groups are looked up under FiveImages, so FiveImages must
                // exist before any of their members are touched.
                _FiveImages = transform.Find("FiveImages");
            }
            return _FiveImages;
        }
    }

    Image _AImage;
    public Image AImage
    {
        get
        {
            if (_AImage == null)
            {
                // AText, AAText and AOver are all found under AImage, so they depend on this
                // lookup succeeding first.
                _AImage = FiveImages.Find("AImage").GetComponent<Image>();
            }
            return _AImage;
        }
    }
    Text _AText;
    public Text AText
    {
        get
        {
            if (_AText == null)
            {
                _AText = AImage.transform.Find("AText").GetComponent<Text>();
            }
            return _AText;
        }
    }
    /// <summary>
    /// Reading parses the label with Convert.ToInt32, so label text that is not an integer throws
    /// FormatException. Writing stores the decimal form, so assigning 12 makes the label read "12".
    /// </summary>
    public int ANum
    {
        get
        {
            return Convert.ToInt32(AText.text);
        }
        set
        {
            AText.text = value + "";
        }
    }
    Text _AAText;
    public Text AAText
    {
        get
        {
            if (_AAText == null)
            {
                _AAText = AImage.transform.Find("AAText").GetComponent<Text>();
            }
            return _AAText;
        }
    }
    public int AANum
    {
        get
        {
            return Convert.ToInt32(AAText.text);
        }
        set
        {
            AAText.text = value + "";
        }
    }
    /// <summary>
    /// This field is public and serialized, so a GameObject assigned in the inspector is used as is
    /// and the name lookup below never runs.
    /// </summary>
    public GameObject _AOver;
    public GameObject AOver
    {
        get
        {
            if (_AOver == null)
            {
                _AOver = AImage.transform.Find("AOver").gameObject;
            }
            return _AOver;
        }
    }
    Image _BImage;
    public Image BImage
    {
        get
        {
            if (_BImage == null)
            {
                _BImage = FiveImages.Find("BImage").GetComponent<Image>();
            }
            return _BImage;
        }
    }
    Text _BText;
    public Text BText
    {
        get
        {
            if (_BText == null)
            {
                _BText = BImage.transform.Find("BText").GetComponent<Text>();
            }
            return _BText;
        }
    }
    /// <summary>
    /// Same parsing rules as ANum: the label must hold an integer or the read throws.
    /// </summary>
    public int BNum
    {
        get
        {
            return Convert.ToInt32(BText.text);
        }
        set
        {
            BText.text = value + "";
        }
    }
    Text _BAText;
    public Text BAText
    {
        get
        {
            if (_BAText == null)
            {
                _BAText = BImage.transform.Find("BAText").GetComponent<Text>();
            }
            return _BAText;
        }
    }
    public int BANum
    {
        get
        {
            return Convert.ToInt32(BAText.text);
        }
        set
        {
            BAText.text = value + "";
        }
    }
    /// <summary>
    /// As with _AOver, an inspector assignment here bypasses the lookup.
    /// </summary>
    public GameObject _BOver;
    public GameObject BOver
    {
        get
        {
            if (_BOver == null)
            {
                _BOver = BImage.transform.Find("BOver").gameObject;
            }
            return _BOver;
        }
    }
    Text _DescriptionText;
    public Text DescriptionText
    {
        get
        {
            if (_DescriptionText == null)
            {
                _DescriptionText = transform.Find("DescriptionText").GetComponent<Text>();
            }
            return _DescriptionText;
        }
    }
    Transform _ThreeButtons;
    public Transform ThreeButtons
    {
        get
        {
            if (_ThreeButtons == null)
            {
                _ThreeButtons = transform.Find("ThreeButtons");
            }
            return _ThreeButtons;
        }
    }
    Button _AcceptButton;
    public Button AcceptButton
    {
        get
        {
            if (_AcceptButton == null)
            {
                // AcceptButton, CancelButton, ReferButton and XButton are all children of
                // ThreeButtons.
                _AcceptButton = ThreeButtons.Find("AcceptButton").GetComponent<Button>();
            }
            return _AcceptButton;
        }
    }
    Button _CancelButton;
    public Button CancelButton
    {
        get
        {
            if (_CancelButton == null)
            {
                _CancelButton = ThreeButtons.Find("CancelButton").GetComponent<Button>();
            }
            return _CancelButton;
        }
    }
    Button _ReferButton;
    public Button ReferButton
    {
        get
        {
            if (_ReferButton == null)
            {
                _ReferButton = ThreeButtons.Find("ReferButton").GetComponent<Button>();
            }
            return _ReferButton;
        }
    }
    Text _ReferButtonText;
    public Text ReferButtonText
    {
        get
        {
            if (_ReferButtonText == null)
            {
                // GetComponentInChildren returns the first active Text on the button itself or its
                // descendants. The handlers read and write this label's text to decide whether an
                // order is marked.
                _ReferButtonText = ReferButton.GetComponentInChildren<Text>();
            }
            return _ReferButtonText;
        }
    }
    Text _AcceptButtonText;
    public Text AcceptButtonText
    {
        get
        {
            if (_AcceptButtonText == null)
            {
                _AcceptButtonText = AcceptButton.GetComponentInChildren<Text>();
            }
            return _AcceptButtonText;
        }
    }
    Button _XButton;
    public Button XButton
    {
        get
        {
            if (_XButton == null)
            {
                _XButton = ThreeButtons.Find("XButton").GetComponent<Button>();
            }
            return _XButton;
        }
    }
    Text _OOOverNumText;
    public Text OOOverNumText
    {
        get
        {
            if (_OOOverNumText == null)
            {
                _OOOverNumText = transform.Find("OOOverNumText").GetComponent<Text>();
            }
            return _OOOverNumText;
        }
    }

    GameObject _IsOnFresh;
    /// <summary>
    /// XButtonOnClick switches this object on after rerolling a slot.
    /// </summary>
    public GameObject IsOnFresh
    {
        get
        {
            if (_IsOnFresh == null)
            {
                _IsOnFresh = transform.Find("IsOnFresh").gameObject;
            }
            return _IsOnFresh;
        }
    }

    Transform _SignO;
    /// <summary>
    /// SignO is a marker placed on a marked OGrid. It is hidden both by deactivating it and by
    /// moving it to Vector3.down * 10000.
    /// </summary>
    public Transform SignO
    {
        get
        {
            if (_SignO == null)
            {
                _SignO = transform.Find("SignO");
            }
            return _SignO;
        }
    }

    /// <summary>
    /// Listeners are added once, wrapped in anonymous delegates. Any listeners set in the inspector
    /// still run alongside them.
    /// </summary>
    void Start()
    {
        AcceptButton.onClick.AddListener(delegate { AcceptButtonOnClick(); });
        CancelButton.onClick.AddListener(delegate { CancelButtonOnClick(); });
        ReferButton.onClick.AddListener(delegate { ReferButtonOnClick(); });
        XButton.onClick.AddListener(delegate { XButtonOnClick(); });
    }
    /// <summary>
    /// The guard compares the Accept button's current sprite to ResManager.instance.dd3. When they
    /// match, a task is treated as already taken and the click only shows a hint. Otherwise, the
    /// clicked OOGrid becomes selectedOOGrid and its entry is marked isOnGet and saved. The
    /// sixTypeNum counter for the task's orderFormType is then reset to 0 and saved.
    /// </summary>
    void AcceptButtonOnClick()
    {
        AudioController.Play(Resources.Load<AudioClip>("AudioRes/Tool/button"), transform.position, false, DontDisScript.instance.otherVolume, 0);
        if (AcceptButton.GetComponent<Image>().sprite == ResManager.instance.dd3)
        {
            HintsParent.instance.ShowHintText("已经领取任务了，不能领取多个！");
            return;
        }
        print("任务领取成功");
        // GetComponent returns null if the clicked object has no OOGrid, and the dictionary lookup
        // on the next line would then throw.
        OrderFormPanel.instance.selectedOOGrid = OrderFormPanel.instance.LastClickGameObj.GetComponent<OOGrid>();
        OrderFormPanel.onlineOOGridInfoDic[OrderFormPanel.instance.selectedOOGrid.ooGridNum].isOnGet = true;
        OrderFormPanel.instance.SaveOOGridInfo();
        // Only the five listed types reset a counter; any other orderFormType leaves sixTypeNum
        // unchanged, although SaveSixInfoDic still runs.
        switch (OrderFormPanel.onlineOOGridInfoDic[OrderFormPanel.instance.selectedOOGrid.ooGridNum].orderFormType)
        {
            case OrderFormType.plantCropType:
                OrderFormPanel.instance.sixTypeNum.plantCropNum = 0;
                break;
            case OrderFormType.getCropType:
                OrderFormPanel.instance.sixTypeNum.getCropNum = 0;
                break;
            case OrderFormType.feedLivestockType:
                OrderFormPanel.instance.sixTypeNum.feedLivestockNum = 0;
                break;
            case OrderFormType.getLivestockType:
                OrderFormPanel.instance.sixTypeNum.getLivestockNum = 0;
                break;
            case OrderFormType.disVariaType:
                OrderFormPanel.instance.sixTypeNum.disVariaNum = 0;
                break;
        }
        OrderFormPanel.instance.SaveSixInfoDic();
        AcceptButton.gameObject.SetActive(false);
    }
    /// <summary>
    /// Relies on selectedOOGrid still being set from an accept. If it is null, the dictionary
    /// lookup throws. ooGridNum is read to clear isOnGet and save before selectedOOGrid is nulled,
    /// so the order of these steps matters. The sixTypeNum counters are left as they are.
    /// </summary>
    void CancelButtonOnClick()
    {
        AudioController.Play(Resources.Load<AudioClip>("AudioRes/Tool/button"), transform.position, false, DontDisScript.instance.otherVolume, 0);
        OOOverNumText.gameObject.SetActive(false);
        print("订单取消成功");
        OrderFormPanel.onlineOOGridInfoDic[OrderFormPanel.instance.selectedOOGrid.ooGridNum].isOnGet = false;
        OrderFormPanel.instance.SaveOOGridInfo();
        OrderFormPanel.instance.selectedOOGrid = null;
        DescriptionText.gameObject.SetActive(false);
        CancelButton.gameObject.SetActive(false);
    }

    void ReferButtonOnClick()
    {
        // OGrid orders are handed to the IEDD coroutine. Any other clicked object is treated as
        // the task in selectedOOGrid and is paid out in this same frame.
        if (OrderFormPanel.instance.LastClickGameObj.tag == Tag.oGrid)
        {
            StartCoroutine(IEDD());

        }
        else
        {
            AudioController.Play(Resources.Load<AudioClip>("AudioRes/Tool/referdd"), Vector3.zero, false, DontDisScript.instance.otherVolume, 0);
            //金币
            if (OrderFormPanel.onlineOOGridInfoDic[OrderFormPanel.instance.selectedOOGrid.ooGridNum].diffLevel == 1)
            {
                // diffLevel 1 pays coins only, with 0 leaves and no sprite. The fourth argument to
                // ShowDingDanReward follows the branch: 1, 2, or 3 for any other level.
                int coinNum = OrderFormPanel.onlineOOGridInfoDic[OrderFormPanel.instance.selectedOOGrid.ooGridNum].rewardCoinNum;
                GetRewardPanelS.instance.ShowDingDanReward(coinNum, 0, null, 1, 0);
                GameController.instance.achievementInfo.getCoinNum += OrderFormPanel.onlineOOGridInfoDic[OrderFormPanel.instance.selectedOOGrid.ooGridNum].rewardCoinNum;

            }
            //叶子
            else if (OrderFormPanel.onlineOOGridInfoDic[OrderFormPanel.instance.selectedOOGrid.ooGridNum].diffLevel == 2)
            {
                int coinNum = OrderFormPanel.onlineOOGridInfoDic[OrderFormPanel.instance.selectedOOGrid.ooGridNum].rewardCoinNum;
                int leafNum = OrderFormPanel.onlineOOGridInfoDic[OrderFormPanel.instance.selectedOOGrid.ooGridNum].rewardLeafNum;
                // diffLevel 2 adds leaves to the payout. As in every branch, only the coin count
                // is added to achievementInfo.getCoinNum.
                GetRewardPanelS.instance.ShowDingDanReward(coinNum, leafNum, null, 2, 0);
                GameController.instance.achievementInfo.getCoinNum += coinNum;
            }
            //物品之类的
            else
            {
                int coinNum = OrderFormPanel.onlineOOGridInfoDic[OrderFormPanel.instance.selectedOOGrid.ooGridNum].rewardCoinNum;
                int leafNum = OrderFormPanel.onlineOOGridInfoDic[OrderFormPanel.instance.selectedOOGrid.ooGridNum].rewardLeafNum;
                int rewardId = OrderFormPanel.onlineOOGridInfoDic[OrderFormPanel.instance.selectedOOGrid.ooGridNum].id;
                int rewardNum = OrderFormPanel.onlineOOGridInfoDic[OrderFormPanel.instance.selectedOOGrid.ooGridNum].goodOrCardNum;
                // rewardId must be a key of RepertoryPanel.itemDic, because that entry's imagePath
                // supplies the reward sprite.
                GetRewardPanelS.instance.ShowDingDanReward(coinNum, leafNum, Resources.Load<Sprite>(RepertoryPanel.itemDic[rewardId].imagePath), 3, rewardNum);
                GameController.instance.achievementInfo.getCoinNum += coinNum;
                // Ids above 100 are stored through RepertoryPanel and the rest through
                // StorehousePanel. For example, 101 goes to the repertory and 100 to the
                // storehouse, each with the goodOrCardNum count.
                if (rewardId > 100)
                {
                    RepertoryPanel.instance.SaveItem(rewardId, rewardNum);
                }
                else
                {
                    StorehousePanel.instance.SaveItem(rewardId, OrderFormPanel.onlineOOGridInfoDic[OrderFormPanel.instance.selectedOOGrid.ooGridNum].goodOrCardNum);
                }
            }
            //领取订单个数消息
            GameController.instance.achievementInfo.getRenWuNum++;
            // The task path increments both getRenWuNum and getDingDanOverNum before a single
            // save. The OGrid path in IEDD increments only getDingDanOverNum.
            GameController.instance.achievementInfo.getDingDanOverNum++;
            GameController.instance.SaveAchievementInfoDic();
            // isOnGet is cleared and saved before the slot is reset, so the accept state does not
            // carry over to the new task. ReshOneOOGrid gets 5 here, while XButtonOnClick passes
            // 600.
            OrderFormPanel.onlineOOGridInfoDic[OrderFormPanel.instance.selectedOOGrid.ooGridNum].isOnGet = false;
            OrderFormPanel.instance.SaveOOGridInfo();
            OrderFormPanel.instance.selectedOOGrid.HaveRewardImage.gameObject.SetActive(false);
            OrderFormPanel.instance.selectedOOGrid.canReward = false;
            OrderFormPanel.instance.ReshOneOOGrid(OrderFormPanel.instance.selectedOOGrid.ooGridNum, 5);
            OrderFormPanel.instance.selectedOOGrid.FreshImage.SetActive(true);
            // selectedOOGrid is cleared only after every use above, and then all panel controls
            // are hidden.
            OrderFormPanel.instance.selectedOOGrid = null;
            FiveImages.gameObject.SetActive(false);
            OOOverNumText.gameObject.SetActive(false);
            AcceptButton.gameObject.SetActive(false);
            CancelButton.gameObject.SetActive(false);
            ReferButton.gameObject.SetActive(false);
            XButton.gameObject.SetActive(false);
            DescriptionText.gameObject.SetActive(false);
            // Tasks pass 2 to InitRewardInfo, while IEDD passes 1 for OGrid orders.
            RewardBG.instance.InitRewardInfo(2);
            TianTiController.instance.DdDownThree();
        }

    }
    public static bool isOnPlay;
    /// <summary>
    /// When selectedOGrid cannot be rewarded yet, the Refer button toggles the SignO marker and
    /// nowSignOGrid instead of submitting. Otherwise it hides the controls, deducts the required
    /// goods, waits a frame, pays the reward and saves achievements, waits again, then resets the
    /// slot. selectedOGrid is read again after each yield, so it must stay set until the coroutine
    /// clears it at the end.
    /// </summary>
    IEnumerator IEDD()
    {
        if (!OrderFormPanel.instance.selectedOGrid.canReward)
        {
            // The branch is chosen by exact comparison with the label string, so the label text
            // set in both branches and after a payout must match this literal.
            if (ReferButtonText.text == "标记订单")
            {
                SignO.gameObject.SetActive(true);
                // The marker is placed at the clicked grid's "SignPos" child, so every OGrid
                // object needs a child of that name.
                SignO.transform.position = OrderFormPanel.instance.LastClickGameObj.transform.Find("SignPos").position;
                ReferButtonText.text = "取消标记";
                nowSignOGrid = OrderFormPanel.instance.LastClickGameObj.GetComponent<OGrid>();
            }
            else
            {
                SignO.gameObject.SetActive(false);
                SignO.transform.position = Vector3.down * 10000;
                ReferButtonText.text = "标记订单";
                nowSignOGrid = null;
            }
            yield break;
        }
        AudioController.Play(Resources.Load<AudioClip>("AudioRes/Tool/referdd"), Vector3.zero, false, DontDisScript.instance.otherVolume, 0);
        OrderFormPanel.instance.selectedOGrid.FreshImage.SetActive(true);
        FiveImages.gameObject.SetActive(false);
        OOOverNumText.gameObject.SetActive(false);
        AcceptButton.gameObject.SetActive(false);
        CancelButton.gameObject.SetActive(false);
        ReferButton.gameObject.SetActive(false);
        XButton.gameObject.SetActive(false);
        DescriptionText.gameObject.SetActive(false);

        //直接放下一帧，不卡
        switch (OrderFormPanel.instance.selectedOGrid.whatNum)
        {
            // whatNum 1 deducts the first required good and 2 deducts both, by passing negated
            // counts. For example, needGoodNum0 of 3 passes -3. Any other whatNum deducts nothing.
            case 1:
                StorehousePanel.instance.SaveItem(OrderFormPanel.orderInfoDic[OrderFormPanel.instance.selectedOGrid.oGridNum].needGoodId0, -OrderFormPanel.orderInfoDic[OrderFormPanel.instance.selectedOGrid.oGridNum].needGoodNum0);
                break;
            case 2:
                StorehousePanel.instance.SaveItem(OrderFormPanel.orderInfoDic[OrderFormPanel.instance.selectedOGrid.oGridNum].needGoodId0, -OrderFormPanel.orderInfoDic[OrderFormPanel.instance.selectedOGrid.oGridNum].needGoodNum0);
                StorehousePanel.instance.SaveItem(OrderFormPanel.orderInfoDic[OrderFormPanel.instance.selectedOGrid.oGridNum].needGoodId1, -OrderFormPanel.orderInfoDic[OrderFormPanel.instance.selectedOGrid.oGridNum].needGoodNum1);
                break;
        }
        yield return null;
        //金币
        if (OrderFormPanel.orderInfoDic[OrderFormPanel.instance.selectedOGrid.oGridNum].diffLevel == 1)
        {
            // Same diffLevel split as the task path, but the data comes from orderInfoDic and the
            // item count from rewardGoodOrCardNum.
            int coinNum = OrderFormPanel.orderInfoDic[OrderFormPanel.instance.selectedOGrid.oGridNum].rewardCoinNum;
            GetRewardPanelS.instance.ShowDingDanReward(coinNum, 0, null, 1, 0);
            GameController.instance.achievementInfo.getCoinNum += coinNum;
        }
        //叶子
        else if (OrderFormPanel.orderInfoDic[OrderFormPanel.instance.selectedOGrid.oGridNum].diffLevel == 2)
        {
            int coinNum = OrderFormPanel.orderInfoDic[OrderFormPanel.instance.selectedOGrid.oGridNum].rewardCoinNum;
            int leafNum = OrderFormPanel.orderInfoDic[OrderFormPanel.instance.selectedOGrid.oGridNum].rewardLeafNum;
            GetRewardPanelS.instance.ShowDingDanReward(coinNum, leafNum, null, 2, 0);
            GameController.instance.achievementInfo.getCoinNum += coinNum;
        }
        //物品之类的
        else
        {
            int coinNum = OrderFormPanel.orderInfoDic[OrderFormPanel.instance.selectedOGrid.oGridNum].rewardCoinNum;
            int leafNum = OrderFormPanel.orderInfoDic[OrderFormPanel.instance.selectedOGrid.oGridNum].rewardLeafNum;
            int rewardId = OrderFormPanel.orderInfoDic[OrderFormPanel.instance.selectedOGrid.oGridNum].id;
            int rewardNum = OrderFormPanel.orderInfoDic[OrderFormPanel.instance.selectedOGrid.oGridNum].rewardGoodOrCardNum;
            GetRewardPanelS.instance.ShowDingDanReward(coinNum, leafNum, Resources.Load<Sprite>(RepertoryPanel.itemDic[rewardId].imagePath), 3, rewardNum);
            GameController.instance.achievementInfo.getCoinNum += coinNum;
            // Same threshold as the task path: ids above 100 go to RepertoryPanel, the rest to
            // StorehousePanel.
            if (rewardId > 100)
            {
                RepertoryPanel.instance.SaveItem(rewardId, rewardNum);
            }
            else
            {
                StorehousePanel.instance.SaveItem(rewardId, OrderFormPanel.orderInfoDic[OrderFormPanel.instance.selectedOGrid.oGridNum].rewardGoodOrCardNum);
            }
        }

        //领取订单信息
        GameController.instance.achievementInfo.getDingDanOverNum++;
        GameController.instance.SaveAchievementInfoDic();
        yield return null;
        //完成订单个数消息
        OrderFormPanel.instance.selectedOGrid.HaveRewardImage.gameObject.SetActive(false);
        OrderFormPanel.instance.ReshOneOGrid(OrderFormPanel.instance.selectedOGrid.oGridNum, 5);
        // Compared by reference; if the finished order was the marked one, the marker and label
        // are reset so they do not stay on the refreshed slot.
        if (nowSignOGrid == OrderFormPanel.instance.selectedOGrid)
        {
            SignO.gameObject.SetActive(false);
            SignO.transform.position = Vector3.down * 10000;
            ReferButtonText.text = "标记订单";
            nowSignOGrid = null;
        }
        OrderFormPanel.instance.selectedOGrid = null;
        RewardBG.instance.InitRewardInfo(1);
        // Submitting an OGrid calls DdUpSix, a submitted task calls DdDownThree, and the X button
        // calls DdFreshen.
        TianTiController.instance.DdUpSix();
    }
    /// <summary>
    /// The OGrid currently carrying the SignO marker, or null when none is marked.
    /// </summary>
    public OGrid nowSignOGrid;
    /// <summary>
    /// For an OGrid, the slot is rerolled with 600, its info is redrawn through ShowInfo, and its
    /// FreshImage countdown is shown. For a task, rerolling is refused while that task is the
    /// accepted selectedOOGrid; otherwise the clicked OOGrid is rerolled and its description shown.
    /// DdFreshen runs after either branch, including the refused case.
    /// </summary>
    void XButtonOnClick()
    {
        AudioController.Play(Resources.Load<AudioClip>("AudioRes/Tool/button"), transform.position, false, DontDisScript.instance.otherVolume, 0);
        if (OrderFormPanel.instance.LastClickGameObj.tag == Tag.oGrid)
        {
            print("X掉一个订单");
            // Uses selectedOGrid, not LastClickGameObj, so selectedOGrid must already point at the
            // clicked order.
            OrderFormPanel.instance.ReshOneOGrid(OrderFormPanel.instance.selectedOGrid.oGridNum, 600);
            AcceptButton.gameObject.SetActive(false);
            CancelButton.gameObject.SetActive(false);
            ReferButton.gameObject.SetActive(false);
            FiveImages.gameObject.SetActive(true);
            DescriptionText.gameObject.SetActive(false);
            OOOverNumText.gameObject.SetActive(false);
            OrderFormPanel.instance.selectedOGrid.ShowInfo();
            OrderFormPanel.instance.selectedOGrid.FreshImage.SetActive(true);
            IsOnFresh.SetActive(true);
            XButton.gameObject.SetActive(false);
            AudioController.Play(Resources.Load<AudioClip>("AudioRes/Tool/xdd"), Vector3.zero, false, DontDisScript.instance.otherVolume, 0);

        }
        else
        {
            // The clicked task is compared by reference with the accepted one; a null
            // selectedOOGrid never matches a found OOGrid.
            OOGrid nowOOGrid = OrderFormPanel.instance.LastClickGameObj.GetComponent<OOGrid>();
            if (OrderFormPanel.instance.selectedOOGrid == nowOOGrid)
            {
                HintsParent.instance.ShowHintText("取消任务后才能刷新！");
            }
            else
            {
                OrderFormPanel.instance.ReshOneOOGrid(nowOOGrid.ooGridNum, 600);
                AcceptButton.gameObject.SetActive(false);
                CancelButton.gameObject.SetActive(false);
                ReferButton.gameObject.SetActive(false);
                FiveImages.gameObject.SetActive(false);
                DescriptionText.gameObject.SetActive(true);
                OOOverNumText.gameObject.SetActive(false);
                // desStr is read after ReshOneOOGrid, so whatever that call writes to the entry is
                // what appears.
                DescriptionText.text = OrderFormPanel.onlineOOGridInfoDic[nowOOGrid.ooGridNum].desStr;
                nowOOGrid.FreshImage.SetActive(true);
                IsOnFresh.SetActive(true);
                XButton.gameObject.SetActive(false);
                AudioController.Play(Resources.Load<AudioClip>("AudioRes/Tool/xdd"), Vector3.zero, false, DontDisScript.instance.otherVolume, 0);
            }
        }
        TianTiController.instance.DdFreshen();
    }

}
