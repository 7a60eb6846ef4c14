/*
 * Runs a map building whose shop keeper appears only during the hours 7, 12 and 21 of the device
 * clock, and opens the special-sell panel when it is clicked while the keeper is shown. Start
 * launches IEP, a loop that ticks every 0.1 seconds. While the building is on screen, IEP toggles
 * the keeper about every ten seconds of visible time and triggers a once-per-hour panel refresh
 * and price change through saved hour stamps. It also shows HouseBJSR when the pointer is near.
 * OnMouseUp checks global input flags, then either plays the IES slide-in animation or shows a
 * hint.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ShangDianHouse : MapHouse
{
    /// <summary>
    /// Set in Awake, so the last ShangDianHouse to wake is the one other code reaches through
    /// instance.
    /// </summary>
    public static ShangDianHouse instance;
    private void Awake() { instance = this; }

    private HouseMove _HouseMV;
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

    private SpriteRenderer _StorePersonSR;
    /// <summary>
    /// Finds the child named StorePerson once and caches its SpriteRenderer; if that child is
    /// absent, Find returns null and the GetComponent call throws.
    /// </summary>
    public SpriteRenderer StorePersonSR
    {
        get
        {
            if (_StorePersonSR == null)
            {
                _StorePersonSR = transform.Find("StorePerson").GetComponent<SpriteRenderer>();
            }
            return _StorePersonSR;
        }
    }

    private GameObject _E;
    public GameObject E
    {
        get
        {
            if (_E == null)
            {
                _E = transform.Find("E").gameObject;
            }
            return _E;
        }
    }
    
    public bool storePersonIsOn;
    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(IEP());
    }
    /// <summary>
    /// Kept by OnBecameVisible and OnBecameInvisible, which Unity raises when a renderer on this
    /// object enters or leaves any camera's view; IEP does all its per-tick work only while this is
    /// true.
    /// </summary>
    private bool isVisible;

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
        // Together the two waits start the loop 5.4 seconds after Start.
        yield return new WaitForSeconds(0.4f);

        yield return new WaitForSeconds(5f);
        // Counts 0.1-second ticks as an int; the keeper check runs when the count reaches 100, so
        // about every 10 seconds of on-screen time, and it pauses while the building is off
        // screen.
        int isPersonTime = 0;//7点 12点 21点开店
        while (true)
        {
            if (isVisible)
            {
                if (++isPersonTime == 100)//避免浮点数累加的错误
                {
                    isPersonTime = 0;

                    if (!StorePersonSR.gameObject.activeSelf)
                    {
                        // Uses the hour of the local device clock, so the keeper can appear at any
                        // time in that hour, e.g. from 12:00 to 12:59.
                        if (System.DateTime.Now.Hour == 7 || System.DateTime.Now.Hour == 12 || System.DateTime.Now.Hour == 21)//早12晚 营业助农
                        {
                            StorePersonSR.gameObject.SetActive(true);

                            // The saved hour stamp limits the refresh to once per opening hour: at
                            // 12:05 with a stamp of 7 it refreshes and stores 12, and a later
                            // check in the same hour sees 12 and skips.
                            if (GameController.instance.needSaveTime.llsrFreshTime != System.DateTime.Now.Hour)
                            {
                                SpecialSellPanel.instance.RefreshByTime();
                                GameController.instance.needSaveTime.llsrFreshTime = System.DateTime.Now.Hour;
                                // Grants one refresh use; OnMouseUp shows the refresh button only
                                // while this count is above zero.
                                GameController.instance.needSaveTime.llsrFreshNum = 1;
                                GameController.instance.SaveNeedSaveTimeDic(GameController.instance.needSaveTime);
                            }
                            // A separate hour stamp applies the same once-per-hour rule to the
                            // storehouse price change.
                            if (GameController.instance.priceForNum.changePriceClock != System.DateTime.Now.Hour)
                            {
                                StorehousePanel.instance.ChangeGoodPrice();
                                GameController.instance.priceForNum.changePriceClock = System.DateTime.Now.Hour;
                                GameController.instance.SavePriceForNumDic();
                            }
                            print("流浪商人卡点上线了");
                        }
                    }
                    else
                    {
                        // Reached only when the keeper is already shown; it is hidden at the first
                        // check that finds an hour outside 7, 12 and 21.
                        if (System.DateTime.Now.Hour != 7 && System.DateTime.Now.Hour != 12 && System.DateTime.Now.Hour != 21)
                        {
                            StorePersonSR.gameObject.SetActive(false);
                            print("流浪商人卡点下线了");
                        }
                        //首次出现
                        if (GameController.instance.onlyNumId.chapterNumLLSR == 0)
                        {
                            // While chapterNumLLSR is 0, guide 9 starts only if the guide panel is
                            // closed, no UI drag is flagged and edit mode is off; this also runs
                            // in the tick that hides the keeper.
                            if (!UIController.instance.LeadPanel.gameObject.activeSelf && !UIController.isDragOnUI && !OperatePanelS.instance.isOnEdit)
                            {
                                UIController.instance.StartLead(9);
                            }
                        }
                    }
                }
                // Runs every tick, apart from the 100-tick counter: HouseBJSR shows when land
                // moving is allowed, this house is not being moved and the pointer's world point
                // is within 2 units of the house, with z dropped to 0.
                if (LandMove.canMove && HouseMV.houseNoMove)
                {
                    if (Vector3.Distance(GameController.PcPhoneClickToWorld(), new Vector3(transform.position.x, transform.position.y, 0f)) < 2f)
                    {
                        if (!HouseBJSR.gameObject.activeSelf)
                        {
                            HouseBJSR.gameObject.SetActive(true);
                            // The sorting order is set only when the highlight is turned on, two
                            // below SR's order at that moment.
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
            yield return new WaitForSeconds(0.1f);
        }
    }

    /// <summary>
    /// Does nothing while any of the edit, camera, card-drag or UI-click flags is set, so a drag or
    /// camera pan that ends on the building does not open the panel.
    /// </summary>
    private void OnMouseUp()
    {
        //操作判断
        if (OperatePanelS.instance.isOnEdit || CameraMoveAndSize.cameraHasMoved || CardItem.isOnDragCard || CameraMoveAndSize.instance.cameraSizeOnChange || OperatePanelS.instance.isOperateUp || GameController.ClickOverIsUIOrObj())
        {
            return;
        }

        if (GameController.instance.needSaveTime.llsrFreshNum > 0)
        {
            SpecialSellPanel.instance.RefreshButton.gameObject.SetActive(true);
        }
        else
        {
            SpecialSellPanel.instance.RefreshButton.gameObject.SetActive(false);
        }

        if (StorePersonSR.gameObject.activeSelf)
        {
            // Runs only while the keeper is shown; otherwise the click falls through to the hint
            // text.
            ResManager.instance.LoadOrRelease(1, true);
            UIController.isDragOnUI = true;
            StartCoroutine(IES());
            UIController.instance.GoToUIPanel();

            // The leaf cost is buyCropLandNum times 8, e.g. 3 bought crop lands give 24.
            SpecialSellPanel.instance.NeedLeafNum = GameController.instance.onlyNumId.buyCropLandNum * 4 * 2;

            TianTiController.instance.LlsdEnter();
            return;
        }

        HintsParent.instance.ShowHintText("7点、12点、21点 开启");
    }

    private IEnumerator IES()
    {
        // Slides MovePanel in from 50 units above. The first loop moves it down at a speed that
        // starts at 5 and drops 0.1 per frame, taking 13 frames to pass -6 (50 - 57.2 = -7.2).
        UIController.instance._SpecialSellPanel.transform.localPosition = Vector3.zero;

        SpecialSellPanel.instance.MovePanel.localPosition = Vector3.up * 50;
        float speedChange = 5f;
        do
        {
            yield return null;
            SpecialSellPanel.instance.MovePanel.localPosition += Vector3.down * speedChange;

            if (speedChange > 0)
            {
                speedChange -= 0.1f;
            }
        } while (SpecialSellPanel.instance.MovePanel.localPosition.y >= -6f);

        // The second loop brings it back up at 1, 0.9, 0.8 and so on per frame, with the speed
        // held near 0.2, until y passes 0; the last line snaps it to exactly zero to remove the
        // overshoot.
        speedChange = 1f;
        do
        {
            yield return null;
            SpecialSellPanel.instance.MovePanel.localPosition += Vector3.up * speedChange;

            if (speedChange > 0.2f)
            {
                speedChange -= 0.1f;
            }
        } while (SpecialSellPanel.instance.MovePanel.localPosition.y <= 0f);

        SpecialSellPanel.instance.MovePanel.localPosition = Vector3.zero;
    }
}
