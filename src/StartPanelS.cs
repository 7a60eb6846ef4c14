/*
 * Dismisses the carnival start panel on click, only after JingLingHouse reports its animation
 * finished: it hides the start UI, parks CarnivalPanel at y 10000 out of view and shows CoinLeafBG
 * again.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

/// <summary>
/// 点击后在动画播放完毕后开动狂欢时间
/// </summary>
public class StartPanelS : MonoBehaviour, IPointerClickHandler
{
    public void OnPointerClick(PointerEventData eventData)
    {
        if (JingLingHouse.instance.StartPanelMoveOver)
        {//只有动画播放完了才可以点击
            UIController.isDragOnUI = false;
            CarnivalPanelS.instance.StartBG.color = new Color(1, 1, 1, 0f);
            CarnivalPanelS.instance.StartPanel.gameObject.SetActive(false);
            UIController.instance.CarnivalPanel.transform.position = Vector3.up * 10000;//狂欢面板的移到世界外
            UIController.instance.CoinLeafBG.gameObject.SetActive(true);
            CarnivalPanelS.instance.HappyOver.gameObject.SetActive(false);//东西吃完提示去掉
        }
    }
}
