/*
 * Drives a panel with two buttons and a numeric label. Start wires LookButton to a handler that
 * uses up the box held in GetRewardPanelS.instance.nowClickBox, then either grants
 * GetRewardPanelS's box reward at once or asks for a rewarded video. XButton only plays a click
 * sound and closes the panel. Both handlers clear UIController.isDragOnUI before hiding the panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class AdsPanelS : MonoBehaviour {

    private Button _LookButton;
    private Button _XButton;
    private Text _GetNumText;

    public Button LookButton {
        get {
            if (_LookButton == null) {
                _LookButton = transform.Find("LookButton").GetComponent<Button>();
            }
            return _LookButton;
        }
    }
    public Button XButton {
        get {
            if (_XButton == null) {
                _XButton = transform.Find("XButton").GetComponent<Button>();
            }
            return _XButton;
        }
    }
    public Text GetNumText {
        get {
            if (_GetNumText == null) {
                _GetNumText = transform.Find("GetNumText").GetComponent<Text>();
            }
            return _GetNumText;
        }
    }

    /// <summary>
    /// Reading parses the label with Convert.ToInt32, so text that isn't an integer throws
    /// FormatException; the setter writes the decimal string back.
    /// </summary>
    public int GetNum {
        get { return System.Convert.ToInt32(GetNumText.text); }
        set { GetNumText.text = value.ToString(); }
    }

    void Start () {
        LookButton.onClick.AddListener(LookButtonOnClick);
        XButton.onClick.AddListener(XButtonOnClick);
    }

    // 看视频得皇冠
    void LookButtonOnClick () {
        // The box is destroyed and boxNum decremented before the branch, so both the direct-reward
        // path and the video path use it up.
        Destroy(GetRewardPanelS.instance.nowClickBox);
        DynamicCController.instance.boxNum--;
        AudioController.Play(Resources.Load<AudioClip>("AudioRes/Tool/button"), transform.position, false, DontDisScript.instance.otherVolume);
        if (GameController.instance.priceForNum.isRemoveAd) { // 去广告钱的key，要判断是否
            GetRewardPanelS.instance.BoxAdsReward();
            UIController.isDragOnUI = false;
            gameObject.SetActive(false);
        } else {
            AdsController.adsNum = 1;
            if (!Example.instance.ShowRewardAd()) {
                AdsController.instance.UnityRewardVideo();
            }
            TianTiController.instance.BoxAdClick();
            UIController.isDragOnUI = false;
            gameObject.SetActive(false);
        }
    }

    // 关闭
    void XButtonOnClick () {
        AudioController.Play(Resources.Load<AudioClip>("AudioRes/Tool/button"), transform.position, false, DontDisScript.instance.otherVolume);
        UIController.isDragOnUI = false;
        gameObject.SetActive(false);
    }
}
