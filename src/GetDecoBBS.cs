/*
 * Closes the bought-decoration view on click, but only after DecoRotaBGS sets animIsOver: BuyDeBG
 * and GetDecoBB are hidden, and DecorationBB and the return button are shown.
 */
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// 获得装饰后的点击事件
/// </summary>
public class GetDecoBBS : MonoBehaviour, IPointerClickHandler
{
    public void OnPointerClick(PointerEventData eventData)
    {
        if (DecoRotaBGS.animIsOver)
        {
            CameraMoveAndSize.instance.BuyDeBG.SetActive(false);
            CarnivalPanelS.instance.DecorationBB.SetActive(true);
            CarnivalPanelS.instance.BuyReturnBut.gameObject.SetActive(true);
            CarnivalPanelS.instance.GetDecoBB.SetActive(false);
        }
    }
}
