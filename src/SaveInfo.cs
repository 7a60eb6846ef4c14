/*
 * Defines serializable save records: crops, trees, livestock houses and animals, a large block of
 * counters, flags and positions, timers, achievement tallies, owned and shop item IDs, placed map
 * decorations, carn tasks, and prices with settings. Each class is public fields plus one
 * constructor that copies every argument into its matching field with no checks, so the caller
 * decides all values and must pass them in parameter order. Positions are Vector3 structs and so
 * are copied by value, while Lists are kept by reference.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Marks the class for serialization, so its public fields are the saved data; a serializer that
/// matches by field name would leave a renamed field unfilled from older saves.
/// </summary>
[System.Serializable]
public class CropItemInfo//需要保存的作物数据
{
    public int cropId;//该作物的ID
    public CropType cropType;//作物种类
    public Vector3 pos;//位置
    public int time;//成熟时间
    public int harvest;//丰收状态

    /// <summary>
    /// time and harvest are both int and sit side by side in the parameter list, so swapping them
    /// at a call site compiles and silently stores each in the other field.
    /// </summary>
    public CropItemInfo(int _cropId,CropType _cropType,Vector3 _pos,int _time,int _harvest)
    {
        cropId = _cropId;
        cropType = _cropType;
        pos = _pos;
        time = _time;
        harvest = _harvest;
    }


}

/// <summary>
/// Like the crop record it keeps a type enum and a Vector3 position rather than a reference to a
/// scene object, plus three more int values.
/// </summary>
[System.Serializable]
public class TreeItemInfo
{
    public int treeId;//该树种的iD
    public TreeType treeType;//树的种类
    public Vector3 pos;//位置
    public int time;//成熟时间
    public int harvest;//丰收状态
    /// <summary>
    /// jieGuoTime, jieGuoNum and fruitOnTreeNum are stored exactly as passed; nothing in this class
    /// links fruitOnTreeNum to jieGuoNum or bounds either one.
    /// </summary>
    public int jieGuoTime;
    public int jieGuoNum;
    public int fruitOnTreeNum;

    /// <summary>
    /// After the position come five int parameters in a row, so mixing up time, harvest and the
    /// three trailing values still compiles and lands them in the wrong fields.
    /// </summary>
    public TreeItemInfo(int _treeId,TreeType _treeType, Vector3 _pos, int _time,int _harvest,int _jieGuoTime,int _jieGuoNum,int _fruitOnTreeNum)
    {
        treeId = _treeId;
        treeType = _treeType;
        pos = _pos;
        time = _time;
        harvest = _harvest;
        jieGuoTime = _jieGuoTime;
        this.jieGuoNum = _jieGuoNum;
        this.fruitOnTreeNum = _fruitOnTreeNum;
    }
}

/// <summary>
/// The constructor stores houseLevel and upgradeValue as given, so any upper limit on level or any
/// reset of upgradeValue on level-up has to be done by the caller.
/// </summary>
[System.Serializable]
public class LivestockHouseInfo
{
    public int houseId;//该畜牧的种类ID
    public LivestockHouseType livestockHouseType;//羊，还是牛，鸡，猪
    public Vector3 pos;//该畜牧位置
    public int houseLevel;//畜牧房等级

    public int upgradeValue;//畜牧房升级值

    public LivestockHouseInfo(int _houseId, LivestockHouseType _livestockHouseType, Vector3 _pos, int _houseLevel,int _upgradeValue)
    {
        houseId = _houseId;
        livestockHouseType = _livestockHouseType;
        pos = _pos;
        houseLevel = _houseLevel;
        this.upgradeValue = _upgradeValue;
    }
}

/// <summary>
/// An animal refers to its house only through the int parentHouseId, so the house record is not
/// nested inside this one.
/// </summary>
[System.Serializable]
public class LivestockInfo
{
    public LivestockType liveType;//鸡，牛，猪，是哪个畜种
    public int livestockId;//该鸡，该猪的ID
    public int parentHouseId;//是哪个畜牧房的
    public int loveNum;//亲近度
    public int growTime;//成长时间
    public int produceTime;//产出时间
    public int haveChildTime;//转换时间
    public bool isHungry;//是否饿了

    /// <summary>
    /// _parentHuoseId fills parentHouseId; the four ints that follow loveNum are taken as given,
    /// and isHungry, the only bool, is passed last.
    /// </summary>
    public LivestockInfo(LivestockType _liveType, int _livestockId, int _parentHuoseId, int _loveNum, int _growTime, int _produceTime, int _haveChildTime, bool _isHungry)
    {
        liveType = _liveType;
        livestockId = _livestockId;
        parentHouseId = _parentHuoseId;
        loveNum = _loveNum;
        growTime = _growTime;
        produceTime = _produceTime;
        haveChildTime = _haveChildTime;
        this.isHungry = _isHungry;
    }
}

/// <summary>
/// 只保存次数的存储类
/// </summary>
[System.Serializable]
public class OnlyNumId
{
    /// <summary>
    /// 最后拥有的树的ID号
    /// </summary>
    public int lastTreeId;//只存放数值，最后一个树种的ID号
    /// <summary>
    /// 最后拥有的牲畜的ID号
    /// </summary>
    public int lastLivestockId;//只存放数值，最后一个牲畜的ID号
    /// <summary>
    /// 最后拥有的装饰物的ID号
    /// </summary>
    public int lastDecorationId;//只存放数值，最后一个装饰物的ID号

    /// <summary>
    /// 拥有的金币
    /// </summary>
    public int coinNum;
    /// <summary>
    /// 拥有的灵气
    /// </summary>
    public int leafNum;

    /// <summary>
    /// 已购买的作物格子数量
    /// </summary>
    public int buyCropLandNum;

    /// <summary>
    /// 已购买的鸡棚数量
    /// </summary>
    public int buyChickenHouseNum;
    /// <summary>
    /// 已购买的牛棚的数量
    /// </summary>
    public int buyCowHouseNum;
    /// <summary>
    /// 已购买的猪的数量
    /// </summary>
    public int buyPigHouseNum;
    /// <summary>
    /// 已购买的羊的数量
    /// </summary>
    public int buySheepHouseNum;
    /// <summary>
    /// 已购买的蜜蜂的数量
    /// </summary>
    public int buyBeeHouseNum;
    /// <summary>
    /// 已购买的羊驼的数量
    /// </summary>
    public int buyAlpacaHouseNum;

    /// <summary>
    /// 已购买鸡棚数量是否达到总鸡棚数量的最大值
    /// </summary>
    public int buyChickenHouseMaxNum;
    /// <summary>
    /// 已购买牛棚是否达到总牛棚的数量的最大值
    /// </summary>
    public int buyCowHouseMaxNum;
    /// <summary>
    /// 已购买猪的数量是否达到总猪的数量的最大值
    /// </summary>
    public int buyPigHouseMaxNum;
    /// <summary>
    /// 已购买羊的数量是否达到总羊的数量的最大值
    /// </summary>
    public int buySheepHouseMaxNum;
    /// <summary>
    /// 已购买蜜蜂数量是否达到总蜜蜂的数量的最大值
    /// </summary>
    public int buyBeeHouseMaxNum;
    /// <summary>
    /// 已购买羊驼数量是否达到总羊驼的数量的最大值
    /// </summary>
    public int buyAlpacaHouseMaxNum;

    /// <summary>
    /// 商店解锁格子加起来的数量
    /// </summary>
    public int storeLimitNum;

    /// <summary>
    /// 商店已经解锁了的种子格子颜色变暗了
    /// </summary>
    public int shopSGridActiveNum;

    /// <summary>
    /// 已经解锁的土地数量
    /// </summary>
    public int unclockLandNum;

    /// <summary>
    /// 剩余能获得的种子卡片的数量
    /// </summary>
    public int canGetCardsNum;

    /// <summary>
    /// 已经购买畜牧物的数量
    /// </summary>
    public int buyChickenNum;
    /// <summary>
    /// Purchase counts beside buyChickenNum, one per species; there is no bee counter here even
    /// though buyBeeHouseNum exists, so these five cover chicken, cow, pig, sheep and alpaca only.
    /// </summary>
    public int buyCowNum;
    public int buyPigNum;
    public int buySheepNum;
    public int buyAlpacaNum;

    /// <summary>
    /// 最后一个fado道具的ID
    /// </summary>
    public int lastFADOIdNum;


    /// <summary>
    /// 地板砖ID
    /// </summary>
    public int floorId;

    /// <summary>
    /// 墙壁ID
    /// </summary>
    public int wallId;

    /// <summary>
    /// 故事总章节号
    /// </summary>
    public int chapterNum;
    /// <summary>
    /// Eight further chapter counters, each its own field; the constructor takes them right after
    /// chapterNum in this same order.
    /// </summary>
    public int chapterNumF;
    public int chapterNumL;
    public int chapterNumZ;
    public int chapterNumCK;
    public int chapterNumSYS;
    public int chapterNumDD;
    public int chapterNumKHJ;
    public int chapterNumLLSR;

    /// <summary>
    /// 赵日福故事位置
    /// </summary>
    public Vector3 zrfPos;

    /// <summary>
    /// 陡东位置
    /// </summary>
    public Vector3 ddPos;

    /// <summary>
    /// 刺客位置
    /// </summary>
    public Vector3 ckPos;

    /// <summary>
    /// 德玛西亚城位置
    /// </summary>
    public Vector3 sdPos;

    /// <summary>
    /// 桑妈树位置
    /// </summary>
    public Vector3 sysPos;

    /// <summary>
    /// 聚灵阵位置
    /// </summary>
    public Vector3 jlfPos;

    //营地房子等级
    public int mHouseLevel;

    //黑市是否已经结束
    public bool carnIsOver;
    /// <summary>
    /// isCreateCarn and dayNum sit between carnIsOver and carnLevel and are passed in that order, a
    /// bool then an int.
    /// </summary>
    public bool isCreateCarn;
    public int dayNum;
    public int carnLevel;//营地等级

    /// <summary>
    /// Takes 50 arguments, one per field, in declaration order; a new field needs a new parameter
    /// at the matching place and every caller updated, and with this many ints in a row a shifted
    /// argument compiles and fills the neighbouring field.
    /// </summary>
    public OnlyNumId(int _ltId, int _lLId, int _lDid, int _coinNum, int _leafNum, int _buyCropLandNum, int _buyChickenHouseNum, int _buyCowHouseNum, int _buyPigHouseNum, int _buySheepHouseNum, int _buyBeeHouseNum,
        int _buyAlpacaHouseNum, int _buyChickenHouseMaxNum, int _buyCowHouseMaxNum, int _buyPigHouseMaxNum, int _buySheepHouseMaxNum, int _buyBeeHouseMaxNum, int _buyAlpacaHouseMaxNum, int _storeLimitNum, int _shopSGridActiveNum,
        int _unclockLandNum, int  _canGetCardsNum, int _buyChickenNum,int _buyCowNum, int _buyPigNum, int _buySheepNum, int _buyAlpacaNum, int _lastFADOIdNum,int _floorId,int _wallId,
        int _chapterNum, int _chapterNumF, int _chapterNumL, int _chapterNumZ, int _chapterNumCK, int _chapterNumSYS, int _chapterNumDD, int _chapterNumKHJ, int _chapterNumLLSR, Vector3 _zrfPos,
        Vector3 _ddPos, Vector3 _ckPos, Vector3 _sdPos, Vector3 _sysPos, Vector3 _jlfPos, int _mHouseLevel, bool _carnIsOver, bool _isCreateCarn, int _dayNum, int _carnLevel)
    {
        lastTreeId = _ltId;
        lastLivestockId = _lLId;
        lastDecorationId = _lDid;
        // leafNum is assigned before coinNum although the parameters run the other way; each still
        // reads its own parameter, so the order of these lines does not matter.
        leafNum = _leafNum;
        coinNum = _coinNum;
        buyCropLandNum = _buyCropLandNum;
        buyChickenHouseNum = _buyChickenHouseNum;
        buyCowHouseNum = _buyCowHouseNum;
        buyPigHouseNum = _buyPigHouseNum;
        buySheepHouseNum = _buySheepHouseNum;
        buyBeeHouseNum = _buyBeeHouseNum;
        buyAlpacaHouseNum = _buyAlpacaHouseNum;
        buyChickenHouseMaxNum = _buyChickenHouseMaxNum;
        buyCowHouseMaxNum = _buyCowHouseMaxNum;
        buyPigHouseMaxNum = _buyPigHouseMaxNum;
        buySheepHouseMaxNum = _buySheepHouseMaxNum;
        buyBeeHouseMaxNum = _buyBeeHouseMaxNum;
        buyAlpacaHouseMaxNum = _buyAlpacaHouseMaxNum;
        this.storeLimitNum = _storeLimitNum;
        this.shopSGridActiveNum = _shopSGridActiveNum;
        this.unclockLandNum = _unclockLandNum;
        this.canGetCardsNum =   _canGetCardsNum;
        this.buyChickenNum = _buyChickenNum;
        this.buyCowNum = _buyCowNum;
        this.buyPigNum = _buyPigNum;
        this.buySheepNum = _buySheepNum;
        this.buyAlpacaNum = _buyAlpacaNum;
        this.lastFADOIdNum = _lastFADOIdNum;
        this.floorId = _floorId;
        this.wallId = _wallId;
        this.chapterNum = _chapterNum;
        this.chapterNumF = _chapterNumF;
        this.chapterNumL = _chapterNumL;
        this.chapterNumZ = _chapterNumZ;
        this.chapterNumCK = _chapterNumCK;
        this.chapterNumSYS = _chapterNumSYS;
        this.chapterNumDD = _chapterNumDD;
        this.chapterNumKHJ = _chapterNumKHJ;
        this.chapterNumLLSR = _chapterNumLLSR;
        // The six positions are Vector3 structs, so their values are copied here and later changes
        // to the caller's vectors do not reach the saved record.
        this.zrfPos = _zrfPos;
        this.ddPos = _ddPos;
        this.ckPos = _ckPos;
        this.sdPos = _sdPos;
        this.sysPos = _sysPos;
        this.jlfPos = _jlfPos;
        this.mHouseLevel = _mHouseLevel;
        this.carnIsOver = _carnIsOver;
        this.isCreateCarn = _isCreateCarn;
        this.dayNum = _dayNum;
        this.carnLevel = _carnLevel;
    }
    
}

/// <summary>
/// The constructor stores these ints without converting units, so whatever unit the caller uses is
/// what is kept.
/// </summary>
[System.Serializable]
public class NeedSaveTime//需要保存的关乎时间计算的数值
{
    /// <summary>
    /// 蜜蜂上次取蜂蜜时间
    /// </summary>
    public int getHoneyTime;
    public int beforeReshDay;

    /// <summary>
    /// 隔多久后重置广告时间
    /// </summary>
    public int carnTime;
    /// <summary>
    /// 隔多久刷新一次道具商店
    /// </summary>
    public int llsrFreshTime;

    /// <summary>
    /// 刷新道具商店数量
    /// </summary>
    public int llsrFreshNum;
    /// <summary>
    /// Five int parameters in field order: getHoneyTime, beforeReshDay, carnTime, then the two llsr
    /// values; any two can be swapped without a compile error.
    /// </summary>
    public NeedSaveTime(int _getHoneyTime, int _beforeReshDay, int _carnTime,int _llsrFreshTime,int _llsrFreshNum)
    {
        getHoneyTime = _getHoneyTime;
        beforeReshDay = _beforeReshDay;
        carnTime = _carnTime;
        llsrFreshTime = _llsrFreshTime;
        llsrFreshNum = _llsrFreshNum;
    }
}

/// <summary>
/// Each tally is its own int; totals such as getAllCropNum, getAllFruitsNum and getAllCardNum are
/// stored as passed and never worked out from the per-item counts, so code raising one count must
/// raise its total too if they are to agree.
/// </summary>
[System.Serializable]
public class AchievementInfo
{
    /// <summary>
    /// 小麦获得次数
    /// </summary>
    public int getXiaoMaiNum;
    /// <summary>
    /// 包心菜获得次数
    /// </summary>
    public int getBaoXinCaiNum;
    /// <summary>
    /// 油菜花获得次数
    /// </summary>
    public int getYouCaiHuaNum;
    /// <summary>
    /// 番茄获得次数
    /// </summary>
    public int getFanQieNum;
    /// <summary>
    /// 棉花获得次数
    /// </summary>
    public int getMianHuaNum;
    /// <summary>
    /// 青椒获得次数
    /// </summary>
    public int getQingJiaoNum;
    /// <summary>
    /// 葡萄获得次数
    /// </summary>
    public int getPuTaoNum;
    /// <summary>
    /// 迅意草获得次数
    /// </summary>
    public int getXunYiCaoNum;
    /// <summary>
    /// 兰莓获得次数
    /// </summary>
    public int getLanMeiNum;
    /// <summary>
    /// 南瓜获得次数
    /// </summary>
    public int getNanGuaNum;
    /// <summary>
    /// 向日葵获得次数
    /// </summary>
    public int getXiangRiKuiNum;
    /// <summary>
    /// 所有作物获得次数
    /// </summary>
    public int getAllCropNum;
    /// <summary>
    /// 苹果获得次数
    /// </summary>
    public int getAppleNum;
    /// <summary>
    /// 椰子获得次数
    /// </summary>
    public int getCocoNum;
    /// <summary>
    /// 沙那果获得次数
    /// </summary>
    public int getPitayaNum;
    /// <summary>
    /// 芒果获得次数
    /// </summary>
    public int getMangoNum;
    /// <summary>
    /// 人参果获得次数
    /// </summary>
    public int getGinsengNum;
    /// <summary>
    /// 木材获得次数
    /// </summary>
    public int getWoodNum;
    /// <summary>
    /// 所有果实获得总数
    /// </summary>
    public int getAllFruitsNum;
    /// <summary>
    /// 所有饲料获得总数
    /// </summary>
    public int getAllSiLiaoNum;
    /// <summary>
    /// 鸡蛋获得次数
    /// </summary>
    public int getJiDanNum;
    /// <summary>
    /// 牛奶获得次数
    /// </summary>
    public int getNiuNaiNum;
    /// <summary>
    /// 蜂蜜获得次数
    /// </summary>
    public int getFengMiNum;
    /// <summary>
    /// 培根获得次数
    /// </summary>
    public int getPeiGenNum;
    /// <summary>
    /// 羊毛获得次数
    /// </summary>
    public int getYangMaoNum;
    /// <summary>
    /// 羊驼猫获得次数
    /// </summary>
    public int getYangTuoMaoNum;
    /// <summary>
    /// 所有卡片获得总数
    /// </summary>
    public int getAllCardNum;
    /// <summary>
    /// 作物卡片获得总数
    /// </summary>
    public int getCropCardNum;
    /// <summary>
    /// 总加速时间
    /// </summary>
    public int getZongJiaSuTimeNum;
    /// <summary>
    /// 完成订单总数
    /// </summary>
    public int getDingDanOverNum;
    /// <summary>
    /// 开的箱子总数
    /// </summary>
    public int getBoxNum;
    /// <summary>
    /// 装饰品总数
    /// </summary>
    public int getZhuangShiPinNum;
    /// <summary>
    /// 变异总数
    /// </summary>
    public int getVariaNum;
    /// <summary>
    /// 售卖总数
    /// </summary>
    public int getSellGoodNum;
    /// <summary>
    /// 家畜房等级总数
    /// </summary>
    public int getJiaChuHouseLevelNum;
    /// <summary>
    /// 家畜卡片总数
    /// </summary>
    public int getAllJiaChuCardNum;
    /// <summary>
    /// 金币获得数
    /// </summary>
    public int getCoinNum;
    /// <summary>
    /// 解锁作物数
    /// </summary>
    public int getUnclockCropNumNum;
    /// <summary>
    /// 任务总数
    /// </summary>
    public int getRenWuNum;
    /// <summary>
    /// 解锁土地数
    /// </summary>
    public int getUnclockLand;
    /// <summary>
    /// 精灵神树等级
    /// </summary>
    public int GetJingLingLevelNum;
    /// <summary>
    /// 仙侠道具获得数
    /// </summary>
    public int GetXianXiaGoodNum;


    /// <summary>
    /// Takes 42 ints in declaration order, one per field; since every one is int, a misplaced
    /// argument compiles and shifts tallies between fields.
    /// </summary>
    public AchievementInfo(int _getXiaoMaiNum, int _getBaoXinCaiNum, int _getYouCaiHuaNum, int _getFanQieNum, int _getMianHuaNum, int _getQingJiaoNum, int _getPuTaoNum,
        int _getXunYiCaoNum, int _getLanMeiNum, int _getNanGuaNum, int _getXiangRiKuiNum, int _getAllCropNum, int _getAppleNum, int _getCocoNum, int _getPitayaNum, int _getMangoNum,
        int _getGinsengNum, int _getWoodNum, int _getAllFruitsNum, int _getAllSiLiaoNum, int _getJiDanNum, int _getNiuNaiNum, int _getFengMiNum, int _getPeiGenNum, int _getYangMaoNum,
        int _getYangTuoMaoNum, int _getAllCardNum, int _getCropCardNum, int _getZongJiaSuTimeNum, int _getDingDanOverNum, int _getBoxNum, int _getZhuangShiPinNum, int _getVariaNum,
        int _getSellGoodNum, int _getJiaChuHouseLevelNum, int _getAllJiaChuCardNum, int _getCoinNum, int _getUnclockCropNumNum, int _getRenWuNum, int _getUnclockLand,int _GetJingLingLevelNum,int _GetXianXiaGoodNum)
    {
        this.getXiaoMaiNum = _getXiaoMaiNum;
        this.getBaoXinCaiNum = _getBaoXinCaiNum;
        this.getYouCaiHuaNum = _getYouCaiHuaNum;
        this.getFanQieNum = _getFanQieNum;
        this.getMianHuaNum = _getMianHuaNum;
        this.getQingJiaoNum = _getQingJiaoNum;
        this.getPuTaoNum = _getPuTaoNum;
        this.getXunYiCaoNum = _getXunYiCaoNum;
        this.getLanMeiNum = _getLanMeiNum;
        this.getNanGuaNum = _getNanGuaNum;
        this.getXiangRiKuiNum = _getXiangRiKuiNum;
        this.getAllCropNum = _getAllCropNum;
        this.getAppleNum = _getAppleNum;
        this.getCocoNum = _getCocoNum;
        this.getPitayaNum = _getPitayaNum;
        this.getMangoNum = _getMangoNum;
        this.getGinsengNum = _getGinsengNum;
        this.getWoodNum =  _getWoodNum;
        this.getAllFruitsNum = _getAllFruitsNum;
        this.getAllSiLiaoNum = _getAllSiLiaoNum;
        this.getJiDanNum = _getJiDanNum;
        this.getNiuNaiNum = _getNiuNaiNum;
        this.getFengMiNum = _getFengMiNum;
        this.getPeiGenNum = _getPeiGenNum;
        this.getYangMaoNum = _getYangMaoNum;
        this.getYangTuoMaoNum = _getYangTuoMaoNum;
        this.getAllCardNum = _getAllCardNum;
        this.getCropCardNum = _getCropCardNum;
        this.getZongJiaSuTimeNum = _getZongJiaSuTimeNum;
        this.getDingDanOverNum = _getDingDanOverNum;
        this.getBoxNum = _getBoxNum;
        this.getZhuangShiPinNum = _getZhuangShiPinNum;
        this.getVariaNum = _getVariaNum;
        this.getSellGoodNum = _getSellGoodNum;
        this.getJiaChuHouseLevelNum = _getJiaChuHouseLevelNum;
        this.getAllJiaChuCardNum = _getAllJiaChuCardNum;
        this.getCoinNum = _getCoinNum;
        this.getUnclockCropNumNum = _getUnclockCropNumNum;
        this.getRenWuNum = _getRenWuNum;
        this.getUnclockLand = _getUnclockLand;
        this.GetJingLingLevelNum = _GetJingLingLevelNum;
        this.GetXianXiaGoodNum = _GetXianXiaGoodNum;
    }
}

[System.Serializable]
public class AllGoodIDsInfo//看他是不是空的，空的就全部鉴定为买的啦
{
    /// <summary>
    /// 有的道具id合集
    /// </summary>
    public List<int> allGoodIDsList;

    /// <summary>
    /// 九宫格道具合集
    /// </summary>
    public List<NineIdInfo> nineIDsList;

    /// <summary>
    /// 黑市里买过的道具
    /// </summary>
     public List<int> carnBuyList = new List<int>();

    /// <summary>
    /// Keeps the three list references, not copies, so later changes the caller makes to those
    /// lists show here; the carnBuyList initializer runs first and is then replaced, so a null
    /// argument leaves carnBuyList null.
    /// </summary>
    public AllGoodIDsInfo(List<int> _allGoodIDsList, List<NineIdInfo> _nineIDsList, List<int> _carnBuyList)
    {
        this.allGoodIDsList = _allGoodIDsList;
        this.nineIDsList = _nineIDsList;
        this.carnBuyList = _carnBuyList;
    }
}

/// <summary>
/// One shop slot entry pairing an item id with a slot index and a buy flag; nineIDsList above holds
/// a list of these.
/// </summary>
[System.Serializable]
public class NineIdInfo
{
    /// <summary>
    /// 道具ID
    /// </summary>
    public int ids;
    /// <summary>
    /// 装在道具店里那个格子
    /// </summary>
    public int indexId;
    /// <summary>
    /// 能不能买
    /// </summary>
    public bool canBuy;

    /// <summary>
    /// ids and indexId are both int and come first, so swapping them stores the slot index as the
    /// item id without any error.
    /// </summary>
    public NineIdInfo(int _ids, int _indexId, bool _canBuy)
    {
        this.ids = _ids;
        this.indexId = _indexId;
        this.canBuy = _canBuy;
    }
}
//fado道具的存储信息
[System.Serializable]
public class MapDressInfo
{
    //FADO道具的编号ID
    public int goId;
    //符卡的编号
    public int cardId;
    //位置
    public Vector3 pos;
    //朝向
    public bool isRight;
    //种类
    public MapDressType type;
    //可否收起
    public bool rCS;
    //装饰物切图
    public int spriteNum;
    //水上装饰物切图
    public int waterSpNum;
    //水上装饰物种类
    public int typeNum;
    /// <summary>
    /// Nine parameters in field order; isRight and rCS are both bool and the three trailing ints
    /// are side by side, so the order needs checking at each call.
    /// </summary>
    public MapDressInfo(int _goId, int _cardId, Vector3 _pos, bool _isRight, MapDressType _type, bool _rCS, int _spriteNum, int _waterSpNum, int _typeNum)
    {
        this.goId = _goId;
        this.cardId = _cardId;
        this.pos = _pos;
        this.isRight = _isRight;
        this.type = _type;
        this.rCS = _rCS;
        this.spriteNum = _spriteNum;
        this.waterSpNum = _waterSpNum;
        this.typeNum = _typeNum;
    }
}

/// <summary>
/// Holds one task's state; nowNum is stored as given and is not checked against any other field
/// here.
/// </summary>
[System.Serializable]
public class CarnItemInfo
{
    public int taskNum;
    public int needId;
    public bool isHard;
    public int nowNum;
    /// <summary>
    /// Score1 to Score3 pair with needNum1 to needNum3 by suffix, giving three reward tiers, each
    /// an item id with a count.
    /// </summary>
    public int Score1;
    public int Score2;
    public int Score3;
    public int needNum1;
    public int needNum2;
    public int needNum3;

    /// <summary>
    /// 黑市任务信息类
    /// </summary>
    /// <param name="_taskNum">目前任务的ID</param>
    /// <param name="_needId">需要的物品ID</param>
    /// <param name="_isHard">是否是困难任务</param>
    /// <param name="_nowNum">现在已经交了的物品数量</param>
    /// <param name="_Score1">基础回报物品的ID</param>
    /// <param name="_Score2">进阶回报物品的ID</param>
    /// <param name="_Score3">高级回报物品的ID</param>
    /// <param name="_needNum1">基础回报物品的数量</param>
    /// <param name="_needNum2">进阶回报物品的数量</param>
    /// <param name="_needNum3">高级回报物品的数量</param>
    public CarnItemInfo(int _taskNum, int _needId, bool _isHard, int _nowNum, int _Score1, int _Score2, int _Score3,int _needNum1,int _needNum2,int _needNum3)
    {
        this.taskNum = _taskNum;
        this.needId = _needId;
        this.isHard = _isHard;
        this.nowNum = _nowNum;
        this.Score1 = _Score1;
        this.Score2 = _Score2;
        this.Score3 = _Score3;
        this.needNum1 = _needNum1;
        this.needNum2 = _needNum2;
        this.needNum3 = _needNum3;
    }

}

/// <summary>
/// Mixes placement prices, sound and vibration settings, carn flags and in-app purchase records in
/// one record; the constructor fills all 29 fields.
/// </summary>
[System.Serializable]
public class PriceForNum
{
    /// <summary>
    /// 灰莓卡片安放花费
    /// </summary>
    public int hm;
    /// <summary>
    /// 通常土地安放花费
    /// </summary>
    public int tcdz;
    /// <summary>
    /// 便携土地安放花费
    /// </summary>
    public int bzdz;
    /// <summary>
    /// 酶脂机器安放花费
    /// </summary>
    public int mz;
    /// <summary>
    /// 秘术卡片安放花费
    /// </summary>
    public int mswl;
    /// <summary>
    /// 变异卡片安放花费
    /// </summary>
    public int bswl;
    /// <summary>
    /// 云朵鹰安放花费
    /// </summary>
    public int ycy;
    /// <summary>
    /// 家畜房用安放的花费
    /// </summary>
    public int htzys;
    /// <summary>
    /// 加速陶土杯花费
    /// </summary>
    public int ttz;

    /// <summary>
    /// 如果是true，就刷新黑市点击，false点击不刷新
    /// </summary>
    public bool isMakeCarn;

    /// <summary>
    /// 如果是true，那就是开音效，false是关音效
    /// </summary>
    public bool soundIsOn;

    /// <summary>
    /// 是否打开震动提示
    /// </summary>
    public bool shockIsOn;

    /// <summary>
    /// 记下换了价格的时间
    /// </summary>
    public int changePriceClock;

    /// <summary>
    /// 之前获得了脚印的灵气
    /// </summary>
    public int beforeGetLeaf;

    /// <summary>
    /// 第一个是否打开，1字头
    /// </summary>
    public int carnFadoId1;
    /// <summary>
    /// 第二个是否打开，2字头
    /// </summary>
    public int carnFadoId2;
    /// <summary>
    /// 第三个是否打开，3字头
    /// </summary>
    public int carnFadoId3;

    //内购的保存字段
    //第一个是否打开
    public bool isBuy0;
    //是否破除广告
    public bool isRemoveAd;
    //是否是恢复购买
    public bool isRestorePur;
    //第一行东西的购买次记次数
    public int buyApple;
    /// <summary>
    /// First-row purchase counts continue from buyApple; buyCoCo is filled from the parameter
    /// spelled _buyCoco.
    /// </summary>
    public int buyCoCo;
    public int buyDragon;
    public int buyMango;
    public int buyPanax;
    //第二行的装饰物
    public bool isBuy1;
    /// <summary>
    /// isBuy1 to isBuy4 are declared after the counts but are passed right after isBuy0.
    /// </summary>
    public bool isBuy2;
    public bool isBuy3;
    public bool isBuy4;
    /// <summary>
    /// Parameter order differs from field order: the five isBuy flags come before isRemoveAd and
    /// isRestorePur, and the five buy counts come last, so call sites must follow this list, not
    /// the declarations.
    /// </summary>
    public PriceForNum(int _hm, int _tcdz, int _bzdz, int _mz, int _mswl, int _bswl, int _ycy, int _htzys, int _ttz,bool _isMakeCarn,bool _soundIsOn, bool _shockIsOn,int _changePriceClock,int _beforeGetLeaf, int _carnFadoId1, int _carnFadoId2, int _carnFadoId3,
        bool _isBuy0, bool _isBuy1, bool _isBuy2, bool _isBuy3, bool _isBuy4, bool _isRemoveAd, bool _isRestorePur, int _buyApple,int _buyCoco,int _buyDragon,int _buyMango,int _buyPanax)
    {
        this.hm = _hm;
        this.tcdz = _tcdz;
        this.bzdz = _bzdz;
        this.mz = _mz;
        this.mswl = _mswl;
        this.bswl = _bswl;
        this.ycy = _ycy;
        this.htzys = _htzys;
        this.ttz = _ttz;
        this.isMakeCarn = _isMakeCarn;
        this.soundIsOn = _soundIsOn;
        this.shockIsOn = _shockIsOn;
        this.changePriceClock = _changePriceClock;
        this.beforeGetLeaf = _beforeGetLeaf;
        this.carnFadoId1 = _carnFadoId1;
        this.carnFadoId2 = _carnFadoId2;
        this.carnFadoId3 = _carnFadoId3;
        // Every parameter goes into exactly one field, so reordering these assignments changes
        // nothing.
        this.isBuy0 = _isBuy0;
        this.isBuy1 = _isBuy1;
        this.isBuy2 = _isBuy2;
        this.isBuy3 = _isBuy3;
        this.isBuy4 = _isBuy4;
        this.isRemoveAd = _isRemoveAd;
        this.isRestorePur = _isRestorePur;
        this.buyApple = _buyApple;
        this.buyCoCo = _buyCoco;
        this.buyDragon = _buyDragon;
        this.buyMango = _buyMango;
        this.buyPanax = _buyPanax;
    }
}
