/*
 * A clearable field object whose typeNum selects its drop table. On enable it turns its collider
 * on, sets its draw order from its height and fades in. A click that passes the global input
 * checks plays a sound and starts a squash animation that arms the scoop tool with this collider
 * and registers itself with ShowCropTargetS. StartClear, called from other code, rolls for a drop,
 * updates shared counters, disables the collider and fades the object out before returning it to
 * PoolManager.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
public class Varia : MonoBehaviour
{
    #region
    private SpriteRenderer _SR;
    public SpriteRenderer SR
    {
        get
        {
            if (_SR == null)
            {
                _SR = GetComponent<SpriteRenderer>();
            }
            return _SR;
        }
    }

    private PolygonCollider2D _PolyCol;
    public PolygonCollider2D PolyCol
    {
        get
        {
            if (_PolyCol == null)
            {
                _PolyCol = GetComponent<PolygonCollider2D>();
            }
            return _PolyCol;
        }
    }
    #endregion
    /// <summary>
    /// Value 2 and value 1 have their own drop tables; any other value uses the third.
    /// </summary>
    public int typeNum;
    void OnEnable()
    {
        StartCoroutine(IEAUp());
    }
    /// <summary>
    /// Current alpha, shared by the fade-in and fade-out coroutines.
    /// </summary>
    float b;
    IEnumerator IEAUp()
    {
        b = 0;
        SR.color = new Color(1, 1, 1, b);
        PolyCol.enabled = true;
        // The draw order is computed one frame later, so a position set right after the object is
        // enabled is used.
        yield return null;
        // y is mapped from the range -17 to 17 onto orders 340 to 0: y = -17 gives 340, y = 0
        // gives 170 and y = 17 gives 0, so lower objects draw in front.
        SR.sortingOrder = 340 - (int)(340 * ((transform.position.y + 17) / 34));
        do
        {
            yield return null;
            b += Time.deltaTime;
            SR.color = new Color(1, 1, 1, b);
        } while (b < 1);
    }
    void OnMouseUp()
    {
        // Clicks are ignored while editing, after a camera move, while a card is dragged, while
        // the operate panel is up, or when the click lands on UI or another object.
        if (OperatePanelS.instance.isOnEdit || CameraMoveAndSize.cameraHasMoved || CardItem.isOnDragCard || OperatePanelS.instance.isOperateUp||GameController.ClickOverIsUIOrObj())
        {
            return;
        }
        AudioController.Play(Resources.Load<AudioClip>("AudioRes/Tool/cropgrass"), Vector3.zero, false, DontDisScript.instance.otherVolume);
        StartCoroutine(IEDD());
    }
    public void StartClear()
    {
        if(typeNum == 2)
        {
            // Unity's integer Random.Range excludes its maximum, so a drop happens with chance 1/3
            // and a reward roll otherwise with chance 1/2, an overall 1/3.
            int a = Random.Range(0, 3);
            if (a == 0)
            {
                PoolManager.CreatObj("Prefabs/DynamicCPre/Deadwood").transform.position = transform.position + Vector3.up * 0.5f;
                StorehousePanel.instance.SaveItem(26, 1);
            }
            else if(Random.Range(0,2) == 0)
            {
                DynamicCController.instance.CleanGetReward(transform);
            }
        }
        else if(typeNum == 1)
        {
            // A drop happens with chance 1/5; otherwise a reward comes with chance 1/5, an overall
            // 4/25.
            int a = Random.Range(0, 5);
            if (a == 0)
            {
                StorehousePanel.instance.SaveItem(25, 1);
                PoolManager.CreatObj("Prefabs/DynamicCPre/Stone").transform.position = transform.position + Vector3.up * 0.5f;
            }
            else if (Random.Range(0, 5) == 0)
            {
                DynamicCController.instance.CleanGetReward(transform);
            }
        }
        else
        {
            // A drop happens with chance 1/7; otherwise a reward comes with chance 1/10, an
            // overall 6/70, about 8.6 percent.
            int a = Random.Range(0, 7);
            if (a == 0)
            {
                StorehousePanel.instance.SaveItem(24, 1);
                PoolManager.CreatObj("Prefabs/DynamicCPre/Grass").transform.position = transform.position + Vector3.up * 0.5f;
            }
            else if(Random.Range(0,10) == 0)
            {
                DynamicCController.instance.CleanGetReward(transform);
            }
        }
        DynamicCController.allNowNum--;
        // The collider is turned off so the fading object can no longer be clicked; IEAUp turns it
        // back on when the object is enabled again.
        PolyCol.enabled = false;
        StartCoroutine(IEADown());
        OrderFormPanel.instance.sixTypeNum.disVariaNum++;
        AudioController.Play(Resources.Load<AudioClip>("AudioRes/Tool/grass"), transform.position, false, DontDisScript.instance.otherVolume);
        PoolManager.CreatObj("Prefabs/ParticlePres/zacao").transform.position = transform.position;
    }
    IEnumerator IEADown()
    {
        // Alpha falls from 1 by elapsed time, so the fade takes about one second before the object
        // is handed back.
        b = 1;
        do
        {
            yield return null;
            b -= Time.deltaTime;
            SR.color = new Color(1, 1, 1, b);
        } while (b > 0);
        PoolManager.Destroy(gameObject);
    }
    IEnumerator IEDD()
    {
        yield return null;
        OperatePanelS.instance.HarvestToolBG.SetActive(true);
        OperatePanelS.instance.Tool.InitTool(ToolType.scoop);
        OperatePanelS.instance.Tool.targetCol = PolyCol;
        DynamicCController.instance.showCropTarget.gameObject.SetActive(true);
        ShowCropTargetS.instance.targetVaria = this;
        // The outline material stays on this renderer after the animation ends.
        SR.material = DynamicCController.instance.outLine;
        // Height moves six times as fast as width and aims at 1.2, 0.9, 1.1, 0.95 and 1 in turn, a
        // shrinking wobble.
        float scaleX = 1, scaleY = 1;

        do
        {
            yield return null;
            scaleX += Time.deltaTime * 0.5f;
            scaleY += Time.deltaTime * 3;
            transform.localScale = new Vector3(scaleX, scaleY, 1);
        } while (scaleY <= 1.2f);


        do
        {
            yield return null;
            scaleX -= Time.deltaTime * 0.5f;
            scaleY -= Time.deltaTime * 3;
            transform.localScale = new Vector3(scaleX, scaleY, 1);
        } while (scaleY >= 0.9f);


        do
        {
            yield return null;
            scaleX += Time.deltaTime * 0.5f;
            scaleY += Time.deltaTime * 3;
            transform.localScale = new Vector3(scaleX, scaleY, 1);
        } while (scaleY <= 1.1f);


        do
        {
            yield return null;
            scaleX -= Time.deltaTime * 0.5f;
            scaleY -= Time.deltaTime * 3;
            transform.localScale = new Vector3(scaleX, scaleY, 1);
        } while (scaleY >= 0.95f);


        do
        {
            yield return null;
            scaleX += Time.deltaTime * 0.5f;
            scaleY += Time.deltaTime * 3;
            transform.localScale = new Vector3(scaleX, scaleY, 1);
        } while (scaleY <= 1);

        // Each loop's last frame overshoots its target, leaving the scale slightly off, so it is
        // set back to one.
        transform.localScale = Vector3.one;
    }
}
