using UnityEngine;

/// <summary>
/// 农场主相机：拖动地面平移，两指缩放（在4与maxCameraSize之间）。加载界面结束后才启用
/// </summary>
public class CameraMoveAndSize : MonoBehaviour
{
    public static CameraMoveAndSize instance;

    /// <summary>
    /// 这次按下后相机是否移动过（移动过的松开不算点击）
    /// </summary>
    public static bool cameraHasMoved;
    /// <summary>
    /// 正在拖动地上的物体，相机不跟着移动
    /// </summary>
    public static bool dragOnLand;
    /// <summary>
    /// 相机最大尺寸，随购买的耕地增加
    /// </summary>
    public static float maxCameraSize;
    //金币飞去的位置与仓库按钮在地图上的位置
    public static GameObject coinObj;
    public static GameObject storeButtonObj;

    public Camera mainCamera;
    /// <summary>
    /// 正在两指缩放
    /// </summary>
    public bool cameraSizeOnChange;
    public float cameraSize;
    public GameObject clickLastGengDi;

    private GameObject _BuyDeBG;
    public GameObject BuyDeBG
    {
        get
        {
            if (_BuyDeBG == null)
            {
                _BuyDeBG = transform.Find("BuyDeBG").gameObject;
            }
            return _BuyDeBG;
        }
    }
    private GameObject _EditOver1;
    public GameObject EditOver1
    {
        get
        {
            if (_EditOver1 == null)
            {
                _EditOver1 = transform.Find("EditOver1").gameObject;
            }
            return _EditOver1;
        }
    }
    private GameObject _BoxPar;
    public GameObject BoxPar
    {
        get
        {
            if (_BoxPar == null)
            {
                _BoxPar = transform.Find("BoxPar").gameObject;
            }
            return _BoxPar;
        }
    }
    private GameObject _Pars;
    public GameObject Pars
    {
        get
        {
            if (_Pars == null)
            {
                _Pars = transform.Find("Pars").gameObject;
            }
            return _Pars;
        }
    }
    private Transform _MaoBG;
    public Transform MaoBG
    {
        get
        {
            if (_MaoBG == null)
            {
                _MaoBG = transform.Find("MaoBG");
            }
            return _MaoBG;
        }
    }
    private Transform _MaoSR;
    public Transform MaoSR
    {
        get
        {
            if (_MaoSR == null)
            {
                _MaoSR = transform.Find("MaoSR");
            }
            return _MaoSR;
        }
    }

    Vector3 lastScreenPos;
    Vector3 downScreenPos;
    float lastTouchDistance;

    private void Awake()
    {
        instance = this;
        mainCamera = GetComponent<Camera>();
        coinObj = transform.Find("CoinObj").gameObject;
        storeButtonObj = transform.Find("StoreButtonObj").gameObject;
        maxCameraSize = Mathf.Clamp(6.5f + 0.1f * GameController.instance.onlyNumId.buyCropLandNum, 6.5f, 9f);
        cameraSize = mainCamera.orthographicSize;
        //加载界面结束时（LoadingPanelS、LoadingS）才启用
        enabled = false;
    }

    private void Update()
    {
        cameraSize = mainCamera.orthographicSize;
        if (DontDisScript.platformNum == 1)
        {
            if (Input.GetMouseButtonDown(0))
            {
                Press(Input.mousePosition);
            }
            else if (Input.GetMouseButton(0))
            {
                Drag(Input.mousePosition);
            }
            return;
        }
        if (Input.touchCount == 1)
        {
            cameraSizeOnChange = false;
            Touch touch = Input.GetTouch(0);
            if (touch.phase == TouchPhase.Began)
            {
                Press(touch.position);
            }
            else if (touch.phase == TouchPhase.Moved)
            {
                Drag(touch.position);
            }
        }
        else if (Input.touchCount == 2)
        {
            //两指缩放
            float distance = Vector2.Distance(Input.GetTouch(0).position, Input.GetTouch(1).position);
            if (cameraSizeOnChange)
            {
                mainCamera.orthographicSize = Mathf.Clamp(mainCamera.orthographicSize + (lastTouchDistance - distance) * 0.01f, 4f, maxCameraSize);
                cameraSize = mainCamera.orthographicSize;
            }
            cameraSizeOnChange = true;
            cameraHasMoved = true;
            lastTouchDistance = distance;
        }
    }

    void Press(Vector3 screenPos)
    {
        cameraHasMoved = false;
        dragOnLand = false;
        downScreenPos = screenPos;
        lastScreenPos = screenPos;
    }

    /// <summary>
    /// 拖动地面：相机反向移动同样的距离；按下的位置移动超过15像素才算移动过
    /// </summary>
    void Drag(Vector3 screenPos)
    {
        if (dragOnLand || CardItem.isOnDragCard || UIController.isDragOnUI || OperatePanelS.instance.isOperateUp)
        {
            lastScreenPos = screenPos;
            return;
        }
        if (!cameraHasMoved && Vector3.Distance(screenPos, downScreenPos) > 15)
        {
            cameraHasMoved = true;
        }
        if (cameraHasMoved)
        {
            Vector3 move = mainCamera.ScreenToWorldPoint(lastScreenPos) - mainCamera.ScreenToWorldPoint(screenPos);
            move.z = 0;
            transform.position += move;
        }
        lastScreenPos = screenPos;
    }
}
