/*
 * Lets the player long-press and drag a sprite object on the map, previews where it would land,
 * snaps it beside nearby colliders and saves its position and facing. OnMouseDown records the
 * starting state; OnMouseDrag turns a press held past 0.5 s into a drag that hides the sprite
 * behind a proxy and moves the shared livestockHouseShadow marker through ShowCropShadow;
 * OnMouseUp either drops the object through CanMove, AlineGrid and CheckIsOk or handles the press
 * as a tap. Every placement decision rests on Physics2D line casts in eight directions, where any
 * collider hit blocks or guides the spot. The static LandMove.canMove flag links the three mouse
 * handlers, and position and facing are written to GameController.instance.mapDressDic and saved
 * to a file while canSaveDoc is set.
 */
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
public class TTDressMove : MonoBehaviour
{
    /// <summary>
    /// Static switch shared by every instance: while it is false, the IsRight and myPos setters
    /// change only the object and write nothing to mapDressDic or to disk.
    /// </summary>
    public static bool canSaveDoc;

    PolygonCollider2D _polyCol;
    /// <summary>
    /// Lazily cached: the first read fetches the component, and later reads reuse it, so any mouse
    /// handler can use it without setup.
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
    public MapDressType mapDressType;
    /// <summary>
    /// Key of this object's entry in GameController.instance.mapDressDic; the setters index the
    /// dictionary with it, so a goId with no entry throws KeyNotFoundException when saving.
    /// </summary>
    public int goId;
    public int cardId;
    /// <summary>
    /// Chooses how facing is shown: when true, IsRight swaps the sprite from
    /// ResManager.instance.mapLand[typeNum]; otherwise it turns the transform.
    /// </summary>
    public bool rCS;
    public int typeNum;

    bool _IsRight;
    public bool IsRight 
    {
        get
        {
            return _IsRight;
        }
        // Applies the facing first, then persists it. With rCS set, true picks mapLand[typeNum][0]
        // and false picks [1]. Without rCS, true resets transform.right to world right, while
        // false rotates 180° about Vector3.down relative to the current rotation, mirroring the
        // sprite left to right.
        set
        {
            _IsRight = value;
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
                    transform.Rotate(Vector3.down * 180);
                }
            }
            // Updates the entry, then serializes the whole dictionary, not just this entry, and
            // overwrites the file at DontDisScript.path + "/MapDressUpDic" + DontDisScript.dicType
            // on every assignment.
            if (canSaveDoc)
            {
                GameController.instance.mapDressDic[goId].isRight = value;
                string saveMapDressUpDic = JsonUtility.ToJson(new Serialization<int, MapDressInfo>(GameController.instance.mapDressDic));
                File.WriteAllText(DontDisScript.path + "/MapDressUpDic" + DontDisScript.dicType, saveMapDressUpDic);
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
        // Stores the value only in the backing field and never moves the transform. When saving,
        // it also copies the current IsRight into the entry, so one write records both position
        // and facing.
        set
        {
            _myPos = value;
            if (canSaveDoc)
            {
                MapDressInfo mapDressInfo = GameController.instance.mapDressDic[goId];
                mapDressInfo.pos = value;
                mapDressInfo.isRight = IsRight;
                string saveMapDressUpDic = JsonUtility.ToJson(new Serialization<int, MapDressInfo>(GameController.instance.mapDressDic));
                File.WriteAllText(DontDisScript.path + "/MapDressUpDic" + DontDisScript.dicType, saveMapDressUpDic);
            }
        }
    }
    /// <summary>
    /// Lower objects get a higher sorting order and draw in front. For example, y = 0 gives 340 -
    /// 170 = 170, y = 17 gives 0 and y = -17 gives 340.
    /// </summary>
    private void Start()
    {
        sR.sortingOrder = 340 - (int)(340 * ((transform.position.y + 17) / 34));
    }
    /// <summary>
    /// World position at press time; every rejected drop or preview puts the object or the shadow
    /// back here.
    /// </summary>
    Vector3 initPos;
    Vector3 initMousePos;
    /// <summary>
    /// Seconds the press has been held, compared against 0.5 in OnMouseDrag and OnMouseUp.
    /// </summary>
    float dragTime;
    /// <summary>
    /// Restored when a press ends without a drag or when CanMove rejects the drop.
    /// </summary>
    public int initSortingOrder;
 
    /// <summary>
    /// Static flag, true from the first drag frame until the drop in OnMouseUp.
    /// </summary>
    public static bool livestockHouseIsMove;
    /// <summary>
    /// The size* values are probe lengths for ShowCropShadow and CanMove, and the canMove* values
    /// are search reaches for AlineGrid. OnMouseDown overwrites all six on every press, so values
    /// set elsewhere do not last past a click.
    /// </summary>
    public float sizeXie;
    public float sizeRightLeft;
    public float sizeUpDown;
    public float canMoveXie;
    public float canMoveRightLeft;
    public float canMoveUpDown;
    private void OnMouseDown()
    {
        // Captured before the UI check, so the tap path in OnMouseUp restores the right order even
        // after an early return here.
        initSortingOrder = sR.sortingOrder;
        // A press over UI or another object stops here and leaves LandMove.canMove and dragTime as
        // they were.
        if (GameController.ClickOverIsUIOrObj())
        {
            return;
        }
        // In edit mode dragTime starts at 0.4, so the 0.5 threshold is passed after about 0.1 s of
        // holding instead of 0.5 s.
        dragTime = 0;
        {
            if (OperatePanelS.instance.isOnEdit)
            {
                dragTime = 0.4f;
            }
        }
        // LandMove.canMove is static and shared, so this press claims the drag. OnMouseDrag
        // cancels the claim if the pointer wanders early, and OnMouseUp always clears it.
        LandMove.canMove = true;
        initPos = transform.position;
        // Screen-space position, compared in pixels against the 15-pixel cancel distance in
        // OnMouseDrag.
        initMousePos = GameController.PcAndPhoneClickScreen();


        // Probes for this press: diagonals 0.30 long along the (0.2, 0.14) direction, vertical
        // 0.42 and horizontal 0.78. AlineGrid searches 1.2 diagonally, 1.32 vertically and 1.68
        // horizontally.
        sizeXie = 0.30f;
        sizeUpDown = 0.42000002f;
        sizeRightLeft = 0.78f;
        canMoveXie = 1.2f;
        canMoveUpDown = 1.3199999f;
        canMoveRightLeft = 1.6800001f;
    }
    private void OnMouseDrag()
    {
        // A drag starts only once dragTime passes 0.5. Before that, moving more than 15 pixels
        // from the press point cancels the press instead.
        dragTime += Time.deltaTime;
        if (LandMove.canMove)
        {
            if (dragTime > 0.5f)
            {
                // polyCol.enabled works as a "drag not yet started" flag: it is true only on the
                // first frame past the threshold, and disabling it below makes later frames skip
                // this setup. It also keeps this object's own collider out of every line cast
                // until the drop.
                if (polyCol.enabled)
                {
                    #region EditBGS.NowButs
                    OperatePanelS.instance.EditBG.NowButs = OperatePanelS.instance.EditBG.MapDreButs;
                    OperatePanelS.instance.EditBG.NowEditObj = gameObject;
                    #endregion
                    // The edit panel is opened only once. If the repertory panel's upper
                    // background is within 10 units of its initial position, beforeIsOpen is set
                    // and ShowUpDown(true) is called; otherwise downBGOpenCloseButton is hidden.
                    if (!OperatePanelS.instance.EditBG.gameObject.activeSelf)
                    {
                        OperatePanelS.instance.EditBG.gameObject.SetActive(true);
                        if (Vector3.Distance(RepertoryPanel.instance.upRepertoryBG.transform.position, RepertoryPanel.upRepertoryBGInitPos) < 10)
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
                    // Sorting order 500 with zero alpha keeps the real sprite invisible, while
                    // SpiritLandMoveShowS shows a copy of its sprite and facing.
                    sR.sortingOrder = 500;
                    livestockHouseIsMove = true;
                    CameraMoveAndSize.dragOnLand = true;
                    sR.color = new Color(1, 1, 1, 0);

                    SpiritLandMoveShowS.instance.SR.sprite = sR.sprite;
                    SpiritLandMoveShowS.instance.transform.right = transform.right;

                }
                // Runs on every frame past the threshold: the object follows the pointer's world
                // point, the shadow preview is recomputed, and the proxy is drawn 0.5 above. The
                // return skips the cancel check below, so a long move during a drag never cancels
                // it.
                transform.position = GameController.PcPhoneClickToWorld();
                ShowCropShadow(GameController.instance.livestockHouseShadow);
                SpiritLandMoveShowS.instance.transform.position = transform.position + Vector3.up * 0.5f;
                OperatePanelS.instance.isOperateUp = true;
                return;
            }
            // Cancelling re-enables the collider and clears LandMove.canMove, so later drag frames
            // do nothing and OnMouseUp takes the tap path.
            if (Vector3.Distance(GameController.PcAndPhoneClickScreen(), initMousePos)>15)
            {
                polyCol.enabled = true;
                sR.sortingOrder = initSortingOrder;
                LandMove.canMove = false;
            }
        }
    }
    /// <summary>
    /// Previews the drop by moving go, which in the only call is the shared shadow marker. It first
    /// parks the marker at x = 1100, then probes around the object; hits send go to initPos or
    /// leave it parked, and only when every probe is clear does AlineGrid snap go.
    /// </summary>
    void ShowCropShadow(GameObject go)
    {
        GameController.instance.livestockHouseShadow.transform.position = Vector3.right * 1100;
        // The first five probes run from the object's current spot to the right, up-right, up,
        // up-left and left. Any hit in these directions shows the marker at initPos.
        RaycastHit2D hitDO = Physics2D.Linecast(transform.position, transform.position + Vector3.right * sizeRightLeft);
        if (hitDO.collider != null)
        {
            go.transform.position = initPos;
            return;
        }
        //向右上走一步
        RaycastHit2D hitQ = Physics2D.Linecast(transform.position, transform.position + new Vector3(0.2f, 0.14f, 0).normalized * sizeXie);
        if (hitQ.collider != null)
        {
            go.transform.position = initPos;
            return;
        }
        RaycastHit2D hitS = Physics2D.Linecast(transform.position, transform.position + Vector3.up * sizeUpDown);
        if (hitS.collider != null)
        {
            go.transform.position = initPos;
            return;
        }
        RaycastHit2D hitSZ = Physics2D.Linecast(transform.position, transform.position + new Vector3(-0.2f, 0.14f, 0).normalized * sizeXie);
        if (hitSZ.collider != null)
        {
            go.transform.position = initPos;
            return;
        }
        RaycastHit2D hitZ = Physics2D.Linecast(transform.position, transform.position + Vector3.left * sizeRightLeft);
        if (hitZ.collider != null)
        {
            go.transform.position = initPos;
            return;
        }
        // Hits down-left, down or down-right return without touching go, so the marker stays
        // parked at x = 1100 instead of marking initPos.
        RaycastHit2D hitX = Physics2D.Linecast(transform.position, transform.position + new Vector3(-0.2f, -0.14f, 0).normalized * sizeXie);
        if (hitX.collider != null)
        {
            return;
        }
        RaycastHit2D hitX2 = Physics2D.Linecast(transform.position, transform.position + Vector3.down * sizeUpDown);
        if (hitX2.collider != null)
        {
            return;
        }
        RaycastHit2D hitXD = Physics2D.Linecast(transform.position, transform.position + new Vector3(0.2f, -0.14f, 0).normalized * sizeXie);
        if (hitXD.collider != null)
        {
            return;
        }

        // The corner probes start from go's own position, not this object's. The offset (+0.4,
        // +0.28) is one corner, and its two rays run along the edges in opposite diagonal
        // directions, each sizeXie long.
        RaycastHit2D hitED = Physics2D.Linecast(go.transform.position + new Vector3(.4f, .28f), go.transform.position + new Vector3(.4f, .28f) + new Vector3(-0.2f, 0.14f, 0).normalized * sizeXie);
        if (hitED.collider != null)
        {
            go.transform.position = initPos;
            return;
        }
        RaycastHit2D hitDC = Physics2D.Linecast(go.transform.position + new Vector3(.4f, .28f), go.transform.position + new Vector3(.4f, .28f) + new Vector3(0.2f, -0.14f, 0).normalized * sizeXie);
        if (hitDC.collider != null)
        {
            go.transform.position = initPos;
            return;
        }
        //左下
        RaycastHit2D hitC = Physics2D.Linecast(go.transform.position + new Vector3(-.4f, -.28f), go.transform.position + new Vector3(-.4f, -.28f) + new Vector3(-0.2f, 0.14f, 0).normalized * sizeXie);
        if (hitC.collider != null)
        {
            go.transform.position = initPos;
            return;
        }
        RaycastHit2D hitCD = Physics2D.Linecast(go.transform.position + new Vector3(-.4f, -.28f), go.transform.position + new Vector3(-.4f, -.28f) + new Vector3(0.2f, -0.14f, 0).normalized * sizeXie);
        if (hitCD.collider != null)
        {
            go.transform.position = initPos;
            return;
        }
        // At the (-0.4, +0.28) corner, a hit along the down-left ray returns with go left where it
        // is, while the up-right ray below sends go to initPos.
        RaycastHit2D hitS2 = Physics2D.Linecast(go.transform.position + new Vector3(-.4f, .28f), go.transform.position + new Vector3(-.4f, .28f) + new Vector3(-0.2f, -0.14f, 0).normalized * sizeXie);
        if (hitS2.collider != null)
        {
            return;
        }
        RaycastHit2D hitSD = Physics2D.Linecast(go.transform.position + new Vector3(-.4f, .28f), go.transform.position + new Vector3(-.4f, .28f) + new Vector3(0.2f, 0.14f, 0).normalized * sizeXie);
        if (hitSD.collider != null)
        {
            go.transform.position = initPos;
            return;
        }
        RaycastHit2D hitQ2 = Physics2D.Linecast(go.transform.position + new Vector3(.4f, -.28f), go.transform.position + new Vector3(.4f, -.28f) + new Vector3(-0.2f, -0.14f, 0).normalized * sizeXie);
        if (hitQ2.collider != null)
        {
            go.transform.position = initPos;
            return;
        }
        RaycastHit2D hitQD = Physics2D.Linecast(go.transform.position + new Vector3(.4f, -.28f), go.transform.position + new Vector3(.4f, -.28f) + new Vector3(0.2f, 0.14f, 0).normalized * sizeXie);
        if (hitQD.collider != null)
        {
            go.transform.position = initPos;
            return;
        }
        // Reached only when all sixteen probes are clear.
        AlineGrid(go);
    }
    void OnMouseUp()
    {
        GameController.instance.livestockHouseShadow.transform.position = Vector3.right * 1100;
        // A drop needs both the claim from OnMouseDown and a hold of at least 0.5 s; anything else
        // takes the tap path in the else branch.
        if (LandMove.canMove&&dragTime>=0.5f)
        {
            // Casts from the release point; if a collider is found there, the object goes straight
            // back to initPos without trying CanMove.
            if (Physics2D.Raycast(GameController.PcPhoneClickToWorld(), Vector3.forward).collider != null)
            {
                transform.position = initPos;
            }
            else
            {
                // CanMove and AlineGrid run while polyCol is still disabled, so this object's own
                // collider cannot block its probes. The collider is re-enabled only after
                // placement, further down.
                CanMove();
            }
            if (OperatePanelS.instance.isOnEdit)
            {
                ShowAndSetParent();
            }
            // Recomputes the order from the final y with the same formula as Start, replacing any
            // initSortingOrder that CanMove restored.
            sR.sortingOrder = 340 - (int)(340 * ((transform.position.y + 17) / 34));
            polyCol.enabled = true;
            sR.color = Color.white;
            livestockHouseIsMove = false;
            LandMove.canMove = false;
            // Parks the drag proxy out of view at y = -1000.
            SpiritLandMoveShowS.instance.transform.position = Vector3.down * 1000;


            // Plays the landing hop; IED(2) also calls ShowAndSetParent again in edit mode after
            // the hop.
            StartCoroutine("IED", 2);
            AudioController.Play(Resources.Load<AudioClip>("AudioRes/Tool/placeok"),
                    transform.position,
                    false,
                    DontDisScript.instance.otherVolume);
        }
        else
        {
            // Tap path: undoes what OnMouseDown prepared, whether or not a drag was cancelled
            // early.
            polyCol.enabled = true; 
            sR.sortingOrder = initSortingOrder;
            LandMove.canMove = false; 
            // Taps are ignored while editing, after the camera has moved, while a card is being
            // dragged, or over UI or another object. Only a tap that passes all four checks plays
            // the wobble and switches the repertory panel to functionCardsDown.
            if (OperatePanelS.instance.isOnEdit|| CameraMoveAndSize.cameraHasMoved)
            {
                return;
            }
            if (CardItem.isOnDragCard)
            {
                return;
            }
            if (GameController.ClickOverIsUIOrObj())
            {
                return;
            }
            StartCoroutine("IED", 1);
            if (RepertoryPanel.instance.nowShowCardTypeObj != RepertoryPanel.instance.functionCardsDown)
            {
                RepertoryPanel.instance.nowShowCardTypeObj = RepertoryPanel.instance.functionCardsDown;
            }
        }
    }
    /// <summary>
    /// Runs one of two animations: num 1 is a scale wobble, and any other value gives a vibration
    /// and a vertical hop. Both callers start it by its name string, so renaming the method breaks
    /// them without a compile error.
    /// </summary>
    IEnumerator IED(int num)
    {
        // Each phase waits a frame, then moves scaleY by 3 per second and scaleX by 0.5 per
        // second. Y rises past 1.2, falls below 0.9, rises past 1.1, falls below 0.95 and rises
        // past 1, then localScale is snapped to one. At 60 fps Y moves 0.05 per frame, so the
        // first rise takes about 5 frames.
        if (num == 1)
        { 
            float scaleX = 1;
            float scaleY = 1;
            do
            {
                yield return 0;
                scaleX += Time.deltaTime * .5f;
                scaleY += Time.deltaTime * 3f;
                transform.localScale = new Vector3(scaleX, scaleY, 1);
            } while (scaleY <= 1.2f);
            do
            {
                yield return 0;
                scaleX -= Time.deltaTime * .5f;
                scaleY -= Time.deltaTime * 3f;
                transform.localScale = new Vector3(scaleX, scaleY, 1);
            } while (scaleY >= .9f);
            do
            {
                yield return 0;
                scaleX += Time.deltaTime * .5f;
                scaleY += Time.deltaTime * 3f;
                transform.localScale = new Vector3(scaleX, scaleY, 1);
            } while (scaleY <= 1.1f);
            do
            {
                yield return 0;
                scaleX -= Time.deltaTime * .5f;
                scaleY -= Time.deltaTime * 3f;
                transform.localScale = new Vector3(scaleX, scaleY, 1);
            } while (scaleY >= .95f);
            do
            {
                yield return 0;
                scaleX += Time.deltaTime * .5f;
                scaleY += Time.deltaTime * 3f;
                transform.localScale = new Vector3(scaleX, scaleY, 1);
            } while (scaleY <= 1);
            // The snap removes the leftover scale, since the loops stop only after crossing their
            // limits.
            transform.localScale = Vector3.one;
        }
        else
        {
            VibrationController.instance.LightImpact();
            yield return 0;
            // Cleared one frame after the drop; OnMouseDrag sets it on every drag frame.
            OperatePanelS.instance.isOperateUp = false;
            Vector3 initMyPos = transform.position;
            {
                // The height is scale * |sin(4πt)|, which peaks twice in 0.5 s (period 0.25 s).
                // scale loses about t²/2 by time t, so starting from 0.1 it reaches zero near t ≈
                // 0.45 s, and the second hop is much lower.
                float scale = 0.1f;
                float time1 = 0;
                float ff = Mathf.PI * 4;
                do
                {
                    yield return 0;
                    time1 += Time.deltaTime;
                    scale -= time1 * Time.deltaTime;
                    transform.position = initMyPos + Vector3.up * scale * Mathf.Abs(Mathf.Sin(ff * time1));
                } while (time1 <= 0.5f);
                // Snaps back to the exact start so frame-time rounding leaves no offset.
                transform.position = initMyPos;
            }
            if (OperatePanelS.instance.isOnEdit)
            {
                ShowAndSetParent();
            }
        }
    }
    /// <summary>
    /// Makes this object the DynamicCController target and clears targetOODressMove, so only one of
    /// the two fields is set at a time.
    /// </summary>
    void ShowAndSetParent()
    {
        DynamicCController.instance.targetOODressMove = null;
        DynamicCController.instance.targetTTDressMove = this;
    }
    /// <summary>
    /// Final check on a drop: eight probes with the size* lengths from the last drag position. Any
    /// hit restores initPos and initSortingOrder; otherwise the object moves to the release point,
    /// and AlineGrid snaps it and saves it through myPos.
    /// </summary>
    void CanMove()
    {
        // Read before the probes but applied only if all eight are clear.
        Vector2 squidPos = GameController.PcPhoneClickToWorld();
        RaycastHit2D hitZ = Physics2D.Linecast(transform.position, transform.position + Vector3.right * sizeRightLeft);
        if (hitZ.collider != null)
        {
            transform.position = initPos;
            sR.sortingOrder = initSortingOrder;
            return;
        }
        //向右上走一步
        RaycastHit2D hitY = Physics2D.Linecast(transform.position, transform.position + new Vector3(0.2f, 0.14f, 0).normalized * sizeXie);
        if (hitY.collider != null)
        {
            transform.position = initPos;
            sR.sortingOrder = initSortingOrder;
            return;
        }
        RaycastHit2D hitD = Physics2D.Linecast(transform.position, transform.position + Vector3.up * sizeUpDown);
        if (hitD.collider != null)
        {
            transform.position = initPos;
            sR.sortingOrder = initSortingOrder;
            return;
        }
        RaycastHit2D hitS = Physics2D.Linecast(transform.position, transform.position + new Vector3(-0.2f, 0.14f, 0).normalized * sizeXie);
        if (hitS.collider != null)
        {
            transform.position = initPos;
            sR.sortingOrder = initSortingOrder;
            return;
        }
        RaycastHit2D hitY2 = Physics2D.Linecast(transform.position, transform.position + Vector3.left * sizeRightLeft);
        if (hitY2.collider != null)
        {
            transform.position = initPos;
            sR.sortingOrder = initSortingOrder;
            return;
        }
        RaycastHit2D hitX = Physics2D.Linecast(transform.position, transform.position + new Vector3(-0.2f, -0.14f, 0).normalized * sizeXie);
        if (hitX.collider != null)
        {
            transform.position = initPos;
            sR.sortingOrder = initSortingOrder;
            return;
        }
        RaycastHit2D hitC1 = Physics2D.Linecast(transform.position, transform.position + Vector3.down * sizeUpDown);
        if (hitC1.collider != null)
        {
            transform.position = initPos;
            sR.sortingOrder = initSortingOrder;
            return;
        }
        RaycastHit2D hitB = Physics2D.Linecast(transform.position, transform.position + new Vector3(0.2f, -0.14f, 0).normalized * sizeXie);
        if (hitB.collider != null)
        {
            transform.position = initPos;
            sR.sortingOrder = initSortingOrder;
            return;
        }
        // Moved to the release point only now, so AlineGrid probes from there.
        transform.position = squidPos;
        AlineGrid(gameObject);
    }
    /// <summary>
    /// Snaps go beside the collider found by eight longer probes from this object's position, then
    /// checks the new spot with CheckIsOk. go is either the shadow marker during a drag or this
    /// object on a drop; only the latter is saved.
    /// </summary>
    void AlineGrid(GameObject go)
    {
        // index is the direction of the nearest hit (1 right, 2 up, 3 left, 4 down, then the
        // diagonals 5 up-right, 6 up-left, 7 down-left and 8 down-right), or 0 if nothing was hit.
        // dis starts at 10. spiritLandNum stays 10 when no hit is tagged spiritLand.
        int index = 0;
        float dis = 10;
        int spiritLandNum = 10;
        RaycastHit2D hitZ = Physics2D.Linecast(transform.position, transform.position + Vector3.right * canMoveRightLeft);
        if (hitZ.collider != null)
        {
            if (hitZ.transform.tag==Tag.spiritLand)
            {
                spiritLandNum = 1;
            }
            // The first probe is taken without a distance test, so a right-hand hit always becomes
            // the first candidate.
            index = 1;
            dis = Vector3.Distance(transform.position, hitZ.transform.position);
        }
        RaycastHit2D hitY = Physics2D.Linecast(transform.position, transform.position + Vector3.up * canMoveUpDown);
        if (hitY.collider != null)
        {
            // Each later direction tagged spiritLand overwrites spiritLandNum, so the last match
            // in the order 1 to 8 wins, not the nearest.
            if (hitY.transform.tag == Tag.spiritLand)
            {
                spiritLandNum = 2;
            }
            float dis1 = Vector3.Distance(transform.position, hitY.transform.position);
            // Axis probes replace the candidate only when strictly closer, while the diagonal
            // probes use <=, so a diagonal wins a tie.
            if (dis1 < dis)
            {
                index = 2;
                dis = dis1;
            }
        }
        RaycastHit2D hitD = Physics2D.Linecast(transform.position, transform.position + Vector3.left * canMoveRightLeft);
        if (hitD.collider != null)
        {
            if (hitD.transform.tag == Tag.spiritLand)
            {
                spiritLandNum = 3;
            }
            float dis1 = Vector3.Distance(transform.position, hitD.transform.position);
            if (dis1 < dis)
            {
                index = 3;
                dis = dis1;
            }
        }
        RaycastHit2D hitS = Physics2D.Linecast(transform.position, transform.position + Vector3.down * canMoveUpDown);
        if (hitS.collider != null)
        {
            if (hitS.transform.tag == Tag.spiritLand)
            {
                spiritLandNum = 4;
            }
            float dis1 = Vector3.Distance(transform.position, hitS.transform.position);
            if (dis1 < dis)
            {
                index = 4;
                dis = dis1;
            }
        }

        // Adds the number of each diagonal tagged cropLand; only all four together reach 5 + 6 + 7
        // + 8 = 26.
        int cropIndex = 0;
        RaycastHit2D hitC1 = Physics2D.Linecast(transform.position, transform.position + new Vector3(0.2f, 0.14f, 0).normalized * canMoveXie);
        if (hitC1.collider != null)
        {
            if (hitC1.transform.tag == Tag.spiritLand)
            {
                spiritLandNum = 5;
            }
            float dis1 = Vector3.Distance(transform.position, hitC1.transform.position);
            if (dis1 <= dis)
            {
                index = 5;
                dis = dis1;
            }
            if (hitC1.transform.tag == Tag.cropLand)
            {
                cropIndex += 5;
            }
        }
        RaycastHit2D hitC2 = Physics2D.Linecast(transform.position, transform.position + new Vector3(-0.2f, 0.14f, 0).normalized * canMoveXie);
        if (hitC2.collider != null)
        {
            if (hitC2.transform.tag == Tag.spiritLand)
            {
                spiritLandNum = 6;
            }
            float dis1 = Vector3.Distance(transform.position, hitC2.transform.position);
            if (dis1 <= dis)
            {
                index = 6;
                dis = dis1;
            }
            if (hitC2.transform.tag == Tag.cropLand)
            {
                cropIndex += 6;
            }
        }
        RaycastHit2D hitC3 = Physics2D.Linecast(transform.position, transform.position + new Vector3(-0.2f, -0.14f, 0).normalized * canMoveXie);
        if (hitC3.collider != null)
        {
            if (hitC3.transform.tag == Tag.spiritLand)
            {
                spiritLandNum = 7;
            }
            float dis1 = Vector3.Distance(transform.position, hitC3.transform.position);
            if (dis1 <= dis)
            {
                index = 7;
                dis = dis1;
            }
            if (hitC3.transform.tag == Tag.cropLand)
            {
                cropIndex += 7;
            }
        }
        RaycastHit2D hitC4 = Physics2D.Linecast(transform.position, transform.position + new Vector3(0.2f, -0.14f, 0).normalized * canMoveXie);
        if (hitC4.collider != null)
        {
            if (hitC4.transform.tag == Tag.spiritLand)
            {
                spiritLandNum = 8;
            }
            float dis1 = Vector3.Distance(transform.position, hitC4.transform.position);
            if (dis1 <= dis)
            {
                index = 8;
                dis = dis1;
            }
            if (hitC4.transform.tag == Tag.cropLand)
            {
                cropIndex += 8;
            }
        }
        if (cropIndex == 5 + 6 + 7 + 8)
        {
            // When cropLand is on all four diagonals, go is placed two diamond steps, (0.8,
            // -0.56), from the up-left hit.
            go.transform.position = hitC2.transform.position + new Vector3(0.4f, -0.28f, 0) * 2;
        }
        else
        {
            // A spiritLand-tagged hit takes priority over the nearest one.
            if (spiritLandNum != 10)
            {
                switch (spiritLandNum)
                {
                    case 1:
                        // Each case places go three grid steps from the hit collider's transform,
                        // back toward this object: 2.4 horizontally, 1.68 vertically, or (1.2,
                        // 0.84) diagonally. For example, a right-hand hit at (5, 0) puts go at
                        // (2.6, 0).
                        go.transform.position = hitZ.transform.position + Vector3.left * 0.80f * 3;
                        break;
                    case 2:
                        go.transform.position = hitY.transform.position + Vector3.down * 0.56f * 3;
                        break;
                    case 3:
                        go.transform.position = hitD.transform.position + Vector3.right * 0.80f * 3;
                        break;
                    case 4:
                        go.transform.position = hitS.transform.position + Vector3.up * 0.56f * 3;
                        break;
                    case 5:
                        go.transform.position = hitC1.transform.position + new Vector3(-0.40f, -0.28f, 0) * 3;
                        break;
                    case 6:
                        go.transform.position = hitC2.transform.position + new Vector3(0.40f, -0.28f, 0) * 3;
                        break;
                    case 7:
                        go.transform.position = hitC3.transform.position + new Vector3(0.40f, 0.28f, 0) * 3;
                        break;
                    case 8:
                        go.transform.position = hitC4.transform.position + new Vector3(-0.40f, 0.28f, 0) * 3;
                        break;
                    default:
                        GameController.instance.livestockHouseShadow.transform.position = transform.position;
                        break;
                }
            }
            else
            {
                switch (index)
                {
                    case 1:
                        go.transform.position = hitZ.transform.position + Vector3.left * 0.80f * 3;
                        break;
                    case 2:
                        go.transform.position = hitY.transform.position + Vector3.down * 0.56f * 3;
                        break;
                    case 3:
                        go.transform.position = hitD.transform.position + Vector3.right * 0.80f * 3;
                        break;
                    case 4:
                        go.transform.position = hitS.transform.position + Vector3.up * 0.56f * 3;
                        break;
                    case 5:
                        go.transform.position = hitC1.transform.position + new Vector3(-0.40f, -0.28f, 0) * 3;
                        break;
                    case 6:
                        go.transform.position = hitC2.transform.position + new Vector3(0.40f, -0.28f, 0) * 3;
                        break;
                    case 7:
                        go.transform.position = hitC3.transform.position + new Vector3(0.40f, 0.28f, 0) * 3;
                        break;
                    case 8:
                        go.transform.position = hitC4.transform.position + new Vector3(-0.40f, 0.28f, 0) * 3;
                        break;
                    default:
                        // Reached when index is 0, meaning no probe hit anything. go stays where
                        // it is, and the shadow marker is put at this object's position.
                        GameController.instance.livestockHouseShadow.transform.position = transform.position;
                        break;
                }
            }
        }
        // Rejected spots send go back to initPos; for this object that also skips the save below.
        if (!CheckIsOk(go))
        {
            go.transform.position = initPos;
            return;
        }
        // A shadow preview stops here, so only a real drop changes depth or saves anything.
        if (go != gameObject)
        {
            return;
        }
        // Depth follows x: x = 0 gives z = -4 and x = 10 gives -5, so objects further right get a
        // smaller z. Assigning myPos then saves the entry when canSaveDoc is set.
        transform.position = new Vector3(transform.position.x, transform.position.y, (-transform.position.x - 40) / 10);
        myPos = transform.position;
        GameController.instance.livestockHouseShadow.transform.position = Vector3.right * 1100;
    }
    /// <summary>
    /// Returns true only if none of sixteen probes hits. Eight rays leave go's position: 1.2
    /// horizontally, 0.84 vertically, and diagonals of (0.6, 0.42), which are not normalized and
    /// are about 0.73 long. The first hit returns false at once.
    /// </summary>
    bool CheckIsOk(GameObject go)
    {
        RaycastHit2D hitZ = Physics2D.Linecast(go.transform.position, go.transform.position + Vector3.right * 0.4f * 3);
        if (hitZ.collider != null)
        {
            return false;
        }
        RaycastHit2D hitW = Physics2D.Linecast(go.transform.position, go.transform.position + new Vector3(0.2f, 0.14f, 0) * 3);
        if (hitW.collider != null)
        {
            return false;
        }
        RaycastHit2D hitE = Physics2D.Linecast(go.transform.position, go.transform.position + Vector3.up * 0.28f * 3);
        if (hitE.collider != null)
        {
            return false;
        }
        RaycastHit2D hitR = Physics2D.Linecast(go.transform.position, go.transform.position + new Vector3(-0.2f, 0.14f, 0) * 3);
        if (hitR.collider != null)
        {
            return false;
        }
        RaycastHit2D hitY = Physics2D.Linecast(go.transform.position, go.transform.position + Vector3.left * 0.4f * 3);
        if (hitY.collider != null)
        {
            return false;
        }
        RaycastHit2D hitX = Physics2D.Linecast(go.transform.position, go.transform.position + new Vector3(-0.2f, -0.14f, 0) * 3);
        if (hitX.collider != null)
        {
            return false;
        }
        RaycastHit2D hitC = Physics2D.Linecast(go.transform.position, go.transform.position + Vector3.down * 0.28f * 3);
        if (hitC.collider != null)
        {
            return false;
        }
        RaycastHit2D hitV = Physics2D.Linecast(go.transform.position, go.transform.position + new Vector3(0.2f, -0.14f, 0) * 3);
        if (hitV.collider != null)
        {
            return false;
        }
        // The last eight rays start at the four corners (±0.4, ±0.28) and run along the diamond's
        // edges with the same 0.73 length.
        RaycastHit2D hitED = Physics2D.Linecast(go.transform.position + new Vector3(.4f, .28f), go.transform.position + new Vector3(.4f, .28f) + new Vector3(-0.2f, 0.14f, 0) * 3);
        if (hitED.collider != null)
        {
            return false;
        }
        RaycastHit2D hitDC = Physics2D.Linecast(go.transform.position + new Vector3(.4f, .28f), go.transform.position + new Vector3(.4f, .28f) + new Vector3(0.2f, -0.14f, 0) * 3);
        if (hitDC.collider != null)
        {
            return false;
        }
        //左下
        RaycastHit2D hitLD = Physics2D.Linecast(go.transform.position + new Vector3(-.4f, -.28f), go.transform.position + new Vector3(-.4f, -.28f) + new Vector3(-0.2f, 0.14f, 0) * 3);
        if (hitLD.collider != null)
        {
            return false;
        }
        RaycastHit2D hitCD = Physics2D.Linecast(go.transform.position + new Vector3(-.4f, -.28f), go.transform.position + new Vector3(-.4f, -.28f) + new Vector3(0.2f, -0.14f, 0) * 3);
        if (hitCD.collider != null)
        {
            return false;
        }
        RaycastHit2D hitS2 = Physics2D.Linecast(go.transform.position + new Vector3(-.4f, .28f), go.transform.position + new Vector3(-.4f, .28f) + new Vector3(-0.2f, -0.14f, 0) * 3);
        if (hitS2.collider != null)
        {
            return false;
        }
        RaycastHit2D hitSD = Physics2D.Linecast(go.transform.position + new Vector3(-.4f, .28f), go.transform.position + new Vector3(-.4f, .28f) + new Vector3(0.2f, 0.14f, 0) * 3);
        if (hitSD.collider != null)
        {
            return false;
        }
        RaycastHit2D hitQ2 = Physics2D.Linecast(go.transform.position + new Vector3(.4f, -.28f), go.transform.position + new Vector3(.4f, -.28f) + new Vector3(-0.2f, -0.14f, 0) * 3);
        if (hitQ2.collider != null)
        {
            return false;
        }
        RaycastHit2D hitQD = Physics2D.Linecast(go.transform.position + new Vector3(.4f, -.28f), go.transform.position + new Vector3(.4f, -.28f) + new Vector3(0.2f, 0.14f, 0) * 3);
        if (hitQD.collider != null)
        {
            return false;
        }
        // All probes clear; AlineGrid keeps go at the snapped spot.
        return true;
    }
}
