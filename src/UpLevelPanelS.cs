/*
 * Runs a popup panel for upgrading a livestock house. InitInfo fills the level label and
 * experience bar from targetLivestockHouse. The upgrade button checks the house and then shows a
 * coin-cost button priced from GameController.livestockHouseUpgrade, and that button spends
 * UIController's leafNum to raise the house's level. Each widget is found by child name on first
 * access and cached, and the int properties store their numbers as label text. Releasing the mouse
 * or a single touch anywhere closes the panel after a short delay, unless a button click or a
 * fresh InitInfo in that window marks the release as used.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class UpLevelPanelS : MonoBehaviour
{
    private Text _levelText;
    public Text LevelText
    {
        get
        {
            // Unity's == null is also true for a destroyed component, so a destroyed label is
            // looked up again rather than returned.
            if (_levelText==null)
            {
                // If no child named LevelText exists, Find returns null and the GetComponent call
                // throws.
                _levelText = transform.Find("LevelText").GetComponent<Text>();
            }
            return _levelText;
        }
    }
    public int LevelNum
    {
        // The label text is the only storage, so Convert.ToInt32 throws FormatException if the
        // text is not a number, for example before anything has been written.
        get { return Convert.ToInt32(LevelText.text); }
        set { LevelText.text = value.ToString(); }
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

    private Text _NowText;
    public Text NowText
    {
        get
        {
            if(_NowText == null)
            {
                // Now and All are looked up under the slider, not under the panel itself.
                _NowText = ExpSlider.transform.Find("Now").GetComponent<Text>();
            }
            return _NowText;
        }
    }
    public int NowNum
    {
        get { return Convert.ToInt32(NowText.text); }
        set { NowText.text = value.ToString(); }
    }

    private Text _AllText;
    public Text AllText
    {
        get
        {
            if(_AllText == null)
            {
                _AllText = ExpSlider.transform.Find("All").GetComponent<Text>();
            }
            return _AllText;
        }
    }
    public int AllNum
    {
        get { return Convert.ToInt32(AllText.text); }
        set { AllText.text = value.ToString(); }
    }

    private Button _UpLevelBut;
    public Button UpLevelBut
    {
        get
        {
            if (_UpLevelBut == null)
            {
                _UpLevelBut = transform.Find("UpLevelButton").GetComponent<Button>();
            }
            return _UpLevelBut;
        }
    }

    private Image _UpLevelButtonImage;
    public Image UpLevelButtonImage
    {
        get
        {
            if(_UpLevelButtonImage == null)
            {
                _UpLevelButtonImage = UpLevelBut.GetComponent<Image>();
            }
            return _UpLevelButtonImage;
        }
    }

    private Text _ChildText;
    public Text ChildText
    {
        get
        {
            if (_ChildText == null)
            {
                _ChildText = UpLevelBut.transform.Find("Text").GetComponent<Text>();
            }
            return _ChildText;
        }
    }

    private Button _NeedCoinBut;
    public Button NeedCoinBut
    {
        get
        {
            if(_NeedCoinBut == null)
            {
                _NeedCoinBut = transform.Find("NeedCoinButton").GetComponent<Button>();
            }
            return _NeedCoinBut;
        }
    }

    private Text _CoinText;
    public Text CoinText
    {
        get
        {
            if(_CoinText == null)
            {
                _CoinText = NeedCoinBut.transform.Find("CoinText").GetComponent<Text>();
            }
            return _CoinText;
        }
    }
    public int CoinNum
    {
        // CoinNum carries the price between the two clicks: UpLevelButOnClick writes it and
        // NeedCoinButOnclick parses it back, so the cost button depends on the upgrade button
        // having run first.
        get { return Convert.ToInt32(CoinText.text); }
        set { CoinText.text = value.ToString(); }
    }
    

    /// <summary>
    /// Must be assigned before InitInfo or either button handler runs, since all of them
    /// dereference it.
    /// </summary>
    public LivestockHouseItem targetLivestockHouse;

    /// <summary>
    /// Set by either button handler so that the pending close in IED skips hiding; IED clears it
    /// after its wait.
    /// </summary>
    bool isClickBut;
    /// <summary>
    /// InitInfo sets 1 and IED sets 0 at each release; IED hides the panel only if it is still 0
    /// after the wait, so calling InitInfo during that wait keeps the panel open.
    /// </summary>
    int showNum;
    void Start()
    {
        UpLevelBut.onClick.AddListener(UpLevelButOnClick);
        NeedCoinBut.onClick.AddListener(NeedCoinButOnclick);
    }

    void UpLevelButOnClick()
    {
        //点击音效播放
        AudioController.Play(Resources.Load<AudioClip>("AudioRes/Tool/button"), transform.position, false,
            DontDisScript.instance.otherVolume);


        isClickBut = true;
        // Level 3 is treated as the top level, so the handler returns with a hint before any cost
        // lookup.
        if (targetLivestockHouse.myLevel == 3)
        {
            HintsParent.instance.ShowHintText("已经满级了！");
            return;
        }

        if (targetLivestockHouse.canUpLevel)
        {
            NeedCoinBut.gameObject.SetActive(true);
            #region
            // The row is chosen by house type (chickenHouse 0 through alpacaHouse 5). The column
            // is 2 for an upgrade from level 1 and 3 otherwise, so a cowHouse at level 2 reads [1,
            // 3].
            switch (targetLivestockHouse.livestockHouseType)
            {
                case LivestockHouseType.chickenHouse:
                    if(targetLivestockHouse.myLevel==1)
                    {
                        CoinNum = GameController.livestockHouseUpgrade[0, 2];
                    }
                    else
                    {
                        CoinNum = GameController.livestockHouseUpgrade[0, 3];
                    }
                    break;
                case LivestockHouseType.cowHouse:
                    if (targetLivestockHouse.myLevel == 1)
                    {
                        CoinNum = GameController.livestockHouseUpgrade[1, 2];
                    }
                    else
                    {
                        CoinNum = GameController.livestockHouseUpgrade[1, 3];
                    }
                    break;
                case LivestockHouseType.beeHouse:
                    if (targetLivestockHouse.myLevel == 1)
                    {
                        CoinNum = GameController.livestockHouseUpgrade[2, 2];
                    }
                    else
                    {
                        CoinNum = GameController.livestockHouseUpgrade[2, 3];
                    }
                    break;
                case LivestockHouseType.pigHouse:
                    if (targetLivestockHouse.myLevel == 1)
                    {
                        CoinNum = GameController.livestockHouseUpgrade[3, 2];
                    }
                    else
                    {
                        CoinNum = GameController.livestockHouseUpgrade[3, 3];
                    }
                    break;
                case LivestockHouseType.sheepHouse:
                    if (targetLivestockHouse.myLevel == 1)
                    {
                        CoinNum = GameController.livestockHouseUpgrade[4, 2];
                    }
                    else
                    {
                        CoinNum = GameController.livestockHouseUpgrade[4, 3];
                    }
                    break;
                case LivestockHouseType.alpacaHouse:
                    if (targetLivestockHouse.myLevel == 1)
                    {
                        CoinNum = GameController.livestockHouseUpgrade[5, 2];
                    }
                    else
                    {
                        CoinNum = GameController.livestockHouseUpgrade[5, 3];
                    }
                    break;
            }
            #endregion

            // The upgrade button and experience bar are hidden so that the cost button shown above
            // takes their place.
            UpLevelBut.gameObject.SetActive(false);
            ExpSlider.gameObject.SetActive(false);
        }
        else
        {
            HintsParent.instance.ShowHintText("经验不够升级！");
        }
    }
    void NeedCoinButOnclick()
    {
        isClickBut = true;
        // A balance equal to the cost is enough: with leafNum 50 and a cost of 50, the upgrade
        // goes through and leaves 0.
        if (UIController.instance.leafNum >= CoinNum)
        {
            UIController.instance.leafNum-= CoinNum;
            targetLivestockHouse.myLevel++;
            // Until canUpLevel is set true again, the next UpLevelButOnClick shows the
            // not-enough-experience hint.
            targetLivestockHouse.canUpLevel = false;
            // The panel closes only on success; on failure it stays open with a hint.
            this.gameObject.SetActive(false);
            HintsParent.instance.ShowHintText("升级成功！");
            AudioController.Play(Resources.Load<AudioClip>("AudioRes/Tool/uplevel"), Vector3.zero, false,
                DontDisScript.instance.otherVolume);
        }
        else
        {
            HintsParent.instance.ShowHintText("皇冠不够！");
        }
    }

    public void InitInfo()
    {
        showNum = 1;
        StartCoroutine(IEDelayS());
    }

    IEnumerator IEDelayS()
    {
        ExpSlider.gameObject.SetActive(true);
        // The slider is activated first and filled one frame later.
        yield return null;
        if (targetLivestockHouse.myLevel == 1)
        {
            // Multiplying by 1.0f avoids integer division. With upgradeValue 12 and to2GradeValue
            // 20, the bar is at 0.6 and the labels read 12 and 20.
            ExpSlider.value = targetLivestockHouse.upgradeValue * 1.0f / targetLivestockHouse.to2GradeValue;
            NowNum = targetLivestockHouse.upgradeValue;
            AllNum = targetLivestockHouse.to2GradeValue;
            LevelNum = 1;
        }
        else if (targetLivestockHouse.myLevel == 2)
        {
            // Experience is cumulative, so the level-2 threshold is subtracted. With upgradeValue
            // 35, to2GradeValue 20 and to3GradeValue 40, the bar is at 0.375 and the labels read
            // 15 and 40.
            ExpSlider.value = (targetLivestockHouse.upgradeValue * 1.0f - targetLivestockHouse.to2GradeValue) / targetLivestockHouse.to3GradeValue;
            NowNum = targetLivestockHouse.upgradeValue - targetLivestockHouse.to2GradeValue;
            AllNum = targetLivestockHouse.to3GradeValue;
            LevelNum = 2;
        }
        else
        {
            // Any level other than 1 or 2 shows a full bar with a fixed current number of 40.
            ExpSlider.value = 1.0f;
            NowNum = 40;
            AllNum = targetLivestockHouse.to3GradeValue;
            LevelNum = 3;
        }
    }


    void LateUpdate()
    {
        // Runs every frame while the panel is active, so each release anywhere while it is open is
        // checked.
        ClickShowOrHide();
    }

    /// <summary>
    /// 点击隐藏该弹窗
    /// </summary>
    void ClickShowOrHide()
    {
        // platformNum 1 reads the mouse. Other values read touches and count only one-finger
        // touches; value 2 and all others react the same way, to the touch ending.
        if (DontDisScript.platformNum == 1)//编辑器
        {
            if (Input.GetMouseButtonUp(0))
            {
                // Every release starts its own IED, so several can be waiting at once.
                StartCoroutine(IED());
            }
        }
        else
        {
            if (Input.touchCount == 1)
            {
                if (DontDisScript.platformNum == 2)//安卓
                {
                    if (Input.GetTouch(0).phase == TouchPhase.Ended)
                    {
                        StartCoroutine(IED());
                    }
                }
                else//ipahone
                {
                    if (Input.GetTouch(0).phase == TouchPhase.Ended)
                    {
                        StartCoroutine(IED());
                    }
                }
            }
        }
    }

    IEnumerator IED()
    {
        print("LaterUp鼠标抬起");
        showNum = 0;
        yield return null;
        // The wait of one frame plus 0.2 seconds gives a button click or InitInfo caused by the
        // same release time to set isClickBut or showNum before the check below.
        yield return new WaitForSeconds(0.2f);
        print("LaterUp中鼠标抬起0.2秒后执行");
        if (!isClickBut && showNum == 0)
        {
            gameObject.SetActive(false);
        }
        // isClickBut is cleared whether or not the panel was hidden, so the next release is judged
        // fresh.
        isClickBut = false;
    }


}
