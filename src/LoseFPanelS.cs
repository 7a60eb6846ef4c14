/*
 * Drives the loot panel that lists what the spirits brought back and pays it out. CropGrid,
 * FruitGrid and LivestockGrid fill slots of three fixed arrays with pooled LFItem objects and
 * record them in lFGrids and lFItems, while the CropCoin, FruitCoin and LiveCoin labels hold coin
 * totals. When storeIsEnough is true, the two buttons fly the items to the pressed button through
 * LFItem.Move and add goods to JingLingHouse with factor 1 or 2. Otherwise the three coin labels
 * are summed and credited, doubled first on the ad path by a count-up animation. IEUIMove then
 * slides the surrounding UI back, restores the drag flag saved by FreshenInfo and deactivates the
 * panel.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;

public class LoseFPanelS : MonoBehaviour
{
    //当前类对象
    public static LoseFPanelS instance;
    /// <summary>
    /// Each Awake overwrites the static reference, so other scripts such as LFItem reach the panel
    /// awakened last.
    /// </summary>
    private void Awake()
    {
        //创建当前类对象
        instance = this;
    }

    //已显示物品的格子与物品
    public List<LFGrid> lFGrids = new List<LFGrid>();
    /// <summary>
    /// The three grid methods append one entry to both lists per call, and LFItem clears both
    /// together, so they keep equal length.
    /// </summary>
    public List<LFItem> lFItems = new List<LFItem>();

    /// <summary>
    /// These child lookups run once and are cached; if a named child is absent, Find returns null
    /// and the first access throws.
    /// </summary>
    private GameObject _CropBG;
    public GameObject CropBG
    {
        get
        {
            if (_CropBG == null)
            {
                _CropBG = transform.Find("CropBG").gameObject;
            }
            return _CropBG;
        }
    }
    private GameObject _CropGood;
    public GameObject CropGood
    {
        get
        {
            if (_CropGood == null)
            {
                _CropGood = CropBG.transform.Find("CropGood").gameObject;
            }
            return _CropGood;
        }
    }
    private GameObject _FruitBG;
    public GameObject FruitBG
    {
        get
        {
            if (_FruitBG == null)
            {
                _FruitBG = transform.Find("FruitBG").gameObject;
            }
            return _FruitBG;
        }
    }
    private GameObject _FruitGood;
    public GameObject FruitGood
    {
        get
        {
            if (_FruitGood == null)
            {
                _FruitGood = FruitBG.transform.Find("FruitGood").gameObject;
            }
            return _FruitGood;
        }
    }
    private GameObject _LivestockBG;
    public GameObject LivestockBG
    {
        get
        {
            if (_LivestockBG == null)
            {
                _LivestockBG = transform.Find("LivestockBG").gameObject;
            }
            return _LivestockBG;
        }
    }
    private GameObject _LivestockGood;
    public GameObject LivestockGood
    {
        get
        {
            if (_LivestockGood == null)
            {
                _LivestockGood = LivestockBG.transform.Find("LivestockGood").gameObject;
            }
            return _LivestockGood;
        }
    }
    private GameObject _CropCoin;
    public GameObject CropCoin
    {
        get
        {
            if (_CropCoin == null)
            {
                _CropCoin = CropBG.transform.Find("CropCoin").gameObject;
            }
            return _CropCoin;
        }
    }
    private Text _CropText;
    public Text CropText
    {
        get
        {
            if (_CropText == null)
            {
                _CropText = CropCoin.transform.Find("CoinText").GetComponent<Text>();
            }
            return _CropText;
        }
    }
    /// <summary>
    /// Coin totals live only in the CoinText labels; the getter parses the text, so it must hold an
    /// integer, and the ad count-up reads and writes through these properties.
    /// </summary>
    public int CropCoinNum
    {
        get
        {
            return Convert.ToInt32(CropText.text);
        }
        set
        {
            CropText.text = value.ToString();
        }
    }
    private GameObject _FruitCoin;
    public GameObject FruitCoin
    {
        get
        {
            if (_FruitCoin == null)
            {
                _FruitCoin = FruitBG.transform.Find("FruitCoin").gameObject;
            }
            return _FruitCoin;
        }
    }
    private Text _FruitText;
    public Text FruitText
    {
        get
        {
            if (_FruitText == null)
            {
                _FruitText = FruitCoin.transform.Find("CoinText").GetComponent<Text>();
            }
            return _FruitText;
        }
    }
    public int FruitCoinNum
    {
        get
        {
            return Convert.ToInt32(FruitText.text);
        }
        set
        {
            FruitText.text = value.ToString();
        }
    }
    private GameObject _LiveCoin;
    public GameObject LiveCoin
    {
        get
        {
            if (_LiveCoin == null)
            {
                _LiveCoin = LivestockBG.transform.Find("LiveCoin").gameObject;
            }
            return _LiveCoin;
        }
    }
    private Text _LiveText;
    public Text LiveText
    {
        get
        {
            if (_LiveText == null)
            {
                _LiveText = LiveCoin.transform.Find("CoinText").GetComponent<Text>();
            }
            return _LiveText;
        }
    }
    public int LiveCoinNum
    {
        get
        {
            return Convert.ToInt32(LiveText.text);
        }
        set
        {
            LiveText.text = value.ToString();
        }
    }

    /// <summary>
    /// Both buttons also serve as flight targets and new parents for the items in LFItem.IEMove.
    /// </summary>
    private Button _ReceiveButton;
    public Button ReceiveButton
    {
        get
        {
            if(_ReceiveButton == null)
            {
                _ReceiveButton = transform.Find("ReceiveButton").GetComponent<Button>();
            }
            return _ReceiveButton;
        }
    }

    private Button _AdsReButton;
    public Button AdsReButton
    {
        get
        {
            if (_AdsReButton == null)
            {
                _AdsReButton = transform.Find("AdsReButton").GetComponent<Button>();
            }
            return _AdsReButton;
        }
    }

    /// <summary>
    /// isOnDragBefore holds UIController.isDragOnUI as saved in FreshenInfo, and IEUIMove writes it
    /// back at the end.
    /// </summary>
    public bool isOnDragBefore = false;
    /// <summary>
    /// goToOverNum counts items that finished flying; it is zeroed right before a batch starts
    /// moving.
    /// </summary>
    public int goToOverNum = 0;

    /// <summary>
    /// Per-category slot arrays; the matching counter below is the next free index, so it must stay
    /// under the array length or the grid method throws.
    /// </summary>
    public LFGrid[] cLFGrids;
    public LFGrid[] fLFGrids;
    public LFGrid[] lLFGrids;

    //记录仓库是否充足
    public bool storeIsEnough=false;

    //记录三个物品数量
    public int cropGridNum = 0;
    public int fruitGridNum = 0;
    public int livestockGridNum = 0;

    /// <summary>
    /// Start runs once per object, so the listeners are added once even if the panel is shown and
    /// hidden repeatedly.
    /// </summary>
    private void Start()
    {
        //为计算并领取按钮绑定事件
        ReceiveButton.onClick.AddListener(ReceiveButtonOnClick);

        //为双倍领取按钮绑定事件
        AdsReButton.onClick.AddListener(AdsReButtonOnClick);
    }

    //点击计算并领取
    private void ReceiveButtonOnClick()
    {
        //播放按钮点击时声音
        AudioController.Play((AudioClip)Resources.Load("AudioRes/Tool/button"),
                        transform.position,
                        false,
                        DontDisScript.instance.otherVolume);

        //普通领取的倍数
        SpiritPanelScript.instance.multipleNumLose = 2;

        //仓库充足
        if (storeIsEnough)
        {
            // Zeroing goToOverNum before any item moves lets the arrival count reach lFItems.Count
            // once; multipleNumLose was set to 2 just above, so items target this button and spawn
            // 2 drops each.
            goToOverNum = 0;

            //物品移动到领取按钮
            foreach (LFItem item in lFItems)
            {
                // Move computes the flight vector immediately from the current world position; the
                // reparenting that follows keeps world position, so the flight starts where the
                // item sits.
                item.Move();
                item.transform.SetParent(ReceiveButton.transform);
            }

            //添加领取的物品
            JingLingHouse.instance.AddGoods(1);
        }
        else
        {
            if (!SpiritPanelScript.instance.SpiritInfoBG.gameObject.activeSelf)
            {
                SpiritPanelScript.instance.transform.position = Vector3.right * 10000;
            }

            // With 120, 0 and 35 in the three labels, 155 coins are shown, credited to
            // UIController and announced.
            int coinNum = CropCoinNum + FruitCoinNum + LiveCoinNum;
            GetRewardPanelS.instance.ShowGetCoin(coinNum);
            UIController.instance.coinNum += coinNum;
            HintsParent.instance.ShowHintText("获得" + coinNum + "个金币！");

            StartCoroutine(IEUIMove());
        }
    }

    //点击看广告，为双倍领取奖励
    private void AdsReButtonOnClick()
    {
        //播放按钮点击时声音
        AudioController.Play((AudioClip)Resources.Load("AudioRes/Tool/button"),
                        transform.position,
                        false,
                        DontDisScript.instance.otherVolume);

        // When ads are removed the doubled reward is granted at once; otherwise an ad is
        // requested.
        if (GameController.instance.priceForNum.isRemoveAd)
        {
            DoubleGetAdsReward();
        }
        else
        {
            //记录观看广告
            AdsController.adsNum = 2;

            //播放广告
            if (!Example.instance.ShowRewardAd())
            {
                // If the first reward-ad call returns false, the Unity reward video is tried
                // instead.
                AdsController.instance.UnityRewardVideo();
            }

            //天梯竞赛添加
            TianTiController.instance.LxsyAdClick();
        }
    }

    /// <summary>
    /// Public entry that starts the doubled payout; in this class it is called directly when
    /// isRemoveAd is set.
    /// </summary>
    public void DoubleGetAdsReward()
    {
        StartCoroutine(IEAds());
    }

    private IEnumerator IEAds()
    {
        // 4 makes LFItem fly to the ad button and spawn four drops per item; ReceiveButton stays
        // non-interactable until OnDisable turns it back on.
        SpiritPanelScript.instance.multipleNumLose = 4;
        ReceiveButton.interactable = false;
        if (storeIsEnough)
        {
            foreach (LFItem item in lFItems)
            {
                // The item's count doubles, then its label pulses through six scales two frames
                // apart, ending at 0.3; items are handled one after another, so 5 items take about
                // 50 frames.
                item.ChildNum *= 2;
                item.ChildText.transform.localScale = Vector3.one * 0.35f;
                yield return 0;
                yield return 0;
                item.ChildText.transform.localScale = Vector3.one * 0.5f;
                yield return 0;
                yield return 0;
                item.ChildText.transform.localScale = Vector3.one * 0.7f;
                yield return 0;
                yield return 0;
                item.ChildText.transform.localScale = Vector3.one * 0.45f;
                yield return 0;
                yield return 0;
                item.ChildText.transform.localScale = Vector3.one * 0.4f;
                yield return 0;
                yield return 0;
                item.ChildText.transform.localScale = Vector3.one * 0.3f;
            }
            // A short pause after the last pulse before the items start flying.
            yield return new WaitForSeconds(0.1f);

            // Same reset as the normal receive, so the last arriving item triggers cleanup once.
            goToOverNum = 0;

            foreach (LFItem item in lFItems)
            {
                item.Move();
                item.transform.SetParent(AdsReButton.transform);
            }

            //添加领取的物品
            JingLingHouse.instance.AddGoods(2);
        }
        else
        {
            // addTime and i drive the coin-sparkle sprite: once addTime passes 0.1 seconds, i
            // advances and wraps from 6 back to 0, so the folder must supply at least seven
            // sprites.
            float addTime = 0;
            int i = 0;

            Sprite[] sprites = Resources.LoadAll<Sprite>("UIRes/cangku/A/4");

            // CoinAddShow is looked up on each call and placed over the label being counted.
            Image coinAddShow = transform.Find("CoinAddShow").GetComponent<Image>();
            coinAddShow.gameObject.SetActive(true);
            int targetCoinNum;

            // A category with 0 coins skips its count-up and stays 0.
            if (CropCoinNum != 0)
            {
                targetCoinNum = CropCoinNum * 2;
                //添加订制动画
                coinAddShow.transform.position = CropCoin.transform.position;
                while (true)
                {
                    yield return 0;
                    addTime += Time.deltaTime;
                    if (addTime > 0.1f)
                    {
                        coinAddShow.sprite = sprites[i];
                        i++;
                        if (i > 6)
                        {
                            i = 0;
                        }
                        addTime = 0;
                    }
                    if (CropCoinNum >= targetCoinNum)
                    {
                        break;
                    }

                    // Steps shrink near the target: from 1500 toward 3000 the label goes to 2499
                    // by one +999, then five +99 steps to 2994, then six +1 steps to 3000, where
                    // the check above breaks out.
                    if (CropCoinNum < targetCoinNum - 1000)
                    {
                        CropCoinNum += 999;
                    }
                    else if (CropCoinNum < targetCoinNum - 100)
                    {
                        CropCoinNum += 99;
                    }
                    else if (CropCoinNum < targetCoinNum - 10)
                    {
                        CropCoinNum += 9;
                    }
                    else
                    {
                        CropCoinNum += 1;
                        // The final +1 steps wait an extra frame, so the last ten or fewer units
                        // tick up at half the rate.
                        yield return 0;
                    }
                }
            }
            // Timer and frame index reset so the next category's sparkle starts from the first
            // sprite; targetCoinNum is reassigned inside each branch.
            addTime = 0;
            i = 0;

            if (FruitCoinNum != 0)
            {
                targetCoinNum = FruitCoinNum * 2;
                coinAddShow.transform.position = FruitCoin.transform.position;
                while (true)
                {
                    yield return 0;
                    addTime += Time.deltaTime;
                    if (addTime > 0.1f)
                    {
                        coinAddShow.sprite = sprites[i];
                        i++;
                        if (i > 6)
                        {
                            i = 0;
                        }
                        addTime = 0;
                    }
                    if (FruitCoinNum >= targetCoinNum)
                    {
                        break;
                    }

                    if (FruitCoinNum < targetCoinNum - 1000)
                    {
                        FruitCoinNum += 999;
                    }
                    else if (FruitCoinNum < targetCoinNum - 100)
                    {
                        FruitCoinNum += 99;
                    }
                    else if (FruitCoinNum < targetCoinNum - 10)
                    {
                        FruitCoinNum += 9;
                    }
                    else
                    {
                        FruitCoinNum += 1;
                        yield return 0;
                    }
                }
            }
            addTime = 0;
            i = 0;

            if (LiveCoinNum != 0)
            {
                targetCoinNum = LiveCoinNum * 2;
                coinAddShow.transform.position = LiveCoin.transform.position;
                while (true)
                {
                    yield return 0;
                    addTime += Time.deltaTime;
                    if (addTime > 0.1f)
                    {
                        coinAddShow.sprite = sprites[i];
                        i++;
                        if (i > 6)
                        {
                            i = 0;
                        }
                        addTime = 0;
                    }
                    if (LiveCoinNum >= targetCoinNum)
                    {
                        break;
                    }

                    if (LiveCoinNum < targetCoinNum - 1000)
                    {
                        LiveCoinNum += 999;
                    }
                    else if (LiveCoinNum < targetCoinNum - 100)
                    {
                        LiveCoinNum += 99;
                    }
                    else if (LiveCoinNum < targetCoinNum - 10)
                    {
                        LiveCoinNum += 9;
                    }
                    else
                    {
                        LiveCoinNum += 1;
                        yield return 0;
                    }
                }
            }
            // Hidden after the three count-ups, then a 0.5 second pause before the coins are paid.
            coinAddShow.gameObject.SetActive(false);

            yield return new WaitForSeconds(0.5f);

            if (!SpiritPanelScript.instance.SpiritInfoBG.gameObject.activeSelf)
            {
                SpiritPanelScript.instance.transform.position = Vector3.right * 10000;
            }

            // Summed after doubling, so labels that held 120, 0 and 35 now pay out 310.
            int coinNum = CropCoinNum + FruitCoinNum + LiveCoinNum;
            GetRewardPanelS.instance.ShowGetCoin(coinNum);
            UIController.instance.coinNum += coinNum;
            HintsParent.instance.ShowHintText("获得" + coinNum + "个金币！");

            StartCoroutine(IEUIMove());
        }
    }

    /// <summary>
    /// Saves the current isDragOnUI into isOnDragBefore and forces it on while the panel is up;
    /// IEUIMove restores the saved value. lFTime goes only to GetAllTypeNum, and the three
    /// JingLingHouse calls run in this order.
    /// </summary>
    public void FreshenInfo(int lFTime)
    {
        isOnDragBefore = UIController.isDragOnUI;
        UIController.isDragOnUI = true;

        //刷新统计灵界总件数
        JingLingHouse.instance.JLAllTypeNum();

        //刷新灵界可获得件数
        JingLingHouse.instance.GetAllTypeNum(lFTime);

        //刷新左中右所获得的物品件数
        JingLingHouse.instance.LoseFGetGoodOrCoin();
    }

    /// <summary>
    /// Takes a pooled LFItem, places it at the origin of slot cLFGrids[cropGridNum], shows that
    /// slot as opaque white, sets the item's sprite from the good's prefab and its count, then
    /// advances the counter. With cropGridNum at 2, the item goes into the third slot and the
    /// counter becomes 3.
    /// </summary>
    public void CropGrid(int id, int goodNum)
    {
        GameObject temp = PoolManager.CreatObj("Prefabs/OtherUIItem/LFItem");

        cLFGrids[cropGridNum].MyImage.color = Color.white;

        lFGrids.Add(cLFGrids[cropGridNum]);

        temp.transform.SetParent(cLFGrids[cropGridNum].transform);
        temp.transform.localPosition = Vector3.zero;
        temp.transform.localScale = Vector3.one;

        LFItem lFItem = temp.GetComponent<LFItem>();
        //根据物品id寻找物品对象，并把其Sprite赋给Item
        lFItem.MyImage.sprite = Resources.Load<GameObject>
            (StorehousePanel.goodsDic[id].imagePath).GetComponent<SpriteRenderer>().sprite;

        lFItem.ChildNum = goodNum;

        cropGridNum++;

        lFItems.Add(lFItem);
    }

    /// <summary>
    /// Same steps as CropGrid with fLFGrids and fruitGridNum.
    /// </summary>
    public void FruitGrid(int id, int goodNum)
    {
        GameObject temp = PoolManager.CreatObj("Prefabs/OtherUIItem/LFItem");

        fLFGrids[fruitGridNum].MyImage.color = Color.white;

        lFGrids.Add(fLFGrids[fruitGridNum]);

        temp.transform.SetParent(fLFGrids[fruitGridNum].transform);
        temp.transform.localPosition = Vector3.zero;
        temp.transform.localScale = Vector3.one;

        LFItem lFItem = temp.GetComponent<LFItem>();
        //根据物品id寻找物品对象，并把其Sprite赋给Item
        lFItem.MyImage.sprite = Resources.Load<GameObject>
            (StorehousePanel.goodsDic[id].imagePath).GetComponent<SpriteRenderer>().sprite;

        lFItem.ChildNum = goodNum;

        fruitGridNum++;

        lFItems.Add(lFItem);
    }

    /// <summary>
    /// Same steps as CropGrid with lLFGrids and livestockGridNum; the good id must be a key in
    /// StorehousePanel.goodsDic with a prefab holding a SpriteRenderer.
    /// </summary>
    public void LivestockGrid(int id, int goodNum)
    {
        GameObject temp = PoolManager.CreatObj("Prefabs/OtherUIItem/LFItem");

        lLFGrids[livestockGridNum].MyImage.color = Color.white;

        lFGrids.Add(lLFGrids[livestockGridNum]);

        temp.transform.SetParent(lLFGrids[livestockGridNum].transform);
        temp.transform.localPosition = Vector3.zero;
        temp.transform.localScale = Vector3.one;

        LFItem lFItem = temp.GetComponent<LFItem>();
        //根据物品id寻找物品对象，并把其Sprite赋给Item
        lFItem.MyImage.sprite = Resources.Load<GameObject>
            (StorehousePanel.goodsDic[id].imagePath).GetComponent<SpriteRenderer>().sprite;

        lFItem.ChildNum = goodNum;

        livestockGridNum++;

        lFItems.Add(lFItem);
    }

    /// <summary>
    /// Re-enables ReceiveButton after the ad path disabled it, and hides the goods groups or the
    /// coin groups depending on which payout storeIsEnough selected.
    /// </summary>
    private void OnDisable()
    {
        ReceiveButton.interactable = true;
        if (storeIsEnough)
        {
            CropGood.SetActive(false);
            FruitGood.SetActive(false);
            LivestockGood.SetActive(false);
        }
        else
        {
            CropCoin.SetActive(false);
            FruitCoin.SetActive(false);
            LiveCoin.SetActive(false);
        }
    }

    public void UIMove()
    {
        StartCoroutine(IEUIMove());
    }

    /// <summary>
    /// Plays the exit: hides the panel off screen, pushes four UI elements 300 units out, activates
    /// three of them, slides all four back with rising speed until upRepertoryBG passes its rest
    /// height, snaps them to their saved positions, restores the panel and drag flag, and
    /// deactivates the panel two seconds later.
    /// </summary>
    private IEnumerator IEUIMove()
    {
        // Rest positions are captured first; upRepertoryBG's comes from
        // RepertoryPanel.upRepertoryBGInitPos, not from its current position.
        Vector3 initLosrPanelPos = transform.position, initupRepertoryBGPos = RepertoryPanel.upRepertoryBGInitPos,
            initdownBGOpenCloseButtonPos = RepertoryPanel.instance.downBGOpenCloseButton.transform.position,
            initUpDownButtonPos = UIController.instance.UpDownButton.transform.position,
            initCoinLeafBGPos = UIController.instance.CoinLeafBG.transform.position;

        // Deactivating here would stop this coroutine, since Unity halts coroutines on inactive
        // objects; moving far right hides the panel while it keeps running.
        transform.position = Vector3.right * 10000;

        yield return 0;

        // The two repertory elements start 300 below and the two controller elements 300 above
        // their rest positions.
        RepertoryPanel.instance.upRepertoryBG.transform.position =
            initupRepertoryBGPos + Vector3.down * 300;

        RepertoryPanel.instance.downBGOpenCloseButton.transform.position =
            initdownBGOpenCloseButtonPos + Vector3.down * 300;

        UIController.instance.UpDownButton.transform.position =
            initUpDownButtonPos + Vector3.up * 300;

        UIController.instance.CoinLeafBG.transform.position =
            initCoinLeafBGPos + Vector3.up * 300;

        yield return 0;

        RepertoryPanel.instance.downBGOpenCloseButton.gameObject.SetActive(true);
        UIController.instance.UpDownButton.gameObject.SetActive(true);
        UIController.instance.CoinLeafBG.gameObject.SetActive(true);

        float moveSpeed = 0;

        // Speed grows by 100 × deltaTime per frame: at 60 fps about 1.67 per frame, so the
        // 300-unit gap closes after about 19 frames, when upRepertoryBG rises above its rest y.
        do
        {
            yield return 0;

            moveSpeed += Time.deltaTime * 100;

            RepertoryPanel.instance.upRepertoryBG.transform.position +=
                Vector3.up * moveSpeed;

            RepertoryPanel.instance.downBGOpenCloseButton.transform.position +=
                Vector3.up * moveSpeed;

            UIController.instance.UpDownButton.transform.position -=
                Vector3.up * moveSpeed;

            UIController.instance.CoinLeafBG.transform.position -=
                Vector3.up * moveSpeed;

        } while (RepertoryPanel.instance.upRepertoryBG.transform.position.y <= initupRepertoryBGPos.y);

        // Snapping removes the overshoot from the last step.
        RepertoryPanel.instance.upRepertoryBG.transform.position = initupRepertoryBGPos;

        RepertoryPanel.instance.downBGOpenCloseButton.transform.position = initdownBGOpenCloseButtonPos;

        UIController.instance.UpDownButton.transform.position = initUpDownButtonPos;

        UIController.instance.CoinLeafBG.transform.position = initCoinLeafBGPos;

        // The panel returns to its saved position, and the drag flag saved by FreshenInfo is
        // written back before the final wait.
        transform.position = initLosrPanelPos;

        UIController.isDragOnUI = isOnDragBefore;

        // After two seconds the panel deactivates, which runs OnDisable and its button and group
        // resets.
        yield return new WaitForSeconds(2f);

        gameObject.SetActive(false);
    }
}
