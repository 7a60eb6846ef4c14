/*
 * A clickable task slot on a carnival-style panel. Its counters live only as the text of child
 * Text labels, found by child name, cached on first use, and parsed back to ints on every read. A
 * click checks whether the task is finished, then branches on taskId. The -3 branch previews the
 * next video reward. A positive id opens the goods-submission view with its slider. The -1 and
 * other ids only show a hint. Both active branches copy this slot's sprites and counters onto the
 * panel's TargetCarnItem, so the detail view mirrors the clicked slot.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class CarnItem : MonoBehaviour,IPointerClickHandler
{
    /// <summary>
    /// Each backing field below is filled on first access. Unity's overloaded == also treats a
    /// destroyed component as null, so a destroyed reference is looked up again rather than
    /// returned stale.
    /// </summary>
    Image _MyImage;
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

    Image _CarnMask;
    public Image CarnMask
    {
        get
        {
            if (_CarnMask == null)
            {
                // transform.Find searches direct children by name only. If the child is missing,
                // Find returns null and the GetComponent call throws, so the prefab must have a
                // child named exactly CarnMask.
                _CarnMask = transform.Find("CarnMask").GetComponent<Image>();
            }
            return _CarnMask;
        }
    }
    Text _NowNumText;
    public Text NowNumText
    {
        get
        {
            if (_NowNumText == null)
            {
                _NowNumText = transform.Find("NowNum").GetComponent<Text>();
            }
            return _NowNumText;
        }
    }

    /// <summary>
    /// The count is stored nowhere but in the label. Setting it writes value.ToString(), and
    /// reading it parses the text again, so the label is the single source of truth.
    /// </summary>
    public int NowNum
    {
        // Convert.ToInt32 throws FormatException if the label holds anything other than an
        // integer, so the label must be written through this setter or hold digits.
        get => Convert.ToInt32(NowNumText.text);

        set => NowNumText.text = value.ToString();
    }


    Image _TargetImage;
    public Image TargetImage
    {
        get
        {
            if (_TargetImage == null)
            {
                _TargetImage = transform.Find("TargetImage").GetComponent<Image>();
            }
            return _TargetImage;
        }
    }


    /// <summary>
    /// The three required counts and three scores are children of TargetImage, not of this object.
    /// They resolve through TargetImage's own lazy lookup, which must exist first.
    /// </summary>
    Text _NeedNum3Text;
    public Text NeedNum3Text
    {
        get
        {
            if (_NeedNum3Text == null)
            {
                _NeedNum3Text = TargetImage.transform.Find("NeedNum3").GetComponent<Text>();
            }
            return _NeedNum3Text;
        }
    }

    /// <summary>
    /// NeedNum3 is used as the completion threshold: a click with NowNum equal to it is rejected,
    /// and it is the denominator of the mask fill.
    /// </summary>
    public int NeedNum3
    {
        get => Convert.ToInt32(NeedNum3Text.text);

        set => NeedNum3Text.text = value.ToString();
    }
    Text _NeedNum2Text;
    public Text NeedNum2Text
    {
        get
        {
            if (_NeedNum2Text == null)
            {
                _NeedNum2Text = TargetImage.transform.Find("NeedNum2").GetComponent<Text>();
            }
            return _NeedNum2Text;
        }
    }

    public int NeedNum2
    {
        get => Convert.ToInt32(NeedNum2Text.text);

        set => NeedNum2Text.text = value.ToString();
    }

    Text _NeedNum1Text;
    public Text NeedNum1Text
    {
        get
        {
            if (_NeedNum1Text == null)
            {
                _NeedNum1Text = TargetImage.transform.Find("NeedNum1").GetComponent<Text>();
            }
            return _NeedNum1Text;
        }
    }


    public int NeedNum1
    {
        get => Convert.ToInt32(NeedNum1Text.text);

        set => NeedNum1Text.text = value.ToString();
    }

    Text _Score3Text;
    public Text Score3Text
    {
        get
        {
            if (_Score3Text == null)
            {
                _Score3Text = TargetImage.transform.Find("Score3").GetComponent<Text>();
            }
            return _Score3Text;
        }
    }
    public int Score3Num
    {
        get => Convert.ToInt32(Score3Text.text);

        set => Score3Text.text = value.ToString();
    }



    Text _Score2Text;
    public Text Score2Text
    {
        get
        {
            if (_Score2Text == null)
            {
                _Score2Text = TargetImage.transform.Find("Score2").GetComponent<Text>();
            }
            return _Score2Text;
        }
    }
    public int Score2Num
    {
        get => Convert.ToInt32(Score2Text.text);

        set => Score2Text.text = value.ToString();
    }

    Text _Score1Text;
    public Text Score1Text
    {
        get
        {
            if (_Score1Text == null)
            {
                _Score1Text = TargetImage.transform.Find("Score1").GetComponent<Text>();
            }
            return _Score1Text;
        }
    }
    public int Score1Num
    {
        get => Convert.ToInt32(Score1Text.text);

        set => Score1Text.text = value.ToString();
    }
    /// <summary>
    /// CKIsHave is read only through activeSelf in the click handler. Its own active state, set by
    /// other code, decides whether a positive-id task may be submitted.
    /// </summary>
    GameObject _CKIsHave;
    public GameObject CKIsHave
    {
        get
        {
            if (_CKIsHave == null)
            {
                _CKIsHave = transform.Find("CKIsHave").gameObject;
            }
            return _CKIsHave;
        }
    }
    public int taskNum;
    /// <summary>
    /// taskId picks the click branch: -3 for the video task, a positive value as a storehouse good
    /// id, -1 for its own hint, and any other value for a generic hint.
    /// </summary>
    public int taskId;
    public void OnPointerClick(PointerEventData eventData)
    {
        // This runs before the taskId branches, so a finished slot of any type only shows the hint
        // and returns without touching the panel.
        if (NowNum == NeedNum3)
        {
            print("该任务已经完成了");
            HintsParent.instance.ShowHintText("该任务已经完成了!");
            return;
        }
        if (taskId == -3)
        {
            // The panel's NowClickCarnItem is set before the limit check, so it points at this
            // slot even when the click stops at the next line.
            CarnivalPanelS.instance.NowClickCarnItem = this;
            // Ten is the video cap: NowNum counts videos already watched, and the switch below
            // covers steps 0 to 9.
            if (CarnivalPanelS.instance.NowClickCarnItem.NowNum == 10)
            { HintsParent.instance.ShowHintText("没有视频可以看了！"); return; }
            // The reward scales with owned crop land. For example, buyCropLandNum 5 gives
            // cropsPrice 20, so step 0 previews 400 coins and step 1 previews 40 leaves.
            int cropsPrice = GameController.instance.onlyNumId.buyCropLandNum * 4;
            // NowNum chooses which step's reward to preview. Coin steps 0, 2 and 5 multiply by 20,
            // 25 and 30. Leaf steps 1, 3, 6 and 8 multiply by 2 to 5. Any value outside 0 to 9
            // matches no case and leaves the reward widgets as they were.
            switch (CarnivalPanelS.instance.NowClickCarnItem.NowNum)
            {
                // Currency steps show RewardImage and RewardNumText and hide ShowRota and
                // FadoImage. The item steps 4, 7 and 9 do the reverse.
                case 0:
                    CarnivalPanelS.instance.RewardImage.gameObject.SetActive(true);
                    CarnivalPanelS.instance.RewardNumText.gameObject.SetActive(true);
                    CarnivalPanelS.instance.ShowRota.gameObject.SetActive(false);
                    CarnivalPanelS.instance.FadoImage.gameObject.SetActive(false);
                    CarnivalPanelS.instance.RewardImage.sprite = ResManager.instance.coinSprite;
                    CarnivalPanelS.instance.RewardNum = cropsPrice * 20;
                    break;
                case 1:
                    CarnivalPanelS.instance.RewardImage.gameObject.SetActive(true);
                    CarnivalPanelS.instance.RewardNumText.gameObject.SetActive(true);
                    CarnivalPanelS.instance.ShowRota.gameObject.SetActive(false);
                    CarnivalPanelS.instance.FadoImage.gameObject.SetActive(false);
                    CarnivalPanelS.instance.RewardImage.sprite = ResManager.instance.leafSprite;
                    CarnivalPanelS.instance.RewardNum = cropsPrice * 2;
                    break;
                case 2:
                    CarnivalPanelS.instance.RewardImage.gameObject.SetActive(true);
                    CarnivalPanelS.instance.RewardNumText.gameObject.SetActive(true);
                    CarnivalPanelS.instance.ShowRota.gameObject.SetActive(false);
                    CarnivalPanelS.instance.FadoImage.gameObject.SetActive(false);
                    CarnivalPanelS.instance.RewardImage.sprite = ResManager.instance.coinSprite;
                    CarnivalPanelS.instance.RewardNum = cropsPrice * 25;
                    break;
                case 3:
                    CarnivalPanelS.instance.RewardImage.gameObject.SetActive(true);
                    CarnivalPanelS.instance.RewardNumText.gameObject.SetActive(true);
                    CarnivalPanelS.instance.ShowRota.gameObject.SetActive(false);
                    CarnivalPanelS.instance.FadoImage.gameObject.SetActive(false);
                    CarnivalPanelS.instance.RewardImage.sprite = ResManager.instance.leafSprite;
                    CarnivalPanelS.instance.RewardNum = cropsPrice * 3;
                    break;
                // An item step has no amount. Its picture is loaded with Resources.Load from the
                // imagePath of the grid item whose id is in priceForNum, so that id must be a key
                // in mGriditemDic or the indexer throws KeyNotFoundException.
                case 4:
                    CarnivalPanelS.instance.RewardImage.gameObject.SetActive(false);
                    CarnivalPanelS.instance.RewardNumText.gameObject.SetActive(false);
                    CarnivalPanelS.instance.ShowRota.gameObject.SetActive(true);
                    CarnivalPanelS.instance.FadoImage.gameObject.SetActive(true);
                    CarnivalPanelS.instance.FadoImage.sprite = Resources.Load<Sprite>(MasterHouseUIController.mGriditemDic[GameController.instance.priceForNum.carnFadoId1].imagePath);
                    break;
                case 5:
                    CarnivalPanelS.instance.RewardImage.gameObject.SetActive(true);
                    CarnivalPanelS.instance.RewardNumText.gameObject.SetActive(true);
                    CarnivalPanelS.instance.ShowRota.gameObject.SetActive(false);
                    CarnivalPanelS.instance.FadoImage.gameObject.SetActive(false);
                    CarnivalPanelS.instance.RewardImage.sprite = ResManager.instance.coinSprite;
                    CarnivalPanelS.instance.RewardNum = cropsPrice * 30;
                    break;
                case 6:
                    CarnivalPanelS.instance.RewardImage.gameObject.SetActive(true);
                    CarnivalPanelS.instance.RewardNumText.gameObject.SetActive(true);
                    CarnivalPanelS.instance.ShowRota.gameObject.SetActive(false);
                    CarnivalPanelS.instance.FadoImage.gameObject.SetActive(false);
                    CarnivalPanelS.instance.RewardImage.sprite = ResManager.instance.leafSprite;
                    CarnivalPanelS.instance.RewardNum = cropsPrice * 4;
                    break;
                case 7:
                    CarnivalPanelS.instance.RewardImage.gameObject.SetActive(false);
                    CarnivalPanelS.instance.RewardNumText.gameObject.SetActive(false);
                    CarnivalPanelS.instance.ShowRota.gameObject.SetActive(true);
                    CarnivalPanelS.instance.FadoImage.gameObject.SetActive(true);
                    CarnivalPanelS.instance.FadoImage.sprite = Resources.Load<Sprite>(MasterHouseUIController.mGriditemDic[GameController.instance.priceForNum.carnFadoId2].imagePath);
                    break;
                case 8:
                    CarnivalPanelS.instance.RewardImage.gameObject.SetActive(true);
                    CarnivalPanelS.instance.RewardNumText.gameObject.SetActive(true);
                    CarnivalPanelS.instance.ShowRota.gameObject.SetActive(false);
                    CarnivalPanelS.instance.FadoImage.gameObject.SetActive(false);
                    CarnivalPanelS.instance.RewardImage.sprite = ResManager.instance.leafSprite;
                    CarnivalPanelS.instance.RewardNum = cropsPrice * 5;
                    break;
                case 9:
                    CarnivalPanelS.instance.RewardImage.gameObject.SetActive(false);
                    CarnivalPanelS.instance.RewardNumText.gameObject.SetActive(false);
                    CarnivalPanelS.instance.ShowRota.gameObject.SetActive(true);
                    CarnivalPanelS.instance.FadoImage.gameObject.SetActive(true);
                    CarnivalPanelS.instance.FadoImage.sprite = Resources.Load<Sprite>(MasterHouseUIController.mGriditemDic[GameController.instance.priceForNum.carnFadoId3].imagePath);
                    break;
            }
            // Switching views hides CarnivalBB and shows ReferGoodBG. This branch also shows
            // AdsLook, where the goods branch shows GoodRefer instead.
            CarnivalPanelS.instance.CarnivalBB.gameObject.SetActive(false);
            CarnivalPanelS.instance.ReferGoodBG.gameObject.SetActive(true);
            CarnivalPanelS.instance.AdsLook.gameObject.SetActive(true);
            // The detail view is a second CarnItem. Each counter is copied through the text
            // setters, so it is converted to text again on that item's labels.
            CarnivalPanelS.instance.TargetCarnItem.TargetImage.sprite = TargetImage.sprite;
            CarnivalPanelS.instance.TargetCarnItem.CarnMask.sprite = CarnMask.sprite;
            CarnivalPanelS.instance.TargetCarnItem.NowNum = NowNum;
            CarnivalPanelS.instance.TargetCarnItem.NeedNum1 = NeedNum1;
            CarnivalPanelS.instance.TargetCarnItem.NeedNum2 = NeedNum2;
            CarnivalPanelS.instance.TargetCarnItem.NeedNum3 = NeedNum3;
            CarnivalPanelS.instance.TargetCarnItem.Score1Num = Score1Num;
            CarnivalPanelS.instance.TargetCarnItem.Score2Num = Score2Num;
            CarnivalPanelS.instance.TargetCarnItem.Score3Num = Score3Num;
            // The 1f forces float division, so NowNum 3 of NeedNum3 10 fills the mask to 0.3
            // rather than the integer result 0.
            CarnivalPanelS.instance.TargetCarnItem.CarnMask.fillAmount = NowNum * 1f / NeedNum3;
        }
        else if (taskId > 0)
        {
            // Submission is blocked while CKIsHave is inactive. The hint returns before any panel
            // state, including NowClickCarnItem, is changed.
            if (!CKIsHave.activeSelf)
            {
                print("物品不足，不能提交！");
                HintsParent.instance.ShowHintText("物品不足，不能提交！");
                return;
            } 
            
            CarnivalPanelS.instance.CarnivalBB.gameObject.SetActive(false);
            CarnivalPanelS.instance.ReferGoodBG.gameObject.SetActive(true);
            CarnivalPanelS.instance.NowClickCarnItem = this;
            CarnivalPanelS.instance.GoodRefer.gameObject.SetActive(true);
            // taskId doubles as the storehouse good id. The stock count found here caps the
            // submission slider, so the player cannot submit more than they hold.
            CarnivalPanelS.instance.HaveGoodNum = StorehousePanel.instance.GetGoodNumById(taskId);
            CarnivalPanelS.instance.ReferSlider.maxValue = CarnivalPanelS.instance.HaveGoodNum;
            // Resetting ReferNum to 0 starts each opening of the submission view from zero,
            // whatever was chosen on an earlier slot.
            CarnivalPanelS.instance.ReferNum = 0;
            CarnivalPanelS.instance.TargetCarnItem.TargetImage.sprite = TargetImage.sprite;
            CarnivalPanelS.instance.TargetCarnItem.CarnMask.sprite = CarnMask.sprite;
            CarnivalPanelS.instance.TargetCarnItem.NowNum = NowNum;
            CarnivalPanelS.instance.TargetCarnItem.NeedNum1 = NeedNum1;
            CarnivalPanelS.instance.TargetCarnItem.NeedNum2 = NeedNum2;
            CarnivalPanelS.instance.TargetCarnItem.NeedNum3 = NeedNum3;
            CarnivalPanelS.instance.TargetCarnItem.Score1Num = Score1Num;
            CarnivalPanelS.instance.TargetCarnItem.Score2Num = Score2Num;
            CarnivalPanelS.instance.TargetCarnItem.Score3Num = Score3Num;
            // This is the same fill as in the video branch, so both detail views show progress in
            // the same way.
            CarnivalPanelS.instance.TargetCarnItem.CarnMask.fillAmount = NowNum * 1f / NeedNum3;
        }
        else if (taskId == -1)
        {
            // The -1 task has no panel flow here. A click only shows this message, as does the
            // final else branch for all remaining ids.
            HintsParent.instance.ShowHintText("领取精灵收集的物品");
        }
        else
        {
            HintsParent.instance.ShowHintText("努力完成订单");
        }
    }

}
