using UnityEngine;

/// <summary>
/// 主人房相机：拖动移动、缩放（同农场的CameraMoveAndSize），离开时的遮罩MaoBG、MaoSR，
/// 拖卡牌时显示左边的转向区域LeftObj。
/// </summary>
public class MaterHCameraMS : MonoBehaviour
{
    public static MaterHCameraMS instance;
    public static bool dragOnLand;//正在拖房间里的物品，相机不动
    public static float maxCameraSize = 12;//最大缩放，随买的土地数增加，最大37

    private void Awake()
    {
        instance = this;
    }

    private Camera _mainCamera;
    public Camera mainCamera
    {
        get
        {
            if (_mainCamera == null) _mainCamera = GetComponent<Camera>();
            return _mainCamera;
        }
    }

    public float cameraSize;//当前相机大小

    private Transform _MaoBG;
    public Transform MaoBG
    {
        get
        {
            if (_MaoBG == null) _MaoBG = transform.Find("MaoBG");
            return _MaoBG;
        }
    }
    private SpriteRenderer _MaoSR;
    public SpriteRenderer MaoSR
    {
        get
        {
            if (_MaoSR == null) _MaoSR = transform.Find("MaoSR").GetComponent<SpriteRenderer>();
            return _MaoSR;
        }
    }
    private GameObject _LeftObj;
    public GameObject LeftObj
    {
        get
        {
            if (_LeftObj == null) _LeftObj = transform.Find("LeftObj").gameObject;
            return _LeftObj;
        }
    }

    void Start()
    {
        cameraSize = mainCamera.orthographicSize;
    }

    /// <summary>
    /// 开始拖卡牌：手指移到左边时物品朝左
    /// </summary>
    public void ShowLeftObj()
    {
        LeftObj.SetActive(true);
    }
    public void HideLeftObj()
    {
        LeftObj.SetActive(false);
    }
}
