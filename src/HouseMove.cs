/*
 * Lets the player long-press a building, drag it across the map and drop it where a placement
 * check allows, then saves the new position. The press, drag and release callbacks share dragTime,
 * canPlace, moveNoOk and the static LandMove.canMove flag. The press starts a timer. Each drag
 * frame either cancels on early pointer movement or, once past half a second, lifts the house and
 * moves it and a coloured shadow under the pointer. The release puts the house down, stores its
 * position by object name and plays a bounce.
 */
using UnityEngine;

public class HouseMove : MonoBehaviour
{
    private PolygonCollider2D _polyCol;
    private SpriteRenderer _SR;

    public PolygonCollider2D polyCol => _polyCol == null ? _polyCol = GetComponent<PolygonCollider2D>() : _polyCol;// 碰撞体的缓存
    public SpriteRenderer SR => _SR == null ? _SR = GetComponent<SpriteRenderer>() : _SR;// 精灵渲染组件的缓存

    /// <summary>
    /// Position the house had before the current lift; HouseNoButton moves the house back here.
    /// </summary>
    public Vector3 initPos;
    /// <summary>
    /// Set when a drop fails the placement check; while set, the next lift keeps the older initPos
    /// instead of overwriting it.
    /// </summary>
    public bool moveNoOk;

    /// <summary>
    /// Seconds the pointer has been held; the house lifts only once this passes 0.5.
    /// </summary>
    private float dragTime;
    private void Start()
    {

        houseNoMove = true;
    }
    /// <summary>
    /// False only between press and release of this house.
    /// </summary>
    public bool houseNoMove;
    private void OnMouseDown()
    {
        dragTime = 0;
        // Set on every press; the drag handler clears it on early movement, and release always
        // clears it.
        LandMove.canMove = true;
        if (OperatePanelS.instance.isOnEdit)
        {
            // In edit mode the timer starts at 0.2, so the lift comes after 0.3 s of holding
            // instead of 0.5 s.
            dragTime = 0.2f;
        }
        houseNoMove = false;
    }

    Vector3 fingerPos;
    bool canPlace;
    private void OnMouseDrag()
    {
        dragTime += Time.deltaTime;
        if (LandMove.canMove)
        {
            if (dragTime > 0.5f)
            {
                // The collider doubles as a lifted marker: it is disabled below, so this setup
                // block runs once per lift, and OnMouseUp uses its disabled state to know a lift
                // happened.
                if (polyCol.enabled)
                {
                    OperatePanelS.instance.EditBG.NowButs = OperatePanelS.instance.EditBG.CTLbuts;
                    if (!OperatePanelS.instance.EditBG.gameObject.activeSelf)
                    {
                        OperatePanelS.instance.EditBG.gameObject.SetActive(true);
                        // If the upper storage panel sits within 10 units of its start position,
                        // beforeIsOpen is set and ShowUpDown(true) is called; otherwise only the
                        // lower open/close button is hidden.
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
                    if (!moveNoOk)
                    {
                        initPos = transform.position;
                    }

                    moveNoOk = false;
                    OperatePanelS.instance.EditBG.NowHouseMove = this;
                    polyCol.enabled = false;

                    // Orders 888 for the house, 887 for the shadow and 889 for child sprites keep
                    // the carried house above the map, with its shadow just beneath and its parts
                    // just above.
                    SR.sortingOrder = 888;
                    GameController.instance.HouseShadowSR.sortingOrder = 887;
                    switch (name)
                    {
                        case "Unclockhouse":
                            UnclockHouse.instance.S1.sortingOrder = SR.sortingOrder + 1;
                            UnclockHouse.instance.S2.sortingOrder = SR.sortingOrder + 1;
                            break;
                        case "DingDanhouse":
                            SpriteRenderer[] allChildSR = GetComponent<DingDanHouse>().allChildSR;
                            for (int i = 0; i < allChildSR.Length; i++)
                            {
                                allChildSR[i].sortingOrder = SR.sortingOrder + 1;
                            }
                            break;
                        case "ShangDianhouse":

                            ShangDianHouse.instance.StorePersonSR.sortingOrder = SR.sortingOrder + 1;
                            break;
                        case "ZhuRenhouse":
                            ZhuRenHouse.instance.Fx.sortingOrder = SR.sortingOrder + 1;
                            ZhuRenHouse.instance.Yf.sortingOrder = SR.sortingOrder + 1;
                            break;
                        case "JingLinghouse":
                            JingLingHouse.instance.Fan.sortingOrder = SR.sortingOrder + 1;
                            // The spirit's Box stays off while this house is carried; OnMouseUp
                            // turns it back on at every release.
                            ElderSpirit.instance.Box.enabled = false;
                            break;

                        default:
                            break;
                    }
                }
                fingerPos = GameController.PcPhoneClickToWorld();
                GameController.instance.HouseShadowSR.transform.position = fingerPos;
                transform.position = new Vector3(fingerPos.x, fingerPos.y);

                transform.position = new Vector3(transform.position.x, transform.position.y, 20);
                // The shadow turns green and canPlace becomes true only when
                // RayLineTest.RayLineCheck accepts the pointer position with these extents;
                // OnMouseUp reads canPlace.
                if (RayLineTest.RayLineCheck(fingerPos, new Vector3(2.4f, 1.68f), new Vector3(-2.4f, 1.68f), 7, 7))
                {
                    GameController.instance.HouseShadowSR.color = Color.green;
                    canPlace = true;
                }
                else
                {
                    GameController.instance.HouseShadowSR.color = Color.red;
                    canPlace = false;
                }
            }
            else
            {
                // Any pointer movement before the long-press threshold clears canMove, so this
                // handler does nothing more until the next press.
                if (Mathf.Abs(Input.GetAxis("Mouse X")) + Mathf.Abs(Input.GetAxis("Mouse Y")) > 0)
                {
                    LandMove.canMove = false;
                }
            }
        }
    }
    private void OnMouseUp()
    {
        // Only a house lifted during this press is placed; a short tap goes straight to the shared
        // cleanup at the end.
        if (dragTime > 0.5f && !polyCol.enabled)
        {
            polyCol.enabled = true;
            // The shadow is hidden by parking it 100 units up rather than disabling it.
            GameController.instance.HouseShadowSR.transform.position = Vector3.up * 100;
            if (canPlace)
            {
                // Maps y in -17..17 onto orders 340..0 so lower buildings draw in front: y = 0
                // gives 340 - (int)(340 * 17 / 34) = 170, y = -17 gives 340.
                SR.sortingOrder = 340 - (int)(340 * ((transform.position.y + 17f) / 34));
                switch (name)
                {
                    case "Storehouse":
                        GameController.instance.onlyNumId.ckPos = transform.position;
                        break;
                    case "Unclockhouse":
                        GameController.instance.onlyNumId.sysPos = transform.position;
                        UnclockHouse.instance.S1.sortingOrder = SR.sortingOrder + 1;
                        UnclockHouse.instance.S2.sortingOrder = SR.sortingOrder + 1;
                        break;
                    case "DingDanhouse":
                        GameController.instance.onlyNumId.ddPos = transform.position;
                        SpriteRenderer[] allChildSR = GetComponent<DingDanHouse>().allChildSR;
                        for (int i = 0; i < allChildSR.Length; i++)
                        {
                            allChildSR[i].sortingOrder = SR.sortingOrder + 1;
                        }
                        break;
                    case "ShangDianhouse":
                        GameController.instance.onlyNumId.sdPos = transform.position;
                        // The shop figure gets the house's own order here, not order + 1 as during
                        // the drag.
                        ShangDianHouse.instance.StorePersonSR.sortingOrder = SR.sortingOrder;
                        break;
                    case "ZhuRenhouse":
                        GameController.instance.onlyNumId.zrfPos = transform.position;
                        ZhuRenHouse.instance.Fx.sortingOrder = SR.sortingOrder + 1;
                        ZhuRenHouse.instance.Yf.sortingOrder = SR.sortingOrder + 1;
                        break;
                    case "JingLinghouse":
                        GameController.instance.onlyNumId.jlfPos = transform.position;
                        JingLingHouse.instance.Fan.sortingOrder = SR.sortingOrder + 1;
                        // The spirit stands 0.2 right, 1.44 below and 0.1 lower in z; with the
                        // house at y = 0 it sits at y = -1.44, giving order 340 - (int)(340 *
                        // 15.56 / 34) = 340 - 155 = 185, above the house's 170.
                        ElderSpirit.instance.transform.position =
                            new Vector3(transform.position.x + 0.2f,
                            transform.position.y - 1.44f, transform.position.z - 0.1f);
                        ElderSpirit.instance.SR.sortingOrder =
                            340 - (int)(340 * ((ElderSpirit.instance.transform.position.y + 17f) / 34));
                        break;
                    default:
                        break;
                }
                // Persists the stored positions after each successful drop.
                GameController.instance.SaveOnlyNumIdDic(GameController.instance.onlyNumId);
                moveNoOk = false;
            }
            else
            {
                // A failed drop leaves the house where it was released and protects initPos from
                // the next lift.
                moveNoOk = true;
            }
            // The bounce and placement sound are skipped while a card is being dragged.
            if (!CardItem.isOnDragCard)
            {
                StartCoroutine(IED());
                AudioController.Play(Resources.Load<AudioClip>("AudioRes/Tool/placeok"), transform.position, false, DontDisScript.instance.otherVolume);
            }
        }
        // Runs on every release, whether or not the house was lifted.
        ElderSpirit.instance.Box.enabled = true;
        houseNoMove = true;
        LandMove.canMove = false;
    }
    /// <summary>
    /// Plays a haptic tap, waits one frame, then clears isOperateUp. For just over 0.5 s it lifts
    /// the house by a * |sin(4πt)|. That curve repeats every 0.25 s, so the house makes two hops.
    /// The height a starts at 0.1 and shrinks each frame by time1 * deltaTime. The last line
    /// returns the house to its exact start position.
    /// </summary>
    System.Collections.IEnumerator IED()
    {
        VibrationController.instance.LightImpact();
        yield return null;
        OperatePanelS.instance.isOperateUp = false;

        Vector3 initMyPos = transform.position;
        float a = 0.1f;
        float w = 4f * Mathf.PI;
        float time1 = 0;
        do
        {
            yield return null;
            time1 += Time.deltaTime;
            a -= time1 * Time.deltaTime;
            transform.position = initMyPos + Vector3.up * a * Mathf.Abs(Mathf.Sin(w * time1));
        } while (!(time1 > 0.5f));
        transform.position = initMyPos;

    }
}
