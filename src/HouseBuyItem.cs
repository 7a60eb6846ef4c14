/*
 * Makes a store item selectable by click: clicking it records it as the store panel's target,
 * resets the target image colour, and shows the right direction button only when the item's grid
 * entry has colorNum above 1, then sets the buy slider's maximum from the item's id. Child parts
 * are found by name and cached lazily.
 */
using System;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.EventSystems;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class HouseBuyItem : MonoBehaviour,IPointerClickHandler
{
    private Image _ChildImage;
    public Image ChildImage
    {
        get
        {
            // Looked up by child name on first read and cached, so later reads skip the Find.
            if(_ChildImage == null)
            {
                _ChildImage = transform.Find("Image").GetComponent<Image>();
            }
            return _ChildImage;
        }
    }
    private Text _ChildCoinText;
    public Text ChildCoinText
    {
        get
        {
            if (_ChildCoinText == null)
            {
                _ChildCoinText = transform.Find("CoinText").GetComponent<Text>();
            }
            return _ChildCoinText;
        }
    }
    public int NeedCoinNum
    {
        get
        {
            // The price lives only in the label: Convert.ToInt32 returns 0 for a null string but
            // throws FormatException when the text is not a whole number, e.g. "50 coins".
            return Convert.ToInt32(ChildCoinText.text);
        }
        set
        {
            ChildCoinText.text = value.ToString();
        }
    }
    private Transform _ButtonPos;
    public Transform ButtonPos
    {
        get
        {
            if(_ButtonPos == null)
            {
                _ButtonPos = transform.Find("ButtonPos");
            }
            return _ButtonPos;
        }
    }
    public int idNum;
    public void OnPointerClick(PointerEventData eventData)
    {
        // Selection side effects run only when a different item is clicked, while the slider limit
        // below is reapplied on every click.
        if(HouseStorePanelS.instance.TargetHB != this)
        {
            if (HouseStorePanelS.instance.ShowModeBG.gameObject.activeSelf)
            {
                HouseStorePanelS.instance.ShowModeBG.gameObject.SetActive(false);
            }
            HouseStorePanelS.instance.TargetHB = this;
            TargetImage.instance.MyImage.color = Color.white;
            if (MasterHouseUIController.mGriditemDic[HouseStorePanelS.instance.TargetHB.idNum].colorNum > 1)
            {
                HouseStorePanelS.instance.LeftDirButton.gameObject.SetActive(false);
                HouseStorePanelS.instance.RightDirButton.gameObject.SetActive(true);
            }
            else
            {
                HouseStorePanelS.instance.LeftDirButton.gameObject.SetActive(false);
                HouseStorePanelS.instance.RightDirButton.gameObject.SetActive(false);
            }
        }
        // Ids of 9000 and above get a maximum of 1, e.g. id 9001 gives 1 and id 35 gives 20.
        if(HouseStorePanelS.instance.TargetHB.idNum > 8999)
        {
            HouseStorePanelS.instance.BuySlider.maxValue = 1;
        }
        else
        {
            HouseStorePanelS.instance.BuySlider.maxValue = 20;
        }
    }
}
