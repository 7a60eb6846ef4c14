/*
 * Drives the farm camera through a CameraDrag. Each frame it passes a blocked flag built from the
 * drag states of land objects, cards, UI and the operate panel, and a zoom range from 4 up to
 * maxCameraSize. After each step it copies the drag state into the static cameraHasMoved, so tap
 * handlers on farm objects can tell a tap from a pan. The component switches itself off in Awake
 * and does nothing until it is enabled again. Named children are looked up on first access and
 * then cached.
 */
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
            // Looked up once with transform.Find and cached; the other child properties below
            // follow the same pattern.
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

    /// <summary>
    /// Holds this camera's press point, last position and pinch distance between frames.
    /// </summary>
    readonly CameraDrag cameraDrag = new CameraDrag();

    private void Awake()
    {
        instance = this;
        mainCamera = GetComponent<Camera>();
        coinObj = transform.Find("CoinObj").gameObject;
        storeButtonObj = transform.Find("StoreButtonObj").gameObject;
        // Each bought crop land adds 0.1 to the zoom-out limit: 10 lands give 7.5, and from 25
        // lands on it stays at 9.
        maxCameraSize = Mathf.Clamp(6.5f + 0.1f * GameController.instance.onlyNumId.buyCropLandNum, 6.5f, 9f);
        cameraSize = mainCamera.orthographicSize;
        //加载界面结束时（LoadingPanelS、LoadingS）才启用
        enabled = false;
    }

    private void Update()
    {
        //按住建筑或耕地时（LandMove.canMove，长按之前手指移动就清除）相机也不动
        bool blocked = dragOnLand || LandMove.canMove || CardItem.isOnDragCard || UIController.isDragOnUI || OperatePanelS.instance.isOperateUp;
        // CameraDrag.Update returns true only on the frame a press starts; clearing dragOnLand
        // there drops a flag left over from the previous gesture.
        if (cameraDrag.Update(mainCamera, blocked, 4f, maxCameraSize))
        {
            dragOnLand = false;
        }
        // Copied every frame, including frames with no input, so the flag keeps describing the
        // last gesture until a new press resets it.
        cameraHasMoved = cameraDrag.hasMoved;
        cameraSizeOnChange = cameraDrag.sizeOnChange;
        cameraSize = mainCamera.orthographicSize;
    }
}
