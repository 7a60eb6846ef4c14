/*
 * Hides this panel on any pointer click inside it.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class ZztdPanelS : MonoBehaviour,IPointerClickHandler
{
    public void OnPointerClick(PointerEventData eventData)
    {
        gameObject.SetActive(false);
    }
}
