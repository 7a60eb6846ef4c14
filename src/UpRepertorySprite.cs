/*
 * Sets the UI-drag flag when a drag on this element begins. On drag end it clears the flag only
 * while the repertory panel is closed.
 */
using UnityEngine; using UnityEngine.EventSystems;
public class UpRepertorySprite : MonoBehaviour, IBeginDragHandler, IEventSystemHandler, IDragHandler, IEndDragHandler
{
    public void OnBeginDrag(PointerEventData eventData)
    {
        UIController.isDragOnUI=true;
    }
    public void OnDrag(PointerEventData eventData)
    {

    }
    public void OnEndDrag(PointerEventData eventData)
    {
        if (!RepertoryPanel.instance.isOpen)
        {
            UIController.isDragOnUI = false;
        }
    }
}
