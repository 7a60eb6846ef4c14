/*
 * Gives other scripts one shared handle to the spirit panel and its child widgets. Each widget is
 * looked up by name under MovePanel or SpiritInfoBG and cached on first use. The instance stays
 * null until this component's Awake has run. The return button closes the info view unless a page
 * slide is still running.
 */
using UnityEngine;
using UnityEngine.UI;

public class SpiritPanelScript : MonoBehaviour
{
    public static SpiritPanelScript instance;

    private void Awake()
    {
        instance = this;
    }

    private Transform _MovePanel;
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

    private Button _ReturnButton;
    public Button ReturnButton
    {
        get
        {
            if (_ReturnButton == null)
            {
                _ReturnButton = SpiritInfoBG.Find("ReturnButton").GetComponent<Button>();
            }
            return _ReturnButton;
        }
    }

    private Transform _SpiritInfoBG;
    public Transform SpiritInfoBG
    {
        get
        {
            if (_SpiritInfoBG == null)
            {
                _SpiritInfoBG = MovePanel.Find("SpiritInfoBG");
            }
            return _SpiritInfoBG;
        }
    }

    /// <summary>
    /// Filled in the inspector; SpiritInfoBGS indexes it by page number from 0 to 4.
    /// </summary>
    public SpGrid[] spGrids;
    private GameObject _Rdir;
    public GameObject Rdir
    {
        get
        {
            if (_Rdir == null)
            {
                _Rdir = SpiritInfoBG.Find("Rdir").gameObject;
            }
            return _Rdir;
        }
    }

    private GameObject _Ldir;
    public GameObject Ldir
    {
        get
        {
            if (_Ldir == null)
            {
                _Ldir = SpiritInfoBG.Find("Ldir").gameObject;
            }
            return _Ldir;
        }
    }

    private Transform _SpGParent;
    public Transform SpGParent
    {
        get
        {
            if (_SpGParent == null)
            {
                _SpGParent = SpiritInfoBG.Find("SpGParent");
            }
            return _SpGParent;
        }
    }

    /// <summary>
    /// 玩家寿命不足    提示之前设定更少的神灵
    /// </summary>
    private GameObject _LoseFPanel;
    public GameObject LoseFPanel
    {
        get
        {
            if (_LoseFPanel == null)
            {
                _LoseFPanel = MovePanel.Find("LoseFPanel").gameObject;
            }
            return _LoseFPanel;
        }
    }
    /// <summary>
    /// 寿命不足 提示面板 的乘数
    /// </summary>
    public int multipleNumLose = 0;


    void Start ()
    {
        // The listener is registered once here, and this first use also makes the lazy getter find
        // the button under SpiritInfoBG.
        ReturnButton.onClick.AddListener(ReturnButtonOnClick);
	}
    /// <summary>
    /// 点击说明 返回 按钮
    /// </summary>
    void ReturnButtonOnClick()
    {
        if (SpiritInfoBGS.isOnMove)//正在移动不需要回的
        {
            return;
        }

        SpiritInfoBG.gameObject.SetActive(false);
        // The panel is moved far off screen to the right instead of being deactivated, so this
        // object stays active.
        transform.position = Vector3.right*10000f;

        // Resets UIController.isDragOnUI as the info view closes.
        UIController.isDragOnUI = false;
    }

}
