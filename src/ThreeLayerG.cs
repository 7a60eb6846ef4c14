/*
 * Lets the player hold and drag an item between ThreeParentCol slots and saves where it sits.
 * OnMouseDown arms a press. OnMouseDrag waits for hold-time thresholds, then lifts the item off
 * its own collider, tints every slot by occupancy and moves the item with the finger, snapping it
 * over any slot via CheckOnTime. OnMouseUp raycasts once more and either reparents the item to a
 * free slot or returns it to its current parent's origin. Setting IsRight or PPFadoId while
 * canSaveDoc is true rewrites the whole tlgItemDic to disk as JSON.
 */
using UnityEngine;
public class ThreeLayerG : MonoBehaviour
{
    private SpriteRenderer _SR;
    public SpriteRenderer SR { get {
            if (_SR == null)
                _SR = GetComponent<SpriteRenderer>();
            return _SR;
        }
    }
    private PolygonCollider2D _PolyCol;
    public PolygonCollider2D PolyCol { get {
            if (_PolyCol == null)
                _PolyCol = GetComponent<PolygonCollider2D>();
            return _PolyCol;
        }
    }

    private ThreeParentCol _ParentCol;//所对应的父物体
    /// <summary>
    /// When no slot has been assigned yet, the getter falls back to the nearest ThreeParentCol up
    /// the hierarchy.
    /// </summary>
    public ThreeParentCol ParentCol { get {
            if (_ParentCol == null)
                _ParentCol= GetComponentInParent<ThreeParentCol>();
            return _ParentCol; }
       // Moves the occupancy flag with the item. The old slot, if any, is marked empty, which also
       // drops its cached ChildTLG. The new slot is marked occupied.
       set {
            if (_ParentCol == null)
            {
                value.HaveItem = true;
            }
            else
            {
                _ParentCol.HaveItem = false;
                value.HaveItem = true;
            }
            _ParentCol = value; } }

    private bool _IsRight;
    public bool IsRight
    {
        get 
        {
            return _IsRight;
        }
        set 
        {
            _IsRight = value;
            // Saving is gated by the static canSaveDoc, so an assignment made while it is false
            // changes only the in-memory value.
            if (canSaveDoc)
            {
                ThreeLayerInfo tml = MasterHouseController.insrance.tlgItemDic[tlgId];
                // Both fields are written together so the stored record always holds the current
                // pair, whichever property changed.
                tml.isRight = value;
                tml.ppFadoId = PPFadoId;
                // Each change serializes the entire dictionary and overwrites the file, not just
                // this entry.
                string postJson1 = JsonUtility.ToJson(new Serialization<int, ThreeLayerInfo>(MasterHouseController.insrance.tlgItemDic));
                System.IO.File.WriteAllText(DontDisScript.path + "/TLGItemDic" + DontDisScript.dicType, postJson1);
            }
        }
    }

    private int _PPFadoId;
    public int PPFadoId {
        get 
        {
            return _PPFadoId;
        }
        set
        {
            _PPFadoId = value;
            if (canSaveDoc)
            {
                ThreeLayerInfo tml = MasterHouseController.insrance.tlgItemDic[tlgId];
                tml.ppFadoId = value;
                tml.isRight = IsRight;
                string postJson1 = JsonUtility.ToJson(new Serialization<int, ThreeLayerInfo>(MasterHouseController.insrance.tlgItemDic));
                System.IO.File.WriteAllText(DontDisScript.path + "/TLGItemDic" + DontDisScript.dicType, postJson1);
            }
        }
    }

    /// <summary>
    /// Static, so one switch controls saving for every item.
    /// </summary>
    public static bool canSaveDoc;
    public int tlgId;//商品Id 用来存档
    public int cardId;//商品Id 用来获得模板对象

    private Vector3 initMousePos;//摆放区域1.存储鼠标点击的位置
    /// <summary>
    /// Static and shared by all items: a press on one item sets or clears it for all of them.
    /// </summary>
    public static bool canMove;
    /// <summary>
    /// Seconds held since the press, compared against the 0.5, 0.7 and 1 second thresholds in
    /// OnMouseDrag.
    /// </summary>
    private float dragTime;

    private void OnMouseDown()
    {        
        // A press that lands on UI or another object never becomes a drag.
        if (GameController.ClickOverIsUIOrObj())
        {
            canMove = false;
            return;
        }
        dragTime = 0;
        canMove = true;

        initMousePos = MasterHouseController.HouseScreenPos();
        if (MasterHouseController.isOnEdit)
        {
            // Starting at 0.4 shortens the waits in edit mode. The 0.5 pickup comes after about
            // 0.1 s of holding and the 0.7 follow after about 0.3 s, instead of 0.5 s and 0.7 s.
            dragTime = 0.4f;
        }
        // Lets the slot-highlight pass below run only once per press.
        goOnce = true;
    }
    public int initSortingOrder;
    public int num;

    private void OnMouseDrag()
    {
        // Time accumulates even after canMove was cleared, but nothing else happens then.
        dragTime += Time.deltaTime;

        if (canMove)
        {
            if (dragTime > 0.5f)
            {              
                // The enabled collider doubles as a once-per-drag flag. Disabling it also keeps
                // the finger raycasts from hitting this item instead of the slot beneath.
                if (PolyCol.enabled)
                {
                    PolyCol.enabled = false;
                    FADOItem.fadoOnMove = true;
                    MaterHCameraMS.dragOnLand = true;
                    MasterHouseController.insrance.TempTLGItem = this;
                    MasterHouseController.lastClickNum = 3;
                    MasterHouseController.insrance.NowClick = transform;
                }
                // After one second held, the item releases its slot. Every slot then turns red if
                // occupied or green if free, and occupied slots' items are nudged 0.01 toward the
                // camera. The item's own slot shows green because it was just emptied.
                if (dragTime > 1 && goOnce)
                {
                    ParentCol.HaveItem = false;
                    goOnce = false;
                    foreach (var item in MasterHouseController.insrance.threeParentCol)
                    {
                        item.PolyCol.enabled = true;
                        if (item.HaveItem)
                        {
                            item.SR.color = Color.red;
                            item.ChildTLG.transform.position += Vector3.back * 0.01f;
                        }
                        else
                        {
                            item.SR.color = Color.green;
                        }
                    }
                }
                // In edit mode the item starts following the finger only after 0.7; otherwise it
                // follows as soon as it is picked up.
                if (MasterHouseController.isOnEdit)
                {
                    if (dragTime > 0.7f)
                    {
                        transform.position = MasterHouseController.HouseWithFingerTop();
                        CheckOnTime();
                        transform.position += Vector3.back * 2f;
                        // After snapping, z is pinned to -10, so the final depth is the same
                        // whether or not a slot was hit.
                        transform.position=new Vector3(transform.position.x,transform.position.y,-10);
                    }
                }
                else
                {
                    transform.position = MasterHouseController.HouseWithFingerTop();
                    CheckOnTime();
                    transform.position += Vector3.back * 2f;
                    transform.position = new Vector3(transform.position.x, transform.position.y, -10);
                }

            }
            else
            {
                // Before the pickup threshold, any mouse movement cancels the drag for the rest of
                // this press, so only a still hold picks the item up.
                if (Mathf.Abs(Input.GetAxis("Mouse X")) + Mathf.Abs(Input.GetAxis("Mouse Y")) > 0)
                {
                    canMove = false;
                }
            }
        }
    }
    /// <summary>
    /// False once the highlight pass has run; OnMouseUp uses this to know the slots need resetting.
    /// </summary>
    private bool goOnce;
    private void OnMouseUp()
    {
        // Only a press that survived the movement check and reached 0.5 s counts as a drop.
        if (canMove&&dragTime >= 0.5f)//把拖动的物体取消父子物体的关系并摆放在点击结束的位置
        {
            RaycastHit2D hit = Physics2D.Raycast(MasterHouseController.HouseWithFingerTop(), Vector3.forward);
            if (hit.collider != null)
            {
                if (hit.collider.tag == Tag.tCol)
                {
                    ThreeParentCol cuttwoParentCol = hit.collider.GetComponent<ThreeParentCol>();
                    // Only a free slot takes the item. An occupied slot, a non-slot hit or no hit
                    // all leave the parent unchanged and set localPosition to zero, returning the
                    // item to its current parent's origin.
                    if (!cuttwoParentCol.HaveItem)
                    {
                        // ParentCol is set first so occupancy moves before PPFadoId saves the
                        // record with the fadoId of the FADOItem above the new slot.
                        ParentCol = cuttwoParentCol;

                        PPFadoId = (cuttwoParentCol).ParentFADOItem.fadoId;
                        transform.SetParent(cuttwoParentCol.transform);
                        transform.localPosition = Vector3.zero;
                        // Records the new parent together with the item's right vector.
                        MasterHouseController.tlgReturnInfo.Add(new TLGReturnInfo(transform.parent,transform.right ));
                    }
                    else
                    {
                        transform.localPosition = Vector3.zero;
                    }
                }
                else
                {
                    transform.localPosition = Vector3.zero;
                }
            }
            else
            {
                transform.localPosition = Vector3.zero;
            }
            if (!goOnce)
                ParentCol.HaveItem = true;
            if (!goOnce)
            { 
                    // Undoes the highlight: slot colliders are disabled, slots become fully
                    // transparent, and occupied slots' items drop back to local zero, removing the
                    // 0.01 nudge. ChildTLG searches the children again for a slot whose cache was
                    // cleared.
                    foreach (ThreeParentCol item in MasterHouseController.insrance.threeParentCol)
                {

                        item.PolyCol.enabled = false;
                        item.SR.color =new Color(1,1,1,0);

                    if (item.HaveItem)
                    {
                        item.ChildTLG.transform.localPosition = Vector3.zero;
                    }
                }
            }
            
            // The first completed drop reveals the four-button panel and the recover button; later
            // drops only trigger a light vibration.
            if (!HouseOperatePanelS.insrance.FourButtonObj.activeSelf)
            {
                HouseOperatePanelS.insrance.FourButtonObj.SetActive(true);
                HouseOperatePanelS.insrance.AllRecoButton.gameObject.SetActive(true);
            }
            else
            {
                VibrationController.instance.ZRFLightImpact();
            }
            // Restores the item's collider so it can be pressed again.
            PolyCol.enabled = true;
            FADOItem.fadoOnMove = false;
        }
        else
        {
            // A tap or cancelled drag leaves the item in place but still marks it as TempTLGItem.
            canMove = false;
            FADOItem.fadoOnMove = false;
            MasterHouseController.insrance.TempTLGItem = this;
        }
    }
    /// <summary>
    /// If a slot is under the finger, the item jumps to that slot's position, 0.1 toward the
    /// camera. Otherwise it keeps the finger position the caller just set.
    /// </summary>
    private void CheckOnTime()
    {
        RaycastHit2D hit = Physics2D.Raycast(MasterHouseController.HouseWithFingerTop(), Vector3.forward);
        if (hit.collider != null)
        {
            if (hit.collider.tag == Tag.tCol)
            {
                transform.position = hit.transform.position + Vector3.back * 0.1f;
            }
        }
    }
}
