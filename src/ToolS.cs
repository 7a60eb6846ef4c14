/*
 * Turns a UI icon into a draggable farm tool that harvests whatever world object lies under the
 * pointer while it is dragged. The Type setter picks the icon sprite, and InitTool sets the type
 * and arms the logic that closes the panel on a click. OnBeginDrag hides the parent image and
 * opens the operate panel. Each OnDrag moves the icon, raycasts at the pointer's world point and,
 * once targetCol has been touched, branches on Type to crops, tree fruit, tree felling, clearing
 * or livestock, crediting StorehousePanel.toolGetDic and achievement counters. OnEndDrag defers
 * cleanup, saving and closing the parent by one frame, while LateUpdate closes the parent on a
 * pointer release made outside a drag.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

/// <summary>
/// Unity's EventSystem calls the three drag handlers, which needs an EventSystem in the scene and a
/// raycast-hitting Image on this object. The object must sit under a parent that has its own Image,
/// because ParentImage is read from transform.parent and deactivating that parent is how the tool
/// panel closes.
/// </summary>
public class ToolS : MonoBehaviour, IBeginDragHandler,IDragHandler,IEndDragHandler
{
    /// <summary>
    /// Backing field for ParentImage. It is filled lazily, so the parent Image is looked up the
    /// first time a drag or close needs it rather than in Awake.
    /// </summary>
    private Image _ParentImage;
    public Image ParentImage
    {
        get {
            // Unity's overloaded == reports a destroyed component as null, so a destroyed cached
            // Image is looked up again. If the parent has no Image, GetComponent returns null and
            // the lookup repeats on every access.
            if (_ParentImage==null)
            {
                // Assumes the object has a parent. transform.parent is null for a root object, and
                // this line would then throw.
                _ParentImage = transform.parent.GetComponent<Image>();
            }
            return _ParentImage;
        }
    }

    /// <summary>
    /// Cached Image of the dragged icon itself. Type writes its sprite, and its raycastTarget is
    /// turned off for the length of a drag.
    /// </summary>
    private Image _MyImage;
    public Image MyImage
    {
        get
        {
            // Same lazy lookup as ParentImage, but on this object.
            if (_MyImage==null)
            {
                _MyImage = GetComponent<Image>();
            }
            return _MyImage;
        }
    }

    
    //工具图片数组

    private Sprite _Sickle;
    /// <summary>
    /// Each tool sprite below is loaded from a Resources path on first access and cached.
    /// Resources.Load returns null for a path it cannot find, so a missing asset is requested again
    /// on each access, and the icon gets a null sprite.
    /// </summary>
    public Sprite Sickle
    {
        get {
            if (_Sickle == null)
            {
                // The path is relative to a Resources folder and has no file extension, as
                // Resources.Load requires.
                _Sickle = Resources.Load<Sprite>("Pictures/ToolPics/Tools/sickle");
            }
            return _Sickle;
        }
    }
    private Sprite _Basket;
    /// <summary>
    /// Same lazy pattern as Sickle, for the basket sprite.
    /// </summary>
    public Sprite Basket
    {
        get {
            if (_Basket == null)
            {
                _Basket = Resources.Load<Sprite>("Pictures/ToolPics/Tools/basket");
            }
            return _Basket;
        }
    }
    private Sprite _Saw;
    /// <summary>
    /// Same lazy pattern, for the saw sprite. The saw's animation frames are loaded separately in
    /// the Type setter.
    /// </summary>
    public Sprite Saw
    {
        get {
            if (_Saw == null)
            {
                _Saw = Resources.Load<Sprite>("Pictures/ToolPics/Tools/saw");
            }
            return _Saw;
        }
    }
    private Sprite _Scoop;
    /// <summary>
    /// Same lazy pattern, for the scoop sprite.
    /// </summary>
    public Sprite Scoop
    {
        get {
            if (_Scoop == null)
            {
                _Scoop = Resources.Load<Sprite>("Pictures/ToolPics/Tools/scoop");
            }
            return _Scoop;
        }
    }
    private Sprite _AnimTool;
    /// <summary>
    /// Same lazy pattern, for the sprite shown when Type is animTool.
    /// </summary>
    public Sprite AnimTool
    {
        get {
            if (_AnimTool == null)
            {
                _AnimTool = Resources.Load<Sprite>("Pictures/ToolPics/Tools/animTool");
            }
            return _AnimTool;
        }
    }

    //工具种类
    private ToolType _Type;
    /// <summary>
    /// Setting Type swaps the icon sprite as a side effect, so assigning it is how the visible tool
    /// changes. OnDrag, IED and IEDNull read the stored value to decide what the tool does and what
    /// to clean up.
    /// </summary>
    public ToolType Type
    {
        get { return _Type; }
        set
        {
            // An enum value that matches no case leaves the current sprite in place, but the value
            // is still stored at the end.
            switch (value)
            {
                case ToolType.sickle:
                    MyImage.sprite = Sickle;
                    break;
                case ToolType.basket:
                    MyImage.sprite = Basket;
                    break;
                case ToolType.saw:
                    MyImage.sprite = Saw;
                    // The frames load only while the array is empty, so the first switch to saw
                    // pays for LoadAll and later switches reuse the same array. LoadAll returns
                    // every Sprite in that Resources folder, in the order Unity enumerates them.
                    if (sawAnimSprites.Length==0)
                    {
                        sawAnimSprites = Resources.LoadAll<Sprite>("Pictures/ToolPics/SawAnim");
                    }
                    break;
                case ToolType.scoop:
                    MyImage.sprite = Scoop;
                    break;
                case ToolType.animTool:
                    MyImage.sprite = AnimTool;
                    break;
            }
            // The value is stored after the sprite is assigned, so a failing sprite lookup would
            // throw before _Type changes.
            _Type = value;
        }
    }

    //初始化工具
    public void InitTool(ToolType toolType)
    {
        // Assigning through the property, not the field, so the sprite follows the type.
        Type = toolType;
        // Setting this to 1 cancels a close that IEDNull may have started on the same pointer
        // release. IEDNull resets the value to 0, waits two frames, and closes only if it is still
        // 0.
        dNullNum = 1;
        // Clears NowAC on the game controller each time a tool is initialised.
        GameController.instance.NowAC = null;
    }

    //拖动工具时，源图片隐藏。目标图片可见
    public void OnBeginDrag(PointerEventData eventData)
    {
        // Only the parent Image's colour goes to alpha 0. This icon is a separate Image, so it
        // stays drawn while the panel behind it disappears. IED restores white once the drag ends.
        ParentImage.color = new Color(1, 1, 1, 0);
        // With raycastTarget off, the dragged icon no longer catches UI raycasts under the
        // pointer. IED turns it back on.
        MyImage.raycastTarget = false;
        // canHarvest is static, so every ToolS instance and any other reader sees true for as long
        // as a drag lasts. IED clears it one frame after the drag ends.
        canHarvest = true;
        // For a basket, every object in GameController.instance.fruitChilds is switched on for the
        // drag. IED, or IEDNull on a close, switches them off again.
        if (Type==ToolType.basket)
        {
            AllTreeChildActive();
        }
        // While isOperateUp is true, LateUpdate skips ClickShowOrHide, so releasing the pointer
        // during a drag cannot start the click-close path.
        OperatePanelS.instance.isOperateUp = true;
        // Resetting canGet means each new drag must pass over targetCol again before any
        // harvesting happens.
        canGet = false;
        OperatePanelS.instance.GetPanel.SetActive(true);
    }
    /// <summary>
    /// Public, so Unity serializes it and the inspector can fill it. If it is left empty, the Type
    /// setter fills it from Resources the first time the saw is chosen.
    /// </summary>
    public Sprite[] sawAnimSprites;                     //获取锯子使用动画图片数组
    /// <summary>
    /// Static flag that is true from OnBeginDrag until one frame after OnEndDrag.
    /// </summary>
    public static bool canHarvest;                      //丰收面板是否可以打开

    /// <summary>
    /// Gate for the current drag. It stays false until a raycast hit returns targetCol, and only
    /// after that does OnDrag act on what it hits.
    /// </summary>
    private bool canGet;
    /// <summary>
    /// The collider the pointer has to reach during a drag before the tool starts acting.
    /// </summary>
    public PolygonCollider2D targetCol;
    /// <summary>
    /// Current spin direction for IERotaScale, either -1 or 1. It is reset to -1 each time the
    /// coroutine starts.
    /// </summary>
    private int rotateDir = -1;
    /// <summary>
    /// Counts swing segments in IERotaScale. The wobble ends when it reaches 3.
    /// </summary>
    private int loopNum = 1;

    /// <summary>
    /// Called for every pointer move during a drag. The icon always follows the pointer, even when
    /// the early returns below skip all harvesting for that frame.
    /// </summary>
    public void OnDrag(PointerEventData eventData)
    {
        Vector3 worldMousePos;
        // platformNum 1 reads the mouse. Every other value reads the first touch, and the two
        // touch branches do the same thing.
        if (DontDisScript.platformNum==1)
        {
            transform.position = Input.mousePosition;
            // Input.mousePosition has z = 0, so the point ScreenToWorldPoint returns lies on the
            // camera's near side. The raycast below only uses its x and y.
            worldMousePos = GameController.mainCamera.ScreenToWorldPoint(Input.mousePosition);
        }
        else if (DontDisScript.platformNum == 2)
        {
            transform.position = Input.GetTouch(0).position;
            worldMousePos = GameController.mainCamera.ScreenToWorldPoint(Input.GetTouch(0).position);
        }
        else
        {
            transform.position = Input.GetTouch(0).position;
            worldMousePos = GameController.mainCamera.ScreenToWorldPoint(Input.GetTouch(0).position);
        }

        // When CheckStoreIsNotEnough returns true, this frame does no raycast and no harvest,
        // though the icon has already moved.
        if (StorehousePanel.instance.CheckStoreIsNotEnough())
            return;

        // Physics2D.Raycast takes Vector2 arguments, so Vector3.forward loses its z and becomes a
        // zero direction. A zero-direction 2D cast in effect reports a collider that contains the
        // origin point, so hit is whatever 2D collider lies under the pointer.
        RaycastHit2D hit = Physics2D.Raycast(worldMousePos, Vector3.forward);
        // An empty point does nothing this frame, and canGet keeps its current value.
        if (hit.collider!=null)
        {
            // Until the pointer reaches targetCol, every hit is ignored. The frame that sets
            // canGet also returns, so acting starts on the next drag event, not on the frame
            // targetCol is reached.
            if (!canGet)
            {
                if (hit.collider==targetCol)
                {
                    canGet = true;
                }
                return;
            }

            // Each branch below checks the hit collider's tag. A tag that does not fit the current
            // Type falls through to break without doing anything.
            switch (Type)
            {
                // Sickle harvests plots tagged cropLand. The CropItem component is assumed to be
                // on that same collider object.
                case ToolType.sickle:
                    if (hit.collider.tag==Tag.cropLand)
                    {
                        CropItem cp = hit.collider.GetComponent<CropItem>();
                        if (cp.timeNum!=0 || cp.cropType==CropType.gengdi)
                            return;

                        // Keeps the last spawned item so the harvest sound at 667 can play at its
                        // position.
                        GameObject carnObj = null;
                        switch (cp.cropType)
                        {
                            // All eleven crop cases below share one flow. A pending isGetDouble
                            // bonus gives 4 items and is used up (star effect, carnLove destroyed,
                            // flag cleared), otherwise the plot gives 2. The items are spawned,
                            // toolGetDic under the crop's key and the achievement totals grow by
                            // that count, and one particle effect is placed on the plot. For
                            // xiaomai the key is 1 and the items come from XiaoMai prefabs.
                            case CropType.xiaomai:
                                if (cp.isGetDouble)
                                {
                                    // The star effect is placed at carnLove's position before
                                    // carnLove is returned to the pool on 211, since it is read
                                    // first.
                                    GameObject pre = PoolManager.CreatObj("Prefabs/ParAdd/star");
                                    pre.transform.position = cp.carnLove.transform.position;
                                    cp.isGetDouble = false;
                                    // CropItem.canSaveDoc is static and stays false from here
                                    // until 235, across the spawning and counter updates. On the
                                    // plain 2-item path it is never lowered, only set true at 235.
                                    CropItem.canSaveDoc = false;
                                    cp.harvestNum = 4;
                                    PoolManager.Destroy(cp.carnLove);
                                }
                                else
                                {
                                    cp.harvestNum = 2;
                                }
                                // Item i sits 0.4*i higher and at z of -i. With 4 items the y
                                // offsets are 0, 0.4, 0.8 and 1.2 and the z offsets are 0, -1, -2
                                // and -3, so the items stack upward, each one a unit further
                                // toward negative z.
                                for (int i = 0; i < cp.harvestNum; i++)
                                {
                                    carnObj = PoolManager.CreatObj("Prefabs/FruitPrefabs/XiaoMai");
                                    carnObj.transform.position = hit.collider.transform.position+new Vector3(0, 0.4f*i,-i);
                                }
                                // The indexer's += would throw KeyNotFoundException for a key that
                                // is not there yet, so the first credit for a key goes through Add
                                // and later ones through +=.
                                if (StorehousePanel.instance.toolGetDic.ContainsKey(1))
                                {
                                    StorehousePanel.instance.toolGetDic[1] += cp.harvestNum;
                                }
                                else
                                {
                                    StorehousePanel.instance.toolGetDic.Add(1, cp.harvestNum);
                                }
                                //保存成就数据
                                GameController.instance.achievementInfo.getXiaoMaiNum += cp.harvestNum;
                                // The per-crop achievement counter and the crop total both grow by
                                // the item count. getCropNum on the order panel grows by one per
                                // plot, whatever the count.
                                GameController.instance.achievementInfo.getAllCropNum += cp.harvestNum;
                                OrderFormPanel.instance.sixTypeNum.getCropNum++;

                                CropItem.canSaveDoc = true;
                                // A carnTime above 1 takes the effect from Prefabs/ParAdd,
                                // otherwise from Prefabs/ParticlePres, under the same prefab name.
                                // The tree leaf effect at 848 uses the same rule.
                                if (GameController.instance.needSaveTime.carnTime > 1)
                                {
                                    PoolManager.CreatObj("Prefabs/ParAdd/xiaomai").transform.position = cp.transform.position;
                                }
                                else
                                {
                                    PoolManager.CreatObj("Prefabs/ParticlePres/xiaomai").transform.position = cp.transform.position;
                                }
                                break;
                            // baoxincai: same flow as xiaomai, credited to key 2 and
                            // getBaoXinCaiNum, with BaoXinCai item prefabs and baoxincai effects.
                            case CropType.baoxincai:
                                if (cp.isGetDouble)
                                {
                                    GameObject pre = PoolManager.CreatObj("Prefabs/ParAdd/star");
                                    pre.transform.position = cp.carnLove.transform.position;
                                    cp.isGetDouble = false;
                                    CropItem.canSaveDoc = false;
                                    // A bonus harvest gives 4 items, twice the plain 2.
                                    cp.harvestNum = 4;
                                    PoolManager.Destroy(cp.carnLove);
                                }
                                else
                                {
                                    cp.harvestNum = 2;
                                }
                                for (int i = 0; i < cp.harvestNum; i++)
                                {
                                    carnObj = PoolManager.CreatObj("Prefabs/FruitPrefabs/BaoXinCai");
                                    carnObj.transform.position = hit.collider.transform.position + new Vector3(0, 0.4f * i,-i);
                                }
                                // Key 2 collects baoxincai items within toolGetDic.
                                if (StorehousePanel.instance.toolGetDic.ContainsKey(2))
                                {
                                    StorehousePanel.instance.toolGetDic[2] += cp.harvestNum;
                                }
                                else
                                {
                                    StorehousePanel.instance.toolGetDic.Add(2, cp.harvestNum);
                                }
                                //保存成就数据
                                GameController.instance.achievementInfo.getBaoXinCaiNum += cp.harvestNum;
                                GameController.instance.achievementInfo.getAllCropNum += cp.harvestNum;
                                OrderFormPanel.instance.sixTypeNum.getCropNum++;

                                CropItem.canSaveDoc = true;
                                if (GameController.instance.needSaveTime.carnTime > 1)
                                {
                                    PoolManager.CreatObj("Prefabs/ParAdd/baoxincai").transform.position = cp.transform.position;
                                }
                                else
                                {
                                    PoolManager.CreatObj("Prefabs/ParticlePres/baoxincai").transform.position = cp.transform.position;
                                }
                                break;
                            // youcaihua: same flow, with key 3 and getYouCaiHuaNum.
                            case CropType.youcaihua:
                                if (cp.isGetDouble)
                                {
                                    GameObject pre = PoolManager.CreatObj("Prefabs/ParAdd/star");
                                    pre.transform.position = cp.carnLove.transform.position;
                                    cp.isGetDouble = false;
                                    CropItem.canSaveDoc = false;
                                    cp.harvestNum = 4;
                                    PoolManager.Destroy(cp.carnLove);
                                }
                                else
                                {
                                    cp.harvestNum = 2;
                                }
                                for (int i = 0; i < cp.harvestNum; i++)
                                {
                                    carnObj = PoolManager.CreatObj("Prefabs/FruitPrefabs/YouCaiHua");
                                    carnObj.transform.position = hit.collider.transform.position + new Vector3(0, 0.4f * i,-i);
                                }
                                // Key 3 for youcaihua, using the same Add-or-increment pattern.
                                if (StorehousePanel.instance.toolGetDic.ContainsKey(3))
                                {
                                    StorehousePanel.instance.toolGetDic[3] += cp.harvestNum;
                                }
                                else
                                {
                                    StorehousePanel.instance.toolGetDic.Add(3, cp.harvestNum);
                                }
                                //保存成就数据
                                GameController.instance.achievementInfo.getYouCaiHuaNum += cp.harvestNum;
                                GameController.instance.achievementInfo.getAllCropNum += cp.harvestNum;
                                OrderFormPanel.instance.sixTypeNum.getCropNum++;

                                CropItem.canSaveDoc = true;
                                if (GameController.instance.needSaveTime.carnTime > 1)
                                {
                                    PoolManager.CreatObj("Prefabs/ParAdd/youcaihua").transform.position = cp.transform.position;
                                }
                                else
                                {
                                    PoolManager.CreatObj("Prefabs/ParticlePres/youcaihua").transform.position = cp.transform.position;
                                }
                                break;
                            // fanqie: same flow, with key 4 and getFanQieNum.
                            case CropType.fanqie:
                                if (cp.isGetDouble)
                                {
                                    GameObject pre = PoolManager.CreatObj("Prefabs/ParAdd/star");
                                    pre.transform.position = cp.carnLove.transform.position;
                                    cp.isGetDouble = false;
                                    CropItem.canSaveDoc = false;
                                    cp.harvestNum = 4;
                                    PoolManager.Destroy(cp.carnLove);
                                }
                                else
                                {
                                    cp.harvestNum = 2;
                                }
                                for (int i = 0; i < cp.harvestNum; i++)
                                {
                                    carnObj = PoolManager.CreatObj("Prefabs/FruitPrefabs/FanQie");
                                    carnObj.transform.position = hit.collider.transform.position + new Vector3(0, 0.4f * i,-i);
                                }
                                // Key 4 for fanqie.
                                if (StorehousePanel.instance.toolGetDic.ContainsKey(4))
                                {
                                    StorehousePanel.instance.toolGetDic[4] += cp.harvestNum;
                                }
                                else
                                {
                                    StorehousePanel.instance.toolGetDic.Add(4, cp.harvestNum);
                                }
                                //保存成就数据
                                GameController.instance.achievementInfo.getFanQieNum += cp.harvestNum;
                                GameController.instance.achievementInfo.getAllCropNum += cp.harvestNum;
                                OrderFormPanel.instance.sixTypeNum.getCropNum++;

                                CropItem.canSaveDoc = true;
                                if (GameController.instance.needSaveTime.carnTime > 1)
                                {
                                    PoolManager.CreatObj("Prefabs/ParAdd/fanqie").transform.position = cp.transform.position;
                                }
                                else
                                {
                                    PoolManager.CreatObj("Prefabs/ParticlePres/fanqie").transform.position = cp.transform.position;
                                }
                                break;
                            // mianhua: same flow, with key 5 and getMianHuaNum.
                            case CropType.mianhua:
                                if (cp.isGetDouble)
                                {
                                    GameObject pre = PoolManager.CreatObj("Prefabs/ParAdd/star");
                                    pre.transform.position = cp.carnLove.transform.position;
                                    cp.isGetDouble = false;
                                    CropItem.canSaveDoc = false;
                                    cp.harvestNum = 4;
                                    PoolManager.Destroy(cp.carnLove);
                                }
                                else
                                {
                                    cp.harvestNum = 2;
                                }
                                for (int i = 0; i < cp.harvestNum; i++)
                                {
                                    carnObj = PoolManager.CreatObj("Prefabs/FruitPrefabs/MianHua");
                                    carnObj.transform.position = hit.collider.transform.position + new Vector3(0, 0.4f * i,-i);
                                }
                                // Key 5 for mianhua.
                                if (StorehousePanel.instance.toolGetDic.ContainsKey(5))
                                {
                                    StorehousePanel.instance.toolGetDic[5] += cp.harvestNum;
                                }
                                else
                                {
                                    StorehousePanel.instance.toolGetDic.Add(5, cp.harvestNum);
                                }
                                //保存成就数据
                                GameController.instance.achievementInfo.getMianHuaNum += cp.harvestNum;
                                GameController.instance.achievementInfo.getAllCropNum += cp.harvestNum;
                                OrderFormPanel.instance.sixTypeNum.getCropNum++;

                                CropItem.canSaveDoc = true;
                                if (GameController.instance.needSaveTime.carnTime > 1)
                                {
                                    PoolManager.CreatObj("Prefabs/ParAdd/mianhua").transform.position = cp.transform.position;
                                }
                                else
                                {
                                    PoolManager.CreatObj("Prefabs/ParticlePres/mianhua").transform.position = cp.transform.position;
                                }
                                break;
                            // qingjiao: same flow, with key 6 and getQingJiaoNum.
                            case CropType.qingjiao:
                                if (cp.isGetDouble)
                                {
                                    GameObject pre = PoolManager.CreatObj("Prefabs/ParAdd/star");
                                    pre.transform.position = cp.carnLove.transform.position;
                                    cp.isGetDouble = false;
                                    CropItem.canSaveDoc = false;
                                    cp.harvestNum = 4;
                                    PoolManager.Destroy(cp.carnLove);
                                }
                                else
                                {
                                    cp.harvestNum = 2;
                                }
                                for (int i = 0; i < cp.harvestNum; i++)
                                {
                                    carnObj = PoolManager.CreatObj("Prefabs/FruitPrefabs/QingJiao");
                                    carnObj.transform.position = hit.collider.transform.position + new Vector3(0, 0.4f * i,-i);
                                }
                                // Key 6 for qingjiao.
                                if (StorehousePanel.instance.toolGetDic.ContainsKey(6))
                                {
                                    StorehousePanel.instance.toolGetDic[6] += cp.harvestNum;
                                }
                                else
                                {
                                    StorehousePanel.instance.toolGetDic.Add(6, cp.harvestNum);
                                }
                                //保存成就数据
                                GameController.instance.achievementInfo.getQingJiaoNum += cp.harvestNum;
                                GameController.instance.achievementInfo.getAllCropNum += cp.harvestNum;
                                OrderFormPanel.instance.sixTypeNum.getCropNum++;

                                CropItem.canSaveDoc = true;
                                if (GameController.instance.needSaveTime.carnTime > 1)
                                {
                                    PoolManager.CreatObj("Prefabs/ParAdd/qingjiao").transform.position = cp.transform.position;
                                }
                                else
                                {
                                    PoolManager.CreatObj("Prefabs/ParticlePres/qingjiao").transform.position = cp.transform.position;
                                }
                                break;
                            // putao: same flow, with key 7 and getPuTaoNum.
                            case CropType.putao:
                                if (cp.isGetDouble)
                                {
                                    GameObject pre = PoolManager.CreatObj("Prefabs/ParAdd/star");
                                    pre.transform.position = cp.carnLove.transform.position;
                                    cp.isGetDouble = false;
                                    CropItem.canSaveDoc = false;
                                    cp.harvestNum = 4;
                                    PoolManager.Destroy(cp.carnLove);
                                }
                                else
                                {
                                    cp.harvestNum = 2;
                                }
                                for (int i = 0; i < cp.harvestNum; i++)
                                {
                                    carnObj = PoolManager.CreatObj("Prefabs/FruitPrefabs/PuTao");
                                    carnObj.transform.position = hit.collider.transform.position + new Vector3(0, 0.4f * i, -i); ;
                                }
                                // Key 7 for putao.
                                if (StorehousePanel.instance.toolGetDic.ContainsKey(7))
                                {
                                    StorehousePanel.instance.toolGetDic[7] += cp.harvestNum;
                                }
                                else
                                {
                                    StorehousePanel.instance.toolGetDic.Add(7, cp.harvestNum);
                                }
                                //保存成就数据
                                GameController.instance.achievementInfo.getPuTaoNum += cp.harvestNum;
                                GameController.instance.achievementInfo.getAllCropNum += cp.harvestNum;
                                OrderFormPanel.instance.sixTypeNum.getCropNum++;

                                CropItem.canSaveDoc = true;
                                if (GameController.instance.needSaveTime.carnTime > 1)
                                {
                                    PoolManager.CreatObj("Prefabs/ParAdd/putao").transform.position = cp.transform.position;
                                }
                                else
                                {
                                    PoolManager.CreatObj("Prefabs/ParticlePres/putao").transform.position = cp.transform.position;
                                }
                                break;
                            // xunyicao: same flow, with key 8 and getXunYiCaoNum.
                            case CropType.xunyicao:
                                if (cp.isGetDouble)
                                {
                                    GameObject pre = PoolManager.CreatObj("Prefabs/ParAdd/star");
                                    pre.transform.position = cp.carnLove.transform.position;
                                    cp.isGetDouble = false;
                                    CropItem.canSaveDoc = false;
                                    cp.harvestNum = 4;
                                    PoolManager.Destroy(cp.carnLove);
                                }
                                else
                                {
                                    cp.harvestNum = 2;
                                }
                                for (int i = 0; i < cp.harvestNum; i++)
                                {
                                    carnObj = PoolManager.CreatObj("Prefabs/FruitPrefabs/XunYiCao");
                                    carnObj.transform.position = hit.collider.transform.position + new Vector3(0, 0.4f * i,-i);
                                }
                                // Key 8 for xunyicao.
                                if (StorehousePanel.instance.toolGetDic.ContainsKey(8))
                                {
                                    StorehousePanel.instance.toolGetDic[8] += cp.harvestNum;
                                }
                                else
                                {
                                    StorehousePanel.instance.toolGetDic.Add(8, cp.harvestNum);
                                }
                                //保存成就数据
                                GameController.instance.achievementInfo.getXunYiCaoNum += cp.harvestNum;
                                GameController.instance.achievementInfo.getAllCropNum += cp.harvestNum;
                                OrderFormPanel.instance.sixTypeNum.getCropNum++;

                                CropItem.canSaveDoc = true;
                                if (GameController.instance.needSaveTime.carnTime > 1)
                                {
                                    PoolManager.CreatObj("Prefabs/ParAdd/xunyicao").transform.position = cp.transform.position;
                                }
                                else
                                {
                                    PoolManager.CreatObj("Prefabs/ParticlePres/xunyicao").transform.position = cp.transform.position;
                                }
                                break;
                            // lanmei: same flow, with key 9 and getLanMeiNum.
                            case CropType.lanmei:
                                if (cp.isGetDouble)
                                {
                                    GameObject pre = PoolManager.CreatObj("Prefabs/ParAdd/star");
                                    pre.transform.position = cp.carnLove.transform.position;
                                    cp.isGetDouble = false;
                                    CropItem.canSaveDoc = false;
                                    cp.harvestNum = 4;
                                    PoolManager.Destroy(cp.carnLove);
                                }
                                else
                                {
                                    cp.harvestNum = 2;
                                }
                                for (int i = 0; i < cp.harvestNum; i++)
                                {
                                    carnObj = PoolManager.CreatObj("Prefabs/FruitPrefabs/LanMei");
                                    carnObj.transform.position = hit.collider.transform.position + new Vector3(0, 0.4f * i,-i);
                                }
                                // Key 9 for lanmei.
                                if (StorehousePanel.instance.toolGetDic.ContainsKey(9))
                                {
                                    StorehousePanel.instance.toolGetDic[9] += cp.harvestNum;
                                }
                                else
                                {
                                    StorehousePanel.instance.toolGetDic.Add(9, cp.harvestNum);
                                }
                                //保存成就数据
                                GameController.instance.achievementInfo.getLanMeiNum += cp.harvestNum;
                                GameController.instance.achievementInfo.getAllCropNum += cp.harvestNum;
                                OrderFormPanel.instance.sixTypeNum.getCropNum++;

                                CropItem.canSaveDoc = true;
                                if (GameController.instance.needSaveTime.carnTime > 1)
                                {
                                    PoolManager.CreatObj("Prefabs/ParAdd/lanmei").transform.position = cp.transform.position;
                                }
                                else
                                {
                                    PoolManager.CreatObj("Prefabs/ParticlePres/lanmei").transform.position = cp.transform.position;
                                }
                                break;
                            // nangua: same flow, with key 10 and getNanGuaNum.
                            case CropType.nangua:
                                if (cp.isGetDouble)
                                {
                                    GameObject pre = PoolManager.CreatObj("Prefabs/ParAdd/star");
                                    pre.transform.position = cp.carnLove.transform.position;
                                    cp.isGetDouble = false;
                                    CropItem.canSaveDoc = false;
                                    cp.harvestNum = 4;
                                    PoolManager.Destroy(cp.carnLove);
                                }
                                else
                                {
                                    cp.harvestNum = 2;
                                }
                                for (int i = 0; i < cp.harvestNum; i++)
                                {
                                    carnObj = PoolManager.CreatObj("Prefabs/FruitPrefabs/NanGua");
                                    carnObj.transform.position = hit.collider.transform.position + new Vector3(0, 0.4f * i,-i);
                                }
                                // Key 10 for nangua.
                                if (StorehousePanel.instance.toolGetDic.ContainsKey(10))
                                {
                                    StorehousePanel.instance.toolGetDic[10] += cp.harvestNum;
                                }
                                else
                                {
                                    StorehousePanel.instance.toolGetDic.Add(10, cp.harvestNum);
                                }
                                //保存成就数据
                                GameController.instance.achievementInfo.getNanGuaNum += cp.harvestNum;
                                GameController.instance.achievementInfo.getAllCropNum += cp.harvestNum;
                                OrderFormPanel.instance.sixTypeNum.getCropNum++;

                                CropItem.canSaveDoc = true;
                                if (GameController.instance.needSaveTime.carnTime > 1)
                                {
                                    PoolManager.CreatObj("Prefabs/ParAdd/nangua").transform.position = cp.transform.position;
                                }
                                else
                                {
                                    PoolManager.CreatObj("Prefabs/ParticlePres/nangua").transform.position = cp.transform.position;
                                }
                                break;
                            // xiangrikui: same flow, with key 11, the last crop key, and
                            // getXiangRiKuiNum.
                            case CropType.xiangrikui:
                                if (cp.isGetDouble)
                                {
                                    GameObject pre = PoolManager.CreatObj("Prefabs/ParAdd/star");
                                    pre.transform.position = cp.carnLove.transform.position;
                                    cp.isGetDouble = false;
                                    CropItem.canSaveDoc = false;
                                    cp.harvestNum = 4;
                                    PoolManager.Destroy(cp.carnLove);
                                }
                                else
                                {
                                    cp.harvestNum = 2;
                                }
                                for (int i = 0; i < cp.harvestNum; i++)
                                {
                                    carnObj = PoolManager.CreatObj("Prefabs/FruitPrefabs/XiangRiKui");
                                    carnObj.transform.position = hit.collider.transform.position + new Vector3(0, 0.4f * i,-i);
                                }
                                // Key 11 for xiangrikui. Keys 1 to 11 cover the eleven crops in
                                // the order of the cases above.
                                if (StorehousePanel.instance.toolGetDic.ContainsKey(11))
                                {
                                    StorehousePanel.instance.toolGetDic[11] += cp.harvestNum;
                                }
                                else
                                {
                                    StorehousePanel.instance.toolGetDic.Add(11, cp.harvestNum);
                                }
                                //保存成就数据
                                GameController.instance.achievementInfo.getXiangRiKuiNum += cp.harvestNum;
                                GameController.instance.achievementInfo.getAllCropNum += cp.harvestNum;
                                OrderFormPanel.instance.sixTypeNum.getCropNum++;

                                CropItem.canSaveDoc = true;
                                if (GameController.instance.needSaveTime.carnTime > 1)
                                {
                                    PoolManager.CreatObj("Prefabs/ParAdd/xiangrikui").transform.position = cp.transform.position;
                                }
                                else
                                {
                                    PoolManager.CreatObj("Prefabs/ParticlePres/xiangrikui").transform.position = cp.transform.position;
                                }
                                break;
                        }
                        // Turning the plot into gengdi is what the guard at 197 checks, so each
                        // ready plot is harvested once per growth.
                        cp.cropType = CropType.gengdi;
                        // The clip is loaded from Resources on every harvest and played at the
                        // last spawned item's position, at DontDisScript.instance.otherVolume,
                        // with a final argument of 1f.
                        AudioController.Play(Resources.Load<AudioClip>("AudioRes/Tool/harvestcrop"), carnObj.transform.position, false, DontDisScript.instance.otherVolume, 1f);
                        }
                    break;
                // Basket collects tree fruit through colliders tagged fruitCollider. The TreeItem
                // sits on the collider's parent, not on the collider.
                case ToolType.basket:
                    if (hit.collider.tag == Tag.fruitCollider)
                    {
                        TreeItem ti = hit.collider.transform.parent.GetComponent<TreeItem>();
                        // Fruit can be picked only once jieGuoTime has reached jieGuoAllTime, and
                        // at most three times per tree. With jieGuoNum at 0, 1 or 2 a pick goes
                        // ahead, and the third pick brings it to 3, the value the saw branch at
                        // 864 requires.
                        if (ti.jieGuoTime >= ti.jieGuoAllTime && ti.jieGuoNum < 3)
                        {
                            // Resetting the timer means the next pick waits a full jieGuoAllTime
                            // again. That also stops repeated drag frames over the same fruit from
                            // picking twice.
                            ti.jieGuoTime = 0;
                            ti.jieGuoNum++;
                            ti.treeAnimType = CropAnimType.twoAnimType;
                            switch (ti.treeType)
                            {
                                // All five tree cases share one flow. A pending bonus gives 10
                                // items and is used up, otherwise the tree gives 5. Each item
                                // lands at a random x and y offset from -0.5 to 0.5 around the hit
                                // collider, and the count is credited under the tree's key and the
                                // fruit achievement total. pingGuo uses key 12 and Apple prefabs.
                                case TreeType.pingGuo:
                                    if (ti.isGetDouble)
                                    {
                                        GameObject pre = PoolManager.CreatObj("Prefabs/ParAdd/star");
                                        pre.transform.position = ti.carnLove.transform.position;
                                        ti.isGetDouble = false;
                                        // TreeItem.canSaveDoc stays false from here until it is
                                        // set back to true after the counters, the same hold used
                                        // for crops.
                                        TreeItem.canSaveDoc = false;
                                        ti.harvestNum = 10;
                                        PoolManager.Destroy(ti.carnLove);
                                    }
                                    else
                                    {
                                        ti.harvestNum = 5;
                                    }
                                    for (int i = 0; i < ti.harvestNum; i++)
                                    {
                                        GameObject carnObj = PoolManager.CreatObj("Prefabs/FruitPrefabs/Apple");
                                        // Random.Range with float bounds is inclusive at both
                                        // ends, so every fruit lands within half a unit of the
                                        // collider on each axis.
                                        carnObj.transform.position = hit.collider.transform.position+Vector3.up*Random.Range(-0.5f,0.5f)+Vector3.right*Random.Range(-0.5f,0.5f);
                                    }
                                    // Key 12 receives pingGuo fruit.
                                    if (StorehousePanel.instance.toolGetDic.ContainsKey(12))
                                    {
                                        StorehousePanel.instance.toolGetDic[12] += ti.harvestNum;
                                    }
                                    else
                                    {
                                        StorehousePanel.instance.toolGetDic.Add(12, ti.harvestNum);
                                    }
                                    //保存成就数据
                                    GameController.instance.achievementInfo.getAppleNum += ti.harvestNum;
                                    // Tree harvests add to getAllFruitsNum and, unlike crops,
                                    // leave the order panel's counters alone.
                                    GameController.instance.achievementInfo.getAllFruitsNum += ti.harvestNum;

                                    TreeItem.canSaveDoc = true;
                                    break;
                                // keKe: same flow, with key 13, Coco prefabs and getCocoNum.
                                case TreeType.keKe:
                                    if (ti.isGetDouble)
                                    {
                                        GameObject pre = PoolManager.CreatObj("Prefabs/ParAdd/star");
                                        pre.transform.position = ti.carnLove.transform.position;
                                        ti.isGetDouble = false;
                                        TreeItem.canSaveDoc = false;
                                        ti.harvestNum = 10;
                                        PoolManager.Destroy(ti.carnLove);
                                    }
                                    else
                                    {
                                        ti.harvestNum = 5;
                                    }
                                    for (int i = 0; i < ti.harvestNum; i++)
                                    {
                                        GameObject carnObj = PoolManager.CreatObj("Prefabs/FruitPrefabs/Coco");
                                        carnObj.transform.position = hit.collider.transform.position + Vector3.up * Random.Range(-0.5f, 0.5f) + Vector3.right * Random.Range(-0.5f, 0.5f);
                                    }
                                    // Key 13 for keKe.
                                    if (StorehousePanel.instance.toolGetDic.ContainsKey(13))
                                    {
                                        StorehousePanel.instance.toolGetDic[13] += ti.harvestNum;
                                    }
                                    else
                                    {
                                        StorehousePanel.instance.toolGetDic.Add(13, ti.harvestNum);
                                    }
                                    //保存成就数据
                                    GameController.instance.achievementInfo.getCocoNum += ti.harvestNum;
                                    GameController.instance.achievementInfo.getAllFruitsNum += ti.harvestNum;

                                    TreeItem.canSaveDoc = true;
                                    break;
                                // huoLongGuo: same flow, with key 14, Pitaya prefabs and
                                // getPitayaNum.
                                case TreeType.huoLongGuo:
                                    if (ti.isGetDouble)
                                    {
                                        GameObject pre = PoolManager.CreatObj("Prefabs/ParAdd/star");
                                        pre.transform.position = ti.carnLove.transform.position;
                                        ti.isGetDouble = false;
                                        TreeItem.canSaveDoc = false;
                                        ti.harvestNum = 10;
                                        PoolManager.Destroy(ti.carnLove);
                                    }
                                    else
                                    {
                                        ti.harvestNum = 5;
                                    }
                                    for (int i = 0; i < ti.harvestNum; i++)
                                    {
                                        GameObject carnObj = PoolManager.CreatObj("Prefabs/FruitPrefabs/Pitaya");
                                        carnObj.transform.position = hit.collider.transform.position + Vector3.up * Random.Range(-0.5f, 0.5f) + Vector3.right * Random.Range(-0.5f, 0.5f);
                                    }
                                    // Key 14 for huoLongGuo.
                                    if (StorehousePanel.instance.toolGetDic.ContainsKey(14))
                                    {
                                        StorehousePanel.instance.toolGetDic[14] += ti.harvestNum;
                                    }
                                    else
                                    {
                                        StorehousePanel.instance.toolGetDic.Add(14, ti.harvestNum);
                                    }
                                    //保存成就数据
                                    GameController.instance.achievementInfo.getPitayaNum += ti.harvestNum;
                                    GameController.instance.achievementInfo.getAllFruitsNum += ti.harvestNum;

                                    TreeItem.canSaveDoc = true;
                                    break;
                                // mangGuo: same flow, with key 15, Mangon prefabs and getMangoNum.
                                // It is also one of the two tree types the saw turns into 2 wood
                                // instead of 1.
                                case TreeType.mangGuo:
                                    if (ti.isGetDouble)
                                    {
                                        GameObject pre = PoolManager.CreatObj("Prefabs/ParAdd/star");
                                        pre.transform.position = ti.carnLove.transform.position;
                                        ti.isGetDouble = false;
                                        TreeItem.canSaveDoc = false;
                                        ti.harvestNum = 10;
                                        PoolManager.Destroy(ti.carnLove);
                                    }
                                    else
                                    {
                                        ti.harvestNum = 5;
                                    }
                                    for (int i = 0; i < ti.harvestNum; i++)
                                    {
                                        // Clears the same flag the bonus branch above already
                                        // cleared when it ran.
                                        ti.isGetDouble = false;
                                        GameObject carnObj = PoolManager.CreatObj("Prefabs/FruitPrefabs/Mangon");
                                        carnObj.transform.position = hit.collider.transform.position + Vector3.up * Random.Range(-0.5f, 0.5f) + Vector3.right * Random.Range(-0.5f, 0.5f);
                                    }
                                    // Key 15 for mangGuo.
                                    if (StorehousePanel.instance.toolGetDic.ContainsKey(15))
                                    {
                                        StorehousePanel.instance.toolGetDic[15] += ti.harvestNum;
                                    }
                                    else
                                    {
                                        StorehousePanel.instance.toolGetDic.Add(15, ti.harvestNum);
                                    }
                                    //保存成就数据
                                    GameController.instance.achievementInfo.getMangoNum += ti.harvestNum;
                                    GameController.instance.achievementInfo.getAllFruitsNum += ti.harvestNum;

                                    TreeItem.canSaveDoc = true;
                                    break;
                                // renSheng: same flow, with key 16, Ginseng prefabs and
                                // getGinsengNum.
                                case TreeType.renSheng:
                                    if (ti.isGetDouble)
                                    {
                                        GameObject pre = PoolManager.CreatObj("Prefabs/ParAdd/star");
                                        pre.transform.position = ti.carnLove.transform.position;
                                        ti.isGetDouble = false;
                                        TreeItem.canSaveDoc = false;
                                        ti.harvestNum = 10;
                                        PoolManager.Destroy(ti.carnLove);
                                    }
                                    else
                                    {
                                        ti.harvestNum = 5;
                                    }
                                    for (int i = 0; i < ti.harvestNum; i++)
                                    {
                                        GameObject carnObj = PoolManager.CreatObj("Prefabs/FruitPrefabs/Ginseng");
                                        carnObj.transform.position = hit.collider.transform.position + Vector3.up * Random.Range(-0.5f, 0.5f) + Vector3.right * Random.Range(-0.5f, 0.5f);
                                    }
                                    // Key 16 for renSheng. Keys 12 to 16 cover the five tree
                                    // types.
                                    if (StorehousePanel.instance.toolGetDic.ContainsKey(16))
                                    {
                                        StorehousePanel.instance.toolGetDic[16] += ti.harvestNum;
                                    }
                                    else
                                    {
                                        StorehousePanel.instance.toolGetDic.Add(16, ti.harvestNum);
                                    }
                                    //保存成就数据
                                    GameController.instance.achievementInfo.getGinsengNum += ti.harvestNum;
                                    GameController.instance.achievementInfo.getAllFruitsNum += ti.harvestNum;

                                    TreeItem.canSaveDoc = true;
                                    break;
                            }
                            // The leaf effect and sound play for any successful pick, after the
                            // type-specific block, 0.5 units above the tree's own transform rather
                            // than above the fruit collider.
                            if (GameController.instance.needSaveTime.carnTime > 1)
                            {
                                PoolManager.CreatObj("Prefabs/ParAdd/leaf").transform.position = ti.transform.position + Vector3.up * 0.5f;
                            }
                            else
                            {
                                PoolManager.CreatObj("Prefabs/ParticlePres/leaf").transform.position = ti.transform.position + Vector3.up * 0.5f;
                            }
                            // Played at the tree's position with otherVolume. Unlike the crop
                            // sound, no pitch argument is passed.
                            AudioController.Play(Resources.Load<AudioClip>("AudioRes/Tool/getfruit"), ti.transform.position, false, DontDisScript.instance.otherVolume);
                        }
                    }
                    break;
                // Saw fells trees tagged treeLand. Here the TreeItem is on the hit collider
                // itself, unlike the basket case, which reads it from the parent.
                case ToolType.saw:
                    if (hit.collider.tag == Tag.treeLand)
                    {
                        TreeItem saw = hit.collider.GetComponent<TreeItem>();
                        // Only a tree picked three times by the basket, so that jieGuoNum is 3,
                        // can be felled.
                        if (saw.jieGuoNum == 3)
                        {
                            //收获获得物品
                            saw.tag = Tag.willDestory;
                            // Writes a debug message to the Unity console.
                            print("播放锯子动画，枯木消失，获得木材");

                            //创建一个动画特效
                            GameObject sa = PoolManager.CreatObj("Prefabs/ToolPrefabs/SawAnimPre");
                            sa.transform.position = saw.transform.position + new Vector3(0.1f, 0.1f, 0);
                            //将当前获取的树木传给动画预制体
                            sa.GetComponent<SawAnimPreSprite>().nowTreeItem = saw;

                            //保存成就数据
                            if (saw.treeType==TreeType.mangGuo || saw.treeType==TreeType.renSheng)
                            {
                                if (StorehousePanel.instance.toolGetDic.ContainsKey(17))
                                {
                                    StorehousePanel.instance.toolGetDic[17] += 2;
                                }
                                else
                                {
                                    StorehousePanel.instance.toolGetDic.Add(17, 2);
                                }
                                GameController.instance.achievementInfo.getWoodNum+=2;
                            }
                            else
                            {
                                if (StorehousePanel.instance.toolGetDic.ContainsKey(17))
                                {
                                    // Key 17 is shared by wood from every tree type.
                                    StorehousePanel.instance.toolGetDic[17] +=1;
                                }
                                else
                                {
                                    StorehousePanel.instance.toolGetDic.Add(17, 1);
                                }
                                GameController.instance.achievementInfo.getWoodNum++;
                            }
                        }
                    }
                    break;
                // Scoop acts on colliders tagged variaLand, starting their clear routine on the
                // Varia component and playing the icon wobble.
                case ToolType.scoop:
                    //撮动画，并铲土
                    if (hit.collider.tag==Tag.variaLand)
                    {
                        // StartClear is called on the Varia found on the collider. This code does
                        // not show what it does.
                        hit.collider.GetComponent<Varia>().StartClear();

                        // Starts the icon wobble. IED later resets the icon's rotation for the
                        // scoop in case a wobble is still running when the drag ends.
                        StartCoroutine(IERotaScale());
                        //保存成就数据
                        GameController.instance.achievementInfo.getVariaNum ++;
                    }

                    break;
                // The animal tool checks five tags, each with its own component type, and treats
                // NowPlayAnimNum 8 as ready to collect. Each collection spawns one product, plus a
                // second one up the screen and credits 2 when a bonus is pending.
                case ToolType.animTool:
                    if (hit.collider.tag == Tag.chicken)
                    {
                        Chicken ck = hit.collider.GetComponent<Chicken>();
                        // Setting NowPlayAnimNum to 7 at 959 makes this check fail on later drag
                        // frames, so one ready chicken gives one collection per drag pass.
                        if ((ck.NowPlayAnimNum == 8))
                        {
                            GameObject carnObj = PoolManager.CreatObj("Prefabs/LivestockGoodPre/egg");
                            carnObj.transform.position = ck.transform.position;
                            //判断本次是否有丰收
                            if (ck.isGetDouble)
                            {
                                GameObject pre = PoolManager.CreatObj("Prefabs/ParAdd/star");
                                pre.transform.position = ck.carnLove.transform.position;
                                ck.isGetDouble = false;
                                PoolManager.Destroy(ck.carnLove);
                                // The bonus copy is spawned 0.5 units above the first egg so the
                                // two do not overlap.
                                GameObject carnObj2 = PoolManager.CreatObj("Prefabs/LivestockGoodPre/egg");
                                carnObj2.transform.position = ck.transform.position+Vector3.up*0.5f;
                                // Key 18 counts eggs in toolGetDic.
                                if (StorehousePanel.instance.toolGetDic.ContainsKey(18))
                                {
                                    StorehousePanel.instance.toolGetDic[18] += 2;
                                }
                                else
                                {
                                    StorehousePanel.instance.toolGetDic.Add(18, 2);
                                }
                                //保存成就数据
                                GameController.instance.achievementInfo.getJiDanNum += 2;
                            }
                            else
                            {
                                if (StorehousePanel.instance.toolGetDic.ContainsKey(18))
                                {
                                    StorehousePanel.instance.toolGetDic[18] += 1;
                                }
                                else
                                {
                                    StorehousePanel.instance.toolGetDic.Add(18, 1);
                                }
                                //保存成就数据
                                GameController.instance.achievementInfo.getJiDanNum += 1;
                            }

                            ck.HaveChildTime = 0;       //播放完丰收，将归0改为重新计时，可继续收获
                            ck.NowPlayAnimNum = 7;      //收获后，应回到饥饿帧状态
                            ck.IsHungry = true;
                            // Each collection raises the enclosing LivestockHouseItem's
                            // upgradeValue by one. GetComponentInParent also searches this object
                            // itself before its ancestors.
                            ck.GetComponentInParent<LivestockHouseItem>().upgradeValue++;

                            // Every livestock collection adds one to the order panel's livestock
                            // count, whether or not it was a bonus.
                            OrderFormPanel.instance.sixTypeNum.getLivestockNum++;
                            // The clip is reloaded from Resources on each collection and played at
                            // the animal's position.
                            AudioController.Play(Resources.Load<AudioClip>("AudioRes/Tool/harvestlive"), ck.transform.position, false, DontDisScript.instance.otherVolume);
                        }
                    }
                    else if (hit.collider.tag == Tag.cow)
                    {
                        // Cow: same flow as the chicken, with milk prefabs, key 19 and
                        // getNiuNaiNum.
                        Cow cw = hit.collider.GetComponent<Cow>();
                        if ((cw.NowPlayAnimNum == 8))
                        {
                            GameObject carnObj = PoolManager.CreatObj("Prefabs/LivestockGoodPre/milk");
                            carnObj.transform.position = cw.transform.position;
                            //判断本次是否有丰收
                            if (cw.isGetDouble)
                            {
                                GameObject pre = PoolManager.CreatObj("Prefabs/ParAdd/star");
                                pre.transform.position = cw.carnLove.transform.position;
                                cw.isGetDouble = false;
                                PoolManager.Destroy(cw.carnLove);
                                GameObject carnObj2 = PoolManager.CreatObj("Prefabs/LivestockGoodPre/milk");
                                carnObj2.transform.position = cw.transform.position + Vector3.up * 0.5f;
                                // Key 19 for milk. Bonus collections add 2 here and to
                                // getNiuNaiNum.
                                if (StorehousePanel.instance.toolGetDic.ContainsKey(19))
                                {
                                    StorehousePanel.instance.toolGetDic[19] += 2;
                                }
                                else
                                {
                                    StorehousePanel.instance.toolGetDic.Add(19, 2);
                                }
                                //保存成就数据
                                GameController.instance.achievementInfo.getNiuNaiNum += 2;
                            }
                            else
                            {
                                if (StorehousePanel.instance.toolGetDic.ContainsKey(19))
                                {
                                    StorehousePanel.instance.toolGetDic[19] += 1;
                                }
                                else
                                {
                                    StorehousePanel.instance.toolGetDic.Add(19, 1);
                                }
                                //保存成就数据
                                GameController.instance.achievementInfo.getNiuNaiNum += 1;
                            }

                            cw.HaveChildTime = 0;       //播放完丰收，将归0改为重新计时，可继续收获
                            cw.NowPlayAnimNum = 7;      //收获后，应回到饥饿帧状态
                            cw.IsHungry = true;
                            // The collection also counts toward the cow's house upgradeValue.
                            cw.GetComponentInParent<LivestockHouseItem>().upgradeValue++;

                            OrderFormPanel.instance.sixTypeNum.getLivestockNum++;
                            AudioController.Play(Resources.Load<AudioClip>("AudioRes/Tool/harvestlive"), cw.transform.position, false, DontDisScript.instance.otherVolume);
                        }

                    }
                    else if (hit.collider.tag == Tag.pig)
                    {
                        // Pig: same flow, with bacon prefabs, key 21 and getPeiGenNum.
                        Pig pg = hit.collider.GetComponent<Pig>();
                        if ((pg.NowPlayAnimNum == 8))
                        {
                            GameObject carnObj = PoolManager.CreatObj("Prefabs/LivestockGoodPre/bacon");
                            carnObj.transform.position = pg.transform.position;
                            //判断本次是否有丰收
                            if (pg.isGetDouble)
                            {
                                GameObject pre = PoolManager.CreatObj("Prefabs/ParAdd/star");
                                pre.transform.position = pg.carnLove.transform.position;
                                pg.isGetDouble = false;
                                PoolManager.Destroy(pg.carnLove);
                                GameObject carnObj2 = PoolManager.CreatObj("Prefabs/LivestockGoodPre/bacon");
                                carnObj2.transform.position = pg.transform.position + Vector3.up * 0.5f;
                                // Key 21 for bacon.
                                if (StorehousePanel.instance.toolGetDic.ContainsKey(21))
                                {
                                    StorehousePanel.instance.toolGetDic[21] += 2;
                                }
                                else
                                {
                                    StorehousePanel.instance.toolGetDic.Add(21, 2);
                                }
                                //保存成就数据
                                GameController.instance.achievementInfo.getPeiGenNum += 2;
                            }
                            else
                            {
                                if (StorehousePanel.instance.toolGetDic.ContainsKey(21))
                                {
                                    StorehousePanel.instance.toolGetDic[21] += 1;
                                }
                                else
                                {
                                    StorehousePanel.instance.toolGetDic.Add(21, 1);
                                }
                                //保存成就数据
                                GameController.instance.achievementInfo.getPeiGenNum += 1;
                            }

                            pg.HaveChildTime = 0;       //播放完丰收，将归0改为重新计时，可继续收获
                            pg.NowPlayAnimNum = 7;      //收获后，应回到饥饿帧状态
                            pg.IsHungry = true;
                            // The collection also counts toward the pig's house upgradeValue.
                            pg.GetComponentInParent<LivestockHouseItem>().upgradeValue++;

                            OrderFormPanel.instance.sixTypeNum.getLivestockNum++;
                            AudioController.Play(Resources.Load<AudioClip>("AudioRes/Tool/harvestlive"),pg.transform.position, false, DontDisScript.instance.otherVolume);
                        }
                    }
                    else if (hit.collider.tag == Tag.sheep)
                    {
                        // Sheep: same flow, with wool prefabs, key 22 and getYangMaoNum.
                        Sheep sp = hit.collider.GetComponent<Sheep>();
                        if ((sp.NowPlayAnimNum == 8))
                        {
                            GameObject carnObj = PoolManager.CreatObj("Prefabs/LivestockGoodPre/wool");
                            carnObj.transform.position = sp.transform.position;
                            //判断本次是否有丰收
                            if (sp.isGetDouble)
                            {
                                GameObject pre = PoolManager.CreatObj("Prefabs/ParAdd/star");
                                pre.transform.position = sp.carnLove.transform.position;
                                sp.isGetDouble = false;
                                PoolManager.Destroy(sp.carnLove);
                                GameObject carnObj2 = PoolManager.CreatObj("Prefabs/LivestockGoodPre/wool");
                                carnObj2.transform.position = sp.transform.position + Vector3.up * 0.5f;
                                // Key 22 for wool.
                                if (StorehousePanel.instance.toolGetDic.ContainsKey(22))
                                {
                                    StorehousePanel.instance.toolGetDic[22] += 2;
                                }
                                else
                                {
                                    StorehousePanel.instance.toolGetDic.Add(22, 2);
                                }
                                //保存成就数据
                                GameController.instance.achievementInfo.getYangMaoNum += 2;
                            }
                            else
                            {
                                if (StorehousePanel.instance.toolGetDic.ContainsKey(22))
                                {
                                    StorehousePanel.instance.toolGetDic[22] += 1;
                                }
                                else
                                {
                                    StorehousePanel.instance.toolGetDic.Add(22, 1);
                                }
                                //保存成就数据
                                GameController.instance.achievementInfo.getYangMaoNum += 1;
                            }

                            sp.HaveChildTime = 0;       //播放完丰收，将归0改为重新计时，可继续收获
                            sp.NowPlayAnimNum = 7;      //收获后，应回到饥饿帧状态
                            sp.IsHungry = true;
                            sp.GetComponentInParent<LivestockHouseItem>().upgradeValue++;

                            OrderFormPanel.instance.sixTypeNum.getLivestockNum++;
                            // The sound plays at the first wool item's position, which was set to
                            // the sheep's position.
                            AudioController.Play(Resources.Load<AudioClip>("AudioRes/Tool/harvestlive"),carnObj.transform.position, false, DontDisScript.instance.otherVolume);
                        }
                    }
                    else if (hit.collider.tag == Tag.alpaca)
                    {
                        // Alpaca: same flow, with alpacahair prefabs, key 23 and getYangTuoMaoNum.
                        Alpaca ac = hit.collider.GetComponent<Alpaca>();
                        if ((ac.NowPlayAnimNum == 8))
                        {
                            GameObject carnObj = PoolManager.CreatObj("Prefabs/LivestockGoodPre/alpacahair");
                            carnObj.transform.position = ac.transform.position;
                            //判断本次是否有丰收
                            if (ac.isGetDouble)
                            {
                                GameObject pre = PoolManager.CreatObj("Prefabs/ParAdd/star");
                                pre.transform.position = ac.carnLove.transform.position;
                                ac.isGetDouble = false;
                                PoolManager.Destroy(ac.carnLove);
                                GameObject carnObj2 = PoolManager.CreatObj("Prefabs/LivestockGoodPre/alpacahair");
                                // The bonus copy sits 0.4 units up, slightly closer than the 0.5
                                // used for the other animals.
                                carnObj2.transform.position = ac.transform.position + Vector3.up * 0.4f;
                                // Key 23 for alpaca hair.
                                if (StorehousePanel.instance.toolGetDic.ContainsKey(23))
                                {
                                    StorehousePanel.instance.toolGetDic[23] += 2;
                                }
                                else
                                {
                                    StorehousePanel.instance.toolGetDic.Add(23, 2);
                                }
                                //保存成就数据
                                GameController.instance.achievementInfo.getYangTuoMaoNum += 2;
                            }
                            else
                            {
                                if (StorehousePanel.instance.toolGetDic.ContainsKey(23))
                                {
                                    StorehousePanel.instance.toolGetDic[23] += 1;
                                }
                                else
                                {
                                    StorehousePanel.instance.toolGetDic.Add(23, 1);
                                }
                                //保存成就数据
                                GameController.instance.achievementInfo.getYangTuoMaoNum += 1;
                            }

                            ac.HaveChildTime = 0;       //播放完丰收，将归0改为重新计时，可继续收获
                            ac.NowPlayAnimNum = 7;      //收获后，应回到饥饿帧状态
                            ac.IsHungry = true;
                            // The collection also counts toward the alpaca's house upgradeValue.
                            ac.GetComponentInParent<LivestockHouseItem>().upgradeValue++;

                            OrderFormPanel.instance.sixTypeNum.getLivestockNum++;
                            AudioController.Play(Resources.Load<AudioClip>("AudioRes/Tool/harvestlive"), ac.transform.position, false, DontDisScript.instance.otherVolume);
                        }
                    }
                    break;
            }
        }
    }

    /// <summary>
    /// Time gathered in the current swing of IERotaScale. It resets to 0 at each direction change.
    /// </summary>
    private float mytime;        //铲子图标转圈圈计时

    /// <summary>
    /// Wobbles the icon by turning it 5 degrees per frame and reversing whenever more than 0.1 s of
    /// a swing has passed. It stops after the second reversal, when loopNum goes from 1 to 3. At a
    /// steady 60 fps a swing lasts about six or seven frames, so the icon turns about 30 to 35
    /// degrees one way and then about the same back before being set square again.
    /// </summary>
    private IEnumerator IERotaScale()
    {
        // Setting transform.right to world right clears any earlier z rotation, so a new wobble
        // always starts from level.
        transform.right = Vector3.right;
        rotateDir = -1;
        mytime = 0;
        loopNum = 1;
        do
        {
            // Waits one frame before each step, so the first turn happens on the frame after the
            // coroutine starts.
            yield return null;
            mytime += Time.deltaTime;
            // Rotate with an axis and an angle turns about the z axis. rotateDir picks the sign,
            // so -1 and 1 give opposite directions.
            transform.Rotate(Vector3.forward * rotateDir, 5f);
            if (mytime > 0.1f)
            {
                rotateDir = -rotateDir;
                mytime = 0;
                loopNum++;
            }
        } while (loopNum!=3);
        // Levels the icon again when the wobble finishes.
        transform.right = Vector3.right;
    }

    //拖动工具时，源图片可见。目标图片不可见，发射射线检测，做逻辑判定
    public void OnEndDrag(PointerEventData eventData)
    {
        OperatePanelS.instance.GetPanel.SetActive(false);
        StartCoroutine(IED());
    }

    /// <summary>
    /// Cleanup after a drag. Its last step deactivates the parent, which closes the tool panel and
    /// disables this component.
    /// </summary>
    private IEnumerator IED()
    {
        // Waiting a frame keeps isOperateUp true through the release frame's LateUpdate, so the
        // release that ends a drag is not taken as a click by ClickShowOrHide. canHarvest also
        // stays true for anything that reads it in that frame.
        yield return null;
        canHarvest = false;
        // Achievement counters raised during the drag are saved once here, not at each harvest.
        GameController.instance.SaveAchievementInfoDic();
        // The icon can catch UI raycasts again, so a later drag can start on it.
        MyImage.raycastTarget = true;
        // Puts the icon back at 30 units above its parent's pivot, undoing the pointer following
        // in OnDrag.
        transform.localPosition = Vector3.up * 30;
        if (Type == ToolType.basket)
        {
            // Hides the fruit objects that OnBeginDrag showed for a basket.
            AllTreeChildDisable();
        }
        if (Type==ToolType.scoop)
        {
            // The int overload of Random.Range excludes its upper bound, so waitForCreateGrass
            // becomes a whole number from 5 to 19.
            DynamicCController.instance.waitForCreateGrass=Random.Range(5, 20);
            // Levels the icon in case a scoop wobble was still turning it.
            transform.right = Vector3.right;

        }
        // Restores the parent's colour, which OnBeginDrag made fully transparent, before the
        // parent is switched off.
        ParentImage.color = Color.white;
        OperatePanelS.instance.isOperateUp = false;
        // Deactivating the parent also disables this child, which calls OnDisable and so
        // StorehousePanel.TooGetGoods.
        ParentImage.gameObject.SetActive(false);
    }

    /// <summary>
    /// Unity calls this whenever this object stops being active in the hierarchy, including when
    /// IED or IEDNull deactivates the parent. Each close therefore runs TooGetGoods once.
    /// </summary>
    private void OnDisable()
    {
        StorehousePanel.instance.TooGetGoods();
    }


    /// <summary>
    /// LateUpdate runs after all Update calls in a frame. It checks for a click-close only when no
    /// drag is under way.
    /// </summary>
    private void LateUpdate()
    {
        if (!OperatePanelS.instance.isOperateUp)
        {
            ClickShowOrHide(); 
        }
    }

    /// <summary>
    /// Set to 0 by IEDNull and to 1 by InitTool. After IEDNull's two frames, a value still at 0
    /// means no InitTool ran in between, and the panel closes.
    /// </summary>
    private int dNullNum;

    //判断点击弹起时，跳转到某界面
    private void ClickShowOrHide()
    {
        // On the mouse platform, GetMouseButtonUp(0) is true only in the frame the left button is
        // released.
        if (DontDisScript.platformNum==1)
        {
            if (Input.GetMouseButtonUp(0))
            {
                // Each release starts its own IEDNull. The panel is switched off only if dNullNum
                // is still 0 two frames later.
                StartCoroutine(IEDNull());
            }
        }
        else
        {
            // On touch platforms a release counts only when exactly one finger is down. With two
            // or more touches nothing starts.
            if (Input.touchCount == 1)
            {
                if (DontDisScript.platformNum==2)
                {
                    // TouchPhase.Ended marks the frame the finger lifts. Both touch platform
                    // branches test the same thing.
                    if (Input.GetTouch(0).phase == TouchPhase.Ended)
                    {
                        StartCoroutine(IEDNull());
                    }
                }
                else
                {
                    if (Input.GetTouch(0).phase == TouchPhase.Ended)
                    {
                        StartCoroutine(IEDNull());
                    }
                }
            }
        }

        
    }

    /// <summary>
    /// Closes the panel after a release unless InitTool runs within the next two frames. For
    /// example, if a release is followed by InitTool on the next frame, dNullNum goes 0 then 1, the
    /// check fails and the panel stays open. If nothing calls InitTool, dNullNum is still 0, basket
    /// fruit is hidden and the parent is deactivated.
    /// </summary>
    private IEnumerator IEDNull()
    {
        // Clearing dNullNum before yielding lets any InitTool call during the wait cancel this
        // close.
        dNullNum = 0;
        yield return null;
        yield return null;
        // Because of the two yields, the decision comes two frames after the release, giving other
        // handlers that react to the same release time to call InitTool.
        if (dNullNum==0)
        {
            // A basket left fruit objects showing, so they are hidden before the panel closes.
            if (Type == ToolType.basket)
            {
                AllTreeChildDisable();
            }
            ParentImage.gameObject.SetActive(false);
        }
    }

    //关闭掉所有生成的水果
    public void AllTreeChildDisable()
    {
        // A null fruitChilds list is skipped, so IED and IEDNull can call this before the list
        // exists.
        if (GameController.instance.fruitChilds==null)
        {
            return;
        }
        // Each listed object is deactivated, which also stops its colliders from being raycast.
        foreach (GameObject g in GameController.instance.fruitChilds)
        {
            g.SetActive(false);
        }
    }

    /// <summary>
    /// Counterpart to AllTreeChildDisable, called from OnBeginDrag when the tool is a basket. It
    /// reads GameController.instance.fruitChilds without checking for null.
    /// </summary>
    private void AllTreeChildActive()
    {
        foreach (GameObject g in GameController.instance.fruitChilds)
        {
            g.SetActive(true);
        }
    }
}
