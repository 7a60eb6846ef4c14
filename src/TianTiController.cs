/*
 * Sends player-action analytics through Tianti's AppLogger, with one public method per tracked
 * action. Awake publishes the static instance and Start initializes AppLogger, so calls made
 * before Start reach onEvent before init has run. Each method passes a fixed "group/action" path
 * and the same "@last" second argument, and it neither reads nor changes any state.
 * AdsController.HandleShowResult calls the Ok and Jump methods of the Box, Lxsy and KhjLookAd
 * events according to adsNum.
 */
using UnityEngine;
using Tianti;

/*
埋点统计 调用类
*/
public class TianTiController : MonoBehaviour
{
    //初始化
    public static TianTiController instance;
    void Awake()
    {
        //赋值单例
        instance = this;
    }

    void Start()
    {
        //初始化埋点
        AppLogger.init("YOUR_APP_KEY", "appChannel");
    }

    //**************************1.广告点击
    public void LxsyAdClick()
    {
        // The lxsy events pair with adsNum 2 in AdsController: LxsyAdOk is logged after a finished
        // video and LxsyAdJump after a skipped one.
        AppLogger.onEvent("lxsy/click", "@last");
    }

    //**************************2.广告观看成功
    public void LxsyAdOk()
    {
        AppLogger.onEvent("lxsy/ok", "@last");
    }

    //**************************3.广告观看结束前跳出
    public void LxsyAdJump()
    {
        AppLogger.onEvent("lxsy/jump", "@last");
    }

    //**************************4.宝箱广告点击
    public void BoxAdClick()
    {
        // The box events pair with adsNum 1 in AdsController, where BoxAdOk and BoxAdJump are
        // logged on Finished and Skipped.
        AppLogger.onEvent("box/click", "@last");
    }

    //**************************5.宝箱广告观看成功
    public void BoxAdOk()
    {
        AppLogger.onEvent("box/ok", "@last");
    }

    //**************************6.宝箱跳出
    public void BoxAdJump()
    {
        AppLogger.onEvent("box/jump", "@last");
    }

    //**************************7.快活节引导类事件埋点
    //7.1 快活节领导弹出跳转事件
    public void KhjLeaderEnter()
    {
        // The khj events form one group, separated from other groups only by the "khj/" prefix of
        // the event path.
        AppLogger.onEvent("khj/leaderenter", "@last");
    }

    //7.2 点击进入快活节
    public void KhjEnter()
    {
        AppLogger.onEvent("khj/enter", "@last");
    }

    //7.3 点击领取好评
    public void KhjReferGood()
    {
        AppLogger.onEvent("khj/refergood", "@last");
    }

    //7.4 点击全部开始
    public void KhjAllStart()
    {
        AppLogger.onEvent("khj/allstart", "@last");
    }

    //7.5 点击蓝色开始
    public void KhjBlueStart()
    {
        AppLogger.onEvent("khj/bluestart", "@last");
    }

    //7.6 点击黄色开始
    public void KhjYellowStart()
    {
        AppLogger.onEvent("khj/yellowstart", "@last");
    }

    //7.7 点击红色开始
    public void KhjRedStart()
    {
        AppLogger.onEvent("khj/redstart", "@last");
    }

    //7.8 点击看广告得暴击卡
    public void KhjLookAd()
    {
        // KhjLookAd logs the click, while KhjLookAdOK and KhjLookAdJump log the outcome, which
        // AdsController reports for adsNum 3.
        AppLogger.onEvent("khj/lookad", "@last");
    }

    //广告看完得到奖励
    public void KhjLookAdOK()
    {
        AppLogger.onEvent("khj/lookadok", "@last");
    }

    //广告从中途跳出
    public void KhjLookAdJump()
    {
        AppLogger.onEvent("khj/lookadjump", "@last");
    }

    //**************************8.仓库引导事件埋点
    //8.1 点击进入
    public void CkEnter()
    {
        // The ck events share the "ck/" prefix.
        AppLogger.onEvent("ck/enter", "@last");
    }

    //8.2 升级商品
    public void CkUpLevel()
    {
        AppLogger.onEvent("ck/uplevel", "@last");
    }

    //8.3 一键出售
    public void CkSellGood()
    {
        AppLogger.onEvent("ck/sellgood", "@last");
    }

    //**************************9.豆芽店引导事件埋点
    //9.1 点击进入
    public void DdEnter()
    {
        // The dd events share the "dd/" prefix.
        AppLogger.onEvent("dd/enter", "@last");
    }

    //9.2 升6选1
    public void DdUpSix()
    {
        AppLogger.onEvent("dd/upsix", "@last");
    }

    //9.3 降3选1
    public void DdDownThree()
    {
        AppLogger.onEvent("dd/downthree", "@last");
    }

    //9.4 刷新3选1
    public void DdFreshen()
    {
        AppLogger.onEvent("dd/freshen", "@last");
    }

    //**************************10。泡框店引导事件埋点
    //10.1 点击进入
    public void LlsdEnter()
    {
        // The llsd events share the "llsd/" prefix.
        AppLogger.onEvent("llsd/enter", "@last");
    }

    //10.2 选购商品
    public void LlsdBuyGood()
    {
        AppLogger.onEvent("llsd/buygood", "@last");
    }

    //10.3 刷新6选3
    public void LlsdFreshen()
    {
        AppLogger.onEvent("llsd/freshen", "@last");
    }

    //**************************11.水豆引导事件埋点
    //11.1 点击进入
    public void SdEnter()
    {
        AppLogger.onEvent("sd/enter", "@last");
    }

    //11.2 购买地块
    public void SdBuyCropLand()
    {
        AppLogger.onEvent("sd/buycropland", "@last");
    }

    //11.3 解锁农具
    public void SdUnclockApple()
    {
        // sd/unclockapple is its own event, separate from the five crop-specific unlock events
        // that follow.
        AppLogger.onEvent("sd/unclockapple", "@last");
    }

    //11.3.1 解锁豆芽农具
    public void SdUnclockBaoXinCai()
    {
        AppLogger.onEvent("sd/unclockbaoxincai", "@last");
    }

    //11.3.2 解锁泡菜农具
    public void SdUnclockYouCaiHua()
    {
        AppLogger.onEvent("sd/unclockyoucaihua", "@last");
    }

    //11.3.3 解锁韭菜农具
    public void SdUnclockJiLan()
    {
        AppLogger.onEvent("sd/unclockjilan", "@last");
    }

    //11.3.4 解锁牛蓝农具
    public void SdUnclockNiuLan()
    {
        AppLogger.onEvent("sd/unclockniulan", "@last");
    }

    //11.3.5 解锁羊蓝农具
    public void SdUnclockYangLan()
    {
        AppLogger.onEvent("sd/unclockyanglan", "@last");
    }

    //11.4 购买基础点种物
    public void SdBuyXiaoMai()
    {
        // sd/buyxiaomai is separate from the five crop-specific purchase events below it.
        AppLogger.onEvent("sd/buyxiaomai", "@last");
    }

    //11.4.1 购买豆芽点种物
    public void SdBuyBaoXinCai()
    {
        AppLogger.onEvent("sd/buybaoxincai", "@last");
    }

    //11.4.2 购买泡菜点种物
    public void SdBuyYouCaiHua()
    {
        AppLogger.onEvent("sd/buyyoucaihua", "@last");
    }

    //11.4.3 购买韭菜点种物
    public void SdBuyJi()
    {
        AppLogger.onEvent("sd/buyji", "@last");
    }

    //11.4.4 购买牛蓝点种物
    public void SdBuyNiu()
    {
        AppLogger.onEvent("sd/buyniu", "@last");
    }

    //11.4.5 购买羊蓝点种物
    public void SdBuyYang()
    {
        AppLogger.onEvent("sd/buyyang", "@last");
    }

    //11.5 购买饲料
    public void SdBuySiLiao()
    {
        AppLogger.onEvent("sd/buysiliao", "@last");
    }

    //12.种人坊
    //12.1 进入种人坊
    public void ZrfEnter()
    {
        // The zrf prefix groups all three events of this section.
        AppLogger.onEvent("zrf/enter", "@last");
    }
    //12.2 进入种人坊售卖
    public void ZrfSdEnter()
    {
        AppLogger.onEvent("zrf/sdenter", "@last");
    }
    //12.3 种人坊售卖出售物品
    public void ZrfSdBuy()
    {
        AppLogger.onEvent("zrf/sdbuy", "@last");
    }

    //13.成就面板
    //13.1 进入成就
    public void AchiEnter()
    {
        // The path uses the "cj/" prefix, not the method-name prefix "Achi", so reports group
        // these events under cj.
        AppLogger.onEvent("cj/achienter", "@last");
    }

    //13.2 领取成就奖励
    public void AchiGetReward()
    {
        AppLogger.onEvent("cj/achigetreward", "@last");
    }

    //14.设置面板
    //14.1 进入设置
    public void SettingEnter()
    {
        AppLogger.onEvent("setting/enter", "@last");
    }

    //15.解禁礼包
    //15.1 礼包出现
    public void ClickPack()
    {
        // This is the only event path here without a group prefix or slash.
        AppLogger.onEvent("clickpack", "@last");
    }


}
