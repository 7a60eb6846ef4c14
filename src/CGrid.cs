/*
 * Represents one purchasable grid cell in the carnival shop UI. Its child Image and Text objects
 * are found by name on first access and then cached. The half-need count is stored only as the
 * text of a label. A click either hands the cell to CarnivalPanelS as the currently clicked one or
 * shows a sold-out hint, depending on canBuy.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

//各个格子的脚本
public class CGrid : MonoBehaviour, IPointerClickHandler
{
    private Image _TarImage;
    public Image TarImage
    {
        get
        {
            // Unity's overloaded == also treats a destroyed component as null, so the lookup runs
            // again in that case; if the child is missing, Find returns null and GetComponent
            // throws.
            if (_TarImage == null)
            {
                _TarImage = transform.Find("TarImage").GetComponent<Image>();
            }
            return _TarImage;
        }
    }

    private Text _HalfNeed;
    public Text HalfNeed
    {
        get
        {
            if (_HalfNeed == null)
            {
                _HalfNeed = transform.Find("HalfNeed").GetComponent<Text>();
            }
            return _HalfNeed;
        }
    }

    public int HalfNeedNum
    {
        get
        {
            // The label is parsed on every read, e.g. text "25" gives 25; text that is not an
            // integer throws a FormatException.
            return System.Convert.ToInt32(HalfNeed.text);
        }
        set
        {
            HalfNeed.text = value.ToString();
        }
    }

    private Text _AllNeed;
    public Text AllNeed
    {
        get
        {
            if (_AllNeed == null)
            {
                _AllNeed = transform.Find("AllNeed").GetComponent<Text>();
            }
            return _AllNeed;
        }
    }

    public int myId;//这次狂欢节的第几个装饰
    public int indexId;//自己在格子的位置中是第几个

    public bool canBuy;//是否可以购买

    private Transform _ButPos;
    public Transform ButPos
    {
        get
        {
            if (_ButPos == null)
            {
                _ButPos = transform.Find("ButPos");
            }
            return _ButPos;
        }
    }

    private GameObject _BuyOver;
    public GameObject BuyOver
    {
        get
        {
            if (_BuyOver == null)
            {
                _BuyOver = transform.Find("BuyOver").gameObject;
            }
            return _BuyOver;
        }
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        if (canBuy)
        {
            CarnivalPanelS.instance.NowClickCGrid = this;
        }
        else
        {
            HintsParent.instance.ShowHintText("该物品已经售完!");
        }
    }
}
