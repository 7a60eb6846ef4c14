/*
 * Drives the storehouse building on the map. While the building is on screen, a loop ticking every
 * 0.1 seconds keeps its HouseBJSR highlight in step with the pointer's distance, and a click opens
 * the storehouse panel. OnMouseUp checks global input flags, swaps the main background music for a
 * looping storehouse track and starts guide 5 on first entry. It then plays IES, which slides the
 * panel in and calls UpConentButDy once the panel has settled.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class StoreHouse : MapHouse
{
    /// <summary>
    /// Assigned in Awake; the last StoreHouse to wake is the one kept.
    /// </summary>
    public static StoreHouse instance;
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
    IEnumerator IEP()
    {
        // Together the two waits start the loop 5.3 seconds after Start.
        yield return new WaitForSeconds(0.3f);

        yield return new WaitForSeconds(5f);
        while (true)
        {
            if (isVisible)
            {
                // HouseBJSR is shown when land moving is allowed, the house is not being moved and
                // the pointer's world point lies within 2 units of the house with z set to 0; in
                // every other case it is hidden.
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

        // Reached only after the guard passes, so each opening click pauses mainBGMAC and stores
        // the new looping clip, played at bgmVolume, in cangkuAC.
        ResManager.instance.LoadOrRelease(3, true);
        UIController.isDragOnUI = true;
        ReadDicLoading.instance.mainBGMAC.Pause();
        ReadDicLoading.instance.cangkuAC = AudioController.Play(ResManager.instance.cangKu, transform.position, true, DontDisScript.instance.bgmVolume, 0f);

        StartCoroutine(IES());
        UIController.instance.GoToUIPanel();

        // Guide 5 starts on every opening while chapterNumCK is still 0.
        if (GameController.instance.onlyNumId.chapterNumCK == 0)
        {
            UIController.instance.StartLead(5);
        }

        TianTiController.instance.CkEnter();
    }

    private IEnumerator IES()
    {
        // Uses the same slide as the other house panels: down from y 50 at a speed starting at 5
        // and falling 0.1 per frame until below -6, then back up at a speed falling from 1 toward
        // 0.2 until above 0.
        StorehousePanel.instance.transform.localPosition = Vector3.zero;

        StorehousePanel.instance.MovePanel.localPosition = Vector3.up * 50;
        float speedChange = 5f;
        do
        {
            yield return null;
            StorehousePanel.instance.MovePanel.localPosition += Vector3.down * speedChange;

            if (speedChange > 0)
            {
                speedChange -= 0.1f;
            }
        } while (StorehousePanel.instance.MovePanel.localPosition.y >= -6f);

        speedChange = 1f;
        do
        {
            yield return null;
            StorehousePanel.instance.MovePanel.localPosition += Vector3.up * speedChange;

            if (speedChange > 0.2f)
            {
                speedChange -= 0.1f;
            }
        } while (StorehousePanel.instance.MovePanel.localPosition.y <= 0f);

        // UpConentButDy runs only after the snap to zero, when the panel is in its final place.
        StorehousePanel.instance.MovePanel.localPosition = Vector3.zero;
        StorehousePanel.instance.UpConentButDy();
    }
}
