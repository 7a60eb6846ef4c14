/*
 * Hides the repertory card info background when this panel is clicked.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class CardInfoBGPanel : MonoBehaviour ,IPointerClickHandler
{

    public void OnPointerClick(PointerEventData eventData)
    {
        RepertoryPanel.instance.cardInfoBG.gameObject.SetActive(false);
    }
}
