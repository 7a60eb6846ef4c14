/*
 * Handles a mouse release on this livestock spirit. Clicks are ignored while the camera has moved,
 * edit or operate mode is active, a card is dragged, or GameController.ClickOverIsUIOrObj reports
 * true. The inherited NowPlayAnimNum then decides. Values under 5 just queue animation 7 or 8.
 * Values 5 and 6 collect the carried good, refresh the store button and grant experience. Values
 * of 7 or more show a hint.
 */
using UnityEngine;

public class LivestockSpirit : ParentSpirit
{
    //当前类对象
    public static LivestockSpirit instance;
    /// <summary>
    /// Every Awake replaces the static reference, so it points at the most recently awakened
    /// livestock spirit.
    /// </summary>
    private void Awake()
    {
        //创建当前类对象
        instance = this;
    }

    /// <summary>
    /// 当摄像机停止移动时并没有点击UI时
    /// </summary>
    private void OnMouseUp()
    {
        if (CameraMoveAndSize.cameraHasMoved ||
            OperatePanelS.instance.isOnEdit ||
            CardItem.isOnDragCard ||
            OperatePanelS.instance.isOperateUp ||
            GameController.ClickOverIsUIOrObj())
            return;
        //判断处于等待阶段
        if (NowPlayAnimNum < 3)
        {
            if (NowPlayAnimNum == 1)
            {
                //设置下次执行点击播放下落动画执行最短的点击文字动画
                NowPlayAnimNum = 7;
            }
            else
            {
                //设置下次执行点击播放下落动画执行最长的点击文字动画
                NowPlayAnimNum = 8;
            }
        }
        //处于只有在站立状态下才可以点击
        else if (NowPlayAnimNum < 5)
        {
            isGoClick = true;
            //点击时先播放停止寻找追踪目标过程中的动画
            StopMoveC();
            // 3 maps to 7 and 4 maps to 8, after the click flag is set and movement stopped.
            if (NowPlayAnimNum == 3)
            {
                //设置下次执行点击执行最短的点击文字动画
                NowPlayAnimNum = 7;
            }
            else
            {
                //设置下次执行点击执行最长的点击文字动画
                NowPlayAnimNum = 8;
            }
        }
        //处于被点击状态
        else if (NowPlayAnimNum < 7)
        {
            //如果仓库已满则不执行点击
            if (StorehousePanel.instance.CheckStoreIsNotEnough())
            {
                // Leaving here skips the store-button toggle and keeps NowPlayAnimNum at 5 or 6
                // for a later retry.
                return;
            }

            //重新激活仓库按钮
            CameraMoveAndSize.storeButtonObj.SetActive(false);
            // Turning the store button off and back on re-runs its enable callbacks and leaves it
            // active.
            CameraMoveAndSize.storeButtonObj.gameObject.SetActive(true);

            //播放移动到UI动画
            targetGetGood.GoodMove();

            //添加仓库数据
            StorehousePanel.instance.SaveItem(targetGetGood.goodId, 1);

            if (NowPlayAnimNum == 5)
            {
                //设置下次执行点击被点击的动画
                NowPlayAnimNum = 7;
            }
            else
            {
                //设置下次执行点击被点击的动画
                NowPlayAnimNum = 8;
            }

            //添加经验值
            MyExp += getExp;

            //创建爱心粒子提示
            CreateLovePar();

            //活动数量记录计算,判断成功获得执行数加加
            if (GameController.instance.priceForNum.isMakeCarn &&
                CarnivalPanelS.instance.jingLingIndex > -1 &&
                !GameController.instance.onlyNumId.carnIsOver &&
                GameController.instance.needSaveTime.carnTime < 1)
            {
                // The guard keeps the index at zero or more, and it must also be a key in
                // carnivalDic; the increment is saved before the panel entry is refreshed.
                CarnivalPanelS.instance.carnivalDic[CarnivalPanelS.instance.jingLingIndex].nowNum++;
                CarnivalPanelS.instance.SaveCarnDic();
                CarnivalPanelS.instance.NoReferFreshInfo(CarnivalPanelS.instance.jingLingIndex);
            }

            //播放获得物品时声音
            AudioController.Play((AudioClip)Resources.Load("AudioRes/Tool/getspiritgood"),
                            Vector3.zero,
                            false,
                            DontDisScript.instance.otherVolume);
        }
        //否则提示正在播放动作频率太快
        else
        {
            //通过HintsParent类来启动提示
            HintsParent.instance.ShowHintText("别一直点我，我会生气的");
        }
    }
}
