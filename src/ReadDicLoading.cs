/*
 * A single coroutine loads the farm save step by step behind a loading screen. Before each step it
 * waits, either polling a flag, running a nested coroutine or yielding frames. The static
 * farmEntered flag picks which loading screen to show. allDicReadOver is set only at the very end,
 * after music, offline rewards and the achievement button are in place.
 */
using System.Collections;
using System.IO;
using System.Linq;
using UnityEngine;

/// <summary>
/// 进入农场后在加载界面后面分步读取存档、生成农场，全部完成后allDicReadOver为真（加载界面等待它）
/// </summary>
public class ReadDicLoading : MonoBehaviour
{
    public static ReadDicLoading instance;

    /// <summary>
    /// 全部存档读取完成
    /// </summary>
    public bool allDicReadOver;
    /// <summary>
    /// 狂欢节信息读取完成（CarnivalPanelS设置）
    /// </summary>
    public bool isReadOver;

    //背景音乐、仓库音乐、订单音乐
    public AudioSource mainBGMAC;
    public AudioSource cangkuAC;
    public AudioSource dingDanAC;

    /// <summary>
    /// 启动后已经进入过农场：再进入（从主人房回来）时显示猫的加载界面
    /// </summary>
    static bool farmEntered;

    private void Awake()
    {
        instance = this;
    }

    private void Start()
    {
        StartCoroutine(IEReadDic());
    }

    IEnumerator IEReadDic()
    {
        // farmEntered is static, so it survives scene reloads within one run and marks every entry
        // after the first.
        if (farmEntered)
        {
            LoadingS.instance.ShowLoading();
        }
        else
        {
            LoadingPanelS.instance.StartShowLoading();
        }
        farmEntered = true;

        //场景里的图片
        ResManager.instance.LoadTwo();
        // The wait polls once per frame until ResManager sets loadResOver.
        while (!ResManager.instance.loadResOver)
        {
            yield return null;
        }

        //农场里的耕地、果树、畜牧棚、装饰
        yield return StartCoroutine(GameController.instance.IECreateFarm());
        ShowLeadSigns(GameController.instance.onlyNumId);

        //背包里的卡片
        RepertoryPanel.instance.ReadRepertoryDic();
        yield return null;

        //已解锁的土地
        CreateIfMissing("/UnclockLandsDic");
        UnclockLandParent.instance.ReadUnclockLands();
        yield return null;

        //仓库里的物品
        CreateIfMissing("/StoreDic");
        StorehousePanel.instance.ReadStoreDic();

        //狂欢节
        CreateIfMissing("/CarnDic");
        // The flag is reset before ReadCarnDic, so a true value left from an earlier visit cannot
        // end the wait at once. CarnivalPanelS sets it when it finishes.
        isReadOver = false;
        CarnivalPanelS.instance.ReadCarnDic();
        while (!isReadOver)
        {
            yield return null;
        }
        //狂欢节进行中（例如从主人房回来）：继续倒计时
        if (GameController.instance.needSaveTime.carnTime > 0 && !GameController.instance.onlyNumId.carnIsOver)
        {
            OperatePanelS.instance.CarnPanel.SetActive(true);
            //半价商店的九个格子照CreateNineDeco填回，买过的仍是售完
            foreach (NineIdInfo item in GameController.instance.allGoodIDsInfo.nineIDsList)
            {
                MGridItemInfo info = MasterHouseUIController.mGriditemDic[item.ids];
                CGrid cGrid = CarnivalPanelS.instance.cGrids[item.indexId];
                cGrid.myId = info.itemId;
                cGrid.indexId = item.indexId;
                cGrid.canBuy = item.canBuy;
                cGrid.TarImage.sprite = Resources.Load<Sprite>(info.imagePath);
                // Integer division rounds down, so a price of 25 gives a half price of 12.
                cGrid.HalfNeedNum = info.price / 2;
                cGrid.AllNeed.text = info.price.ToString();
                cGrid.BuyOver.SetActive(!item.canBuy);
            }
        }

        //订单和任务
        OrderFormPanel.instance.ReadOrderFormDic();
        yield return null;

        //精灵（AllSpirits下一帧才读取经验和等级，离开面板要用到等级）
        AllSpirits.instance.InitSpiritInfo();
        yield return null;
        yield return null;

        //杂草、石头、枯木、宝箱、鱼
        DynamicCController.instance.StartCreate();

        UIController.instance.coinNum = GameController.instance.onlyNumId.coinNum;
        UIController.instance.leafNum = GameController.instance.onlyNumId.leafNum;

        if (ResManager.instance.bGM1 == null)
        {
            ResManager.instance.bGM1 = Resources.Load<AudioClip>("AudioRes/BG/BGM");
        }
        // The returned source is kept, so OrderFormPanel can later unpause it when its panel
        // closes.
        mainBGMAC = AudioController.Play(ResManager.instance.bGM1, Vector3.zero, true, DontDisScript.instance.bgmVolume, 0, transform);

        //离开了一会儿：精灵们收获的东西
        if (DontDisScript.differTime >= 60 && GameController.instance.onlyNumId.chapterNum > 0)
        {
            //牲畜和蜂房的数量（离开面板按它们给畜产品）
            JingLingHouse.instance.chickNum = GameController.instance.livestockDic.Values.Count(x => x.liveType == LivestockType.chicken);
            JingLingHouse.instance.cowNum = GameController.instance.livestockDic.Values.Count(x => x.liveType == LivestockType.cow);
            JingLingHouse.instance.pigNum = GameController.instance.livestockDic.Values.Count(x => x.liveType == LivestockType.pig);
            JingLingHouse.instance.sheepNum = GameController.instance.livestockDic.Values.Count(x => x.liveType == LivestockType.sheep);
            JingLingHouse.instance.alpacaNum = GameController.instance.livestockDic.Values.Count(x => x.liveType == LivestockType.alpaca);
            JingLingHouse.instance.beeHouseNum = GameController.instance.livestockHouseDic.Values.Count(x => x.livestockHouseType == LivestockHouseType.beeHouse);
            SpiritPanelScript.instance.LoseFPanel.SetActive(true);
            LoseFPanelS.instance.FreshenInfo(DontDisScript.differTime);
        }

        GameController.canClickAchButton = true;
        allDicReadOver = true;
    }

    /// <summary>
    /// 新手引导的标记：已开始的章节（仓库、商店、订单、经灵屋）去掉房子上的标记；
    /// 这三章都做过、还没进过主人房时，主人房上放回标记（同LeadPanelS.LeadShow）
    /// </summary>
    void ShowLeadSigns(OnlyNumId ids)
    {
        RemoveLeadSign(StoreHouse.instance.transform, ids.chapterNumCK);
        RemoveLeadSign(UnclockHouse.instance.transform, ids.chapterNumSYS);
        RemoveLeadSign(DingDanHouse.instance.transform, ids.chapterNumDD);
        RemoveLeadSign(JingLingHouse.instance.transform, ids.chapterNumKHJ);
        // The master-house sign returns only when the storehouse, shop and order chapters are all
        // at 1 and chapterNumZ is still 0.
        if (ids.chapterNumCK == 1 && ids.chapterNumSYS == 1 && ids.chapterNumDD == 1 && ids.chapterNumZ == 0)
        {
            GameObject lS = Instantiate(Resources.Load<GameObject>("Prefabs/ToolPrefabs/LeadSign"));
            // The position is set before SetParent, so the sign stays 1.74 units above the house
            // in world space.
            lS.transform.position = ZhuRenHouse.instance.transform.position + Vector3.up * 1.74f;
            lS.transform.SetParent(ZhuRenHouse.instance.transform);
        }
    }

    void RemoveLeadSign(Transform house, int chapterNum)
    {
        // Any nonzero chapter value removes the house's LeadSign child.
        if (chapterNum != 0)
        {
            Destroy(house.Find("LeadSign").gameObject);
        }
    }

    /// <summary>
    /// 第一次进入游戏时先建立空的存档文件，读取方法才能读取
    /// </summary>
    void CreateIfMissing(string dicName)
    {
        // The empty file is written only when none exists, so existing saves are never
        // overwritten.
        if (!File.Exists(DontDisScript.path + dicName + DontDisScript.dicType))
        {
            File.WriteAllText(DontDisScript.path + dicName + DontDisScript.dicType, "");
        }
    }
}
