/*
 * Drives one fruit tree in a farm scene: it animates the tree's sprite frames, counts down its
 * growth, then counts up to fruit ripening, and opens the matching tool panel when the tree is
 * clicked. Setting treeType starts the chain. DataOfDifferType loads the sprite set and timings
 * and starts IEEverySecond, which hands off to IEJGS once the growth timer reaches zero. IEPlay
 * reads treeAnimType and jieGuoNum each frame step to pick which 12-frame band of sprites to loop.
 * Several setters copy their value into GameController.instance.treeItemDic and, when canSaveDoc
 * is true, write the whole dictionary to disk as JSON.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TreeItem : MonoBehaviour
{
    /// <summary>
    /// Shared by every tree. The treeType, myPos, harvestNum and jieGuoNum setters only write the
    /// dictionary file while this is true, so loading code can assign them without rewriting the
    /// save.
    /// </summary>
    public static bool canSaveDoc = false;

    /// <summary>
    /// Frame strip taken from ResManager in DataOfDifferType. IEPlay indexes it from 0 up to 47 in
    /// four bands of 12: 0-11, 12-23 and 24-35 for the three growth stages, and 36-47 once
    /// jieGuoNum exceeds 2.
    /// </summary>
    public Sprite[] sprites;
    public int spritesNum = 0;
    PolygonCollider2D _childFruitCollider;
    /// <summary>
    /// Lazily finds the child object named "FruitCollider". IEDelayNull hands it to the basket tool
    /// as the target area for picking fruit.
    /// </summary>
    public PolygonCollider2D childFruitCollider
    {
        get
        {
            if (_childFruitCollider == null)
            {
                _childFruitCollider = transform.Find("FruitCollider").GetComponent<PolygonCollider2D>();
            }
            return _childFruitCollider;
        }
    }
    SpriteRenderer _sR;
    public SpriteRenderer sR
    {
        get
        {
            if (_sR == null)
            {
                _sR = GetComponent<SpriteRenderer>();
            }
            return _sR;
        }
    }

    LandMove _landMove;
    public LandMove landMove
    {
        get
        {
            if (_landMove == null)
            {
                _landMove = GetComponent<LandMove>();
            }
            return _landMove;
        }
    }

    TreeItemInfo _treeItemInfo;
    /// <summary>
    /// Copies treeType, pos, time and harvest from the given info into the dictionary entry keyed
    /// by value.treeId, then always saves, whether or not canSaveDoc is set. The backing field is
    /// assigned before the lookup, so a missing key throws only after _treeItemInfo has already
    /// changed.
    /// </summary>
    public TreeItemInfo treeItemInfo
    {
        get
        {
            return _treeItemInfo;
        }
        set
        {
            _treeItemInfo = value;

            // The entry is edited in place. This works because TreeItemInfo must be a reference
            // type for the indexer-member assignments elsewhere in this class to compile.
            TreeItemInfo nTreeIteminfo = GameController.instance.treeItemDic[value.treeId];
            nTreeIteminfo.treeType = value.treeType;
            nTreeIteminfo.pos = value.pos;
            nTreeIteminfo.time = value.time;
            nTreeIteminfo.harvest = value.harvest;

            // Serializes the entire dictionary, not just this tree, and overwrites the file built
            // from DontDisScript.path and dicType.
            string json = JsonUtility.ToJson(new Serialization<int, TreeItemInfo>(GameController.instance.treeItemDic));
            System.IO.File.WriteAllText(DontDisScript.path + "/TreeItemDic" + DontDisScript.dicType, json);
        }
    }

    /// <summary>
    /// Key of this tree in GameController.instance.treeItemDic. It must be set before any mirroring
    /// setter runs, or the dictionary lookup fails.
    /// </summary>
    public int treeItemId;

    TreeType _treeType;
    /// <summary>
    /// Assigning this reloads sprites and timings through DataOfDifferType. That method starts a
    /// new IEEverySecond coroutine on each assignment.
    /// </summary>
    public TreeType treeType
    {
        get
        {
            return _treeType;
        }
        set
        {
            _treeType = value;
            DataOfDifferType();

            if (canSaveDoc)
            {
                GameController.instance.treeItemDic[treeItemId].treeType = value;

                string json = JsonUtility.ToJson(new Serialization<int, TreeItemInfo>(GameController.instance.treeItemDic));
                System.IO.File.WriteAllText(DontDisScript.path + "/TreeItemDic" + DontDisScript.dicType, json);
            }
        }
    }

    Vector3 _myPos;
    /// <summary>
    /// Besides saving, a saved move clears any pending bonus: if isGetDouble is set, the CarnLove
    /// marker spawned above the tree goes back to the pool.
    /// </summary>
    public Vector3 myPos
    {
        get
        {
            return _myPos;
        }
        set
        {
            _myPos = value;

            if (canSaveDoc)
            {
                GameController.instance.treeItemDic[treeItemId].pos = value;

                string json = JsonUtility.ToJson(new Serialization<int, TreeItemInfo>(GameController.instance.treeItemDic));
                System.IO.File.WriteAllText(DontDisScript.path + "/TreeItemDic" + DontDisScript.dicType, json);

                if (isGetDouble)
                {
                    isGetDouble = false;
                    PoolManager.Destroy(carnLove);
                }
            }
        }
    }

    int _harvestNum;//收割了几次
    /// <summary>
    /// Mirrors the harvest count into the dictionary entry's harvest field.
    /// </summary>
    public int harvestNum
    {
        get
        {
            return _harvestNum;
        }
        set
        {
            _harvestNum = value;

            if (canSaveDoc)
            {
                GameController.instance.treeItemDic[treeItemId].harvest = value;

                string json = JsonUtility.ToJson(new Serialization<int, TreeItemInfo>(GameController.instance.treeItemDic));
                System.IO.File.WriteAllText(DontDisScript.path + "/TreeItemDic" + DontDisScript.dicType, json);
            }
        }
    }
    int _timeNum;
    /// <summary>
    /// Remaining growth time in ticks. The setter updates the dictionary entry but never writes the
    /// file itself, so the value reaches disk only on the next save made by another setter.
    /// </summary>
    public int timeNum//时间节点，时间没走完，则此值一直在减。。
    {
        get
        {
            return _timeNum;
        }
        set
        {
            _timeNum = value == 0 ? 0 : value;
            GameController.instance.treeItemDic[treeItemId].time = value;
        }
    }

    int _jieGuoTime;
    /// <summary>
    /// Ripening progress in ticks, counted up by IEJGS toward jieGuoAllTime. Like timeNum, it
    /// updates the dictionary without writing the file.
    /// </summary>
    public int jieGuoTime//结果时间
    {
        get
        {
            return _jieGuoTime;
        }
        set
        {
            _jieGuoTime = value;
            GameController.instance.treeItemDic[treeItemId].jieGuoTime = value;
        }
    }

    int _jieGuoNum;
    /// <summary>
    /// Counts fruiting rounds. At 3 or more the tree uses the withered frames 36-47, IEJGS switches
    /// to deadTreeAnimType, and a click offers the saw.
    /// </summary>
    public int jieGuoNum
    {
        get
        {
            return _jieGuoNum;
        }
        set
        {
            _jieGuoNum = value;

            if (canSaveDoc)
            {
                GameController.instance.treeItemDic[treeItemId].jieGuoNum = value;

                string json = JsonUtility.ToJson(new Serialization<int, TreeItemInfo>(GameController.instance.treeItemDic));
                System.IO.File.WriteAllText(DontDisScript.path + "/TreeItemDic" + DontDisScript.dicType, json);
            }
        }
    }

    CropAnimType _treeAnimType;
    public CropAnimType treeAnimType
    {
        get
        {
            return _treeAnimType;
        }
        set
        {
            _treeAnimType = value;
        }
    }

    /// <summary>
    /// Growth and ripening lengths in ticks, set per tree type in DataOfDifferType. A tick lasts
    /// GameController.instance.growSpeed seconds.
    /// </summary>
    public int allTimeNum;
    public int jieGuoAllTime;

    /// <summary>
    /// Static, so every tree's Start resets it to 0.15 and all trees share one frame interval.
    /// </summary>
    public static float playSpeed;//播放的速度

    // Start is called before the first frame update
    void Start()
    {
        playSpeed = 0.15f;

        StartCoroutine(IEPlay());
    }

    IEnumerator IEPlay()
    {
        // Waits one frame so that jieGuoNum and treeAnimType, which may be assigned just after the
        // component is created, are in place before the starting frame is chosen.
        yield return null;

        if (jieGuoNum > 2)
        {
            spritesNum = 36;
        }
        else
        {
            switch (treeAnimType)
            {
                case CropAnimType.firstAnimType:
                    spritesNum = 0;
                    break;
                case CropAnimType.twoAnimType:
                    spritesNum = 12;
                    break;
                case CropAnimType.threeAnimType:
                    spritesNum = 24;
                    break;
            }
        }

        // Random.Range with ints excludes 5, so the delay is 0, 0.1, 0.2, 0.3 or 0.4 seconds. This
        // staggers trees so they do not all flip frames together.
        yield return new WaitForSeconds(0.1f * Random.Range(0, 5));

        while (true)
        {
            spritesNum++;

            // Off-screen, the index still advances but is neither wrapped nor drawn. When the tree
            // becomes visible again, the wrap checks below pull it back into its band before it is
            // used.
            if (isVisible)
            {
                if (jieGuoNum < 3)
                {
                    switch (treeAnimType)
                    {
                        case CropAnimType.firstAnimType:
                            if (spritesNum > 11)
                            {
                                spritesNum = 0;
                            }
                            break;
                        case CropAnimType.twoAnimType:
                            if (spritesNum > 23)
                            {
                                spritesNum = 12;
                            }
                            break;
                        case CropAnimType.threeAnimType:
                            if (spritesNum > 35)
                            {
                                spritesNum = 24;
                            }
                            break;
                    }
                }
                else
                {
                    // Withered trees loop frames 36-47 whatever treeAnimType is.
                    if (spritesNum > 47)
                    {
                        spritesNum = 36;
                    }
                }

                sR.sprite = sprites[spritesNum];
            }

            yield return new WaitForSeconds(playSpeed);
        }
    }


    /// <summary>
    /// Each branch picks the sprite set by index 0 to 4. It shows frame 0, or frame 16 when
    /// jieGuoNum is 3 or more, and sets the growth length; ripening is 300 ticks for every type. An
    /// unlisted treeType leaves sprites and timings unchanged but still starts the countdown.
    /// </summary>
    void DataOfDifferType()
    {
        switch (treeType)
        {
            case TreeType.pingGuo:

                sprites = ResManager.instance.treeSprites[0];

                if (jieGuoNum < 3)
                {
                    sR.sprite = ResManager.instance.treeSprites[0][0];
                }
                else
                {
                    sR.sprite = ResManager.instance.treeSprites[0][16];
                }

                allTimeNum = 900;
                jieGuoAllTime = 300;

                break;
            case TreeType.keKe:

                sprites = ResManager.instance.treeSprites[1];
                if (jieGuoNum < 3)
                {
                    sR.sprite = ResManager.instance.treeSprites[1][0];
                }
                else
                {
                    sR.sprite = ResManager.instance.treeSprites[1][16];
                }
                allTimeNum = 2700;
                jieGuoAllTime = 300;

                break;
            case TreeType.huoLongGuo:

                sprites = ResManager.instance.treeSprites[2];
                if (jieGuoNum < 3)
                {
                    sR.sprite = ResManager.instance.treeSprites[2][0];
                }
                else
                {
                    sR.sprite = ResManager.instance.treeSprites[2][16];
                }

                allTimeNum = 3600;
                jieGuoAllTime = 300;

                break;
            case TreeType.mangGuo:

                sprites = ResManager.instance.treeSprites[3];
                if (jieGuoNum < 3)
                {
                    sR.sprite = ResManager.instance.treeSprites[3][0];
                }
                else
                {
                    sR.sprite = ResManager.instance.treeSprites[3][16];
                }
                allTimeNum = 5400;
                jieGuoAllTime = 300;

                break;
            case TreeType.renSheng:

                sprites = ResManager.instance.treeSprites[4];
                if (jieGuoNum < 3)
                {
                    sR.sprite = ResManager.instance.treeSprites[4][0];
                }
                else
                {
                    sR.sprite = ResManager.instance.treeSprites[4][16];
                }
                allTimeNum = 7200;
                jieGuoAllTime = 300;

                break;
        }

        // Starts the growth countdown. The timings above must already be set, because the
        // countdown compares timeNum with allTimeNum.
        StartCoroutine(IEEverySecond());
    }

    IEnumerator IEEverySecond()
    {
        while (true)
        {
            // Each tick removes one, plus GameController.pauseSecondTime, which lets time spent
            // while paused be counted in one step.
            timeNum--;

            timeNum -= GameController.pauseSecondTime;

            // Stage split uses integer halving. For a type with allTimeNum 900, the half is 450:
            // timeNum 451 gives the first stage, 450 down to 1 the second, and 0 or less ends
            // growth.
            if (timeNum > (allTimeNum / 2))
            {
                treeAnimType = CropAnimType.firstAnimType;
            }
            else if (timeNum > 0)
            {
                treeAnimType = CropAnimType.twoAnimType;
            }
            else
            {
                // Negative results from the pause catch-up are clamped to 0. Then the time panel
                // is hidden, IEJGS is started and this loop exits.
                timeNum = 0;

                if (OperatePanelS.instance.TimeInfoBG.gameObject.activeSelf)
                {
                    OperatePanelS.instance.TimeInfoBG.gameObject.SetActive(false);
                }

                StartCoroutine(IEJGS());
                break;
            }

            yield return new WaitForSeconds(GameController.instance.growSpeed);
        }
    }

    public GameObject carnLove;
    public bool isGetDouble = false;//是否得到了秘技
    /// <summary>
    /// Ripening loop. Each tick adds one plus pauseSecondTime to jieGuoTime. The dead check comes
    /// first, so a withered tree stops here without ripening.
    /// </summary>
    IEnumerator IEJGS()
    {
        while (true)
        {
            jieGuoTime++;

            jieGuoTime += GameController.pauseSecondTime;

            if (jieGuoNum >= 3)
            {
                treeAnimType = CropAnimType.deadTreeAnimType;

                break;
            }

            // The stage check makes this branch run once per ripening. After the third stage is
            // set, later ticks keep adding to jieGuoTime but skip the clamp and the bonus roll.
            if (jieGuoTime >= jieGuoAllTime && treeAnimType != CropAnimType.threeAnimType)
            {
                print("果树成熟了");

                jieGuoTime = jieGuoAllTime;

                treeAnimType = CropAnimType.threeAnimType;

                // The bonus roll happens only while needSaveTime.carnTime is positive and all
                // saved dictionaries have finished loading. Chances are 0.05 at carnLevel 1, 0.111
                // at level 2 and 0.3 at any other level. On success, a pooled CarnLove object is
                // placed 1.5 units above the tree.
                if (GameController.instance.needSaveTime.carnTime > 0 && ReadDicLoading.instance.allDicReadOver)
                {
                    if (GameController.instance.onlyNumId.carnLevel == 1)
                    {
                        if (Random.Range(0, 1f) < 0.05f)//50级前，农场5%的机会出现秘技 
                        {
                            isGetDouble = true;

                            carnLove = PoolManager.CreatObj("Prefabs/ToolPrefabs/CarnLove");

                            carnLove.transform.position = transform.position + Vector3.up * 1.5f;
                        }
                    }
                    else if (GameController.instance.onlyNumId.carnLevel == 2)
                    {
                        if (Random.Range(0, 1f) < 0.111f)//50级后，农场10~15%的机会出现秘技 
                        {
                            isGetDouble = true;

                            carnLove = PoolManager.CreatObj("Prefabs/ToolPrefabs/CarnLove");

                            carnLove.transform.position = transform.position + Vector3.up * 1.5f;
                        }
                    }
                    else
                    {
                        if (Random.Range(0, 1f) < 0.3f)//100级后，农场30%的机会出现秘技 
                        {
                            isGetDouble = true;

                            carnLove = PoolManager.CreatObj("Prefabs/ToolPrefabs/CarnLove");

                            carnLove.transform.position = transform.position + Vector3.up * 1.5f;
                        }
                    }
                }
            }

            yield return new WaitForSeconds(GameController.instance.growSpeed);
        }
    }

    /// <summary>
    /// Updated by Unity's renderer visibility callbacks. IEPlay uses it to skip sprite assignment
    /// for trees no camera can see.
    /// </summary>
    bool isVisible = false;
    private void OnBecameVisible()//物体出现在相机视口中时触发
    {
        isVisible = true;
    }
    private void OnBecameInvisible()//物体离开所有相机视口时触发
    {
        isVisible = false;
    }

    /// <summary>
    /// Runs one frame after the click, then opens the harvest tool as a saw, moves the target
    /// marker onto this tree and points the tool at the tree's own collider, so the whole tree can
    /// be cut.
    /// </summary>
    IEnumerator IEDelayNullSaw()
    {
        yield return null;

        OperatePanelS.instance.HarvestToolBG.SetActive(true);
        OperatePanelS.instance.Tool.InitTool(ToolType.saw);

        DynamicCController.instance.showCropTarget.gameObject.SetActive(true);
        DynamicCController.instance.showCropTarget.transform.position = transform.position;
        ShowCropTargetS.instance.targetTree = this;

        OperatePanelS.instance.Tool.targetCol = GetComponent<PolygonCollider2D>();
    }

    void OnMouseUp()
    {
        // Ignores the click during edit mode, after a camera drag, while a card is being dragged,
        // while an operation is active, or when the pointer is over UI or another object.
        if (OperatePanelS.instance.isOnEdit
            || CameraMoveAndSize.cameraHasMoved
            || CardItem.isOnDragCard
            || OperatePanelS.instance.isOperateUp
            || GameController.ClickOverIsUIOrObj()) return;

        // Highlights the tree with the outline material and plays the bounce in IEDD on every
        // accepted click, before the branch below decides which panel to open.
        sR.material = DynamicCController.instance.outLine;

        StartCoroutine(IEDD());

        // Withered trees (jieGuoNum exactly 3) get the saw, unless they are tagged as about to be
        // removed. Otherwise a leaf effect and sound play, and the ripeness test chooses between
        // the basket and the time panel.
        if (jieGuoNum == 3)
        {
            print("枯萎了 ，可以砍掉的到木材");

            if (tag == Tag.willDestory)
            {
                print("将要消失，不可以操作");
                return;
            }

            StartCoroutine(IEDelayNullSaw());

            if (RepertoryPanel.instance.nowShowCardTypeObj!= RepertoryPanel.instance.cropCardsDown)
            {
                RepertoryPanel.instance.nowShowCardTypeObj = RepertoryPanel.instance.cropCardsDown;
            }
        }
        else
        {
            PoolManager.CreatObj("Prefabs/ParticlePres/leaf").transform.position = transform.position + Vector3.up * 0.5f;

            AudioController.Play(Resources.Load<AudioClip>("AudioRes/Tool/fruitplant"), transform.position, false, DontDisScript.instance.otherVolume);

            if (jieGuoTime >= jieGuoAllTime)
            {
                StartCoroutine(IEDelayNull());

                if (RepertoryPanel.instance.nowShowCardTypeObj != RepertoryPanel.instance.cropCardsDown)
                {
                    RepertoryPanel.instance.nowShowCardTypeObj = RepertoryPanel.instance.cropCardsDown;
                }
            }
            else
            {
                if (RepertoryPanel.instance.nowShowCardTypeObj != RepertoryPanel.instance.functionCardsDown)
                {
                    RepertoryPanel.instance.nowShowCardTypeObj = RepertoryPanel.instance.functionCardsDown;
                }

                StartCoroutine(IEDelay());
            }
        }
    }

    /// <summary>
    /// Basket variant of the tool setup. The marker is activated but not moved, and the tool
    /// targets the child fruit collider, so picking is limited to the fruit area.
    /// </summary>
    IEnumerator IEDelayNull()
    {
        yield return null;

        OperatePanelS.instance.HarvestToolBG.SetActive(true);
        OperatePanelS.instance.Tool.InitTool(ToolType.basket);

        DynamicCController.instance.showCropTarget.gameObject.SetActive(true);
        ShowCropTargetS.instance.targetTree = this;

        OperatePanelS.instance.Tool.targetCol = childFruitCollider;
    }
    /// <summary>
    /// Unripe tree: shows the time panel for this tree, records it as the last object to receive
    /// added time, and clears CardItem.canAddTime.
    /// </summary>
    IEnumerator IEDelay()
    {
        yield return null;

        DynamicCController.instance.showCropTarget.gameObject.SetActive(true);
        ShowCropTargetS.instance.targetTree = this;

        OperatePanelS.instance.TimeInfoBG.gameObject.SetActive(true);
        OperatePanelS.instance.TimeInfoBG.targetTree = this;
        OperatePanelS.instance.TimeInfoBG.ShowTime(1);

        DynamicCController.instance.lastAddTimeObj = gameObject;

        CardItem.canAddTime = false;
    }

    /// <summary>
    /// Squash-and-stretch bounce. Y scale moves at 3 per second and X at 0.5 per second through the
    /// peaks 1.2, 0.9, 1.1, 0.95 and back to 1. At 60 frames per second Y changes about 0.05 per
    /// frame, so the first rise takes about 4 frames.
    /// </summary>
    IEnumerator IEDD()
    {
        float scaleX = 1;
        float scaleY = 1;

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

        // Each loop overshoots its threshold by up to one frame's step, and X drifts independently
        // of Y, so the scale is snapped back to exactly one at the end.
        transform.localScale = Vector3.one;
    }
}
