/*
 * Lets the player press, hold and drag a rug onto a grid of AU cells. After half a second of
 * holding without moving, OnMouseDrag hides the rug and disables the shared oneCol and twoCol
 * colliders. RugDragShow then marks the cell that CheckOnTime finds under the finger. OnMouseUp
 * either snaps the rug onto that cell and saves it through myPos, or sends it back to where it
 * started. Static flags such as canMove and FADOItem.fadoOnMove tell other objects that a drag is
 * running.
 */
using UnityEngine;
using UnityEngine.UI;

public class RugItem : MonoBehaviour {

    private PolygonCollider2D _polyCol;
    public PolygonCollider2D polyCol
    {
        get {
            if (_polyCol == null)
            {
                _polyCol = GetComponent<PolygonCollider2D>();

            }

            return _polyCol;
        }
    }


    private SpriteRenderer _sR;
    public SpriteRenderer sR
    {
        get {
            if (_sR==null) {
                _sR = GetComponent<SpriteRenderer>();
            }

            return _sR;
        }
    }


    /// <summary>
    /// While false, setting myPos only stores the value; while true, each set also rewrites the
    /// saved rug file.
    /// </summary>
    public static bool canSaveDoc;

    public int rugId;

    private Vector3 _myPos;
    public Vector3 myPos
    {
        get { return _myPos; }
        // targetAUab and isRight must already hold their new values, because they are copied into
        // the dictionary entry along with pos. The whole rugItemDic is serialized through the
        // Serialization wrapper and overwrites the file on every set.
        set {
            _myPos = value;

            if (canSaveDoc) {
                FADOItemInfo fADOItemInfo = MasterHouseController.insrance.rugItemDic[rugId];
               
                fADOItemInfo.pos = value;
                fADOItemInfo.aUab = targetAUab;
                fADOItemInfo.isRight = isRight;

                string json = JsonUtility.ToJson(new Serialization<int, FADOItemInfo>(MasterHouseController.insrance.rugItemDic));

                System.IO.File.WriteAllText(DontDisScript.path + "/RugItemDic" + DontDisScript.dicType, json);

            }


            }
    }


    public int cardId;

    public AUab targetAUab;
    public bool isRight;

    Vector3 initPos;//触摸物体初始位置

    Vector3 initMousePos;//手指初始点

    public static bool canMove;

    float dragTime;

    public int initSortingOrder;

    public bool canPlace;

    int num;

    private AU _TargetAU;
    public AU TargetAU
    {
        get { return _TargetAU; }
        // The preview moves only when the cell changes, and its z comes from the cell's indices.
        // aNum 0 and bNum 0 give 1 - 38/100 = 0.62; aNum 18 and bNum 18 give 1 - 3.8/100 = 0.962.
        set {
            if (_TargetAU!=value)
            {
                MasterHouseController.insrance.RugDragShow.position =  new Vector3(value.transform.position.x, value.transform.position.y,1- (19-value.aNum*0.9f+(19-value.bNum))/100);
            }
            _TargetAU = value;
               }
    }


   

    private void OnMouseDown()
    {
        // A press that lands on UI or another object cancels the drag, so the later drag and
        // release handlers do nothing.
        if (GameController.ClickOverIsUIOrObj())
        {
            canMove = false;
            return;
        }
        
        dragTime = 0;
        canMove = true;
        initPos = transform.position;
        initMousePos = MasterHouseController.HouseWithFingerTop();

        if (MasterHouseController.isOnEdit)
        {
            // In edit mode the hold starts at 0.4, so the 0.5 pickup threshold is reached after
            // only 0.1 seconds.
            dragTime = 0.4f;
        }
    }


    private void OnMouseDrag()
    {
        dragTime += Time.deltaTime;
        if (canMove)
        {
            if (dragTime > 0.5f)
            {
                // polyCol serves as a one-shot flag: it is disabled inside this block, so the
                // pickup setup runs only on the first frame past the threshold.
                if (polyCol.enabled)
                {
                    foreach (var v in MasterHouseController.insrance.oneCol)
                    {
                        v.enabled = false;
                    }
                    foreach (var v in MasterHouseController.insrance.twoCol)
                    {
                        v.enabled = false;
                    }


                    polyCol.enabled = false;
                    sR.color = new Color(1, 1, 1, 0);
                    FADOItem.fadoOnMove = true;
                    RaycastHit2D raycastHit2D = Physics2D.Raycast(transform.position, Vector3.forward);
                    AU au = raycastHit2D.collider.GetComponent<AU>();
                    TargetAU = au;
                    canPlace = false;

                    MaterHCameraMS.dragOnLand = true;
                    MasterHouseController.insrance.TempRugItem = this;

                    MasterHouseController.lastClickNum = 1;

                    MasterHouseController.insrance.NowClick = transform;
                    MasterHouseController.insrance.RugDragShow.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Pictures/MasterHousePic/OneLayer/" + MasterHouseUIController.mGriditemDic[cardId].prePath);

                    MasterHouseController.insrance.RugDragShow.right = transform.right;


                }
                if (MasterHouseController.isOnEdit)
                {
                    // In edit mode the rug starts following at 0.7 seconds, 0.2 after pickup;
                    // outside edit mode it follows as soon as it is picked up.
                    if (dragTime>0.7f)
                    {

                        transform.position = MasterHouseController.HouseWithFingerTop();
                        CheckOnTime();
                        // CheckOnTime probes at the finger point and not at the rug, so shifting
                        // the rug 2 units along -z afterwards does not change the cell it found.
                        transform.position += Vector3.back * 2;
                    }

                }
                else
                {
                    transform.position = MasterHouseController.HouseWithFingerTop();
                    CheckOnTime();
                    transform.position += Vector3.back * 2;
                }

            }
            else if (Mathf.Abs(Input.GetAxis("Mouse X")) + Mathf.Abs(Input.GetAxis("Mouse Y")) > 0)
            {
                // Any pointer movement before the hold time ends cancels the drag, so a swipe
                // across a rug does not pick it up.
                canMove = false;
            }
        }
        

        
    }


    private void OnMouseUp()
    {

        // Taps and cancelled presses only restore this rug's collider; the shared oneCol and
        // twoCol colliders are left as they are.
        if (!canMove || dragTime < 0.5f)
        {
            polyCol.enabled = true;
            canMove = false;
            FADOItem.fadoOnMove = false;
            return;
            
        }
        foreach (var v in MasterHouseController.insrance.oneCol)
        {
            v.enabled = true;
        }
        foreach (var v in MasterHouseController.insrance.twoCol)
        {
            v.enabled = true;
        }

        if (canPlace)
        {
            
            // targetAUab is set before myPos because the myPos setter saves targetAUab into the
            // file.
            targetAUab = new AUab(TargetAU.aNum,TargetAU.bNum);
            transform.position = new Vector3(TargetAU.transform.position.x, TargetAU.transform.position.y, 1 - (19 - targetAUab.a * 0.9f + (19 - targetAUab.b)) / 100);

            myPos = transform.position;
            MasterHouseController.rugReturnInfos.Add(new RugReturnInfo(transform.position, transform.right));
        }
        else
        {
            transform.position = initPos;
        }
        sR.color = Color.white;
        polyCol.enabled = true;
        FADOItem.fadoOnMove = false;

        if (!HouseOperatePanelS.insrance.FourButtonObj.activeSelf)
        {
            HouseOperatePanelS.insrance.FourButtonObj.SetActive(true);
            HouseOperatePanelS.insrance.AllRecoButton.gameObject.SetActive(true);
        }
        else
        {
            VibrationController.instance.ZRFLightImpact();
        }

        MasterHouseController.insrance.RugDragShow.position = Vector3.left * 1000;

    }

    /// <summary>
    /// Runs on each drag frame. canPlace is cleared first and becomes true only over a collider
    /// tagged as an AU whose aNum and bNum are both below 19. With no collider, the preview is
    /// parked at x = -1000. Over any other collider the preview stays on the last target while
    /// canPlace stays false.
    /// </summary>
    void CheckOnTime()
    {
       
        canPlace = false;

        RaycastHit2D raycastHit2D = Physics2D.Raycast(MasterHouseController.HouseWithFingerTop(), Vector3.forward);
        Collider2D c = raycastHit2D.collider;//挨着的物体

        if (c != null)
        {

            if (c.tag == Tag.au)
            {
                AU au = c.GetComponent<AU>();
                if (au.aNum<19&&au.bNum<19)
                {
                    TargetAU = au;
                    canPlace = true;
                }
            }


        }
        else
        {
            MasterHouseController.insrance.RugDragShow.position = Vector3.left * 1000;
        }



    }
}
