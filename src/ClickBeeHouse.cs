/*
 * Counts honey time for a bee house in honeyTime, which is read from GameController.needSaveTime
 * and written back to it. A coroutine adds to the count every growSpeed seconds while it is below
 * 7200. A tap that passes the guards either collects the honey or, one frame later, opens the time
 * panel for this house and blocks add-time cards. Collecting stores item 20, bumps the achievement
 * and task counters, raises the house's upgradeValue, and then resets the timer and saves it.
 */
using System.Collections;
using UnityEngine;

/// <summary>
/// 蜂箱：honeyTime每个生长周期加一，到7200时蜂蜜满了，点击收取蜂蜜（仓库物品20）；
/// 没满时点击显示剩余时间，可以使用加速卡（DynamicCController）。
/// honeyTime存在NeedSaveTime.getHoneyTime里。
/// </summary>
public class ClickBeeHouse : MonoBehaviour
{
    public int honeyTime;

    private void Start()
    {
        honeyTime = GameController.instance.needSaveTime.getHoneyTime;
        StartCoroutine(IEEverySecond());
    }

    IEnumerator IEEverySecond()
    {
        while (true)
        {
            yield return new WaitForSeconds(GameController.instance.growSpeed);
            if (honeyTime < 7200)
            {
                // Both additions happen in one tick, so the count can pass 7200: at 7199 with 100
                // paused seconds it becomes 7300.
                honeyTime++;
                //离线后回到游戏，加上离开的时间
                honeyTime += GameController.pauseSecondTime;
            }
            // Kept in memory; the next save of NeedSaveTime writes it.
            GameController.instance.needSaveTime.getHoneyTime = honeyTime;
        }
    }

    private void OnMouseUp()
    {
        if (OperatePanelS.instance.isOnEdit || CameraMoveAndSize.cameraHasMoved || CardItem.isOnDragCard || OperatePanelS.instance.isOperateUp || GameController.ClickOverIsUIOrObj())
        {
            return;
        }
        // Any value of 7200 or more counts as full.
        if (honeyTime >= 7200)
        {
            GetHoney();
        }
        else
        {
            StartCoroutine(IEDelayS());
        }
    }

    /// <summary>
    /// 收取蜂蜜，与ToolS收取动物制品相同：仓库、成就、任务计数、蜂箱升级经验
    /// </summary>
    void GetHoney()
    {
        //如果仓库已满则不收取
        if (StorehousePanel.instance.CheckStoreIsNotEnough())
        {
            // The storage check comes first, so honeyTime keeps its value and the honey waits for
            // the next tap.
            return;
        }
        PoolManager.CreatObj("Prefabs/LivestockGoodPre/honey").transform.position = transform.position;
        StorehousePanel.instance.SaveItem(20, 1);
        GameController.instance.achievementInfo.getFengMiNum++;
        GameController.instance.SaveAchievementInfoDic();
        OrderFormPanel.instance.sixTypeNum.getLivestockNum++;
        // Needs a LivestockHouseItem on this object or one of its parents.
        GetComponentInParent<LivestockHouseItem>().upgradeValue++;

        honeyTime = 0;
        GameController.instance.needSaveTime.getHoneyTime = 0;
        // Unlike the per-tick update, collecting writes NeedSaveTime to disk at once.
        GameController.instance.SaveNeedSaveTimeDic(GameController.instance.needSaveTime);
        AudioController.Play(Resources.Load<AudioClip>("AudioRes/Tool/harvestlive"), transform.position, false, DontDisScript.instance.otherVolume);
    }

    IEnumerator IEDelayS()
    {
        yield return null;
        OperatePanelS.instance.TimeInfoBG.gameObject.SetActive(true);
        OperatePanelS.instance.TimeInfoBG.targetBeeHouse = this;
        OperatePanelS.instance.TimeInfoBG.ShowTime(3);

        // Marks this bee house as the last object chosen for adding time.
        DynamicCController.instance.lastAddTimeObj = gameObject;
        //选中了别的添加时间卡片也不能继续点击使用
        CardItem.canAddTime = false;
    }
}
