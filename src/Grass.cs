/*
 * Fades a grass tile in when it is enabled. A click that is not blocked by editing, card dragging,
 * an open operate panel, UI or another object, or a camera move places the shared scoop beside the
 * tile and gives the scoop this tile's collider as its target. StartClear is the removal path: it
 * counts the tile down, wiggles the scoop, fades the tile out and deactivates it, and updates the
 * order and event counters. Both fade coroutines use the alpha field b, and the wiggle moves
 * Scoop.instance's transform rather than this object's.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Grass : MonoBehaviour
{
    private SpriteRenderer _sR;
    public SpriteRenderer sR
    {
        get
        {
            if (_sR) {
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
            if (_PolyCol) {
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
        // Sorting order runs from 340 at y = -17 down to 0 at y = 17, so tiles higher on screen
        // draw behind lower ones; y = 0 gives 340 - 170 = 170. It is set one frame after enabling,
        // so a position assigned right after activation is the one used.
        sR.sortingOrder = 340 - (int)(340 * ((transform.position.y + 17) / 34));
        while (true)
        {
            yield return null;
            // Alpha rises by the frame time, so the fade-in takes about one second and stops once
            // alpha reaches 1.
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
        // Activating the scoop one frame later keeps its LateUpdate check from seeing this same
        // button release and hiding it at once. The offset puts the scoop slightly up and right of
        // the tile and nearer the camera on z.
        yield return null;
        DynamicCController.instance.ChildScoop.gameObject.SetActive(true);
        DynamicCController.instance.ChildScoop.gameObject.transform.position =
            transform.position + new Vector3(0.2f, 0.2f, -1f);
        Scoop.instance.TargetObjCol = PolyCol;
    }

    private bool haveGood;//是否仓库空间足够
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
    }

    public void StartClear(int num)
    {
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

    private IEnumerator IEADown()
    {
        b = 1;
        while (true)
        {
            yield return null;
            b -= Time.deltaTime;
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
