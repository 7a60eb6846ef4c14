using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

/// <summary>
/// 背包格子里的一张卡片（同种卡片叠在一起，itemNum是张数）。点击显示卡片说明；拖到农场上松开，
/// 按卡片种类在松手处使用，用掉一张（JJByDrag）。
/// </summary>
public class CardItem : MonoBehaviour, IPointerClickHandler, IBeginDragHandler, IDragHandler, IEndDragHandler
{
    /// <summary>
    /// 正在拖动卡片（农场上的点击这时都不响应）
    /// </summary>
    public static bool isOnDragCard;
    public static bool canPlant;
    public static bool canAddTime;

    Image _image;
    public Image image
    {
        get
        {
            if (_image == null)
            {
                _image = GetComponent<Image>();
            }
            return _image;
        }
    }
    Text _NumText;
    public Text NumText
    {
        get
        {
            if (_NumText == null)
            {
                _NumText = transform.Find("NumText").GetComponent<Text>();
            }
            return _NumText;
        }
    }

    public int itemId;
    int _itemNum;
    /// <summary>
    /// 卡片张数，显示在卡片上
    /// </summary>
    public int itemNum
    {
        get
        {
            return _itemNum;
        }
        set
        {
            _itemNum = value;
            NumText.text = value.ToString();
        }
    }

    /// <summary>
    /// 用掉一张：背包里减一张并存档，用完时卡片离开背包
    /// </summary>
    public void JJByDrag()
    {
        RepertoryPanel.instance.SaveItem(itemId, -1);
    }

    /// <summary>
    /// 点击卡片显示它的名字、图片和用法
    /// </summary>
    public void OnPointerClick(PointerEventData eventData)
    {
        CardItemInfo info = RepertoryPanel.itemDic[itemId];
        Transform cardInfoBG = RepertoryPanel.instance.cardInfoBG.transform;
        cardInfoBG.gameObject.SetActive(true);
        cardInfoBG.Find("CardImage").GetComponent<Image>().sprite = image.sprite;
        cardInfoBG.Find("NameText").GetComponent<Text>().text = info.name;
        cardInfoBG.Find("FunctionText").GetComponent<Text>().text = info.function;
    }

    #region 拖动
    Transform parentGrid;
    /// <summary>
    /// 建筑移动卡拖着的建筑
    /// </summary>
    HouseMove carryHouse;

    public void OnBeginDrag(PointerEventData eventData)
    {
        isOnDragCard = true;
        parentGrid = transform.parent;
        carryHouse = null;
    }

    public void OnDrag(PointerEventData eventData)
    {
        // 卡片跟着手指走
        transform.position = Input.mousePosition;
        if (RepertoryPanel.itemDic[itemId].cardType == CardType.moveCard)
        {
            CarryHouse(GameController.PcPhoneClickToWorld());
        }
    }

    public void OnEndDrag(PointerEventData eventData)
    {
        transform.SetParent(parentGrid);
        transform.localPosition = Vector3.zero;
        UseCard(GameController.PcPhoneClickToWorld());
        isOnDragCard = false;
    }

    /// <summary>
    /// 在松手处按卡片种类使用卡片
    /// </summary>
    void UseCard(Vector3 worldPos)
    {
        worldPos.z = 0;
        RaycastHit2D hit = Physics2D.Raycast(worldPos, Vector3.forward);
        switch (RepertoryPanel.itemDic[itemId].cardType)
        {
            case CardType.cropCard:
                PlantCrop(hit);
                break;
            case CardType.landCard:
                PlaceCropLand(worldPos, hit);
                break;
            case CardType.treeCard:
                PlaceTree(worldPos, hit);
                break;
            case CardType.livestockHouseCard:
                PlaceLivestockHouse(worldPos, hit);
                break;
            case CardType.livestockCard:
                AddLivestock(hit);
                break;
            case CardType.fodderCard:
                FeedLivestock(hit);
                break;
            case CardType.timeCard:
                AddTime(hit);
                break;
            case CardType.moveCard:
                PutHouse();
                break;
            case CardType.mapDressCard:
                PlaceMapDress(worldPos, hit);
                break;
        }
    }
    #endregion
}
