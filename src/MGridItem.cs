/*
 * Turns a UI card into a drag source that either scrolls its card row sideways or, when dragged
 * mostly upward, places the card's item into the house scene. OnBeginDrag picks the mode from the
 * mouse axis deltas and lifts the card out of its row. Once the card rises far enough, OnDrag runs
 * a one-time preview setup, then each frame hit-tests under the finger to move a preview and
 * decide CanCreate. OnEndDrag puts the card back, restores colliders and calls CreateRug,
 * CreateTarget or CreateThreeLayerG, or commits a floor or wall change. Card data comes from
 * MasterHouseUIController.mGriditemDic keyed by id, and its grade type picks the placement path.
 * State is shared through static and singleton members of MasterHouseController, such as tempGO,
 * useCardRight, lastClickNum, the collider lists and the id counter.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;

/// <summary>
/// The drag handlers depend on fields set by the earlier call in the begin, drag, end sequence.
/// OnBeginDrag sets isUseCard and noDragTimeParent, OnDrag's setup sets num and the previews, and
/// OnEndDrag reads CanCreate, TargetAU and TargetAUs as the last OnDrag frame left them.
/// </summary>
public class MGridItem : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler, IPointerClickHandler
{
    //卡牌ID
    public int id;

    //图片
    private Image _MyImage;
    /// <summary>
    /// Fetches the Image on this object on first read and caches it, so later reads skip the
    /// GetComponent call.
    /// </summary>
    public Image MyImage
    {
        get
        {
            // Unity's == treats a destroyed component as null, so a destroyed cached Image is
            // looked up again here.
            if(_MyImage == null)
            {
                _MyImage = GetComponent<Image>();
            }
            return _MyImage;
        }
    }

    //文本
    private Text _itemNumText;
    /// <summary>
    /// Caches the first Text on this object or its children; the true argument lets an inactive
    /// label be found too.
    /// </summary>
    public Text itemNumText
    {
        get
        {
            if (_itemNumText == null)
            {
                _itemNumText =GetComponentInChildren<Text>(true);
            }
            return _itemNumText;
        }
    }

    //数量
    public int itemNum
    {
        get
        {
            // The count lives only in the label text. Convert.ToInt32 returns 0 for a null string
            // and throws FormatException for empty or non-numeric text.
            return Convert.ToInt32(itemNumText.text);
        }
        set
        {
            // Writes the count back as decimal text; there is no separate numeric field to keep in
            // sync.
            itemNumText.text = value.ToString();
        }
    }

    //原始父物体
    Transform noDragTimeParent;
    //最初始父物体
    Transform dragTimeParent;

    //是否在拖拽
    public static bool isOnDragCard;
    //是否使用卡牌
    bool isUseCard;
    //判断正负
    int num;
    //手指上移
    Vector3 fingerTop;
    /// <summary>
    /// Set when the hovered AU changes or when CannotCreate runs. OnDrag rebuilds the footprint
    /// list only while this is true and clears it afterwards, so hovering the same free AU does not
    /// rebuild the list every frame.
    /// </summary>
    bool targetAUIschange;

    /// <summary>
    /// Only this class writes the list, and nothing here resets it to null, so the last footprint
    /// built stays in place until the next rebuild, even across drags.
    /// </summary>
    List<AU> _TargetAUs;
    public List<AU> TargetAUs
    {
        get
        {
            return _TargetAUs;
        }
        set
        {
            // The z changes run only when a previous list exists. The old members' local z goes
            // back to 0 first, then each new member moves to z -39 if it already HaveItem, or to
            // -10 if not. An AU in both lists ends at its new value, not 0. The first list ever
            // assigned is stored without changing any z.
            if(_TargetAUs != null)
            {
                foreach(var x in _TargetAUs)
                {
                    x.transform.localPosition = new Vector3(x.transform.localPosition.x, x.transform.localPosition.y, 0);
                }
                foreach (var x in value)
                {
                    if (x.HaveItem)
                    {
                        x.transform.localPosition = new Vector3(x.transform.localPosition.x, x.transform.localPosition.y, -39);
                    }
                    else
                    {
                        x.transform.localPosition = new Vector3(x.transform.localPosition.x, x.transform.localPosition.y, -10);
                    }
                }
            }
            _TargetAUs = value;
        }
    }
    //第一块后面的AU块
    AU _TargetAU;
    public AU TargetAU
    {
        get
        {
            return _TargetAU;
        }
        set
        {
            // Compares by reference. Assigning a different AU sets targetAUIschange. Reassigning
            // the same AU leaves the flag alone, so a true value forced by CannotCreate survives a
            // re-hover of that AU.
            if(_TargetAU != value)
            {
                targetAUIschange = true;
            }
            _TargetAU = value;
        }
    }
    //是否第一次
    bool onceChange;
    //是否第一次使用bool判定
    bool onceBool;
    //开始使用卡牌，创建物品
    public void OnBeginDrag(PointerEventData eventData)
    {
        
        // Static, so it is shared by every card. While any card is being dragged, OnPointerClick
        // on all cards does nothing.
        isOnDragCard = true;

        //垂直滑动判断
        if (Mathf.Abs(Input.GetAxis("Mouse Y")) > Mathf.Abs(Input.GetAxis("Mouse X")))
        {
            //是否处于编辑模式
            if (MasterHouseController.isOnEdit)
            {
                // In edit mode the operate panel's FourButtonObj and AllRecoButton are hidden
                // while a card is in use.
                HouseOperatePanelS.insrance.FourButtonObj.SetActive(false);
                HouseOperatePanelS.insrance.AllRecoButton.gameObject.SetActive(false);
            }
            //获取当前物体下面的方块位置
            noDragTimeParent = this.transform.parent;
            // Four levels up from the card. Reparenting there lets the card follow the finger
            // freely, and noDragTimeParent keeps the slot so OnEndDrag can put the card back at
            // local zero. Reading .parent throws NullReferenceException if the card sits fewer
            // than four levels deep.
            dragTimeParent = this.transform.parent.parent.parent.parent;
            this.transform.SetParent(dragTimeParent);

            // Marks this drag as card use. OnDrag and OnEndDrag test this flag instead of reading
            // the axes again.
            isUseCard = true;
            // Clears CanCreate and the shared tempGO so a release cannot build from an earlier
            // drag's result, and so OnEndDrag does not destroy an earlier preview.
            CanCreate = false;
            MasterHouseController.insrance.tempGO = null;
        }
        else
        {
            // A mostly horizontal start makes OnDrag move the row instead, and OnEndDrag skips all
            // restore and placement work.
            isUseCard = false;
        }

        // Arms the one-time preview setup that OnDrag runs when the card first rises past its
        // threshold.
        onceBool = true;

    }
    bool _CanCreate;
    /// <summary>
    /// Read only by OnEndDrag to decide whether to build. OnDrag recomputes it every frame for
    /// grades one and three. For the remaining items it changes only on a footprint rebuild, in
    /// CannotCreate, or in the setup step.
    /// </summary>
    public bool CanCreate
    {
        get
        {
            return _CanCreate;
        }
        set
        {
            _CanCreate = value;
        }
    }

    /// <summary>
    /// Puts the highlighted footprint's z back to 0 and clears CanCreate, but keeps the TargetAUs
    /// list itself. Forcing targetAUIschange makes the next hover on a free AU rebuild the
    /// footprint, even when that AU is the current TargetAU.
    /// </summary>
    private void CannotCreate()
    {
        targetAUIschange = true;
        if (TargetAUs != null)
        {
            foreach (var x in TargetAUs)
            {
                x.transform.localPosition = new Vector3(x.transform.localPosition.x, x.transform.localPosition.y, 0);
            }
        }
        

        CanCreate = false;
    }
    
    /// <summary>
    /// Set in OnEndDrag when any AU in TargetAUs already has an item, which cancels placement. It
    /// is reset to false each time the card returns to its slot.
    /// </summary>
    bool auHaveItem;
    //使用卡片拖动
    public void OnDrag(PointerEventData eventData)
    {
        //闲置拖拽
        if (isUseCard)
        {
            //手指上移1cm
            transform.position = MasterHouseController.UIWithFingerTop();
            // Beyond moving the card, nothing happens until the card is more than 1.5 world units
            // above its original slot; below that the method returns. Previews and CanCreate
            // therefore start only once the card has clearly left the row.
            if (transform.position.y > noDragTimeParent.position.y + 1.5f)
            {
                // onceBool lets the setup below run once per drag; OnBeginDrag arms it again for
                // the next drag.
                if (onceBool)
                {
                    onceBool = false;
                    // Floor and wall cards (id 9000 and up) need no footprint or preview object.
                    // Setting onceChange to true records that the floor and wall still show their
                    // stored sprites.
                    if (id >= 9000)
                    {
                        onceChange = true;
                        return;
                    }

                    //根据类型大小，判定左右
                    MGridNum mGridNum = MasterHouseUIController.mGriditemDic[id].mGridNum;

                    // num encodes the footprint as rows and columns in two digits; for example,
                    // TwoThree becomes 23. The footprint switch reads it later. A size with no
                    // case here leaves num at its previous value.
                    switch (mGridNum)
                    {
                        case MGridNum.OneOne:
                            {
                                num = 11;
                                break;
                            }
                        case MGridNum.OneTwo:
                            {
                                num = 12;
                                break;
                            }
                        case MGridNum.OneThree:
                            {
                                num = 13;
                                break;
                            }
                        case MGridNum.OneFour:
                            {
                                num = 14;
                                break;
                            }
                        case MGridNum.TwoTwo:
                            {
                                num = 22;
                                break;
                            }
                        case MGridNum.TwoThree:
                            {
                                num = 23;
                                break;
                            }
                        case MGridNum.FourFour:
                            {
                                num = 44;
                                break;
                            }
                    }
                    CanCreate = false;
                    
                    // Each setup sets useCardRight to true, so footprints run along bNum unless
                    // the flag changes during the drag. ShowLeftObj is paired with the HideLeftObj
                    // calls in OnEndDrag.
                    MasterHouseController.useCardRight = true;
                    MaterHCameraMS.instance.ShowLeftObj();

                    // Half alpha marks the card as in use; OnEndDrag sets it back to white.
                    MyImage.color = new Color(1, 1, 1, 0.5f);

                    // Grade one disables every collider in twoCol and oneCol, so the finger
                    // raycast passes through them. OnEndDrag re-enables both lists.
                    if (MasterHouseUIController.mGriditemDic[id].gradeType == GradeType.one)
                    {
                        foreach (var x in MasterHouseController.insrance.twoCol)
                        {
                            x.enabled = false;
                        }
                        foreach (var x in MasterHouseController.insrance.oneCol)
                        {
                            x.enabled = false;
                        }

                        // Only the rug preview's sprite is set here. RugDragShow itself is moved
                        // every frame, and parked at x -1000 when there is no valid spot.
                        MasterHouseController.insrance.RugDragShow.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Pictures/MasterHousePic/OneLayer/" + MasterHouseUIController.mGriditemDic[id].prePath);
                    }
                    else if (MasterHouseUIController.mGriditemDic[id].gradeType == GradeType.two)
                    {
                        // Grade two disables the oneCol colliders and instantiates a copy of the
                        // item as tempGO, taken from the prefab folder that matches its MGridType.
                        foreach (var x in MasterHouseController.insrance.oneCol)
                        {
                            x.enabled = false;
                        }
                        MGridItemInfo gridItem = MasterHouseUIController.mGriditemDic[id];

                        switch (gridItem.mGridType)
                        {
                            case MGridType.FType:
                                MasterHouseController.insrance.tempGO = Instantiate(Resources.Load<GameObject>("Prefabs/MasterHousePre/BodyPre/FPre/" + gridItem.prePath));
                                break;
                            case MGridType.AType:
                                MasterHouseController.insrance.tempGO = Instantiate(Resources.Load<GameObject>("Prefabs/MasterHousePre/BodyPre/APre/" + gridItem.prePath));
                                break;
                            case MGridType.DType:
                                MasterHouseController.insrance.tempGO = Instantiate(Resources.Load<GameObject>("Prefabs/MasterHousePre/BodyPre/DPre/" + gridItem.prePath));
                                break;
                            case MGridType.OType:
                                MasterHouseController.insrance.tempGO = Instantiate(Resources.Load<GameObject>("Prefabs/MasterHousePre/BodyPre/OPre/" + gridItem.prePath));
                                break;
                        }
                        // The preview's own collider is turned off so the finger raycast hits what
                        // lies under it rather than the preview. The preview and its FADOItemChild
                        // parts are drawn at half alpha.
                        MasterHouseController.insrance.tempGO.GetComponent<PolygonCollider2D>().enabled = false;
                        MasterHouseController.insrance.tempGO.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0.5f);
                        foreach (var x in MasterHouseController.insrance.tempGO.GetComponentsInChildren<FADOItemChild>())
                        {
                            x.SR.color = new Color(1, 1, 1, 0.5f);
                        }
                        // Parked at x -1000 until the raycast finds a spot; OnEndDrag destroys it.
                        MasterHouseController.insrance.tempGO.transform.position = Vector3.left * 1000;
                    }
                    else
                    {
                        // Any grade other than one and two lands here. Every ThreeParentCol
                        // polygon is enabled so it can be hit, occupied columns are tinted red and
                        // free ones green, and each occupied column's ChildTLG moves 0.01 back in
                        // z. OnEndDrag undoes all of this.
                        foreach (var x in MasterHouseController.insrance.threeParentCol)
                        {
                            x.PolyCol.enabled = true;
                            if (x.HaveItem)
                            {
                                x.SR.color = Color.red;
                                x.ChildTLG.transform.position += Vector3.back * 0.01f;
                            }
                            else
                            {
                                x.SR.color = Color.green;
                            }
                        }
                        MasterHouseController.insrance.TLGDragShow.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Pictures/MasterHousePic/ThreeLayer/" + MasterHouseUIController.mGriditemDic[id].prePath);
                    }
                    // Plays the card-use sound once, at the card's position, at otherVolume.
                    AudioController.Play(Resources.Load<AudioClip>("AudioRes/Tool/cardonuse"), transform.position, false, DontDisScript.instance.otherVolume, 0f, null);
                }
            }
            else
            {
                return;
            }
            // When useCardRight is false, the card is turned about Y and the count label's right
            // axis is set back to world right, so the number keeps its direction.
            if(!MasterHouseController.useCardRight)
            {
                transform.rotation = new Quaternion(0, 180, 0, 0);
                itemNumText.transform.right = Vector3.right;
            }
            // fingerTop is the world point for every hit test below. Whichever collider is found
            // there drives all the branches, and a miss gives a null collider.
            fingerTop = MasterHouseController.HouseWithFingerTop();

            var ray = Physics2D.Raycast(fingerTop, Vector3.forward);
            Collider2D col = ray.collider;

            //一层地毯
            if (MasterHouseUIController.mGriditemDic[id].gradeType == GradeType.one)
            {
                // A rug can be placed only on an AU whose aNum and bNum are both below 19. The
                // preview z is 1 - (19 - aNum*0.9 + (19 - bNum))/100; aNum 5, bNum 3 gives 1 - (19
                // - 4.5 + 16)/100 = 0.695. TargetAU changes even when the spot is refused. A hit
                // on something that is not an AU leaves the preview where it was.
                CanCreate = false;
                if (col != null)
                {
                    if (col.tag == Tag.au)
                    {
                        var au = col.GetComponent<AU>();
                        TargetAU = au;

                        if(au.aNum < 19 && au.bNum < 19)
                        {
                            CanCreate = true;
                            MasterHouseController.insrance.RugDragShow.position = new Vector3(TargetAU.transform.position.x, TargetAU.transform.position.y, 1 - (19 - TargetAU.aNum * 0.9f + (19 - TargetAU.bNum)) / 100); 
                        }
                        else
                        {
                            MasterHouseController.insrance.RugDragShow.position = Vector3.left * 1000;
                        }
                    }
                }
                else
                {
                    MasterHouseController.insrance.RugDragShow.position = Vector3.left * 1000;
                }

                return;
            }
            //三层物品
            else if (MasterHouseUIController.mGriditemDic[id].gradeType == GradeType.three)
            {
                // Placeable only on a tCol whose ThreeParentCol has no item. The preview then sits
                // at that column's xy, 0.01 lower in z. Any other hit or a miss parks the preview
                // at x -1000.
                CanCreate = false;
                if (col != null)
                {
                    if (col.tag == Tag.tCol)
                    {
                        if (!col.GetComponent<ThreeParentCol>().HaveItem)
                        {
                            CanCreate = true;
                            MasterHouseController.insrance.TLGDragShow.position = new Vector3(col.transform.position.x, col.transform.position.y, col.transform.position.z - 0.01f);
                        }
                        else
                        {
                            MasterHouseController.insrance.TLGDragShow.position = Vector3.left * 1000;
                        }
                    }
                    else
                    {
                        MasterHouseController.insrance.TLGDragShow.position = Vector3.left * 1000;
                    }
                }
                else
                {
                    MasterHouseController.insrance.TLGDragShow.position = Vector3.left * 1000;
                }

                return;
            }

            //非三层物品
            //创建声明
            if (id >= 9000)
            {
                // onceChange true means the stored sprite is showing; false means the card's
                // sprite is being previewed. Ids below 9010 preview on Floor while hovering an AU.
                // Other ids preview on Wall while hovering a collider named W. Leaving the target
                // restores the sprite of the stored FloorId or WallId. Each swap flips the flag,
                // so Resources.Load runs only on transitions.
                if (col != null)
                {
                    if (id < 9010)
                    {
                        if (col.tag == Tag.au)
                        {
                            if (onceChange)
                            {
                                Floor.instacne.SR.sprite = Resources.Load<Sprite>("Pictures/MasterHousePic/WallFloor/Floor/" + MasterHouseUIController.mGriditemDic[id].prePath);
                                onceChange = false;
                            }

                        }
                        else
                        {
                            if (!onceChange)
                            {
                                Floor.instacne.SR.sprite = Resources.Load<Sprite>("Pictures/MasterHousePic/WallFloor/Floor/" + MasterHouseUIController.mGriditemDic[Floor.instacne.FloorId].prePath);
                                onceChange = true;
                            }
                        }     
                    }
                    else
                    {
                        if (col.name == "W")
                        {
                            if (onceChange)
                            {
                                Wall.instacne.SR.sprite = Resources.Load<Sprite>("Pictures/MasterHousePic/WallFloor/Wall/" + MasterHouseUIController.mGriditemDic[id].prePath);
                                onceChange = false;
                            }
                        }
                        else
                        {
                            if (!onceChange)
                            {
                                Wall.instacne.SR.sprite = Resources.Load<Sprite>("Pictures/MasterHousePic/WallFloor/Wall/" + MasterHouseUIController.mGriditemDic[Wall.instacne.WallId].prePath);
                                onceChange = true;
                            }
                        }
                    }

                }
                else
                {
                    // With nothing under the finger, both floor and wall are restored, whichever
                    // one was being previewed.
                    if (!onceChange)
                    {
                        Floor.instacne.SR.sprite = Resources.Load<Sprite>("Pictures/MasterHousePic/WallFloor/Floor/" + MasterHouseUIController.mGriditemDic[Floor.instacne.FloorId].prePath);
                        Wall.instacne.SR.sprite = Resources.Load<Sprite>("Pictures/MasterHousePic/WallFloor/Wall/" + MasterHouseUIController.mGriditemDic[Wall.instacne.WallId].prePath);
                        onceChange = true;
                    }
                }
                return;
            }

            //检测判定
            if(col != null)
            {
                // The preview snaps to the hovered AU with z = -(19 - aNum*0.9 + (19 - bNum))/10;
                // aNum 5, bNum 3 gives -3.05. An occupied origin AU refuses placement at once.
                // Otherwise TargetAU is updated, and the footprint is rebuilt only when the flag
                // says it changed.
                if (col.tag == Tag.au)
                {
                    AU nowAu = col.GetComponent<AU>();
                    MasterHouseController.insrance.tempGO.transform.position = new Vector3(nowAu.transform.position.x, nowAu.transform.position.y, -(19 - nowAu.aNum * 0.9f + (19 - nowAu.bNum)) / 10);
                    if (nowAu.HaveItem)
                    {
                        CannotCreate();
                        return;
                    }
                    TargetAU = nowAu;
                    if (targetAUIschange)
                    {
                        targetAUIschange = false;
                        // Each case builds the footprint from allAus starting at TargetAU and
                        // checks that its last index stays at most 19. With useCardRight the long
                        // side runs along bNum; otherwise it runs along aNum. Cases 22 and 44 are
                        // square and ignore direction. Only the origin's HaveItem is tested here;
                        // occupied cells elsewhere in the footprint are caught in OnEndDrag.
                        switch (num)
                        {
                            case 11:
                                {
                                    // A one-cell footprint has no bound to check, so a free AU is
                                    // always accepted.
                                    TargetAUs = new List<AU>() { TargetAU };
                                    CanCreate = true; break;
                                }
                            case 12:
                                {
                                    if (MasterHouseController.useCardRight)
                                    {
                                        // bNum below 19 keeps bNum + 1 within 19; at bNum 19
                                        // placement is refused and the footprint is not rebuilt.
                                        if (TargetAU.bNum < 19)
                                        {
                                            TargetAUs = new List<AU>() { TargetAU, AllUnitsScript.instance.allAus[TargetAU.aNum][TargetAU.bNum + 1] };
                                            CanCreate = true;
                                        }
                                        else
                                        {
                                            CannotCreate();
                                        }
                                    }
                                    else
                                    {
                                        if (TargetAU.aNum < 19)
                                        {
                                            TargetAUs = new List<AU>() { TargetAU, AllUnitsScript.instance.allAus[TargetAU.aNum + 1][TargetAU.bNum] };
                                            CanCreate = true;
                                        }
                                        else
                                        {
                                            CannotCreate();
                                        }
                                    }
                                    break;
                                }
                            case 13:
                                {
                                    if (MasterHouseController.useCardRight)
                                    {
                                        // For three cells the origin must be at most 17, so that
                                        // bNum + 2 stays within 19.
                                        if (TargetAU.bNum < 18)
                                        {
                                            TargetAUs = new List<AU>() { TargetAU, AllUnitsScript.instance.allAus[TargetAU.aNum][TargetAU.bNum + 1], AllUnitsScript.instance.allAus[TargetAU.aNum][TargetAU.bNum + 2] };
                                            CanCreate = true;
                                        }
                                        else
                                        {
                                            CannotCreate();
                                        }
                                    }
                                    else
                                    {
                                        if (TargetAU.aNum < 18)
                                        {
                                            TargetAUs = new List<AU>() { TargetAU, AllUnitsScript.instance.allAus[TargetAU.aNum + 1][TargetAU.bNum], AllUnitsScript.instance.allAus[TargetAU.aNum + 2][TargetAU.bNum] };
                                            CanCreate = true;
                                        }
                                        else
                                        {
                                            CannotCreate();
                                        }
                                    }
                                    break;
                                }
                            case 14:
                                {
                                    if (MasterHouseController.useCardRight)
                                    {
                                        // bNum 16 is the last origin that fits four cells,
                                        // covering 16 to 19.
                                        if (TargetAU.bNum < 17)
                                        {
                                            TargetAUs = new List<AU>() { TargetAU, AllUnitsScript.instance.allAus[TargetAU.aNum][TargetAU.bNum + 1], AllUnitsScript.instance.allAus[TargetAU.aNum][TargetAU.bNum + 2], AllUnitsScript.instance.allAus[TargetAU.aNum][TargetAU.bNum + 3] };
                                            CanCreate = true;
                                        }
                                        else
                                        {
                                            CannotCreate();
                                        }
                                    }
                                    else
                                    {
                                        if (TargetAU.aNum < 17)
                                        {
                                            TargetAUs = new List<AU>() { TargetAU, AllUnitsScript.instance.allAus[TargetAU.aNum + 1][TargetAU.bNum], AllUnitsScript.instance.allAus[TargetAU.aNum + 2][TargetAU.bNum], AllUnitsScript.instance.allAus[TargetAU.aNum + 3][TargetAU.bNum] };
                                            CanCreate = true;
                                        }
                                        else
                                        {
                                            CannotCreate();
                                        }
                                    }
                                    break;
                                }
                            case 22:
                                {
                                    if (TargetAU.aNum < 19 && TargetAU.bNum < 19)
                                    {
                                        // Row aNum comes first, then row aNum + 1; both indices
                                        // must be below 19.
                                        TargetAUs = new List<AU>() { TargetAU, AllUnitsScript.instance.allAus[TargetAU.aNum][TargetAU.bNum + 1], AllUnitsScript.instance.allAus[TargetAU.aNum + 1][TargetAU.bNum], AllUnitsScript.instance.allAus[TargetAU.aNum + 1][TargetAU.bNum + 1] };
                                        CanCreate = true;
                                    }
                                    else
                                    {
                                        CannotCreate();
                                    }
                                    break;
                                }
                            case 23:
                                {
                                    if (MasterHouseController.useCardRight)
                                    {
                                        // Facing right: two rows (aNum, aNum + 1) by three columns
                                        // (bNum to bNum + 2), six AUs in all.
                                        if (TargetAU.aNum < 19 && TargetAU.bNum < 18)
                                        {
                                            TargetAUs = new List<AU>() { TargetAU, AllUnitsScript.instance.allAus[TargetAU.aNum][TargetAU.bNum + 1], AllUnitsScript.instance.allAus[TargetAU.aNum][TargetAU.bNum + 2],
                                    AllUnitsScript.instance.allAus[TargetAU.aNum + 1][TargetAU.bNum], AllUnitsScript.instance.allAus[TargetAU.aNum + 1][TargetAU.bNum + 1], AllUnitsScript.instance.allAus[TargetAU.aNum + 1][TargetAU.bNum + 2]};
                                            CanCreate = true;
                                        }
                                        else
                                        {
                                            CannotCreate();
                                        }
                                    }
                                    else
                                    {
                                        // Facing left the shape turns: three rows (aNum to aNum +
                                        // 2) by two columns (bNum, bNum + 1).
                                        if (TargetAU.aNum < 18 && TargetAU.bNum < 19)
                                        {
                                            TargetAUs = new List<AU>() { TargetAU, AllUnitsScript.instance.allAus[TargetAU.aNum + 1][TargetAU.bNum], AllUnitsScript.instance.allAus[TargetAU.aNum + 2][TargetAU.bNum],
                                    AllUnitsScript.instance.allAus[TargetAU.aNum][TargetAU.bNum + 1], AllUnitsScript.instance.allAus[TargetAU.aNum + 1][TargetAU.bNum + 1], AllUnitsScript.instance.allAus[TargetAU.aNum + 2][TargetAU.bNum + 1]};
                                            CanCreate = true;
                                        }
                                        else
                                        {
                                            CannotCreate();
                                        }
                                    }
                                    break;
                                }
                            case 44:
                                {
                                    // Sixteen AUs, four rows by four columns from TargetAU; both
                                    // indices must be at most 16.
                                    if (TargetAU.aNum < 17 && TargetAU.bNum < 17)
                                    {
                                        TargetAUs = new List<AU>() { TargetAU, AllUnitsScript.instance.allAus[TargetAU.aNum][TargetAU.bNum + 1], AllUnitsScript.instance.allAus[TargetAU.aNum][TargetAU.bNum + 2], AllUnitsScript.instance.allAus[TargetAU.aNum][TargetAU.bNum + 3],
                                AllUnitsScript.instance.allAus[TargetAU.aNum + 1][TargetAU.bNum], AllUnitsScript.instance.allAus[TargetAU.aNum + 1][TargetAU.bNum + 1], AllUnitsScript.instance.allAus[TargetAU.aNum + 1][TargetAU.bNum + 2], AllUnitsScript.instance.allAus[TargetAU.aNum + 1][TargetAU.bNum + 3],
                                AllUnitsScript.instance.allAus[TargetAU.aNum + 2][TargetAU.bNum], AllUnitsScript.instance.allAus[TargetAU.aNum + 2][TargetAU.bNum + 1], AllUnitsScript.instance.allAus[TargetAU.aNum + 2][TargetAU.bNum + 2], AllUnitsScript.instance.allAus[TargetAU.aNum + 2][TargetAU.bNum + 3],
                                AllUnitsScript.instance.allAus[TargetAU.aNum + 3][TargetAU.bNum], AllUnitsScript.instance.allAus[TargetAU.aNum + 3][TargetAU.bNum + 1], AllUnitsScript.instance.allAus[TargetAU.aNum + 3][TargetAU.bNum + 2], AllUnitsScript.instance.allAus[TargetAU.aNum + 3][TargetAU.bNum + 3]};
                                        CanCreate = true;
                                    }
                                    else
                                    {
                                        CannotCreate();
                                    }
                                    break;
                                }
                        }
                    }
                       
                    return;
                }
                else
                {
                    // On a hit that is not an AU, the preview follows the finger at z -10 and
                    // placement is refused.
                    MasterHouseController.insrance.tempGO.transform.position = MasterHouseController.HouseWithFingerTop();
                    MasterHouseController.insrance.tempGO.transform.position = new Vector3(MasterHouseController.insrance.tempGO.transform.position.x, MasterHouseController.insrance.tempGO.transform.position.y, -10);
                    CannotCreate();
                    return;
                }
            }
            else
            {
                // With no hit at all, placement is refused and tempGO stays where it last was.
                CannotCreate();
                return;
            }
           
        }
        
        //手甄区方法
        else
        {
            // Horizontal mode moves the card's grandparent by 0.1 times this frame's Mouse X axis,
            // so the card and everything under that object move together.
            transform.parent.parent.position += Vector3.right * Input.GetAxis("Mouse X") * 0.1f;
        }

    }
    

    //结束拖拽
    public void OnEndDrag(PointerEventData eventData)
    {
        // Cleared before any branch can return, so clicks on cards work again after every drag.
        isOnDragCard = false;
     
        //闲置拖拽
        if (isUseCard)
        {

            // Undoes the half alpha set in OnDrag's setup.
            MyImage.color = Color.white;
            // Only grade two items own a tempGO preview; for other cards it is still null from
            // OnBeginDrag.
            if (id < 9000)
            {
                //销毁显示物品
                if (MasterHouseUIController.mGriditemDic[id].gradeType == GradeType.two && MasterHouseController.insrance.tempGO != null)
                {
                    Destroy(MasterHouseController.insrance.tempGO);
                }
            }
            // Restores the colliders disabled in OnDrag's setup: twoCol and oneCol for grade one,
            // oneCol for grade two.
            if (MasterHouseUIController.mGriditemDic[id].gradeType == GradeType.one)
            {
                foreach (var x in MasterHouseController.insrance.twoCol)
                {
                    x.enabled = true;
                }
                foreach (var x in MasterHouseController.insrance.oneCol)
                {
                    x.enabled = true;
                }


            }
            else if (MasterHouseUIController.mGriditemDic[id].gradeType == GradeType.two)
            {
                foreach (var x in MasterHouseController.insrance.oneCol)
                {
                    x.enabled = true;
                }
            }
            else
            {
                // Every grade other than one and two returns from this branch, so the floor, wall
                // and rug code below never runs for such cards. The card goes back to its slot
                // before the hit test.
                MaterHCameraMS.instance.HideLeftObj();
                transform.rotation = new Quaternion(0, 0, 0, 0);
                itemNumText.transform.right = Vector3.right;
                auHaveItem = false;
                transform.SetParent(noDragTimeParent);
                transform.localPosition = Vector3.zero;
                if(CanCreate)
                {
                    // The hit test is repeated at release. CanCreate comes from the last OnDrag
                    // frame, which found a free tCol, and the ThreeParentCol on the hit's
                    // transform becomes the new item's parent.
                    fingerTop = MasterHouseController.HouseWithFingerTop();
                    var t = Physics2D.Raycast(fingerTop, Vector3.forward).transform.GetComponent<ThreeParentCol>();
                    CreateThreeLayerG(t);
                }
                // Turns every ThreeParentCol off again, makes its SR fully transparent, and puts
                // each occupied column's ChildTLG back at local zero, undoing the 0.01 shift from
                // setup.
                foreach(ThreeParentCol x in MasterHouseController.insrance.threeParentCol)
                {
                    x.PolyCol.enabled = false;
                    x.SR.color = new Color(1, 1, 1, 0);
                    if(x.HaveItem)
                    {
                        x.ChildTLG.transform.localPosition = Vector3.zero;
                    }
                }
                MasterHouseController.insrance.TLGDragShow.position = Vector3.left * 1000;
                
                return;
            }

            // Shared restore for grades one and two: hide the left object, undo the flip, and
            // return the card to its slot at local zero.
            MaterHCameraMS.instance.HideLeftObj();
            transform.rotation = new Quaternion(0, 0, 0, 0);
            itemNumText.transform.right = Vector3.right;
            auHaveItem = false;
            transform.SetParent(noDragTimeParent);
            transform.localPosition = Vector3.zero;
            // Floor and wall cards commit here. A valid target at release stores id as FloorId or
            // WallId and keeps the sprite already previewed in OnDrag. Anything else redraws the
            // sprite of the stored id.
            if (id >= 9000)
            {
                //创建声明
                fingerTop = MasterHouseController.HouseWithFingerTop();
                var ray = Physics2D.Raycast(fingerTop, Vector3.forward);
                Collider2D col = ray.collider;
                //改变墙壁或者地板
                if (col != null)
                {
                    if (id < 9010)
                    {
                        if (col.tag == Tag.au)
                        {

                            Floor.instacne.FloorId = id;

                        }
                        else
                        {
                            Floor.instacne.SR.sprite = Resources.Load<Sprite>("Pictures/MasterHousePic/WallFloor/Floor/" + MasterHouseUIController.mGriditemDic[Floor.instacne.FloorId].prePath);
                        }
                    }
                    else
                    {
                        if (col.name == "W")
                        {
                            Wall.instacne.WallId = id;
                        }
                        else
                        {
                            Wall.instacne.SR.sprite = Resources.Load<Sprite>("Pictures/MasterHousePic/WallFloor/Wall/" + MasterHouseUIController.mGriditemDic[Wall.instacne.WallId].prePath);
                        }
                    }

                }
                else
                {
                    Floor.instacne.SR.sprite = Resources.Load<Sprite>("Pictures/MasterHousePic/WallFloor/Floor/" + MasterHouseUIController.mGriditemDic[Floor.instacne.FloorId].prePath);
                    Wall.instacne.SR.sprite = Resources.Load<Sprite>("Pictures/MasterHousePic/WallFloor/Wall/" + MasterHouseUIController.mGriditemDic[Wall.instacne.WallId].prePath);
                }




                return;
            }
            // A rug is built only if the last drag frame allowed it; the preview is parked either
            // way.
            if (MasterHouseUIController.mGriditemDic[id].gradeType == GradeType.one)
            {
                if(CanCreate)
                {
                    CreateRug();
                }
                MasterHouseController.insrance.RugDragShow.position = Vector3.left * 1000;
                
                return;
            }

            // Before anything is built, every AU in the footprint is checked. One occupied AU
            // cancels with a hint and builds nothing. The loop resets each AU's z to 0 whatever
            // the outcome.
            if (TargetAUs != null)
            {
                foreach (var x in TargetAUs)
                {
                    x.transform.localPosition = new Vector3(x.transform.localPosition.x, x.transform.localPosition.y, 0);
                    if(x.HaveItem)
                    {
                        auHaveItem = true;
                    }
                }
                if(auHaveItem)
                {
                    Debug.Log("目标区域不能放置！");
                    HintsParent.instance.ShowHintText1("位置不匹配，请重新放置!");
                    return;
                }
                // CreateTarget uses TargetAU and TargetAUs exactly as the last OnDrag frame left
                // them.
                if (CanCreate)
                    CreateTarget();
                else
                {
                    foreach (var x in TargetAUs)
                    {
                        x.transform.localPosition = new Vector3(x.transform.localPosition.x, x.transform.localPosition.y, 0);
                    }
                }
            }


        }
    }

    /// <summary>
    /// Builds a rug at TargetAU and registers it with MasterHouseController: a fresh id, an entry
    /// in rugItemDic, oneCol and rugList, a return info and TempRugItem. It then shows UseCardOk on
    /// the rug.
    /// </summary>
    private void CreateRug()
    {

        VibrationController.instance.ZRFLightImpact();

        // Coming after a grade three placement (lastClickNum 3), twoCol is re-enabled and threeCol
        // disabled before lastClickNum becomes 1.
        if (MasterHouseController.lastClickNum == 3)
        {
            foreach (var x in MasterHouseController.insrance.twoCol)
            {
                x.enabled = true;
            }
            foreach (var x in MasterHouseController.insrance.threeCol)
            {
                x.enabled = false;
            }
        }
        MasterHouseController.lastClickNum = 1;
        RugItem.canSaveDoc = true;

        MGridItemInfo gridItem = MasterHouseUIController.mGriditemDic[id];
        GameObject temGoRug = Instantiate(Resources.Load<GameObject>("Prefabs/MasterHousePre/BodyPre/DPre/" + gridItem.prePath));

        // Post-increment: the rug takes the current counter value and the counter moves on. A
        // counter of 41 gives rugId 41 and leaves 42, which is then saved.
        int rugId = MasterHouseController.insrance.onlyNumId.lastFADOIdNum++;
        RugItem thisItem = temGoRug.GetComponent<RugItem>();
        thisItem.rugId = rugId;
        thisItem.cardId = id;

        thisItem.targetAUab = new AUab(TargetAU.aNum, TargetAU.bNum);
        thisItem.isRight = MasterHouseController.useCardRight;

        // Same z formula as the drag preview, so aNum 5, bNum 3 again gives 0.695.
        thisItem.transform.position = new Vector3(TargetAU.transform.position.x, TargetAU.transform.position.y, 1 - (19 - thisItem.targetAUab.a * 0.9f + (19 - thisItem.targetAUab.b)) / 100);

        MasterHouseController.insrance.SaveOnlyNumIdDic(MasterHouseController.insrance.onlyNumId);
        // Dictionary.Add throws if rugId already exists, so the saved counter must stay ahead of
        // every stored id.
        MasterHouseController.insrance.rugItemDic.Add(rugId, new FADOItemInfo(rugId, temGoRug.transform.position, id, thisItem.targetAUab, thisItem.isRight));
        thisItem.myPos = temGoRug.transform.position;

        MasterHouseController.insrance.oneCol.Add(thisItem.polyCol);
        MasterHouseController.insrance.rugList.Add(thisItem);

        // Reports the card id with -1 to SaveItem.
        MasterHouseUIController.instance.SaveItem(id, -1);

        // The return info is taken before the left-facing flip, so it stores the unflipped right
        // axis.
        MasterHouseController.rugReturnInfos.Add(new RugReturnInfo(temGoRug.transform.position, temGoRug.transform.right));

        // Left-facing rugs turn 180 degrees about the vertical axis.
        if(!thisItem.isRight)
        {
            thisItem.transform.Rotate(Vector3.down * 180);
        }

        MasterHouseController.insrance.TempRugItem = thisItem;
        // SetParent keeps world position by default, so the position saved above still matches.
        temGoRug.transform.SetParent(MasterHouseController.insrance.FADOParent);

        MasterHouseController.insrance.UseCardOk.gameObject.SetActive(true);
        MasterHouseController.insrance.UseCardOk.transform.position = thisItem.transform.position;
    }
    /// <summary>
    /// Builds the grade two item for the footprint chosen in OnDrag. The four MGridType cases
    /// differ only in prefab folder, plus the F type's column for items placed on top. Each case
    /// sets ids, target, facing and position, records a FADOItemInfo, registers with twoCol and
    /// fadoList, and shows UseCardOk. Afterwards every AU in TargetAUs gets HaveItem set to true.
    /// </summary>
    private void CreateTarget()
    {
        VibrationController.instance.ZRFLightImpact();

        // Same collider switch as CreateRug when following a grade three placement, but
        // lastClickNum becomes 2.
        if (MasterHouseController.lastClickNum == 3)
        {
            foreach (var x in MasterHouseController.insrance.twoCol)
            {
                x.enabled = true;
            }
            foreach (var x in MasterHouseController.insrance.threeCol)
            {
                x.enabled = false;
            }
        }
        MasterHouseController.lastClickNum = 2;

        FADOItem.canSaveDoc = true;

        MGridItemInfo gridItem = MasterHouseUIController.mGriditemDic[id];
        switch (gridItem.mGridType)
        {
            case MGridType.FType:
                {
                    var temGoF = Instantiate(Resources.Load<GameObject>("Prefabs/MasterHousePre/BodyPre/FPre/" + gridItem.prePath));
                    MasterHouseController.insrance.onlyNumId.lastFADOIdNum++;
                    // Incrementing and then subtracting one gives the value from before the
                    // increment, the same as the rug's post-increment. A counter of 41 yields id
                    // 41 and leaves 42.
                    int temFId = MasterHouseController.insrance.onlyNumId.lastFADOIdNum - 1;
                    FADOItem thisItem = temGoF.GetComponent<FADOItem>();
                    thisItem.fadoId = temFId;
                    thisItem.cardId = this.id;
                    thisItem.TargetAUab = new AUab(TargetAU.aNum, TargetAU.bNum);
                    thisItem.IsRight = MasterHouseController.useCardRight;
                    thisItem.TargetAU = AllUnitsScript.instance.allAus[thisItem.TargetAUab.a][thisItem.TargetAUab.b];

                    // Depth uses /10 and no offset, unlike the rug's formula: aNum 5, bNum 3 gives
                    // -3.05.
                    thisItem.transform.position = new Vector3(TargetAU.transform.position.x, TargetAU.transform.position.y, -(19 - thisItem.TargetAUab.a * 0.9f + (19 - thisItem.TargetAUab.b)) / 10);
                    MasterHouseController.insrance.SaveOnlyNumIdDic(MasterHouseController.insrance.onlyNumId);
                    MasterHouseController.insrance.fadoItemDic.Add(temFId, new FADOItemInfo(temFId, temGoF.transform.position, id, thisItem.TargetAUab, thisItem.IsRight));
                    thisItem.myPos = temGoF.transform.position;

                    // Left-facing items turn 180 degrees about the vertical axis, and each
                    // ItemChilds entry gets a local z of zero or less.
                    if (!thisItem.IsRight)
                    {
                        thisItem.transform.Rotate(Vector3.down * 180);
                        foreach (var item in thisItem.ItemChilds)
                        {
                            item.transform.localPosition = new Vector3(item.transform.localPosition.x, item.transform.localPosition.y, -Mathf.Abs(item.transform.localPosition.z));
                        }
                    }

                    // Hands this drag's footprint to the new item.
                    thisItem.TargetAUs = TargetAUs;
                    MasterHouseController.insrance.TempFADOItem = thisItem;

                    MasterHouseController.insrance.twoCol.Add(thisItem.polyCol);
                    MasterHouseController.insrance.fadoList.Add(thisItem);

                    // Only the F case registers the child named TCol in threeParentCol, which is
                    // the list grade three cards can later target. Find returns null and the
                    // GetComponent call throws if the prefab has no such child. For a left-facing
                    // item, that column's local z is forced to zero or more.
                    if (gridItem.canUpPlace)
                    {
                        var threeParentCol = thisItem.transform.Find("TCol").GetComponent<ThreeParentCol>();
                        MasterHouseController.insrance.threeParentCol.Add(threeParentCol);
                        if (!thisItem.IsRight)
                        {
                            threeParentCol.transform.localPosition = new Vector3(threeParentCol.transform.localPosition.x, threeParentCol.transform.localPosition.y, Mathf.Abs(threeParentCol.transform.localPosition.z));
                        }
                    }
                    
                    temGoF.transform.SetParent(MasterHouseController.insrance.FADOParent);

                    MasterHouseController.insrance.UseCardOk.gameObject.SetActive(true);
                    MasterHouseController.insrance.UseCardOk.transform.position = thisItem.transform.position;


                    break;
                }
            case MGridType.AType:
                {
                    // Same steps as the F case, without the TCol registration.
                    var temGoA = Instantiate(Resources.Load<GameObject>("Prefabs/MasterHousePre/BodyPre/APre/" + gridItem.prePath));

                    MasterHouseController.insrance.onlyNumId.lastFADOIdNum++;
                    int temAId = MasterHouseController.insrance.onlyNumId.lastFADOIdNum - 1;
                    FADOItem thisItem = temGoA.GetComponent<FADOItem>();
                    thisItem.fadoId = temAId;
                    thisItem.cardId = this.id;
                    thisItem.TargetAUab = new AUab(TargetAU.aNum, TargetAU.bNum);
                    thisItem.IsRight = MasterHouseController.useCardRight;
                    thisItem.TargetAU = AllUnitsScript.instance.allAus[thisItem.TargetAUab.a][thisItem.TargetAUab.b];

                    thisItem.transform.position = new Vector3(TargetAU.transform.position.x, TargetAU.transform.position.y, -(19 - thisItem.TargetAUab.a * 0.9f + (19 - thisItem.TargetAUab.b)) / 10);
                    MasterHouseController.insrance.SaveOnlyNumIdDic(MasterHouseController.insrance.onlyNumId);
                    MasterHouseController.insrance.fadoItemDic.Add(temAId, new FADOItemInfo(temAId, temGoA.transform.position, id, thisItem.TargetAUab, thisItem.IsRight));
                    thisItem.myPos = temGoA.transform.position;

                    if (!thisItem.IsRight)
                    {
                        thisItem.transform.Rotate(Vector3.down * 180);
                        foreach (var item in thisItem.ItemChilds)
                        {
                            item.transform.localPosition = new Vector3(item.transform.localPosition.x, item.transform.localPosition.y, -Mathf.Abs(item.transform.localPosition.z));
                        }
                    }

                    thisItem.TargetAUs = TargetAUs;
                    MasterHouseController.insrance.TempFADOItem = thisItem;

                    MasterHouseController.insrance.twoCol.Add(thisItem.polyCol);
                    //物品列表存储
                    MasterHouseController.insrance.fadoList.Add(thisItem);

                    temGoA.transform.SetParent(MasterHouseController.insrance.FADOParent);

                    MasterHouseController.insrance.UseCardOk.gameObject.SetActive(true);
                    MasterHouseController.insrance.UseCardOk.transform.position = thisItem.transform.position;
                    break;
                }
            case MGridType.DType:
                {
                    // Same steps as the A case, from the D prefab folder.
                    var temGoD = Instantiate(Resources.Load<GameObject>("Prefabs/MasterHousePre/BodyPre/DPre/" + gridItem.prePath));

                    MasterHouseController.insrance.onlyNumId.lastFADOIdNum++;
                    int temDId = MasterHouseController.insrance.onlyNumId.lastFADOIdNum - 1;
                    FADOItem thisItem = temGoD.GetComponent<FADOItem>();
                    thisItem.fadoId = temDId;
                    thisItem.cardId = this.id;
                    thisItem.TargetAUab = new AUab(TargetAU.aNum, TargetAU.bNum);
                    thisItem.IsRight = MasterHouseController.useCardRight;
                    thisItem.TargetAU = AllUnitsScript.instance.allAus[thisItem.TargetAUab.a][thisItem.TargetAUab.b];

                    thisItem.transform.position = new Vector3(TargetAU.transform.position.x, TargetAU.transform.position.y, -(19 - thisItem.TargetAUab.a * 0.9f + (19 - thisItem.TargetAUab.b)) / 10);
                    MasterHouseController.insrance.SaveOnlyNumIdDic(MasterHouseController.insrance.onlyNumId);
                    MasterHouseController.insrance.fadoItemDic.Add(temDId, new FADOItemInfo(temDId, temGoD.transform.position, id, thisItem.TargetAUab, thisItem.IsRight));
                    thisItem.myPos = temGoD.transform.position;
                    if (!thisItem.IsRight)
                    {
                        thisItem.transform.Rotate(Vector3.down * 180);
                        foreach (var item in thisItem.ItemChilds)
                        {
                            item.transform.localPosition = new Vector3(item.transform.localPosition.x, item.transform.localPosition.y, -Mathf.Abs(item.transform.localPosition.z));
                        }
                    }

                    thisItem.TargetAUs = TargetAUs;
                    MasterHouseController.insrance.TempFADOItem = thisItem;

                    MasterHouseController.insrance.twoCol.Add(thisItem.polyCol);
                    MasterHouseController.insrance.fadoList.Add(thisItem);
                    temGoD.transform.SetParent(MasterHouseController.insrance.FADOParent);

                    MasterHouseController.insrance.UseCardOk.gameObject.SetActive(true);
                    MasterHouseController.insrance.UseCardOk.transform.position = thisItem.transform.position;
                    break;
                }
            case MGridType.OType:
                {
                    // Same steps as the A case, from the O prefab folder.
                    var temGoO = Instantiate(Resources.Load<GameObject>("Prefabs/MasterHousePre/BodyPre/OPre/" + gridItem.prePath));
                    MasterHouseController.insrance.onlyNumId.lastFADOIdNum++;
                    int temOId = MasterHouseController.insrance.onlyNumId.lastFADOIdNum - 1;
                    FADOItem thisItem = temGoO.GetComponent<FADOItem>();
                    thisItem.fadoId = temOId;
                    thisItem.cardId = this.id;
                    thisItem.TargetAUab = new AUab(TargetAU.aNum, TargetAU.bNum);
                    thisItem.IsRight = MasterHouseController.useCardRight;
                    thisItem.TargetAU = AllUnitsScript.instance.allAus[thisItem.TargetAUab.a][thisItem.TargetAUab.b];

                    thisItem.transform.position = new Vector3(TargetAU.transform.position.x, TargetAU.transform.position.y, -(19 - thisItem.TargetAUab.a * 0.9f + (19 - thisItem.TargetAUab.b)) / 10);
                    MasterHouseController.insrance.SaveOnlyNumIdDic(MasterHouseController.insrance.onlyNumId);
                    MasterHouseController.insrance.fadoItemDic.Add(temOId, new FADOItemInfo(temOId, temGoO.transform.position, id, thisItem.TargetAUab, thisItem.IsRight));
                    thisItem.myPos = temGoO.transform.position;
                    if (!thisItem.IsRight)
                    {
                        thisItem.transform.Rotate(Vector3.down * 180);
                        foreach (var item in thisItem.ItemChilds)
                        {
                            item.transform.localPosition = new Vector3(item.transform.localPosition.x, item.transform.localPosition.y, -Mathf.Abs(item.transform.localPosition.z));
                        }
                    }

                    thisItem.TargetAUs = TargetAUs;
                    MasterHouseController.insrance.TempFADOItem = thisItem;

                    MasterHouseController.insrance.twoCol.Add(thisItem.polyCol);
                    MasterHouseController.insrance.fadoList.Add(thisItem);

                    temGoO.transform.SetParent(MasterHouseController.insrance.FADOParent);

                    MasterHouseController.insrance.UseCardOk.gameObject.SetActive(true);
                    MasterHouseController.insrance.UseCardOk.transform.position = thisItem.transform.position;
                    break;
                }
        }

        // Sets the target again on the item just stored in TempFADOItem.
        MasterHouseController.insrance.TempFADOItem.TargetAU = TargetAU;

        MasterHouseUIController.instance.SaveItem(id, -1);
        // Marks every footprint AU as occupied, which later drags test through HaveItem, and
        // resets its z to 0.
        foreach (var x in TargetAUs)
        {
            x.transform.localPosition = new Vector3(x.transform.localPosition.x, x.transform.localPosition.y, 0);
            x.HaveItem = true;
        }

        HintsParent.instance.ShowHintText1("放置成功!");
    }
    /// <summary>
    /// Builds a grade three item inside the given column. It takes the next id, parents the object
    /// to the column at local zero, records a ThreeLayerInfo, registers its collider in threeCol
    /// (disabled at once) and in threeLayerList, and sets the column's ChildTLG.
    /// </summary>
    private void CreateThreeLayerG(ThreeParentCol threeParentCol)
    {
        VibrationController.instance.ZRFLightImpact();

        // canSaveDoc stays false while the item is set up and its dictionary entry added, and
        // turns true afterwards.
        ThreeLayerG.canSaveDoc = false;
        MasterHouseController.lastClickNum = 3;

        MGridItemInfo gridItem = MasterHouseUIController.mGriditemDic[id];
        GameObject temGoTLG = Instantiate(Resources.Load<GameObject>("Prefabs/MasterHousePre/BodyPre/TPre/" + gridItem.prePath));

        // Post-increment again: the item takes the current counter value, and the advanced counter
        // is saved right away.
        int temTLGId = MasterHouseController.insrance.onlyNumId.lastFADOIdNum++;
        MasterHouseController.insrance.SaveOnlyNumIdDic(MasterHouseController.insrance.onlyNumId);

        // Parented before its components are read, so local zero places it exactly on the column.
        temGoTLG.transform.SetParent(threeParentCol.transform);
        temGoTLG.transform.localPosition = Vector3.zero;
        ThreeLayerG thisItem = temGoTLG.GetComponent<ThreeLayerG>();
        thisItem.cardId = id;
        thisItem.tlgId =  temTLGId;
        thisItem.PPFadoId = thisItem.ParentCol.ParentFADOItem.fadoId;

        // The ThreeLayerInfo stores the card id, the current facing and PPFadoId.
        MasterHouseController.insrance.tlgItemDic.Add(temTLGId, new ThreeLayerInfo(temTLGId, id, MasterHouseController.useCardRight, thisItem.PPFadoId));
        ThreeLayerG.canSaveDoc = true;

        thisItem.IsRight = MasterHouseController.useCardRight;

        thisItem.ParentCol = threeParentCol;

        // The collider goes into threeCol but starts disabled. CreateRug and CreateTarget disable
        // threeCol again when they follow a grade three placement.
        MasterHouseController.insrance.threeCol.Add(thisItem.PolyCol);
        thisItem.PolyCol.enabled = false;
        MasterHouseController.insrance.threeLayerList.Add(thisItem);

        if (!thisItem.IsRight)
        {
            thisItem.transform.Rotate(Vector3.down * 180);
        }

        // Unlike the rug, this return info is recorded after the flip, and it stores the column's
        // transform.
        MasterHouseController.tlgReturnInfo.Add(new TLGReturnInfo(threeParentCol.transform, thisItem.transform.right));
        MasterHouseUIController.instance.SaveItem(id, -1);
        MasterHouseController.insrance.TempTLGItem = thisItem;
        // Links the column to this item through ChildTLG.
        threeParentCol.ChildTLG = thisItem;


        MasterHouseController.insrance.UseCardOk.gameObject.SetActive(true);
        MasterHouseController.insrance.UseCardOk.transform.position = temGoTLG.transform.position;
        Debug.Log("创建第三层了");

    }
    /// <summary>
    /// A tap plays ScaleChangeController's ClickStyle effect with 30 and a light vibration, but
    /// only while no card is flagged as dragging.
    /// </summary>
    public void OnPointerClick(PointerEventData eventData)
    {
        if (!isOnDragCard)
        {
            ScaleChangeController.instance.ClickStyle(transform, 30f);
            VibrationController.instance.ZRFLightImpact();
        }
    }




}
