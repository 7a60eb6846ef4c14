/*
 * Drives one farm animal sprite whose saved state lives in the
 * GameController.instance.livestockDic entry keyed by livestockId; some setters also rewrite that
 * whole dictionary to a JSON file while canSaveDoc is true. A subclass's Start loads myAllSprites,
 * sets a first pose through NowPlayAnimNum, calls PlayAnim and starts IEOBS. IEOBS is the tick
 * loop: it counts toward breeding, starts random walks through AnimMove and IEMove, and ends click
 * poses. Each pose picks an eight-frame window that IEPlayAnim loops over, and later pose changes
 * restart that loop.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

//不同的小动物可以通过继承该方法继承小动物的属性
public class Livestock : MonoBehaviour
{
    /// <summary>
    /// Cache behind SR, filled by GetComponent on the first read that finds it empty.
    /// </summary>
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

    /// <summary>
    /// 是否能保存
    /// </summary>
    public static bool canSaveDoc;

    /// <summary>
    /// 该类型最终长成所需时间
    /// </summary>
    public int needTimeBear;

    private LivestockType _livestockType;
    /// <summary>
    /// 当前小动物类型
    /// </summary>
    public LivestockType livestockType
    {
        get
        {
            return _livestockType;
        }
        set
        {
            _livestockType = value;
            // Sets needTimeBear, the HaveChildTime total IEOBS must reach before the breeding pose
            // 8; e.g. a cow needs 900 and an alpaca 5400. A type outside these five cases leaves
            // needTimeBear at its previous value.
            switch (value)
            {
                case LivestockType.chicken:
                    needTimeBear = 300;
                    break;
                case LivestockType.cow:
                    needTimeBear = 900;
                    break;
                case LivestockType.pig:
                    needTimeBear = 1800;
                    break;
                case LivestockType.sheep:
                    needTimeBear = 3600;
                    break;
                case LivestockType.alpaca:
                    needTimeBear = 5400;
                    break;
            }
            // Only while the static canSaveDoc is true: updates this animal's entry by
            // livestockId, then serialises the entire dictionary and overwrites the LivestocksDic
            // file, so each change rewrites every animal.
            if (canSaveDoc)
            {
                GameController.instance.livestockDic[livestockId].liveType = value;
                var json = JsonUtility.ToJson(new Serialization<int, LivestockInfo>(GameController.instance.livestockDic));
                System.IO.File.WriteAllText(DontDisScript.path + "/LivestocksDic" + DontDisScript.dicType, json);
            }
        }
    }

    /// <summary>
    /// 唯一值
    /// </summary>
    public int livestockId;

    public int parentHouseId;

    private int _LoveNum;
    /// <summary>
    /// 装饰度
    /// </summary>
    public int LoveNum
    {
        get
        {
            return _LoveNum;
        }
        set
        {
            _LoveNum = value;
            // Same save path as livestockType; while canSaveDoc is false only the local field
            // changes.
            if (canSaveDoc)
            {
                GameController.instance.livestockDic[livestockId].loveNum = value;
                var json = JsonUtility.ToJson(new Serialization<int, LivestockInfo>(GameController.instance.livestockDic));
                System.IO.File.WriteAllText(DontDisScript.path + "/LivestocksDic" + DontDisScript.dicType, json);
            }
        }
    }

    private int _GrowTime;
    /// <summary>
    /// 生长阶段
    /// </summary>
    public int GrowTime
    {
        get
        {
            return _GrowTime;
        }
        set
        {
            _GrowTime = value;
            // Unlike LoveNum, the dictionary entry is updated whatever canSaveDoc is, and no file
            // is written here; the value reaches disk only when another setter rewrites the
            // dictionary.
            GameController.instance.livestockDic[livestockId].growTime = value;
        }
    }

    private int _ProduceTime;
    /// <summary>
    /// 生产时间用来计算健康值、饥饿值，这个不需要保存，保存的是生产出来的物品以及生产物品的进度
    /// </summary>
    public int ProduceTime
    {
        get
        {
            return _ProduceTime;
        }
        set
        {
            _ProduceTime = value;
            // Mirrored into the in-memory entry without a file write, as GrowTime is.
            GameController.instance.livestockDic[livestockId].produceTime = value;
        }
    }

    private int _HaveChildTime;
    /// <summary>
    ///生孩子 成年时间
    /// </summary>
    public int HaveChildTime
    {
        get
        {
            return _HaveChildTime;
        }
        set
        {
            _HaveChildTime = value;
            // IEOBS changes this on every tick; it is copied into the in-memory entry but, as with
            // GrowTime, not written to the file here.
            GameController.instance.livestockDic[livestockId].haveChildTime = value;
        }
    }

    private bool _IsHungry;
    /// <summary>
    /// 是否饿了
    /// </summary>
    public bool IsHungry
    {
        get
        {
            return _IsHungry;
        }
        set
        {
            _IsHungry = value;
            // Saved like LoveNum. The subclasses' Start reads this to open in the hungry pose 7.
            if (canSaveDoc)
            {
                GameController.instance.livestockDic[livestockId].isHungry = value;
                var json = JsonUtility.ToJson(new Serialization<int, LivestockInfo>(GameController.instance.livestockDic));
                System.IO.File.WriteAllText(DontDisScript.path + "/LivestocksDic" + DontDisScript.dicType, json);
            }
        }
    }

    private LivestockHouseItem _livestockHouseParent;
    public LivestockHouseItem livestockHouseParent
    {
        get
        {
            if (_livestockHouseParent == null)
            {
                // GetComponentInParent searches this object and then its parents; the result is
                // cached after the first read.
                _livestockHouseParent = GetComponentInParent<LivestockHouseItem>();
            }
            return _livestockHouseParent;
        }
    }

    /// <summary>
    /// 小动物父类动画动作
    /// </summary>
    private int _NowPlayAnimNum;

    public int NowPlayAnimNum
    {
        get
        {
            return _NowPlayAnimNum;
        }
        set
        {
            // Reassigning the current pose does nothing, so IEOBS can set pose 8 on every tick
            // without restarting the frames or rerolling the drop below.
            if (_NowPlayAnimNum == value)
            {
                return;
            }
            // Each pose maps to an inclusive eight-frame window in myAllSprites, e.g. pose 3 plays
            // frames 16 to 23. A value outside 1 to 9 keeps the previous window.
            switch (value)
            {
                case 1://向下
                    spriteDownNum = 0;
                    spriteUpNum = 7;
                    break;

                case 2://向上
                    spriteDownNum = 8;
                    spriteUpNum = 15;
                    break;

                case 3://向右上
                    spriteDownNum = 16;
                    spriteUpNum = 23;
                    break;

                case 4://向左上
                    spriteDownNum = 24;
                    spriteUpNum = 31;
                    break;

                case 5://向左下
                    spriteDownNum = 32;
                    spriteUpNum = 39;
                    break;

                case 6://向右下
                    spriteDownNum = 40;
                    spriteUpNum = 47;
                    break;

                case 7://饿了说话
                    spriteDownNum = 48;
                    spriteUpNum = 55;
                    break;

                case 8://生孩子
                    spriteDownNum = 56;
                    spriteUpNum = 63;
                    //加载掉宝表，以及判断加载了没，执行掉宝
                    if (GameController.instance.needSaveTime.carnTime > 0 && ReadDicLoading.instance.allDicReadOver)
                    {
                        // Drop chance depends on carnLevel: level 1 gives 5%, level 2 gives 10%,
                        // any other level 30%. A hit sets isGetDouble and spawns a pooled CarnLove
                        // object half a unit above the animal.
                        if (GameController.instance.onlyNumId.carnLevel == 1)
                        {
                            if (Random.Range(0f, 1f) < 0.05f)
                            {
                                isGetDouble = true;
                                carnLove = PoolManager.CreatObj("Prefabs/ToolPrefabs/CarnLove");
                                carnLove.transform.position = transform.position + Vector3.up * 0.5f;
                            }
                        }
                        else if (GameController.instance.onlyNumId.carnLevel == 2)
                        {
                            if (Random.Range(0f, 1f) < 0.1f)
                            {
                                isGetDouble = true;
                                carnLove = PoolManager.CreatObj("Prefabs/ToolPrefabs/CarnLove");
                                carnLove.transform.position = transform.position + Vector3.up * 0.5f;
                            }
                        }
                        else
                        {
                            if (Random.Range(0f, 1f) < 0.3f)
                            {
                                isGetDouble = true;
                                carnLove = PoolManager.CreatObj("Prefabs/ToolPrefabs/CarnLove");
                                carnLove.transform.position = transform.position + Vector3.up * 0.5f;
                            }
                        }
                    }
                    break;
                case 9://点击，我叫两声
                    spriteDownNum = 64;
                    spriteUpNum = 71;
                    break;
            }
            // Only when a pose was already set is the old frame loop c stopped and a new one
            // started at the new window's first frame. On the first assignment, from 0, nothing
            // starts, so the caller has to call PlayAnim itself, as the subclasses' Start does.
            if (_NowPlayAnimNum != value && _NowPlayAnimNum != 0)
            {
                StopCoroutine(c);
                PlayAnim();
            }
            // Stored last so the check above still compares against the previous pose.
            _NowPlayAnimNum = value;
        }
    }

    /// <summary>
    /// 小动物动画结束后的随机位置
    /// </summary>
    public static Vector3 RandomV3()
    {
        Vector3 resultV3 = Vector3.zero;
        // The int overload of Random.Range excludes the upper bound, so i is 0 to 3, one case for
        // each quarter around the parent's centre.
        int i = Random.Range(0, 4);
        switch (i)
        {
            case 0:
                // Upper right: y runs from 0 up to a line falling from 0.55 at x=0 to 0.15 at
                // x=0.6; e.g. x=0.3 gives maxY=0.35.
                float x = Random.Range(0f, 0.6f);
                float maxY = -0.6666667f * x + 0.4f + 0.15f;
                float y = Random.Range(0f, maxY);
                // z follows y as y-2, the same depth rule the subclasses' Start applies to animals
                // that keep their position.
                resultV3 = new Vector3(x, y, -2 + y);
                break;

            case 1:
                // Upper left, the mirror image of case 0 across x=0.
                float x1 = Random.Range(-0.6f, 0f);
                float maxY1 = 0.6666667f * x1 + 0.4f + 0.15f;
                float y1 = Random.Range(0f, maxY1);
                resultV3 = new Vector3(x1, y1, -2 + y1);
                break;

            case 2:
                float x2 = Random.Range(-0.6f, 0f);
                // Lower left: y is drawn from this line up to 0; at x=0 the line sits at -0.3.
                float minY2 = -0.6666667f * x2 - (0.4f) + 0.1f;
                float y2 = Random.Range(minY2, 0f);
                resultV3 = new Vector3(x2, y2, -2 + y2);
                break;

            case 3:
                float x3 = Random.Range(0f, 0.6f);
                // Lower right: e.g. x=0.3 gives minY3=-0.1, so y is drawn from -0.1 to 0.
                float minY3 = 0.6666667f * x3 - (0.4f) + 0.1f;
                float y3 = Random.Range(minY3, 0f);
                resultV3 = new Vector3(x3, y3, -2 + y3);
                break;
        }
        return resultV3;
    }

    /// <summary>
    /// 初始化动物下一个运动方向，以及总时长
    /// </summary>
    /// <param name="targetPos"></param>
    public void AnimMove(Vector3 targetPos)
    {
        // moveDir is normalised, so IEMove walks at a fixed 0.3 units per second whatever the
        // distance. The signs of its x and y pick the walking pose; a zero direction counts as
        // pose 3.
        moveDir = (targetPos - transform.position).normalized;
        if (moveDir.x >= 0 && moveDir.y >= 0)
        {
            NowPlayAnimNum = 3;
        }
        else if (moveDir.x <= 0 && moveDir.y >= 0)
        {
            NowPlayAnimNum = 4;
        }
        else if (moveDir.x <= 0 && moveDir.y <= 0)
        {
            NowPlayAnimNum = 5;
        }
        else
        {
            NowPlayAnimNum = 6;
        }
        // The handle is kept in moveC so IEOBS, the subclasses' taps and StopCoroutine() can end
        // the walk early.
        moveC = StartCoroutine("IEMove", targetPos);
    }

    /// <summary>
    /// Stops only the walk, not the frame loop c or IEOBS; moveC keeps its handle after stopping.
    /// </summary>
    public void StopCoroutine()
    {
        if (moveC != null)
        {
            StopCoroutine(moveC);
        }
    }

    public IEnumerator IEMove(Vector3 targetPos)
    {
        while (true)
        {
            yield return null;
            transform.position += moveDir * Time.deltaTime * 0.3f;
            // Within 0.02 of the target the animal snaps onto it and stands still: a leftward walk
            // (pose 4 or 5) ends facing up (2), any other walk ends facing down (1).
            if (Vector3.Distance(transform.position, targetPos) < 0.02f)
            {
                if (NowPlayAnimNum == 4 || NowPlayAnimNum == 5)
                {
                    NowPlayAnimNum = 2;
                }
                else
                {
                    NowPlayAnimNum = 1;
                }
                transform.position = targetPos;
                yield break;
            }
            // More than 5 units from the target, the walk is abandoned and the animal heads back
            // to its parent instead.
            if (Vector3.Distance(transform.position, targetPos) > 5)
            {
                // dir1 is not normalised and is computed once, so each second covers half of the
                // starting offset and the return takes about two seconds whatever the distance.
                Vector3 dir1 = transform.parent.position - transform.position;
                while (true)
                {
                    yield return null;
                    transform.position += dir1 * Time.deltaTime * 0.5f;
                    // Sorting order scales with y over -17 to 17: y=-17 gives 340, y=0 gives 170
                    // and y=17 gives 0, so animals lower on screen draw on top.
                    SR.sortingOrder = 340 - (int)(340 * ((transform.position.y + 17) / 34));
                    if (Vector3.Distance(transform.position, transform.parent.position) < 0.1f)
                    {
                        // Once back, the animal draws one step above its parent's sprite.
                        SR.sortingOrder = transform.parent.GetComponent<SpriteRenderer>().sortingOrder + 1;
                        yield break;
                    }
                }
            }
        }
    }

    /// <summary>
    /// 动画部分
    /// </summary>
    public Sprite[] myAllSprites;
    /// <summary>
    /// Inclusive frame window in myAllSprites, set by NowPlayAnimNum and read when IEPlayAnim
    /// starts.
    /// </summary>
    public int spriteDownNum;
    public int spriteUpNum;

    /// <summary>
    /// 运动方向
    /// </summary>
    private Vector3 moveDir;

    public void PlayAnim()
    {
        // The NowPlayAnimNum setter stops c before it calls this again.
        c = StartCoroutine(IEPlayAnim());
    }

    public Coroutine moveC;
    public Coroutine c;
    private int i;

    public IEnumerator IEPlayAnim()
    {
        // Ten frames a second, wrapping after spriteUpNum, e.g. 0 to 7 and back to 0. While off
        // screen the sprite and index stay as they are but the wait still runs.
        i = spriteDownNum;
        while (true)
        {
            if (isVisible)
            {
                SR.sprite = myAllSprites[i];
                i++;
                if (i > spriteUpNum)
                {
                    i = spriteDownNum;
                }
            }
            yield return new WaitForSeconds(0.1f);
        }
    }

    private bool isVisible;
    /// <summary>
    /// Unity calls these when the renderer enters or leaves any camera's view.
    /// </summary>
    private void OnBecameVisible()
    {
        this.isVisible = true;
    }

    private void OnBecameInvisible()
    {
        this.isVisible = false;
    }

    public IEnumerator IEOBS()
    {
        while (true)
        {
            // Each tick lasts GameController.instance.growSpeed seconds.
            yield return new WaitForSeconds(GameController.instance.growSpeed);
            // While the house is being moved, any walk is stopped, a standing pose 1 or 2 is
            // chosen and the rest of the tick is skipped.
            if (LivestockHouseLandMove.livestockHouseIsMove && moveC != null)
            {
                StopCoroutine(moveC);
                NowPlayAnimNum = Random.Range(1, 3);
                continue;
            }
            //如果当前在点击状态下，提前退出不会执行以下代码
            if (NowPlayAnimNum == 9)
            {
                // The click pose lasts three ticks: the first two skip the rest of the tick, and
                // the third picks a random pose from 1 to 6 and carries on.
                clickStateTime++;
                if (clickStateTime >= 3)
                {
                    NowPlayAnimNum = Random.Range(1, 7);
                }
                else
                {
                    continue;
                }
            }
            clickStateTime = 0;
            if (NowPlayAnimNum == 7)//如果饿了那么生孩子时间永远为0
            {
                HaveChildTime = 0;
            }
            else
            {
                HaveChildTime++;
                //已经发呆一段时间了，加上需要增加动物成年时间，离线后回到游戏
                HaveChildTime += GameController.pauseSecondTime;
                // Each tick adds one plus GameController.pauseSecondTime; e.g. a chicken with
                // needTimeBear 300 and no pause time reaches pose 8 after 300 ticks. After that
                // pose 8 is set again on every tick, which the setter ignores.
                if (HaveChildTime >= needTimeBear)
                {
                    if (moveC != null)
                    {
                        StopCoroutine(moveC);
                    }
                    NowPlayAnimNum = 8;
                }
                else
                {
                    // A one-in-five chance per tick of walking to a fresh RandomV3 point around
                    // the parent.
                    if (Random.Range(0, 5) < 1)
                    {
                        if (moveC != null)
                        {
                            StopCoroutine(moveC);
                        }
                        AnimMove(transform.parent.position + RandomV3());
                    }
                }
            }
        }
    }

    public void ClickState()
    {
        // Counts taps for IEDelayS, marks this object as DynamicCController's lastAddTimeObj and
        // clears CardItem.canAddTime.
        clickNum++;
        StartCoroutine(IEDelayS());
        DynamicCController.instance.lastAddTimeObj = this.gameObject;
        CardItem.canAddTime = false;
    }
    int clickStateTime;
    private IEnumerator IEDelayS()
    {
        yield return null;
        OperatePanelS.instance.TimeInfoBG.gameObject.SetActive(true);
        OperatePanelS.instance.TimeInfoBG.targetLivestock = this;
        OperatePanelS.instance.TimeInfoBG.ShowTime(2);
        yield return new WaitForSeconds(0.2f);
        // Each tap starts its own IEDelayS. The first one to finish reads the count after 0.2 s
        // and resets it, so later ones see 0 and do nothing. Two or more taps in that window
        // switch to click pose 9; a single tap only shows the time panel.
        if (clickNum != 0)
        {
            if (clickNum != 1)
            {
                NowPlayAnimNum = 9;
            }
            clickNum = 0;
        }
    }

    /// <summary>
    /// 判断是否为新创建的
    /// </summary>
    public static bool isReadOrCreate;

    /// <summary>
    /// 掉落的爱心
    /// </summary>
    public GameObject carnLove;
    /// <summary>
    /// 是否双倍获取
    /// </summary>
    public bool isGetDouble;
    /// <summary>
    /// Taps counted since the last IEDelayS check.
    /// </summary>
    int clickNum;
}
