/*
 * A clickable task slot that uses the same lazy, name-based child lookup and text-backed counts as
 * the order slot. Awake turns the GameObject's name into ooGridNum, the key into
 * OrderFormPanel.onlineOOGridInfoDic. A click fills the shared DescriptionImage panel with the
 * task's head and description text and hides the five goods images. It then shows one of three
 * button layouts: submit when canReward is set, cancel plus a progress count when this slot is
 * OrderFormPanel.instance.selectedOOGrid, or accept otherwise. The accept sprite depends on
 * whether another task is already selected.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class OOGrid : MonoBehaviour, IPointerClickHandler
{
    //对自己的图片的引用
    private Image _MyImage;
    public Image MyImage
    {
        get
        {
            if (_MyImage == null)
            {
                // The Image is taken from this same GameObject, not from a child.
                _MyImage = GetComponent<Image>();
            }
            return _MyImage;
        }
    }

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
                // The lookup goes through Coin, so the "Coin" child has to exist directly under
                // this object.
                _CoinText = Coin.Find("CoinText").GetComponent<Text>();
            }

            return _CoinText;
        }
    }
    public int CoinNum
    {
        get
        {
            // The getter parses the label text, so anything other than a whole number throws a
            // FormatException.
            return Convert.ToInt32(CoinText.text);
        }
        set
        {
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
                // LeafText is found only under the Leaf child.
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
                // The label and the image below are both found under the GoodOrCard child.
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
                // The active state of this object is what OnPointerClick checks to refuse clicks
                // during a refresh.
                _FreshImage = transform.Find("FreshImage").gameObject;
            }
            return _FreshImage;
        }
    }



    /// <summary>
    /// This is the key into OrderFormPanel.onlineOOGridInfoDic for the head, the type and the
    /// description.
    /// </summary>
    public int ooGridNum;
    //任务是否可以领取奖励

    public bool canReward = false;

    private void Awake()
    {
        // For example, "OOGrid7" becomes "7" and then 7. A name that leaves anything other than
        // digits throws.
        ooGridNum= Convert.ToInt32(name.Replace("OOGrid", ""));
    }



    /// <summary>
    /// 点击时事件,点击不刷新时可点击
    /// </summary>
    /// <param name="eventData"></param>
    public void OnPointerClick(PointerEventData eventData)
    {

        // Returns before the panel is touched, so a refreshing slot never changes
        // LastClickGameObj.
        if (FreshImage.activeSelf)
        {
            print("正在刷新任务，请稍等！");
            HintsParent.instance.ShowHintText("正在刷新任务，请稍等！");
            DescriptionImage.instance.IsOnFresh.SetActive(true);
            return;
        }

        // This static flag is shared by every slot. Each layout branch below clears it, except a
        // selected task whose type matches no case still clears it, because the flag is set before
        // the switch.
        if (DescriptionImage.isOnPlay)
            return;
        DescriptionImage.instance.IsOnFresh.SetActive(false);

        // The head text is picked from renwuHeads using the task's headNum.
        DescriptionImage.instance.HeadText.text=OrderFormPanel.instance.renwuHeads[OrderFormPanel.onlineOOGridInfoDic[ooGridNum].headNum];

        // Task slots hide the five goods images and show the description text instead, which is
        // the opposite of what an order slot click does.
        DescriptionImage.instance.FiveImages.gameObject.SetActive(false);
        DescriptionImage.instance.OOOverNumText.gameObject.SetActive(false);

        OrderFormPanel.instance.LastClickGameObj= gameObject;

        DescriptionImage.instance.DescriptionText.gameObject.SetActive(true);


        if(canReward)
        {
            DescriptionImage.instance.CancelButton.gameObject.SetActive(false);
            DescriptionImage.instance.AcceptButton.gameObject.SetActive(false);
            // All three buttons are hidden before the one needed is shown, so the buttons from
            // another slot's earlier click do not stay visible.
            DescriptionImage.instance.ReferButton.gameObject.SetActive(false);
            DescriptionImage.instance.ReferButtonText.text = "提交任务";
            DescriptionImage.instance.ReferButton.gameObject.SetActive(true);
            DescriptionImage.instance.ReferButton.GetComponent<Image>().sprite = ResManager.instance.dd2;
            DescriptionImage.isOnPlay = false;
        }
        else
        {
            // When a task is already running, a click on a different task still offers accept, but
            // it uses the dd3 sprite instead of dd2.
            if (OrderFormPanel.instance.selectedOOGrid != null)
            {
                //自己被选中啦
                if (OrderFormPanel.instance.selectedOOGrid == this)
                {
                    DescriptionImage.instance.CancelButton.gameObject.SetActive(false);
                    DescriptionImage.instance.AcceptButton.gameObject.SetActive(false);
                    DescriptionImage.instance.ReferButton.gameObject.SetActive(false);
                    // The progress count is shown only when the clicked task is the running one.
                    // The cancel button is the only button this layout leaves visible.
                    DescriptionImage.instance.OOOverNumText.gameObject.SetActive(true);
                    
                    DescriptionImage.instance.CancelButton.gameObject.SetActive(true);

                    DescriptionImage.isOnPlay = false;

                    //显示正在执行的任务句子
                    switch (OrderFormPanel.onlineOOGridInfoDic[OrderFormPanel.instance.selectedOOGrid.ooGridNum].orderFormType)
                    {
                        case OrderFormType.plantCropType:
                            DescriptionImage.instance.OOOverNumText.text = OrderFormPanel.instance.sixTypeNum.plantCropNum.ToString();
                            break;
                        case OrderFormType.getCropType:
                            DescriptionImage.instance.OOOverNumText.text = OrderFormPanel.instance.sixTypeNum.getCropNum.ToString();
                            break;
                        case OrderFormType.feedLivestockType:
                            DescriptionImage.instance.OOOverNumText.text = OrderFormPanel.instance.sixTypeNum.feedLivestockNum.ToString();
                            break;
                        case OrderFormType.getLivestockType:
                            DescriptionImage.instance.OOOverNumText.text = OrderFormPanel.instance.sixTypeNum.getLivestockNum.ToString();
                            break;
                        // Only five types are handled here. Any other type leaves OOOverNumText
                        // with whatever text it had before.
                        case OrderFormType.disVariaType:
                            DescriptionImage.instance.OOOverNumText.text = OrderFormPanel.instance.sixTypeNum.disVariaNum.ToString();
                            break;
                    }
                }
                else
                {
                    DescriptionImage.instance.CancelButton.gameObject.SetActive(false);
                    DescriptionImage.instance.AcceptButton.gameObject.SetActive(false);
                    DescriptionImage.instance.ReferButton.gameObject.SetActive(false);
                    DescriptionImage.instance.AcceptButton.gameObject.SetActive(true);
                    DescriptionImage.instance.AcceptButton.GetComponent<Image>().sprite = ResManager.instance.dd3;
                    DescriptionImage.isOnPlay = false;
                }          
            }
            else
            {
                DescriptionImage.instance.CancelButton.gameObject.SetActive(false);
                DescriptionImage.instance.AcceptButton.gameObject.SetActive(false);
                DescriptionImage.instance.ReferButton.gameObject.SetActive(false);
                DescriptionImage.instance.AcceptButton.gameObject.SetActive(true);
                // With no task selected, accept is shown with the dd2 sprite.
                DescriptionImage.instance.AcceptButton.GetComponent<Image>().sprite = ResManager.instance.dd2;
                DescriptionImage.isOnPlay = false;
            }
        }

        // The description and the close button are set after every non-returning path, whichever
        // button layout was chosen.
        DescriptionImage.instance.DescriptionText.text = OrderFormPanel.onlineOOGridInfoDic[ooGridNum].desStr;
        DescriptionImage.instance.XButton.gameObject.SetActive(true);
    }

   
}
