/*
 * Shows the land-unlock marker, which hides itself after about three seconds. Clicking the marker
 * opens the unlock panel with the plot index, leaf cost and coin cost last given to ChuanCan.
 * Other scripts steer the countdown through waitTime: setting it to 0 restarts the countdown, and
 * a click sets it to -60 while the panel is open.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BianJieScript : MonoBehaviour
{
    public static BianJieScript instance;
    public float waitTime;//+1秒，或置0时，检测开始显示界面。
    private int tempIndexNum;
    private int tempNeedLeaf;
    private int tempNeedCoin;
    void Awake()
    {
        instance = this;
    }
    void OnEnable()
    {
        StartCoroutine(IEWaitS());
    }
    /// <summary>
    /// Adds frame time until waitTime passes 3, then hides the object, so starting from -60 the
    /// marker stays for about 63 seconds.
    /// </summary>
    IEnumerator IEWaitS()
    {
        do
        {
            yield return null;
            waitTime += Time.deltaTime;
        } while (waitTime <= 3);
        gameObject.SetActive(false);
    }

    void OnMouseUp()
    {
        if (OperatePanelS.instance.isOnEdit || CameraMoveAndSize.instance.cameraSizeOnChange || CameraMoveAndSize.cameraHasMoved
            || CardItem.isOnDragCard || OperatePanelS.instance.isOperateUp || GameController.ClickOverIsUIOrObj())
        { return; }
        UIController.instance.UnclockLandPanel.SetActive(true);
        UnclockLandPanelS.instance.ClickPanel.SetActive(true);
        UnclockLandPanelS.instance.InitPanelInfo(tempIndexNum,tempNeedLeaf,tempNeedCoin);
        UnclockLandPanelS.instance.NowShowBG = UnclockLandPanelS.instance.UnclockLandBG;
        UIController.isDragOnUI = true;
        waitTime = -60;
    }

    public void ChuanCan(int indexNum,int needLeaf,int needCoin)
    {
        tempIndexNum = indexNum;
        tempNeedLeaf = needLeaf;
        tempNeedCoin = needCoin;
    }
}
