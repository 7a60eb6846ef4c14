/*
 * Lets the player press, drag and drop a piece of furniture across a grid of AU tiles, and lets a
 * quick tap select an upper-layer item instead. OnMouseDown records the start point. OnMouseDrag
 * lifts the item after a hold and frees the tiles it covered, which it keeps in
 * MasterHouseController.tempAuList; from then on it calls CheckOnTime each frame to find the tile
 * under the finger and rebuild the footprint. OnMouseUp either commits the new footprint or
 * restores the old one. The footprint shape comes from num, set at lift from the card's MGridNum,
 * together with IsRight; committing assigns myPos, whose setter writes the whole item dictionary
 * to a JSON file when canSaveDoc is set.
 */
using System.Collections.Generic;
using UnityEngine;

public class FADOItem : MonoBehaviour
{
    PolygonCollider2D _polyCol;
    /// <summary>
    /// Fetched with GetComponent on first read and cached. Its enabled state also marks whether the
    /// item is currently lifted: OnMouseDrag turns it off at lift and OnMouseUp turns it back on.
    /// </summary>
    public PolygonCollider2D polyCol
    {
        get
        {
            if (_polyCol == null) 
            {
                _polyCol = GetComponent<PolygonCollider2D>();
            }
            return _polyCol;
        }
    }
    SpriteRenderer _sR;
    /// <summary>
    /// Cached on first read; it is set half transparent while the item is lifted and back to white
    /// on release.
    /// </summary>
    public SpriteRenderer sR
    {
        get
        {
            if (_sR == null)
            {
                _sR = GetComponent<SpriteRenderer>();
            }
            return _sR;
        }
    }
    FADOItemChild[] _ItemChilds;
    /// <summary>
    /// Collected from this object and its children on first read and cached; later changes to the
    /// children are not picked up.
    /// </summary>
    public FADOItemChild[] ItemChilds
    {
        get
        {
            if (_ItemChilds == null)
            {
                _ItemChilds = GetComponentsInChildren<FADOItemChild>();
            }
            return _ItemChilds;
        }
    }
    /// <summary>
    /// Static, so it gates saving for every item at once; while it is false, assigning myPos only
    /// stores the value in memory.
    /// </summary>
    public static bool canSaveDoc;
    /// <summary>
    /// Key of this item's entry in MasterHouseController.insrance.fadoItemDic, the entry that the
    /// myPos setter updates and saves.
    /// </summary>
    public int fadoId;
    /// <summary>
    /// Key into MasterHouseUIController.mGriditemDic, read for the footprint type (mGridNum) and
    /// for the canUpPlace flag.
    /// </summary>
    public int cardId;
    AUab _TargetAUab;
    /// <summary>
    /// Grid indices of the main tile, set on a successful drop and copied into the saved entry by
    /// the myPos setter.
    /// </summary>
    public AUab TargetAUab
    {
        get
        {
            return _TargetAUab;
        }
        set
        {
            _TargetAUab = value; 
        }
    }

    bool _IsRight;
    /// <summary>
    /// Orientation of the footprint: when true, multi-tile shapes extend along bNum; when false,
    /// along aNum.
    /// </summary>
    public bool IsRight
    {
        get
        {
            return _IsRight;
        }
        set
        {
            _IsRight = value;
            // When the card allows an upper layer, each assignment inverts the current IsRight of
            // the ThreeLayerG under child TCol, whatever value is assigned, rather than copying
            // value into it.
            if (MasterHouseUIController.mGriditemDic[cardId].canUpPlace)
            {
                ThreeLayerG tlg = transform.Find("TCol").GetComponentInChildren<ThreeLayerG>();
                if (tlg != null)
                {
                    tlg.IsRight = !tlg.IsRight;
                }
            }

        }
    }
    Vector3 _myPos;
    public Vector3 myPos
    {
        get
        {
            return _myPos;
        }
        set
        {
            // Assigned by OnMouseUp after a successful drop. With canSaveDoc set, it writes
            // position, tile indices and orientation into this item's entry, then serializes the
            // whole dictionary through the Serialization<int, FADOItemInfo> wrapper, since
            // JsonUtility cannot write a dictionary directly.
            _myPos = value;
            if (canSaveDoc)
            {
                FADOItemInfo fadoItemInfo= MasterHouseController.insrance.fadoItemDic[fadoId];
                fadoItemInfo.pos = value;
                fadoItemInfo.aUab = TargetAUab;
                fadoItemInfo.isRight = IsRight;
                string json = JsonUtility.ToJson(new Serialization<int, FADOItemInfo>(MasterHouseController.insrance.fadoItemDic));
                // The path is DontDisScript.path plus "/FADOItemDic" plus DontDisScript.dicType,
                // and each save overwrites the file in full, not just this item's entry.
                System.IO.File.WriteAllText(DontDisScript.path + "/FADOItemDic" + DontDisScript.dicType, json);
            }
        }
    }
    public static bool fadoOnMove;//fado操作时，暂停操作相机
    /// <summary>
    /// Item position at press time; both a rejected drop and a release with no free fit send the
    /// item back here.
    /// </summary>
    Vector3 initPos;
    Vector3 initMousePos;
    public static bool canMove;//判断是否在此Fado上滑动触发移动
    /// <summary>
    /// Reset in OnMouseDown (to 0.4 in edit mode) and grown by the frame time in OnMouseDrag. Above
    /// 0.5 the item is lifted; a release under 0.1 counts as a tap.
    /// </summary>
    float dragTime;//用于检测是否是拖拽行为
    public int initSortingOrder;//初始化层级
    /// <summary>
    /// Set by the TargetAU setter when the main tile changes, and by CheckOnTime when no tile can
    /// be placed on. CheckOnTime rebuilds the footprint only while it is true, so hovering over
    /// the same tile does no work.
    /// </summary>
    bool targetAUIschange;//判断TargetAus是否已经确定，若确定则不做新动作
    List<AU> _TargetAUs;
    /// <summary>
    /// Footprint tiles currently previewed under the dragged item.
    /// </summary>
    public List<AU> TargetAUs 
    {
        get
        {
            return _TargetAUs;
        }
        set
        {
            // On the very first assignment, while the field is still null, the setter only stores
            // the list. Later it moves the previous tiles back to local z 0 and the new ones to z
            // -19 when occupied or -10 when free.
            if (_TargetAUs != null)
            {
                foreach (AU item in _TargetAUs)
                {
                    item.transform.localPosition = new Vector3(item.transform.localPosition.x, item.transform.localPosition.y, 0);
                }
                foreach (AU item in value)
                {
                    if (item.HaveItem)
                    {
                        item.transform.localPosition = new Vector3(item.transform.localPosition.x, item.transform.localPosition.y, -19);
                    }
                    else
                    {
                        item.transform.localPosition = new Vector3(item.transform.localPosition.x, item.transform.localPosition.y, -10);
                    }
                }
            }
            _TargetAUs = value;
        }
    }
    AU _TargetAU;
    public AU TargetAU
    {
        get
        {
            return _TargetAU;
        }
        set
        {
            // Assigning a different tile raises targetAUIschange so that CheckOnTime rebuilds the
            // footprint; assigning the same tile leaves the flag as it was.
            if (_TargetAU != value)
            {
                targetAUIschange = true;
            }
            _TargetAU = value;
        }
    }
    /// <summary>
    /// Two-digit code taken from the MGridNum name, in the order of the name: OneOne 11, OneThree
    /// 13, TwoThree 23, FourFour 44. It is set at lift and read by CheckOnTime's switch.
    /// </summary>
    public int num;//判断摆放针对的地块范围
    /// <summary>
    /// Starts a possible drag. A press over UI or another object clears canMove, so OnMouseDrag
    /// ignores the press and OnMouseUp takes its tap path.
    /// </summary>
    private void OnMouseDown()
    {
        //如果点击到别的东西
        if (GameController.ClickOverIsUIOrObj())
        {
            canMove = false;
            return;
        }
        dragTime = 0;
        canMove = true;//开始检测此Fado是否被拖拽
        initPos = transform.position;//记录Fado的原点
        initMousePos = MasterHouseController.HouseScreenPos();
        if (MasterHouseController.isOnEdit)
        {
            // In edit mode dragTime starts at 0.4, so a further 0.1 s of holding lifts the item
            // instead of 0.5 s.
            dragTime = 0.4f;
        }
    }
    /// <summary>
    /// Runs each frame while the press lasts. Before the 0.5 threshold, any pointer movement clears
    /// canMove, so a swipe that starts on the item does not drag it. After the threshold, the item
    /// is lifted once and CheckOnTime then follows the finger.
    /// </summary>
    private void OnMouseDrag()
    {
        dragTime += Time.deltaTime;
        if (canMove)
        {
            if (dragTime > 0.5f)//如果拖拽时间达到0.5f
            {
                // The item's own collider acts as a once-per-press guard: it is turned off inside
                // this block and only turned back on in OnMouseUp, so the lift runs on the first
                // qualifying frame only.
                if (polyCol.enabled)
                {
                    foreach (PolygonCollider2D item in MasterHouseController.insrance.oneCol)
                    {
                        item.enabled = false;//取消之前点完的所有PolygonCollider2D
                    }
                    polyCol.enabled = false;//取消此Fado的polyCol
                    fadoOnMove = true;//被拖拽时，fado不可以再上下左右移动
                    // The ray starts at the item's own position, so it finds the main tile the
                    // item sits on now. Its collider is read without a null check, so the item
                    // must be over a tile collider at this point.
                    RaycastHit2D hea = Physics2D.Raycast(transform.position, Vector3.forward);//将此Fado位置的地块发射射线
                    AU au= hea.collider.GetComponent<AU>();//得到主射线地块的AU
                    TargetAU = au;//此作为主AU地块
                    // tempAuList is rebuilt as the footprint the item occupied before the drag;
                    // OnMouseUp uses it to restore those tiles when the drop fails.
                    MasterHouseController.tempAuList.Clear();//清空临时AU数组
                    MGridNum mGridNum =MasterHouseUIController.mGriditemDic[cardId].mGridNum;//获取MGrid类型
                    ///根据MGrid类型来得到TargetAus
                    switch (mGridNum)
                    {
                        // Each case lists the main tile first, then its neighbours by adding
                        // offsets to aNum and bNum. For example, OneThree with IsRight on tile
                        // (3,5) gives [3][5], [3][6] and [3][7].
                        case MGridNum.OneOne:
                            {
                                num = 11;
                                List<AU> aus = new List<AU>();
                                aus.Add(TargetAU);
                                MasterHouseController.tempAuList =aus;
                                break; }
                        case MGridNum.OneTwo:
                            {
                                num = 12;
                                if (IsRight)
                                {
                                    List<AU> aus = new List<AU>();
                                    aus.Add(TargetAU);
                                    // With IsRight the second tile is the next bNum; otherwise it
                                    // is the next aNum, as in the line for the else branch.
                                    aus.Add(AllUnitsScript.instance.allAus[TargetAU.aNum][TargetAU.bNum + 1]);
                                    MasterHouseController.tempAuList =aus;
                                }
                                else
                                {
                                    List<AU> aus = new List<AU>();
                                    aus.Add(TargetAU);
                                    aus.Add(AllUnitsScript.instance.allAus[TargetAU.aNum + 1][TargetAU.bNum]);
                                    MasterHouseController.tempAuList =aus; 
                                }
                                break; }
                        case MGridNum.OneThree:
                            {
                                num = 13;
                                if (IsRight)
                                {
                                    List<AU> aus = new List<AU>();
                                    aus.Add(TargetAU);
                                    aus.Add(AllUnitsScript.instance.allAus[TargetAU.aNum][TargetAU.bNum + 1]);
                                    aus.Add(AllUnitsScript.instance.allAus[TargetAU.aNum][TargetAU.bNum + 2]);
                                    MasterHouseController.tempAuList =aus;
                                }
                                else
                                {
                                    List<AU> aus = new List<AU>();
                                    aus.Add(TargetAU);
                                    aus.Add(AllUnitsScript.instance.allAus[TargetAU.aNum + 1][TargetAU.bNum]);
                                    aus.Add(AllUnitsScript.instance.allAus[TargetAU.aNum + 2][TargetAU.bNum]);
                                    MasterHouseController.tempAuList =aus;
                                }
                                break; }
                        case MGridNum.OneFour:
                            {
                                num = 14;
                                if (IsRight)
                                {
                                    List<AU> aus = new List<AU>();
                                    aus.Add(TargetAU);
                                    aus.Add(AllUnitsScript.instance.allAus[TargetAU.aNum][TargetAU.bNum + 1]);
                                    aus.Add(AllUnitsScript.instance.allAus[TargetAU.aNum][TargetAU.bNum + 2]);
                                    aus.Add(AllUnitsScript.instance.allAus[TargetAU.aNum][TargetAU.bNum + 3]);
                                    MasterHouseController.tempAuList =aus;
                                }
                                else
                                {
                                    List<AU> aus = new List<AU>();
                                    aus.Add(TargetAU);
                                    aus.Add(AllUnitsScript.instance.allAus[TargetAU.aNum + 1][TargetAU.bNum]);
                                    aus.Add(AllUnitsScript.instance.allAus[TargetAU.aNum + 2][TargetAU.bNum]);
                                    aus.Add(AllUnitsScript.instance.allAus[TargetAU.aNum + 3][TargetAU.bNum]);
                                    MasterHouseController.tempAuList =aus;
                                }
                                break; }
                        case MGridNum.TwoTwo:
                            {
                                num = 22;
                                List<AU> aus = new List<AU>();
                                aus.Add(TargetAU);
                                aus.Add(AllUnitsScript.instance.allAus[TargetAU.aNum][TargetAU.bNum + 1]);
                                aus.Add(AllUnitsScript.instance.allAus[TargetAU.aNum + 1][TargetAU.bNum]);
                                aus.Add(AllUnitsScript.instance.allAus[TargetAU.aNum + 1][TargetAU.bNum + 1]);
                                MasterHouseController.tempAuList = aus;
                                break; }
                        case MGridNum.TwoThree:
                            {
                                // TwoThree spans two tiles along aNum and three along bNum when
                                // IsRight, and three along aNum and two along bNum otherwise: six
                                // tiles either way.
                                num = 23;
                                if (IsRight)
                                {
                                    List<AU> aus = new List<AU>();
                                    aus.Add(TargetAU);
                                    aus.Add(AllUnitsScript.instance.allAus[TargetAU.aNum][TargetAU.bNum + 1]);
                                    aus.Add(AllUnitsScript.instance.allAus[TargetAU.aNum][TargetAU.bNum + 2]);
                                    aus.Add(AllUnitsScript.instance.allAus[TargetAU.aNum + 1][TargetAU.bNum]);
                                    aus.Add(AllUnitsScript.instance.allAus[TargetAU.aNum + 1][TargetAU.bNum + 1]);
                                    aus.Add(AllUnitsScript.instance.allAus[TargetAU.aNum + 1][TargetAU.bNum + 2]);
                                    MasterHouseController.tempAuList =aus;
                                }
                                else
                                {
                                    List<AU> aus = new List<AU>();
                                    aus.Add(TargetAU);
                                    aus.Add(AllUnitsScript.instance.allAus[TargetAU.aNum+1][TargetAU.bNum]);
                                    aus.Add(AllUnitsScript.instance.allAus[TargetAU.aNum+2][TargetAU.bNum]);
                                    aus.Add(AllUnitsScript.instance.allAus[TargetAU.aNum][TargetAU.bNum+1]);
                                    aus.Add(AllUnitsScript.instance.allAus[TargetAU.aNum+1][TargetAU.bNum+1]);
                                    aus.Add(AllUnitsScript.instance.allAus[TargetAU.aNum+2][TargetAU.bNum+1]);
                                    MasterHouseController.tempAuList =aus;
                                }
                                break; }
                        case MGridNum.FourFour:
                            { 
                                // A 4 by 4 block from aNum to aNum+3 and bNum to bNum+3, 16 tiles
                                // in all.
                                num = 44;
                                List<AU> aus = new List<AU>();
                                aus.Add(TargetAU);
                                aus.Add(AllUnitsScript.instance.allAus[TargetAU.aNum][TargetAU.bNum + 1]);
                                aus.Add(AllUnitsScript.instance.allAus[TargetAU.aNum][TargetAU.bNum + 2]);
                                aus.Add(AllUnitsScript.instance.allAus[TargetAU.aNum][TargetAU.bNum + 3]);
                                aus.Add(AllUnitsScript.instance.allAus[TargetAU.aNum+1][TargetAU.bNum]);
                                aus.Add(AllUnitsScript.instance.allAus[TargetAU.aNum+1][TargetAU.bNum+1]);
                                aus.Add(AllUnitsScript.instance.allAus[TargetAU.aNum+1][TargetAU.bNum+2]);
                                aus.Add(AllUnitsScript.instance.allAus[TargetAU.aNum+1][TargetAU.bNum+3]);
                                aus.Add(AllUnitsScript.instance.allAus[TargetAU.aNum+2][TargetAU.bNum]);
                                aus.Add(AllUnitsScript.instance.allAus[TargetAU.aNum+2][TargetAU.bNum+1]);
                                aus.Add(AllUnitsScript.instance.allAus[TargetAU.aNum+2][TargetAU.bNum+2]);
                                aus.Add(AllUnitsScript.instance.allAus[TargetAU.aNum+2][TargetAU.bNum+3]);
                                aus.Add(AllUnitsScript.instance.allAus[TargetAU.aNum+3][TargetAU.bNum]);
                                aus.Add(AllUnitsScript.instance.allAus[TargetAU.aNum+3][TargetAU.bNum+1]);
                                aus.Add(AllUnitsScript.instance.allAus[TargetAU.aNum+3][TargetAU.bNum+2]);
                                aus.Add(AllUnitsScript.instance.allAus[TargetAU.aNum+3][TargetAU.bNum+3]);
                                MasterHouseController.tempAuList =aus;
                                break; }
                    }
                    // Assigning TargetAUs runs its setter, which resets the previous preview tiles
                    // to z 0 and lifts these ones.
                    TargetAUs = MasterHouseController.tempAuList;
                    // The original tiles are marked free so the item does not block its own new
                    // spot. OnMouseUp marks them occupied again on a failed drop, or frees them
                    // and marks the new footprint on success.
                    foreach (AU item in MasterHouseController.tempAuList)
                    {
                        item.HaveItem = false; 
                    }
                    // CanPlace false makes the item follow the finger at z -10 until CheckOnTime
                    // finds a free fit.
                    CanPlace = false;
                    MaterHCameraMS.dragOnLand = true;
                    MasterHouseController.insrance.TempFADOItem = this;
                    //当点击一次后第二次点击另一个FADOItem时取消之前的选项
                    MasterHouseController.lastClickNum = 2;
                    // Registers this item as the one being moved and selected. lastClickNum is 2
                    // here and 3 on the tap path in OnMouseUp.
                    MasterHouseController.insrance.NowClick = transform;
                    // Half transparency goes on the item and its child sprites and, when the card
                    // allows an upper layer, on the ThreeLayerG sprite held by TCol's
                    // ThreeParentCol. OnMouseUp restores white on the same three.
                    sR.color = new Color(1, 1, 1, 0.5f);
                    foreach (FADOItemChild item in GetComponentsInChildren<FADOItemChild>())
                    {
                        item.SR.color = new Color(1, 1, 1, 0.5f);
                    }
                    if (MasterHouseUIController.mGriditemDic[cardId].canUpPlace)
                    {
                        ThreeParentCol threecol = transform.Find("TCol").GetComponent<ThreeParentCol>();
                        if(threecol.HaveItem) threecol.ChildTLG.SR.color = new Color(1, 1, 1, 0.5f);
                    }
                }
                // In edit mode following starts at 0.7, that is 0.3 s after a press that began at
                // 0.4. Outside edit mode it starts on the lift frame itself.
                if (MasterHouseController.isOnEdit)
                {
                    if (dragTime > 0.7f)
                    {
                        CheckOnTime();
                    }
                }
                else
                {
                    CheckOnTime();
                }
            }
            else
            {
                // Any pointer movement before the hold threshold cancels dragging for the rest of
                // this press.
                if(Mathf.Abs(Input.GetAxis("Mouse X"))+Mathf.Abs(Input.GetAxis("Mouse Y")) > 0)
                {
                    canMove = false;
                }
            }
        }
    }
    bool _CanPlace;
    public bool CanPlace
    {
        get
        {
            return _CanPlace;
        }
        // Assigning true snaps the item to TargetAU only when every tile that TargetAUs holds at
        // that moment is free; if any is occupied, the item follows the finger at z -10 instead.
        // Assigning false always follows the finger.
        set
        {
            _CanPlace = value;
            if (value)
            {
                foreach (AU item in TargetAUs)
                {
                    if (item.HaveItem)
                    {
                        transform.position =MasterHouseController.HouseWithFingerTop();
                        transform.position = new Vector3(transform.position.x, transform.position.y,-10);
                        return;
                    }
                }
                // Snapped z is -(19 - aNum*0.9 + (19 - bNum))/10. For example, tile (10,5) gives
                // -(19 - 9 + 14)/10 = -2.4 and tile (0,0) gives -3.8, so higher indices put the
                // item nearer z 0.
                transform.position = new Vector3(TargetAU.transform.position.x, TargetAU.transform.position.y, -(19-TargetAU.aNum*0.9f+(19-TargetAU.bNum))/10f);
            }
            else
            {
                transform.position = MasterHouseController.HouseWithFingerTop();
                transform.position = new Vector3(transform.position.x, transform.position.y, -10);
            }
        }
    }
    /// <summary>
    /// Resets the current preview tiles to z 0 and sends the item back to following the finger.
    /// CheckOnTime calls it whenever the spot under the finger cannot take the footprint; TargetAUs
    /// itself keeps its list.
    /// </summary>
    public void CannotPlace()
    {
        if (TargetAUs != null)
        {
            foreach (AU item in TargetAUs)
            {
                item.transform.localPosition = new Vector3(item.transform.localPosition.x, item.transform.localPosition.y, 0);
            }
        }
        CanPlace = false;
    }
    /// <summary>
    /// Set in OnMouseUp: true when any tile of the final footprint is already occupied.
    /// </summary>
    bool auHaveItem;
    /// <summary>
    /// Ends a press. A release before the item was lifted is handled as a tap. Otherwise the drop
    /// is committed when CanPlace holds and no target tile is occupied, and reverted to initPos in
    /// every other case.
    /// </summary>
    private void OnMouseUp()
    {
        if (!canMove || dragTime < 0.5f)
        {
            canMove = false;
            fadoOnMove = false;
            // A release under 0.1 s on an item whose card allows an upper layer selects the
            // ThreeLayerG under TCol, if one exists, instead of the item itself.
            if(dragTime<0.1f&&MasterHouseUIController.mGriditemDic[cardId].canUpPlace)//点击时触发的放置TLG的功能
            {
                ThreeLayerG tlg = transform.Find("TCol").GetComponentInChildren<ThreeLayerG>();
                if (tlg != null)
                {
                    if (GameController.ClickOverIsUIOrObj())return;
                    HouseOperatePanelS.insrance.FourButtonObj.gameObject.SetActive(true);
                    HouseOperatePanelS.insrance.AllRecoButton.gameObject.SetActive(true);
                    MasterHouseController.insrance.TempTLGItem = tlg;
                    //当点击一次后第二次点击另一个FADOItem时取消之前的选项
                    MasterHouseController.lastClickNum = 3;
                    MasterHouseController.insrance.NowClick = tlg.transform;
                    // Only the third collider group stays enabled, so that further taps reach
                    // upper-layer items; the first and second groups are switched off.
                    foreach (PolygonCollider2D item in MasterHouseController.insrance.oneCol)
                    {
                        item.enabled = false;
                    }
                    foreach (PolygonCollider2D item1 in MasterHouseController.insrance.twoCol)
                    {
                        item1.enabled = false;
                    }
                    foreach (PolygonCollider2D item2 in MasterHouseController.insrance.threeCol)
                    {
                        item2.enabled = true;
                    }

                    MasterHouseController.tlgReturnInfo.Add(new TLGReturnInfo(tlg.transform.parent, tlg.transform.right));
                }
            }
            return;
        }
        // Undoes the half transparency applied at lift.
        sR.color = Color.white;
        foreach (FADOItemChild item in GetComponentsInChildren<FADOItemChild>())
        {
            item.SR.color = Color.white;
        }
        if (MasterHouseUIController.mGriditemDic[cardId].canUpPlace)
        {
            ThreeParentCol threecol = transform.Find("TCol").GetComponent<ThreeParentCol>();
            if (threecol.HaveItem) threecol.ChildTLG.SR.color = Color.white;
        }
        // Re-enables the first collider group that was turned off at lift.
        foreach (PolygonCollider2D item in MasterHouseController.insrance.oneCol)
        {
            item.enabled = true;
        }
        // CanPlace only records that the last CheckOnTime found a fit, so the tiles are checked
        // again here before committing.
        if (CanPlace)
        {
            auHaveItem = false;
            foreach (AU item1 in TargetAUs)
            {
                if (item1.HaveItem)
                {
                    auHaveItem = true; 
                }
            }
            if (auHaveItem)
            {
                // Rejected drop: the item goes back to its start, the original tiles are marked
                // occupied again and become the current footprint.
                transform.position = initPos;
                foreach (AU item1 in MasterHouseController.tempAuList)
                {
                    item1.HaveItem = true;
                }
                TargetAUs = MasterHouseController.tempAuList;
                foreach (AU item in TargetAUs)
                {
                    item.transform.localPosition = new Vector3(item.transform.localPosition.x, item.transform.localPosition.y, 0);
                }
            }
            else
            {
                // Commit: the tile indices are stored and the item snaps to the main tile using
                // the same z formula as the CanPlace setter.
                TargetAUab = new AUab(TargetAU.aNum, TargetAU.bNum);
                transform.position = new Vector3(TargetAU.transform.position.x, TargetAU.transform.position.y, -(19 - TargetAUab.a*0.9f+(19-TargetAUab.b))/10f);
                // The original tiles are freed before the new ones are marked. That way, tiles
                // shared by both footprints, as when an item moves by one tile, end up occupied.
                foreach (AU item in MasterHouseController.tempAuList)
                {
                    item.HaveItem = false;
                }
                foreach (AU item in TargetAUs)
                {
                    item.transform.localPosition = new Vector3(item.transform.localPosition.x, item.transform.localPosition.y, 0);
                    item.HaveItem = true;
                }
                // Assigning myPos saves the entry to disk when canSaveDoc is set; the item is then
                // passed to AddAus.
                myPos = transform.position;
                MasterHouseController.insrance.AddAus(this);
            }
        }
        else
        {
            // No fit at release: the same restore as a rejected drop, also resetting the preview
            // tiles' z.
            transform.position = initPos;
            foreach (AU item1 in MasterHouseController.tempAuList)
            {
                item1.HaveItem = true;
            }
            if (TargetAUs != null)
            {
                foreach (AU item in TargetAUs)
                {
                    item.transform.localPosition = new Vector3(item.transform.localPosition.x, item.transform.localPosition.y, 0);
                }
            }
            TargetAUs = MasterHouseController.tempAuList;
            foreach (AU item1 in TargetAUs)
            {
                item1.transform.localPosition = new Vector3(item1.transform.localPosition.x, item1.transform.localPosition.y, 0);
            }
        }
        // Turning the collider back on re-arms the once-per-press lift guard in OnMouseDrag.
        polyCol.enabled = true;
        fadoOnMove = false;
        //如果操作的物体，就不检测HouseOperate按钮是否出现了
        if (!HouseOperatePanelS.insrance.FourButtonObj.activeSelf)
        {
            // The first drop shows the edit buttons; later drops find them already shown and take
            // the vibration branch.
            HouseOperatePanelS.insrance.FourButtonObj.SetActive(true);
            HouseOperatePanelS.insrance.AllRecoButton.gameObject.SetActive(true);
        }
        else//如果上一次摆放结束后底部的摆放修改按钮出现了
        {
            VibrationController.instance.ZRFLightImpact();//这次摆放位置结束后再震动一下提示使用者底部的摆放修改按钮不会自动关闭
        }
    }
    /// <summary>
    /// Called each frame of a drag. It casts a ray at HouseWithFingerTop and accepts only colliders
    /// tagged Tag.au; a miss, another tag or an occupied tile calls CannotPlace and raises
    /// targetAUIschange. For a free tile it rebuilds TargetAUs only when the flag is set, keeping
    /// the footprint within index 19 on both axes.
    /// </summary>
    private void CheckOnTime()
    {
        RaycastHit2D hea = Physics2D.Raycast(MasterHouseController.HouseWithFingerTop(), Vector3.forward);
        Collider2D au = hea.collider;
        if(au!= null)
        {
            if (au.tag == Tag.au)
            {
                AU au1 = au.GetComponent<AU>();
                // An occupied main tile rejects placement at once and marks the footprint for a
                // rebuild, so moving back to the last free tile checks it again.
                if (au1.HaveItem)
                {
                    targetAUIschange = true;
                    CannotPlace();
                    return;
                }
                else
                {
                    TargetAU = au1;
                    if (targetAUIschange)
                    {
                        targetAUIschange = false;
                        // Each limit is the largest start index that keeps the last tile at 19:
                        // below 19 for a span of two, 18 for three, 17 for four. For example, num
                        // 13 with IsRight at bNum 17 covers 17 to 19 and fits, while bNum 18 is
                        // rejected.
                        switch (num)
                        {
                            // A single tile needs no bounds check.
                            case 11:
                                {
                                    List<AU> aus =new List<AU>();
                                    aus.Add(TargetAU);
                                    TargetAUs =aus;
                                    CanPlace = true; break;
                                }
                            case 12:
                                {
                                    if (IsRight)
                                    {
                                        if (TargetAU.bNum < 19)
                                        {
                                            CanPlace = true;
                                            List<AU> aus = new List<AU>();
                                            aus.Add(TargetAU);
                                            aus.Add(AllUnitsScript.instance.allAus[TargetAU.aNum][TargetAU.bNum + 1]);
                                            TargetAUs =aus;
                                        }
                                        else
                                        {
                                            CannotPlace();
                                        }
                                    }
                                    else
                                    {
                                        if (TargetAU.aNum < 19)
                                        {
                                            List<AU> aus = new List<AU>();
                                            aus.Add(TargetAU);
                                            aus.Add(AllUnitsScript.instance.allAus[TargetAU.aNum + 1][TargetAU.bNum]);
                                            TargetAUs =aus;
                                            CanPlace = true;
                                        }
                                        else
                                        {
                                            CannotPlace();
                                        }
                                    }
                                    break;
                                }
                            case 13:
                                {
                                    if (IsRight)
                                    {
                                        if (TargetAU.bNum < 18)
                                        {
                                            CanPlace = true;
                                            List<AU> aus = new List<AU>();
                                            aus.Add(TargetAU);
                                            aus.Add(AllUnitsScript.instance.allAus[TargetAU.aNum][TargetAU.bNum + 1]);
                                            aus.Add(AllUnitsScript.instance.allAus[TargetAU.aNum][TargetAU.bNum + 2]);
                                            TargetAUs = aus;
                                        }
                                        else
                                        {
                                            CannotPlace();
                                        }
                                    }
                                    else
                                    {
                                        if (TargetAU.aNum < 18)
                                        {
                                            CanPlace = true;
                                            List<AU> aus = new List<AU>();
                                            aus.Add(TargetAU);
                                            aus.Add(AllUnitsScript.instance.allAus[TargetAU.aNum + 1][TargetAU.bNum]);
                                            aus.Add(AllUnitsScript.instance.allAus[TargetAU.aNum + 2][TargetAU.bNum]);
                                            TargetAUs =aus;
                                        }
                                        else
                                        {
                                            CannotPlace();
                                        }
                                    }
                                    break;
                                }
                            case 14:
                                {
                                    if (IsRight)
                                    {
                                        if (TargetAU.bNum < 17)
                                        {
                                            CanPlace = true;
                                            List<AU> aus = new List<AU>();
                                            aus.Add(TargetAU);
                                            aus.Add(AllUnitsScript.instance.allAus[TargetAU.aNum][TargetAU.bNum + 1]);
                                            aus.Add(AllUnitsScript.instance.allAus[TargetAU.aNum][TargetAU.bNum + 2]);
                                            aus.Add(AllUnitsScript.instance.allAus[TargetAU.aNum][TargetAU.bNum + 3]);
                                            TargetAUs = aus;
                                        }
                                        else
                                        {
                                            CannotPlace();
                                        }
                                    }
                                    else
                                    {
                                        if (TargetAU.aNum < 17)
                                        {
                                            CanPlace = true;
                                            List<AU> aus = new List<AU>();
                                            aus.Add(TargetAU);
                                            aus.Add(AllUnitsScript.instance.allAus[TargetAU.aNum + 1][TargetAU.bNum]);
                                            aus.Add(AllUnitsScript.instance.allAus[TargetAU.aNum + 2][TargetAU.bNum]);
                                            aus.Add(AllUnitsScript.instance.allAus[TargetAU.aNum + 3][TargetAU.bNum]);
                                            TargetAUs = aus;
                                        }
                                        else
                                        {
                                            CannotPlace();
                                        }
                                    }
                                    break;
                                }
                            case 22:
                                {
                                    if (TargetAU.aNum < 19 && TargetAU.bNum < 19)
                                    {
                                        CanPlace = true;
                                        List<AU> aus = new List<AU>();
                                        aus.Add(TargetAU);
                                        aus.Add(AllUnitsScript.instance.allAus[TargetAU.aNum][TargetAU.bNum + 1]);
                                        aus.Add(AllUnitsScript.instance.allAus[TargetAU.aNum + 1][TargetAU.bNum]);
                                        aus.Add(AllUnitsScript.instance.allAus[TargetAU.aNum + 1][TargetAU.bNum + 1]);
                                        TargetAUs = aus;
                                    }
                                    else
                                    {
                                        CannotPlace();
                                    }
                                    break;
                                }
                            // The same shapes as TwoThree at lift: the three-tile direction must
                            // start below 18 and the two-tile direction below 19.
                            case 23:
                                {
                                    if (IsRight)
                                    {
                                        if (TargetAU.aNum < 19 && TargetAU.bNum < 18)
                                        {
                                            CanPlace = true;
                                            List<AU> aus = new List<AU>();
                                            aus.Add(TargetAU);
                                            aus.Add(AllUnitsScript.instance.allAus[TargetAU.aNum][TargetAU.bNum + 1]);
                                            aus.Add(AllUnitsScript.instance.allAus[TargetAU.aNum][TargetAU.bNum + 2]);
                                            aus.Add(AllUnitsScript.instance.allAus[TargetAU.aNum + 1][TargetAU.bNum]);
                                            aus.Add(AllUnitsScript.instance.allAus[TargetAU.aNum + 1][TargetAU.bNum + 1]);
                                            aus.Add(AllUnitsScript.instance.allAus[TargetAU.aNum + 1][TargetAU.bNum + 2]);
                                            TargetAUs = aus;
                                        }
                                        else
                                        {
                                            CannotPlace();
                                        }
                                    }
                                    else
                                    {
                                        if (TargetAU.aNum < 18 && TargetAU.bNum < 19)
                                        {
                                            CanPlace = true;
                                            List<AU> aus = new List<AU>();
                                            aus.Add(TargetAU);
                                            aus.Add(AllUnitsScript.instance.allAus[TargetAU.aNum + 1][TargetAU.bNum]);
                                            aus.Add(AllUnitsScript.instance.allAus[TargetAU.aNum + 2][TargetAU.bNum]);
                                            aus.Add(AllUnitsScript.instance.allAus[TargetAU.aNum][TargetAU.bNum + 1]);
                                            aus.Add(AllUnitsScript.instance.allAus[TargetAU.aNum + 1][TargetAU.bNum + 1]);
                                            aus.Add(AllUnitsScript.instance.allAus[TargetAU.aNum + 2][TargetAU.bNum + 1]);
                                            TargetAUs = aus;
                                        }
                                        else
                                        {
                                            CannotPlace();
                                        }
                                    }
                                    break;
                                }
                            // A 4 by 4 block, so both indices must be below 17.
                            case 44:
                                {
                                    if (TargetAU.aNum < 17 && TargetAU.bNum < 17)
                                    {
                                        CanPlace = true;
                                        List<AU> aus = new List<AU>();
                                        aus.Add(TargetAU);
                                        aus.Add(AllUnitsScript.instance.allAus[TargetAU.aNum][TargetAU.bNum + 1]);
                                        aus.Add(AllUnitsScript.instance.allAus[TargetAU.aNum][TargetAU.bNum + 2]);
                                        aus.Add(AllUnitsScript.instance.allAus[TargetAU.aNum][TargetAU.bNum + 3]);
                                        aus.Add(AllUnitsScript.instance.allAus[TargetAU.aNum + 1][TargetAU.bNum]);
                                        aus.Add(AllUnitsScript.instance.allAus[TargetAU.aNum + 1][TargetAU.bNum + 1]);
                                        aus.Add(AllUnitsScript.instance.allAus[TargetAU.aNum + 1][TargetAU.bNum + 2]);
                                        aus.Add(AllUnitsScript.instance.allAus[TargetAU.aNum + 1][TargetAU.bNum + 3]);
                                        aus.Add(AllUnitsScript.instance.allAus[TargetAU.aNum + 2][TargetAU.bNum]);
                                        aus.Add(AllUnitsScript.instance.allAus[TargetAU.aNum + 2][TargetAU.bNum + 1]);
                                        aus.Add(AllUnitsScript.instance.allAus[TargetAU.aNum + 2][TargetAU.bNum + 2]);
                                        aus.Add(AllUnitsScript.instance.allAus[TargetAU.aNum + 2][TargetAU.bNum + 3]);
                                        aus.Add(AllUnitsScript.instance.allAus[TargetAU.aNum + 3][TargetAU.bNum]);
                                        aus.Add(AllUnitsScript.instance.allAus[TargetAU.aNum + 3][TargetAU.bNum + 1]);
                                        aus.Add(AllUnitsScript.instance.allAus[TargetAU.aNum + 3][TargetAU.bNum + 2]);
                                        aus.Add(AllUnitsScript.instance.allAus[TargetAU.aNum + 3][TargetAU.bNum + 3]);
                                        TargetAUs = aus;
                                    }
                                    else
                                    {
                                        CannotPlace();
                                    }
                                    break;
                                }
                        }
                    }
                }
            }
            else//如果都不满足条件说明此AU已经被占满了
            {
                // Raising the flag here means the next free tile rebuilds its footprint even if it
                // is the same tile as TargetAU.
                targetAUIschange = true;
                CannotPlace();
            }
        }
        else
        {
            // Nothing under the finger: the same reset as a hit on something that is not a tile.
            targetAUIschange = true;
            CannotPlace();   
        }
    }
}
