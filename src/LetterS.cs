/*
 * Flags the lead panel's target as clicked when this UI element receives a pointer click.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class LetterS : MonoBehaviour,IPointerClickHandler
{
    public void OnPointerClick(PointerEventData eventData)
    {
        LeadPanelS.instance.isClickTarget = true;
    }
}
