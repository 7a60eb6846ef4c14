/*
 * A clickable order slot that shows coin, leaf and item counts and, when clicked, fills the shared
 * DescriptionImage panel with this order's details. Each child object is looked up by name on
 * first use and then cached, and each count is kept only as the text of its label. Awake turns the
 * GameObject's name into oGridNum, the key into OrderFormPanel.orderInfoDic. A click does nothing
 * while FreshImage is active or DescriptionImage.isOnPlay is set. Otherwise it records this slot
 * in OrderFormPanel, sets the refer button from canReward and the current mark, and calls ShowInfo
 * to compare the needed goods with stock.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class OGrid : MonoBehaviour, IPointerClickHandler
{
    /// <summary>
    /// Filled on first use by the Coin getter. Transform.Find with a plain name searches only
    /// direct children, so the child must be named exactly "Coin" and sit directly under this
    /// object.
    /// </summary>
    private Transform _Coin;
    private Text _CoinText;
    public Transform Coin
    {
        get
        {
            if (_Coin == null)
            {
                _Coin = transform.Find("Coin");
            }
            return _Coin;
        }
    }
    public Text CoinText
    {
        get
        {
            if (_CoinText == null)
            {
                // The lookup goes through Coin, so a missing "Coin" child throws here before
                // CoinText is ever searched for.
                _CoinText = Coin.Find("CoinText").GetComponent<Text>();
            }

            return _CoinText;
        }
    }
    public int CoinNum
    {
        get
        {
            // The number is parsed back from the label each time it is read, so label text that is
            // not a whole number throws a FormatException.
            return Convert.ToInt32(CoinText.text);
        }
        set
        {
            // Writes plain decimal text, which is the form the getter can parse back.
            CoinText.text = value.ToString();
        }
    }

    private Transform _Leaf;
    private Text _LeafText;
    public Transform Leaf
    {
        get
        {
            if (_Leaf == null)
            {
                _Leaf = transform.Find("Leaf");
            }
            return _Leaf;
        }
    }
    public Text LeafText
    {
        get
        {
            if (_LeafText == null)
            {
                // This follows the same lazy pattern as Coin: the Leaf child must exist before
                // LeafText can be found.
                _LeafText = Leaf.Find("LeafText").GetComponent<Text>();
            }
            return _LeafText;
        }
    }
    public int LeafNum
    {
        get
        {
            return Convert.ToInt32(LeafText.text);
        }
        set
        {
            LeafText.text = value.ToString();
        }
    }



    private Transform _GoodOrCard;
    private Text _GoodOrCardText;
    public Transform GoodOrCard
    {
        get
        {
            if (_GoodOrCard == null)
            {
                _GoodOrCard = transform.Find("GoodOrCard");
            }
            return _GoodOrCard;
        }
    }
    public Text GoodOrCardText
    {
        get
        {
            if (_GoodOrCardText == null)
            {
                // The label and the image below are both found under the GoodOrCard child, not
                // directly under this object.
                _GoodOrCardText = GoodOrCard.Find("GoodOrCardText").GetComponent<Text>();
            }
            return _GoodOrCardText;
        }
    }
    public int GoodOrCardNum
    {
        get
        {
            return Convert.ToInt32(GoodOrCardText.text);
        }
        set
        {
            GoodOrCardText.text = value.ToString();
        }
    }

    private Image _GoodOrCardImage;
    public Image GoodOrCardImage
    {
        get
        {
            if (_GoodOrCardImage == null)
            {
                _GoodOrCardImage = GoodOrCard.Find("GoodOrCardImage").GetComponent<Image>();
            }
            return _GoodOrCardImage;
        }
    }

    private Image _HaveRewardImage;
    public Image HaveRewardImage
    {
        get
        {
            if (_HaveRewardImage == null)
            {
                // This is looked up under this object itself, unlike the GoodOrCard pieces.
                _HaveRewardImage = transform.Find("HaveRewardImage").GetComponent<Image>();
            }
            return _HaveRewardImage;
        }
    }

    private GameObject _FreshImage;
    public GameObject FreshImage
    {
        get
        {
            if (_FreshImage == null)
            {
                // OnPointerClick reads the active state of this object as the "refreshing" flag.
                _FreshImage = transform.Find("FreshImage").gameObject;
            }
            return _FreshImage;
        }
    }


    /// <summary>
    /// This is the key into OrderFormPanel.orderInfoDic, and ShowInfo uses it for every lookup.
    /// </summary>
    public int oGridNum;
    //任务是否可以领取奖励

    public bool canReward = false;

    public int whatNum;

    private void Awake()
    {
        // For example, a GameObject named "OGrid3" becomes "3" and then 3. A name that leaves
        // anything other than digits throws.
        oGridNum = Convert.ToInt32(name.Replace("OGrid", ""));
    }



    /// <summary>
    /// 点击时事件,点击不刷新时可点击
    /// </summary>
    /// <param name="eventData"></param>
    public void OnPointerClick(PointerEventData eventData)
    {
        // While refreshing, it shows a hint and the IsOnFresh marker, then returns before the
        // selection or the panel is touched.
        if (FreshImage.activeSelf)
        {
            print("正在刷新订单，请稍等！");
            HintsParent.instance.ShowHintText("正在刷新订单，请稍等！");
            DescriptionImage.instance.IsOnFresh.SetActive(true);
            return;
        }

        // This static flag is shared by all slots. When it is set, clicks are ignored, and every
        // branch below clears it.
        if (DescriptionImage.isOnPlay)
            return;

        DescriptionImage.instance.IsOnFresh.SetActive(false);

        DescriptionImage.instance.DescriptionText.gameObject.SetActive(false);
        DescriptionImage.instance.OOOverNumText.gameObject.SetActive(false);

        // Both LastClickGameObj and selectedOGrid are set before the panel is filled, so they
        // point at this slot even if ShowInfo throws partway through.
        OrderFormPanel.instance.LastClickGameObj = gameObject;



        OrderFormPanel.instance.selectedOGrid = this;


        DescriptionImage.instance.FiveImages.gameObject.SetActive(true);
        // All three buttons are hidden first, and then only the refer button is shown again below,
        // so no button left over from another slot's click stays visible.
        DescriptionImage.instance.AcceptButton.gameObject.SetActive(false);
        DescriptionImage.instance.CancelButton.gameObject.SetActive(false);
        DescriptionImage.instance.ReferButton.gameObject.SetActive(false);
        
        //可以领取奖励
        if (canReward)
        {
            DescriptionImage.instance.ReferButton.gameObject.SetActive(true);
            // The dd2 sprite and the submit label are used when the order can be handed in.
            DescriptionImage.instance.ReferButton.GetComponent<Image>().sprite = ResManager.instance.dd2;
            DescriptionImage.isOnPlay = false;
            DescriptionImage.instance.ReferButtonText.text = "提交订单";
        }
        else//没有
        {
            DescriptionImage.instance.ReferButton.gameObject.SetActive(true);
            DescriptionImage.instance.ReferButton.GetComponent<Image>().sprite = ResManager.instance.dd1;
            DescriptionImage.isOnPlay = false;

            
            //如果还没有标记
            if (!DescriptionImage.instance.SignO.gameObject.activeSelf)
            {
                DescriptionImage.instance.ReferButtonText.text = "标记订单";
            }
            else
            {
                //标记的就是自己OGrid
                if (DescriptionImage.instance.nowSignOGrid == this)
                {
                    DescriptionImage.instance.ReferButtonText.text = "取消标记";
                }
                else
                {
                    DescriptionImage.instance.ReferButtonText.text = "标记订单";
                }
            }

        }



        ShowInfo();
        DescriptionImage.instance.XButton.gameObject.SetActive(true);
    }



    public void ShowInfo()
    {
        // The head text is picked by indexing dingDanHeads with the order's headNum.
        DescriptionImage.instance.HeadText.text= OrderFormPanel.instance.dingDanHeads[DescriptionImage.instance.ANum= OrderFormPanel.orderInfoDic[oGridNum].headNum];

        DescriptionImage.instance.AImage.gameObject.SetActive(true);
        DescriptionImage.instance.BImage.gameObject.SetActive(true);
        // Loads the prefab found at the good's imagePath from Resources and uses the sprite on its
        // SpriteRenderer.
        DescriptionImage.instance.AImage.sprite = Resources.Load<GameObject>(StorehousePanel.goodsDic[OrderFormPanel.orderInfoDic[oGridNum].needGoodId0].imagePath).GetComponent<SpriteRenderer>().sprite;
        DescriptionImage.instance.ANum= OrderFormPanel.orderInfoDic[oGridNum].needGoodNum0;
        DescriptionImage.instance.AANum = StorehousePanel.instance.GetGoodNumById(OrderFormPanel.orderInfoDic[oGridNum].needGoodId0);
        // For example, if the order needs 5 and stock holds 7, AOver is shown. If stock holds 3,
        // AOver is hidden.
        if(DescriptionImage.instance.AANum >= DescriptionImage.instance.ANum)
        {
            DescriptionImage.instance.AOver.SetActive(true);
        }
        else
        {
            DescriptionImage.instance.AOver.SetActive(false);
        }

        // A needGoodId1 of 0 means the order has only one good. In that case BImage is hidden and
        // BNum, BANum and BOver keep their earlier values.
        if (OrderFormPanel.orderInfoDic[oGridNum].needGoodId1 == 0)
        {
            DescriptionImage.instance.BImage.gameObject.SetActive(false);
        }
        else
        {
            DescriptionImage.instance.BImage.sprite = Resources.Load<GameObject>(StorehousePanel.goodsDic[OrderFormPanel.orderInfoDic[oGridNum].needGoodId1].imagePath).GetComponent<SpriteRenderer>().sprite;
            DescriptionImage.instance.BNum = OrderFormPanel.orderInfoDic[oGridNum].needGoodNum1;
            DescriptionImage.instance.BANum = StorehousePanel.instance.GetGoodNumById(OrderFormPanel.orderInfoDic[oGridNum].needGoodId1);
            if (DescriptionImage.instance.BANum >= DescriptionImage.instance.BNum)
            {
                DescriptionImage.instance.BOver.SetActive(true);
            }
            else
            {
                DescriptionImage.instance.BOver.SetActive(false);
            }
        }
    }
}
