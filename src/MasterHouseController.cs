using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

/// <summary>
/// 主人房控制器：场景开始时读取主人房用的OnlyNumId、PriceForNum和摆放的地毯、家具、桌面物品并重建，
/// 读背包，第一次进来时开始新手引导。保存选中与编辑的状态，记下在主人房待的时间，回农场时交给DontDisScript.differTime。
/// </summary>
public class MasterHouseController : MonoBehaviour
{
    public static MasterHouseController insrance;

    public static bool isOnEdit;//是否在编辑状态
    public static int lastClickNum;//最后操作的是哪一层：1地毯 2家具 3桌面物品
    public static bool useCardRight;//拖出来的物品是否朝右
    public static Camera materHCamera;//主人房相机
    public static List<AU> tempAuList = new List<AU>();//家具拿起之前占的单元格
    public static List<ReturnBackInfo> returnBackInfos = new List<ReturnBackInfo>();//家具撤销记录
    public static List<RugReturnInfo> rugReturnInfos = new List<RugReturnInfo>();//地毯撤销记录
    public static List<TLGReturnInfo> tlgReturnInfo = new List<TLGReturnInfo>();//桌面物品撤销记录

    public OnlyNumId onlyNumId;//主人房用的金币、地板、墙壁、房子等级等
    public PriceForNum priceForNum;//震动开关

    public FADOItem TempFADOItem;//选中的家具
    public RugItem TempRugItem;//选中的地毯
    public ThreeLayerG TempTLGItem;//选中的桌面物品
    public GameObject tempGO;//拖卡牌时显示的家具
    public Transform NowClick;//正在操作的物品

    public List<PolygonCollider2D> oneCol = new List<PolygonCollider2D>();//地毯的碰撞体
    public List<PolygonCollider2D> twoCol = new List<PolygonCollider2D>();//家具的碰撞体
    public List<PolygonCollider2D> threeCol = new List<PolygonCollider2D>();//桌面物品的碰撞体
    public List<ThreeParentCol> threeParentCol = new List<ThreeParentCol>();//能放桌面物品的位置

    public Dictionary<int, FADOItemInfo> fadoItemDic = new Dictionary<int, FADOItemInfo>();
    public Dictionary<int, FADOItemInfo> rugItemDic = new Dictionary<int, FADOItemInfo>();
    public Dictionary<int, ThreeLayerInfo> tlgItemDic = new Dictionary<int, ThreeLayerInfo>();
    public List<FADOItem> fadoList = new List<FADOItem>();
    public List<RugItem> rugList = new List<RugItem>();
    public List<ThreeLayerG> threeLayerList = new List<ThreeLayerG>();

    public bool isOver;//摆放的物品都重建完了
    public int onSecondTime;//在主人房待的秒数
    public int pauseSecondTime;//在主人房时切到后台的秒数
    DateTime pauseTime;

    private Transform _FADOParent;
    public Transform FADOParent
    {
        get
        {
            if (_FADOParent == null) _FADOParent = transform.Find("FADOParent");
            return _FADOParent;
        }
    }
    private Transform _RugDragShow;
    public Transform RugDragShow
    {
        get
        {
            if (_RugDragShow == null) _RugDragShow = transform.Find("RugDragShow");
            return _RugDragShow;
        }
    }
    private Transform _TLGDragShow;
    public Transform TLGDragShow
    {
        get
        {
            if (_TLGDragShow == null) _TLGDragShow = transform.Find("TLGDragShow");
            return _TLGDragShow;
        }
    }
    private UseCardOkS _UseCardOk;
    public UseCardOkS UseCardOk
    {
        get
        {
            if (_UseCardOk == null) _UseCardOk = transform.Find("UseCardOk").GetComponent<UseCardOkS>();
            return _UseCardOk;
        }
    }
    private GameObject _BuyDeo;
    public GameObject BuyDeo
    {
        get
        {
            if (_BuyDeo == null) _BuyDeo = transform.Find("BuyDeo").gameObject;
            return _BuyDeo;
        }
    }
    private GameObject _ZRFmove;
    public GameObject ZRFmove
    {
        get
        {
            if (_ZRFmove == null) _ZRFmove = transform.Find("ZRFmove").gameObject;
            return _ZRFmove;
        }
    }
    private Unlock2 _Unlock2;
    private Unlock2 Unlock2
    {
        get
        {
            if (_Unlock2 == null) _Unlock2 = transform.Find("Lock2").Find("Unlock2").GetComponent<Unlock2>();
            return _Unlock2;
        }
    }
    private Unlock3 _Unlock3;
    private Unlock3 Unlock3
    {
        get
        {
            if (_Unlock3 == null) _Unlock3 = transform.Find("Lock3").Find("Unlock3").GetComponent<Unlock3>();
            return _Unlock3;
        }
    }

    private void Awake()
    {
        insrance = this;
        // 静态的撤销记录还指着上一次进来时的物品
        tempAuList.Clear();
        returnBackInfos.Clear();
        rugReturnInfos.Clear();
        tlgReturnInfo.Clear();
        // 农场在进来之前已经存好了
        onlyNumId = JsonUtility.FromJson<OnlyNumId>(File.ReadAllText(DontDisScript.path + "/OnlyNumIdDic" + DontDisScript.dicType));
        priceForNum = JsonUtility.FromJson<PriceForNum>(File.ReadAllText(DontDisScript.path + "/PriceForNumDic" + DontDisScript.dicType));
    }

    void Start()
    {
        materHCamera = MaterHCameraMS.instance.mainCamera;

        // 第一次进主人房：背包的四个存档还没有，空文件表示背包里没有东西
        foreach (string dicName in new string[] { "/FMGridDic", "/AMGridDic", "/DMGridDic", "/OMGridDic" })
        {
            if (!File.Exists(DontDisScript.path + dicName + DontDisScript.dicType))
            {
                File.WriteAllText(DontDisScript.path + dicName + DontDisScript.dicType, "");
            }
        }
        MasterHouseUIController.instance.ReadInfo();

        Floor.instacne.FloorId = onlyNumId.floorId;
        Wall.instacne.WallId = onlyNumId.wallId;
        ShowHouseLevel();

        StartCoroutine(IEReadItems());
        StartCoroutine(IEOnSecond());

        if (onlyNumId.chapterNumZ == 0)
        {
            MasterHouseUIController.instance.HouseLeadPanel.SetActive(true);
            MasterHouseUIController.instance.HouseLeadPanel.GetComponent<HouseLeadPanelS>().Lead();
            onlyNumId.chapterNumZ++;
            SaveOnlyNumIdDic(onlyNumId);
        }
    }

    /// <summary>
    /// 已解锁的区域：去掉锁，商店里显示这一级的物品（同Unlock2、Unlock3解锁时）
    /// </summary>
    void ShowHouseLevel()
    {
        // 商店面板一开始是关着的，它的Awake还没运行
        HouseStorePanelS store = MasterHouseUIController.instance.HouseStorePanel.GetComponent<HouseStorePanelS>();
        ShowBuyItems(store.FItems, 0, 12, false);
        ShowBuyItems(store.AItems, 0, 6, false);
        ShowBuyItems(store.DItems, 0, 9, false);
        ShowBuyItems(store.OItems, 0, 9, false);
        if (onlyNumId.mHouseLevel > 1)
        {
            Unlock2.transform.parent.gameObject.SetActive(false);
            ShowBuyItems(store.FItems, 12, 33, true);
            ShowBuyItems(store.AItems, 6, 18, true);
            ShowBuyItems(store.DItems, 9, 42, true);
            ShowBuyItems(store.OItems, 9, 24, true);
            store.fadoRectTras[0].sizeDelta = new Vector2(719, 3230);
            store.fadoRectTras[1].sizeDelta = new Vector2(719, 1780);
            store.fadoRectTras[2].sizeDelta = new Vector2(719, 4100);
            store.fadoRectTras[3].sizeDelta = new Vector2(719, 2360);
        }
        if (onlyNumId.mHouseLevel > 2)
        {
            Unlock3.transform.parent.gameObject.SetActive(false);
            ShowBuyItems(store.FItems, 33, 45, true);
            ShowBuyItems(store.AItems, 18, 23, true);
            ShowBuyItems(store.DItems, 42, 74, true);
            ShowBuyItems(store.OItems, 24, 43, true);
            store.fadoRectTras[0].sizeDelta = new Vector2(719, 4390);
            store.fadoRectTras[1].sizeDelta = new Vector2(719, 2360);
            store.fadoRectTras[2].sizeDelta = new Vector2(719, 7290);
            store.fadoRectTras[3].sizeDelta = new Vector2(719, 4390);
        }
    }
    /// <summary>
    /// 物品的ID是它的名字去掉"HB"
    /// </summary>
    void ShowBuyItems(HouseBuyItem[] items, int from, int to, bool showParent)
    {
        for (int i = from; i < to; i++)
        {
            items[i].idNum = Convert.ToInt32(items[i].name.Replace("HB", ""));
            items[i].NeedCoinNum = MasterHouseUIController.mGriditemDic[items[i].idNum].price;
            if (showParent) items[i].transform.parent.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// 等单元格编号好后，按存档重建地毯、家具和桌面物品
    /// </summary>
    IEnumerator IEReadItems()
    {
        while (!AllUnitsScript.instance.allAUIsOver)
        {
            yield return null;
        }
        // 重建时不写存档
        RugItem.canSaveDoc = false;
        FADOItem.canSaveDoc = false;
        ThreeLayerG.canSaveDoc = false;

        string rugJson = ReadDic("/RugItemDic");
        if (rugJson != "")
        {
            rugItemDic = JsonUtility.FromJson<Serialization<int, FADOItemInfo>>(rugJson).ToDictionary();
            foreach (FADOItemInfo info in rugItemDic.Values)
            {
                CreateRug(info);
            }
        }
        string fadoJson = ReadDic("/FADOItemDic");
        if (fadoJson != "")
        {
            fadoItemDic = JsonUtility.FromJson<Serialization<int, FADOItemInfo>>(fadoJson).ToDictionary();
            foreach (FADOItemInfo info in fadoItemDic.Values)
            {
                CreateFADO(info);
            }
        }
        string tlgJson = ReadDic("/TLGItemDic");
        if (tlgJson != "")
        {
            tlgItemDic = JsonUtility.FromJson<Serialization<int, ThreeLayerInfo>>(tlgJson).ToDictionary();
            foreach (ThreeLayerInfo info in tlgItemDic.Values)
            {
                CreateTLG(info);
            }
        }

        RugItem.canSaveDoc = true;
        FADOItem.canSaveDoc = true;
        ThreeLayerG.canSaveDoc = true;
        isOver = true;
    }
    string ReadDic(string dicName)
    {
        if (!File.Exists(DontDisScript.path + dicName + DontDisScript.dicType)) return "";
        return File.ReadAllText(DontDisScript.path + dicName + DontDisScript.dicType);
    }

    void CreateRug(FADOItemInfo info)
    {
        MGridItemInfo gridItem = MasterHouseUIController.mGriditemDic[info.cardId];
        GameObject go = Instantiate(Resources.Load<GameObject>("Prefabs/MasterHousePre/BodyPre/DPre/" + gridItem.prePath));
        RugItem rug = go.GetComponent<RugItem>();
        rug.rugId = info.fadoId;
        rug.cardId = info.cardId;
        rug.targetAUab = info.aUab;
        rug.isRight = info.isRight;
        go.transform.position = info.pos;
        rug.myPos = info.pos;
        if (!rug.isRight)
        {
            go.transform.Rotate(Vector3.down * 180);
        }
        oneCol.Add(rug.polyCol);
        rugList.Add(rug);
        go.transform.SetParent(FADOParent);
    }

    void CreateFADO(FADOItemInfo info)
    {
        MGridItemInfo gridItem = MasterHouseUIController.mGriditemDic[info.cardId];
        string folder = "OPre/";
        switch (gridItem.mGridType)
        {
            case MGridType.FType: folder = "FPre/"; break;
            case MGridType.AType: folder = "APre/"; break;
            case MGridType.DType: folder = "DPre/"; break;
        }
        GameObject go = Instantiate(Resources.Load<GameObject>("Prefabs/MasterHousePre/BodyPre/" + folder + gridItem.prePath));
        FADOItem item = go.GetComponent<FADOItem>();
        item.fadoId = info.fadoId;
        item.cardId = info.cardId;
        item.TargetAUab = info.aUab;
        item.IsRight = info.isRight;
        item.TargetAU = AllUnitsScript.instance.allAus[info.aUab.a][info.aUab.b];
        go.transform.position = info.pos;
        item.myPos = info.pos;
        if (!item.IsRight)
        {
            go.transform.Rotate(Vector3.down * 180);
            foreach (FADOItemChild child in item.ItemChilds)
            {
                child.transform.localPosition = new Vector3(child.transform.localPosition.x, child.transform.localPosition.y, -Mathf.Abs(child.transform.localPosition.z));
            }
        }
        item.TargetAUs = FootprintAus(info.aUab, gridItem.mGridNum, item.IsRight);
        foreach (AU au in item.TargetAUs)
        {
            au.HaveItem = true;
        }
        twoCol.Add(item.polyCol);
        fadoList.Add(item);
        if (gridItem.canUpPlace)
        {
            ThreeParentCol tCol = go.transform.Find("TCol").GetComponent<ThreeParentCol>();
            threeParentCol.Add(tCol);
            if (!item.IsRight)
            {
                tCol.transform.localPosition = new Vector3(tCol.transform.localPosition.x, tCol.transform.localPosition.y, Mathf.Abs(tCol.transform.localPosition.z));
            }
        }
        go.transform.SetParent(FADOParent);
    }

    void CreateTLG(ThreeLayerInfo info)
    {
        ThreeParentCol tCol = null;
        foreach (FADOItem fado in fadoList)
        {
            if (fado.fadoId == info.ppFadoId) tCol = fado.transform.Find("TCol").GetComponent<ThreeParentCol>();
        }
        MGridItemInfo gridItem = MasterHouseUIController.mGriditemDic[info.cardId];
        GameObject go = Instantiate(Resources.Load<GameObject>("Prefabs/MasterHousePre/BodyPre/TPre/" + gridItem.prePath));
        go.transform.SetParent(tCol.transform);
        go.transform.localPosition = Vector3.zero;
        ThreeLayerG tlg = go.GetComponent<ThreeLayerG>();
        tlg.cardId = info.cardId;
        tlg.tlgId = info.tlgId;
        tlg.PPFadoId = info.ppFadoId;
        tlg.ParentCol = tCol;
        tlg.IsRight = info.isRight;
        if (!tlg.IsRight)
        {
            tlg.transform.Rotate(Vector3.down * 180);
        }
        threeCol.Add(tlg.PolyCol);
        tlg.PolyCol.enabled = false;
        threeLayerList.Add(tlg);
        tCol.ChildTLG = tlg;
    }

    /// <summary>
    /// 家具占的单元格，第一个是主单元格。朝右时行数沿a、列数沿b，朝左时反过来
    /// </summary>
    List<AU> FootprintAus(AUab ab, MGridNum mGridNum, bool isRight)
    {
        int num = 11;
        switch (mGridNum)
        {
            case MGridNum.OneTwo: num = 12; break;
            case MGridNum.OneThree: num = 13; break;
            case MGridNum.OneFour: num = 14; break;
            case MGridNum.TwoTwo: num = 22; break;
            case MGridNum.TwoThree: num = 23; break;
            case MGridNum.FourFour: num = 44; break;
        }
        int aLength = isRight ? num / 10 : num % 10;
        int bLength = isRight ? num % 10 : num / 10;
        List<AU> aus = new List<AU>();
        for (int i = 0; i < aLength; i++)
        {
            for (int k = 0; k < bLength; k++)
            {
                aus.Add(AllUnitsScript.instance.allAus[ab.a + i][ab.b + k]);
            }
        }
        return aus;
    }

    /// <summary>
    /// 每秒记一次在主人房待的时间
    /// </summary>
    IEnumerator IEOnSecond()
    {
        while (true)
        {
            yield return new WaitForSeconds(1);
            onSecondTime++;
        }
    }

    private void OnApplicationPause(bool pause)
    {
        if (pause)
        {
            pauseTime = DateTime.Now;
        }
        else
        {
            pauseSecondTime += (int)(DateTime.Now - pauseTime).TotalSeconds;
        }
    }

    public void SaveOnlyNumIdDic(OnlyNumId onlyNumId)
    {
        File.WriteAllText(DontDisScript.path + "/OnlyNumIdDic" + DontDisScript.dicType, JsonUtility.ToJson(onlyNumId));
    }

    /// <summary>
    /// 记下家具现在的位置和朝向，撤销时用
    /// </summary>
    public void AddAus(FADOItem fadoItem)
    {
        returnBackInfos.Add(new ReturnBackInfo(fadoItem.TargetAUs, fadoItem.IsRight));
    }

    /// <summary>
    /// 手指所在的屏幕位置
    /// </summary>
    public static Vector3 HouseScreenPos()
    {
        if (DontDisScript.platformNum == 1)
        {
            return Input.mousePosition;
        }
        return Input.GetTouch(0).position;
    }

    /// <summary>
    /// 手指在主人房里的位置（z为0），拖动的物品跟着它
    /// </summary>
    public static Vector3 HouseWithFingerTop()
    {
        Vector3 pos = materHCamera.ScreenToWorldPoint(HouseScreenPos());
        pos.z = 0;
        return pos;
    }

    /// <summary>
    /// 手指在界面上的位置，拖出的卡牌跟着它（界面也由主人房相机显示）
    /// </summary>
    public static Vector3 UIWithFingerTop()
    {
        return HouseWithFingerTop();
    }
}
