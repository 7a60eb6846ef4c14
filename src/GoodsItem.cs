using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

/// <summary>
/// 仓库格子（Grid）里的物品：物品图片和数量文字，点击打开出售面板。
/// </summary>
public class GoodsItem : MonoBehaviour, IPointerClickHandler
{
    //物品ID
    public int itemId;

    private Image _MyImage;
    public Image MyImage
    {
        get
        {
            if (_MyImage == null)
            {
                _MyImage = GetComponent<Image>();
            }
            return _MyImage;
        }
    }

    //数量文本
    private Text _NumText;
    public Text NumText
    {
        get
        {
            if (_NumText == null)
            {
                _NumText = transform.Find("Text").GetComponent<Text>();
            }
            return _NumText;
        }
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        StorehousePanel.instance.ShowGoodInfo(this);
    }
}
