/*
 * A click on the reference-goods background hides it, GoodRefer and AdsLook, and shows CarnivalBB
 * again.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

//参照商品
public class ReferGoodBGS : MonoBehaviour, IPointerClickHandler
{
    public void OnPointerClick(PointerEventData eventData)
    {
        // While the tutorial panel shows, this only happens once ScoreSlider is nonzero; outside
        // the tutorial it always happens.
        if (UIController.instance.LeadPanel.gameObject.activeSelf)
        {//如果当前是新手阶段
            if (CarnivalPanelS.instance.ScoreSlider.value != 0f)
            {
                CarnivalPanelS.instance.CarnivalBB.gameObject.SetActive(true);
                CarnivalPanelS.instance.GoodRefer.gameObject.SetActive(false);
                CarnivalPanelS.instance.AdsLook.gameObject.SetActive(false);
                CarnivalPanelS.instance.ReferGoodBG.gameObject.SetActive(false);
            }
        }
        else
        {
            CarnivalPanelS.instance.CarnivalBB.gameObject.SetActive(true);
            CarnivalPanelS.instance.GoodRefer.gameObject.SetActive(false);
            CarnivalPanelS.instance.AdsLook.gameObject.SetActive(false);
            CarnivalPanelS.instance.ReferGoodBG.gameObject.SetActive(false);
        }
    }
}
