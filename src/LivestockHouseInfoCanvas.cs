/*
 * Info panel for one livestock house. A caller sets targetLivestockHouse and calls InitInfo, and
 * one frame later the level label and experience slider are filled from that house's data. Child
 * controls are found by name on first use and cached, and LevelNum reads and writes the level as
 * the label's text. Other scripts reach the panel through the static instance set in Awake.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class LivestockHouseInfoCanvas : MonoBehaviour
{
    public static LivestockHouseInfoCanvas instance;
    private void Awake()
    {
        instance = this;
    }

    private Text _levelText;
    public Text LevelText
    {
        get
        {
            if (_levelText)
            {
                return _levelText;
            }
            _levelText = transform.Find("LevelText").GetComponent<Text>();
            return _levelText;
        }
    }
    /// <summary>
    /// The getter parses the label, so it only works while the label holds an integer string.
    /// </summary>
    public int LevelNum
    {
        get
        {
            return System.Convert.ToInt32(LevelText.text);
        }
        set
        {
            LevelText.text = value.ToString();
        }
    }

    private Slider _ExpSlider;
    public Slider ExpSlider
    {
        get
        {
            if (_ExpSlider)
            {
                return _ExpSlider;
            }
            _ExpSlider =
               transform.Find("ExpSlider").GetComponent<Slider>();
            return _ExpSlider;
        }
    }

    public LivestockHouseItem targetLivestockHouse;
    private Transform _UpLevelButtonS;
    public Transform UpLevelButtonS
    {
        get
        {
            if (_UpLevelButtonS)
            {
                return _UpLevelButtonS;
            }
            _UpLevelButtonS = transform.Find("UpLevelButton");
            return _UpLevelButtonS;
        }
    }
    private Image _UpLevelButtonImage;
    public Image UpLevelButtonImage
    {
        get
        {
            if (_UpLevelButtonImage)
            {
                return _UpLevelButtonImage;
            }
            _UpLevelButtonImage = UpLevelButtonS.GetComponent<Image>();
            return _UpLevelButtonImage;
        }
    }
    private Transform _NeedCoinButton;
    public Transform NeedCoinButton
    {
        get
        {
            if (_NeedCoinButton)
            {
                return _NeedCoinButton;
            }
            _NeedCoinButton = transform.Find("NeedCoinButton");
            return _NeedCoinButton;
        }
    }
    private Image _ShowTimeBG;
    public Image ShowTimeBG
    {
        get
        {
            if (_ShowTimeBG)
            {
                return _ShowTimeBG;
            }
            _ShowTimeBG = transform.Find("ShowTimeBG").GetComponent<Image>();
            return _ShowTimeBG;
        }
    }

    public void InitInfo()
    {
        StartCoroutine(IEDelayS());
    }

    private IEnumerator IEDelayS()
    {
        // The one-frame wait means a target assigned after InitInfo in the same frame is still the
        // one read.
        yield return null;

        if (targetLivestockHouse.myLevel == 1)
        {
            // Level 1 shows progress toward the level 2 threshold; for example, upgradeValue 30
            // with to2GradeValue 100 gives 0.3.
            ExpSlider.value = targetLivestockHouse.upgradeValue * 1f / targetLivestockHouse.to2GradeValue;
            LevelNum = 1;
        }
        else if (targetLivestockHouse.myLevel == 2)
        {
            // Level 2 measures only the span between the two thresholds: upgradeValue 150,
            // to2GradeValue 100 and to3GradeValue 300 give 50 / 200 = 0.25.
            ExpSlider.value = (targetLivestockHouse.upgradeValue * 1f - targetLivestockHouse.to2GradeValue)
                / (float)(targetLivestockHouse.to3GradeValue - targetLivestockHouse.to2GradeValue);
            LevelNum = 2;
        }
        else
        {
            // Any level other than 1 or 2 is shown as a full bar at level 3.
            ExpSlider.value = 1;
            LevelNum = 3;
        }
    }
}
