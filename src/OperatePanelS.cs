/*
 * Holds the operate panel's child panels, each found once by name under this transform and then
 * cached, plus two flags read and written by other scripts; EditBGS sets isOnEdit while its own
 * panel is enabled.
 */
using UnityEngine;
using UnityEngine.UI;

public class OperatePanelS : MonoBehaviour
{
    /// <summary>
    /// Assigned in Awake; EditBGS reads it in OnEnable, so this object must have woken before the
    /// edit panel is enabled.
    /// </summary>
    public static OperatePanelS instance;
    private void Awake()
    {
        instance = this;
    }

    GameObject _HarvestToolBG;
    public GameObject HarvestToolBG
    {
        get
        {
            if (_HarvestToolBG == null)
                _HarvestToolBG = transform.Find("HarvestToolBG").gameObject;
            return _HarvestToolBG;
        }
    }

    ToolS _Tool;
    public ToolS Tool
    {
        get
        {
            // Tool lives under HarvestToolBG, so this lookup also resolves and caches that parent.
            if (_Tool == null)
                _Tool = HarvestToolBG.transform.Find("Tool").GetComponent<ToolS>();
            return _Tool;
        }
    }

    TimeInfoBGS _TimeInfoBG;
    public TimeInfoBGS TimeInfoBG
    {
        get
        {
            if (_TimeInfoBG == null)
                _TimeInfoBG = transform.Find("TimeInfoBG").GetComponent<TimeInfoBGS>();
            return _TimeInfoBG;
        }
    }

    GameObject _NowShowBG;
    /// <summary>
    /// The setter hides whatever was shown before and shows the new object, so at most one panel
    /// assigned through this property is active; assigning null just hides the current one.
    /// </summary>
    public GameObject NowShowBG 
    { 
        get { return _NowShowBG;}
        set
        {
            if (_NowShowBG != null)
                _NowShowBG.SetActive(false);
            if (value != null)
            {
                value.SetActive(true);
            }
            _NowShowBG = value;
        }
    }

    GameObject _CarnPanel;
    public GameObject CarnPanel
    {
        get
        {
            if (_CarnPanel == null)
                _CarnPanel = transform.Find("CarnPanel").gameObject;
            return _CarnPanel;
        }
    }

    GameObject _GetPanel;
    public GameObject GetPanel
    {
        get
        {
            if (_GetPanel == null)
                _GetPanel = transform.Find("GetPanel").gameObject;
            return _GetPanel;
        }
    }

    UpLevelPanelS _UpLevelPanel;
    public UpLevelPanelS UpLevelPanel
    {
        get
        {
            if (_UpLevelPanel == null)
                _UpLevelPanel = transform.Find("UpLevelPanel").GetComponent<UpLevelPanelS>();
            return _UpLevelPanel;
        }
    }

    EditBGS _EditBG;
    public EditBGS EditBG 
    {
        get 
        {
            // EditBG must carry EditBGS; otherwise GetComponent yields null, and the lookup is
            // repeated on every access.
            if (_EditBG == null)
                _EditBG = transform.Find("EditBG").GetComponent<EditBGS>();
            return _EditBG; } }

    public bool isOperateUp = false;

    public bool isOnEdit;
}
