/*
 * Scoop tool that clears ground objects by dragging. A tile's click places the scoop and sets
 * TargetObjCol, which disables that tile's collider so the next press lands on the scoop. Pressing
 * sets isOnClean and turns the scoop's own collider off and the target's back on. Dragging then
 * moves the scoop to the pointer, so objects it passes can react through their OnMouseEnter.
 * Releasing or disabling the scoop restores the colliders, and LateUpdate hides it when input
 * ends.
 */
using UnityEngine;
using UnityEngine.UI;

public class Scoop : MonoBehaviour
{
    public static Scoop instance;
    private void Awake()
    {
        instance = this;
    }
    private Transform _RateCanvas;
    public Transform RateCanvas
    {
        get
        {
            if (_RateCanvas)
            {
                return _RateCanvas;
            }
            _RateCanvas = transform.Find("RateCanvas");
            return _RateCanvas;
        }
    }
    private Image _RateTime;
    public Image RateTime
    {
        get
        {
            if (_RateTime)
            {
                return _RateTime;
            }
            _RateTime = RateCanvas.Find("RateTime").GetComponent<Image>();
            return _RateTime;
        }
    }
    public float RateValue
    {
        get
        {
            return RateTime.fillAmount;
        }
        set
        {
            RateTime.fillAmount = value;
        }
    }

    //铲子被创建以后用来表示自身被使用值的整型变量。
    public static int num;

    //判断铲子是否需要被创建
    public static bool isOnClean;

    //判断铲子是否正在清除草皮
    public static bool isBeingClean;

    private Collider2D _col2D;
    public Collider2D col2D
    {
        get
        {
            if (_col2D)
            {
                return _col2D;
            }
            _col2D = GetComponent<Collider2D>();
            return _col2D;
        }
    }

    private PolygonCollider2D _TargetObjCol;
    public PolygonCollider2D TargetObjCol
    {
        get
        {
            return _TargetObjCol;
        }
        set
        {
            // Switching to a different target re-enables the previous one, so only the current
            // target stays disabled. The assigned value must not be null, since it is disabled
            // directly.
            if (_TargetObjCol && _TargetObjCol != value)
            {
                _TargetObjCol.enabled = true;
            }
            value.enabled = false;
            _TargetObjCol = value;
        }
    }

    private void OnMouseDown()
    {
        //如果点击到的是UI或者好物，那么直接剔除自身。
        if (GameController.ClickOverIsUIOrObj())
        {
            gameObject.SetActive(false);
            return;
        }

        isOnClean = true;
        ToolS.canHarvest = true;

        // With its own collider off, objects under the dragged scoop can receive OnMouseEnter,
        // where they check isOnClean.
        col2D.enabled = false;
        TargetObjCol.enabled = true;
    }

    private void OnMouseDrag()
    {
        // While the storehouse is full the scoop stays where it is, so it cannot sweep over more
        // objects.
        if (StorehousePanel.instance.CheckStoreIsNotEnough())
        {
            return;
        }

        Vector3 pos = (Vector3)GameController.PcPhoneClickToWorld();
        pos.z = 0;
        
        transform.position = pos;
    }

    //点击操作完成以后有两件事情要完成，其一就是恢复碰撞体的初始状态，其二就是将自身清除。
    private void OnMouseUp()
    {
        isOnClean = false;
        ToolS.canHarvest = false;
        col2D.enabled = true;

        gameObject.SetActive(false);
        // Event progress is saved and refreshed once per release, after the per-object increments
        // made during the drag, and only under the same event conditions those increments use.
        if ((CarnivalPanelS.instance.zaWuIndex > -1) && (!GameController.instance.onlyNumId.carnIsOver) && GameController.instance.needSaveTime.carnTime < 1)
        {
            CarnivalPanelS.instance.SaveCarnDic();
            CarnivalPanelS.instance.NoReferFreshInfo(CarnivalPanelS.instance.zaWuIndex);
        }
    }

    private void OnDisable()
    {
        if (TargetObjCol)
        {
            TargetObjCol.enabled = true;
        }
    }

    private void LateUpdate()
    {
        ClickShowOrHide();
    }

    //铲子图片伴随点击的显示或消失
    private void ClickShowOrHide()
    {
        // platformNum 1 hides the scoop on mouse release; every other value hides it when the
        // single active touch ends.
        if (DontDisScript.platformNum == 1)
        {
            if (Input.GetMouseButtonUp(0))
            {
                gameObject.SetActive(false);
                return;
            }
        }
        else if (DontDisScript.platformNum == 2)
        {
            if (Input.touchCount == 1)
            {
                if (Input.GetTouch(0).phase == TouchPhase.Ended)
                {
                    gameObject.SetActive(false);
                    return;
                }
            }
        }
        else
        {
            if (Input.touchCount == 1)
            {
                if (Input.GetTouch(0).phase == TouchPhase.Ended)
                {
                    gameObject.SetActive(false);
                }
            }
        }
    }
}
