/*
 * Animates and opens the UnclockHouse building on the map. IEP loads the sprites under
 * Pictures/House/SYS. Then, every 0.1 seconds while the building is on screen, it shows the next
 * of 15 frames on both S1 and S2 and updates the HouseBJSR highlight from the pointer's distance.
 * A click that passes the global input checks activates UnclockPanelP, slides its MovePanel in
 * with IES and starts guide 6 while chapterNumSYS is 0.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UnclockHouse : MapHouse
{
    /// <summary>
    /// Assigned in Awake; the last UnclockHouse to wake is the one kept.
    /// </summary>
    public static UnclockHouse instance;
    private void Awake() { instance = this; }

    private SpriteRenderer _S1;
    /// <summary>
    /// S1 and S2 are the children of those names, found once and cached; IEP always gives them the
    /// same frame.
    /// </summary>
    public SpriteRenderer S1
    {
        get
        {
            if (_S1 == null)
            {
                _S1 = transform.Find("S1").GetComponent<SpriteRenderer>();
            }
            return _S1;
        }
    }

    private SpriteRenderer _S2;
    public SpriteRenderer S2
    {
        get
        {
            if (_S2 == null)
            {
                _S2 = transform.Find("S2").GetComponent<SpriteRenderer>();
            }
            return _S2;
        }
    }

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
    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(IEP());
    }
    private bool isVisible;

    private void OnBecameVisible()
    {
        isVisible = true;
    }

    private void OnBecameInvisible()
    {
        isVisible = false;
    }
    /// <summary>
    /// Replaced by IEP after its first 0.5-second wait.
    /// </summary>
    public Sprite[] sysHouse;
    IEnumerator IEP()
    {
        yield return new WaitForSeconds(0.5f);

        //资源预留
        sysHouse = Resources.LoadAll<Sprite>("Pictures/House/SYS");

        // Frame cycling starts 5.5 seconds after Start.
        yield return new WaitForSeconds(5f);

        int i = 0;
        while (true)
        {
            if (isVisible)
            {
                // i runs from 0 to 14 and wraps, so the folder must yield at least 15 sprites or
                // the indexing throws, and any sprites past the fifteenth are never shown; a full
                // cycle takes 1.5 seconds of visible time and stops where it is while off screen.
                S1.sprite = sysHouse[i];
                S2.sprite = sysHouse[i];
                if (++i > 14)
                {
                    i = 0;
                }

                // The same highlight rule as the other houses: the pointer must be within 2 units
                // while land moving is allowed and this house is not being moved.
                if (LandMove.canMove && HouseMV.houseNoMove)
                {
                    if (Vector3.Distance(GameController.PcPhoneClickToWorld(), new Vector3(transform.position.x, transform.position.y, 0f)) < 2f)
                    {
                        if (!HouseBJSR.gameObject.activeSelf)
                        {
                            HouseBJSR.gameObject.SetActive(true);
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

    private void OnMouseUp()
    {
        //操作判断
        if (CameraMoveAndSize.cameraHasMoved || OperatePanelS.instance.isOnEdit || CardItem.isOnDragCard || CameraMoveAndSize.instance.cameraSizeOnChange || OperatePanelS.instance.isOperateUp || GameController.ClickOverIsUIOrObj())
        {
            return;
        }

        // The UI-drag flag is set before the slide starts.
        UIController.isDragOnUI = true;
        StartCoroutine(IES());
        UIController.instance.GoToUIPanel();

        if (GameController.instance.onlyNumId.chapterNumSYS == 0)
        {
            UIController.instance.StartLead(6);
        }

        TianTiController.instance.SdEnter();
    }

    private IEnumerator IES()
    {
        // This panel is shown by activating its parent object, not by moving a root to zero.
        UIController.instance.UnclockPanelP.gameObject.SetActive(true);

        // The slide goes down from y 50 at a speed starting at 5 and losing 0.1 per frame, passing
        // -6 after 13 frames, then back up at a speed falling from 1 toward 0.2 until y is above
        // 0.
        UnclockPanel.instance.MovePanel.localPosition = Vector3.up * 50;
        float speedChange = 5f;
        do
        {
            yield return null;
            UnclockPanel.instance.MovePanel.localPosition += Vector3.down * speedChange;

            if (speedChange > 0)
            {
                speedChange -= 0.1f;
            }
        } while (UnclockPanel.instance.MovePanel.localPosition.y >= -6f);

        speedChange = 1f;
        do
        {
            yield return null;
            UnclockPanel.instance.MovePanel.localPosition += Vector3.up * speedChange;

            if (speedChange > 0.2f)
            {
                speedChange -= 0.1f;
            }
        } while (UnclockPanel.instance.MovePanel.localPosition.y <= 0f);
        UnclockPanel.instance.MovePanel.localPosition = Vector3.zero;
    }
}
