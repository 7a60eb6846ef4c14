/*
 * Closing the panel on click also clears the UI drag flag and restarts the marker's three-second
 * countdown.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class ClickPanelS : MonoBehaviour, IPointerClickHandler
{

    public void OnPointerClick(PointerEventData eventData)
    {
        UIController.isDragOnUI = false;
        transform.parent.gameObject.SetActive(false);
        BianJieScript.instance.waitTime = 0;
    }
}
