/*
 * Closes the info panel on a background click, but only while InfoS reports no slide in progress,
 * so swipes don't close it.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// 信息面板的背景背景的点击，点击的时候关闭信息面板
/// </summary>
public class InfoClickS : MonoBehaviour, IPointerClickHandler
{
    public void OnPointerClick(PointerEventData eventData)
    {
        if (InfoS.isNoMove)
        {//判断滑动面板是否在动（滑动不做操作）
            CarnivalPanelS.instance.InfoBG.gameObject.SetActive(false);
        }
    }
}
