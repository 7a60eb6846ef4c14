/*
 * Sets up the three spirits under the ThreeSpirits child, plus the ElderSpirit singleton, and runs
 * the farm's ambient effects. InitSpiritInfo activates that child and starts IEDelayS. IEDelayS
 * seeds or loads spirit experience through GameController, assigns sprite sets from ResManager,
 * starts the idle animations, then hands off to the endless IEChangePosByTime loop of clouds and
 * animation speed changes. IEChoosePosGo and CheckIsOkPos are separate public entry points that
 * scatter the three spirits onto random spots free of 2D colliders.
 */
using UnityEngine;
using System.IO;
using System.Collections;

public class AllSpirits : MonoBehaviour
{
    /// <summary>
    /// Set in Awake, so the most recently awakened instance is the one other scripts reach.
    /// </summary>
    public static AllSpirits instance;
    private void Awake()
    {
        instance = this;
    }

    GameObject _ThreeSpirits;
    /// <summary>
    /// Looked up once by child name and cached; if no child named ThreeSpirits exists, reading
    /// .gameObject on the null Transform throws.
    /// </summary>
    public GameObject ThreeSpirits
    {
        get
        {
            if (_ThreeSpirits == null)
            {
                _ThreeSpirits = transform.Find("ThreeSpirits").gameObject;
            }
            return _ThreeSpirits;
        }
    }
    /// <summary>
    /// Must be called after the spirit singletons, GameController and ResManager exist, since the
    /// coroutine reads their instances directly.
    /// </summary>
    public void InitSpiritInfo()
    {
        ThreeSpirits.SetActive(true);
        StartCoroutine(IEDelayS());
    }

    IEnumerator IEDelayS()
    {
        // Waits one frame so the spirits just activated under ThreeSpirits have run their Awake
        // and Start before their instances are used.
        yield return null;
        //先判断是否打开过游戏
        if (!File.Exists(DontDisScript.path + "/SpiritExpDic"+DontDisScript.dicType))
        {
            //未打开，初始化数值，暂存
            ParentSpirit.canSaveDoc = false;
            // First launch: canSaveDoc is held false while the dictionary entries and each
            // spirit's MyExp are set to 1000, and is restored only after the single explicit
            // SaveSpiritExpDic call.
            GameController.instance.spiritsDic[CropSpirit.instance.name] = 1000;
            GameController.instance.spiritsDic[FruitSpirit.instance.name] = 1000;
            GameController.instance.spiritsDic[LivestockSpirit.instance.name] = 1000;
            CropSpirit.instance.MyExp = 1000;
            FruitSpirit.instance.MyExp = 1000;
            LivestockSpirit.instance.MyExp = 1000;
            //赋值后再保存
            GameController.instance.SaveSpiritExpDic();
            ParentSpirit.canSaveDoc = true;
        }
        else
        {
            // A save file exists, so the experience values come from it instead of the defaults.
            GameController.instance.ReadSpiritExpDic();
        }

        // Sprite sets are matched by index (0 crop, 1 fruit, 2 livestock, 3 elder), so
        // ResManager.spiritSprites needs at least four entries.
        CropSpirit.instance.myAllSprites = ResManager.instance.spiritSprites[0];
        FruitSpirit.instance.myAllSprites = ResManager.instance.spiritSprites[1];
        LivestockSpirit.instance.myAllSprites = ResManager.instance.spiritSprites[2];
        ElderSpirit.instance.myAllSprites = ResManager.instance.spiritSprites[3];
        // State 1 is set before PlayAnim so each animation starts from a known frame range.
        CropSpirit.instance.NowPlayAnimNum = 1;
        FruitSpirit.instance.NowPlayAnimNum = 1;
        LivestockSpirit.instance.NowPlayAnimNum = 1;
        ElderSpirit.instance.NowPlayAnimNum = 1;

        //进入场景时播放动画
        if (GameController.instance.onlyNumId.chapterNumSYS != 0)
        {
            // A spirit whose chapter counter is still 0 keeps its sprites and state but gets no
            // animation coroutine; the elder always animates.
            CropSpirit.instance.PlayAnim();
        }
        if(GameController.instance.onlyNumId.chapterNumF != 0)
        {
            FruitSpirit.instance.PlayAnim();
        }
        if(GameController.instance.onlyNumId.chapterNumL != 0)
        {
            LivestockSpirit.instance.PlayAnim();
        }

        ElderSpirit.instance.PlayAnim();


        yield return null;

        StartCoroutine(IEChangePosByTime());

    }



    //云彩和动态效果
    IEnumerator IEChangePosByTime()
    {
        // Never ends on its own and runs until the object is disabled or destroyed or the
        // coroutine is stopped; the first cycle begins after 6 seconds.
        yield return new WaitForSeconds(6f);
        while (true)
        {
            //云彩数量
            Cloud.moveSpeed = 1f;
            // Integer Random.Range excludes the upper bound, so each cycle spawns 1 to 4 clouds,
            // each with one of cloud[0] to cloud[5], spaced 3 to 5 whole seconds apart.
            int cloudNum = Random.Range(1, 5);
            for (int i = 0; i < cloudNum; i++)
            {
                PoolManager.CreatObj("Prefabs/DynamicCPre/Cloud").GetComponent<SpriteRenderer>().sprite = ResManager.instance.cloud[Random.Range(0, 6)];
                yield return new WaitForSeconds(Random.Range(3, 6));
            }
            // Cloud speed drops back to 0.5 once the batch has been spawned.
            Cloud.moveSpeed = 0.5f;

            yield return new WaitForSeconds(Random.Range(10, 20));

            //变换作物果子动画
            CropItem.playSpeed = Random.Range(0.05f, 0.06f);
            // The float Random.Range calls include both ends; these randomized speeds hold for 10
            // to 19 seconds before the fixed values below are restored.
            TreeItem.playSpeed = Random.Range(0.08f, 0.1f);
            JingLingHouse.playSpeed = Random.Range(0.02f, 0.04f);

            yield return new WaitForSeconds(Random.Range(10, 20));

            // These are static fields, so one assignment applies to every CropItem, TreeItem and
            // JingLingHouse.
            CropItem.playSpeed = 0.1f;
            TreeItem.playSpeed = 0.15f;
            JingLingHouse.playSpeed = 0.05f;
            Cloud.moveSpeed = 0.5f;
        }
    }

    /// <summary>
    /// Tries one random point per frame in x -18..18 and y -14..14, at z -10. Each accepted point
    /// goes to the next spirit in turn: crop, then fruit, then livestock. The loop runs until three
    /// points have passed CheckIsOkPos, however many frames that takes.
    /// </summary>
    public IEnumerator IEChoosePosGo()
    {
        int continueNum = 0;

        do
        {
            yield return null;
            Vector3 pos = new Vector3(Random.Range(-18f, 18f), Random.Range(-14f, 14f), -10);
            if (CheckIsOkPos(pos))
            {
                continueNum++;
                if(continueNum ==1)
                {
                    CropSpirit.instance.transform.position = pos;
                    // Lower y draws in front: y 0 gives 340 - 170 = 170, y 14 gives 340 - 310 =
                    // 30, and y -14 gives 340 - 30 = 310.
                    CropSpirit.instance.SR.sortingOrder = 340 - (int)(340 * ((pos.y + 17) / 34));
                }
                else if(continueNum ==2)
                {
                    FruitSpirit.instance.transform.position = pos;
                    FruitSpirit.instance.SR.sortingOrder = 340 - (int)(340 * ((pos.y + 17) / 34));
                }
                else if(continueNum ==3)
                {
                    LivestockSpirit.instance.transform.position = pos;
                    LivestockSpirit.instance.SR.sortingOrder = 340 - (int)(340 * ((pos.y + 17) / 34));
                }
            }

        } while (continueNum <= 2);

        Debug.Log("3ge位置赋值完成");
    }

    /// <summary>
    /// Casts eight short 2D segments from pos: right and left 0.4, up and down 0.28, and four
    /// diagonals of (±0.2, ±0.14). The point is accepted only when none of them touches a collider;
    /// the z of pos is dropped when Physics2D takes the points.
    /// </summary>
    public bool CheckIsOkPos(Vector3 pos)
    {
        //检测线段上是否有碰撞
        RaycastHit2D hitRightLine = Physics2D.Linecast(pos, pos + Vector3.right * 0.4f);
        if (hitRightLine.collider != null)
        {
            return false;
        }
        RaycastHit2D hitRightTopLine = Physics2D.Linecast(pos, pos + new Vector3(0.2f, 0.14f));
        if (hitRightTopLine.collider != null)
        {
            return false;
        }
        RaycastHit2D hitTopLine = Physics2D.Linecast(pos, pos + Vector3.up * 0.28f);
        if (hitTopLine.collider != null)
        {
            return false;
        }
        RaycastHit2D hitLeftTopLine = Physics2D.Linecast(pos, pos + new Vector3(-0.2f, 0.14f));
        if (hitLeftTopLine.collider != null)
        {
            return false;
        }
        RaycastHit2D hitLeftLine = Physics2D.Linecast(pos, pos + Vector3.left * 0.4f);
        if (hitLeftLine.collider != null)
        {
            return false;
        }
        RaycastHit2D hitLeftBottomLine = Physics2D.Linecast(pos, pos + new Vector3(-0.2f, -0.14f));
        if (hitLeftBottomLine.collider != null)
        {
            return false;
        }
        RaycastHit2D hitBootomLine = Physics2D.Linecast(pos, pos + Vector3.down * 0.28f);
        if (hitBootomLine.collider != null)
        {
            return false;
        }
        RaycastHit2D hitRightBottomLine = Physics2D.Linecast(pos, pos + new Vector3(0.2f, -0.14f));
        if (hitRightBottomLine.collider != null)
        {
            return false;
        }

        return true;

    }
}
