/*
 * Runs one clickable map building. While on screen it cycles an 18-frame fan animation, copies the
 * carnival score into its own slider, and shows a background highlight when the pointer is within
 * 2 units. A click, once past the input and chapter guards, may create the day's carnival and then
 * either plays one of three panel animations or opens the task panel. Separately, it turns counts
 * of crop lands, tree lands and animals into random yields through JLAllTypeNum, then
 * GetAllTypeNum, then LoseFGetGoodOrCoin, then optionally AddGoods. These steps share the all*Num
 * fields, so calling them out of order uses stale numbers.
 */
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using System;

/// <summary>
/// Inherits SR and HouseBJSR from MapHouse; IEP uses them to show the hover highlight and to set
/// its sorting order.
/// </summary>
public class JingLingHouse : MapHouse
{
    /// <summary>
    /// Assigned in Awake; with several instances, the one that awoke last is the one other code
    /// reaches.
    /// </summary>
    public static JingLingHouse instance;

    /// <summary>
    /// Backing caches for the lazily resolved properties below; each is filled on the first access
    /// of its property.
    /// </summary>
    private SpriteRenderer _Fan;
    private HouseMove _HouseMV;
    private Slider _KHSlider;
    private Text _HaveScore;

    private GameObject _E;

    /// <summary>
    /// Driven by OnBecameVisible and OnBecameInvisible; IEP does no animation or highlight work
    /// while it is false.
    /// </summary>
    bool isVisible;

    /// <summary>
    /// Seconds between IEP ticks; it is static, so every instance shares it, and each Awake resets
    /// it to 0.05, about 20 ticks a second.
    /// </summary>
    public static float playSpeed;

    //====================================================================================================
    int xiaomaiNum;
    int baoxincaiNum;
    int youcaihuaNum;
    int fanqieNum;
    int mianhuaNum;
    int qingjiaoNum;
    int putaoNum;
    int xunyicaoNum;
    int lanmeiNum;
    int nanguaNum;
    int xiangrikuiNum;
    int pingguoNum;
    int kekeNum;
    int huolongguoNum;
    int mangguoNum;
    int renshengNum;

    /// <summary>
    /// Animal counts are public and never written inside this class; GetAllTypeNum reads whatever
    /// values they hold.
    /// </summary>
    public int chickNum;
    public int cowNum;
    public int pigNum;
    public int sheepNum;
    public int alpacaNum;
    public int beeHouseNum;

    /// <summary>
    /// Per-unit yield factor picked by GetAllTypeNum: a random whole number divided by 10, so it
    /// ranges from 0.1 up to 1.8.
    /// </summary>
    float getUnitNum;

    /// <summary>
    /// Scaled yields per type, written by GetAllTypeNum and read by LoseFGetGoodOrCoin,
    /// InitLoseFPanelSInfo and IELFGood; they keep their last values until GetAllTypeNum runs
    /// again.
    /// </summary>
    int allxiaomaiNum;
    int allbaoxincaiNum;
    int allyoucaihuaNum;
    int allfanqieNum;
    int allmianhuaNum;
    int allqingjiaoNum;
    int allputaoNum;
    int allxunyicaoNum;
    int alllanmeiNum;
    int allnanguaNum;
    int allxiangrikuiNum;
    int allpingguoNum;
    int allkekeNum;
    int allhuolongguoNum;
    int allmangguoNum;
    int allrenshengNum;

    public int allchickNum;
    public int allcowNum;
    public int allpigNum;
    public int allsheepNum;
    public int allalpacaNum;
    public int allbeeHouseNum;

    /// <summary>
    /// Coin totals set by LoseFGetGoodOrCoin on its coin path and mirrored into the loss panel.
    /// </summary>
    public int getCropCoinNum;
    public int getFruitCoinNum;
    public int getLivestockCoinNum;
    public bool storeIsEnough;

    /// <summary>
    /// Yield total plus the current storage contents, set by GetAllTypeNum and compared with the
    /// storage limit in LoseFGetGoodOrCoin.
    /// </summary>
    public int allNum;

    /// <summary>
    /// False while IEBM plays its start or ended animation, and true once the sliding element has
    /// snapped into place; the in-progress animation leaves it unchanged.
    /// </summary>
    public bool StartPanelMoveOver;
    
    //====================================================================================================

    private void Awake()
    {
        instance = this;
        playSpeed = 0.05f;
        // IEP loops forever; it stops only when the GameObject is deactivated or this component is
        // destroyed.
        StartCoroutine(IEP());
    }

    /// <summary>
    /// Resolved from the child named Fan on first access and cached; if that child is missing, Find
    /// returns null and GetComponent throws.
    /// </summary>
    public SpriteRenderer Fan
    {
        get
        {
            if (_Fan == null)
            {
                _Fan = transform.Find("Fan").GetComponent<SpriteRenderer>();
            }
            return _Fan;
        }
    }


    /// <summary>
    /// Same lookup as MapHouse.MyHouseMove but cached separately; IEP reads houseNoMove through it.
    /// </summary>
    public HouseMove HouseMV
    {
        get
        {
            if (_HouseMV == null)
            {
                _HouseMV = GetComponent<HouseMove>();
            }
            return _HouseMV;
        }
    }

    public Slider KHSlider
    {
        get
        {
            if (_KHSlider == null)
            {
                // The path is Canvas, then KHSlider, under this object; HaveScore below depends on
                // this lookup succeeding first.
                _KHSlider = transform.Find("Canvas").Find("KHSlider").GetComponent<Slider>();
            }
            return _KHSlider;
        }
    }

    public Text HaveScore
    {
        get
        {
            if (_HaveScore == null)
            {
                _HaveScore = KHSlider.transform.Find("HaveScore").GetComponent<Text>();
            }
            return _HaveScore;
        }
    }

    public GameObject E
    {
        get
        {
            // Unity's null check also treats a destroyed object as null, so a destroyed E is
            // searched for again on the next access.
            if (_E == null)
            {
                _E = transform.Find("E").gameObject;
            }
            return _E;
        }
    }

    private void OnBecameVisible()
    {
        isVisible = true;
    }

    private void OnBecameInvisible()
    {
        isVisible = false;
    }

    IEnumerator IEP()
    {
        yield return new WaitForSeconds(0.6f);
        // Loaded once, after the first wait; the loop below indexes frames 0 through 17, so the
        // folder needs at least 18 sprites.
        Sprite[] JLWHouse = Resources.LoadAll<Sprite>("Pictures/House/JLW");
        // Waits 5 more seconds before the loop, so nothing animates or highlights during the first
        // 5.6 seconds after Awake.
        yield return new WaitForSeconds(5);
        int i = 0;
        while (true)
        {

            if (isVisible)
            {
                Fan.sprite = JLWHouse[i];
                // Pre-increment: after frame 17 is shown, i becomes 18, so once per full 18-frame
                // cycle the score is synced and i wraps to 0.
                if (++i > 17)
                {
                    if (!GameController.instance.onlyNumId.carnIsOver)
                    {
                        HaveScore.text = CarnivalPanelS.instance.HaveScore.text;
                        // The score maps onto the slider over 150 points, so 75 points gives 0.5;
                        // the Slider clamps the value to its own range.
                        KHSlider.value = CarnivalPanelS.instance.HaveScoreNum / 150f;
                    }
                    i = 0;
                }

                // Highlight rule: land movement is allowed, this house is not being moved, and the
                // pointer's world position is within 2 units of the BJ child, measured with BJ's z
                // set to 0.
                if (LandMove.canMove && HouseMV.houseNoMove &&
                   Vector3.Distance(GameController.PcPhoneClickToWorld(), new Vector3(HouseBJSR.transform.position.x, HouseBJSR.transform.position.y, 0)) < 2)
                {
                    if (!HouseBJSR.gameObject.activeSelf)
                    {
                        HouseBJSR.gameObject.SetActive(true);
                        // The order is set only when the highlight turns on, placing it 2 below
                        // the house sprite so that it draws behind it.
                        HouseBJSR.sortingOrder = SR.sortingOrder - 2;
                    }
                }
                else
                {
                    if (HouseBJSR.gameObject.activeSelf)
                    {
                        HouseBJSR.gameObject.SetActive(false);
                    }
                }
            }

            // This wait runs even while hidden, so a hidden house still wakes every playSpeed
            // seconds but does nothing.
            yield return new WaitForSeconds(playSpeed);

        }
    }

    //获取 所有作物树 的数量
    public void JLAllTypeNum()
    {
        // Counters are zeroed first because the loops only add; without this, every call would
        // stack onto the previous counts. Crop and tree types without a case below are not
        // counted.
        xiaomaiNum = 0;
        baoxincaiNum = 0;
        youcaihuaNum = 0;
        fanqieNum = 0;
        mianhuaNum = 0;
        qingjiaoNum = 0;
        putaoNum = 0;
        xunyicaoNum = 0;
        lanmeiNum = 0;
        nanguaNum = 0;
        xiangrikuiNum = 0;
        for (int i = 0; i < GameController.instance.cropLands.Count; i++)
        {
            switch (GameController.instance.cropLands[i].cropType)
            {
                case CropType.xiaomai:
                    xiaomaiNum += 1;
                    break;
                case CropType.baoxincai:
                    baoxincaiNum += 1;
                    break;
                case CropType.youcaihua:
                    youcaihuaNum += 1;
                    break;
                case CropType.fanqie:
                    fanqieNum += 1;
                    break;
                case CropType.mianhua:
                    mianhuaNum += 1;
                    break;
                case CropType.qingjiao:
                    qingjiaoNum += 1;
                    break;
                case CropType.putao:
                    putaoNum += 1;
                    break;
                case CropType.xunyicao:
                    xunyicaoNum += 1;
                    break;
                case CropType.lanmei:
                    lanmeiNum += 1;
                    break;
                case CropType.nangua:
                    nanguaNum += 1;
                    break;
                case CropType.xiangrikui:
                    xiangrikuiNum += 1;
                    break;
            }
        }

        pingguoNum = 0;
        kekeNum = 0;
        huolongguoNum = 0;
        mangguoNum = 0;
        renshengNum = 0;
        for (int i = 0; i < GameController.instance.treeLands.Count; i++)
        {
            switch (GameController.instance.treeLands[i].treeType)
            {
                case TreeType.pingGuo:
                    pingguoNum += 1;
                    break;
                case TreeType.keKe:
                    kekeNum += 1;
                    break;
                case TreeType.huoLongGuo:
                    huolongguoNum += 1;
                    break;
                case TreeType.mangGuo:
                    mangguoNum += 1;
                    break;
                case TreeType.renSheng:
                    renshengNum += 1;
                    break;
            }
        }
    }

    //获取 所有作物树 的随机产量
    public void GetAllTypeNum(int differTime)
    {
        // Bands of differTime pick the integer range; Random.Range with ints excludes the upper
        // bound, so below 600 the result is 1 or 2, and from 21600 up it is 14 to 18.
        if (differTime < 600)
        {
            getUnitNum = UnityEngine.Random.Range(1, 3);
        }
        else if (differTime < 1800)
        {
            getUnitNum = UnityEngine.Random.Range(2, 5);
        }
        else if (differTime < 3600)
        {
            getUnitNum = UnityEngine.Random.Range(4, 11);
        }
        else if (differTime < 7200)
        {
            getUnitNum = UnityEngine.Random.Range(6, 13);
        }
        else if (differTime < 14400)
        {
            getUnitNum = UnityEngine.Random.Range(10, 16);
        }
        else if (differTime < 21600)
        {
            getUnitNum = UnityEngine.Random.Range(13, 17);
        }
        else
        {
            getUnitNum = UnityEngine.Random.Range(14, 19);
        }

        // Turns the integer into tenths, so 5 becomes 0.5; the field is a float, so this is not
        // integer division.
        getUnitNum /= 10;

        // Each count is multiplied by the factor, divided by a per-type divisor and rounded. For
        // example, 20 in baoxincaiNum at 0.5 gives 20 * 0.5 / 2 = 5. Small counts with large
        // divisors often round to 0, such as 3 in fanqieNum at 0.2 giving 0.1.
        allxiaomaiNum = Mathf.RoundToInt(xiaomaiNum * getUnitNum);
        allbaoxincaiNum = Mathf.RoundToInt(baoxincaiNum * getUnitNum / 2);
        allyoucaihuaNum = Mathf.RoundToInt(youcaihuaNum * getUnitNum / 3);
        allfanqieNum = Mathf.RoundToInt(fanqieNum * getUnitNum / 6);
        allmianhuaNum = Mathf.RoundToInt(mianhuaNum * getUnitNum / 9);
        allqingjiaoNum = Mathf.RoundToInt(qingjiaoNum * getUnitNum / 11);
        allputaoNum = Mathf.RoundToInt(putaoNum * getUnitNum / 13);
        allxunyicaoNum = Mathf.RoundToInt(xunyicaoNum * getUnitNum / 16);
        alllanmeiNum = Mathf.RoundToInt(lanmeiNum * getUnitNum / 19);
        allnanguaNum = Mathf.RoundToInt(nanguaNum * getUnitNum / 23);
        allxiangrikuiNum = Mathf.RoundToInt(xiangrikuiNum * getUnitNum / 28);
        allpingguoNum = Mathf.RoundToInt(pingguoNum * getUnitNum);
        allkekeNum = Mathf.RoundToInt(kekeNum * getUnitNum / 2);
        allhuolongguoNum = Mathf.RoundToInt(huolongguoNum * getUnitNum / 3);
        allmangguoNum = Mathf.RoundToInt(mangguoNum * getUnitNum / 4);
        allrenshengNum = Mathf.RoundToInt(renshengNum * getUnitNum / 5);

        // Mathf.RoundToInt sends exact halves to the even integer, so 2.5 becomes 2 and 3.5
        // becomes 4.
        allchickNum = Mathf.RoundToInt(chickNum * getUnitNum);
        allcowNum = Mathf.RoundToInt(cowNum * getUnitNum / 2);
        allpigNum = Mathf.RoundToInt(pigNum * getUnitNum / 3);
        allsheepNum = Mathf.RoundToInt(sheepNum * getUnitNum / 5);
        allalpacaNum = Mathf.RoundToInt(alpacaNum * getUnitNum / 9);
        allbeeHouseNum = Mathf.RoundToInt(beeHouseNum * getUnitNum / 5);

        int getXXG = allxiaomaiNum + allbaoxincaiNum + allyoucaihuaNum + allfanqieNum + allmianhuaNum + allqingjiaoNum
            + allputaoNum + allxunyicaoNum + alllanmeiNum + allnanguaNum + allxiangrikuiNum + allpingguoNum
            + allkekeNum + allhuolongguoNum + allmangguoNum + allrenshengNum + allchickNum
            + allcowNum + allpigNum + allsheepNum + allalpacaNum + allbeeHouseNum;
        // The achievement counter receives the rounded sum before the zero check, so it grows by 0
        // when nothing was produced.
        GameController.instance.achievementInfo.GetXianXiaGoodNum += getXXG;

        // A zero total still yields one unit of allxiaomaiNum, but getXXG is not changed, so
        // allNum below does not include that unit.
        if (getXXG == 0)
        {
            print("默认给一个小麦");
            allxiaomaiNum = 1;
        }
        allNum = getXXG + StorehousePanel.instance.StoreConentNum;
    }


    private void OnMouseUp()
    {
        // Ignores the release when it ends a camera drag, an edit, a card drag or a zoom, or when
        // it lands on UI or another object; each flag is read from another component.
        if (CameraMoveAndSize.cameraHasMoved ||
            OperatePanelS.instance.isOnEdit ||
            CardItem.isOnDragCard ||
            CameraMoveAndSize.instance.cameraSizeOnChange ||
            OperatePanelS.instance.isOperateUp ||
            GameController.ClickOverIsUIOrObj())
        {
            return;
        }

        // Until chapterNumKHJ leaves 0, a click starts the Fangzi guide when chapterNumZ is 1 and
        // otherwise shows a hint; in both cases it never reaches the carnival code.
        if (GameController.instance.onlyNumId.chapterNumKHJ == 0)
        {
            if (GameController.instance.onlyNumId.chapterNumZ == 1)
            {
                UIController.instance.StartLead((int)ChapterLeadType.Fangzi);
            }
            else
            {
                HintsParent.instance.ShowHintText("先进主人房里面看看吧！");
            }
            return;
        }

        // Moves the carnival panel to its parent's origin and hides both sub-panels; each branch
        // below then turns on only the panel it animates.
        UIController.instance.CarnivalPanel.transform.localPosition = Vector3.zero;

        CarnivalPanelS.instance.StartPanel.gameObject.SetActive(false);
        CarnivalPanelS.instance.NinePanel.gameObject.SetActive(false);
        UIController.isDragOnUI = true;


        // A new carnival is created only when the stored day of the month differs from today's,
        // the hour is 6 or later (Hour > 5, so 05:59 does not qualify), and carnTime is below 1.
        if (System.DateTime.Now.Day != GameController.instance.onlyNumId.dayNum)
        {
            if (System.DateTime.Now.Hour > 5 && GameController.instance.needSaveTime.carnTime < 1)
            {
                print("点击精灵房生成了狂欢节任务");
                CarnivalPanelS.instance.CreateCarn();
                CarnivalPanelS.instance.HaveScoreNum = 0;
                CarnivalPanelS.instance.ScoreSlider.value = 0;
                GameController.instance.onlyNumId.isCreateCarn = true;
                GameController.instance.onlyNumId.dayNum = System.DateTime.Now.Day;
                GameController.instance.onlyNumId.carnIsOver = false;
                GameController.instance.needSaveTime.carnTime = 0;
                // The state is saved after all its fields are set; the price data, whose
                // isMakeCarn is reset to false, is saved separately right after.
                GameController.instance.SaveOnlyNumIdDic(GameController.instance.onlyNumId);
                GameController.instance.priceForNum.isMakeCarn = false;
                GameController.instance.SavePriceForNumDic();
            }
        }

        // Branch order matters: an ended carnival wins over a running one, a running one wins over
        // the isMakeCarn task view, and the fallback plays the start animation.
        if (GameController.instance.onlyNumId.carnIsOver)
        {
            // Coroutines here are started by name, so renaming IEBM or IELFGood breaks them only
            // at run time, with no compile error.
            StartCoroutine("IEBM", 3);
            print("今天狂欢节已经结束了，明天才会再开启的！");
            return;
        }
        if (GameController.instance.needSaveTime.carnTime > 0)
        {
            StartCoroutine("IEBM", 2);
            print("狂欢节进行中");
            return;
        }

        if (GameController.instance.priceForNum.isMakeCarn)
        {
            UIController.instance.CoinLeafBG.gameObject.SetActive(false);
            CarnivalPanelS.instance.StartPanel.gameObject.SetActive(false);
            CarnivalPanelS.instance.MovePanel.gameObject.SetActive(true);
            CarnivalPanelS.instance.CarnPanelMove();


            // Checks the first 7 carnival items, so carnItems needs at least 7 entries; items with
            // taskId 0 or below keep whatever CKIsHave state they had.
            for (int i = 0; i < 7; i++)
            {
                if (CarnivalPanelS.instance.carnItems[i].taskId > 0)
                {
                    // CKIsHave shows when storage holds at least one of the task's good.
                    if (StorehousePanel.instance.GetGoodNumById(CarnivalPanelS.instance.carnItems[i].taskId) > 0)
                    {
                        CarnivalPanelS.instance.carnItems[i].CKIsHave.SetActive(true);
                    }
                    else
                    {
                        CarnivalPanelS.instance.carnItems[i].CKIsHave.SetActive(false);
                    }
                }
            }
        }
        else
        {
            StartCoroutine("IEBM", 1);
        }
        print("狂欢节还未开启");
    }

    IEnumerator IEBM(int typeNum)
    {
        // typeNum selects the animation: 1 for the start panel, 2 for the in-progress nine panel,
        // and any other value, such as 3 from OnMouseUp, for the ended panel.
        if(typeNum == 1)
        {
            StartPanelMoveOver = false;
            CarnivalPanelS.instance.StartPanel.gameObject.SetActive(true);
            UIController.instance.CoinLeafBG.gameObject.SetActive(false);
            CarnivalPanelS.instance.HappyOver.SetActive(false);
            CarnivalPanelS.instance.StartButton.gameObject.SetActive(true);

            // Captures the laid-out position, then lifts the button one Screen.height up so it can
            // slide back down to it.
            Vector3 initPos = CarnivalPanelS.instance.StartButton.transform.position;
            CarnivalPanelS.instance.StartButton.transform.position += Vector3.up * Screen.height;
            float aOrSpeed = 0;

            while (true)
            {
                yield return null;
                // Alpha rises by 2 per second, so the fade takes about half a second whatever the
                // frame rate.
                aOrSpeed += Time.deltaTime * 2;
                CarnivalPanelS.instance.StartBG.color = new Color(1f, 1f, 1f, aOrSpeed);
                if (aOrSpeed > 1)
                {
                    CarnivalPanelS.instance.StartBG.color = Color.white;
                    break;
                }
            }


            while (true)
            {
                yield return null;
                // Each frame covers 20% of the remaining gap, an ease that depends on frame rate;
                // from 1000 units above, it takes about 28 frames to get within 2 and snap.
                CarnivalPanelS.instance.StartButton.transform.position = Vector3.Lerp(CarnivalPanelS.instance.StartButton.transform.position, initPos, 0.2f);
                // Only the y distance is tested because the lift is purely vertical; the snap
                // removes the leftover gap of under 2.
                if (CarnivalPanelS.instance.StartButton.transform.position.y < initPos.y + 2)
                {
                    CarnivalPanelS.instance.StartButton.transform.position = initPos;
                    break;
                }
            }
            StartPanelMoveOver = true;
        }
        else if(typeNum == 2)
        {
            CarnivalPanelS.instance.NinePanel.gameObject.SetActive(true);
            UIController.instance.CoinLeafBG.gameObject.SetActive(true);

            // Starts 50 above its resting point and falls at a speed that drops by 0.1 each frame:
            // starting from 5, 13 frames move it 57.2 down to about -7.2, past the -6 threshold.
            CarnivalPanelS.instance.NinePanel.localPosition = Vector3.up * 50;

            float aOrSpeed = 5;

            while (true)
            {
                yield return null;
                CarnivalPanelS.instance.NinePanel.localPosition += Vector3.down * aOrSpeed;
                if (aOrSpeed > 0)
                {
                    aOrSpeed -= 0.1f;
                }

                if (CarnivalPanelS.instance.NinePanel.localPosition.y < -6)
                {
                    break;
                }
            }

            // Then it rises at a speed falling from 1 by 0.1 per frame while above 0.2, and snaps
            // to zero once y passes 0, giving a small bounce.
            aOrSpeed = 1;

            while (true)
            {
                yield return null;
                CarnivalPanelS.instance.NinePanel.localPosition += Vector3.up * aOrSpeed;
                if (aOrSpeed > 0.2f)
                {
                    aOrSpeed -= 0.1f;
                }

                if (CarnivalPanelS.instance.NinePanel.localPosition.y > 0)
                {
                    CarnivalPanelS.instance.NinePanel.localPosition = Vector3.zero;
                    break;
                }
            }
        }
        else
        {
            // Ended-carnival variant: the same half-second fade, but the start button stays hidden
            // and HappyOver slides down instead.
            StartPanelMoveOver = false;
            CarnivalPanelS.instance.StartPanel.gameObject.SetActive(true);
            CarnivalPanelS.instance.StartButton.gameObject.SetActive(false);
            UIController.instance.CoinLeafBG.gameObject.SetActive(false);

            float aOrSpeed = 0;

            while (true)
            {
                yield return null;
                aOrSpeed += Time.deltaTime * 2;
                CarnivalPanelS.instance.StartBG.color = new Color(1f, 1f, 1f, aOrSpeed);
                if (aOrSpeed > 1)
                {
                    CarnivalPanelS.instance.StartBG.color = Color.white;
                    break;
                }
            }

            Vector3 initPos = CarnivalPanelS.instance.HappyOver.transform.position;
            // HappyOver is moved up before being activated, so it never appears in its final spot
            // before sliding in.
            CarnivalPanelS.instance.HappyOver.transform.position += Vector3.up * Screen.height;
            CarnivalPanelS.instance.HappyOver.SetActive(true);

            while (true)
            {
                yield return null;
                CarnivalPanelS.instance.HappyOver.transform.position = Vector3.Lerp(CarnivalPanelS.instance.HappyOver.transform.position, initPos, 0.2f);
                if (CarnivalPanelS.instance.HappyOver.transform.position.y < initPos.y + 2)
                {
                    CarnivalPanelS.instance.HappyOver.transform.position = initPos;
                    break;
                }
            }
            StartPanelMoveOver = true;
        }
    }

    /// <summary>
    /// Requires GetAllTypeNum to have run so that allNum and the yields are current. If everything
    /// fits in storage, it shows and fills the goods rows; otherwise it shows the coin rows with
    /// their coin values.
    /// </summary>
    public void LoseFGetGoodOrCoin()
    {
        if (allNum <= StorehousePanel.instance.StoreLimitNum)
        {
            LoseFPanelS.instance.CropGood.SetActive(true);
            LoseFPanelS.instance.FruitGood.SetActive(true);
            LoseFPanelS.instance.LivestockGood.SetActive(true);

            LoseFPanelS.instance.storeIsEnough = true;

            InitLoseFPanelSInfo();
        }
        else
        {
            LoseFPanelS.instance.CropCoin.SetActive(true);
            LoseFPanelS.instance.FruitCoin.SetActive(true);
            LoseFPanelS.instance.LiveCoin.SetActive(true);

            // Weighted sum times a random factor from 0.8 to 1.2, then rounded; for example,
            // allxiaomaiNum 3 and allfanqieNum 1 give 3 * 2 + 12 = 18, which ends between 14 and
            // 22.
            getCropCoinNum = allxiaomaiNum * 2 + allbaoxincaiNum * 4 + allyoucaihuaNum * 7 + allfanqieNum * 12 + allmianhuaNum * 19
            + allqingjiaoNum * 22 + allputaoNum * 26 + allxunyicaoNum * 32 + alllanmeiNum * 38 + allnanguaNum * 46 + allxiangrikuiNum * 56;
            getCropCoinNum = Mathf.RoundToInt(getCropCoinNum * UnityEngine.Random.Range(0.8f, 1.2f));
            // Each category pays nothing while its spirit is below level 2; the same level check
            // gates the goods path and the storage saves.
            if (CropSpirit.instance.MyLevel < 2)
            {
                getCropCoinNum = 0;
            }
            LoseFPanelS.instance.CropCoinNum = getCropCoinNum;

            getFruitCoinNum = allpingguoNum + allkekeNum * 2 + allhuolongguoNum * 3 + allmangguoNum * 4 + allrenshengNum * 5;
            getFruitCoinNum = Mathf.RoundToInt(getFruitCoinNum * UnityEngine.Random.Range(0.8f, 1.2f));
            if (FruitSpirit.instance.MyLevel < 2)
            {
                getFruitCoinNum = 0;
            }

            LoseFPanelS.instance.FruitCoinNum = getFruitCoinNum;

            getLivestockCoinNum = allchickNum * 8 + allcowNum * 15 + allpigNum * 22 + allsheepNum * 38 + allalpacaNum * 45 + allbeeHouseNum * 48;
            getLivestockCoinNum = Mathf.RoundToInt(getLivestockCoinNum * UnityEngine.Random.Range(0.8f, 1.2f));
            if (LivestockSpirit.instance.MyLevel < 2)
            {
                getLivestockCoinNum = 0;
            }

            LoseFPanelS.instance.LiveCoinNum = getLivestockCoinNum;

            LoseFPanelS.instance.storeIsEnough = false;
        }
    }

    /// <summary>
    /// Passes num to IELFGood as a multiplier, so every saved amount is scaled by it; for example,
    /// num 2 with allxiaomaiNum 3 saves 6 of item 1.
    /// </summary>
    public void AddGoods(int num)
    {
        StartCoroutine("IELFGood", num);
    }

    /// <summary>
    /// Fills the loss panel with one entry per nonzero yield, gated by spirit level. Item ids here
    /// must match those in IELFGood: crops 1 to 11, fruit 12 to 16 and livestock 18 to 23, with
    /// beeHouse on 20 and no 17.
    /// </summary>
    void InitLoseFPanelSInfo()
    {
        if (CropSpirit.instance.MyLevel >= 2)
        {
            if (allxiaomaiNum != 0)
            {
                LoseFPanelS.instance.CropGrid(1, allxiaomaiNum);
            }
            if (allbaoxincaiNum != 0)
            {
                LoseFPanelS.instance.CropGrid(2, allbaoxincaiNum);
            }
            if (allyoucaihuaNum != 0)
            {
                LoseFPanelS.instance.CropGrid(3, allyoucaihuaNum);
            }
            if (allfanqieNum != 0)
            {
                LoseFPanelS.instance.CropGrid(4, allfanqieNum);
            }
            if (allmianhuaNum != 0)
            {
                LoseFPanelS.instance.CropGrid(5, allmianhuaNum);
            }
            if (allqingjiaoNum != 0)
            {
                LoseFPanelS.instance.CropGrid(6, allqingjiaoNum);
            }
            if (allputaoNum != 0)
            {
                LoseFPanelS.instance.CropGrid(7, allputaoNum);
            }
            if (allxunyicaoNum != 0)
            {
                LoseFPanelS.instance.CropGrid(8, allxunyicaoNum);
            }
            if (alllanmeiNum != 0)
            {
                LoseFPanelS.instance.CropGrid(9, alllanmeiNum);
            }
            if (allnanguaNum != 0)
            {
                LoseFPanelS.instance.CropGrid(10, allnanguaNum);
            }
            if (allxiangrikuiNum != 0)
            {
                LoseFPanelS.instance.CropGrid(11, allxiangrikuiNum);
            }
        }

        if (FruitSpirit.instance.MyLevel >= 2)
        {
            if (allpingguoNum != 0)
            {
                LoseFPanelS.instance.FruitGrid(12, allpingguoNum);
            }
            if (allkekeNum != 0)
            {
                LoseFPanelS.instance.FruitGrid(13, allkekeNum);
            }
            if (allhuolongguoNum != 0)
            {
                LoseFPanelS.instance.FruitGrid(14, allhuolongguoNum);
            }
            if (allmangguoNum != 0)
            {
                LoseFPanelS.instance.FruitGrid(15, allmangguoNum);
            }
            if (allrenshengNum != 0)
            {
                LoseFPanelS.instance.FruitGrid(16, allrenshengNum);
            }
        }

        if (LivestockSpirit.instance.MyLevel >= 2)
        {
            if (allchickNum != 0)
            {
                LoseFPanelS.instance.LivestockGrid(18, allchickNum);
            }
            if (allcowNum != 0)
            {
                LoseFPanelS.instance.LivestockGrid(19, allcowNum);
            }
            if (allpigNum != 0)
            {
                LoseFPanelS.instance.LivestockGrid(21, allpigNum);
            }
            if (allsheepNum != 0)
            {
                LoseFPanelS.instance.LivestockGrid(22, allsheepNum);
            }
            if (allalpacaNum != 0)
            {
                LoseFPanelS.instance.LivestockGrid(23, allalpacaNum);
            }
            if (allbeeHouseNum != 0)
            {
                LoseFPanelS.instance.LivestockGrid(20, allbeeHouseNum);
            }
        }
    }

    IEnumerator IELFGood(int num)
    {
        LoseFPanelS.instance.cropGridNum = 0;
        LoseFPanelS.instance.fruitGridNum = 0;
        LoseFPanelS.instance.livestockGridNum = 0;

        // Saves are spread over frames: crops after the first yield, then fruit and livestock
        // together after the second.
        yield return null;
        if (CropSpirit.instance.MyLevel >= 2)
        {
            if (allxiaomaiNum != 0)
            {
                // Zero yields are skipped, so SaveItem is called only for types that produced
                // something.
                StorehousePanel.instance.SaveItem(1, allxiaomaiNum * num);
            }
            if (allbaoxincaiNum != 0)
            {
                StorehousePanel.instance.SaveItem(2, allbaoxincaiNum * num);
            }
            if (allyoucaihuaNum != 0)
            {
                StorehousePanel.instance.SaveItem(3, allyoucaihuaNum * num);
            }
            if (allfanqieNum != 0)
            {
                StorehousePanel.instance.SaveItem(4, allfanqieNum * num);
            }
            if (allmianhuaNum != 0)
            {
                StorehousePanel.instance.SaveItem(5, allmianhuaNum * num);
            }
            if (allqingjiaoNum != 0)
            {
                StorehousePanel.instance.SaveItem(6, allqingjiaoNum * num);
            }
            if (allputaoNum != 0)
            {
                StorehousePanel.instance.SaveItem(7, allputaoNum * num);
            }
            if (allxunyicaoNum != 0)
            {
                StorehousePanel.instance.SaveItem(8, allxunyicaoNum * num);
            }
            if (alllanmeiNum != 0)
            {
                StorehousePanel.instance.SaveItem(9, alllanmeiNum * num);
            }
            if (allnanguaNum != 0)
            {
                StorehousePanel.instance.SaveItem(10, allnanguaNum * num);
            }
            if (allxiangrikuiNum != 0)
            {
                StorehousePanel.instance.SaveItem(11, allxiangrikuiNum * num);
            }
        }

        yield return null;
        if (FruitSpirit.instance.MyLevel >= 2)
        {
            if (allpingguoNum != 0)
            {
                StorehousePanel.instance.SaveItem(12, allpingguoNum * num);
            }
            if (allkekeNum != 0)
            {
                StorehousePanel.instance.SaveItem(13, allkekeNum * num);
            }
            if (allhuolongguoNum != 0)
            {
                StorehousePanel.instance.SaveItem(14, allhuolongguoNum * num);
            }
            if (allmangguoNum != 0)
            {
                StorehousePanel.instance.SaveItem(15, allmangguoNum * num);
            }
            if (allrenshengNum != 0)
            {
                StorehousePanel.instance.SaveItem(16, allrenshengNum * num);
            }
        }

        if (LivestockSpirit.instance.MyLevel >= 2)
        {
            if (allchickNum != 0)
            {
                StorehousePanel.instance.SaveItem(18, allchickNum * num);
            }
            if (allcowNum != 0)
            {
                StorehousePanel.instance.SaveItem(19, allcowNum * num);
            }
            if (allpigNum != 0)
            {
                StorehousePanel.instance.SaveItem(21, allpigNum * num);
            }
            if (allsheepNum != 0)
            {
                StorehousePanel.instance.SaveItem(22, allsheepNum * num);
            }
            if (allalpacaNum != 0)
            {
                StorehousePanel.instance.SaveItem(23, allalpacaNum * num);
            }
            if (allbeeHouseNum != 0)
            {
                StorehousePanel.instance.SaveItem(20, allbeeHouseNum * num);
            }
        }
    }
}
