/*
 * Holds the UI references for one carnival target entry: a mask image, a target image, the current
 * count, and three tiers of need and score values. Each reference is found by child name on first
 * use and then cached. Each number is kept only as the text of its label, so reading parses the
 * label and writing formats the value.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 任务目标脚本附加项
/// </summary>
public class TargetCarnItemS : MonoBehaviour
{
    private Image _CarnMask;
    public Image CarnMask
    {
        get
        {
            // Also true after the cached component is destroyed, so the lookup runs again; if the
            // child is missing, Find returns null and GetComponent throws.
            if (_CarnMask == null)
            {
                _CarnMask = transform.Find("CarnMask").GetComponent<Image>();
            }
            return _CarnMask;
        }
    }

    private Text _NowNumText;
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

    public int NowNum
    {
        get
        {
            // The label is parsed on every read, e.g. "7" gives 7; text that is not an integer
            // throws a FormatException, so the label needs digits before it is read.
            return System.Convert.ToInt32(NowNumText.text);
        }
        set
        {
            // Writes the plain integer text, e.g. 12 becomes "12", which the getter reads back as
            // 12.
            NowNumText.text = value.ToString();
        }
    }

    private Image _TargetImage;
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

    private Text _NeedNum3Text;
    public Text NeedNum3Text
    {
        get
        {
            if (_NeedNum3Text == null)
            {
                _NeedNum3Text = transform.Find("NeedNum3").GetComponent<Text>();
            }
            return _NeedNum3Text;
        }
    }
    /// <summary>
    /// The tier 3 need count lives in the NeedNum3 label and is parsed the same way as NowNum.
    /// </summary>
    public int NeedNum3
    {
        get
        {
            return System.Convert.ToInt32(NeedNum3Text.text);
        }
        set
        {
            NeedNum3Text.text = value.ToString();
        }
    }

    private Text _NeedNum2Text;
    public Text NeedNum2Text
    {
        get
        {
            if (_NeedNum2Text == null)
            {
                _NeedNum2Text = transform.Find("NeedNum2").GetComponent<Text>();
            }
            return _NeedNum2Text;
        }
    }
    /// <summary>
    /// Each tier reads and writes only its own label, so setting one tier never changes another.
    /// </summary>
    public int NeedNum2
    {
        get
        {
            return System.Convert.ToInt32(NeedNum2Text.text);
        }
        set
        {
            NeedNum2Text.text = value.ToString();
        }
    }

    private Text _NeedNum1Text;
    public Text NeedNum1Text
    {
        get
        {
            if (_NeedNum1Text == null)
            {
                _NeedNum1Text = transform.Find("NeedNum1").GetComponent<Text>();
            }
            return _NeedNum1Text;
        }
    }
    public int NeedNum1
    {
        get
        {
            return System.Convert.ToInt32(NeedNum1Text.text);
        }
        set
        {
            NeedNum1Text.text = value.ToString();
        }
    }

    private Text _Score3Text;
    public Text Score3Text
    {
        get
        {
            if (_Score3Text == null)
            {
                _Score3Text = transform.Find("Score3").GetComponent<Text>();
            }
            return _Score3Text;
        }
    }
    /// <summary>
    /// The score values for tiers 3, 2 and 1 follow the same text round trip, each tied to its own
    /// Score label.
    /// </summary>
    public int Score3Num
    {
        get
        {
            return System.Convert.ToInt32(Score3Text.text);
        }
        set
        {
            Score3Text.text = value.ToString();
        }
    }

    private Text _Score2Text;
    public Text Score2Text
    {
        get
        {
            if (_Score2Text == null)
            {
                _Score2Text = transform.Find("Score2").GetComponent<Text>();
            }
            return _Score2Text;
        }
    }
    public int Score2Num
    {
        get
        {
            return System.Convert.ToInt32(Score2Text.text);
        }
        set
        {
            Score2Text.text = value.ToString();
        }
    }

    private Text _Score1Text;
    public Text Score1Text
    {
        get
        {
            if (_Score1Text == null)
            {
                _Score1Text = transform.Find("Score1").GetComponent<Text>();
            }
            return _Score1Text;
        }
    }
    public int Score1Num
    {
        get
        {
            return System.Convert.ToInt32(Score1Text.text);
        }
        set
        {
            Score1Text.text = value.ToString();
        }
    }


}
