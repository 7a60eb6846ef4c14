/*
 * Handles a clearable dead-wood obstacle. It fades in on enable, and a click shows the shared
 * scoop next to it, aimed at this collider. While the scoop is cleaning, the pointer entering the
 * wood clears it: it may drop items into the store, updates order and carnival counters, plays a
 * sound and an effect, shakes the scoop, and fades out before deactivating. haveGood records
 * whether the store has room and gates the drops.
 */
using System.Collections; using System.Collections.Generic; using UnityEngine;
public class DeadWood : MonoBehaviour
{
    SpriteRenderer _sR;
    public SpriteRenderer sR{  get{
            if (_sR == null) {
                _sR = GetComponent<SpriteRenderer>();
            }return _sR;
        }     }
    PolygonCollider2D _PolyCol;
    public PolygonCollider2D PolyCol { get { if (_PolyCol == null) { _PolyCol = GetComponent<PolygonCollider2D>(); } return _PolyCol; } }
    float b;
    void OnEnable()
    {
        StartCoroutine(IEAUp());
    }
    IEnumerator IEAUp()
    {
        // Starts fully transparent with the collider on, so a reused object can be clicked again.
        b = 0; sR.color = new Color(1, 1, 1, b);
        PolyCol.enabled = true;
        yield return null;
        // Sorting order is set after a one-frame wait, using the same y-to-order map; for example,
        // y = 17 gives 0.
        sR.sortingOrder = 340 - (int)(340 * ((transform.position.y + 17) / 34));
        // Alpha rises by deltaTime each frame, so the fade-in takes about one second.
        do {   //改变透明度
            yield return null;
            b += Time.deltaTime;
            sR.color = new Color(1, 1, 1, b);
        } while (b < 1);
    }
    bool haveGood;
    private void OnMouseUp()
    {  //显示铲子
        if (OperatePanelS.instance.isOnEdit||CardItem.isOnDragCard||OperatePanelS.instance.isOperateUp||
            GameController.ClickOverIsUIOrObj())
        {
            return;
        }
        // Clicks that end a camera pan are ignored.
        if (!CameraMoveAndSize.cameraHasMoved)
        {
            StartCoroutine(IEDelayNull());
        }    
    }
    IEnumerator IEDelayNull()
    {
        yield return null;
        DynamicCController.instance.ChildScoop.gameObject.SetActive(true);
        // Puts the scoop slightly up and right, at z -1 in front of this object, and gives it this
        // collider as its target.
        DynamicCController.instance.ChildScoop.gameObject.transform.position = transform.position+new Vector3(0.2f,0.2f,-1);
        Scoop.instance.TargetObjCol = PolyCol;
    }
    private void OnMouseExit()
    {
        // Works out, as the pointer leaves, whether the store has room; each cleaning pass
        // checks it again before any drop.
        if (StorehousePanel.instance.CheckStoreIsNotEnough())
        {
            haveGood = false;
        }
        else
        {
            haveGood = true;
        }
    }
    public void RotateMySelf()
    {   //旋转挥动
        Scoop.instance.transform.right = Vector3.right; //摇摆
        StartCoroutine(IERotaScale());
    }
    int a =-1;
    float mytime;
    int loopNum = 1;
    /// <summary>
    /// Swings the scoop 5 degrees per frame and flips direction every 0.1 s. loopNum starts at 1
    /// and the loop stops at 3, so it makes two swings, then the scoop is reset to face right.
    /// </summary>
    IEnumerator IERotaScale()
    {
        a = -1; mytime = 0; loopNum = 1;
        do
        {
            yield return null;
            mytime += Time.deltaTime;
            Scoop.instance.transform.Rotate(Vector3.forward * a, 5); 
            if (mytime > 0.1f) { a = -a; mytime = 0;loopNum++; }
        } while (loopNum!=3);
        Scoop.instance.transform.right = Vector3.right;     
    }
    private void OnMouseEnter()
    {
        if (Scoop.isOnClean)
        {
            // Checks store space again on entry, replacing the value set on exit.
            haveGood = !StorehousePanel.instance.CheckStoreIsNotEnough();
            if (haveGood)
            {
                // Drop chances are 1 in 6 for a dead-wood item saved to the store and,
                // independently, 1 in 2 for a hidden reward; both apply only when the store has
                // room.
                if (Random.Range(0, 6) == 0)
                {
                    PoolManager.CreatObj("Prefabs/DynamicCPre/Deadwood").transform.position = transform.position+Vector3.up*0.5f;
                    StorehousePanel.instance.SaveItem((int)BasicGood.deadWood, 1);
                }
                if (Random.Range(0, 2) == 0)
                {   //出现奖励,获得隐藏的物品
                    DynamicCController.instance.CleanGetReward(transform);
                }
            }
            DynamicCController.allNowNum--;
            RotateMySelf();
            // The collider is turned off so the pointer cannot clear this piece again while it
            // fades.
            PolyCol.enabled = false;
            StartCoroutine(IEADown());
            OrderFormPanel.instance.sixTypeNum.disVariaNum++;
            AudioController.Play(Resources.Load<AudioClip>("AudioRes/Tool/grass"),transform.position, false, DontDisScript.instance.otherVolume);
            PoolManager.CreatObj("Prefabs/ToolPrefabs/ZCPre").transform.position = transform.position;
            // Carnival progress counts only while the event index is set, the event is not over,
            // and its countdown has not started.
            if (CarnivalPanelS.instance.zaWuIndex > -1 && GameController.instance.onlyNumId.carnIsOver==false&& GameController.instance.needSaveTime.carnTime<1)
            {   
                CarnivalPanelS.instance.carnivalDic[CarnivalPanelS.instance.zaWuIndex].nowNum++;
            }
        }
    }
    IEnumerator IEADown()
    { //渐隐消失
        b = 1;
        do{
            yield return null;
            // Fade-out runs at 0.3 alpha per second, about 3.3 s, slower than the fade-in.
            b -= Time.deltaTime*0.3f;
            sR.color = new Color(1, 1, 1, b);
        } while (b > 0);
        gameObject.SetActive(false);
    }
}
