/*
 * Drives the master-room camera. Each frame it hands the camera to a CameraDrag helper, which is
 * blocked while any of four static drag flags is set and keeps zoom between 8 and a maximum worked
 * out once in Awake from bought crop land. The MaoBG, MaoSR and LeftObj children are looked up by
 * name on first access and then cached.
 */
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
            // Find runs only until the child is found, so later calls reuse the cached Transform.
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

    readonly CameraDrag cameraDrag = new CameraDrag();

    private void Awake()
    {
        instance = this;
        mainCamera = GetComponent<Camera>();
        mainCamera.tag = "MainCamera";
        // The limit grows by one per bought crop land and is clamped to 12–37. For example, 5
        // bought lands give 17, while 30 give 42, which is clamped to 37.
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
        // While any of these four flags is set, the blocked argument tells CameraDrag that the
        // finger belongs to something else.
        bool blocked = dragOnLand || FADOItem.fadoOnMove || MGridItem.isOnDragCard || MasterHouseUIController.isDragOnUI;
        if (cameraDrag.Update(mainCamera, blocked, 8f, maxCameraSize))
        {
            // When cameraDrag.Update returns true, dragOnLand is cleared here, so the flag does
            // not stay set into later frames.
            dragOnLand = false;
        }
        // cameraSize is copied from the camera every frame, so it always reflects the zoom
        // CameraDrag just applied.
        cameraSize = mainCamera.orthographicSize;
    }
}
