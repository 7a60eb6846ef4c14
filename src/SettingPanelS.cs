/*
 * Runs the settings panel. Six buttons are found lazily under MovePanel. Start attaches their
 * handlers and then calls InItInform, which matches the sound and shock buttons to the flags saved
 * in GameController.instance.priceForNum. Each toggle flips its flag, saves it at once through
 * SavePriceForNumDic, and swaps the button's sprite and on/off children. The sound toggle also
 * sets the shared volumes and any music already playing. The remaining buttons play a click sound
 * and then close the panel, open a web page, open a child panel, or do nothing more.
 */
using UnityEngine;
using UnityEngine.UI;

public class SettingPanelS : MonoBehaviour
{
    public static SettingPanelS instance;
    private Transform _MovePanel;
    private Button _RerurnButton;
    private Button _SoundButton;
    private Button _ShockButton;
    private Button _DiscussButton;
    private Button _PrivacyPolicyButton;
    private Button _TeamButton;
    void Awake()
    {
        instance = this;
    }
    /// <summary>
    /// All six buttons are searched under this child, so renaming or moving MovePanel breaks every
    /// button lookup.
    /// </summary>
    public Transform MovePanel
    {
        get
        {
            if (_MovePanel == null)
            {
                _MovePanel = transform.Find("MovePanel");
            }
            return _MovePanel;
        }
    }
    public Button RerurnButton
    {
        get
        {
            if (_RerurnButton == null)
            {
                // The child name must match the hierarchy exactly as spelled here.
                _RerurnButton = MovePanel.Find("RerurnButton").GetComponent<Button>();
            }
            return _RerurnButton;
        }
    }
    public Button SoundButton
    {
        get
        {
            if (_SoundButton == null)
            {
                _SoundButton = MovePanel.Find("SoundButton").GetComponent<Button>();
            }
            return _SoundButton;
        }
    }
    public Button ShockButton
    {
        get
        {
            if (_ShockButton == null)
            {
                _ShockButton = MovePanel.Find("ShockButton").GetComponent<Button>();
            }
            return _ShockButton;
        }
    }
    public Button DiscussButton
    {
        get
        {
            if (_DiscussButton == null)
            {
                _DiscussButton = MovePanel.Find("DiscussButton").GetComponent<Button>();
            }
            return _DiscussButton;
        }
    }
    public Button PrivacyPolicyButton
    {
        get
        {
            if (_PrivacyPolicyButton == null)
            {
                _PrivacyPolicyButton = MovePanel.Find("PrivacyPolicyButton").GetComponent<Button>();
            }
            return _PrivacyPolicyButton;
        }
    }
    public Button TeamButton
    {
        get
        {
            if (_TeamButton == null)
            {
                _TeamButton = MovePanel.Find("TeamButton").GetComponent<Button>();
            }
            return _TeamButton;
        }
    }
    // Use this for initialization
    void Start()
    {
        RerurnButton.onClick.AddListener(RerurnButtonOnClick);
        SoundButton.onClick.AddListener(SoundButtonOnClick);
        ShockButton.onClick.AddListener(ShockButtonOnClick);
        DiscussButton.onClick.AddListener(DiscussButtonOnClick);
        PrivacyPolicyButton.onClick.AddListener(PrivacyPolicyButtonOnClick);
        TeamButton.onClick.AddListener(TeamButtonOnClick);

        // Runs after the listeners are added, so GameController.instance and its saved flags must
        // exist by Start.
        InItInform();
    }
    /// <summary>
    /// 初始化显示按钮是否打开
    /// </summary>
    void InItInform()
    {
        // Each toggle has an "on" and an "off" child. Exactly one is active, matching the seton or
        // setoff sprite.
        if (GameController.instance.priceForNum.soundIsOn)
        {
            SoundButton.GetComponent<Image>().sprite = Resources.Load<Sprite>("UIRes/NormalUI/UI/seton");
            SoundButton.transform.Find("on").gameObject.SetActive(true);
            SoundButton.transform.Find("off").gameObject.SetActive(false);
        }
        else
        {
            SoundButton.GetComponent<Image>().sprite = Resources.Load<Sprite>("UIRes/NormalUI/UI/setoff");
            SoundButton.transform.Find("off").gameObject.SetActive(true);
            SoundButton.transform.Find("on").gameObject.SetActive(false);
        }
        if (GameController.instance.priceForNum.shockIsOn)
        {
            ShockButton.GetComponent<Image>().sprite = Resources.Load<Sprite>("UIRes/NormalUI/UI/seton");
            ShockButton.transform.Find("on").gameObject.SetActive(true);
            ShockButton.transform.Find("off").gameObject.SetActive(false);
        }
        else
        {
            ShockButton.GetComponent<Image>().sprite = Resources.Load<Sprite>("UIRes/NormalUI/UI/setoff");
            ShockButton.transform.Find("off").gameObject.SetActive(true);
            ShockButton.transform.Find("on").gameObject.SetActive(false);
        }
    }

    void RerurnButtonOnClick()
    {
        UIController.isDragOnUI = false;
        gameObject.SetActive(false);
        AudioController.Play(Resources.Load<AudioClip>("AudioRes/Tool/button"), transform.position, false, DontDisScript.instance.otherVolume, 0, null);
    }

    void SoundButtonOnClick()
    {
        // The flag is flipped and saved before the visuals and volumes are updated.
        GameController.instance.priceForNum.soundIsOn = !GameController.instance.priceForNum.soundIsOn;
        GameController.instance.SavePriceForNumDic();
        if (GameController.instance.priceForNum.soundIsOn)
        {
            SoundButton.GetComponent<Image>().sprite = Resources.Load<Sprite>("UIRes/NormalUI/UI/seton");
            SoundButton.transform.Find("on").gameObject.SetActive(true);
            SoundButton.transform.Find("off").gameObject.SetActive(false);
            // Sound is all-or-nothing: both shared volumes become 1 or 0. bgmVolume is used by
            // music started later, such as the order music, and otherVolume by one-shot effects.
            DontDisScript.instance.bgmVolume = 1;
            DontDisScript.instance.otherVolume = 1;
            ReadDicLoading.instance.mainBGMAC.volume = 1;
            // cangkuAC and dingDanAC exist only once their music has been started, so they are
            // null-checked. mainBGMAC is not checked.
            if (ReadDicLoading.instance.cangkuAC != null)
            {
                ReadDicLoading.instance.cangkuAC.volume = 1;
            }
            if (ReadDicLoading.instance.dingDanAC != null)
            {
                ReadDicLoading.instance.dingDanAC.volume = 1;
            }
        }
        else
        {
            SoundButton.GetComponent<Image>().sprite = Resources.Load<Sprite>("UIRes/NormalUI/UI/setoff");
            SoundButton.transform.Find("off").gameObject.SetActive(true);
            SoundButton.transform.Find("on").gameObject.SetActive(false);
            DontDisScript.instance.bgmVolume = 0;
            DontDisScript.instance.otherVolume = 0;
            ReadDicLoading.instance.mainBGMAC.volume = 0;
            ReadDicLoading.instance.mainBGMAC.volume = 0;
            if (ReadDicLoading.instance.cangkuAC != null)
            {
                ReadDicLoading.instance.cangkuAC.volume = 0;
            }
            if (ReadDicLoading.instance.dingDanAC != null)
            {
                ReadDicLoading.instance.dingDanAC.volume = 0;
            }
        }
        // The click sound plays after the volume change. Switching sound off therefore plays it at
        // volume 0, and switching it on plays it at 1.
        AudioController.Play(Resources.Load<AudioClip>("AudioRes/Tool/button"), transform.position, false, DontDisScript.instance.otherVolume, 0, null);
    }
    void ShockButtonOnClick()
    {
        // The shock flag is only flipped, saved and shown here. Nothing else in this class reads
        // it.
        GameController.instance.priceForNum.shockIsOn = !GameController.instance.priceForNum.shockIsOn;
        GameController.instance.SavePriceForNumDic();
        if (GameController.instance.priceForNum.shockIsOn)
        {
            ShockButton.GetComponent<Image>().sprite = Resources.Load<Sprite>("UIRes/NormalUI/UI/seton");
            ShockButton.transform.Find("on").gameObject.SetActive(true);
            ShockButton.transform.Find("off").gameObject.SetActive(false);
        }
        else
        {
            ShockButton.GetComponent<Image>().sprite = Resources.Load<Sprite>("UIRes/NormalUI/UI/setoff");
            ShockButton.transform.Find("off").gameObject.SetActive(true);
            ShockButton.transform.Find("on").gameObject.SetActive(false);
        }
        AudioController.Play(Resources.Load<AudioClip>("AudioRes/Tool/button"), transform.position, false, DontDisScript.instance.otherVolume, 0, null);
    }

    void DiscussButtonOnClick()
    {
        AudioController.Play(Resources.Load<AudioClip>("AudioRes/Tool/button"), transform.position, false, DontDisScript.instance.otherVolume, 0, null);
    }
    /// <summary>
    /// 跳转网页
    /// </summary>
    void PrivacyPolicyButtonOnClick()
    {
        AudioController.Play(Resources.Load<AudioClip>("AudioRes/Tool/button"), transform.position, false, DontDisScript.instance.otherVolume, 0, null);
        // Opens the privacy policy page in the platform's external browser.
        Application.OpenURL("http://games-studio.example/PrivacyPolicy.html");
    }
    void TeamButtonOnClick()
    {
        AudioController.Play(Resources.Load<AudioClip>("AudioRes/Tool/button"), transform.position, false, DontDisScript.instance.otherVolume, 0, null);
        // The child ZztdPanel is shown. Its ZztdPanelS closes it again on any click.
        transform.Find("ZztdPanel").gameObject.SetActive(true);
    }
}
