using UnityEngine;

/// <summary>
/// 主人房相机：拖动平移，两指缩放（在8与maxCameraSize之间），同农场的CameraMoveAndSize。
/// 离开主人房时的遮罩MaoBG、MaoSR，拖卡牌时显示的转向区域LeftObj
/// </summary>
public class MaterHCameraMS : MonoBehaviour
{
    public static MaterHCameraMS instance;
    /// <summary>
    /// 正在拖动房间里的物品，相机不跟着移动
    /// </summary>
    public static bool dragOnLand;
    /// <summary>
    /// 相机最大尺寸，随购买的耕地增加
    /// </summary>
    public static float maxCameraSize;

    public Camera mainCamera;
    public float cameraSize;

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
    private SpriteRenderer _MaoSR;
    public SpriteRenderer MaoSR
    {
        get
        {
            if (_MaoSR == null)
            {
                _MaoSR = transform.Find("MaoSR").GetComponent<SpriteRenderer>();
            }
            return _MaoSR;
        }
    }
    private GameObject _LeftObj;
    public GameObject LeftObj
    {
        get
        {
            if (_LeftObj == null)
            {
                _LeftObj = transform.Find("LeftObj").gameObject;
            }
            return _LeftObj;
        }
    }

    Vector3 lastScreenPos;
    Vector3 downScreenPos;
    bool cameraHasMoved;
    bool cameraSizeOnChange;
    float lastTouchDistance;

    private void Awake()
    {
        instance = this;
        mainCamera = GetComponent<Camera>();
        mainCamera.tag = "MainCamera";
        maxCameraSize = Mathf.Clamp(12 + MasterHouseController.insrance.onlyNumId.buyCropLandNum, 12, 37);
        cameraSize = mainCamera.orthographicSize;
    }

    /// <summary>
    /// 拖卡牌时显示：手指移到左边，物品朝左
    /// </summary>
    public void ShowLeftObj()
    {
        LeftObj.SetActive(true);
    }
    public void HideLeftObj()
    {
        LeftObj.SetActive(false);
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
                mainCamera.orthographicSize = Mathf.Clamp(mainCamera.orthographicSize + (lastTouchDistance - distance) * 0.01f, 8f, maxCameraSize);
                cameraSize = mainCamera.orthographicSize;
            }
            cameraSizeOnChange = true;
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
    /// 拖动地面：相机反向移动同样的距离；拖物品、拖卡牌时不动
    /// </summary>
    void Drag(Vector3 screenPos)
    {
        if (dragOnLand || FADOItem.fadoOnMove || MGridItem.isOnDragCard || MasterHouseUIController.isDragOnUI)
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
