/*
 * Turns a horizontal drag on the spirit info background into a switch between five spirit pages.
 * The drag direction is read from the mouse X axis when the drag begins. IEM then slides SpGParent
 * one page diagonally, hides the Talk of the page being left and updates nowMoveNum. While a slide
 * runs, the static isOnMove flag blocks both a second switch and the return button.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;


public class SpiritInfoBGS : MonoBehaviour ,IBeginDragHandler, IDragHandler, IEndDragHandler
{

    private float screenScale;
    public static bool isOnMove = false;
    /// <summary>
    /// 当前的层数  0到4  左边界  1 到  3  右边界
    /// </summary>
    int nowMoveNum = 0;

    private void Start()
    {
        screenScale = Screen.width / 750f;//如果改变基准分辨率这里随之改变
    }

    public void OnBeginDrag(PointerEventData eventData)
    {
        // A rightward drag goes back one page, so it is refused on page 0; a leftward drag goes
        // forward, so it is refused on page 4.
        if (Input.GetAxis("Mouse X") > 0.1f)//往右 
        {
            if (nowMoveNum != 0 && !isOnMove)
            {
                StartCoroutine("IEM", 1);
            }
        }
        if (Input.GetAxis("Mouse X") < -0.1f)//往左 
        {
            if (nowMoveNum != 4 && !isOnMove)
            {
                StartCoroutine("IEM", 2);
            }
        }
    }

    /// <summary>
    /// The event system only sends begin-drag to objects that also handle drag, so this empty
    /// handler must stay.
    /// </summary>
    public void OnDrag(PointerEventData eventData)
    {
    }

    public void OnEndDrag(PointerEventData eventData)
    {
    }


    IEnumerator IEM(int dirNum)//1 向右    2 向左
    {
        isOnMove = true;//不能穿插使用
        // Both arrows stay hidden during the slide. Afterwards both come back, except on page 0 or
        // page 4, where only the arrow pointing inward returns.
        SpiritPanelScript.instance.Rdir.SetActive(false);
        SpiritPanelScript.instance.Ldir.SetActive(false);
        yield return null;

        if (dirNum == 1)//向右
        {
            Vector3 targetPos = SpiritPanelScript.instance.SpGParent.transform.localPosition + new Vector3(900, 400f, 0);
            do
            {
                yield return null;
                // Each frame closes 20 percent of the remaining gap. The page offset of about 985
                // units falls under 3 units after about 26 frames, and then the position is
                // snapped exactly onto the target.
                SpiritPanelScript.instance.SpGParent.transform.localPosition = Vector3.Lerp(SpiritPanelScript.instance.SpGParent.transform.localPosition, targetPos, 0.2f);
            } while (Vector3.Distance(SpiritPanelScript.instance.SpGParent.transform.localPosition, targetPos) >= 3);
            SpiritPanelScript.instance.SpGParent.transform.localPosition = targetPos;

            // The index has not changed yet, so this hides the Talk of the page just left; spGrids
            // needs at least five entries.
            SpiritPanelScript.instance.spGrids[nowMoveNum].Talk.SetActive(false);
            nowMoveNum--;//右边界去掉
            if (nowMoveNum > 0)
            {
                SpiritPanelScript.instance.Rdir.SetActive(true);
                SpiritPanelScript.instance.Ldir.SetActive(true);
            }
            else//如果是最左边
            {
                SpiritPanelScript.instance.Rdir.SetActive(true);
            }
            isOnMove = false;
        }
        else//向左
        {
            Vector3 targetPos = SpiritPanelScript.instance.SpGParent.transform.localPosition - new Vector3(900, 400f, 0);
            do
            {
                yield return null;
                SpiritPanelScript.instance.SpGParent.transform.localPosition = Vector3.Lerp(SpiritPanelScript.instance.SpGParent.transform.localPosition, targetPos, 0.2f);
            } while (Vector3.Distance(SpiritPanelScript.instance.SpGParent.transform.localPosition, targetPos) >= 3);
            SpiritPanelScript.instance.SpGParent.transform.localPosition = targetPos;

            SpiritPanelScript.instance.spGrids[nowMoveNum].Talk.SetActive(false);
            nowMoveNum++;//左边界去掉
            if (nowMoveNum < 4)
            {
                SpiritPanelScript.instance.Rdir.SetActive(true);
                SpiritPanelScript.instance.Ldir.SetActive(true);
            }
            else//如果是最右边
            {
                SpiritPanelScript.instance.Ldir.SetActive(true);
            }
            isOnMove = false;
        }

    }



}
