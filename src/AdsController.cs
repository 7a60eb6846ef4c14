/*
 * Shows Unity rewarded video ads and sends the outcome to the panel that asked for the ad. A
 * caller sets the static adsNum to 1, 2 or 3, then calls UnityRewardVideo. The result callback
 * HandleShowResult reads adsNum to choose which panel grants the reward and which TianTiController
 * event is logged. Background music in ReadDicLoading is paused before an ad is shown and resumed
 * after any result.
 */
using UnityEngine;
using UnityEngine.Advertisements;//广告系统

//广告控制类  unity广告
public class AdsController : MonoBehaviour
{
    //初始化
    public static AdsController instance;//单例
    /// <summary>
    /// Nothing here resets adsNum, so it keeps the last value set. On Finished, any value other
    /// than 1, 2 or 3 grants no reward and logs no event.
    /// </summary>
    public static int adsNum = 0;//广告系统 领取玩家奖励对应 1->宝箱    2->农具广告翻倍    3->博览会看广告领取奖励

    void Awake()
    {
        instance = this;//赋值单例
    }

    void Start()
    {
        //Unity广告初始化
        if (!Advertisement.isInitialized)
        {
            // The second argument is test mode, which is off here.
            Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID", false);
        }
    }

    //调用广告系统方法
    public void UnityRewardVideo()
    {
        // When offline, only a hint is shown: no ad is requested and the music is not paused.
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            HintsParent.instance.ShowHintText("无网络可用,请连接网络!");
            return;
        }

        if (Advertisement.IsReady("rewardedVideo"))
        {
            //暂停背景音
            ReadDicLoading.instance.mainBGMAC.Pause();

            //检测广告观看情况
            var options = new ShowOptions { resultCallback = HandleShowResult };

            //调用广告
            Advertisement.Show("rewardedVideo", options);
            // Returning here skips the failure hint below; the music paused above resumes only
            // when HandleShowResult runs.
            return;
        }

        HintsParent.instance.ShowHintText("视屏广告获取失败，请稍后再试!");
    }

    //处理广告观看结果
    public void HandleShowResult(ShowResult result)
    {

        switch (result)
        {
            case ShowResult.Finished:
                //弹出获得广告对应奖励
                switch (adsNum)//1->宝箱    2->农具广告福利    3->博览会看广告领取奖励
                {
                    // A box reward also increments the achievement counter getBoxNum.
                    case 1:GetRewardPanelS.instance.BoxAdsReward();TianTiController.instance.BoxAdOk();GameController.instance.achievementInfo.getBoxNum++;break;
                    case 2:LoseFPanelS.instance.DoubleGetAdsReward();TianTiController.instance.LxsyAdOk();break;
                    case 3:CarnivalPanelS.instance.CarnAdsReward();TianTiController.instance.KhjLookAdOK();break;
                }
                break;
            // Skipped shows the same hint as Failed but also logs a per-ad jump event, while
            // Failed logs nothing.
            case ShowResult.Skipped:
                HintsParent.instance.ShowHintText("视频观看失败，未能获得奖励");//中途未成功领取 未能获得奖励 
                switch (adsNum)//1->宝箱    2->农具广告翻倍    3->博览会看广告领取奖励
                {
                    case 1: TianTiController.instance.BoxAdJump(); break;
                    case 2: TianTiController.instance.LxsyAdJump(); break;
                    case 3: TianTiController.instance.KhjLookAdJump(); break;
                }
                break;
            case ShowResult.Failed:
                HintsParent.instance.ShowHintText("视频观看失败，未能获得奖励");
                break;
        }

        //恢复背景音
        ReadDicLoading.instance.mainBGMAC.UnPause();
    }

}
