/*
 * Lets the player long-press a livestock house, drag it to a new spot and drop it there. The house
 * snaps against neighbouring objects, and spots where its probes hit other colliders are rejected.
 * OnMouseDown records the start position and probe lengths. OnMouseDrag turns a still hold of over
 * 0.5 s into a drag that hides the house, shows a proxy sprite and runs ShowCropShadow each frame
 * to preview the snapped spot. OnMouseUp either plays a tap wobble or checks the drop through
 * CanMove, AlineGrid and CheckIsOk. All placement tests are 2D linecasts, so the house's own
 * colliders stay off for the whole drag.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Expects a PolygonCollider2D, a SpriteRenderer and a LivestockHouseItem on the same object, plus
/// children named UpPen and DownPen that carry SpriteRenderers.
/// </summary>
public class LivestockHouseLandMove : MonoBehaviour
{
    /// <summary>
    /// Each lazy getter below fetches its component on first use and caches it. Unity's == null
    /// also treats a destroyed component as null, so in that case the getter fetches it again.
    /// </summary>
    PolygonCollider2D _polyCol;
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
    /// <summary>
    /// The getter reports only the house's own order. The setter lays out the whole group from one
    /// base value: UpPen at value-1, the house at value, the animals at value+1 and DownPen at
    /// value+2. Animals therefore draw over the rear pen and under the front pen.
    /// </summary>
    public int sRSortingOrderNum
    {
        get
        {
            return sR.sortingOrder;
        }
        set
        {
            upChildSR.sortingOrder = value - 1;
            downChildSR.sortingOrder = value + 2;

            // Animals are looked up again on every set, among this object and its active children.
            // Only the component type that matches the house type is touched; any other type falls
            // to default and leaves the animals unchanged.
            switch (livestockHouseItem.livestockHouseType)
            {
                case LivestockHouseType.chickenHouse:
                    Chicken[] arrSc = GetComponentsInChildren<Chicken>();
                    foreach (Chicken item in arrSc)
                    {
                        item.SR.sortingOrder = value + 1;
                    }
                    break;
                case LivestockHouseType.cowHouse:
                    Cow[] arrSc1 = GetComponentsInChildren<Cow>();
                    foreach (Cow item in arrSc1)
                    {
                        item.SR.sortingOrder = value + 1;
                    }
                    break;
                case LivestockHouseType.beeHouse:
                    Bee[] arrSc2 = transform.GetComponentsInChildren<Bee>();
                    foreach (Bee item in arrSc2)
                    {
                        item.SR.sortingOrder = value + 1;
                    }
                    break;
                case LivestockHouseType.pigHouse:
                    Pig[] arrSc3 = GetComponentsInChildren<Pig>();
                    foreach (Pig item in arrSc3)
                    {
                        item.SR.sortingOrder = value + 1;
                    }
                    break;
                case LivestockHouseType.sheepHouse:
                    Sheep[] arrSc4 = GetComponentsInChildren<Sheep>();
                    foreach (Sheep item in arrSc4)
                    {
                        item.SR.sortingOrder = value + 1;
                    }
                    break;
                case LivestockHouseType.alpacaHouse:
                    Alpaca[] arrSc5 = GetComponentsInChildren<Alpaca>();
                    foreach (Alpaca item in arrSc5)
                    {
                        item.SR.sortingOrder = value + 1;
                    }
                    break;
                default:
                    break;
            }

            sR.sortingOrder = value;

        }
    }
    SpriteRenderer _upChildSR;
    public SpriteRenderer upChildSR
    {
        get
        {
            if (_upChildSR == null)
            {
                // Transform.Find with a plain name searches only direct children. If no child
                // named UpPen exists, Find returns null and the GetComponent call throws.
                _upChildSR = transform.Find("UpPen").GetComponent<SpriteRenderer>();
            }
            return _upChildSR;
        }
    }
    SpriteRenderer _downChildSR;
    public SpriteRenderer downChildSR
    {
        get
        {
            if (_downChildSR == null)
            {
                // Same lookup as upChildSR, using the direct child named DownPen.
                _downChildSR = transform.Find("DownPen").GetComponent<SpriteRenderer>();
            }
            return _downChildSR;
        }
    }
    LivestockHouseItem _livestockHouseItem;
    public LivestockHouseItem livestockHouseItem
    {
        get
        {
            if (_livestockHouseItem == null)
            {
                _livestockHouseItem = GetComponent<LivestockHouseItem>();
            }
            return _livestockHouseItem;
        }
    }

    PolygonCollider2D[] _AllCollider;
    public PolygonCollider2D[] AllCollider
    {
        get
        {
            if (_AllCollider == null)
            {
                // Gathered once, on first access, from this object and its active children, so
                // colliders added or activated later are not in the array. The drag disables every
                // entry so the placement probes never hit the house itself.
                _AllCollider = GetComponentsInChildren<PolygonCollider2D>();
            }
            return _AllCollider;
        }
    }
    /// <summary>
    /// Position at press time. Every rejected placement, whether of the house or of the preview
    /// shadow, falls back to it.
    /// </summary>
    Vector3 initPos;
    Vector3 initMousePos;

    /// <summary>
    /// Seconds the pointer has been held. It starts at 0.4 in edit mode, so a drag begins after
    /// about 0.1 s instead of 0.5 s.
    /// </summary>
    float dragTime;

    /// <summary>
    /// Recorded at press, before a drag raises the order to 500, and restored when the press ends
    /// as a tap or as a drop on another collider.
    /// </summary>
    public int initSortingOrder;

    /// <summary>
    /// Static, so it is shared by all houses. The drag setup sets it, and IEHideUI clears it
    /// shortly after the drop.
    /// </summary>
    public static bool livestockHouseIsMove;

    private void Start()
    {
        // Maps y from -17..17 onto orders 340..0, so lower houses draw in front. For example, y =
        // 0 gives 340 - (int)(340 * 0.5) = 170, and y = 8.5 gives 340 - 255 = 85. A y outside that
        // range gives an order outside 0..340.
        sRSortingOrderNum = 340 - (int)(340 * ((transform.position.y + 17) / 34));
    }

    private void OnMouseDown()
    {
        // Recorded before the UI check, so OnMouseUp has a value to restore even when the press
        // started over UI.
        initSortingOrder = sR.sortingOrder;
        if (GameController.ClickOverIsUIOrObj())
        {
            return;
        }
        dragTime = 0;
        // LandMove.canMove is a static flag shared with other code. Setting it here arms the drag,
        // and OnMouseDrag clears it if the pointer moves before the hold time is reached.
        LandMove.canMove = true;

        if (OperatePanelS.instance.isOnEdit)
        {
            dragTime = 0.4f;
        }
        initPos = transform.position;
        initMousePos = GameController.PcAndPhoneClickScreen();
        // The probe lengths are reset on every press, overwriting any values set on these public
        // fields. The short size lengths serve the drag preview and CanMove; the longer canMove
        // lengths serve AlineGrid's search for neighbours.
        sizeXie = 0.3f;
        sizeUpDown = 0.42f;
        sizeRightLeft = 0.78f;
        canMoveXie = 1.2f;
        canMoveUpDown = 1.32f;
        canMoveRightLeft = 1.68f;
    }
    public float sizeXie;
    public float sizeRightLeft;
    public float sizeUpDown;
    public float canMoveXie;
    public float canMoveRightLeft;
    public float canMoveUpDown;
    public float alineSize;

    private void OnMouseDrag()
    {
        dragTime += Time.deltaTime;
        if (LandMove.canMove)
        {
            // After a still hold of more than 0.5 s the press becomes a drag. Before that, any
            // pointer movement cancels it for the rest of this press.
            if (dragTime > 0.5f)
            {
                // polyCol is disabled inside this block along with all other colliders, so the
                // setup runs only on the first drag frame of a press.
                if (polyCol.enabled)
                {
                    // Registers this house as the edit panel's current object with the CTLbuts
                    // button set, and clears NowHouseMove.
                    OperatePanelS.instance.EditBG.NowButs = OperatePanelS.instance.EditBG.CTLbuts;
                    OperatePanelS.instance.EditBG.NowEditObj = gameObject;
                    if (!OperatePanelS.instance.EditBG.gameObject.activeSelf)
                    {
                        OperatePanelS.instance.EditBG.gameObject.SetActive(true);
                        // If the upper repository background is within 10 units of its start
                        // position, beforeIsOpen is set and ShowUpDown(true) is called. Otherwise
                        // only the lower panel's toggle button is hidden.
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
                    foreach (PolygonCollider2D item in AllCollider)
                    {
                        item.enabled = false;
                    }
                    // The real house is raised above others and made fully transparent. The
                    // LiveHouseLandMoveShowS proxy takes over its three sprites for display.
                    sR.sortingOrder = 500;
                    downChildSR.sortingOrder = 501;
                    sR.color = new Color(1, 1, 1, 0);
                    upChildSR.color = new Color(1, 1, 1, 0);
                    downChildSR.color = new Color(1, 1, 1, 0);
                    livestockHouseIsMove = true;
                    CameraMoveAndSize.dragOnLand = true;
                    LiveHouseLandMoveShowS.instance.SR.sprite = sR.sprite;
                    LiveHouseLandMoveShowS.instance.upChildSR.sprite = upChildSR.sprite;
                    LiveHouseLandMoveShowS.instance.downChildSR.sprite = downChildSR.sprite;
                }
                // The house itself follows the pointer each frame. The shadow then previews where
                // it would snap, and the proxy is drawn 0.5 units above the house.
                transform.position = GameController.PcPhoneClickToWorld();
                ShowCropShadow(GameController.instance.livestockHouseShadow);
                LiveHouseLandMoveShowS.instance.transform.position =transform.position + Vector3.up * 0.5f;
 
                // Cleared again a frame after release, by IEHideUI and by the landing bounce.
                OperatePanelS.instance.isOperateUp = true;
            }
            else
            {
                // The Mouse X and Mouse Y axes report pointer movement since the last frame. Any
                // motion during the hold therefore clears the flag, and OnMouseUp then treats the
                // press as a tap.
                if (Mathf.Abs(Input.GetAxis("Mouse X")) + Mathf.Abs(Input.GetAxis("Mouse Y")) > 0)
                {
                    LandMove.canMove = false;
                }
            }
        }

    }
    /// <summary>
    /// Moves the shadow object go to preview the snapped spot while dragging. The first eight
    /// linecasts run from the house's current position with the short size lengths. A hit sends go
    /// to initPos, except on the three downward-facing probes, which return with go left at (1100,
    /// 0, 0). The next eight start from the points offset by (±0.4, ±0.28) around go, which the
    /// first line has just put at (1100, 0, 0). If nothing is hit, AlineGrid places go.
    /// </summary>
    void ShowCropShadow(GameObject go)
    {
        // Parks the shadow first, so any return that does not move go leaves it at this parked
        // position.
        GameController.instance.livestockHouseShadow.transform.position = Vector3.right * 1100;
        RaycastHit2D hit = Physics2D.Linecast(transform.position, transform.position + Vector3.right * sizeRightLeft);
        if (hit.collider != null)
        {
            go.transform.position = initPos; return;
        }
        // (0.2, 0.14) normalized is about (0.819, 0.573), so with sizeXie = 0.3 this probe reaches
        // about (0.25, 0.17) from the house. That is the same slope as the (0.4, 0.28) offsets
        // used below.
        RaycastHit2D hitxiebarry2 = Physics2D.Linecast(transform.position, transform.position + new Vector3(0.2f, 0.14f, 0).normalized * sizeXie);
        if (hitxiebarry2.collider != null)
        {
            go.transform.position = initPos; return;
        }
        RaycastHit2D hitupbarry = Physics2D.Linecast(transform.position, transform.position + Vector3.up * sizeUpDown);
        if (hitupbarry.collider != null)
        {
            go.transform.position = initPos; return;
        }
        RaycastHit2D hitxiebarry1 = Physics2D.Linecast(transform.position, transform.position + new Vector3(-0.2f, 0.14f, 0).normalized * sizeXie);
        if (hitxiebarry1.collider != null)
        {
            go.transform.position = initPos; return;
        }
        RaycastHit2D hitleftbarry = Physics2D.Linecast(transform.position, transform.position + Vector3.left * sizeRightLeft);
        if (hitleftbarry.collider != null)
        {
            go.transform.position = initPos; return;
        }
        RaycastHit2D hitxiebarry3 = Physics2D.Linecast(transform.position, transform.position + new Vector3(-0.2f, -0.14f, 0).normalized * sizeXie);
        if (hitxiebarry3.collider != null)
        {
            return;
        }
        RaycastHit2D hitdownbarry = Physics2D.Linecast(transform.position, transform.position + Vector3.down * sizeUpDown);
        if (hitdownbarry.collider != null)
        {
            return;
        }
        RaycastHit2D hitxiebarry = Physics2D.Linecast(transform.position, transform.position + new Vector3(0.2f, -0.14f, 0).normalized * sizeXie);
        if (hitxiebarry.collider != null)
        {
            print(hitxiebarry.collider.name);
            return;
        }

        // Unlike the eight probes above, these start from go's position, not from the house.
        RaycastHit2D hitxiebarry15 = Physics2D.Linecast(go.transform.position + new Vector3(0.4f, 0.28f), go.transform.position + new Vector3(0.4f, 0.28f) + new Vector3(-0.2f, 0.14f, 0).normalized * sizeXie);
        if (hitxiebarry15.collider != null)
        {
            print(hitxiebarry15.collider.name);
            go.transform.position = initPos; return;
        }
        RaycastHit2D hitxiebarry14 = Physics2D.Linecast(go.transform.position + new Vector3(0.4f, 0.28f), go.transform.position + new Vector3(0.4f, 0.28f) + new Vector3(0.2f, -0.14f, 0).normalized * sizeXie);
        if (hitxiebarry14.collider != null)
        {
            print(hitxiebarry14.collider.name);
            go.transform.position = initPos; return;
        }
        RaycastHit2D hitxiebarry12 = Physics2D.Linecast(go.transform.position + new Vector3(-0.4f, -0.28f), go.transform.position + new Vector3(-0.4f, -0.28f) + new Vector3(-0.2f, 0.14f, 0).normalized * sizeXie);
        if (hitxiebarry12.collider != null)
        {
            go.transform.position = initPos; return;
        }
        RaycastHit2D hitxiebarry2_ = Physics2D.Linecast(go.transform.position + new Vector3(-0.4f, -0.28f), go.transform.position + new Vector3(-0.4f, -0.28f) + new Vector3(0.2f, -0.14f, 0).normalized * sizeXie);
        if (hitxiebarry2_.collider != null)
        {
            go.transform.position = initPos; return;
        }
        RaycastHit2D hitxiebarry1_ = Physics2D.Linecast(go.transform.position + new Vector3(-0.4f, 0.28f), go.transform.position + new Vector3(-0.4f, 0.28f) + new Vector3(-0.2f, -0.14f, 0).normalized * sizeXie);
        if (hitxiebarry1_.collider != null)
        {
            return;
        }
        RaycastHit2D hitxiebarry3_ = Physics2D.Linecast(go.transform.position + new Vector3(-0.4f, 0.28f), go.transform.position + new Vector3(-0.4f, 0.28f) + new Vector3(0.2f, 0.14f, 0).normalized * sizeXie);
        if (hitxiebarry3_.collider != null)
        {
            go.transform.position = initPos; return;
        }
        RaycastHit2D hitxiebarry15_ = Physics2D.Linecast(go.transform.position + new Vector3(0.4f, -0.28f), go.transform.position + new Vector3(0.4f, -0.28f) + new Vector3(-0.2f, -0.14f, 0).normalized * sizeXie);
        if (hitxiebarry15_.collider != null)
        {
            go.transform.position = initPos; return;
        }
        RaycastHit2D hitxiebarry14_ = Physics2D.Linecast(go.transform.position + new Vector3(0.4f, -0.28f), go.transform.position + new Vector3(0.4f, -0.28f) + new Vector3(0.2f, 0.14f, 0).normalized * sizeXie);
        if (hitxiebarry14_.collider != null)
        {
            go.transform.position = initPos; return;
        }
        // Reached only when all sixteen probes miss. AlineGrid then moves go, not the house.
        AlineGrid(go);
    }

    private void OnMouseUp()
    {
        GameController.instance.livestockHouseShadow.transform.position = Vector3.right * 1100;
        // A tap is a press whose drag was cancelled by movement or that was released before 0.5 s
        // of holding.
        if (!LandMove.canMove || dragTime < 0.5f)
        {
            polyCol.enabled = true;
            sR.sortingOrder = initSortingOrder;
            LandMove.canMove = false;
            // The wobble is skipped while editing or during an operation, after the camera has
            // moved, while a card is being dragged, or when ClickOverIsUIOrObj reports the release
            // over UI or an object.
            if (OperatePanelS.instance.isOnEdit || OperatePanelS.instance.isOperateUp || CameraMoveAndSize.cameraHasMoved || CardItem.isOnDragCard || GameController.ClickOverIsUIOrObj())
            {
                return;
            }
            // Started by name, so the coroutine can also be stopped by name. The argument 1
            // selects the squash-and-stretch branch.
            StartCoroutine("IEDD", 1);
            return;
        }
        // The house's colliders are still disabled here, so any collider reported at the release
        // point belongs to something else. In that case the house goes back to initPos.
        RaycastHit2D hit = Physics2D.Raycast(GameController.PcPhoneClickToWorld(), Vector3.forward);
        if (hit.collider != null)
        {
            transform.position = initPos;
            polyCol.enabled = true;
            sR.sortingOrder = initSortingOrder;
            // The setter recomputes every order from the restored y, including the house's own,
            // which overrides the initSortingOrder just written.
            sRSortingOrderNum = 340 - (int)(340 * ((transform.position.y + 17) / 34));
        }
        else
        {
            // CanMove may move the house to the pointer and snap it, or return it to initPos.
            // Either way the order is then recomputed from the final y.
            CanMove();
            sRSortingOrderNum = 340 - (int)(340 * ((transform.position.y + 17) / 34));
        }
        // Re-enabled only after the placement tests, so those tests never hit the house's own
        // colliders.
        foreach (PolygonCollider2D item in AllCollider)
        {
            item.enabled = true;
        }
        StartCoroutine(IEHideUI());
        sR.color = new Color(1, 1, 1, 1);
        upChildSR.color = new Color(1, 1, 1, 1);
        downChildSR.color = new Color(1, 1, 1, 1);
        LandMove.canMove = false;
        // Moves the drag proxy to y = -1000, away from the map.
        LiveHouseLandMoveShowS.instance.transform.position = Vector3.down * 1000;
        // The argument 2 selects the vibration and landing bounce.
        StartCoroutine("IEDD", 2);

        AudioController.Play(Resources.Load<AudioClip>("AudioRes/Tool/placeok"), transform.position, false, DontDisScript.instance.otherVolume);
    }

    /// <summary>
    /// Animates scale or position frame by frame, chosen by num. The value 1 gives a
    /// squash-and-stretch after a tap; any other value gives a vibration and a short bounce after a
    /// drop.
    /// </summary>
    IEnumerator IEDD(int num)
    {
        if (num == 1)
        {
            float scaleX = 1;
            float scaleY = 1;
            // Y scale moves at 3 units/s and X at 0.5 units/s through the targets 1.2, 0.9, 1.1,
            // 0.95 and 1, each loop running until Y passes its target. At 60 fps Y steps about
            // 0.05 a frame, so the first rise takes about four or five frames. X drifts at its own
            // rate, so the last line resets both axes.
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

            // Waits one frame before clearing isOperateUp, so the flag is still true during the
            // release frame.
            yield return null;
            OperatePanelS.instance.isOperateUp = false;
            Vector3 initMyPos = transform.position;
            float Speed = 0.1f;
            // anVel is 4π, so |sin(anVel * time)| completes a hop every 0.25 s, giving two hops in
            // the 0.5 s loop.
            float anVel = 12.566371f;
            float time = 0;
            //上蹦下跳
            do
            {
                yield return null;
                time += Time.deltaTime;
                // Over the loop Speed shrinks by about time²/2. The first hop peaks near t = 0.125
                // at about 0.092 units, and the second near t = 0.375 at about 0.03 units.
                Speed -= time * Time.deltaTime;
                transform.position = initMyPos + Vector3.up * Speed * Mathf.Abs(Mathf.Sin(anVel * time));
            } while (time <= 0.5f);
            // Snaps back exactly, since the last frame can end at a nonzero offset.
            transform.position = initMyPos;
        }
    }

    /// <summary>
    /// Clears isOperateUp after one frame, and keeps livestockHouseIsMove true for two frames plus
    /// 0.2 s after a drop.
    /// </summary>
    IEnumerator IEHideUI()
    {
        yield return null;
        OperatePanelS.instance.isOperateUp = false;
        yield return null;
        yield return new WaitForSeconds(0.2f);
        livestockHouseIsMove = false;
    }

    /// <summary>
    /// Runs the release check through eight linecasts from the house's current position, using the
    /// short size lengths. Any hit returns the house to initPos with its recorded order. If all
    /// miss, the house is set to the pointer's world point, and AlineGrid snaps and checks it.
    /// </summary>
    void CanMove()
    {
        // Stored as a Vector2, so assigning it to the position later sets z to 0.
        Vector2 pos = GameController.PcPhoneClickToWorld();
        RaycastHit2D hit = Physics2D.Linecast(transform.position, transform.position + Vector3.right * sizeRightLeft);

        if (hit.collider != null)
        {
            transform.position = initPos;
            sR.sortingOrder = initSortingOrder;
            return;
        }
        RaycastHit2D hitxiebarry2 = Physics2D.Linecast(transform.position, transform.position + new Vector3(0.2f, 0.14f, 0).normalized * sizeXie);
        if (hitxiebarry2.collider != null)
        {
            transform.position = initPos;
            sR.sortingOrder = initSortingOrder;
            return;
        }

        RaycastHit2D hitupbarry = Physics2D.Linecast(transform.position, transform.position + Vector3.up * sizeUpDown);
        if (hitupbarry.collider != null)
        {
            transform.position = initPos;
            sR.sortingOrder = initSortingOrder;
            return;
        }

        RaycastHit2D hitxiebarry1 = Physics2D.Linecast(transform.position, transform.position + new Vector3(-0.2f, 0.14f, 0).normalized * sizeXie);
        if (hitxiebarry1.collider != null)
        {
            transform.position = initPos;
            sR.sortingOrder = initSortingOrder;
            return;
        }
        RaycastHit2D hithitleftbarry = Physics2D.Linecast(transform.position, transform.position + Vector3.left * sizeRightLeft);
        if (hithitleftbarry.collider != null)
        {
            transform.position = initPos;
            sR.sortingOrder = initSortingOrder;
            return;
        }

        RaycastHit2D hitxiebarry3 = Physics2D.Linecast(transform.position, transform.position + new Vector3(-0.2f, -0.14f, 0).normalized * sizeXie);
        if (hitxiebarry3.collider != null)
        {
            transform.position = initPos;
            sR.sortingOrder = initSortingOrder;
            return;
        }
        RaycastHit2D hitdownbarry = Physics2D.Linecast(transform.position, transform.position + Vector3.down * sizeUpDown);
        if (hitdownbarry.collider != null)
        {
            transform.position = initPos;
            sR.sortingOrder = initSortingOrder;
            return;
        }
        RaycastHit2D hitxiebarry = Physics2D.Linecast(transform.position, transform.position + new Vector3(0.2f, -0.14f, 0).normalized * sizeXie);
        if (hitxiebarry.collider != null)
        {
            transform.position = initPos;
            sR.sortingOrder = initSortingOrder;
            return;
        }

        transform.position = pos;
        AlineGrid(gameObject);
    }
    /// <summary>
    /// Picks where go snaps from eight longer linecasts around the house, using the canMove
    /// lengths, then verifies the result with CheckIsOk. Each probe that hits records its direction
    /// index 1–8. isLive keeps the last index whose hit is tagged livestockLand, and maxType the
    /// hit object nearest to the house. allCorp sums the diagonal indices tagged cropLand. go is
    /// then placed at a fixed offset from the chosen object. Only when go is this house is the
    /// result stored in livestockHouseItem.myPos.
    /// </summary>
    void AlineGrid(GameObject go)
    {

        // Because maxSirs starts at 10, a hit object more than 10 units away never becomes the
        // nearest. An isLive of 10 means no livestockLand hit was found.
        int maxType = 0;
        float maxSirs = 10;
        int isLive = 10;
        // This probe points right and is index 1. Up is 2, left is 3 and down is 4. The diagonals
        // are 5 up-right, 6 up-left, 7 down-left and 8 down-right.
        RaycastHit2D hitLef = Physics2D.Linecast(transform.position, transform.position + Vector3.right * canMoveRightLeft);

        if (hitLef.collider != null)
        {
            if (hitLef.transform.tag == Tag.livestockLand)
            {
                isLive = 1;
            }
            maxType = 1;
            // Distance is measured to the hit object's transform position, not to the point the
            // line touched.
            maxSirs = Vector3.Distance(transform.position, hitLef.transform.position);
        }
        RaycastHit2D hitTop = Physics2D.Linecast(transform.position, transform.position + Vector3.up * canMoveUpDown);
        if (hitTop.collider != null)

        {
            if (hitTop.transform.tag == Tag.livestockLand)
            {
                isLive = 2;
            }
            float s = Vector3.Distance(transform.position, hitTop.transform.position);
            if (s < maxSirs)
            {
                maxType = 2;
                maxSirs = s;
            }
        }
        RaycastHit2D hitRight = Physics2D.Linecast(transform.position, transform.position + Vector3.left * canMoveRightLeft);
        if (hitRight.collider != null)
        {
            if (hitRight.transform.tag == Tag.livestockLand)
            {
                isLive = 3;
            }

            float s = Vector3.Distance(transform.position, hitRight.transform.position);
            if (s < maxSirs)
            {
                maxType = 3;
                maxSirs = s;
            }

        }
        RaycastHit2D hitDown = Physics2D.Linecast(transform.position, transform.position + Vector3.down * canMoveUpDown);
        if (hitDown.collider != null)
        {
            if (hitDown.transform.tag == Tag.livestockLand)
            {
                isLive = 4;
            }
            float s = Vector3.Distance(transform.position, hitDown.transform.position);
            if (s < maxSirs)
            {
                maxType = 4;
                maxSirs = s;
            }
        }
        int allCorp = 0;
        RaycastHit2D hitTopX1 = Physics2D.Linecast(transform.position, transform.position + new Vector3(0.2f, 0.14f, 0).normalized * canMoveXie);
        if (hitTopX1.collider != null)
        {
            if (hitTopX1.transform.tag == Tag.livestockLand)
            {
                isLive = 5;
            }

            // The diagonal probes compare with <=, so on equal distance a diagonal replaces the
            // hit chosen before it.
            float s = Vector3.Distance(transform.position, hitTopX1.transform.position);
            if (s <= maxSirs)
            {
                maxType = 5;
                maxSirs = s;
            }
            // allCorp gains 5, 6, 7 or 8 for each diagonal hit tagged cropLand. The sum reaches 26
            // only when all four diagonals hit cropLand, since any set that misses one index is
            // smaller.
            if (hitTopX1.transform.tag == Tag.cropLand)
            {
                allCorp += 5;
            }
        }
        RaycastHit2D hitTopX2 = Physics2D.Linecast(transform.position, transform.position + new Vector3(-0.2f, 0.14f, 0).normalized * canMoveXie);
        if (hitTopX2.collider != null)
        {
            if (hitTopX2.transform.tag == Tag.livestockLand)
            {
                isLive = 6;
            }

            float s = Vector3.Distance(transform.position, hitTopX2.transform.position);
            if (s <= maxSirs)
            {
                maxType = 6;
                maxSirs = s;
            }
            if (hitTopX2.transform.tag == Tag.cropLand)
            {
                allCorp += 6;
            }
        }
        RaycastHit2D hitDownX1 = Physics2D.Linecast(transform.position, transform.position + new Vector3(-0.2f, -0.14f, 0).normalized * canMoveXie);
        if (hitDownX1.collider != null)
        {
            if (hitDownX1.transform.tag == Tag.livestockLand)
            {
                isLive = 7;
            }

            float s = Vector3.Distance(transform.position, hitDownX1.transform.position);
            if (s <= maxSirs)
            {
                maxType = 7;
                maxSirs = s;
            }
            if (hitDownX1.transform.tag == Tag.cropLand)
            {
                allCorp += 7;
            }
        }
        RaycastHit2D hitDownX2 = Physics2D.Linecast(transform.position, transform.position + new Vector3(0.2f, -0.14f, 0).normalized * canMoveXie);
        if (hitDownX2.collider != null)
        {
            if (hitDownX2.transform.tag == Tag.livestockLand)
            {
                isLive = 8;
            }

            float s = Vector3.Distance(transform.position, hitDownX2.transform.position);
            if (s <= maxSirs)
            {
                maxType = 8;
                maxSirs = s;
            }
            if (hitDownX2.transform.tag == Tag.cropLand)
            {
                allCorp += 8;
            }
        }
        // With crop-tagged objects on all four diagonals, go goes to the up-left object's position
        // plus (0.8, -0.56). For example, an object at (2, 3) puts go at (2.8, 2.44).
        if (allCorp == 26)
        {
            go.transform.position = hitTopX2.transform.position + new Vector3(0.8f, -0.56f, 0);
        }
        else
        {

            // A livestockLand hit takes priority over the nearest hit.
            if (isLive != 10)
            {
                switch (isLive)
                {
                    case 1:
                        // The axis offsets are 0.8 * 3 = 2.4 horizontally and 0.56 * 3 = 1.68
                        // vertically, placing go on the house's side of the hit object. For
                        // example, an object at (5, 1) found by the rightward probe puts go at
                        // (2.6, 1).
                        go.transform.position = hitLef.transform.position + Vector3.left * 0.8f * 3;
                        break;
                    case 2:
                        go.transform.position = hitTop.transform.position + Vector3.down * 0.56f * 3;
                        break;
                    case 3:
                        go.transform.position = hitRight.transform.position + Vector3.right * 0.8f * 3;
                        break;
                    case 4:
                        go.transform.position = hitDown.transform.position + Vector3.up * 0.56f * 3;
                        break;
                    case 5:
                        // The diagonal offsets are (0.4, 0.28) * 3 = (1.2, 0.84), pointing back
                        // toward the house.
                        go.transform.position = hitTopX1.transform.position + new Vector3(-0.4f, -0.28f, 0) * 3;
                        break;
                    case 6:
                        go.transform.position = hitTopX2.transform.position + new Vector3(0.4f, -0.28f, 0) * 3;
                        break;
                    case 7:
                        go.transform.position = hitDownX1.transform.position + new Vector3(0.4f, 0.28f, 0) * 3;
                        break;
                    case 8:
                        go.transform.position = hitDownX2.transform.position + new Vector3(-0.4f, 0.28f, 0) * 3;
                        break;
                    default:
                        GameController.instance.livestockHouseShadow.transform.position = transform.position;
                        break;
                }
            }
            else
            {

                switch (maxType)
                {
                    case 1:
                        go.transform.position = hitLef.transform.position + Vector3.left * 0.8f * 3;
                        break;
                    case 2:
                        go.transform.position = hitTop.transform.position + Vector3.down * 0.56f * 3;
                        break;
                    case 3:
                        go.transform.position = hitRight.transform.position + Vector3.right * 0.8f * 3;
                        break;
                    case 4:
                        go.transform.position = hitDown.transform.position + Vector3.up * 0.56f * 3;
                        break;
                    case 5:
                        go.transform.position = hitTopX1.transform.position + new Vector3(-0.4f, -0.28f, 0) * 3;
                        break;
                    case 6:
                        go.transform.position = hitTopX2.transform.position + new Vector3(0.4f, -0.28f, 0) * 3;
                        break;
                    case 7:
                        go.transform.position = hitDownX1.transform.position + new Vector3(0.4f, 0.28f, 0) * 3;
                        break;
                    case 8:
                        go.transform.position = hitDownX2.transform.position + new Vector3(-0.4f, 0.28f, 0) * 3;
                        break;
                    default:
                        // When nothing is hit (maxType 0), go is not moved; the shadow is placed
                        // at the house's position instead.
                        GameController.instance.livestockHouseShadow.transform.position = transform.position;
                        break;
                }
            }
        }
        // Whatever was chosen, a failed CheckIsOk sends go back to initPos.
        if (!CheckIsOk(go))
        {
            go.transform.position = initPos;
            return;
        }
        // For the shadow preview the method stops here. Only a real drop updates myPos and parks
        // the shadow.
        if (go != gameObject)
        {
            return;
        }
        livestockHouseItem.myPos = transform.position;
        GameController.instance.livestockHouseShadow.transform.position = Vector3.right * 1100;
    }
    /// <summary>
    /// Returns false if any of sixteen fixed-length linecasts around go meets a collider. Eight
    /// start at the centre: 1.2 units left and right, 0.84 up and down, and (±0.6, ±0.42) on the
    /// diagonals. The other eight start at the points (±0.4, ±0.28), two from each along the other
    /// diagonal. For example, from (0.4, 0.28) they reach (-0.2, 0.70) and (1.0, -0.14). These
    /// lengths do not depend on the size or canMove fields.
    /// </summary>
    bool CheckIsOk(GameObject go)
    {

        RaycastHit2D hit = Physics2D.Linecast(go.transform.position, go.transform.position + Vector3.right * 0.4f * 3);
        if (hit.collider != null)
        {
            return false;
        }
        RaycastHit2D hitxiebarry2 = Physics2D.Linecast(go.transform.position, go.transform.position + new Vector3(0.2f, 0.14f, 0) * 3);
        if (hitxiebarry2.collider != null)
        {
            return false;
        }

        RaycastHit2D hitupbarry = Physics2D.Linecast(go.transform.position, go.transform.position + Vector3.up * 0.28f * 3);
        if (hitupbarry.collider != null)
        {
            return false;
        }

        RaycastHit2D hitxiebarry1 = Physics2D.Linecast(go.transform.position, go.transform.position + new Vector3(-0.2f, 0.14f, 0) * 3);
        if (hitxiebarry1.collider != null)
        {
            return false;
        }
        RaycastHit2D hithitleftbarry = Physics2D.Linecast(go.transform.position, go.transform.position + Vector3.left * 0.4f * 3);
        if (hithitleftbarry.collider != null)
        {
            return false;
        }

        RaycastHit2D hitxiebarry3 = Physics2D.Linecast(go.transform.position, go.transform.position + new Vector3(-0.2f, -0.14f, 0) * 3);
        if (hitxiebarry3.collider != null)
        {
            return false;
        }
        RaycastHit2D hitdownbarry = Physics2D.Linecast(go.transform.position, go.transform.position + Vector3.down * 0.28f * 3);
        if (hitdownbarry.collider != null)
        {
            return false;
        }
        RaycastHit2D hitxiebarry = Physics2D.Linecast(go.transform.position, go.transform.position + new Vector3(0.2f, -0.14f, 0) * 3);
        if (hitxiebarry.collider != null)
        {
            return false;
        }
        RaycastHit2D hitxiebarry15 = Physics2D.Linecast(go.transform.position + new Vector3(0.4f, 0.28f), go.transform.position + new Vector3(0.4f, 0.28f) + new Vector3(-0.2f, 0.14f, 0) * 3);
        if (hitxiebarry15.collider != null)
        {
            return false;
        }
        RaycastHit2D hitxiebarry14 = Physics2D.Linecast(go.transform.position + new Vector3(0.4f, 0.28f), go.transform.position + new Vector3(0.4f, 0.28f) + new Vector3(0.2f, -0.14f, 0) * 3);
        if (hitxiebarry14.collider != null)
        {
            return false;
        }
        RaycastHit2D hitxiebarry12 = Physics2D.Linecast(go.transform.position + new Vector3(-0.4f, -0.28f), go.transform.position + new Vector3(-0.4f, -0.28f) + new Vector3(-0.2f, 0.14f, 0) * 3);
        if (hitxiebarry12.collider != null)
        {
            return false;
        }
        RaycastHit2D hitxiebarry2_ = Physics2D.Linecast(go.transform.position + new Vector3(-0.4f, -0.28f), go.transform.position + new Vector3(-0.4f, -0.28f) + new Vector3(0.2f, -0.14f, 0) * 3);
        if (hitxiebarry2_.collider != null)
        {
            return false;
        }
        RaycastHit2D hitxiebarry1_ = Physics2D.Linecast(go.transform.position + new Vector3(-0.4f, 0.28f), go.transform.position + new Vector3(-0.4f, 0.28f) + new Vector3(-0.2f, -0.14f, 0) * 3);
        if (hitxiebarry1_.collider != null)
        {
            return false;
        }
        RaycastHit2D hitxiebarry3_ = Physics2D.Linecast(go.transform.position + new Vector3(-0.4f, 0.28f), go.transform.position + new Vector3(-0.4f, 0.28f) + new Vector3(0.2f, 0.14f, 0) * 3);
        if (hitxiebarry3_.collider != null)
        {
            return false;
        }
        RaycastHit2D hitxiebarry15_ = Physics2D.Linecast(go.transform.position + new Vector3(0.4f, -0.28f), go.transform.position + new Vector3(0.4f, -0.28f) + new Vector3(-0.2f, -0.14f, 0) * 3);
        if (hitxiebarry15_.collider != null)
        {
            return false;
        }
        RaycastHit2D hitxiebarry14_ = Physics2D.Linecast(go.transform.position + new Vector3(0.4f, -0.28f), go.transform.position + new Vector3(0.4f, -0.28f) + new Vector3(0.2f, 0.14f, 0) * 3);
        if (hitxiebarry14_.collider != null)
        {
            return false;
        }

        return true;
    }
}
