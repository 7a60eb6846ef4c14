/*
 * Holds a UI slot's number, parsed from its object name in Awake, and an empty flag. It lazily
 * finds its Image and the GridItem, GoodsItem or ComposeItem under it, caching each until it reads
 * as null.
 */
using UnityEngine;
using UnityEngine.UI;
public class Grid : MonoBehaviour
{
    public int gridIdNum;//用来标识属于商店还是合成屏幕
    public bool haveItem;//用来存储里面是否存有物体

    private Image _MyImage;
    private GridItem _childGridItem;
    private GoodsItem _childGoodsItem;
    private ComposeItem _childComposeItem;


    private void Awake()
    {
        // Removes every "Grid" from the name and parses what is left, so Grid12 yields 12;
        // leftover text that is not a plain integer, such as Grid (1), makes Convert.ToInt32
        // throw.
        gridIdNum = System.Convert.ToInt32(name.Replace("Grid", ""));
        haveItem = false;//一开始没有东西

    }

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

    public GridItem childGridItem
    {
        get
        {
            if (_childGridItem == null)
            {
                _childGridItem = GetComponentInChildren<GridItem>();
            }
            return _childGridItem;
        }
    }

    public GoodsItem childGoodsItem
    {
        get
        {
            if (_childGoodsItem == null)
            {
                _childGoodsItem = GetComponentInChildren<GoodsItem>();
            }
            return _childGoodsItem;
        }
        set
        {
            // Overrides the cached child; setting null makes the next get search the children
            // again.
            _childGoodsItem = value;
        }
    }

    public ComposeItem childComposeItem
    {
        get
        {
            if (_childComposeItem == null)
            {
                _childComposeItem = GetComponentInChildren<ComposeItem>();
            }
            return _childComposeItem;
        }
    }
}
