/*
 * Drives one placed crop or tilled plot: its sprite animation, growth countdown, click handling
 * and save data. The cropItemInfo, cropType and myPos setters copy values into
 * GameController.instance.cropItemDic and rewrite the whole dictionary as JSON, the last two only
 * while canSaveDoc is true; timeNum updates the entry without writing the file. Assigning cropType
 * picks a sprite row and growth length, then restarts IEEverySecond, which counts timeNum down,
 * steps cropAnimType through three stages and may spawn a heart on ripening. IEPlay, begun in
 * Start, loops frames within the current stage's band, and OnMouseUp opens planting, harvest or
 * time-bar UI a frame later.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public class CropItem : MonoBehaviour
{
    #region 单方法
    // 由于垃圾雷的断点在改变他的值时会把最后断点设置为他改变的值 所以无法改变他
    public static bool canSaveDoc;

    #endregion
    #region 图片相关
    //该作物图片组
    public Sprite[] sprites;
    //该作物图片编号用于随时间播放
    public int spritesNum;
    /// <summary>
    /// Filled on first read of sR; a destroyed or missing component reads as null, so the getter
    /// fetches it again.
    /// </summary>
    private SpriteRenderer _sR;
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
    private LandMove _landMove;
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
    private PolygonCollider2D _PolyCol;
    #endregion
    #region 数据存取
    private CropItemInfo _cropItemInfo;
    /// <summary>
    /// The dictionary entry is found by value.cropId, not by this object's cropItemId, and a
    /// missing key throws before anything is written; unlike the other setters this one saves
    /// regardless of canSaveDoc.
    /// </summary>
    public CropItemInfo cropItemInfo
    {
        get
        {
            return _cropItemInfo;
        }
        set
        {
            _cropItemInfo = value;
            #region 子属性换为真实属性
            CropItemInfo newItem = GameController.instance.cropItemDic[value.cropId];
            newItem.cropType = value.cropType;
            newItem.pos = value.pos;
            newItem.time = value.time;
            newItem.harvest = value.harvest;
            #endregion
            #region 存档
            // JsonUtility cannot serialize a Dictionary directly, hence the Serialization wrapper;
            // the whole dictionary is rewritten on every save, not only this crop's entry.
            string CropJson = JsonUtility.ToJson(new Serialization<int, CropItemInfo>(GameController.instance.cropItemDic));
            File.WriteAllText(DontDisScript.path + "/CropItemDic"+DontDisScript.dicType, CropJson);
            #endregion

        }
    }
    //作物Id
    public int cropItemId;
    private CropType _cropType;
    public CropType cropType
    {
        get
        {
            return _cropType;
        }
        set
        {
            _cropType = value;
            // Runs before the save, so sprites and allTimeNum are set and a new countdown
            // coroutine replaces the running one on every assignment, even when the type is
            // unchanged.
            DataOfDifferType();

            #region 存档
            if (canSaveDoc)
            {
                // Writes into the shared dictionary entry, then serializes the dictionary, so the
                // saved file carries the new type.
                GameController.instance.cropItemDic[cropItemId].cropType = value;
                string CropJson = JsonUtility.ToJson(new Serialization<int, CropItemInfo>(GameController.instance.cropItemDic));
                File.WriteAllText(DontDisScript.path + "/CropItemDic" + DontDisScript.dicType, CropJson);
            }

            #endregion
        }
    }
    private Vector3 _myPos;
    public Vector3 myPos
    {
        get
        {
            return _myPos;
        }
        set
        {
            _myPos = value;
            #region 存档
            if (canSaveDoc)
            {
                GameController.instance.cropItemDic[cropItemId].pos = value;
                string CropJson = JsonUtility.ToJson(new Serialization<int, CropItemInfo>(GameController.instance.cropItemDic));
                File.WriteAllText(DontDisScript.path + "/CropItemDic" + DontDisScript.dicType, CropJson);
                //只在正确读取时展示 
                if (isGetDouble)
                {
                    // A saved move while a heart is showing returns the heart to the pool and
                    // clears isGetDouble.
                    isGetDouble = false;

                    PoolManager.Destroy(carnLove); //摧毁这个像素心
                }

            }

            #endregion
        }
    }
    private int _harvestNum;
    /// <summary>
    /// Held only in this field; nothing here copies it to the dictionary or the file.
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
        }
    }

    private int _timeNum;
    /// <summary>
    /// Updates the dictionary entry on every tick but writes no file; the new time reaches disk
    /// when a cropItemInfo, cropType or myPos assignment saves the dictionary.
    /// </summary>
    public int timeNum
    {
        get
        {
            return _timeNum;
        }
        set
        {
            _timeNum = value ;
            GameController.instance.cropItemDic[cropItemId].time = value;
        }
    }

    #region 图片播放速度动画
    private CropAnimType _cropAnimType;
    /// <summary>
    /// Set by IEEverySecond from timeNum and read by IEPlay to choose which 12-frame band of
    /// sprites to loop.
    /// </summary>
    public CropAnimType cropAnimType
    {
        get
        {
            return _cropAnimType;
        }
        set
        {
            _cropAnimType = value;
        }
    }
    //播放速度
    public static float playSpeed;

    #endregion
    #endregion

    #region 时间日志
    //要播放的0 12 24
    //注意分享图片时不包含日志时间信息
    public int allTimeNum;
    #endregion
    #region 像素心

    /// <summary>
    /// Pooled object created by PoolManager.CreatObj when the ripening roll succeeds, and returned
    /// through PoolManager.Destroy in the myPos setter.
    /// </summary>
    public GameObject carnLove;

    /// <summary>
    /// True from a successful heart roll until a saved myPos assignment removes the heart.
    /// </summary>
    public bool isGetDouble;

    #endregion
    /// <summary>
    /// Only the frame animation starts here; the countdown starts when cropType is first assigned.
    /// </summary>
    void Start()
    {
        playSpeed = 0.1f;
        //播放图片动画效果 和  收取时
        StartCoroutine(IEPlay());

    }

    IEnumerator IEPlay()
    {
        yield return null;
        // Each stage owns a band of 12 sprites, 0–11, 12–23 and 24–35, so a crop that reaches the
        // third stage needs at least 36 sprites.
        switch (cropAnimType)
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



        //randing 错开播放
        yield return new WaitForSeconds(0.1f * UnityEngine.Random.Range(0, 5));
        // The integer Random.Range(0, 5) above yields 0–4, staggering each crop's first frame by 0
        // to 0.4 seconds so neighbours don't animate in lockstep.
        while (true)
        {
            // Incremented even off-screen, while the wrap below runs only when visible, so an
            // index that drifted past the band's end snaps back to the band's start on the first
            // visible tick.
            spritesNum++;
            if (isVisible)
            {
                switch (cropAnimType)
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


                //播放最终动画
                sR.sprite = sprites[spritesNum];
            }

            // playSpeed is read on every frame, so changing it affects all crops from their next
            // frame.
            yield return new WaitForSeconds(playSpeed);

        }
    }


    private Coroutine everySecondCoroutine;
    /// <summary>
    /// Maps each type to its row of ResManager.instance.cropSprites, shows that row's first frame
    /// and sets allTimeNum; a type matching no case keeps the previous sprites and allTimeNum.
    /// timeNum itself is not reset.
    /// </summary>
    private void DataOfDifferType()
    {
        switch (cropType)
        {
            case CropType.gengdi:
                sR.sprite = ResManager.instance.cropSprites[0][0];
                sprites = ResManager.instance.cropSprites[0];
                allTimeNum = 60;
                break;
            case CropType.xiaomai:
                sR.sprite = ResManager.instance.cropSprites[1][0];
                sprites = ResManager.instance.cropSprites[1];
                allTimeNum = 60;
                break;
            case CropType.baoxincai:
                sR.sprite = ResManager.instance.cropSprites[2][0];
                sprites = ResManager.instance.cropSprites[2];
                allTimeNum = 120;
                break;
            case CropType.youcaihua:
                sR.sprite = ResManager.instance.cropSprites[3][0];
                sprites = ResManager.instance.cropSprites[3];
                allTimeNum = 300;
                break;
            case CropType.fanqie:
                sR.sprite = ResManager.instance.cropSprites[4][0];
                sprites = ResManager.instance.cropSprites[4];
                allTimeNum = 600;
                break;
            case CropType.mianhua:
                sR.sprite = ResManager.instance.cropSprites[5][0];
                sprites = ResManager.instance.cropSprites[5];
                allTimeNum = 900;
                break;
            case CropType.qingjiao:
                sR.sprite = ResManager.instance.cropSprites[6][0];
                sprites = ResManager.instance.cropSprites[6];
                allTimeNum = 1800;
                break;
            case CropType.putao:
                sR.sprite = ResManager.instance.cropSprites[7][0];
                sprites = ResManager.instance.cropSprites[7];
                allTimeNum = 2700;
                break;
            case CropType.xunyicao:
                sR.sprite = ResManager.instance.cropSprites[8][0];
                sprites = ResManager.instance.cropSprites[8];
                allTimeNum = 3600;
                break;
            case CropType.lanmei:
                sR.sprite = ResManager.instance.cropSprites[9][0];
                sprites = ResManager.instance.cropSprites[9];
                allTimeNum = 4800;
                break;
            case CropType.nangua:
                sR.sprite = ResManager.instance.cropSprites[10][0];
                sprites = ResManager.instance.cropSprites[10];
                allTimeNum = 6000;
                break;
            case CropType.xiangrikui:
                sR.sprite = ResManager.instance.cropSprites[11][0];
                sprites = ResManager.instance.cropSprites[11];
                allTimeNum = 7200;
                break;
        }

        // Keeps one countdown per crop; without the stop, each assignment would add another
        // coroutine and timeNum would fall faster.
        if (everySecondCoroutine != null)
        {
            StopCoroutine(everySecondCoroutine);
        }
        everySecondCoroutine = StartCoroutine(IEEverySecond());
    }

    /// <summary>
    /// The first tick runs at once, with no wait, so each cropType assignment immediately subtracts
    /// from timeNum; later ticks come every growSpeed seconds.
    /// </summary>
    IEnumerator IEEverySecond()
    {
        while (true)
        {
            // Both subtractions go through the timeNum setter. Example: timeNum 10 and
            // pauseSecondTime 3 leave 6 after this tick.
            timeNum = timeNum - 1;

            //若在该1秒内关闭了 游戏则再扣掉溢出的那段时间
            timeNum = timeNum - GameController.pauseSecondTime;


            if (timeNum > allTimeNum / 2)
            {
                cropAnimType = CropAnimType.firstAnimType;
            }
            else if (timeNum > 0)
            {
                cropAnimType = CropAnimType.twoAnimType;
            }
            else
            {
                //若为耕地就打破时间的计算
                if (cropType == CropType.gengdi)
                {
                    // Ends the coroutine for tilled ground without clamping timeNum or entering
                    // the third stage.
                    break;
                }

                // From here every path breaks, so the countdown ends on the ripening tick; a later
                // cropType assignment runs one more tick, clamps again and can roll the heart
                // again.
                cropAnimType = CropAnimType.threeAnimType;
                // Clamps an overshoot such as -4 to 0 in both the field and the dictionary, which
                // is what the timeNum <= 0 harvest check in OnMouseUp reads.
                timeNum = 0;
                #region 关闭时间条
                // Hides the shared time bar when any crop ripens, whichever crop the bar is
                // showing.
                if (OperatePanelS.instance.TimeInfoBG.gameObject.activeSelf)
                {
                    OperatePanelS.instance.TimeInfoBG.gameObject.SetActive(false);
                }
                #endregion

                #region  判断像素心
                //提前退出的作物同样可获得

                if (GameController.instance.needSaveTime.carnTime <= 0 || !ReadDicLoading.instance.allDicReadOver)
                {
                    // With no carn time left, or while dictionaries are still loading, the crop
                    // ripens without a roll.
                    break;
                }

                // One roll per ripening: carnLevel 1 gives 5%, 2 gives 10%, and any other value, 0
                // included, gives 30%.
                if (GameController.instance.onlyNumId.carnLevel == 1)
                {
                    //1/20的几率获得
                    if (UnityEngine.Random.Range(0f, 1f) < 0.05f)
                    {
                        isGetDouble = true;

                        // Placed half a unit above the crop.
                        carnLove = PoolManager.CreatObj("Prefabs/ToolPrefabs/CarnLove");
                        carnLove.transform.position = transform.position + Vector3.up * 0.5f;
                    }
                    break;

                }
                else if( GameController.instance.onlyNumId.carnLevel == 2)
                {
                    //1/10的几率获得
                    if (UnityEngine.Random.Range(0f, 1f) < 0.1f)
                    {
                        isGetDouble = true;

                        carnLove = PoolManager.CreatObj("Prefabs/ToolPrefabs/CarnLove");
                        carnLove.transform.position = transform.position + Vector3.up * 0.5f;
                    }
                    break;

                }
                else
                {
                    //3/10的几率获得 100% 稍微缩短时间 
                    if (UnityEngine.Random.Range(0f, 1f) < 0.3f)
                    {
                        isGetDouble = true;

                        carnLove = PoolManager.CreatObj("Prefabs/ToolPrefabs/CarnLove");
                        carnLove.transform.position = transform.position + Vector3.up * 0.5f;
                    }
                    break;
                }
                #endregion
            }

            yield return new WaitForSeconds(GameController.instance.growSpeed);
        }
    }
    /// <summary>
    /// Unity calls these when the renderer enters or leaves any camera's view; IEPlay uses the flag
    /// to skip sprite swaps off-screen.
    /// </summary>
    private void OnBecameVisible()
    {
        isVisible = true;
    }

    private void OnBecameInvisible()
    {
        isVisible = false;
    }

    private bool isVisible;
    /// <summary>
    /// Needs a collider, such as PolyCol, to receive mouse events; the click is ignored while
    /// editing, dragging a card, after a camera move or over UI.
    /// </summary>
    void OnMouseUp()
    {

        //若正在编辑状态 或 摇杉状态中 或者 拖动卡片中 或镜头俯视抬起时 或者点击的是UI 都禁止点击 
        if (OperatePanelS.instance.isOnEdit || CameraMoveAndSize.cameraHasMoved || CardItem.isOnDragCard || OperatePanelS.instance.isOperateUp
            || GameController.ClickOverIsUIOrObj())
        {
            return;
        }


        //播放音效
        AudioController.Play(Resources.Load<AudioClip>("AudioRes/Tool/cropgrass"), Vector3.zero, false, DontDisScript.instance.otherVolume);

        //点击耕地时
        if (cropType == CropType.gengdi)
        {
            // Remembers the last tilled plot clicked for CameraMoveAndSize.
            CameraMoveAndSize.instance.clickLastGengDi = gameObject;

            //短暂延时避免同时出现两个物体
            StartCoroutine("IEDelay", 1);
            // IEDD starts from scale 1 and ends at Vector3.one, whatever the scale was before the
            // click.
            StartCoroutine(IEDD());

            //开启耕地卡片
            if (RepertoryPanel.instance.nowShowCardTypeObj != RepertoryPanel.instance.cropCardsDown)
            {
                RepertoryPanel.instance.nowShowCardTypeObj = RepertoryPanel.instance.cropCardsDown;
            }
        }
        else
        {
            //弹出显示
            sR.material = DynamicCController.instance.outLine;
            //弹出动画
            StartCoroutine(IEDD());


            //时间小于0可收割作物
            if (timeNum <= 0)
            {
                //可收割时
                StartCoroutine(IEDelayNull());


                //开启收割（开启默认来源的收割卡片）
                if (RepertoryPanel.instance.nowShowCardTypeObj != RepertoryPanel.instance.cropCardsDown)
                {
                    RepertoryPanel.instance.nowShowCardTypeObj = RepertoryPanel.instance.cropCardsDown;
                }
            }
            else
            {

                //开启作物默认卡片
                if (RepertoryPanel.instance.nowShowCardTypeObj != RepertoryPanel.instance.functionCardsDown)
                {
                    RepertoryPanel.instance.nowShowCardTypeObj = RepertoryPanel.instance.functionCardsDown;
                }

                //短暂延时避免同时出现两个物体
                StartCoroutine("IEDelay", 2);

            }

        }

    }

    /// <summary>
    /// Shows harvest tools and the target frame one frame after the click;
    /// ShowCropTargetS.instance.targetCrop is shared, so the last crop clicked wins.
    /// </summary>
    IEnumerator IEDelayNull()
    {
        yield return null;

        //开肥料显示 
        OperatePanelS.instance.HarvestToolBG.SetActive(true);
        //开启收割图片
        OperatePanelS.instance.Tool.InitTool(ToolType.sickle);

        //展示可收割框
        DynamicCController.instance.showCropTarget.gameObject.SetActive(true);
        ShowCropTargetS.instance.targetCrop = this;
        //设置锚物体用于作物条防止遮挡（后采用触发确定的方式规避这一点）
        OperatePanelS.instance.Tool.targetCol = PolyCol;
    }

    /// <summary>
    /// num 1 shows the planting target for tilled ground; any other value shows the fertilizer
    /// target and the time bar for a growing crop.
    /// </summary>
    IEnumerator IEDelay(int num)
    {
        yield return null;
        if (num == 1) //普通地形时
        {
            sR.material = DynamicCController.instance.outLine;//设置描边 表示选中了

            //展示可种植框
            DynamicCController.instance.showCropTarget.gameObject.SetActive(true);
            ShowCropTargetS.instance.targetCrop = this;
            //选中了别的后地形卡片时也要关闭
            CardItem.canPlant = false;
        }
        else  //作物时间条
        {
            //展示下方的可施肥框
            DynamicCController.instance.showCropTarget.gameObject.SetActive(true);
            ShowCropTargetS.instance.targetCrop = this;

            //展示时间条

            OperatePanelS.instance.TimeInfoBG.gameObject.SetActive(true);
            // The time bar reads this crop's timing through targetCrop until another crop replaces
            // it.
            OperatePanelS.instance.TimeInfoBG.targetCrop = this;
            //激活他方法内部自动激活子物体 不存档
            OperatePanelS.instance.TimeInfoBG.ShowTime(0);

            DynamicCController.instance.lastAddTimeObj = gameObject;

            //选中了别的添加时间卡片也不能继续点击使用
            CardItem.canAddTime = false;
        }
    }

    /// <summary>
    /// Squash-and-stretch bounce: Y moves six times as fast as X, 3 against 0.5 per second. Y rises
    /// past 1.2, falls below 0.9, rises past 1.1, falls below 0.95 and rises past 1; rising from 1
    /// to 1.2 takes about 0.067 s at 3 per second.
    /// </summary>
    IEnumerator IEDD()
    {
        float scaleX = 1f;
        float scaleY = 1f;
        do
        {
            yield return null;
            scaleX += Time.deltaTime * 0.5f;
            scaleY += Time.deltaTime * 3;
            transform.localScale = new Vector3(scaleX, scaleY, 1);
        }
        while (!(scaleY > 1.2f));
        do
        {
            yield return null;

            scaleX -= Time.deltaTime * 0.5f;
            scaleY -= Time.deltaTime * 3;

            transform.localScale = new Vector3(scaleX, scaleY, 1);
        }
        while (!(scaleY < 0.9f));
        do
        {
            yield return null;
            scaleX += Time.deltaTime * 0.5f;
            scaleY += Time.deltaTime * 3;
            transform.localScale = new Vector3(scaleX, scaleY, 1);
        }
        while (!(scaleY > 1.1f));
        do
        {
            yield return null;

            scaleX -= Time.deltaTime * 0.5f;
            scaleY -= Time.deltaTime * 3;
            transform.localScale = new Vector3(scaleX, scaleY, 1);
        }
        while (!(scaleY < 0.95f));
        do
        {
            yield return null;
            scaleX += Time.deltaTime * 0.5f;
            scaleY += Time.deltaTime * 3;
            transform.localScale = new Vector3(scaleX, scaleY, 1);
        }
        while (!(scaleY > 1f));


        //修正大小
        transform.localScale = Vector3.one;
    }
}
