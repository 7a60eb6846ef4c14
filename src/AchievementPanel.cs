/*
 * Drives the achievement panel of the main UI. Awake registers the static instance and copies each
 * achievement row's stored reward flags from GameController.instance.achievementBoolsDic into that
 * row's three AcGrid entries. Start hooks up the return button and loads the shine animation
 * frames and the seven reward sprites. Shine components read those frames through the instance.
 * Closing the panel updates the main UI's reward badge, resets the progress counter, stops
 * progress from being added, and hides the panel. AchievementBoolInfo holds the three per-row
 * flags that are stored and read back here.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// /UI主面板上的成就界面面板/
/// </summary>

public class AchievementPanel : MonoBehaviour
{
    /// <summary>
    /// Static handle set in Awake. Shine reads shineS through it, so it must be set before any
    /// Shine is enabled.
    /// </summary>
    public static AchievementPanel instance;
    /// <summary>
    /// Each grid's GameObject name is used as its key into achievementBoolsDic, so the names in the
    /// scene must match the stored keys.
    /// </summary>
    public AcGrid[] acGrids;

    private Transform _AchievementBG;
    private Button _ReturnButton;
    private Text _AcProgressText;

    /// <summary>
    /// Filled in Start with every sprite found under the Shine path. Shine steps through this array
    /// in order and wraps back to the start.
    /// </summary>
    public Sprite[] shineS;
    public Sprite a;
    public Sprite b;
    public Sprite c;
    public Sprite d;
    public Sprite e;
    public Sprite f;
    public Sprite g;

    void Awake()
    {
        instance = this;
        // Runs in Awake, so GameController.instance and its achievementBoolsDic must already be
        // populated when this panel wakes.
        InitAcReward();
    }

    /// <summary>
    /// The child is found once and cached. Find runs again only if the cached reference is null or
    /// has been destroyed.
    /// </summary>
    public Transform AchievementBG
    {
        get
        {
            if (_AchievementBG==null)
            {
                _AchievementBG = transform.Find("AchievementBG");
            }
            return _AchievementBG;
        }
    }
    public Button ReturnButton
    {
        get
        {
            if(_ReturnButton == null)
            {
                _ReturnButton = AchievementBG.Find("ReturnButton").GetComponent<Button>();
            }
            return _ReturnButton;
        }
    }
    public Text AcProgressText
    {
        get
        {
            if (_AcProgressText == null)
            {
                // This text is searched directly under this transform, not under AchievementBG
                // like ReturnButton.
                _AcProgressText = transform.Find("AcProgressText").GetComponent<Text>();
            }
            return _AcProgressText;
        }
    }
    public int AcProgressNum
    {
        // The value is parsed from the displayed text. Convert.ToInt32 throws a FormatException if
        // the text is not a plain integer.
        get { return System.Convert.ToInt32(AcProgressText.text); }
        set { AcProgressText.text = value.ToString(); }
    }   

    // Use this for initialization
    void Start()
    {
        ReturnButton.onClick.AddListener(ReturnButtonOnClick);
        shineS = Resources.LoadAll<Sprite>("Pictures/OtherPic/Shine");
        // Each of these sprites comes from the SpriteRenderer of a loaded prefab, not from a
        // Sprite asset loaded directly.
        a = Resources.Load<GameObject>("UIRes/chengjiu/a").GetComponent<SpriteRenderer>().sprite;
        b = Resources.Load<GameObject>("UIRes/chengjiu/b").GetComponent<SpriteRenderer>().sprite;
        c = Resources.Load<GameObject>("UIRes/chengjiu/c").GetComponent<SpriteRenderer>().sprite;
        d = Resources.Load<GameObject>("UIRes/chengjiu/d").GetComponent<SpriteRenderer>().sprite;
        e = Resources.Load<GameObject>("UIRes/chengjiu/e").GetComponent<SpriteRenderer>().sprite;
        f = Resources.Load<GameObject>("UIRes/chengjiu/f").GetComponent<SpriteRenderer>().sprite;
        g = Resources.Load<GameObject>("UIRes/chengjiu/g").GetComponent<SpriteRenderer>().sprite;
    }

    public void InitAcReward()
    {
        foreach (var item in acGrids)
        {
            // The three stored flags map one-to-one onto the grid's Ac0, Ac1 and Ac2 getReward
            // states.
            item.Ac0.getReward = GameController.instance.achievementBoolsDic[item.name].ac0;
            item.Ac1.getReward = GameController.instance.achievementBoolsDic[item.name].ac1;
            item.Ac2.getReward = GameController.instance.achievementBoolsDic[item.name].ac2;
        }
    }

    public void ReturnButtonOnClick()
    {
        AudioController.Play(Resources.Load<AudioClip>("AudioRes/Tool/button"), transform.position, false, DontDisScript.instance.otherVolume, 0, null);
        UIController.isDragOnUI = false;
        // A positive count is written into the badge text. Zero or below hides the badge
        // background instead.
        if (GameController.canRewardNum>0)
        {
            UIController.instance.CanRewardNumText.text = GameController.canRewardNum.ToString();
        }
        else
        {
            UIController.instance.CanRewardNumBG.gameObject.SetActive(false);
        }
        // Progress is cleared and Ac.canAddProgressNum is switched off so no progress is added
        // while the panel is closed.
        AcProgressNum = 0;
        Ac.canAddProgressNum = false;
        // The panel is moved far off-screen and then deactivated.
        transform.localPosition = Vector3.up * 10000;
        UIController.instance.GoOutUIPanel();
        gameObject.SetActive(false);
    }
}

/// <summary>
/// /单个成就条成就的完成情况是否领取存储/
/// </summary>
[System.Serializable]
public class AchievementBoolInfo
{
    /// <summary>
    /// One flag for each of a row's three achievement steps, in the same order as Ac0 to Ac2.
    /// </summary>
    public bool ac0;
    public bool ac1;
    public bool ac2;
    public AchievementBoolInfo(bool _ac0, bool _ac1, bool _ac2)
    {
        ac0 = _ac0; ac1 = _ac1; ac2 = _ac2;
    }
}
