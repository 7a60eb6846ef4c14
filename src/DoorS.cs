/*
 * Handles clicks on a door object. Depending on chapter progress, a click starts lead 4, shows a
 * hint, or calls ZhuRenHouse.instance.MaoChange. In LateUpdate the object deactivates itself on
 * any mouse-button release or any single-touch end. That only happens after mouse-up events for
 * the frame have already been handled.
 */
using UnityEngine;

public class DoorS : MonoBehaviour
{
    void Start()
    {
        
    }

    private void OnMouseUp()
    {
        if (OperatePanelS.instance.isOnEdit || CardItem.isOnDragCard || CameraMoveAndSize.instance.cameraSizeOnChange || OperatePanelS.instance.isOperateUp || GameController.ClickOverIsUIOrObj()) { return; }
        // While chapterNumZ is 0, lead 4 starts only when chapterNumCK, chapterNumDD and
        // chapterNumSYS are all exactly 1. Otherwise a hint is shown.
        if (GameController.instance.onlyNumId.chapterNumZ == 0)
        {
            if (GameController.instance.onlyNumId.chapterNumCK == 1 && GameController.instance.onlyNumId.chapterNumDD == 1 && GameController.instance.onlyNumId.chapterNumSYS == 1)
            {
                UIController.instance.StartLead(4);
            }
            else
            {
                HintsParent.instance.ShowHintText("消灭完白色泡泡后开放!");
            }
        }
        else { ZhuRenHouse.instance.MaoChange(); }
    }

    void LateUpdate()
    {
        ClickShowOrHide();
    }

    void ClickShowOrHide()
    {
        // platformNum 1 is handled with the mouse. Every other value falls through to single-touch
        // checks, and platform 2 and the rest act the same way.
        if (DontDisScript.platformNum == 1)
        {

            if (Input.GetMouseButtonUp(0))
            {
                gameObject.SetActive(false);
                return;
            }
        }
        else
        {
            if (Input.touchCount == 1)
            {
                if (DontDisScript.platformNum == 2)
                {
                    if (Input.GetTouch(0).phase == TouchPhase.Ended)
                    {
                        gameObject.SetActive(false);
                        return;
                    }
                }
                else
                {
                    if (Input.GetTouch(0).phase == TouchPhase.Ended)
                    {
                        gameObject.SetActive(false);   

                    }
                }
            }
        }

    }



}
