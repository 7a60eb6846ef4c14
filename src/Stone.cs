/*
 * Ground stone that acts like a grass tile when clicked: it places the scoop beside itself and
 * makes its collider the scoop's target. Unlike grass, it clears itself in OnMouseEnter whenever
 * the scoop is in cleaning mode, so dragging the active scoop across stones removes each one it
 * touches. When the storehouse has room, clearing may store an item, spawn a stone prefab and
 * grant a reward. In every case it then counts the stone down, wiggles the scoop and fades the
 * stone out over about two seconds before deactivating it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Stone : MonoBehaviour
{
    private SpriteRenderer _sR;
    public SpriteRenderer sR
    {
        get
        {
            if (_sR)
            {
                return _sR;
            }
            _sR = GetComponent<SpriteRenderer>();
            return _sR;
        }
    }

    private PolygonCollider2D _PolyCol;
    public PolygonCollider2D PolyCol
    {
        get
        {
            if (_PolyCol)
            {
                return _PolyCol;
            }
            _PolyCol = GetComponent<PolygonCollider2D>();
            return _PolyCol;
        }
    }

    private void OnEnable()
    {
        StartCoroutine(IEAUp());
    }

    private float b;
    private IEnumerator IEAUp()
    {
        b = 0;
        sR.color = new Color(1, 1, 1, b);
        PolyCol.enabled = true;
        yield return null;
        // Sorting order maps y from -17..17 onto 340..0, so higher stones draw behind lower ones;
        // y = 8.5 gives 340 - 255 = 85.
        sR.sortingOrder = 340 - (int)(340 * ((transform.position.y + 17) / 34));
        while (true)
        {
            yield return null;
            b += Time.deltaTime;
            sR.color = new Color(1, 1, 1, b);
            if (b >= 1)
            {
                break;
            }
        }
    }

    //鼠标弹起后将对应的草皮设置为Scoop的目标
    private void OnMouseUp()
    {
        if (OperatePanelS.instance.isOnEdit == true || CardItem.isOnDragCard == true || OperatePanelS.instance.isOperateUp || GameController.ClickOverIsUIOrObj())
        {
            return;
        }
        if (CameraMoveAndSize.cameraHasMoved == false)
        {
            StartCoroutine(IEDelayNull());
        }
    }

    private IEnumerator IEDelayNull()
    {
        // The one-frame delay keeps the scoop's LateUpdate from catching this same release and
        // hiding the scoop immediately.
        yield return null;
        DynamicCController.instance.ChildScoop.gameObject.SetActive(true);
        DynamicCController.instance.ChildScoop.gameObject.transform.position =
            transform.position + new Vector3(0.2f, 0.2f, -1f);
        Scoop.instance.TargetObjCol = PolyCol;
    }

    private bool haveGood;//是否仓库空间足够
    /// <summary>
    /// The storage check is recorded on exit and checked again on each enter before any reward
    /// is granted.
    /// </summary>
    private void OnMouseExit()
    {
        if (StorehousePanel.instance.CheckStoreIsNotEnough())
        {
            haveGood = false;
            return;
        }
        haveGood = true;
    }

    //当光标经过对应草皮时
    private void OnMouseEnter()
    {
        //如果Scoop被创建并且设定了目标
        if (Scoop.isOnClean)
        {
            // The storage check is redone here, so any change since the last exit is taken into
            // account.
            haveGood = !StorehousePanel.instance.CheckStoreIsNotEnough();
            //仓库空间足够
            if (haveGood)
            {
                // Random.Range with ints excludes the upper bound, so this is a 1 in 5 chance and
                // the next roll is 1 in 3; the two rolls are independent.
                if (Random.Range(0, 5) == 0)
                {
                    StorehousePanel.instance.SaveItem(25, 1);
                    PoolManager.CreatObj("Prefabs/DynamicCPre/Stone").transform.position = transform.position + Vector3.up * 0.5f;
                }
                if (Random.Range(0, 3) == 0)
                {
                    DynamicCController.instance.CleanGetReward(transform);
                }
            }
            //对剩余的草皮数目-1
            DynamicCController.allNowNum--;

            RotateMySelf();
            //禁用碰撞器
            PolyCol.enabled = false;
            StartCoroutine(IEADown());
            //添加订单铲除计数
            OrderFormPanel.instance.sixTypeNum.disVariaNum++;
            //播放声音
            AudioController.Play(Resources.Load<AudioClip>("AudioRes/Tool/grass"), transform.position,
                false, DontDisScript.instance.otherVolume);
            //生成粉色的碎片特效
            PoolManager.CreatObj("Prefabs/ToolPrefabs/ZCPre").transform.position = transform.position;

            //铲除计数器
            if ((CarnivalPanelS.instance.zaWuIndex > -1) && (!GameController.instance.onlyNumId.carnIsOver) && GameController.instance.needSaveTime.carnTime < 1)
            {
                CarnivalPanelS.instance.carnivalDic[CarnivalPanelS.instance.zaWuIndex].nowNum += 1;
            }
        }
    }

    private IEnumerator IEADown()
    {
        b = 1;
        while (true)
        {
            yield return null;
            // Fading at half speed makes the fade-out take about two seconds, from alpha 1 down to
            // 0.
            b -= Time.deltaTime * 0.5f;
            sR.color = new Color(1, 1, 1, b);
            if (b <= 0)
            {
                break;
            }
        }
        gameObject.SetActive(false);
    }

    public void RotateMySelf()
    {
        Scoop.instance.transform.right = Vector3.right;
        StartCoroutine(IERotaScale());
    }
    private IEnumerator IERotaScale()
    {
        int a = -1;
        float mytime = 0;
        // loopNum starts at 1 and the loop breaks when it reaches 3. So the scoop turns 5 degrees
        // per frame one way for just over 0.1 seconds, then the other way for the same time,
        // before its rotation is reset.
        for (int loopNum = 1; true;)
        {
            yield return null;
            mytime += Time.deltaTime;
            Scoop.instance.transform.Rotate(Vector3.forward * a, 5);
            if (mytime > 0.1f)
            {
                a = -a;
                mytime = 0;
                loopNum++;
                if (loopNum == 3)
                {
                    break;
                }
            }
        }
        Scoop.instance.transform.right = Vector3.right;
    }
}
