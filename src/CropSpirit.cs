/*
 * Crop spirit singleton whose click handling is a state machine over the inherited NowPlayAnimNum.
 * LeadPlay puts it into state 5 or 6 with a pooled XiaoMai prefab attached. A later click in that
 * state stores the good, grants experience and may advance a carnival counter.
 */
using UnityEngine;

public class CropSpirit : ParentSpirit
{
    public static CropSpirit instance;
    private void Awake()
    {
        instance = this;
    }

    /// <summary>
    /// OnMouseUp fires when the mouse is released over this object's collider. Clicks are ignored
    /// after a camera drag, in edit mode, while dragging a card, with an operate panel up, or when
    /// ClickOverIsUIOrObj returns true. Odd states (1, 3, 5) move to 7 and even states (2, 4, 6)
    /// move to 8; states 7 and above only show a hint.
    /// </summary>
    private void OnMouseUp()
    {
        //拖拽相机后不能操作精灵
        //编辑模式时不能操作精灵
        //拖拽卡牌时不能操作精灵
        //有操作面板时不能操作精灵
        if (CameraMoveAndSize.cameraHasMoved || OperatePanelS.instance.isOnEdit
            || CardItem.isOnDragCard || OperatePanelS.instance.isOperateUp ||GameController.ClickOverIsUIOrObj())
        {
            return;
        }

        if (NowPlayAnimNum < 3)
        {
            if (NowPlayAnimNum == 1)
            {
                NowPlayAnimNum = 7;
            }
            else
            {
                NowPlayAnimNum = 8;

            }
        }
        else if (NowPlayAnimNum < 5)
        {
            // States 3 and 4 also set isGoClick and call StopMoveC before switching.
            isGoClick = true;
            StopMoveC();
            if (NowPlayAnimNum == 3)
            {
                NowPlayAnimNum = 7;
            }
            else
            {
                NowPlayAnimNum = 8;
            }
        }
        else if (NowPlayAnimNum < 7)
        {
            //如果屏幕上有其他正在点击的就不允许操作精灵
            if (StorehousePanel.instance.CheckStoreIsNotEnough()) return;

            // If the store check above returned true, the click does nothing and the state stays
            // at 5 or 6, so the good can still be collected later.
            targetGetGood.GoodMove();
            //创建物体
            StorehousePanel.instance.SaveItem(targetGetGood.goodId, 1);

            if (NowPlayAnimNum == 5)
            {
                NowPlayAnimNum = 7;

            }
            else
            {
                NowPlayAnimNum = 8;
            }
            // getExp was set by LeadPlay, which sets it to 1.
            MyExp += getExp;

            //异常木苏出现粉红爱心
            CreateLovePar();

            //商店活动添加数量 麦子木苏在活动未结束且没有被刷新时 添加完成数量
            if (GameController.instance.priceForNum.isMakeCarn && CarnivalPanelS.instance.jingLingIndex > -1 && !GameController.instance.onlyNumId.carnIsOver && GameController.instance.needSaveTime.carnTime < 1)
            {
                // Counted only while isMakeCarn is set, a spirit index is chosen, carnIsOver is
                // false and carnTime is below 1; the progress is saved and that row refreshed
                // straight away.
                CarnivalPanelS.instance.carnivalDic[CarnivalPanelS.instance.jingLingIndex].nowNum++;
                CarnivalPanelS.instance.SaveCarnDic();
                CarnivalPanelS.instance.NoReferFreshInfo(CarnivalPanelS.instance.jingLingIndex);
            }

            AudioController.Play(Resources.Load<AudioClip>("AudioRes/Tool/getspiritgood"), Vector3.zero, false, DontDisScript.instance.otherVolume);
        }
        else
        {
            HintsParent.instance.ShowHintText("别一直点我，我会生气的");
        }

    }

    public void LeadPlay()
    {
        // Returns early while a good is already waiting in state 5 or 6, so repeated calls in
        // those states do not attach a second prefab.
        if (NowPlayAnimNum == 5 || NowPlayAnimNum == 6) return;
        StopMoveC();
        // Integer Random.Range(5, 7) yields 5 or 6.
        NowPlayAnimNum = Random.Range(5, 7);

        //创建得到物品对象
        GameObject resource = PoolManager.CreatObj("Prefabs/SpiritGetGo/FruitPrefabs/XiaoMai");
        resource.transform.parent = transform;
        resource.transform.localPosition = Vector3.up * 0.5f;
        targetGetGood = resource.GetComponent<SpiritGetGood>();
        targetGetGood.goodId = 1;
        getExp = 1;
    }
}
