/*
 * Fills a reward panel by copying from DescriptionImage: the heading, then either the A icon and
 * optional B icon with their counts, or a plain description. The count properties store their
 * numbers only as label text, written with ToString and read back with Convert.ToInt32. Child
 * objects are found by name on first use and cached. ReturnInfo hides the sections that
 * InitRewardInfo turns on.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class RewardBG : MonoBehaviour
{
    public static RewardBG instance;
    private Text _HeadText;
    public Text HeadText
    {
        get
        {
            if (_HeadText == null)
            {
                _HeadText = transform.Find("HeadText").GetComponent<Text>();
            }
            return _HeadText;
        }
    }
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
    private Transform _FiveImages;
    public Transform FiveImages
    {
        get
        {
            if (_FiveImages == null)
            {
                _FiveImages = transform.Find("FiveImages");
            }
            return _FiveImages;
        }
    }
    private Image _AImage;
    public Image AImage
    {
        get
        {
            if (_AImage == null)
            {
                // Icons and labels are looked up under FiveImages by name, so a renamed or missing
                // child throws on first use.
                _AImage = FiveImages.Find("AImage").GetComponent<Image>();
            }
            return _AImage;
        }
    }
    private Text _AText;
    public Text AText
    {
        get
        {
            if (_AText == null)
            {
                _AText = AImage.transform.Find("AText").GetComponent<Text>();
            }
            return _AText;
        }
    }
    /// <summary>
    /// There is no backing field: reading parses the label, so a label holding anything other than
    /// an integer makes the getter throw.
    /// </summary>
    public int ANum
    {
        get
        {
            return Convert.ToInt32(AText.text);
        }
        set
        {
            AText.text = value.ToString();
        }
    }
    private Text _AAText;
    public Text AAText
    {
        get
        {
            if (_AAText == null)
            {
                _AAText = AImage.transform.Find("AAText").GetComponent<Text>();
            }
            return _AAText;
        }
    }
    /// <summary>
    /// AANum is a second count shown under the same A icon.
    /// </summary>
    public int AANum
    {
        get
        {
            return Convert.ToInt32(AAText.text);
        }
        set
        {
            AAText.text = value.ToString();
        }
    }
    private Image _BImage;
    public Image BImage
    {
        get
        {
            if (_BImage == null)
            {
                _BImage = FiveImages.Find("BImage").GetComponent<Image>();
            }
            return _BImage;
        }
    }
    private Text _BText;
    public Text BText
    {
        get
        {
            if (_BText == null)
            {
                _BText = BImage.transform.Find("BText").GetComponent<Text>();
            }
            return _BText;
        }
    }
    /// <summary>
    /// Same pattern for the B icon's first count.
    /// </summary>
    public int BNum
    {
        get
        {
            return Convert.ToInt32(BText.text);
        }
        set
        {
            BText.text = value.ToString();
        }
    }
    private Text _BAText;
    public Text BAText
    {
        get
        {
            if (_BAText == null)
            {
                _BAText = BImage.transform.Find("BAText").GetComponent<Text>();
            }
            return _BAText;
        }
    }
    public int BANum
    {
        get
        {
            return Convert.ToInt32(BAText.text);
        }
        set
        {
            BAText.text = value.ToString();
        }
    }
    private Text _DescriptionText;
    public Text DescriptionText
    {
        get
        {
            if (_DescriptionText == null)
            {
                _DescriptionText = transform.Find("DescriptionText").GetComponent<Text>();
            }
            return _DescriptionText;
        }
    }

    void Awake()
    {
        instance = this;
    }

    /// <summary>
    /// num equal to 1 shows the icons; any other value shows the description text instead.
    /// </summary>
    public void InitRewardInfo(int num)
    {
        HeadText.text = DescriptionImage.instance.HeadText.text;
        // Moves the heading rather than copying it, since the source heading is cleared after
        // being read.
        DescriptionImage.instance.HeadText.text = "";
        if (num == 1)//有足够的图标
        {
            FiveImages.gameObject.SetActive(true);
            AImage.sprite = DescriptionImage.instance.AImage.sprite;
            ANum = DescriptionImage.instance.ANum;
            AANum = DescriptionImage.instance.AANum;
            // B is turned on only when the source shows it. Otherwise B keeps its current state,
            // which is hidden after ReturnInfo.
            if (DescriptionImage.instance.BImage.gameObject.activeSelf)
            {
                BImage.gameObject.SetActive(true);
                BImage.sprite = DescriptionImage.instance.BImage.sprite;
                BNum = DescriptionImage.instance.BNum;
                BANum = DescriptionImage.instance.BANum;
            }
        }
        else
        {
            DescriptionText.gameObject.SetActive(true);
            DescriptionText.text = DescriptionImage.instance.DescriptionText.text;
        }
    }
    /// <summary>
    /// Call this before reusing the panel, because InitRewardInfo only turns sections on. Without
    /// it, an earlier B icon or description could stay visible.
    /// </summary>
    public void ReturnInfo()
    {
        FiveImages.gameObject.SetActive(false);
        BImage.gameObject.SetActive(false);
        DescriptionText.gameObject.SetActive(false);
    }
}
