/*
 * Fills a row of SGridItem slots with randomly drawn goods, prices and stock limits, and keeps
 * them in the static sGridItemDic, saved as JSON under DontDisScript.path. Start either builds a
 * fresh stock through RefreshByTime or restores the saved one through ReadSGridItemDic. When
 * started during hour 7, 12 or 21, it also runs the timed refresh and the store price change. The
 * refresh button buys extra refreshes from UIController.leafNum while llsrFreshNum lasts.
 * ShowBuyAnim and CloseBuy play the buy background frames forwards and backwards around the
 * purchase view for targetSGridItem.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One saved slot: good id, remaining count and unit price; entries are keyed by slot index in
/// sGridItemDic.
/// </summary>
[System.Serializable]
public class SGridItemInfo
{
    public int id;
    public int canBuyNum;
    public int buyOneNeedCoin;

    public SGridItemInfo(int _id,int _canBuyNum,int _buyOneNeedCoin)
    {
        id = _id;
        canBuyNum = _canBuyNum;
        buyOneNeedCoin = _buyOneNeedCoin;
    }
}


public class SpecialSellPanel : MonoBehaviour
{
    public static SpecialSellPanel instance;


    Transform _MovePanel;
    /// <summary>
    /// This and the lookups below are found once by name and cached; all of them hang under
    /// MovePanel.
    /// </summary>
    public Transform MovePanel
    {
        get
        {
            if (_MovePanel == null)
            {
                _MovePanel = transform.Find("MovePanel");
            }
            return _MovePanel;
        }
    }


    Transform _SpecialSellBG;
    public Transform SpecialSellBG
    {
        get
        {
            if (_SpecialSellBG == null)
            {
                _SpecialSellBG = MovePanel.Find("SpecialSellBG");
            }
            return _SpecialSellBG;
        }
    }

    Transform _SellBGPanelT;
    public Transform SellBGPanelT
    {
        get
        {
            if (_SellBGPanelT == null)
            {
                _SellBGPanelT = MovePanel.Find("SellBGPanel");
            }
            return _SellBGPanelT;
        }
    }

    Button _ReturnButton;
    public Button ReturnButton
    {
        get
        {
            if (_ReturnButton == null)
            {
                _ReturnButton = SpecialSellBG.Find("ReturnButton").GetComponent<Button>();
            }
            return _ReturnButton;
        }
    }

    Button _RefreshButton;
    public Button RefreshButton
    {
        get
        {
            if (_RefreshButton == null)
            {
                _RefreshButton = SpecialSellBG.Find("RefreshButton").GetComponent<Button>();
            }
            return _RefreshButton;
        }
    }

    Text _NeedLeaf;
    public Text NeedLeaf
    {
        get
        {
            if (_NeedLeaf == null)
            {
                _NeedLeaf = RefreshButton.transform.Find("NeedLeaf").GetComponent<Text>();
            }
            return _NeedLeaf;
        }
    }
    /// <summary>
    /// The refresh cost is held only as the label's text and parsed on every read, so the label
    /// must contain an integer or Convert.ToInt32 throws.
    /// </summary>
    public int NeedLeafNum
    {
        get
        {
            return Convert.ToInt32(NeedLeaf.text);
        }
        set
        {
            NeedLeaf.text = value.ToString();
        }
    }



    /// <summary>
    /// Active slots are expected to form a prefix of this array, since ActiceSGridItem activates
    /// them from index 0 and both fill loops stop at the first inactive one.
    /// </summary>
    public SGridItem[] sGridItems;

    /// <summary>
    /// The slot whose purchase view IEShowAnim builds; it must be set before ShowBuyAnim is called.
    /// </summary>
    public SGridItem targetSGridItem;

    /// <summary>
    /// False while sGridItemDic is being rebuilt or read, and true once it matches the slots again.
    /// </summary>
    public static bool canSave = false;


    private void Awake()
    {
        instance = this;
        // Slots are activated here so the active-slot checks in Start already see the right set.
        ActiceSGridItem();
    }

    private void Start()
    {
        ReturnButton.onClick.AddListener(ReturnButtonOnClick);
        RefreshButton.onClick.AddListener(RefreshButtonOnClick);

        // No save file means first use, so a new stock is generated and written.
        if (!File.Exists(DontDisScript.path + "/SGridItemDic"+DontDisScript.dicType))
        {
            RefreshByTime();
        }
        else
        {
            ReadSGridItemDic();
        }

        if(DateTime.Now.Hour == 7 || DateTime.Now.Hour == 12 || DateTime.Now.Hour == 21)
        {
            //企鹅商人不只是定时器在企鹅出现时刷新 只要开启游戏时是固定时间 就需要刷新

            //开启游戏时企鹅商人出现一张图
            ShangDianHouse.instance.StorePersonSR.gameObject.SetActive(true);

            //每日刷新
            if (GameController.instance.needSaveTime.llsrFreshTime != DateTime.Now.Hour)
            {
                // Stamping llsrFreshTime with the hour stops a second start within that same hour
                // from refreshing again; the paid refresh count is reset to 1.
                RefreshByTime();
                GameController.instance.needSaveTime.llsrFreshTime = DateTime.Now.Hour;
                GameController.instance.needSaveTime.llsrFreshNum = 1;
                //全部赋值完毕后保存
                GameController.instance.SaveNeedSaveTimeDic(GameController.instance.needSaveTime);
            }

            //仓库的商品浮动
            if(GameController.instance.priceForNum.changePriceClock != DateTime.Now.Hour)
            {
                // The same hour stamp guards the store price change, which is saved through
                // SavePriceForNumDic.
                StorehousePanel.instance.ChangeGoodPrice();
                GameController.instance.priceForNum.changePriceClock = DateTime.Now.Hour;
                GameController.instance.SavePriceForNumDic();
            }
        }



        

    }

    private void ReturnButtonOnClick()
    {
        AudioController.Play(Resources.Load<AudioClip>("AudioRes/Tool/button"), transform.position, false, DontDisScript.instance.otherVolume);
        // Ignored while isOnRefresh is set, which RefreshByTime does; the panel is moved to y
        // 10000 rather than deactivated.
        if (!isOnRefresh)
        {
            UIController.isDragOnUI = false;
            transform.position = Vector3.up * 10000;
            ResManager.instance.LoadOrRelease(1, false);
            UIController.instance.GoOutUIPanel();
        }
    }

    public void RefreshButtonOnClick()
    {
        AudioController.Play(Resources.Load<AudioClip>("AudioRes/Tool/button"), transform.position, false, DontDisScript.instance.otherVolume);
        if (!isOnRefresh)
        {
            // The count and cost checks come first, so a short balance changes nothing. Example:
            // with NeedLeafNum 20 and leafNum 15, a hint shows and the method returns. With
            // leafNum 25, the stock is rebuilt, llsrFreshNum drops by one, leafNum becomes 5 and
            // the save follows.
            if (GameController.instance.needSaveTime.llsrFreshNum > 0)
            {
                if (UIController.instance.leafNum < NeedLeafNum)
                {
                    HintsParent.instance.ShowHintText("皇冠数量不够！");
                    return;
                }

                RefreshByTime();
                GameController.instance.needSaveTime.llsrFreshNum--;

                //消耗皇冠
                UIController.instance.leafNum -= NeedLeafNum;

                //全部赋值完毕后保存
                GameController.instance.SaveNeedSaveTimeDic(GameController.instance.needSaveTime);

                HintsParent.instance.ShowHintText("刷新成功！");

                // With no refreshes left the button is hidden; CloseBuy applies the same rule when
                // it shows the buttons again.
                if (GameController.instance.needSaveTime.llsrFreshNum == 0)
                {
                    RefreshButton.gameObject.SetActive(false);
                }

                TianTiController.instance.LlsdFreshen();

            }
            else
            {
                HintsParent.instance.ShowHintText("没有更多物品了！");
            }
        }
    }

    /// <summary>
    /// Each active slot, in order, gets a random id, image, price and count, an entry in the
    /// cleared dictionary, and a MoveDown call; the dictionary is then written to disk.
    /// Precondition: allGoodIDsList holds at least as many distinct ids as there are active slots,
    /// because each drawn id is removed before the next slot draws, and an empty list cannot be
    /// indexed.
    /// </summary>
    public void RefreshByTime()
    {
        isOnRefresh = true;//点击刷新一次 本次刷新完成前不再刷新
        refreshNum = 0;//刷新次数归0 刷新完成前不再刷新

        ActiceSGridItem();
        canSave = false;
        sGridItemDic.Clear();//清空字典 再重新添加内容


        // Ids taken out of the shared list so that later slots do not repeat them; they are
        // appended back at the end, which changes the list order.
        List<int> removeList = new List<int>();
        for (int i = 0; i < sGridItems.Length; i++)
        {
            if (sGridItems[i].gameObject.activeSelf)
            {
                int sgridId = GameController.instance.allGoodIDsInfo.allGoodIDsList[UnityEngine.Random.Range(0, GameController.instance.allGoodIDsInfo.allGoodIDsList.Count)];

                // Ids below 100 are goods from StorehousePanel.goodsDic, priced at the base price
                // times 0.5 to 1, rounded up: base 30 times 0.55 is 16.5, giving 17. Higher ids
                // are items from RepertoryPanel.itemDic at a flat 10000.
                if (sgridId < 100)
                {
                    sGridItems[i].MyImage.sprite = Resources.Load<GameObject>(StorehousePanel.goodsDic[sgridId].imagePath).GetComponent<SpriteRenderer>().sprite;
                    sGridItems[i].BuyOneCoin = (int)Math.Ceiling(StorehousePanel.goodsDic[sgridId].priceCoinNum * UnityEngine.Random.Range(0.5f,1f));//售价乘以随机 出售 价格
                }
                else
                {
                    sGridItems[i].MyImage.sprite = Resources.Load<GameObject>(RepertoryPanel.itemDic[sgridId].imagePath).GetComponent<SpriteRenderer>().sprite;
                    sGridItems[i].BuyOneCoin = 10000;//卡的属于特别售价
                }
                sGridItems[i].sellGoodId = sgridId;
                // Stock limit per id: 1 to 3 take buyCropLandNum, 4 takes 0.8 of it, 5 and 6 take
                // 0.6, 7 and 8 take 0.5, and 9 to 11 take 0.3, cut to an int (buyCropLandNum 25
                // gives 7 at 0.3). Ids 12 to 16 get 40 to 60, 17 and 24 get 10 to 15, 25 gets 5 to
                // 8 and 26 gets 2 to 4. Ids with no case, including every id from 100 up, keep the
                // count the slot already held.
                switch (sgridId)
                {
                    case 1:
                        sGridItems[i].CanBuyNum = GameController.instance.onlyNumId.buyCropLandNum;
                        break;
                    case 2:
                        sGridItems[i].CanBuyNum = GameController.instance.onlyNumId.buyCropLandNum ;
                        break;
                    case 3:
                        sGridItems[i].CanBuyNum = GameController.instance.onlyNumId.buyCropLandNum ;
                        break;
                    case 4:
                        sGridItems[i].CanBuyNum = (int)(GameController.instance.onlyNumId.buyCropLandNum * 0.8f);
                        break;
                    case 5:
                        sGridItems[i].CanBuyNum = (int)(GameController.instance.onlyNumId.buyCropLandNum * 0.6f);
                        break;
                    case 6:
                        sGridItems[i].CanBuyNum = (int)(GameController.instance.onlyNumId.buyCropLandNum * 0.6f);
                        break;
                    case 7:
                        sGridItems[i].CanBuyNum = (int)(GameController.instance.onlyNumId.buyCropLandNum * 0.5f);
                        break;
                    case 8:
                        sGridItems[i].CanBuyNum = (int)(GameController.instance.onlyNumId.buyCropLandNum * 0.5f);
                        break;
                    case 9:
                        sGridItems[i].CanBuyNum = (int)(GameController.instance.onlyNumId.buyCropLandNum * 0.3f);
                        break;
                    case 10:
                        sGridItems[i].CanBuyNum = (int)(GameController.instance.onlyNumId.buyCropLandNum * 0.3f);
                        break;
                    case 11:
                        sGridItems[i].CanBuyNum = (int)(GameController.instance.onlyNumId.buyCropLandNum * 0.3f);
                        break;
                    case 12:
                        sGridItems[i].CanBuyNum = UnityEngine.Random.Range(40, 61);
                        break;
                    case 13:
                        sGridItems[i].CanBuyNum = UnityEngine.Random.Range(40, 61);
                        break;
                    case 14:
                        sGridItems[i].CanBuyNum = UnityEngine.Random.Range(40, 61);
                        break;
                    case 15:
                        sGridItems[i].CanBuyNum = UnityEngine.Random.Range(40, 61);
                        break;
                    case 16:
                        sGridItems[i].CanBuyNum = UnityEngine.Random.Range(40, 61);
                        break;
                    case 17:
                        sGridItems[i].CanBuyNum = UnityEngine.Random.Range(10, 16);
                        break;
                    case 18:
                        // Ids 18 to 23 use the matching buy counter from onlyNumId, raised to 1
                        // when it is 0.
                        sGridItems[i].CanBuyNum = GameController.instance.onlyNumId.buyChickenNum;
                        if (sGridItems[i].CanBuyNum == 0)
                        {
                            sGridItems[i].CanBuyNum = 1;
                        }
                        break;
                    case 19:
                        sGridItems[i].CanBuyNum = GameController.instance.onlyNumId.buyCowNum;
                        if (sGridItems[i].CanBuyNum == 0)
                        {
                            sGridItems[i].CanBuyNum = 1;
                        }
                        break;
                    case 20:
                        sGridItems[i].CanBuyNum = GameController.instance.onlyNumId.buyBeeHouseNum;
                        if (sGridItems[i].CanBuyNum == 0)
                        {
                            sGridItems[i].CanBuyNum = 1;
                        }
                        break;
                    case 21:
                        sGridItems[i].CanBuyNum = GameController.instance.onlyNumId.buyPigNum;
                        if (sGridItems[i].CanBuyNum == 0)
                        {
                            sGridItems[i].CanBuyNum = 1;
                        }
                        break;
                    case 22:
                        sGridItems[i].CanBuyNum = GameController.instance.onlyNumId.buySheepNum;
                        if (sGridItems[i].CanBuyNum == 0)
                        {
                            sGridItems[i].CanBuyNum = 1;
                        }
                        break;
                    case 23:
                        sGridItems[i].CanBuyNum = GameController.instance.onlyNumId.buyAlpacaNum;
                        if (sGridItems[i].CanBuyNum == 0)
                        {
                            sGridItems[i].CanBuyNum = 1;
                        }
                        break;
                    case 24:
                        sGridItems[i].CanBuyNum = UnityEngine.Random.Range(10, 16);
                        break;
                    case 25:
                        sGridItems[i].CanBuyNum = UnityEngine.Random.Range(5, 9);
                        break;
                    case 26:
                        sGridItems[i].CanBuyNum = UnityEngine.Random.Range(2, 5);
                        break;

                }
                GameController.instance.allGoodIDsInfo.allGoodIDsList.Remove(sgridId);
                sGridItems[i].MyImage.color = new Color(1, 1, 1, 1);//改成可购买时的颜色 ，有可能已经买完置灰了

                // Keys are slot indexes, each added once after the Clear above, so Add never meets
                // a duplicate key.
                sGridItemDic.Add(i, new SGridItemInfo(sgridId, sGridItems[i].CanBuyNum, sGridItems[i].BuyOneCoin));
                removeList.Add(sgridId);

                sGridItems[i].MoveDown();
            }
            else
            {
                // The first inactive slot ends the fill: the partial dictionary is saved, the
                // drawn ids are restored and the method returns, with the same closing steps as
                // after the loop.
                string jsonReSGridItemDic = JsonUtility.ToJson(new Serialization<int, SGridItemInfo>(sGridItemDic));
                File.WriteAllText(DontDisScript.path + "/SGridItemDic"+DontDisScript.dicType, jsonReSGridItemDic);
                canSave = true;

                GameController.instance.allGoodIDsInfo.allGoodIDsList.AddRange(removeList);

                return ;
            }
        }
        string jsonSGridItemDic = JsonUtility.ToJson(new Serialization<int, SGridItemInfo>(sGridItemDic));
        File.WriteAllText(DontDisScript.path + "/SGridItemDic"+DontDisScript.dicType, jsonSGridItemDic);
        canSave = true;

        GameController.instance.allGoodIDsInfo.allGoodIDsList.AddRange(removeList);
    }

    /// <summary>
    /// Rebuilds the slots from the saved file and needs an entry for every active slot index, or
    /// the dictionary lookup throws. Slots saved with a count of 0 are greyed at half brightness.
    /// </summary>
    private void ReadSGridItemDic()
    {
        canSave = false;
        sGridItemDic = JsonUtility.FromJson<Serialization<int, SGridItemInfo>>(File.ReadAllText(DontDisScript.path + "/SGridItemDic"+DontDisScript.dicType)).ToDictionary();
        

        for (int i = 0; i < sGridItems.Length; i++)
        {
            if (sGridItems[i].gameObject.activeSelf)
            {
                sGridItems[i].sellGoodId = sGridItemDic[i].id;

                if (sGridItems[i].sellGoodId < 100)
                {
                    sGridItems[i].MyImage.sprite = Resources.Load<GameObject>(StorehousePanel.goodsDic[sGridItems[i].sellGoodId].imagePath).GetComponent<SpriteRenderer>().sprite;
                }
                else
                {
                    sGridItems[i].MyImage.sprite = Resources.Load<GameObject>(RepertoryPanel.itemDic[sGridItems[i].sellGoodId].imagePath).GetComponent<SpriteRenderer>().sprite;
                }

                sGridItems[i].CanBuyNum = sGridItemDic[i].canBuyNum;
                sGridItems[i].BuyOneCoin = sGridItemDic[i].buyOneNeedCoin;
                if (sGridItems[i].CanBuyNum == 0)
                {
                    sGridItems[i].MyImage.color = new Color(0.5f, 0.5f, 0.5f);
                }
            }
            else
            {
                canSave = true;
                return;
            }
        }

        canSave = true;
    }

    /// <summary>
    /// Only ever activates slots; those beyond shopSGridActiveNum are left as they were, and the
    /// count must not exceed sGridItems.Length.
    /// </summary>
    public void ActiceSGridItem()
    {
        for (int i = 0; i < GameController.instance.onlyNumId.shopSGridActiveNum; i++)
        {
            sGridItems[i].gameObject.SetActive(true);
        }
    }


    /// <summary>
    /// Static, so the stock outlives this panel being destroyed and is shared by every instance.
    /// </summary>
    public static Dictionary<int, SGridItemInfo> sGridItemDic = new Dictionary<int, SGridItemInfo>();

    public bool isOnRefresh;
    public int refreshNum;

    public bool isOnShow;

    /// <summary>
    /// Guards against starting the opening animation twice; StartCoroutine runs IEShowAnim up to
    /// its first yield before returning, so isOnShow is already true by then.
    /// </summary>
    public void ShowBuyAnim()
    {
        if (!isOnShow)
        {
            StartCoroutine(IEShowAnim());
        }
    }

    /// <summary>
    /// Hides both buttons, then plays buyBGs[0] to buyBGs[11] at 0.06 seconds each (about 0.72
    /// seconds) before filling the purchase view from targetSGridItem.
    /// </summary>
    IEnumerator IEShowAnim()
    {
        ReturnButton.gameObject.SetActive(false);
        RefreshButton.gameObject.SetActive(false);

        isOnShow = true;

        SellBGPanelT.gameObject.SetActive(true);
        for (int i = 0; i < 12; i++)
        {
            SellBGPanel.instance.ShowBGImage.sprite = ResManager.instance.buyBGs[i];
            yield return new WaitForSeconds(0.06f);
        }

        SellBGPanel.instance.BuyParent.gameObject.SetActive(true);
        SellBGPanel.instance.TargetGoodImage.sprite = targetSGridItem.MyImage.sprite;
        SellBGPanel.instance.BuySlider.value = 0;//滑动的值归0
        SellBGPanel.instance.BuyGoodNum = 1;//购买数量为1
        SellBGPanel.instance.BuyGoodNeedCoinNum = targetSGridItem.BuyOneCoin;//初始为物品的金币需求


        //选择不同时候BG的显示
        if (targetSGridItem.sellGoodId < 100)
        {
            SellBGPanel.instance.TargetGoodBG.sprite = SellBGPanel.instance.wupinBG;
        }
        else
        {
            SellBGPanel.instance.TargetGoodBG.sprite = SellBGPanel.instance.carduiBG;
        }

        SellBGPanel.instance.BuySliderMaxValue = targetSGridItem.CanBuyNum;//滑动条的最大值 需要设置在canbuynum之后
        SellBGPanel.instance.CanBuyNum = targetSGridItem.CanBuyNum;

        isOnShow = false;


    }


    /// <summary>
    /// Reverse of IEShowAnim: the buy controls are hidden first, frames 11 down to 0 play, then the
    /// sell background is turned off and the return button comes back.
    /// </summary>
    public void CloseBuy()
    {
        StartCoroutine(IEShoeClose());
    }

    IEnumerator IEShoeClose()
    {
        SellBGPanel.instance.BuyParent.gameObject.SetActive(false);
        isOnShow = true;
        for (int i = 11; i >= 0; i--)
        {
            SellBGPanel.instance.ShowBGImage.sprite = ResManager.instance.buyBGs[i];
            yield return new WaitForSeconds(0.06f);
        }

        SellBGPanel.instance.gameObject.SetActive(false);
        ReturnButton.gameObject.SetActive(true);
        isOnShow = false;

        // The refresh button comes back only while paid refreshes remain.
        if (GameController.instance.needSaveTime.llsrFreshNum > 0)
        {
            RefreshButton.gameObject.SetActive(true);
        }
        else
        {
            RefreshButton.gameObject.SetActive(false);
        }
    }
}
