/*
 * Lets the player press, hold and drag a map decoration across a diamond-shaped grid, snap it
 * beside the nearest neighbour and save where it lands. OnMouseDown arms a press. OnMouseDrag
 * waits out a hold (0.5 s, or about 0.1 s in edit mode), then hides the real sprite, shows a
 * floating copy and a snap shadow, and starts the IEP marker loop. OnMouseUp either treats the
 * press as a tap, with a squash animation, or drops the piece through CanMove and AlineGrid, with
 * a bounce. The collider stays off from drag start until release, so the eight-direction linecasts
 * do not hit the piece's own collider, and the static LandMove.canMove flag ties the three
 * handlers together and ends IEP.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class OODressMove : MonoBehaviour
{
    /// <summary>
    /// Component caches filled on first access by the polyCol and sR getters.
    /// </summary>
    PolygonCollider2D _polyCol;
    SpriteRenderer _sR;
    public PolygonCollider2D polyCol
    {
        get
        {
            // Unity's == null is also true for a destroyed component, so the getter looks the
            // component up again after that.
            if(_polyCol == null)
            {
                _polyCol = GetComponent<PolygonCollider2D>();
            }
            return _polyCol;
        }
    }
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
    /// <summary>
    /// ShuCai_0 pieces get a child water sprite, a sorting band below every other piece, and a
    /// water ripple and sound when tapped.
    /// </summary>
    public MapDressType mapDressType;
    /// <summary>
    /// Static switch shared by every instance: while it is true, each IsRight or myPos assignment
    /// rewrites the save file.
    /// </summary>
    public static bool canSaveDoc;
    /// <summary>
    /// Key of this piece's entry in GameController.instance.mapDressDic; the save path throws
    /// KeyNotFoundException if the key is absent.
    /// </summary>
    public int goId;
    public int cardId;
    /// <summary>
    /// Chooses how facing is shown: true swaps between two sprites in mapLand[typeNum], false turns
    /// the transform.
    /// </summary>
    public bool rCS;
    public int typeNum;
    bool _IsRight;
    public bool IsRight
    {
        set
        {
            _IsRight = value;
            // Facing right uses sprite index 0, or resets transform.right; facing left uses sprite
            // index 1, or a half turn.
            if (value)
            {
                if (rCS)
                {
                    sR.sprite = ResManager.instance.mapLand[typeNum][0];
                }
                else
                {
                    transform.right = Vector3.right;
                }
            }
            else
            { 
                if (rCS)
                {
                    sR.sprite = ResManager.instance.mapLand[typeNum][1];
                }
                else
                {
                    // Turns half a turn about the vertical axis from the current rotation instead
                    // of setting an absolute direction.
                    transform.Rotate(Vector3.down * 180f);
                }
            }
            if (canSaveDoc)
            {
                GameController.instance.mapDressDic[goId].isRight = value;
                // JsonUtility cannot serialize a Dictionary directly, so the whole map is wrapped
                // in Serialization and written out in full on every change.
                string info = JsonUtility.ToJson(new Serialization<int, MapDressInfo>(GameController.instance.mapDressDic));
                System.IO.File.WriteAllText(DontDisScript.path + "/MapDressUpDic" + DontDisScript.dicType, info);
            }
        }
        get
        {
            return _IsRight;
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
            _myPos = value;
            if (canSaveDoc)
            {
                GameController.instance.mapDressDic[goId].pos = value;
                string info = JsonUtility.ToJson(new Serialization<int, MapDressInfo>(GameController.instance.mapDressDic));
                System.IO.File.WriteAllText(DontDisScript.path + "/MapDressUpDic" + DontDisScript.dicType, info);
            }
        }
    }
    SpriteRenderer _WaterSR;
    public SpriteRenderer WaterSR
    {
        get
        {
            // Only ShuCai_0 pieces look up the child named "W"; for any other type this getter
            // keeps returning null.
            if (_WaterSR == null && mapDressType == MapDressType.ShuCai_0)
            {
                _WaterSR = transform.Find("W").GetComponent<SpriteRenderer>();
            }
            return _WaterSR;
        }
    }
    private void Start()
    {
        if(mapDressType == MapDressType.ShuCai_0)
        {
            // Depth sort by height: y = -17 maps to 340, y = 0 to 170 and y = 17 to 0, so lower
            // pieces draw in front. ShuCai_0 negates the term (y = 0 gives -170), which keeps it
            // in -340..0, behind the 0..340 band of other pieces.
            sR.sortingOrder = -(int)(340f * ((transform.position.y + 17f) / 34f));
            WaterSR.sortingOrder = sR.sortingOrder;
        }
        else
        {
            sR.sortingOrder = 340 - (int)(340f * ((transform.position.y + 17f) / 34f));
        }
    }
    /// <summary>
    /// Press-time snapshot: initPos is where every failed placement returns to, and dragTime
    /// measures how long the press has been held.
    /// </summary>
    Vector3 initPos;
    Vector3 initMousePos;
    float dragTime;
    public int initSortingOrder;
    private void OnMouseDown()
    {
        // Saved before the UI check so that OnMouseUp can always restore the order, even for a
        // press that started over UI.
        initSortingOrder = sR.sortingOrder;
        // Returns before canMove is raised; OnMouseUp clears canMove at the end of every press, so
        // a press over UI does not start a drag here.
        if (GameController.ClickOverIsUIOrObj()) { return; }
        dragTime = 0f;
        LandMove.canMove = true;
        LandMove.isCanWithFinger = false;
        if (OperatePanelS.instance.isOnEdit)
        {
            // A 0.4 s head start means that in edit mode the drag begins after about 0.1 s of
            // holding instead of 0.5 s.
            dragTime = 0.4f;
        }
        initPos = transform.position;
        initMousePos = GameController.PcAndPhoneClickScreen();
        // The short size* probe lengths reject drop spots that sit too close to other colliders.
        // The longer canMove* lengths, used by AlineGrid, look for a neighbour to snap beside.
        sizeXie = 0.1f;
        sizeUpDown = 0.14f;
        sizeRightLeft = 0.26f;
        canMoveXie = 0.4f;
        canMoveUpDown = 0.44f;
        canMoveRightLeft = 0.56f;
    }
    private void OnMouseDrag()
    {
        dragTime += Time.deltaTime;
        if (LandMove.canMove)
        {
            // Before the hold time is reached, any pointer movement clears canMove, so the press
            // turns into a tap and no drag starts.
            if (dragTime > 0.5f)
            {
                // The collider is turned off inside this block, so the setup runs once per drag.
                if (polyCol.enabled)
                {
                    OperatePanelS.instance.EditBG.NowButs = OperatePanelS.instance.EditBG.MapDreButs;
                    OperatePanelS.instance.EditBG.NowEditObj = gameObject;
                    if (!OperatePanelS.instance.EditBG.gameObject.activeSelf)
                    {
                        OperatePanelS.instance.EditBG.gameObject.SetActive(true);
                        // Checks whether the upper repertory panel is still at its initial spot
                        // (within 10 units) to decide between opening the panels and hiding the
                        // lower toggle button.
                        if (Vector3.Distance(RepertoryPanel.instance.upRepertoryBG.transform.position, RepertoryPanel.upRepertoryBGInitPos) < 10f)
                        {
                            EditBGS.instance.beforeIsOpen = true;
                            RepertoryPanel.instance.ShowUpDown(true);
                        }
                        else
                        {
                            RepertoryPanel.instance.downBGOpenCloseButton.gameObject.SetActive(false);
                        }
                    }
                    OperatePanelS.instance.EditBG.NowHouseMove = null;
                    polyCol.enabled = false;
                    // The real sprite is raised to order 500 and made fully transparent;
                    // CropLandMoveShowS then shows a copy of it, kept 0.2 units above the piece.
                    sR.sortingOrder = 500;
                    sR.color = new Color(1, 1, 1, 0);
                    CameraMoveAndSize.dragOnLand = true;
                    CropLandMoveShowS.instance.SR.sprite = sR.sprite;
                    CropLandMoveShowS.instance.transform.right = transform.right;
                    StartCoroutine(IEP());
                    if (mapDressType == MapDressType.ShuCai_0)
                    {
                        WaterSR.gameObject.SetActive(false);
                    }
                }
                // The piece follows the finger only from the frame after the first pointer
                // movement, which sets isCanWithFinger for the rest of the drag.
                if (LandMove.isCanWithFinger)
                {
                    transform.position = GameController.WithFingerTip();
                }
                else if (Mathf.Abs(Input.GetAxis("Mouse X")) + Mathf.Abs(Input.GetAxis("Mouse Y")) > 0f)
                {
                    LandMove.isCanWithFinger = true;
                }
                // Moves the snap shadow to the spot the piece would take if dropped now, or back
                // to initPos when the spot is blocked.
                ShowCropShadow(GameController.instance.cropShadow);
                CropLandMoveShowS.instance.transform.position = transform.position + Vector3.up * 0.2f;
                OperatePanelS.instance.isOperateUp = true;
            }
            else
            {
                if (Mathf.Abs(Input.GetAxis("Mouse X")) + Mathf.Abs(Input.GetAxis("Mouse Y")) > 0f)
                {
                    LandMove.canMove = false;
                }
            }
        }
    }
    /// <summary>
    /// Loops a yellow marker falling onto the snap shadow for as long as LandMove.canMove stays
    /// true. It starts 0.4 above the shadow and sinks at 0.5 units/s, so each fall takes about 0.8
    /// s. Alpha follows the height: 1.5 at the top down to 0.5 at the shadow.
    /// </summary>
    IEnumerator IEP()
    {
        print("开始播放");
        // Waits one frame, so that the first ShowCropShadow call in OnMouseDrag has placed the
        // shadow before the marker is put above it.
        yield return null;
        float temp = 1f;
        float time = 0f;
        DynamicCController.instance.OneOnePlaySR.sprite = sR.sprite;
        DynamicCController.instance.OneOnePlaySR.color = Color.yellow;
        DynamicCController.instance.OneOnePlaySR.transform.position = GameController.instance.cropShadow.transform.position + Vector3.up * 0.4f;
        DynamicCController.instance.OneOnePlaySR.sortingOrder = 340 - (int)(340f * ((GameController.instance.cropShadow.transform.position.y + 17f) / 34f));
        do
        {
            yield return null;
            DynamicCController.instance.OneOnePlaySR.color = new Color(1, 1, 0.4f, temp);
            DynamicCController.instance.OneOnePlaySR.transform.position += Vector3.down * Time.deltaTime * 0.5f;
            temp = (DynamicCController.instance.OneOnePlaySR.transform.position.y - GameController.instance.cropShadow.transform.position.y) / 0.4f + 0.5f;
            // The shadow moved away from under the marker (more than 0.1 in x or 0.5 in y). The
            // marker is hidden for 0.5 s, then restarts above the shadow's new spot.
            if (Mathf.Abs(DynamicCController.instance.OneOnePlaySR.transform.position.x - GameController.instance.cropShadow.transform.position.x) > 0.1f || Mathf.Abs(DynamicCController.instance.OneOnePlaySR.transform.position.y - GameController.instance.cropShadow.transform.position.y) > 0.5f)
            {
                DynamicCController.instance.OneOnePlaySR.color = new Color(1, 1, 1, 0f);
                DynamicCController.instance.OneOnePlaySR.sortingOrder = 340 - (int)(340f * ((GameController.instance.cropShadow.transform.position.y + 17f) / 34f));
                yield return new WaitForSeconds(0.5f);
                DynamicCController.instance.OneOnePlaySR.color = Color.yellow;
                DynamicCController.instance.OneOnePlaySR.transform.position = GameController.instance.cropShadow.transform.position + Vector3.up * 0.4f;
            }
            else
            {
                time += Time.deltaTime;
                // Sorting order is refreshed at most every 0.1 s, using the same height formula as
                // Start, applied to the shadow's y.
                if (time > 0.1f)
                {
                    DynamicCController.instance.OneOnePlaySR.sortingOrder = 340 - (int)(340f * ((GameController.instance.cropShadow.transform.position.y + 17f) / 34f));
                    time = 0f;
                }
            }
            // Once the marker sinks past the shadow, it pauses 0.5 s and starts a new fall from
            // 0.4 above.
            if (DynamicCController.instance.OneOnePlaySR.transform.position.y < GameController.instance.cropShadow.transform.position.y)
            {
                yield return new WaitForSeconds(0.5f);
                temp = 1f;
                DynamicCController.instance.OneOnePlaySR.color = Color.yellow;
                DynamicCController.instance.OneOnePlaySR.transform.position = GameController.instance.cropShadow.transform.position + Vector3.up * 0.4f;
            }
        } while (LandMove.canMove);
        // Parks the shared marker far below the map once dragging ends.
        DynamicCController.instance.OneOnePlaySR.transform.position = Vector3.down * 100f;
    }
    public float sizeXie, sizeRightLeft, sizeUpDown;
    /// <summary>
    /// Casts eight short linecasts from the dragged piece: right, up-right, up, up-left, left,
    /// down-left, down and down-right. Any hit means the spot is crowded, and the shadow goes back
    /// to initPos; otherwise AlineGrid snaps the shadow. The diagonals use the normalized (±0.2,
    /// ±0.14) direction scaled by sizeXie.
    /// </summary>
    private void ShowCropShadow(GameObject go)
    {
        RaycastHit2D rH = Physics2D.Linecast(transform.position, transform.position + Vector3.right * sizeRightLeft);
        if (rH.collider != null)
        {
            go.transform.position = initPos;
            return;
        }
        rH = Physics2D.Linecast(transform.position, transform.position + new Vector3(0.2f, 0.14f, 0f).normalized * sizeXie);
        if (rH.collider != null)
        {
            go.transform.position = initPos;
            return;
        }
        rH = Physics2D.Linecast(transform.position, transform.position + Vector3.up * sizeUpDown);
        if (rH.collider != null)
        {
            go.transform.position = initPos;
            return;
        }
        rH = Physics2D.Linecast(transform.position, transform.position + new Vector3(-0.2f, 0.14f, 0f).normalized * sizeXie);
        if (rH.collider != null)
        {
            go.transform.position = initPos;
            return;
        }
        rH = Physics2D.Linecast(transform.position, transform.position + Vector3.left * sizeRightLeft);
        if (rH.collider != null)
        {
            go.transform.position = initPos;
            return;
        }
        rH = Physics2D.Linecast(transform.position, transform.position + new Vector3(-0.2f, -0.14f, 0f).normalized * sizeXie);
        if (rH.collider != null)
        {
            go.transform.position = initPos;
            return;
        }
        rH = Physics2D.Linecast(transform.position, transform.position + Vector3.down * sizeUpDown);
        if (rH.collider != null)
        {
            go.transform.position = initPos;
            return;
        }
        rH = Physics2D.Linecast(transform.position, transform.position + new Vector3(0.2f, -0.14f, 0f).normalized * sizeXie);
        if (rH.collider != null)
        {
            go.transform.position = initPos;
            return;
        }
        AlineGrid(go);
    }
    /// <summary>
    /// Static flag set true by a tap and false by a drag-and-drop, shared by all pieces.
    /// </summary>
    public static bool isNoMoveToUp;
    private void OnMouseUp()
    {
        // The snap shadow is parked far to the right as soon as the press ends, whichever branch
        // follows.
        GameController.instance.cropShadow.transform.position = Vector3.right * 1000f;
        // A tap is a press where movement cancelled canMove, or where the hold was too short; only
        // the collider and sorting order are restored.
        if (!LandMove.canMove || dragTime < 0.5f)
        {
            polyCol.enabled = true;
            sR.sortingOrder = initSortingOrder;
            LandMove.canMove = false;
            isNoMoveToUp = true;
            // Taps in edit mode, after the camera moved, while a card is being dragged or over UI
            // stop here, with no effect or animation.
            if (OperatePanelS.instance.isOnEdit || CameraMoveAndSize.cameraHasMoved || CardItem.isOnDragCard || GameController.ClickOverIsUIOrObj()) { return; }
            if (mapDressType == MapDressType.ShuCai_0)
            {

                PoolManager.CreatObj("Prefabs/ParticlePres/shuiwen").transform.position = transform.position;
                AudioController.Play(Resources.Load<AudioClip>("AudioRes/Tool/water"), transform.position, false, DontDisScript.instance.otherVolume);
            }
            if (RepertoryPanel.instance.nowShowCardTypeObj != RepertoryPanel.instance.functionCardsDown)
            {
                RepertoryPanel.instance.nowShowCardTypeObj = RepertoryPanel.instance.functionCardsDown;
            }
            // The coroutine is started by name, so it can also be stopped by name; 1 selects the
            // squash-and-stretch branch of IED.
            StartCoroutine("IED", 1);
        }
        else
        {
            isNoMoveToUp = false;
            // Any collider hit by a raycast from the drop point along Vector3.forward sends the
            // piece back to initPos. The piece's own collider is still off at this point.
            RaycastHit2D rh = Physics2D.Raycast(transform.position, Vector3.forward);
            if (rh.collider != null)
            {
                transform.position = initPos;
            }
            else
            {
                CanMove();
            }
            if (mapDressType == MapDressType.ShuCai_0)
            {
                sR.sortingOrder = -(int)(340f * ((transform.position.y + 17f) / 34f));
                WaterSR.sortingOrder = sR.sortingOrder;
                WaterSR.gameObject.SetActive(true);
                // The environment check runs only when the piece actually ended somewhere new; its
                // sorting order is then copied to the water sprite again.
                if (transform.position != initPos)
                {
                    RayLineTest.CheckEnvir(this, true, initPos);
                    WaterSR.sortingOrder = sR.sortingOrder;
                }
            }
            else
            {
                sR.sortingOrder = 340 - (int)(340f * ((transform.position.y + 17f) / 34f));
            }
            // The collider is re-enabled only after every placement probe has run, so those probes
            // never hit the piece itself.
            polyCol.enabled = true;
            LandMove.canMove = false;
            sR.color = new Color(1, 1, 1, 1);
            CropLandMoveShowS.instance.transform.position = Vector3.down * 1000f;
            PoolManager.CreatObj("Prefabs/ParticlePres/zacao").transform.position = transform.position;
            StartCoroutine("IED", 2);
            AudioController.Play(Resources.Load<AudioClip>("AudioRes/Tool/placeok"), transform.position, false, DontDisScript.instance.otherVolume);
        }
        
    }
    /// <summary>
    /// num == 1 plays a squash-and-stretch: scaleY swings 1 → 1.2 → 0.9 → 1.1 → 0.95 → 1 at 3
    /// units/s, while scaleX drifts at 0.5 units/s, and the scale is then reset to exactly one. Any
    /// other num plays a landing bounce.
    /// </summary>
    IEnumerator IED(int num)
    {
        if (num == 1)
        {
            float scaleX = 1f;
            float scaleY = 1f;
            do
            {
                yield return null;
                scaleX += Time.deltaTime * 0.5f;
                scaleY += Time.deltaTime * 3f;
                transform.localScale = new Vector3(scaleX, scaleY, 1);
            } while (scaleY <= 1.2f);
            do
            {
                yield return null;
                scaleX -= Time.deltaTime * 0.5f;
                scaleY -= Time.deltaTime * 3f;
                transform.localScale = new Vector3(scaleX, scaleY, 1);
            } while (scaleY >= 0.9f);
            do
            {
                yield return null;
                scaleX += Time.deltaTime * 0.5f;
                scaleY += Time.deltaTime * 3f;
                transform.localScale = new Vector3(scaleX, scaleY, 1);
            } while (scaleY <= 1.1f);
            do
            {
                yield return null;
                scaleX -= Time.deltaTime * 0.5f;
                scaleY -= Time.deltaTime * 3f;
                transform.localScale = new Vector3(scaleX, scaleY, 1);
            } while (scaleY >= 0.95f);
            do
            {
                yield return null;
                scaleX += Time.deltaTime * 0.5f;
                scaleY += Time.deltaTime * 3f;
                transform.localScale = new Vector3(scaleX, scaleY, 1);
            } while (scaleY <= 1f);
            transform.localScale = Vector3.one;
        }
        else
        {
            VibrationController.instance.LightImpact();
            yield return null;
            OperatePanelS.instance.isOperateUp = false;
            Vector3 initMyPos = transform.position;
            float scaleT = 0.1f;
            // The bounce height is scaleT·|sin(4πt)|, which gives two hops in 0.5 s. scaleT
            // shrinks by t·dt each frame, roughly 0.1 − t²/2, so the second hop is lower; the
            // position is restored exactly afterwards.
            float scaleW = 4f * Mathf.PI;
            float timeT = 0f;
            do
            {
                yield return null;
                timeT += Time.deltaTime;
                scaleT -= timeT * Time.deltaTime;
                transform.position = initMyPos + Vector3.up * scaleT * Mathf.Abs(Mathf.Sin(scaleW * timeT));
            } while (timeT <= 0.5f);
            transform.position = initMyPos;
            // In edit mode, a finished drop makes this piece DynamicCController's current target.
            if (OperatePanelS.instance.isOnEdit)
            {
                ShowAndSetParent();
            }
        }
    }
    void ShowAndSetParent()
    {
        // Selects this piece and clears the other target type, so only one object is selected at a
        // time.
        DynamicCController.instance.targetOODressMove = this;
        DynamicCController.instance.targetTTDressMove = null;
    }
    public float canMoveXie, canMoveRightLeft, canMoveUpDown;
    /// <summary>
    /// Drop-time form of ShowCropShadow, run on the piece itself. Any hit among the same eight
    /// short linecasts returns the piece to initPos with its original sorting order; otherwise
    /// AlineGrid snaps and saves it.
    /// </summary>
    private void CanMove()
    {
        RaycastHit2D rH = Physics2D.Linecast(transform.position, transform.position + Vector3.right * sizeRightLeft);
        if (rH.collider != null)
        {
            transform.position = initPos;
            sR.sortingOrder = initSortingOrder;
            return;
        }
        rH = Physics2D.Linecast(transform.position, transform.position + new Vector3(0.2f, 0.14f, 0f).normalized * sizeXie);
        if (rH.collider != null)
        {
            transform.position = initPos;
            sR.sortingOrder = initSortingOrder;
            return;
        }
        rH = Physics2D.Linecast(transform.position, transform.position + Vector3.up * sizeUpDown);
        if (rH.collider != null)
        {
            transform.position = initPos;
            sR.sortingOrder = initSortingOrder;
            return;
        }
        rH = Physics2D.Linecast(transform.position, transform.position + new Vector3(-0.2f, 0.14f, 0f).normalized * sizeXie);
        if (rH.collider != null)
        {
            transform.position = initPos;
            sR.sortingOrder = initSortingOrder;
            return;
        }
        rH = Physics2D.Linecast(transform.position, transform.position + Vector3.left * sizeRightLeft);
        if (rH.collider != null)
        {
            transform.position = initPos;
            sR.sortingOrder = initSortingOrder;
            return;
        }
        rH = Physics2D.Linecast(transform.position, transform.position + new Vector3(-0.2f, -0.14f, 0f).normalized * sizeXie);
        if (rH.collider != null)
        {
            transform.position = initPos;
            sR.sortingOrder = initSortingOrder;
            return;
        }
        rH = Physics2D.Linecast(transform.position, transform.position + Vector3.down * sizeUpDown);
        if (rH.collider != null)
        {
            transform.position = initPos;
            sR.sortingOrder = initSortingOrder;
            return;
        }
        rH = Physics2D.Linecast(transform.position, transform.position + new Vector3(0.2f, -0.14f, 0f).normalized * sizeXie);
        if (rH.collider != null)
        {
            transform.position = initPos;
            sR.sortingOrder = initSortingOrder;
            return;
        }
        AlineGrid(gameObject);
    }
    /// <summary>
    /// Snaps go, either the shadow or the piece itself, beside the nearest collider found within
    /// the longer canMove* reach. Distance is measured to the hit object's transform, not to the
    /// hit point. Axis probes replace the best only when strictly closer, diagonal probes also on a
    /// tie, so a diagonal wins an equal-distance tie.
    /// </summary>
    private void AlineGrid(GameObject go)
    {
        int nOwN = 0;
        float minDis = 10f;
        RaycastHit2D rH = Physics2D.Linecast(transform.position, transform.position + Vector3.right * canMoveRightLeft);
        if (rH.collider != null)
        {
            nOwN = 1;
            minDis = Vector3.Distance(transform.position, rH.transform.position);
        }
        RaycastHit2D rH1 = Physics2D.Linecast(transform.position, transform.position + Vector3.up * canMoveUpDown);
        if (rH1.collider != null)
        {
            float tempDis = Vector3.Distance(transform.position, rH1.transform.position);
            if (tempDis < minDis)
            {
                nOwN = 2;
                minDis = tempDis;
            }
        }
        RaycastHit2D rH2 = Physics2D.Linecast(transform.position, transform.position + Vector3.left * canMoveRightLeft);
        if (rH2.collider != null)
        {
            float tempDis = Vector3.Distance(transform.position, rH2.transform.position);
            if (tempDis < minDis)
            {
                nOwN = 3;
                minDis = tempDis;
            }
        }
        RaycastHit2D rH3 = Physics2D.Linecast(transform.position, transform.position + Vector3.down * canMoveUpDown);
        if (rH3.collider != null)
        {
            float tempDis = Vector3.Distance(transform.position, rH3.transform.position);
            if (tempDis < minDis)
            {
                nOwN = 4;
                minDis = tempDis;
            }
        }
        RaycastHit2D rH4 = Physics2D.Linecast(transform.position, transform.position + new Vector3(0.2f, 0.14f, 0f).normalized * canMoveXie);
        if (rH4.collider != null)
        {
            float tempDis = Vector3.Distance(transform.position, rH4.transform.position);
            if (tempDis <= minDis)
            {
                nOwN = 5;
                minDis = tempDis;
            }
        }
        RaycastHit2D rH5 = Physics2D.Linecast(transform.position, transform.position + new Vector3(-0.2f, 0.14f, 0f).normalized * canMoveXie);
        if (rH5.collider != null)
        {
            float tempDis = Vector3.Distance(transform.position, rH5.transform.position);
            if (tempDis <= minDis)
            {
                nOwN = 6;
                minDis = tempDis;
            }
        }
        RaycastHit2D rH6 = Physics2D.Linecast(transform.position, transform.position + new Vector3(-0.2f, -0.14f, 0f).normalized * canMoveXie);
        if (rH6.collider != null)
        {
            float tempDis = Vector3.Distance(transform.position, rH6.transform.position);
            if (tempDis <= minDis)
            {
                nOwN = 7;
                minDis = tempDis;
            }
        }
        RaycastHit2D rH7 = Physics2D.Linecast(transform.position, transform.position + new Vector3(0.2f, -0.14f, 0f).normalized * canMoveXie);
        if (rH7.collider != null)
        {
            float tempDis = Vector3.Distance(transform.position, rH7.transform.position);
            if (tempDis <= minDis)
            {
                nOwN = 8;
                minDis = tempDis;
            }
        }
        // The offsets lay pieces on a diamond grid: 0.8 apart horizontally, 0.56 vertically, and
        // (±0.4, ±0.28) diagonally. For example, a hit on the right neighbour at x = 2 puts go at
        // x = 1.2.
        switch (nOwN)
        {
            case 1:
                go.transform.position = rH.transform.position + Vector3.left * 0.8f;
                break;
            case 2:
                go.transform.position = rH1.transform.position + Vector3.down * 0.56f;
                break;
            case 3:
                go.transform.position = rH2.transform.position + Vector3.right * 0.8f;
                break;
            case 4:
                go.transform.position = rH3.transform.position + Vector3.up * 0.56f;
                break;
            case 5:
                go.transform.position = rH4.transform.position + new Vector3(-0.4f, -0.28f, 0f);
                break;
            case 6:
                go.transform.position = rH5.transform.position + new Vector3(0.4f, -0.28f, 0f);
                break;
            case 7:
                go.transform.position = rH6.transform.position + new Vector3(0.4f, 0.28f, 0f);
                break;
            case 8:
                go.transform.position = rH7.transform.position + new Vector3(-0.4f, 0.28f, 0f);
                break;
            default:
                // With no neighbour in reach, go is not moved; only the shadow is put at the
                // dragged piece's position.
                GameController.instance.cropShadow.transform.position = transform.position;
                break;
        }
        // A snapped spot that is itself crowded sends go back to initPos, and nothing is saved.
        if (!CheckIsOk(go))
        {
            go.transform.position = initPos;
            return;
        }
        // A shadow placement ends here; only a real drop goes on to set depth and save.
        if (go != gameObject)
        {
            return;
        }
        // z = (−x − 40) / 10, so x = 0 gives z = −4 and x = 10 gives z = −5. Then myPos is
        // assigned, which saves the position when canSaveDoc is on.
        transform.position = new Vector3(transform.position.x, transform.position.y, (-transform.position.x - 40f) / 10f);
        myPos = transform.position;
        GameController.instance.cropShadow.transform.position = Vector3.right * 1000f;
    }
    /// <summary>
    /// Final crowding test at go's snapped spot. It casts eight linecasts: 0.4 to each side, 0.28
    /// up and down, and the raw (±0.2, ±0.14) vector on each diagonal. It returns false on the
    /// first hit.
    /// </summary>
    private bool CheckIsOk(GameObject go)
    {
        RaycastHit2D rH = Physics2D.Linecast(go.transform.position, go.transform.position + Vector3.right * 0.4f);
        if (rH.collider != null)
        {
            return false;
        }
        rH = Physics2D.Linecast(go.transform.position, go.transform.position + new Vector3(0.2f, 0.14f, 0f));
        if (rH.collider != null)
        {
            return false;
        }
        rH = Physics2D.Linecast(go.transform.position, go.transform.position + Vector3.up * 0.28f);
        if (rH.collider != null)
        {
            return false;
        }
        rH = Physics2D.Linecast(go.transform.position, go.transform.position + new Vector3(-0.2f, 0.14f, 0f));
        if (rH.collider != null)
        {
            return false;
        }
        rH = Physics2D.Linecast(go.transform.position, go.transform.position + Vector3.left * 0.4f);
        if (rH.collider != null)
        {
            return false;
        }
        rH = Physics2D.Linecast(go.transform.position, go.transform.position + new Vector3(-0.2f, -0.14f, 0f));
        if (rH.collider != null)
        {
            return false;
        }
        rH = Physics2D.Linecast(go.transform.position, go.transform.position + Vector3.down * 0.28f);
        if (rH.collider != null)
        {
            return false;
        }
        rH = Physics2D.Linecast(go.transform.position, go.transform.position + new Vector3(0.2f, -0.14f, 0f));
        if (rH.collider != null)
        {
            return false;
        }
        return true;
    }
}
