/*
 * Controls a clickable map building and its order-status display. While the building is on screen,
 * a coroutine cycles its sprite through 24 frames. It shows a highlight when the pointer is within
 * 2 world units of the building. After every 11 completed cycles it calls FreshenInfo, which marks
 * each status slot in allChildSR as ready or not ready. Readiness comes from the OrderFormPanel
 * requirements compared against storehouse stock and progress counters. Clicking the building
 * opens the order form panel with a slide-in bounce, refreshes the orders once per new day, and
 * swaps the background music.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using System.Collections;

public class DingDanHouse : MapHouse
{
    public static DingDanHouse instance;
    private HouseMove _HouseMV;
    /// <summary>
    /// Index 0 is the not-ready look and index 1 the ready look. Every slot update in this class
    /// picks one of the two.
    /// </summary>
    public Sprite[] dd9GridShow;
    /// <summary>
    /// Slots 0–5 mirror the six oGrids in order. Slots from 6 up are indexed as 6 plus a selected
    /// ooGrid's ooGridNum.
    /// </summary>
    public SpriteRenderer[] allChildSR;
    /// <summary>
    /// Toggled by Unity's OnBecameVisible and OnBecameInvisible. While false, the coroutine keeps
    /// ticking but skips the animation, refresh and highlight.
    /// </summary>
    private bool isVisible = false;
    private GameObject _E;
    /// <summary>
    /// Delay in seconds between animation frames, shared as a static and set to 0.1 in Start.
    /// </summary>
    public static float playSpeed;
    /// <summary>
    /// Counts completed 24-frame animation cycles toward the next FreshenInfo call.
    /// </summary>
    int freshenByMin = 0;

    void Awake()
    {
        instance = this;
    }
    public HouseMove HouseMV
    {
        get
        {
            if (_HouseMV==null)
            {
                _HouseMV = GetComponent<HouseMove>();
            }
            return _HouseMV;
        }
    }
    public GameObject E
    {
        get
        {
            if (_E==null)
            {
                _E = transform.Find("E").gameObject;
            }
            return _E;
        }
    }
    // Use this for initialization
    void Start()
    {
        playSpeed = 0.1f;
        dd9GridShow = new Sprite[] {Resources.Load<Sprite>("UIRes/NeedResLoad/ddUI_15"),
                                     Resources.Load<Sprite>("UIRes/NeedResLoad/ddUI_16") };
        StartCoroutine(IEP());
    }

    void OnBecameVisible()
    {
        isVisible = true;
    }

    void OnBecameInvisible()
    {
        isVisible = false;
    }


    IEnumerator IEP()
    {
        // Waits 0.2 s before loading the frames, then 5 s more before the animation starts.
        yield return new WaitForSeconds(0.2f);
        var ddHouse = Resources.LoadAll<Sprite>("Pictures/House/DD");
        yield return new WaitForSeconds(5);
        int picNum = 0;
        while (true)
        {
            if (isVisible == true)
            {
                SR.sprite = ddHouse[picNum];
                // Indices 0 to 23 are used, so the DD folder must hold at least 24 sprites. At 0.1
                // s per frame, one cycle takes about 2.4 s of visible time.
                picNum++;
                if (picNum > 23)
                {
                    picNum = 0;
                    freshenByMin += 1;
                    // The counter resets only after passing 10, so FreshenInfo runs on every 11th
                    // cycle, about 26.4 s of visible time.
                    if (freshenByMin > 10)
                    {
                        freshenByMin = 0;
                        FreshenInfo();
                    }
                }
                // The highlight is considered only while the land can move and the house is not
                // being moved. Otherwise it is forced off.
                if (LandMove.canMove && HouseMV.houseNoMove == true)
                {
                    // The house position is flattened to z = 0, so only the x/y distance to the
                    // click point counts.
                    if (Vector3.Distance((GameController.PcPhoneClickToWorld()), new Vector3(transform.position.x, transform.position.y, 0)) < 2)
                    {
                        if (!HouseBJSR.gameObject.activeSelf)
                        {
                            HouseBJSR.gameObject.SetActive(true);
                            // The highlight is drawn 2 sorting steps behind the house sprite.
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
                else
                {
                    if (HouseBJSR.gameObject.activeSelf)
                    {
                        HouseBJSR.gameObject.SetActive(false);
                    }
                }
            }
            yield return new WaitForSeconds(playSpeed);
        }
    }

    public void FreshenInfo()
    {
        // With no ooGrid selected, the slots from 6 up are left unchanged.
        if (OrderFormPanel.instance.selectedOOGrid != null)
        {
            // The progress counter in sixTypeNum is chosen by the selected order's type and
            // compared with its needNum. For example, a getCropType order on ooGridNum 2 with
            // getCropNum 5 and needNum 5 sets allChildSR[8] to the ready sprite. Types not listed
            // leave the slot as it is.
            switch (OrderFormPanel.onlineOOGridInfoDic[OrderFormPanel.instance.selectedOOGrid.ooGridNum].orderFormType)
            {
                //只显示选择物品那个, 其余的保持原样
                case OrderFormType.plantCropType:
                    if (OrderFormPanel.instance.sixTypeNum.plantCropNum >= OrderFormPanel.onlineOOGridInfoDic[OrderFormPanel.instance.selectedOOGrid.ooGridNum].needNum)
                    {
                        allChildSR[6 + OrderFormPanel.instance.selectedOOGrid.ooGridNum].sprite = dd9GridShow[1];
                    }
                    else
                    {
                        allChildSR[6 + OrderFormPanel.instance.selectedOOGrid.ooGridNum].sprite = dd9GridShow[0];
                    }
                    break;
                case OrderFormType.getCropType:
                    if (OrderFormPanel.instance.sixTypeNum.getCropNum >= OrderFormPanel.onlineOOGridInfoDic[OrderFormPanel.instance.selectedOOGrid.ooGridNum].needNum)
                    {
                        allChildSR[6 + OrderFormPanel.instance.selectedOOGrid.ooGridNum].sprite = dd9GridShow[1];
                    }
                    else
                    {
                        allChildSR[6 + OrderFormPanel.instance.selectedOOGrid.ooGridNum].sprite = dd9GridShow[0];
                    }
                    break;
                case OrderFormType.feedLivestockType:
                    if (OrderFormPanel.instance.sixTypeNum.feedLivestockNum >= OrderFormPanel.onlineOOGridInfoDic[OrderFormPanel.instance.selectedOOGrid.ooGridNum].needNum)
                    {
                        allChildSR[6 + OrderFormPanel.instance.selectedOOGrid.ooGridNum].sprite = dd9GridShow[1];
                    }
                    else
                    {
                        allChildSR[6 + OrderFormPanel.instance.selectedOOGrid.ooGridNum].sprite = dd9GridShow[0];
                    }
                    break;
                case OrderFormType.getLivestockType:
                    if (OrderFormPanel.instance.sixTypeNum.getLivestockNum >= OrderFormPanel.onlineOOGridInfoDic[OrderFormPanel.instance.selectedOOGrid.ooGridNum].needNum)
                    {
                        allChildSR[6 + OrderFormPanel.instance.selectedOOGrid.ooGridNum].sprite = dd9GridShow[1];
                    }
                    else
                    {
                        allChildSR[6 + OrderFormPanel.instance.selectedOOGrid.ooGridNum].sprite = dd9GridShow[0];
                    }
                    break;
                case OrderFormType.disVariaType:
                    if (OrderFormPanel.instance.sixTypeNum.disVariaNum >= OrderFormPanel.onlineOOGridInfoDic[OrderFormPanel.instance.selectedOOGrid.ooGridNum].needNum)
                    {
                        allChildSR[6 + OrderFormPanel.instance.selectedOOGrid.ooGridNum].sprite = dd9GridShow[1];
                    }
                    else
                    {
                        allChildSR[6 + OrderFormPanel.instance.selectedOOGrid.ooGridNum].sprite = dd9GridShow[0];
                    }
                    break;
                default:
                    break;
            }
        }
        for (int i = 0; i < 6; i++)
        {
            // An order is ready only if the storehouse satisfies its first good. When a second
            // good is set, it must also be satisfied.
            if (StorehousePanel.instance.CheckDingDanIsOk(OrderFormPanel.orderInfoDic[OrderFormPanel.instance.oGrids[i].oGridNum].needGoodId0,
                 OrderFormPanel.orderInfoDic[OrderFormPanel.instance.oGrids[i].oGridNum].needGoodNum0))
            {
                // A needGoodId1 of 0 means the order needs only one good.
                if (OrderFormPanel.orderInfoDic[OrderFormPanel.instance.oGrids[i].oGridNum].needGoodId1 != 0)
                {
                    if (StorehousePanel.instance.CheckDingDanIsOk(OrderFormPanel.orderInfoDic[OrderFormPanel.instance.oGrids[i].oGridNum].needGoodId1,
                    OrderFormPanel.orderInfoDic[OrderFormPanel.instance.oGrids[i].oGridNum].needGoodNum1))
                    {
                        allChildSR[i].sprite = dd9GridShow[1];
                    }
                    else
                    {
                        allChildSR[i].sprite = dd9GridShow[0];
                    }
                }
                else
                {
                    allChildSR[i].sprite = dd9GridShow[1];
                }
            }
            else
            {
                allChildSR[i].sprite = dd9GridShow[0];
            }
        }
    }

    /// <summary>
    /// Sets every slot back to the not-ready sprite.
    /// </summary>
    public void InitPanel()
    {
        foreach (var item in allChildSR)
        {
            item.sprite = dd9GridShow[0];
        }
    }

    private void OnMouseUp()
    {
        // The click is ignored after a camera drag, in edit mode, while a card is dragged, during
        // a zoom, while an operate panel is up, or when the click landed on UI or another object.
        if (CameraMoveAndSize.cameraHasMoved || OperatePanelS.instance.isOnEdit || CardItem.isOnDragCard || CameraMoveAndSize.instance.cameraSizeOnChange
          || OperatePanelS.instance.isOperateUp || GameController.ClickOverIsUIOrObj()) { return; }
        if (UIController.instance.SignIsOpen)
        {
            UIController.instance.SignButtonOnClick();
        }
        // While chapterNumDD is 0, the panel opens only if chapterNumSYS is non-zero. In that case
        // lead 7 also starts and the method continues.
        if (GameController.instance.onlyNumId.chapterNumDD == 0)
        {
            if (GameController.instance.onlyNumId.chapterNumSYS == 0)
            {
                HintsParent.instance.ShowHintText("先去商店看看吧!");
                return;
            }
            else
            {
                UIController.instance.StartLead(7);
            }
        }
        UIController.instance.SignButton.gameObject.SetActive(false);
        UIController.isDragOnUI = true;
        StartCoroutine(IES());


        // Only the day of the month is compared. A stored 5 still equals today's 5 in a later
        // month, so no refresh happens. The refresh is skipped before chapterNumDD is reached, and
        // the new day is saved right away.
        if (GameController.instance.needSaveTime.beforeReshDay != System.DateTime.Now.Day && GameController.instance.onlyNumId.chapterNumDD != 0)
        {
            print("订单刷新了，顺带刷新仓库物品的价格");
            OrderFormPanel.instance.ReshOGridInfo();
            OrderFormPanel.instance.ReshOOGridInfo();
            GameController.instance.needSaveTime.beforeReshDay = System.DateTime.Now.Day;
            GameController.instance.SaveNeedSaveTimeDic(GameController.instance.needSaveTime);
        }
        OrderFormPanel.instance.DingDanIsOk();
        // The main music is paused and the looping order music is kept in dingDanAC so the sound
        // toggle in SettingPanelS can change its volume.
        ReadDicLoading.instance.mainBGMAC.Pause();
        ReadDicLoading.instance.dingDanAC = AudioController.Play(ResManager.instance.dingDan, transform.position, true, DontDisScript.instance.bgmVolume, 0, ReadDicLoading.instance.transform);
        TianTiController.instance.DdEnter();
    }
    /// <summary>
    /// Slides the panel in with a bounce. It starts at y = 50 and falls 5, 4.9, 4.8… per frame.
    /// After 13 frames it has fallen 57.2, landing near y = -7.2, just past -6. It then rises at
    /// speed 1, slowing by 0.1 per frame to a floor of 0.2, until y passes 0, and finally snaps to
    /// exactly zero.
    /// </summary>
    IEnumerator IES()
    {
        UIController.instance.orderFormPanel.gameObject.SetActive(true);
        UIController.instance.orderFormPanel.localPosition = Vector3.zero;
        OrderFormPanel.instance.MovePanel.localPosition = Vector3.up * 50;
        float speed = 5;
        do
        {
            yield return null;
            OrderFormPanel.instance.MovePanel.localPosition += Vector3.down * speed;
            if (speed > 0) { speed -= 0.1f; }
        } while (OrderFormPanel.instance.MovePanel.localPosition.y >= -6f);
        speed = 1;
        do
        {
            yield return null;
            OrderFormPanel.instance.MovePanel.localPosition += Vector3.up * speed;
            if (speed > 0.2f) { speed -= 0.1f; }
        } while (OrderFormPanel.instance.MovePanel.localPosition.y <= 0f);
        OrderFormPanel.instance.MovePanel.localPosition = Vector3.zero;
    }
}
