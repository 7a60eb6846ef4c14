/*
 * Holds the widgets of one spirit page. Each child is looked up by name on first access and then
 * cached. The experience and level-up numbers are stored only as the text of their labels.
 * Clicking the page shows its Talk object, and SpiritInfoBGS hides it again when the player slides
 * away from the page.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System;

public class SpGrid : MonoBehaviour ,IPointerClickHandler
{
  private Transform _LevelImage;
	public Transform LevelImage
	{
		get
		{
			if (_LevelImage == null)
			{
				_LevelImage = transform.Find("LevelImage");
			}
			return _LevelImage;
		}
	}

    private Image[] _MyChildImages;
    public Image[] MyChildImages
    {
        get
        {
            if (_MyChildImages == null)
            {
                // The images are collected once from LevelImage, including LevelImage's own Image
                // if it has one, so images added later are not picked up.
                _MyChildImages = LevelImage.GetComponentsInChildren<Image>();
            }
            return _MyChildImages;
        }
    }

    private Text _ExpNumText;
	public Text ExpNumText
	{
		get
		{
			if (_ExpNumText == null)
			{
				_ExpNumText = transform.Find("ExpNumText").GetComponent<Text>();
			}
			return _ExpNumText;
		}
	}

    public int ExpNum
    {
        // The label text is the only place the number is stored, so the getter parses it back;
        // text that is not a number makes Convert.ToInt32 throw a FormatException.
        get { return Convert.ToInt32(ExpNumText.text.ToString()); }
        set { ExpNumText.text = value.ToString(); }
    }

    private Text _UpLevelNeedText;
	public Text UpLevelNeedText
	{
		get
		{
			if (_UpLevelNeedText == null)
			{
				_UpLevelNeedText = transform.Find("UpLevelNeedText").GetComponent<Text>();
			}
			return _UpLevelNeedText;
		}
	}
	
    public int UpLevelNeedNum
    {
        get {  return Convert.ToInt32(UpLevelNeedText.text.ToString()); }
        set { UpLevelNeedText.text = value.ToString(); }
    }

    private Slider _ExpSlider;
	public Slider ExpSlider
	{
		get
		{
			if (_ExpSlider == null)
			{
				_ExpSlider = transform.Find("ExpSlider").GetComponent<Slider>();
			}
			return _ExpSlider;
		}
	}

    private GameObject _Talk;
	public GameObject Talk
	{
		get
		{
			if (_Talk == null)
			{
				_Talk = transform.Find("Talk").gameObject;
			}
			return _Talk;
		}
	}

    /// <summary>
    /// 打开说明
    /// </summary>
    /// <param name="eventData"></param>
    public void OnPointerClick(PointerEventData eventData)
    {
        Talk.SetActive(true);
    }
}
