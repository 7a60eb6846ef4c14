/*
 * Loads and holds the game's shared sprites and audio clips, and registers the house-item
 * catalogue, all reached through one static instance that Awake sets. Start runs IELS, which fills
 * the crop, livestock-house, livestock and tree tables, loads two clips, and then chains into
 * IELoadMInfo. IELoadMInfo builds every MGridItemInfo entry, adds each one to
 * MasterHouseUIController.mGriditemDic and switches to scene 1. LoadTwo later loads the map, tool
 * and UI sprites and sets loadResOver when it is done, while LoadOrRelease loads or drops three
 * optional sprite groups on request. IEUU is started alongside IELS and loops without end; once a
 * minute, in the scene named GameGoOn, it nulls the table rows that no land or house uses and asks
 * Unity to unload unused assets.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System.Collections.Generic;

/// <summary>
/// A MonoBehaviour, so Unity calls Awake and Start on it, and every coroutine it starts runs on
/// this component. Deactivating or destroying its GameObject stops all of those coroutines,
/// including the endless IEUU loop.
/// </summary>
public class ResManager : MonoBehaviour
{
    /// <summary>
    /// Assigned in Awake. A script that reads it before this object's Awake has run sees null. If
    /// more than one ResManager is awake, the one whose Awake ran last overwrites the others.
    /// </summary>
    public static ResManager instance;
    /// <summary>
    /// 农作物图片
    /// </summary>
    public Sprite[][] cropSprites;
    /// <summary>
    /// 树木
    /// </summary>
    public Sprite[][] treeSprites;
    /// <summary>
    /// 畜牧棚
    /// </summary>
    public Sprite[][] livestockHuoseSprites;
    /// <summary>
    /// 禽类家畜类
    /// </summary>
    public Sprite[][] lovestockSprites;
    /// <summary>
    /// 浇水动画
    /// </summary>
    public Sprite[] jiaoShui;
    /// <summary>
    /// 除草动画
    /// </summary>
    public Sprite[] zaCao;
    /// <summary>
    /// 地图土地资源
    /// </summary>
    public Sprite[][] mapLand;
    /// <summary>
    /// 读取精灵
    /// </summary>
    public Sprite[][] spiritSprites;
    /// <summary>
    /// 倒计时结束信息
    /// </summary>
    public Sprite[] cropTimeInfo;
    /// <summary>
    /// 水里鱼
    /// </summary>
    public Sprite[] fishs;
    /// <summary>
    /// 乌云动画
    /// </summary>
    public Sprite[] cloud;

    /// <summary>
    /// 小麦成熟金币
    /// </summary>
    public Sprite[] coinSprites;
    /// <summary>
    /// 蔬菜花成熟树叶
    /// </summary>
    public Sprite[] leafSprites;

    /// <summary>
    /// On/off button pairs, filled in IELT's fourth step from the SpriteRenderer of prefabs under
    /// SpritePre/UILoad rather than from sprite assets. The prefab numbers do not follow the
    /// pairing: UI_26 supplies functionButtonOn and UI_23 supplies functionButtonOff.
    /// </summary>
    public Sprite functionButtonOn;
    public Sprite functionButtonOff;
    public Sprite cropButtonOn;
    public Sprite cropButtonOff;
    public Sprite livestockButtonOn;
    public Sprite livestockButtonOff;

    /// <summary>
    /// Loaded directly as Sprite assets from UIRes/materhouse/A, with suffix 1 for On and 2 for
    /// Off. Resources.Load returns null for a missing path, so any of these can be null without
    /// IELT stopping.
    /// </summary>
    public Sprite fButtonOn;
    public Sprite fButtonOff;
    public Sprite aButtonOn;
    public Sprite aButtonOff;
    public Sprite dButtonOn;
    public Sprite dButtonOff;
    public Sprite oButtonOn;
    public Sprite oButtonOff;

    /// <summary>
    /// Plain Sprite assets loaded in IELT's last step from NormalUI/UI/Coin1 to Coin3.
    /// </summary>
    public Sprite coin1;
    public Sprite coin2;
    public Sprite coin3;
    /// <summary>
    /// Taken from the SpriteRenderer on prefabs dd1 to dd8. Unlike direct sprite loads, a missing
    /// prefab makes GetComponent run on null and throws, which ends IELT before loadResOver turns
    /// true.
    /// </summary>
    public Sprite dd1;
    public Sprite dd2;
    public Sprite dd3;
    public Sprite dd4;
    public Sprite dd5;
    public Sprite dd6;
    public Sprite dd7;
    public Sprite dd8;

    /// <summary>
    /// Every sprite in OtherPic/SYS1, loaded in IELT's last step.
    /// </summary>
    public Sprite[] sysBuy;
    /// <summary>
    /// Every sprite in OtherPic/SYS2, loaded right after sysBuy.
    /// </summary>
    public Sprite[] sysAndDD;
    /// <summary>
    /// Single sprites from the ACoin and ALeaf prefabs' SpriteRenderer, loaded in IELT's last step.
    /// </summary>
    public Sprite coinSprite;
    public Sprite leafSprite;
    /// <summary>
    /// Every sprite in OtherPic/DDStart. It is the last load before loadResOver is set.
    /// </summary>
    public Sprite[] ddStart;

    /// <summary>
    /// Filled only by LoadOrRelease(1, true) and set back to null by LoadOrRelease(1, false). Until
    /// the first load it is null.
    /// </summary>
    public Sprite[] buyBGs;
    /// <summary>
    /// Filled and cleared only through LoadOrRelease with num 2.
    /// </summary>
    public Sprite[] upLevel;
    /// <summary>
    /// coinUp and coinDown are loaded and cleared together, only through LoadOrRelease with num 3,
    /// from cangku/A/4 and cangku/A/5.
    /// </summary>
    public Sprite[] coinUp;
    public Sprite[] coinDown;


    public AudioClip bGM1;
    /// <summary>
    /// Assigned at the end of IELS from AudioRes/BG/DingDan. Resources.Load yields null if the clip
    /// is absent.
    /// </summary>
    public AudioClip dingDan;
    /// <summary>
    /// Assigned in the same step as dingDan, from AudioRes/BG/CangKu.
    /// </summary>
    public AudioClip cangKu;

    /// <summary>
    /// False by default and reset to false by LoadTwo. It becomes true only on the last line of
    /// IELT, so a caller can poll it to know every LoadTwo sprite is in place. If IELT throws
    /// partway, it stays false.
    /// </summary>
    public bool loadResOver;
    /// <summary>
    /// Unity runs every Awake of the objects present at scene load before any Start. Setting
    /// instance here therefore lets other scripts use ResManager.instance in their own Start.
    /// </summary>
    private void Awake()
    {
        // Plain overwrite with no check for an existing instance, so the last ResManager to wake
        // becomes the one that other scripts see.
        instance = this;
    }
    //进入界面进行图片读取
    void Start()
    {
        // IELS spreads its loading over several frames through yield return null, so Start returns
        // at once and the tables fill in on the following frames.
        StartCoroutine(IELS());
    }
    /// <summary>
    /// 读取精灵图片
    /// </summary>
    /// <returns></returns>
    IEnumerator IELS()
    {
        // IEUU is started first and is not waited on; it runs beside IELS, and its first 60-second
        // wait counts from this frame.
        StartCoroutine(IEUU());
        //将农作物图片读取
        Sprite[] gengdi = Resources.LoadAll<Sprite>("Pictures/TerrainLands/FarmLand/gengdi");
        // The null locals only fix each crop's slot in the table. Every crop row except row 0
        // starts as null, so code that reads a crop row must handle null.
        Sprite[] xiaomai = null;
        Sprite[] baoxincai = null;
        Sprite[] youcaihua = null;
        Sprite[] fanqie = null;
        Sprite[] mianhua = null;
        Sprite[] qingjiao = null;
        Sprite[] putao = null;
        Sprite[] xunyicao = null;
        Sprite[] lanmei = null;
        Sprite[] nangua = null;
        Sprite[] xiangrikui = null;
        // The position in this initializer is the row index that IEUU uses. For example, fanqie is
        // fifth, so cropSprites[4] is the row IEUU clears when no land has CropType.fanqie.
        cropSprites = new Sprite[][] { gengdi, xiaomai, baoxincai, youcaihua, fanqie, mianhua, qingjiao, putao, xunyicao, lanmei, nangua, xiangrikui};
        // Each yield return null resumes the coroutine on the next frame, so each table is built
        // in its own frame.
        yield return null;
        //将畜牧棚数据读取
        Sprite[] chickenHouse = null;
        Sprite[] cowHouse = null;
        Sprite[] beeHouse = null;
        Sprite[] pigHouse = null;
        Sprite[] sheepHouse = null;
        Sprite[] alpacaHouse = null;
        // Index 0 is chickenHouse and index 5 is alpacaHouse, matching the LivestockHouseType
        // cases in IEUU that clear these slots.
        livestockHuoseSprites = new Sprite[][] { chickenHouse, cowHouse, beeHouse, pigHouse, sheepHouse, alpacaHouse };
        yield return null;
        //将禽类家畜数据读取
        Sprite[] chicken = null;
        Sprite[] cow = null;
        Sprite[] bee = null;
        Sprite[] pig = null;
        Sprite[] sheep = null;
        Sprite[] alpaca = null;
        // The initializer order must stay in step with livestockHuoseSprites, because IEUU clears
        // both tables at one shared index.
        lovestockSprites = new Sprite[][] { chicken, cow, bee, pig, sheep, alpaca };
        // Two yields in a row, so the tree table is built two frames after the livestock table.
        yield return null;
        yield return null;
        //植物读取
        Sprite[] pingGuo = null;
        Sprite[] keKe = null;
        Sprite[] huoLongGuo = null;
        Sprite[] mangGuo = null;
        Sprite[] renSheng = null;
        // treeSprites[0] is pingGuo and treeSprites[4] is renSheng.
        treeSprites = new Sprite[][] { pingGuo,keKe,huoLongGuo,mangGuo,renSheng };
        yield return null;
        //引导BGM加载
        dingDan = Resources.Load<AudioClip>("AudioRes/BG/DingDan");
        cangKu= Resources.Load<AudioClip>("AudioRes/BG/CangKu");
        // IELoadMInfo runs as a separate coroutine and IELS ends immediately after starting it.
        // The end of IELS therefore does not mean the catalogue is registered; the switch to scene
        // 1 happens inside IELoadMInfo.
        StartCoroutine(IELoadMInfo());
    }

    /// <summary>
    /// Works in three phases. It first constructs every catalogue entry into locals over three
    /// frames, then yields, then adds the entries to MasterHouseUIController.mGriditemDic in three
    /// batches split by yields, and finally loads scene 1. An exception anywhere ends the
    /// coroutine, and LoadScene(1) is then never reached.
    /// </summary>
    IEnumerator IELoadMInfo()
    {
        //一体化家具区
        MGridItemInfo item1 = new MGridItemInfo(1001,"床头柜1a", "Pictures/CardPictures/HouseCards/Furnitures/ctg1a", "ctg1a", 1, "11111", MGridType.FType, MGridNum.OneOne,1800, GradeType.two, true, 9);
        // Inside each lettered run only the first entry passes a nonzero last argument, and that
        // value equals the number of entries in the run. ctg1a to ctg1i is nine entries, so item1
        // passes 9 and the other eight pass 0. Adding a variant changes the count if the pattern
        // is to hold.
        MGridItemInfo item2 = new MGridItemInfo(1002, "床头柜1b", "Pictures/CardPictures/HouseCards/Furnitures/ctg1b", "ctg1b", 1, "2222", MGridType.FType, MGridNum.OneOne, 1800,GradeType.two,true, 0);
        MGridItemInfo item3 = new MGridItemInfo(1003, "床头柜1c", "Pictures/CardPictures/HouseCards/Furnitures/ctg1c", "ctg1c", 1, "11111", MGridType.FType, MGridNum.OneOne, 1800, GradeType.two,true, 0);
        MGridItemInfo item4 = new MGridItemInfo(1004, "床头柜1d", "Pictures/CardPictures/HouseCards/Furnitures/ctg1d", "ctg1d", 1, "2222", MGridType.FType, MGridNum.OneOne, 1800,GradeType.two,  true, 0);
        MGridItemInfo item5 = new MGridItemInfo(1005, "床头柜1e", "Pictures/CardPictures/HouseCards/Furnitures/ctg1e", "ctg1e", 1, "11111", MGridType.FType, MGridNum.OneOne, 1800, GradeType.two, true, 0);
        MGridItemInfo item6 = new MGridItemInfo(1006, "床头柜1f", "Pictures/CardPictures/HouseCards/Furnitures/ctg1f", "ctg1f", 1, "2222", MGridType.FType, MGridNum.OneOne, 1800, GradeType.two, true, 0);
        MGridItemInfo item7 = new MGridItemInfo(1007, "床头柜1g", "Pictures/CardPictures/HouseCards/Furnitures/ctg1g", "ctg1g", 1, "11111", MGridType.FType, MGridNum.OneOne, 1800, GradeType.two, true, 0);
        MGridItemInfo item8 = new MGridItemInfo(1008, "床头柜1h", "Pictures/CardPictures/HouseCards/Furnitures/ctg1h", "ctg1h", 1, "2222", MGridType.FType, MGridNum.OneOne, 1800,GradeType.two,true, 0);
        MGridItemInfo item9 = new MGridItemInfo(1009, "床头柜1i", "Pictures/CardPictures/HouseCards/Furnitures/ctg1i", "ctg1i", 1, "2222", MGridType.FType, MGridNum.OneOne, 1800,GradeType.two, true, 0);

        // The second run, IDs 1010 to 1018, follows the same layout: nine entries, with 9 on ctg2a
        // and 0 on the rest. It differs from the first run only in the number argument passed
        // before GradeType.two.
        MGridItemInfo item10 = new MGridItemInfo(1010, "床头柜2a", "Pictures/CardPictures/HouseCards/Furnitures/ctg2a", "ctg2a", 1, "11111", MGridType.FType, MGridNum.OneOne,2000,GradeType.two,true, 9);
        MGridItemInfo item11 = new MGridItemInfo(1011, "床头柜2b", "Pictures/CardPictures/HouseCards/Furnitures/ctg2b", "ctg2b", 1, "2222", MGridType.FType, MGridNum.OneOne, 2000,GradeType.two,true, 0);
        MGridItemInfo item12 = new MGridItemInfo(1012, "床头柜2c", "Pictures/CardPictures/HouseCards/Furnitures/ctg2c", "ctg2c", 1, "11111", MGridType.FType, MGridNum.OneOne, 2000,GradeType.two,true, 0);
        MGridItemInfo item13 = new MGridItemInfo(1013, "床头柜2d", "Pictures/CardPictures/HouseCards/Furnitures/ctg2d", "ctg2d", 1, "2222", MGridType.FType, MGridNum.OneOne, 2000,GradeType.two, true, 0);
        MGridItemInfo item14 = new MGridItemInfo(1014, "床头柜2e", "Pictures/CardPictures/HouseCards/Furnitures/ctg2e", "ctg2e", 1, "11111", MGridType.FType, MGridNum.OneOne, 2000,GradeType.two, true, 0);
        MGridItemInfo item15 = new MGridItemInfo(1015, "床头柜2f", "Pictures/CardPictures/HouseCards/Furnitures/ctg2f", "ctg2f", 1, "2222", MGridType.FType, MGridNum.OneOne, 2000,GradeType.two, true, 0);
        MGridItemInfo item16 = new MGridItemInfo(1016, "床头柜2g", "Pictures/CardPictures/HouseCards/Furnitures/ctg2g", "ctg2g", 1, "11111", MGridType.FType, MGridNum.OneOne, 2000, GradeType.two, true, 0);
        MGridItemInfo item17 = new MGridItemInfo(1017, "床头柜2h", "Pictures/CardPictures/HouseCards/Furnitures/ctg2h", "ctg2h", 1, "2222", MGridType.FType, MGridNum.OneOne, 2000, GradeType.two, true, 0);
        MGridItemInfo item18 = new MGridItemInfo(1018, "床头柜2i", "Pictures/CardPictures/HouseCards/Furnitures/ctg2i", "ctg2i", 1, "2222", MGridType.FType, MGridNum.OneOne, 2000, GradeType.two, true, 0);

        // Beds, IDs 1101 to 1118, come in three runs of six (c1, c2 and c3). Each run's 'a' entry
        // carries 6. All pass MGridNum.TwoThree and false in the boolean position, unlike the
        // bedside runs above, which pass true.
        MGridItemInfo item20 = new MGridItemInfo(1101, "床1a", "Pictures/CardPictures/HouseCards/Furnitures/c1a", "c1a", 1, "chuang1", MGridType.FType, MGridNum.TwoThree, 4000, GradeType.two, false, 6);
        MGridItemInfo item21 = new MGridItemInfo(1102, "床1b", "Pictures/CardPictures/HouseCards/Furnitures/c1b", "c1b", 1, "chuang1", MGridType.FType, MGridNum.TwoThree, 4000, GradeType.two, false, 0);
        MGridItemInfo item22 = new MGridItemInfo(1103, "床1c", "Pictures/CardPictures/HouseCards/Furnitures/c1c", "c1c", 1, "chuang1", MGridType.FType, MGridNum.TwoThree, 4000, GradeType.two, false, 0);
        MGridItemInfo item23 = new MGridItemInfo(1104, "床1d", "Pictures/CardPictures/HouseCards/Furnitures/c1d", "c1d", 1, "chuang1", MGridType.FType, MGridNum.TwoThree, 4000, GradeType.two, false, 0);
        MGridItemInfo item24 = new MGridItemInfo(1105, "床1e", "Pictures/CardPictures/HouseCards/Furnitures/c1e", "c1e", 1, "chuang1", MGridType.FType, MGridNum.TwoThree, 4000, GradeType.two, false, 0);
        MGridItemInfo item25 = new MGridItemInfo(1106, "床1f", "Pictures/CardPictures/HouseCards/Furnitures/c1f", "c1f", 1, "chuang1", MGridType.FType, MGridNum.TwoThree, 4000, GradeType.two, false, 0);
        // The c2 run starts here. It keeps the six-entry layout and changes only the number before
        // GradeType.two, from 4000 to 3500.
        MGridItemInfo item26 = new MGridItemInfo(1107, "床2a", "Pictures/CardPictures/HouseCards/Furnitures/c2a", "c2a", 1, "chuang1", MGridType.FType, MGridNum.TwoThree,3500,GradeType.two, false, 6);
        MGridItemInfo item27 = new MGridItemInfo(1108, "床2b", "Pictures/CardPictures/HouseCards/Furnitures/c2b", "c2b", 1, "chuang1", MGridType.FType, MGridNum.TwoThree, 3500, GradeType.two, false, 0);
        MGridItemInfo item28 = new MGridItemInfo(1109, "床2c", "Pictures/CardPictures/HouseCards/Furnitures/c2c", "c2c", 1, "chuang1", MGridType.FType, MGridNum.TwoThree, 3500, GradeType.two, false, 0);
        MGridItemInfo item29 = new MGridItemInfo(1110, "床2d", "Pictures/CardPictures/HouseCards/Furnitures/c2d", "c2d", 1, "chuang1", MGridType.FType, MGridNum.TwoThree, 3500, GradeType.two, false, 0);
        MGridItemInfo item30 = new MGridItemInfo(1111, "床2e", "Pictures/CardPictures/HouseCards/Furnitures/c2e", "c2e", 1, "chuang1", MGridType.FType, MGridNum.TwoThree, 3500, GradeType.two, false, 0);
        MGridItemInfo item31 = new MGridItemInfo(1112, "床2f", "Pictures/CardPictures/HouseCards/Furnitures/c2f", "c2f", 1, "chuang1", MGridType.FType, MGridNum.TwoThree, 3500, GradeType.two, false, 0);
        // The c3 run repeats the layout with 3000 in that position. IDs continue without gaps
        // through 1118.
        MGridItemInfo item32 = new MGridItemInfo(1113, "床3a", "Pictures/CardPictures/HouseCards/Furnitures/c3a", "c3a", 1, "chuang1", MGridType.FType, MGridNum.TwoThree,3000,GradeType.two, false, 6);
        MGridItemInfo item33 = new MGridItemInfo(1114, "床3b", "Pictures/CardPictures/HouseCards/Furnitures/c3b", "c3b", 1, "chuang1", MGridType.FType, MGridNum.TwoThree, 3000,GradeType.two, false, 0);
        MGridItemInfo item34 = new MGridItemInfo(1115, "床3c", "Pictures/CardPictures/HouseCards/Furnitures/c3c", "c3c", 1, "chuang1", MGridType.FType, MGridNum.TwoThree, 3000, GradeType.two, false, 0);
        MGridItemInfo item35 = new MGridItemInfo(1116, "床3d", "Pictures/CardPictures/HouseCards/Furnitures/c3d", "c3d", 1, "chuang1", MGridType.FType, MGridNum.TwoThree, 3000, GradeType.two, false, 0);
        MGridItemInfo item36 = new MGridItemInfo(1117, "床3e", "Pictures/CardPictures/HouseCards/Furnitures/c3e", "c3e", 1, "chuang1", MGridType.FType, MGridNum.TwoThree, 3000, GradeType.two, false, 0);
        MGridItemInfo item37 = new MGridItemInfo(1118, "床3f", "Pictures/CardPictures/HouseCards/Furnitures/c3f", "c3f", 1, "chuang1", MGridType.FType, MGridNum.TwoThree,3000, GradeType.two, false, 0);

        // IDs 1201 to 1224 form three runs of eight (yg1, yg2 and yg3). Each run's first entry
        // passes 8, and all entries use MGridNum.OneTwo with false.
        MGridItemInfo item40 = new MGridItemInfo(1201, "衣柜1a", "Pictures/CardPictures/HouseCards/Furnitures/yg1a", "yg1a", 1, "3333", MGridType.FType, MGridNum.OneTwo, 3600, GradeType.two, false, 8);
        MGridItemInfo item41 = new MGridItemInfo(1202, "衣柜1b", "Pictures/CardPictures/HouseCards/Furnitures/yg1b", "yg1b", 1, "3333", MGridType.FType, MGridNum.OneTwo, 3600, GradeType.two, false, 0);
        MGridItemInfo item42 = new MGridItemInfo(1203, "衣柜1c", "Pictures/CardPictures/HouseCards/Furnitures/yg1c", "yg1c", 1,  "3333", MGridType.FType, MGridNum.OneTwo, 3600,GradeType.two, false, 0);
        MGridItemInfo item43 = new MGridItemInfo(1204, "衣柜1d", "Pictures/CardPictures/HouseCards/Furnitures/yg1d", "yg1d", 1, "3333", MGridType.FType, MGridNum.OneTwo, 3600,GradeType.two, false, 0);
        MGridItemInfo item44 = new MGridItemInfo(1205, "衣柜1e", "Pictures/CardPictures/HouseCards/Furnitures/yg1e", "yg1e", 1, "3333", MGridType.FType, MGridNum.OneTwo, 3600, GradeType.two, false, 0);
        MGridItemInfo item45 = new MGridItemInfo(1206, "衣柜1f", "Pictures/CardPictures/HouseCards/Furnitures/yg1f", "yg1f", 1, "3333", MGridType.FType, MGridNum.OneTwo, 3600,GradeType.two, false, 0);
        MGridItemInfo item46 = new MGridItemInfo(1207, "衣柜1g", "Pictures/CardPictures/HouseCards/Furnitures/yg1g", "yg1g", 1, "3333", MGridType.FType, MGridNum.OneTwo, 3600, GradeType.two, false, 0);
        MGridItemInfo item47 = new MGridItemInfo(1208, "衣柜1h", "Pictures/CardPictures/HouseCards/Furnitures/yg1h", "yg1h", 1, "3333", MGridType.FType, MGridNum.OneTwo, 3600,GradeType.two, false, 0);
        // The yg2 run, IDs 1209 to 1216, passes 4200 where yg1 passed 3600.
        MGridItemInfo item48 = new MGridItemInfo(1209, "衣柜2a", "Pictures/CardPictures/HouseCards/Furnitures/yg2a", "yg2a", 1, "3333", MGridType.FType, MGridNum.OneTwo, 4200, GradeType.two, false, 8);
        MGridItemInfo item49 = new MGridItemInfo(1210, "衣柜2b", "Pictures/CardPictures/HouseCards/Furnitures/yg2b", "yg2b", 1, "3333", MGridType.FType, MGridNum.OneTwo, 4200, GradeType.two, false, 0);
        MGridItemInfo item50 = new MGridItemInfo(1211, "衣柜2c", "Pictures/CardPictures/HouseCards/Furnitures/yg2c", "yg2c", 1, "3333", MGridType.FType, MGridNum.OneTwo, 4200, GradeType.two, false, 0);
        MGridItemInfo item51 = new MGridItemInfo(1212, "衣柜2d", "Pictures/CardPictures/HouseCards/Furnitures/yg2d", "yg2d", 1, "3333", MGridType.FType, MGridNum.OneTwo, 4200, GradeType.two, false, 0);
        MGridItemInfo item52 = new MGridItemInfo(1213, "衣柜2e", "Pictures/CardPictures/HouseCards/Furnitures/yg2e", "yg2e", 1, "3333", MGridType.FType, MGridNum.OneTwo, 4200, GradeType.two, false, 0);
        MGridItemInfo item53 = new MGridItemInfo(1214, "衣柜2f", "Pictures/CardPictures/HouseCards/Furnitures/yg2f", "yg2f", 1, "3333", MGridType.FType, MGridNum.OneTwo, 4200,GradeType.two, false, 0);
        MGridItemInfo item54 = new MGridItemInfo(1215, "衣柜2g", "Pictures/CardPictures/HouseCards/Furnitures/yg2g", "yg2g", 1, "3333", MGridType.FType, MGridNum.OneTwo, 4200, GradeType.two, false, 0);
        MGridItemInfo item55 = new MGridItemInfo(1216, "衣柜2h", "Pictures/CardPictures/HouseCards/Furnitures/yg2h", "yg2h", 1, "3333", MGridType.FType, MGridNum.OneTwo, 4200, GradeType.two, false, 0);
        // The yg3 run, IDs 1217 to 1224, passes 4800 in the same position and closes this block.
        MGridItemInfo item56 = new MGridItemInfo(1217, "衣柜3a", "Pictures/CardPictures/HouseCards/Furnitures/yg3a", "yg3a", 1, "3333", MGridType.FType, MGridNum.OneTwo, 4800, GradeType.two, false, 8);
        MGridItemInfo item57 = new MGridItemInfo(1218, "衣柜3b", "Pictures/CardPictures/HouseCards/Furnitures/yg3b", "yg3b", 1, "3333", MGridType.FType, MGridNum.OneTwo, 4800, GradeType.two, false, 0);
        MGridItemInfo item58 = new MGridItemInfo(1219, "衣柜3c", "Pictures/CardPictures/HouseCards/Furnitures/yg3c", "yg3c", 1, "3333", MGridType.FType, MGridNum.OneTwo, 4800, GradeType.two, false, 0);
        MGridItemInfo item59 = new MGridItemInfo(1220, "衣柜3d", "Pictures/CardPictures/HouseCards/Furnitures/yg3d", "yg3d", 1, "3333", MGridType.FType, MGridNum.OneTwo, 4800, GradeType.two, false, 0);
        MGridItemInfo item60 = new MGridItemInfo(1221, "衣柜3e", "Pictures/CardPictures/HouseCards/Furnitures/yg3e", "yg3e", 1, "3333", MGridType.FType, MGridNum.OneTwo, 4800, GradeType.two, false, 0);
        MGridItemInfo item61 = new MGridItemInfo(1222, "衣柜3f", "Pictures/CardPictures/HouseCards/Furnitures/yg3f", "yg3f", 1, "3333", MGridType.FType, MGridNum.OneTwo, 4800, GradeType.two, false, 0);
        MGridItemInfo item62 = new MGridItemInfo(1223, "衣柜3g", "Pictures/CardPictures/HouseCards/Furnitures/yg3g", "yg3g", 1, "3333", MGridType.FType, MGridNum.OneTwo, 4800, GradeType.two, false, 0);
        MGridItemInfo item63 = new MGridItemInfo(1224, "衣柜3h", "Pictures/CardPictures/HouseCards/Furnitures/yg3h", "yg3h", 1, "3333", MGridType.FType, MGridNum.OneTwo, 4800, GradeType.two, false, 0);

        // IDs 1301 to 1309 form three runs of three (sj1, sj2 and sj3), each opened by an entry
        // carrying 3, all with MGridNum.OneThree.
        MGridItemInfo item70 = new MGridItemInfo(1301, "书架1a", "Pictures/CardPictures/HouseCards/Furnitures/sj1a", "sj1a", 1, "12121212", MGridType.FType, MGridNum.OneThree, 6800, GradeType.two, false, 3);
        MGridItemInfo item71 = new MGridItemInfo(1302, "书架1b", "Pictures/CardPictures/HouseCards/Furnitures/sj1b", "sj1b", 1, "12121212", MGridType.FType, MGridNum.OneThree, 6800, GradeType.two, false, 0);
        MGridItemInfo item72 = new MGridItemInfo(1303, "书架1c", "Pictures/CardPictures/HouseCards/Furnitures/sj1c", "sj1c", 1, "12121212", MGridType.FType, MGridNum.OneThree, 6800,GradeType.two, false, 0);
        MGridItemInfo item73 = new MGridItemInfo(1304, "书架2a", "Pictures/CardPictures/HouseCards/Furnitures/sj2a", "sj2a", 1, "12121212", MGridType.FType, MGridNum.OneThree, 5000, GradeType.two, false, 3);
        MGridItemInfo item74 = new MGridItemInfo(1305, "书架2b", "Pictures/CardPictures/HouseCards/Furnitures/sj2b", "sj2b", 1, "12121212", MGridType.FType, MGridNum.OneThree, 5000, GradeType.two, false, 0);
        MGridItemInfo item75 = new MGridItemInfo(1306, "书架2c", "Pictures/CardPictures/HouseCards/Furnitures/sj2c", "sj2c", 1, "12121212", MGridType.FType, MGridNum.OneThree, 5000, GradeType.two, false, 0);
        MGridItemInfo item76 = new MGridItemInfo(1307, "书架3a", "Pictures/CardPictures/HouseCards/Furnitures/sj3a", "sj3a", 1, "12121212", MGridType.FType, MGridNum.OneThree, 6000, GradeType.two, false, 3);
        MGridItemInfo item77 = new MGridItemInfo(1308, "书架3b", "Pictures/CardPictures/HouseCards/Furnitures/sj3b", "sj3b", 1, "12121212", MGridType.FType, MGridNum.OneThree, 6000, GradeType.two, false, 0);
        MGridItemInfo item78 = new MGridItemInfo(1309, "书架3c", "Pictures/CardPictures/HouseCards/Furnitures/sj3c", "sj3c", 1, "12121212", MGridType.FType, MGridNum.OneThree, 6000, GradeType.two, false, 0);

        // IDs 1401 to 1412 form four runs of three (cz1 to cz4), with MGridNum.TwoTwo and true in
        // the boolean position. Each run's 'a' entry carries 3.
        MGridItemInfo item80 = new MGridItemInfo(1401, "餐桌1a", "Pictures/CardPictures/HouseCards/Furnitures/cz1a", "cz1a", 1, "12121212", MGridType.FType, MGridNum.TwoTwo, 3000,GradeType.two, true, 3);
        MGridItemInfo item81 = new MGridItemInfo(1402, "餐桌1b", "Pictures/CardPictures/HouseCards/Furnitures/cz1b", "cz1b", 1, "12121212", MGridType.FType, MGridNum.TwoTwo, 3000, GradeType.two, true, 0);
        MGridItemInfo item82 = new MGridItemInfo(1403, "餐桌1c", "Pictures/CardPictures/HouseCards/Furnitures/cz1c", "cz1c", 1, "12121212", MGridType.FType, MGridNum.TwoTwo, 3000, GradeType.two,true, 0);
        MGridItemInfo item83 = new MGridItemInfo(1404, "餐桌1a", "Pictures/CardPictures/HouseCards/Furnitures/cz2a", "cz2a", 1, "12121212", MGridType.FType, MGridNum.TwoTwo, 3000, GradeType.two, true, 3);
        MGridItemInfo item84 = new MGridItemInfo(1405, "餐桌1b", "Pictures/CardPictures/HouseCards/Furnitures/cz2b", "cz2b", 1, "12121212", MGridType.FType, MGridNum.TwoTwo, 3000, GradeType.two, true, 0);
        MGridItemInfo item85 = new MGridItemInfo(1406, "餐桌1c", "Pictures/CardPictures/HouseCards/Furnitures/cz2c", "cz2c", 1, "12121212", MGridType.FType, MGridNum.TwoTwo, 3000, GradeType.two,true, 0);
        MGridItemInfo item86 = new MGridItemInfo(1407, "餐桌1a", "Pictures/CardPictures/HouseCards/Furnitures/cz3a", "cz3a", 1, "12121212", MGridType.FType, MGridNum.TwoTwo, 5200,GradeType.two, true, 3);
        MGridItemInfo item87 = new MGridItemInfo(1408, "餐桌1b", "Pictures/CardPictures/HouseCards/Furnitures/cz3b", "cz3b", 1, "12121212", MGridType.FType, MGridNum.TwoTwo, 5200, GradeType.two, true, 0);
        MGridItemInfo item88 = new MGridItemInfo(1409, "餐桌1c", "Pictures/CardPictures/HouseCards/Furnitures/cz3c", "cz3c", 1, "12121212", MGridType.FType, MGridNum.TwoTwo, 5200, GradeType.two, true, 0);
        MGridItemInfo item89 = new MGridItemInfo(1410, "餐桌1a", "Pictures/CardPictures/HouseCards/Furnitures/cz4a", "cz4a", 1, "12121212", MGridType.FType, MGridNum.TwoTwo, 5200,GradeType.two, true, 3);
        MGridItemInfo item90 = new MGridItemInfo(1411, "餐桌1b", "Pictures/CardPictures/HouseCards/Furnitures/cz4b", "cz4b", 1, "12121212", MGridType.FType, MGridNum.TwoTwo, 5200, GradeType.two,true, 0);
        MGridItemInfo item91 = new MGridItemInfo(1412, "餐桌1c", "Pictures/CardPictures/HouseCards/Furnitures/cz4c", "cz4c", 1, "12121212", MGridType.FType, MGridNum.TwoTwo, 5200, GradeType.two,true, 0);

        // IDs 1501 to 1518 form six runs of three (yz1 to yz6), using MGridNum.OneTwo and false.
        // Each run's 'a' entry passes 3.
        MGridItemInfo item100 = new MGridItemInfo(1501, "椅子1a", "Pictures/CardPictures/HouseCards/Furnitures/yz1a", "yz1a", 1, "9999", MGridType.FType, MGridNum.OneTwo, 520,GradeType.two, false, 3);
        MGridItemInfo item101 = new MGridItemInfo(1502, "椅子1b", "Pictures/CardPictures/HouseCards/Furnitures/yz1b", "yz1b", 1, "9999", MGridType.FType, MGridNum.OneTwo, 520,GradeType.two, false, 0);
        MGridItemInfo item102 = new MGridItemInfo(1503, "椅子1c", "Pictures/CardPictures/HouseCards/Furnitures/yz1c", "yz1c", 1, "9999", MGridType.FType, MGridNum.OneTwo, 520, GradeType.two, false, 0);
        MGridItemInfo item103 = new MGridItemInfo(1504, "椅子2a", "Pictures/CardPictures/HouseCards/Furnitures/yz2a", "yz2a", 1, "9999", MGridType.FType, MGridNum.OneTwo, 520,GradeType.two, false, 3);
        MGridItemInfo item104 = new MGridItemInfo(1505, "椅子2b", "Pictures/CardPictures/HouseCards/Furnitures/yz2b", "yz2b", 1, "9999", MGridType.FType, MGridNum.OneTwo, 520, GradeType.two, false, 0);
        MGridItemInfo item105 = new MGridItemInfo(1506, "椅子2c", "Pictures/CardPictures/HouseCards/Furnitures/yz2c", "yz2c", 1, "9999", MGridType.FType, MGridNum.OneTwo, 520,GradeType.two, false, 0);
        MGridItemInfo item106 = new MGridItemInfo(1507, "椅子3a", "Pictures/CardPictures/HouseCards/Furnitures/yz3a", "yz3a", 1, "9999", MGridType.FType, MGridNum.OneTwo, 600, GradeType.two, false, 3);
        MGridItemInfo item107 = new MGridItemInfo(1508, "椅子3b", "Pictures/CardPictures/HouseCards/Furnitures/yz3b", "yz3b", 1, "9999", MGridType.FType, MGridNum.OneTwo, 600, GradeType.two,  false, 0);
        MGridItemInfo item108 = new MGridItemInfo(1509, "椅子3c", "Pictures/CardPictures/HouseCards/Furnitures/yz3c", "yz3c", 1, "9999", MGridType.FType, MGridNum.OneTwo, 600,GradeType.two,  false, 0);
        MGridItemInfo item109 = new MGridItemInfo(1510, "椅子4a", "Pictures/CardPictures/HouseCards/Furnitures/yz4a", "yz4a", 1, "9999", MGridType.FType, MGridNum.OneTwo, 600, GradeType.two, false, 3);
        MGridItemInfo item110 = new MGridItemInfo(1511, "椅子4b", "Pictures/CardPictures/HouseCards/Furnitures/yz4b", "yz4b", 1, "9999", MGridType.FType, MGridNum.OneTwo, 600, GradeType.two, false, 0);
        MGridItemInfo item111 = new MGridItemInfo(1512, "椅子4c", "Pictures/CardPictures/HouseCards/Furnitures/yz4c", "yz4c", 1, "9999", MGridType.FType, MGridNum.OneTwo, 600, GradeType.two,  false, 0);
        MGridItemInfo item112 = new MGridItemInfo(1513, "椅子5a", "Pictures/CardPictures/HouseCards/Furnitures/yz5a", "yz5a", 1, "9999", MGridType.FType, MGridNum.OneTwo, 520, GradeType.two, false, 3);
        MGridItemInfo item113 = new MGridItemInfo(1514, "椅子5b", "Pictures/CardPictures/HouseCards/Furnitures/yz5b", "yz5b", 1, "9999", MGridType.FType, MGridNum.OneTwo, 520, GradeType.two, false, 0);
        MGridItemInfo item114 = new MGridItemInfo(1515, "椅子5c", "Pictures/CardPictures/HouseCards/Furnitures/yz5c", "yz5c", 1, "9999", MGridType.FType, MGridNum.OneTwo, 520, GradeType.two, false, 0);
        MGridItemInfo item115 = new MGridItemInfo(1516, "椅子6a", "Pictures/CardPictures/HouseCards/Furnitures/yz6a", "yz6a", 1, "9999", MGridType.FType, MGridNum.OneTwo, 520,GradeType.two,  false, 3);
        MGridItemInfo item116 = new MGridItemInfo(1517, "椅子6b", "Pictures/CardPictures/HouseCards/Furnitures/yz6b", "yz6b", 1, "9999", MGridType.FType, MGridNum.OneTwo, 520, GradeType.two,  false, 0);
        MGridItemInfo item117 = new MGridItemInfo(1518, "椅子6c", "Pictures/CardPictures/HouseCards/Furnitures/yz6c", "yz6c", 1, "9999", MGridType.FType, MGridNum.OneTwo, 520, GradeType.two, false, 0);

        // IDs 1601 to 1616 form four runs of four (ag1 to ag4), each opened by an entry carrying
        // 4, with true in the boolean position.
        MGridItemInfo item130 = new MGridItemInfo(1601, "矮柜1a", "Pictures/CardPictures/HouseCards/Furnitures/ag1a", "ag1a", 1, "9999", MGridType.FType, MGridNum.OneTwo, 3200, GradeType.two, true, 4);
        MGridItemInfo item131 = new MGridItemInfo(1602, "矮柜1b", "Pictures/CardPictures/HouseCards/Furnitures/ag1b", "ag1b", 1, "9999", MGridType.FType, MGridNum.OneTwo, 3200, GradeType.two, true, 0);
        MGridItemInfo item132 = new MGridItemInfo(1603, "矮柜1c", "Pictures/CardPictures/HouseCards/Furnitures/ag1c", "ag1c", 1, "9999", MGridType.FType, MGridNum.OneTwo, 3200, GradeType.two, true, 0);
        MGridItemInfo item133 = new MGridItemInfo(1604, "矮柜1c", "Pictures/CardPictures/HouseCards/Furnitures/ag1d", "ag1d", 1, "9999", MGridType.FType, MGridNum.OneTwo, 3200, GradeType.two, true, 0);
        MGridItemInfo item134 = new MGridItemInfo(1605, "矮柜2a", "Pictures/CardPictures/HouseCards/Furnitures/ag2a", "ag2a", 1, "9999", MGridType.FType, MGridNum.OneTwo, 6000, GradeType.two, true, 4);
        MGridItemInfo item135 = new MGridItemInfo(1606, "矮柜2b", "Pictures/CardPictures/HouseCards/Furnitures/ag2b", "ag2b", 1, "9999", MGridType.FType, MGridNum.OneTwo, 6000, GradeType.two, true, 0);
        MGridItemInfo item136 = new MGridItemInfo(1607, "矮柜2c", "Pictures/CardPictures/HouseCards/Furnitures/ag2c", "ag2c", 1, "9999", MGridType.FType, MGridNum.OneTwo, 6000, GradeType.two,true, 0);
        MGridItemInfo item137 = new MGridItemInfo(1608, "矮柜2d", "Pictures/CardPictures/HouseCards/Furnitures/ag2d", "ag2d", 1, "9999", MGridType.FType, MGridNum.OneTwo, 6000, GradeType.two, true, 0);
        MGridItemInfo item138 = new MGridItemInfo(1609, "矮柜3a", "Pictures/CardPictures/HouseCards/Furnitures/ag3a", "ag3a", 1, "9999", MGridType.FType, MGridNum.OneTwo, 3200, GradeType.two, true, 4);
        MGridItemInfo item139 = new MGridItemInfo(1610, "矮柜3b", "Pictures/CardPictures/HouseCards/Furnitures/ag3b", "ag3b", 1, "9999", MGridType.FType, MGridNum.OneTwo, 3200, GradeType.two, true, 0);
        MGridItemInfo item140 = new MGridItemInfo(1611, "矮柜3c", "Pictures/CardPictures/HouseCards/Furnitures/ag3c", "ag3c", 1, "9999", MGridType.FType, MGridNum.OneTwo, 3200, GradeType.two, true, 0);
        MGridItemInfo item141 = new MGridItemInfo(1612, "矮柜3d", "Pictures/CardPictures/HouseCards/Furnitures/ag3d", "ag3d", 1, "9999", MGridType.FType, MGridNum.OneTwo, 3200, GradeType.two, true, 0);
        MGridItemInfo item142 = new MGridItemInfo(1613, "矮柜4a", "Pictures/CardPictures/HouseCards/Furnitures/ag4a", "ag4a", 1, "9999", MGridType.FType, MGridNum.OneTwo, 3200, GradeType.two, true, 4);
        MGridItemInfo item143 = new MGridItemInfo(1614, "矮柜4b", "Pictures/CardPictures/HouseCards/Furnitures/ag4b", "ag4b", 1, "9999", MGridType.FType, MGridNum.OneTwo, 3200, GradeType.two, true, 0);
        MGridItemInfo item144 = new MGridItemInfo(1615, "矮柜4c", "Pictures/CardPictures/HouseCards/Furnitures/ag4c", "ag4c", 1, "9999", MGridType.FType, MGridNum.OneTwo, 3200, GradeType.two, true, 0);
        MGridItemInfo item145 = new MGridItemInfo(1616, "矮柜4d", "Pictures/CardPictures/HouseCards/Furnitures/ag4d", "ag4d", 1, "9999", MGridType.FType, MGridNum.OneTwo, 3200, GradeType.two, true, 0);

        // IDs 1701 to 1715 form five runs of three (drsf1 to drsf5), with MGridNum.OneTwo. The
        // first entry of each run passes 3.
        MGridItemInfo item150 = new MGridItemInfo(1701, "单人沙发1a", "Pictures/CardPictures/HouseCards/Furnitures/drsf1a", "drsf1a", 1, "11111111", MGridType.FType, MGridNum.OneTwo, 4600, GradeType.two, false, 3);
        MGridItemInfo item151 = new MGridItemInfo(1702, "单人沙发1b", "Pictures/CardPictures/HouseCards/Furnitures/drsf1b", "drsf1b", 1, "11111111", MGridType.FType, MGridNum.OneTwo, 4600, GradeType.two, false, 0);
        MGridItemInfo item152 = new MGridItemInfo(1703, "单人沙发1c", "Pictures/CardPictures/HouseCards/Furnitures/drsf1c", "drsf1c", 1, "11111111", MGridType.FType, MGridNum.OneTwo, 4600, GradeType.two, false, 0);
        MGridItemInfo item153 = new MGridItemInfo(1704, "单人沙发2a", "Pictures/CardPictures/HouseCards/Furnitures/drsf2a", "drsf2a", 1, "11111111", MGridType.FType, MGridNum.OneTwo, 5000, GradeType.two, false, 3);
        MGridItemInfo item154 = new MGridItemInfo(1705, "单人沙发2b", "Pictures/CardPictures/HouseCards/Furnitures/drsf2b", "drsf2b", 1, "11111111", MGridType.FType, MGridNum.OneTwo, 5000, GradeType.two, false, 0);
        MGridItemInfo item155 = new MGridItemInfo(1706, "单人沙发2c", "Pictures/CardPictures/HouseCards/Furnitures/drsf2c", "drsf2c", 1, "11111111", MGridType.FType, MGridNum.OneTwo, 5000, GradeType.two, false, 0);
        MGridItemInfo item156 = new MGridItemInfo(1707, "单人沙发3a", "Pictures/CardPictures/HouseCards/Furnitures/drsf3a", "drsf3a", 1, "11111111", MGridType.FType, MGridNum.OneTwo, 12000, GradeType.two, false, 3);
        MGridItemInfo item157 = new MGridItemInfo(1708, "单人沙发3b", "Pictures/CardPictures/HouseCards/Furnitures/drsf3b", "drsf3b", 1, "11111111", MGridType.FType, MGridNum.OneTwo, 12000, GradeType.two, false, 0);
        MGridItemInfo item158 = new MGridItemInfo(1709, "单人沙发3c", "Pictures/CardPictures/HouseCards/Furnitures/drsf3c", "drsf3c", 1, "11111111", MGridType.FType, MGridNum.OneTwo, 12000, GradeType.two, false, 0);
        MGridItemInfo item159 = new MGridItemInfo(1710, "单人沙发4a", "Pictures/CardPictures/HouseCards/Furnitures/drsf4a", "drsf4a", 1, "11111111", MGridType.FType, MGridNum.OneTwo, 8000, GradeType.two, false, 3);
        MGridItemInfo item160 = new MGridItemInfo(1711, "单人沙发4b", "Pictures/CardPictures/HouseCards/Furnitures/drsf4b", "drsf4b", 1, "11111111", MGridType.FType, MGridNum.OneTwo, 8000, GradeType.two, false, 0);
        MGridItemInfo item161 = new MGridItemInfo(1712, "单人沙发4c", "Pictures/CardPictures/HouseCards/Furnitures/drsf4c", "drsf4c", 1, "11111111", MGridType.FType, MGridNum.OneTwo, 8000, GradeType.two, false, 0);
        MGridItemInfo item162 = new MGridItemInfo(1713, "单人沙发5a", "Pictures/CardPictures/HouseCards/Furnitures/drsf5a", "drsf5a", 1, "11111111", MGridType.FType, MGridNum.OneTwo, 10000, GradeType.two, false, 3);
        MGridItemInfo item163 = new MGridItemInfo(1714, "单人沙发5b", "Pictures/CardPictures/HouseCards/Furnitures/drsf5b", "drsf5b", 1, "11111111", MGridType.FType, MGridNum.OneTwo, 10000, GradeType.two, false, 0);
        MGridItemInfo item164 = new MGridItemInfo(1715, "单人沙发5c", "Pictures/CardPictures/HouseCards/Furnitures/drsf5c", "drsf5c", 1, "11111111", MGridType.FType, MGridNum.OneTwo, 10000, GradeType.two, false, 0);

        // IDs 1801 to 1815 form five runs of three (srsf1 to srsf5). They share the string
        // argument used by the drsf runs but pass MGridNum.OneThree.
        MGridItemInfo item170 = new MGridItemInfo(1801, "双人沙发1a", "Pictures/CardPictures/HouseCards/Furnitures/srsf1a", "srsf1a", 1, "11111111", MGridType.FType, MGridNum.OneThree, 8000, GradeType.two, false, 3);
        MGridItemInfo item171 = new MGridItemInfo(1802, "双人沙发1b", "Pictures/CardPictures/HouseCards/Furnitures/srsf1b", "srsf1b", 1, "11111111", MGridType.FType, MGridNum.OneThree, 8000, GradeType.two, false, 0);
        MGridItemInfo item172 = new MGridItemInfo(1803, "双人沙发1c", "Pictures/CardPictures/HouseCards/Furnitures/srsf1c", "srsf1c", 1, "11111111", MGridType.FType, MGridNum.OneThree, 8000, GradeType.two, false, 0);
        MGridItemInfo item173 = new MGridItemInfo(1804, "双人沙发2a", "Pictures/CardPictures/HouseCards/Furnitures/srsf2a", "srsf2a", 1, "11111111", MGridType.FType, MGridNum.OneThree, 8400,GradeType.two, false, 3);
        MGridItemInfo item174 = new MGridItemInfo(1805, "双人沙发2b", "Pictures/CardPictures/HouseCards/Furnitures/srsf2b", "srsf2b", 1, "11111111", MGridType.FType, MGridNum.OneThree, 8400, GradeType.two, false, 0);
        MGridItemInfo item175 = new MGridItemInfo(1806, "双人沙发2c", "Pictures/CardPictures/HouseCards/Furnitures/srsf2c", "srsf2c", 1, "11111111", MGridType.FType, MGridNum.OneThree, 8400, GradeType.two, false, 0);
        MGridItemInfo item176 = new MGridItemInfo(1807, "双人沙发3a", "Pictures/CardPictures/HouseCards/Furnitures/srsf3a", "srsf3a", 1, "11111111", MGridType.FType, MGridNum.OneThree, 18000,GradeType.two, false, 3);
        MGridItemInfo item177 = new MGridItemInfo(1808, "双人沙发3b", "Pictures/CardPictures/HouseCards/Furnitures/srsf3b", "srsf3b", 1, "11111111", MGridType.FType, MGridNum.OneThree, 18000, GradeType.two, false, 0);
        MGridItemInfo item178 = new MGridItemInfo(1809, "双人沙发3c", "Pictures/CardPictures/HouseCards/Furnitures/srsf3c", "srsf3c", 1, "11111111", MGridType.FType, MGridNum.OneThree, 18000, GradeType.two, false, 0);
        MGridItemInfo item179 = new MGridItemInfo(1810, "双人沙发4a", "Pictures/CardPictures/HouseCards/Furnitures/srsf4a", "srsf4a", 1, "11111111", MGridType.FType, MGridNum.OneThree, 12000, GradeType.two, false, 3);
        MGridItemInfo item180 = new MGridItemInfo(1811, "双人沙发4b", "Pictures/CardPictures/HouseCards/Furnitures/srsf4b", "srsf4b", 1, "11111111", MGridType.FType, MGridNum.OneThree, 12000, GradeType.two, false, 0);
        MGridItemInfo item181 = new MGridItemInfo(1812, "双人沙发4c", "Pictures/CardPictures/HouseCards/Furnitures/srsf4c", "srsf4c", 1, "11111111", MGridType.FType, MGridNum.OneThree, 12000,GradeType.two, false, 0);
        MGridItemInfo item182 = new MGridItemInfo(1813, "双人沙发5a", "Pictures/CardPictures/HouseCards/Furnitures/srsf5a", "srsf5a", 1, "11111111", MGridType.FType, MGridNum.OneThree, 16000, GradeType.two, false, 3);
        MGridItemInfo item183 = new MGridItemInfo(1814, "双人沙发5b", "Pictures/CardPictures/HouseCards/Furnitures/srsf5b", "srsf5b", 1, "11111111", MGridType.FType, MGridNum.OneThree, 16000, GradeType.two, false, 0);
        MGridItemInfo item184 = new MGridItemInfo(1815, "双人沙发5c", "Pictures/CardPictures/HouseCards/Furnitures/srsf5c", "srsf5c", 1, "11111111", MGridType.FType, MGridNum.OneThree, 16000, GradeType.two, false, 0);

        // IDs 1901 to 1948 form six runs of eight (bj1 to bj6), all MGridNum.OneOne with true.
        // Each 'a' entry carries 8, for example bj1a at 1901 and bj6a at 1941.
        MGridItemInfo item190 = new MGridItemInfo(1901, "边几1a", "Pictures/CardPictures/HouseCards/Furnitures/bj1a", "bj1a", 1, "101010", MGridType.FType, MGridNum.OneOne, 500, GradeType.two, true, 8);
        MGridItemInfo item191 = new MGridItemInfo(1902, "边几1b", "Pictures/CardPictures/HouseCards/Furnitures/bj1b", "bj1b", 1, "101010", MGridType.FType, MGridNum.OneOne, 500, GradeType.two, true, 0);
        MGridItemInfo item192 = new MGridItemInfo(1903, "边几1c", "Pictures/CardPictures/HouseCards/Furnitures/bj1c", "bj1c", 1, "101010", MGridType.FType, MGridNum.OneOne, 500, GradeType.two, true, 0);
        MGridItemInfo item193 = new MGridItemInfo(1904, "边几1d", "Pictures/CardPictures/HouseCards/Furnitures/bj1d", "bj1d", 1, "101010", MGridType.FType, MGridNum.OneOne, 500, GradeType.two, true, 0);
        MGridItemInfo item194 = new MGridItemInfo(1905, "边几1e", "Pictures/CardPictures/HouseCards/Furnitures/bj1e", "bj1e", 1, "101010", MGridType.FType, MGridNum.OneOne, 500, GradeType.two, true, 0);
        MGridItemInfo item195 = new MGridItemInfo(1906, "边几1f", "Pictures/CardPictures/HouseCards/Furnitures/bj1f", "bj1f", 1, "101010", MGridType.FType, MGridNum.OneOne, 500, GradeType.two, true, 0);
        MGridItemInfo item196 = new MGridItemInfo(1907, "边几1g", "Pictures/CardPictures/HouseCards/Furnitures/bj1g", "bj1g", 1, "101010", MGridType.FType, MGridNum.OneOne, 500, GradeType.two, true, 0);
        MGridItemInfo item197 = new MGridItemInfo(1908, "边几1h", "Pictures/CardPictures/HouseCards/Furnitures/bj1h", "bj1h", 1, "101010", MGridType.FType, MGridNum.OneOne, 500, GradeType.two, true, 0);
        MGridItemInfo item198 = new MGridItemInfo(1909, "边几2a", "Pictures/CardPictures/HouseCards/Furnitures/bj2a", "bj2a", 1, "101010", MGridType.FType, MGridNum.OneOne, 800, GradeType.two, true, 8);
        MGridItemInfo item199 = new MGridItemInfo(1910, "边几2b", "Pictures/CardPictures/HouseCards/Furnitures/bj2b", "bj2b", 1, "101010", MGridType.FType, MGridNum.OneOne, 800, GradeType.two, true, 0);
        MGridItemInfo item200 = new MGridItemInfo(1911, "边几2c", "Pictures/CardPictures/HouseCards/Furnitures/bj2c", "bj2c", 1, "101010", MGridType.FType, MGridNum.OneOne, 800, GradeType.two, true, 0);
        MGridItemInfo item201 = new MGridItemInfo(1912, "边几2d", "Pictures/CardPictures/HouseCards/Furnitures/bj2d", "bj2d", 1, "101010", MGridType.FType, MGridNum.OneOne, 800, GradeType.two, true, 0);
        MGridItemInfo item202 = new MGridItemInfo(1913, "边几2e", "Pictures/CardPictures/HouseCards/Furnitures/bj2e", "bj2e", 1, "101010", MGridType.FType, MGridNum.OneOne, 800, GradeType.two, true, 0);
        MGridItemInfo item203 = new MGridItemInfo(1914, "边几2f", "Pictures/CardPictures/HouseCards/Furnitures/bj2f", "bj2f", 1, "101010", MGridType.FType, MGridNum.OneOne, 800, GradeType.two, true, 0);
        MGridItemInfo item204 = new MGridItemInfo(1915, "边几2g", "Pictures/CardPictures/HouseCards/Furnitures/bj2g", "bj2g", 1, "101010", MGridType.FType, MGridNum.OneOne, 800, GradeType.two, true, 0);
        MGridItemInfo item205 = new MGridItemInfo(1916, "边几2h", "Pictures/CardPictures/HouseCards/Furnitures/bj2h", "bj2h", 1, "101010", MGridType.FType, MGridNum.OneOne, 800, GradeType.two, true, 0);
        MGridItemInfo item206 = new MGridItemInfo(1917, "边几3a", "Pictures/CardPictures/HouseCards/Furnitures/bj3a", "bj3a", 1, "101010", MGridType.FType, MGridNum.OneOne, 2000, GradeType.two, true, 8);
        MGridItemInfo item207 = new MGridItemInfo(1918, "边几3b", "Pictures/CardPictures/HouseCards/Furnitures/bj3b", "bj3b", 1, "101010", MGridType.FType, MGridNum.OneOne, 2000, GradeType.two, true, 0);
        MGridItemInfo item208 = new MGridItemInfo(1919, "边几3c", "Pictures/CardPictures/HouseCards/Furnitures/bj3c", "bj3c", 1, "101010", MGridType.FType, MGridNum.OneOne, 2000, GradeType.two, true, 0);
        MGridItemInfo item209 = new MGridItemInfo(1920, "边几3d", "Pictures/CardPictures/HouseCards/Furnitures/bj3d", "bj3d", 1, "101010", MGridType.FType, MGridNum.OneOne, 2000, GradeType.two, true, 0);
        MGridItemInfo item210 = new MGridItemInfo(1921, "边几3e", "Pictures/CardPictures/HouseCards/Furnitures/bj3e", "bj3e", 1, "101010", MGridType.FType, MGridNum.OneOne, 2000, GradeType.two, true, 0);
        MGridItemInfo item211 = new MGridItemInfo(1922, "边几3f", "Pictures/CardPictures/HouseCards/Furnitures/bj3f", "bj3f", 1, "101010", MGridType.FType, MGridNum.OneOne, 2000, GradeType.two, true, 0);
        MGridItemInfo item212 = new MGridItemInfo(1923, "边几3g", "Pictures/CardPictures/HouseCards/Furnitures/bj3g", "bj3g", 1, "101010", MGridType.FType, MGridNum.OneOne, 2000, GradeType.two,true, 0);
        MGridItemInfo item213 = new MGridItemInfo(1924, "边几3h", "Pictures/CardPictures/HouseCards/Furnitures/bj3h", "bj3h", 1, "101010", MGridType.FType, MGridNum.OneOne, 2000, GradeType.two, true, 0);
        MGridItemInfo item214 = new MGridItemInfo(1925, "边几4a", "Pictures/CardPictures/HouseCards/Furnitures/bj4a", "bj4a", 1, "101010", MGridType.FType, MGridNum.OneOne, 1000, GradeType.two, true, 8);
        MGridItemInfo item215 = new MGridItemInfo(1926, "边几4b", "Pictures/CardPictures/HouseCards/Furnitures/bj4b", "bj4b", 1, "101010", MGridType.FType, MGridNum.OneOne, 1000, GradeType.two,true, 0);
        MGridItemInfo item216 = new MGridItemInfo(1927, "边几4c", "Pictures/CardPictures/HouseCards/Furnitures/bj4c", "bj4c", 1, "101010", MGridType.FType, MGridNum.OneOne, 1000, GradeType.two, true, 0);
        MGridItemInfo item217 = new MGridItemInfo(1928, "边几4d", "Pictures/CardPictures/HouseCards/Furnitures/bj4d", "bj4d", 1, "101010", MGridType.FType, MGridNum.OneOne, 1000, GradeType.two, true, 0);
        MGridItemInfo item218 = new MGridItemInfo(1929, "边几4e", "Pictures/CardPictures/HouseCards/Furnitures/bj4e", "bj4e", 1, "101010", MGridType.FType, MGridNum.OneOne, 1000, GradeType.two, true, 0);
        MGridItemInfo item219 = new MGridItemInfo(1930, "边几4f", "Pictures/CardPictures/HouseCards/Furnitures/bj4f", "bj4f", 1, "101010", MGridType.FType, MGridNum.OneOne, 1000, GradeType.two, true, 0);
        MGridItemInfo item220 = new MGridItemInfo(1931, "边几4g", "Pictures/CardPictures/HouseCards/Furnitures/bj4g", "bj4g", 1, "101010", MGridType.FType, MGridNum.OneOne, 1000, GradeType.two, true, 0);
        MGridItemInfo item221 = new MGridItemInfo(1932, "边几4h", "Pictures/CardPictures/HouseCards/Furnitures/bj4h", "bj4h", 1, "101010", MGridType.FType, MGridNum.OneOne, 1000, GradeType.two,true, 0);
        MGridItemInfo item222 = new MGridItemInfo(1933, "边几5a", "Pictures/CardPictures/HouseCards/Furnitures/bj5a", "bj5a", 1, "101010", MGridType.FType, MGridNum.OneOne, 1600, GradeType.two, true, 8);
        MGridItemInfo item223 = new MGridItemInfo(1934, "边几5b", "Pictures/CardPictures/HouseCards/Furnitures/bj5b", "bj5b", 1, "101010", MGridType.FType, MGridNum.OneOne, 1600, GradeType.two,true, 0);
        MGridItemInfo item224 = new MGridItemInfo(1935, "边几5c", "Pictures/CardPictures/HouseCards/Furnitures/bj5c", "bj5c", 1, "101010", MGridType.FType, MGridNum.OneOne, 1600, GradeType.two, true, 0);
        MGridItemInfo item225 = new MGridItemInfo(1936, "边几5d", "Pictures/CardPictures/HouseCards/Furnitures/bj5d", "bj5d", 1, "101010", MGridType.FType, MGridNum.OneOne, 1600, GradeType.two,true, 0);
        MGridItemInfo item226 = new MGridItemInfo(1937, "边几5e", "Pictures/CardPictures/HouseCards/Furnitures/bj5e", "bj5e", 1, "101010", MGridType.FType, MGridNum.OneOne, 1600, GradeType.two, true, 0);
        MGridItemInfo item227 = new MGridItemInfo(1938, "边几5f", "Pictures/CardPictures/HouseCards/Furnitures/bj5f", "bj5f", 1, "101010", MGridType.FType, MGridNum.OneOne, 1600, GradeType.two, true, 0);
        MGridItemInfo item228 = new MGridItemInfo(1939, "边几5g", "Pictures/CardPictures/HouseCards/Furnitures/bj5g", "bj5g", 1, "101010", MGridType.FType, MGridNum.OneOne, 1600, GradeType.two, true, 0);
        MGridItemInfo item229 = new MGridItemInfo(1940, "边几5h", "Pictures/CardPictures/HouseCards/Furnitures/bj5h", "bj5h", 1, "101010", MGridType.FType, MGridNum.OneOne, 1600, GradeType.two, true, 0);
        MGridItemInfo item230 = new MGridItemInfo(1941, "边几6a", "Pictures/CardPictures/HouseCards/Furnitures/bj6a", "bj6a", 1, "101010", MGridType.FType, MGridNum.OneOne, 2000, GradeType.two, true, 8);
        MGridItemInfo item231 = new MGridItemInfo(1942, "边几6b", "Pictures/CardPictures/HouseCards/Furnitures/bj6b", "bj6b", 1, "101010", MGridType.FType, MGridNum.OneOne, 2000, GradeType.two, true, 0);
        MGridItemInfo item232 = new MGridItemInfo(1943, "边几6c", "Pictures/CardPictures/HouseCards/Furnitures/bj6c", "bj6c", 1, "101010", MGridType.FType, MGridNum.OneOne, 2000, GradeType.two, true, 0);
        MGridItemInfo item233 = new MGridItemInfo(1944, "边几6d", "Pictures/CardPictures/HouseCards/Furnitures/bj6d", "bj6d", 1, "101010", MGridType.FType, MGridNum.OneOne, 2000, GradeType.two, true, 0);
        MGridItemInfo item234 = new MGridItemInfo(1945, "边几6e", "Pictures/CardPictures/HouseCards/Furnitures/bj6e", "bj6e", 1, "101010", MGridType.FType, MGridNum.OneOne, 2000, GradeType.two, true, 0);
        MGridItemInfo item235 = new MGridItemInfo(1946, "边几6f", "Pictures/CardPictures/HouseCards/Furnitures/bj6f", "bj6f", 1, "101010", MGridType.FType, MGridNum.OneOne, 2000, GradeType.two, true, 0);
        MGridItemInfo item236 = new MGridItemInfo(1947, "边几6g", "Pictures/CardPictures/HouseCards/Furnitures/bj6g", "bj6g", 1, "101010", MGridType.FType, MGridNum.OneOne, 2000, GradeType.two,true, 0);
        MGridItemInfo item237 = new MGridItemInfo(1948, "边几6h", "Pictures/CardPictures/HouseCards/Furnitures/bj6h", "bj6h", 1, "101010", MGridType.FType, MGridNum.OneOne, 2000, GradeType.two, true, 0);

        // IDs 2001 to 2012 form four runs of three (cg1 to cg4), the last Furnitures-path block.
        // Each run's 'a' entry passes 3.
        MGridItemInfo item240 = new MGridItemInfo(2001, "橱柜1a", "Pictures/CardPictures/HouseCards/Furnitures/cg1a", "cg1a", 1, "9999", MGridType.FType, MGridNum.OneTwo, 10000, GradeType.two, false, 3);
        MGridItemInfo item241 = new MGridItemInfo(2002, "橱柜1b", "Pictures/CardPictures/HouseCards/Furnitures/cg1b", "cg1b", 1, "9999", MGridType.FType, MGridNum.OneTwo, 10000, GradeType.two, false, 0);
        MGridItemInfo item242 = new MGridItemInfo(2003, "橱柜1c", "Pictures/CardPictures/HouseCards/Furnitures/cg1c", "cg1c", 1, "9999", MGridType.FType, MGridNum.OneTwo, 10000, GradeType.two, false, 0);
        MGridItemInfo item243 = new MGridItemInfo(2004, "橱柜2a", "Pictures/CardPictures/HouseCards/Furnitures/cg2a", "cg2a", 1, "9999", MGridType.FType, MGridNum.OneTwo, 12000, GradeType.two, false, 3);
        MGridItemInfo item244 = new MGridItemInfo(2005, "橱柜2b", "Pictures/CardPictures/HouseCards/Furnitures/cg2b", "cg2b", 1, "9999", MGridType.FType, MGridNum.OneTwo, 12000, GradeType.two, false, 0);
        MGridItemInfo item245 = new MGridItemInfo(2006, "橱柜2c", "Pictures/CardPictures/HouseCards/Furnitures/cg2c", "cg2c", 1, "9999", MGridType.FType, MGridNum.OneTwo, 12000, GradeType.two, false, 0);
        MGridItemInfo item246 = new MGridItemInfo(2007, "橱柜3a", "Pictures/CardPictures/HouseCards/Furnitures/cg3a", "cg3a", 1, "9999", MGridType.FType, MGridNum.OneTwo, 8800, GradeType.two, false, 3);
        MGridItemInfo item247 = new MGridItemInfo(2008, "橱柜3b", "Pictures/CardPictures/HouseCards/Furnitures/cg3b", "cg3b", 1, "9999", MGridType.FType, MGridNum.OneTwo, 8800, GradeType.two, false, 0);
        MGridItemInfo item248 = new MGridItemInfo(2009, "橱柜3c", "Pictures/CardPictures/HouseCards/Furnitures/cg3c", "cg3c", 1, "9999", MGridType.FType, MGridNum.OneTwo, 8800, GradeType.two, false, 0);
        MGridItemInfo item249 = new MGridItemInfo(2010, "橱柜4a", "Pictures/CardPictures/HouseCards/Furnitures/cg4a", "cg4a", 1, "9999", MGridType.FType, MGridNum.OneTwo, 12000,GradeType.two, false, 3);
        MGridItemInfo item250 = new MGridItemInfo(2011, "橱柜4b", "Pictures/CardPictures/HouseCards/Furnitures/cg4b", "cg4b", 1, "9999", MGridType.FType, MGridNum.OneTwo, 12000, GradeType.two,false, 0);
        MGridItemInfo item251 = new MGridItemInfo(2012, "橱柜4c", "Pictures/CardPictures/HouseCards/Furnitures/cg4c", "cg4c", 1, "9999", MGridType.FType, MGridNum.OneTwo, 12000, GradeType.two, false, 0);
        

        // This yield ends the first construction frame. The remaining entries are built on the
        // next frame, before any entry is registered.
        yield return null;
        //电器区
        MGridItemInfo item260 = new MGridItemInfo(2101, "落地灯1a", "Pictures/CardPictures/HouseCards/Appliances/ldd1a", "ldd1a", 1, "3333", MGridType.AType, MGridNum.OneOne, 8000,GradeType.two, false, 1);
        MGridItemInfo item261 = new MGridItemInfo(2102, "落地灯2a", "Pictures/CardPictures/HouseCards/Appliances/ldd2a", "ldd2a", 1, "3333", MGridType.AType, MGridNum.OneOne, 7600, GradeType.two, false, 1);
        MGridItemInfo item262 = new MGridItemInfo(2103, "落地灯3a", "Pictures/CardPictures/HouseCards/Appliances/ldd3a", "ldd3a", 1, "3333", MGridType.AType, MGridNum.OneOne, 7800,GradeType.two, false, 1);
        MGridItemInfo item263 = new MGridItemInfo(2104, "落地灯4a", "Pictures/CardPictures/HouseCards/Appliances/ldd4a", "ldd4a", 1, "3333", MGridType.AType, MGridNum.OneOne, 6000, GradeType.two, false, 1);
        MGridItemInfo item264 = new MGridItemInfo(2105, "落地灯5a", "Pictures/CardPictures/HouseCards/Appliances/ldd5a", "ldd5a", 1, "3333", MGridType.AType, MGridNum.OneOne, 8000,GradeType.two, false, 1);
        MGridItemInfo item265 = new MGridItemInfo(2106, "落地灯6a", "Pictures/CardPictures/HouseCards/Appliances/ldd6a", "ldd6a", 1, "3333", MGridType.AType, MGridNum.OneOne, 7800, GradeType.two, false, 1);
        MGridItemInfo item266 = new MGridItemInfo(2107, "落地灯7a", "Pictures/CardPictures/HouseCards/Appliances/ldd7a", "ldd7a", 1, "3333", MGridType.AType, MGridNum.OneOne, 8000,GradeType.two, false, 1);
        MGridItemInfo item267 = new MGridItemInfo(2108, "落地灯8a", "Pictures/CardPictures/HouseCards/Appliances/ldd8a", "ldd8a", 1, "3333", MGridType.AType, MGridNum.OneOne, 8000, GradeType.two, false, 1);
        MGridItemInfo item268 = new MGridItemInfo(2109, "落地灯9a", "Pictures/CardPictures/HouseCards/Appliances/ldd9a", "ldd9a", 1, "3333", MGridType.AType, MGridNum.OneOne, 8800,GradeType.two, false, 1);
        MGridItemInfo item269 = new MGridItemInfo(2110, "落地灯10a", "Pictures/CardPictures/HouseCards/Appliances/ldd10a", "ldd10a", 1, "3333", MGridType.AType, MGridNum.OneOne, 6800, GradeType.two, false, 1);

        // IDs 2201 to 2209 form three runs of three (bl1 to bl3) with MGridNum.OneTwo, and each
        // run's first entry passes 3.
        MGridItemInfo item270 = new MGridItemInfo(2201, "壁炉1a", "Pictures/CardPictures/HouseCards/Appliances/bl1a", "bl1a", 1, "4444", MGridType.AType, MGridNum.OneTwo, 15000,GradeType.two, false, 3);
        MGridItemInfo item271 = new MGridItemInfo(2202, "壁炉1b", "Pictures/CardPictures/HouseCards/Appliances/bl1b", "bl1b", 1, "4444", MGridType.AType, MGridNum.OneTwo, 15000, GradeType.two, false, 0);
        MGridItemInfo item272 = new MGridItemInfo(2203, "壁炉1c", "Pictures/CardPictures/HouseCards/Appliances/bl1c", "bl1c", 1, "4444", MGridType.AType, MGridNum.OneTwo, 15000,GradeType.two, false, 0);
        MGridItemInfo item273 = new MGridItemInfo(2204, "壁炉2a", "Pictures/CardPictures/HouseCards/Appliances/bl2a", "bl2a", 1, "4444", MGridType.AType, MGridNum.OneTwo, 10000,GradeType.two, false, 3);
        MGridItemInfo item274 = new MGridItemInfo(2205, "壁炉2b", "Pictures/CardPictures/HouseCards/Appliances/bl2b", "bl2b", 1, "4444", MGridType.AType, MGridNum.OneTwo, 10000,GradeType.two, false, 0);
        MGridItemInfo item275 = new MGridItemInfo(2206, "壁炉2c", "Pictures/CardPictures/HouseCards/Appliances/bl2c", "bl2c", 1, "4444", MGridType.AType, MGridNum.OneTwo, 10000,GradeType.two, false, 0);
        MGridItemInfo item276 = new MGridItemInfo(2207, "壁炉3a", "Pictures/CardPictures/HouseCards/Appliances/bl3a", "bl3a", 1, "4444", MGridType.AType, MGridNum.OneTwo, 18000, GradeType.two, false, 3);
        MGridItemInfo item277 = new MGridItemInfo(2208, "壁炉3b", "Pictures/CardPictures/HouseCards/Appliances/bl3b", "bl3b", 1, "4444", MGridType.AType, MGridNum.OneTwo, 18000, GradeType.two, false, 0);
        MGridItemInfo item278 = new MGridItemInfo(2209, "壁炉3c", "Pictures/CardPictures/HouseCards/Appliances/bl3c", "bl3c", 1, "4444", MGridType.AType, MGridNum.OneTwo, 18000, GradeType.two,false, 0);
        
        // IDs 2301 to 2306 form two runs of three (lz1 and lz2), still MGridType.AType.
        MGridItemInfo item290 = new MGridItemInfo(2301, "炉灶1a", "Pictures/CardPictures/HouseCards/Appliances/lz1a", "lz1a", 1, "12121212", MGridType.AType, MGridNum.OneTwo, 18000, GradeType.two, false, 3);
        MGridItemInfo item291 = new MGridItemInfo(2302, "炉灶1b", "Pictures/CardPictures/HouseCards/Appliances/lz1b", "lz1b", 1, "12121212", MGridType.AType, MGridNum.OneTwo, 18000, GradeType.two, false, 0);
        MGridItemInfo item292 = new MGridItemInfo(2303, "炉灶1c", "Pictures/CardPictures/HouseCards/Appliances/lz1c", "lz1c", 1, "12121212", MGridType.AType, MGridNum.OneTwo, 18000, GradeType.two, false, 0);
        MGridItemInfo item293 = new MGridItemInfo(2304, "炉灶2a", "Pictures/CardPictures/HouseCards/Appliances/lz2a", "lz2a", 1, "12121212", MGridType.AType, MGridNum.OneTwo, 15000, GradeType.two, false, 3);
        MGridItemInfo item294 = new MGridItemInfo(2305, "炉灶2b", "Pictures/CardPictures/HouseCards/Appliances/lz2b", "lz2b", 1, "12121212", MGridType.AType, MGridNum.OneTwo, 15000, GradeType.two, false, 0);
        MGridItemInfo item295 = new MGridItemInfo(2306, "炉灶2c", "Pictures/CardPictures/HouseCards/Appliances/lz2c", "lz2c", 1, "12121212", MGridType.AType, MGridNum.OneTwo, 15000, GradeType.two, false, 0);
        
        // IDs 2401 to 2424 form three runs of eight (bx1 to bx3), opened by bx1a, bx2a and bx3a,
        // each passing 8.
        MGridItemInfo item300 = new MGridItemInfo(2401, "冰箱1a", "Pictures/CardPictures/HouseCards/Appliances/bx1a", "bx1a", 1, "11111", MGridType.AType, MGridNum.OneTwo, 6000,GradeType.two, false, 8);
        MGridItemInfo item301 = new MGridItemInfo(2402, "冰箱1b", "Pictures/CardPictures/HouseCards/Appliances/bx1b", "bx1b", 1, "11111", MGridType.AType, MGridNum.OneTwo, 6000, GradeType.two, false, 0);
        MGridItemInfo item302 = new MGridItemInfo(2403, "冰箱1c", "Pictures/CardPictures/HouseCards/Appliances/bx1c", "bx1c", 1, "11111", MGridType.AType, MGridNum.OneTwo, 6000,GradeType.two, false, 0);
        MGridItemInfo item303 = new MGridItemInfo(2404, "冰箱1d", "Pictures/CardPictures/HouseCards/Appliances/bx1d", "bx1d", 1, "11111", MGridType.AType, MGridNum.OneTwo, 6000, GradeType.two, false, 0);
        MGridItemInfo item304 = new MGridItemInfo(2405, "冰箱1e", "Pictures/CardPictures/HouseCards/Appliances/bx1e", "bx1e", 1, "11111", MGridType.AType, MGridNum.OneTwo, 6000, GradeType.two, false, 0);
        MGridItemInfo item305 = new MGridItemInfo(2406, "冰箱1f", "Pictures/CardPictures/HouseCards/Appliances/bx1f", "bx1f", 1, "11111", MGridType.AType, MGridNum.OneTwo, 6000, GradeType.two, false, 0);
        MGridItemInfo item306 = new MGridItemInfo(2407, "冰箱1g", "Pictures/CardPictures/HouseCards/Appliances/bx1g", "bx1g", 1, "11111", MGridType.AType, MGridNum.OneTwo, 6000, GradeType.two, false, 0);
        MGridItemInfo item307 = new MGridItemInfo(2408, "冰箱1h", "Pictures/CardPictures/HouseCards/Appliances/bx1h", "bx1h", 1, "11111", MGridType.AType, MGridNum.OneTwo, 6000,GradeType.two, false, 0);
        MGridItemInfo item308 = new MGridItemInfo(2409, "冰箱2a", "Pictures/CardPictures/HouseCards/Appliances/bx2a", "bx2a", 1, "11111", MGridType.AType, MGridNum.OneTwo, 9000, GradeType.two, false, 8);
        MGridItemInfo item309 = new MGridItemInfo(2410, "冰箱2b", "Pictures/CardPictures/HouseCards/Appliances/bx2b", "bx2b", 1, "11111", MGridType.AType, MGridNum.OneTwo, 9000, GradeType.two, false, 0);
        MGridItemInfo item310 = new MGridItemInfo(2411, "冰箱2c", "Pictures/CardPictures/HouseCards/Appliances/bx2c", "bx2c", 1, "11111", MGridType.AType, MGridNum.OneTwo, 9000,GradeType.two, false, 0);
        MGridItemInfo item311 = new MGridItemInfo(2412, "冰箱2d", "Pictures/CardPictures/HouseCards/Appliances/bx2d", "bx2d", 1, "11111", MGridType.AType, MGridNum.OneTwo, 9000,GradeType.two, false, 0);
        MGridItemInfo item312 = new MGridItemInfo(2413, "冰箱2e", "Pictures/CardPictures/HouseCards/Appliances/bx2e", "bx2e", 1, "11111", MGridType.AType, MGridNum.OneTwo, 9000, GradeType.two, false, 0);
        MGridItemInfo item313 = new MGridItemInfo(2414, "冰箱2f", "Pictures/CardPictures/HouseCards/Appliances/bx2f", "bx2f", 1, "11111", MGridType.AType, MGridNum.OneTwo, 9000, GradeType.two, false, 0);
        MGridItemInfo item314 = new MGridItemInfo(2415, "冰箱2g", "Pictures/CardPictures/HouseCards/Appliances/bx2g", "bx2g", 1, "11111", MGridType.AType, MGridNum.OneTwo, 9000, GradeType.two, false, 0);
        MGridItemInfo item315 = new MGridItemInfo(2416, "冰箱2h", "Pictures/CardPictures/HouseCards/Appliances/bx2h", "bx2h", 1, "11111", MGridType.AType, MGridNum.OneTwo, 9000, GradeType.two, false, 0);
        MGridItemInfo item316 = new MGridItemInfo(2417, "冰箱3a", "Pictures/CardPictures/HouseCards/Appliances/bx3a", "bx3a", 1, "11111", MGridType.AType, MGridNum.OneTwo, 15000, GradeType.two,  false, 8);
        MGridItemInfo item317 = new MGridItemInfo(2418, "冰箱3b", "Pictures/CardPictures/HouseCards/Appliances/bx3b", "bx3b", 1, "11111", MGridType.AType, MGridNum.OneTwo, 15000, GradeType.two,  false, 0);
        MGridItemInfo item318 = new MGridItemInfo(2419, "冰箱3c", "Pictures/CardPictures/HouseCards/Appliances/bx3c", "bx3c", 1, "11111", MGridType.AType, MGridNum.OneTwo, 15000, GradeType.two, false, 0);
        MGridItemInfo item319 = new MGridItemInfo(2420, "冰箱3d", "Pictures/CardPictures/HouseCards/Appliances/bx3d", "bx3d", 1, "11111", MGridType.AType, MGridNum.OneTwo, 15000, GradeType.two,  false, 0);
        MGridItemInfo item320 = new MGridItemInfo(2421, "冰箱3e", "Pictures/CardPictures/HouseCards/Appliances/bx3e", "bx3e", 1, "11111", MGridType.AType, MGridNum.OneTwo, 15000, GradeType.two, false, 0);
        MGridItemInfo item321 = new MGridItemInfo(2422, "冰箱3f", "Pictures/CardPictures/HouseCards/Appliances/bx3f", "bx3f", 1, "11111", MGridType.AType, MGridNum.OneTwo, 15000, GradeType.two, false, 0);
        MGridItemInfo item322 = new MGridItemInfo(2423, "冰箱3g", "Pictures/CardPictures/HouseCards/Appliances/bx3g", "bx3g", 1, "11111", MGridType.AType, MGridNum.OneTwo, 15000, GradeType.two,  false, 0);
        MGridItemInfo item323 = new MGridItemInfo(2424, "冰箱3h", "Pictures/CardPictures/HouseCards/Appliances/bx3h", "bx3h", 1, "11111", MGridType.AType, MGridNum.OneTwo, 15000, GradeType.two,  false, 0);

        // IDs 2501 to 2503 form a single run of three (ds1a to ds1c), so ds1a passes 3.
        MGridItemInfo item324 = new MGridItemInfo(2501, "电视1a", "Pictures/CardPictures/HouseCards/Appliances/ds1a", "ds1a", 1, "2222", MGridType.AType, MGridNum.OneTwo, 5000, GradeType.two, false, 3);
        MGridItemInfo item325 = new MGridItemInfo(2502, "电视1b", "Pictures/CardPictures/HouseCards/Appliances/ds1b", "ds1b", 1, "2222", MGridType.AType, MGridNum.OneTwo, 5000, GradeType.two,  false, 0);
        MGridItemInfo item326 = new MGridItemInfo(2503, "电视1c", "Pictures/CardPictures/HouseCards/Appliances/ds1c", "ds1c", 1, "2222", MGridType.AType, MGridNum.OneTwo, 5000, GradeType.two,  false, 0);

        //3G道具区
        MGridItemInfo item330 = new MGridItemInfo(2601, "台灯1a", "Pictures/CardPictures/HouseCards/ThreeLG/td1a", "td1a", 1, "9999", MGridType.AType, MGridNum.OneOne, 800, GradeType.three, false, 4);
        MGridItemInfo item331 = new MGridItemInfo(2602, "台灯1b", "Pictures/CardPictures/HouseCards/ThreeLG/td1b", "td1b", 1, "9999", MGridType.AType, MGridNum.OneOne, 800, GradeType.three, false, 0);
        MGridItemInfo item332 = new MGridItemInfo(2603, "台灯1c", "Pictures/CardPictures/HouseCards/ThreeLG/td1c", "td1c", 1, "9999", MGridType.AType, MGridNum.OneOne, 800, GradeType.three, false, 0);
        MGridItemInfo item333 = new MGridItemInfo(2604, "台灯1d", "Pictures/CardPictures/HouseCards/ThreeLG/td1d", "td1d", 1, "9999", MGridType.AType, MGridNum.OneOne, 800, GradeType.three, false, 0);
        MGridItemInfo item334 = new MGridItemInfo(2605, "台灯2a", "Pictures/CardPictures/HouseCards/ThreeLG/td2a", "td2a", 1, "9999", MGridType.AType, MGridNum.OneOne, 1200, GradeType.three, false, 4);
        MGridItemInfo item335 = new MGridItemInfo(2606, "台灯2b", "Pictures/CardPictures/HouseCards/ThreeLG/td2b", "td2b", 1, "9999", MGridType.AType, MGridNum.OneOne, 1200, GradeType.three, false, 0);
        MGridItemInfo item336 = new MGridItemInfo(2607, "台灯2c", "Pictures/CardPictures/HouseCards/ThreeLG/td2c", "td2c", 1, "9999", MGridType.AType, MGridNum.OneOne, 1200, GradeType.three, false, 0);
        MGridItemInfo item337 = new MGridItemInfo(2608, "台灯2d", "Pictures/CardPictures/HouseCards/ThreeLG/td2d", "td2d", 1, "9999", MGridType.AType, MGridNum.OneOne, 1200, GradeType.three, false, 0);

        // IDs 2701 to 2706 go back to the Appliances path and GradeType.two, in two runs of three
        // (ldz1 and ldz2).
        MGridItemInfo item340 = new MGridItemInfo(2701, "落地钟1a", "Pictures/CardPictures/HouseCards/Appliances/ldz1a", "ldz1a", 1, "3333", MGridType.AType, MGridNum.OneOne, 3200,GradeType.two,false, 3);
        MGridItemInfo item341 = new MGridItemInfo(2702, "落地钟1b", "Pictures/CardPictures/HouseCards/Appliances/ldz1b", "ldz1b", 1, "3333", MGridType.AType, MGridNum.OneOne, 3200, GradeType.two, false,0);
        MGridItemInfo item342 = new MGridItemInfo(2703, "落地钟1c", "Pictures/CardPictures/HouseCards/Appliances/ldz1c", "ldz1c", 1, "3333", MGridType.AType, MGridNum.OneOne, 3200,GradeType.two, false, 0);
        MGridItemInfo item343 = new MGridItemInfo(2704, "落地钟2a", "Pictures/CardPictures/HouseCards/Appliances/ldz2a", "ldz2a", 1, "3333", MGridType.AType, MGridNum.OneOne, 4000,GradeType.two,  false, 3);
        MGridItemInfo item344 = new MGridItemInfo(2705, "落地钟2b", "Pictures/CardPictures/HouseCards/Appliances/ldz2b", "ldz2b", 1, "3333", MGridType.AType, MGridNum.OneOne, 4000,GradeType.two, false, 0);
        MGridItemInfo item345 = new MGridItemInfo(2706, "落地钟2c", "Pictures/CardPictures/HouseCards/Appliances/ldz2c", "ldz2c", 1, "3333", MGridType.AType, MGridNum.OneOne, 4000, GradeType.two, false, 0);

        // From ID 2801 the entries use the Decorations path and MGridType.DType. pz1a to pz8a are
        // each single, so each passes 1.
        MGridItemInfo item350 = new MGridItemInfo(2801, "盆栽1a", "Pictures/CardPictures/HouseCards/Decorations/pz1a", "pz1a", 1, "9999", MGridType.DType, MGridNum.OneOne, 6000, GradeType.two, false, 1);
        MGridItemInfo item351 = new MGridItemInfo(2802, "盆栽2a", "Pictures/CardPictures/HouseCards/Decorations/pz2a", "pz2a", 1, "9999", MGridType.DType, MGridNum.OneOne, 5000, GradeType.two, false, 1);
        MGridItemInfo item352 = new MGridItemInfo(2803, "盆栽3a", "Pictures/CardPictures/HouseCards/Decorations/pz3a", "pz3a", 1, "9999", MGridType.DType, MGridNum.OneOne, 3000, GradeType.two, false,1);
        MGridItemInfo item353 = new MGridItemInfo(2804, "盆栽4a", "Pictures/CardPictures/HouseCards/Decorations/pz4a", "pz4a", 1, "9999", MGridType.DType, MGridNum.OneOne, 3000, GradeType.two, false, 1);
        MGridItemInfo item354 = new MGridItemInfo(2805, "盆栽5a", "Pictures/CardPictures/HouseCards/Decorations/pz5a", "pz5a", 1, "9999", MGridType.DType, MGridNum.OneOne, 4600, GradeType.two, false, 1);
        MGridItemInfo item355 = new MGridItemInfo(2806, "盆栽6a", "Pictures/CardPictures/HouseCards/Decorations/pz6a", "pz6a", 1, "9999", MGridType.DType, MGridNum.OneOne, 5000, GradeType.two, false, 1);
        MGridItemInfo item356 = new MGridItemInfo(2807, "盆栽5a", "Pictures/CardPictures/HouseCards/Decorations/pz7a", "pz7a", 1, "9999", MGridType.DType, MGridNum.OneOne, 4200, GradeType.two, false, 1);
        MGridItemInfo item357 = new MGridItemInfo(2808, "盆栽6a", "Pictures/CardPictures/HouseCards/Decorations/pz8a", "pz8a", 1, "9999", MGridType.DType, MGridNum.OneOne, 4200, GradeType.two, false,1 );

        // IDs 2901 to 2920 are the only entries here with GradeType.one. All pass MGridNum.TwoTwo
        // and a last argument of 1.
        MGridItemInfo item360 = new MGridItemInfo(2901, "地毯1a", "Pictures/CardPictures/HouseCards/Decorations/dt1a", "dt1a", 1, "12212", MGridType.DType, MGridNum.TwoTwo, 3000, GradeType.one, false, 1);
        MGridItemInfo item361 = new MGridItemInfo(2902, "地毯2a", "Pictures/CardPictures/HouseCards/Decorations/dt2a", "dt2a", 1, "12212", MGridType.DType, MGridNum.TwoTwo, 3000, GradeType.one, false, 1);
        MGridItemInfo item362 = new MGridItemInfo(2903, "地毯3a", "Pictures/CardPictures/HouseCards/Decorations/dt3a", "dt3a", 1, "9999", MGridType.DType, MGridNum.TwoTwo, 3000, GradeType.one,  false, 1);
        MGridItemInfo item363 = new MGridItemInfo(2904, "地毯4a", "Pictures/CardPictures/HouseCards/Decorations/dt4a", "dt4a", 1, "12212", MGridType.DType, MGridNum.TwoTwo, 4000, GradeType.one, false, 1);
        MGridItemInfo item364 = new MGridItemInfo(2905, "地毯5a", "Pictures/CardPictures/HouseCards/Decorations/dt5a", "dt5a", 1, "12112", MGridType.DType, MGridNum.TwoTwo, 300, GradeType.one, false, 1);
        MGridItemInfo item365 = new MGridItemInfo(2906, "地毯6a", "Pictures/CardPictures/HouseCards/Decorations/dt6a", "dt6a", 1, "9999", MGridType.DType, MGridNum.TwoTwo, 400, GradeType.one, false, 1);
        MGridItemInfo item366 = new MGridItemInfo(2907, "地毯7a", "Pictures/CardPictures/HouseCards/Decorations/dt7a", "dt7a", 1, "9999", MGridType.DType, MGridNum.TwoTwo, 1800, GradeType.one, false, 1);
        MGridItemInfo item367 = new MGridItemInfo(2908, "地毯8a", "Pictures/CardPictures/HouseCards/Decorations/dt8a", "dt8a", 1, "9999", MGridType.DType, MGridNum.TwoTwo, 2000,GradeType.one, false, 1);
        MGridItemInfo item368 = new MGridItemInfo(2909, "地毯9a", "Pictures/CardPictures/HouseCards/Decorations/dt9a", "dt9a", 1, "121212", MGridType.DType, MGridNum.TwoTwo, 4000, GradeType.one, false, 1);
        MGridItemInfo item369 = new MGridItemInfo(2910, "地毯10a", "Pictures/CardPictures/HouseCards/Decorations/dt10a", "dt10a", 1, "12112", MGridType.DType, MGridNum.TwoTwo, 600, GradeType.one, false, 1);
        // The local names jump from item369 to item3610, but the IDs continue from 2911 without a
        // gap, because the key comes from each entry's itemId.
        MGridItemInfo item3610 = new MGridItemInfo(2911, "地毯11a", "Pictures/CardPictures/HouseCards/Decorations/dt11a", "dt11a", 1, "9999", MGridType.DType, MGridNum.TwoTwo, 800, GradeType.one, false, 1);
        MGridItemInfo item3611 = new MGridItemInfo(2912, "地毯12a", "Pictures/CardPictures/HouseCards/Decorations/dt12a", "dt12a", 1, "12112", MGridType.DType, MGridNum.TwoTwo, 400, GradeType.one, false, 1);
        MGridItemInfo item3612 = new MGridItemInfo(2913, "地毯13a", "Pictures/CardPictures/HouseCards/Decorations/dt13a", "dt13a", 1, "12112", MGridType.DType, MGridNum.TwoTwo, 400, GradeType.one, false, 1);
        MGridItemInfo item3613 = new MGridItemInfo(2914, "地毯14a", "Pictures/CardPictures/HouseCards/Decorations/dt14a", "dt14a", 1, "9999", MGridType.DType, MGridNum.TwoTwo, 500, GradeType.one, false, 1);
        MGridItemInfo item3614 = new MGridItemInfo(2915, "地毯15a", "Pictures/CardPictures/HouseCards/Decorations/dt15a", "dt15a", 1, "9999", MGridType.DType, MGridNum.TwoTwo, 800,GradeType.one,  false, 1);
        MGridItemInfo item3615 = new MGridItemInfo(2916, "地毯16a", "Pictures/CardPictures/HouseCards/Decorations/dt16a", "dt16a", 1, "9999", MGridType.DType, MGridNum.TwoTwo, 400, GradeType.one, false, 1);
        MGridItemInfo item3616 = new MGridItemInfo(2917, "地毯17a", "Pictures/CardPictures/HouseCards/Decorations/dt17a", "dt17a", 1, "9999", MGridType.DType, MGridNum.TwoTwo, 500, GradeType.one, false, 1);
        MGridItemInfo item3617 = new MGridItemInfo(2918, "地毯18a", "Pictures/CardPictures/HouseCards/Decorations/dt18a", "dt18a", 1, "9999", MGridType.DType, MGridNum.TwoTwo, 500, GradeType.one, false, 1);
        MGridItemInfo item3618 = new MGridItemInfo(2919, "地毯19a", "Pictures/CardPictures/HouseCards/Decorations/dt19a", "dt19a", 1, "9999", MGridType.DType, MGridNum.TwoTwo, 800, GradeType.one, false, 1);
        MGridItemInfo item3619 = new MGridItemInfo(2920, "地毯20a", "Pictures/CardPictures/HouseCards/Decorations/dt20a", "dt20a", 1, "9999", MGridType.DType, MGridNum.TwoTwo, 300, GradeType.one, false, 1);
        // IDs 3001 to 3008 are single 'a' entries with MGridNum.OneOne. The number before
        // GradeType.two is 10000, 12000 or 15000.
        MGridItemInfo item370 = new MGridItemInfo(3001, "玩偶抱枕1a", "Pictures/CardPictures/HouseCards/Decorations/bz1a", "bz1a", 1, "9999", MGridType.DType, MGridNum.OneOne, 10000, GradeType.two, false, 1);
        MGridItemInfo item371 = new MGridItemInfo(3002, "玩偶抱枕2a", "Pictures/CardPictures/HouseCards/Decorations/bz2a", "bz2a", 1, "9999", MGridType.DType, MGridNum.OneOne, 10000, GradeType.two, false, 1);
        MGridItemInfo item372 = new MGridItemInfo(3003, "玩偶抱枕3a", "Pictures/CardPictures/HouseCards/Decorations/bz3a", "bz3a", 1, "9999", MGridType.DType, MGridNum.OneOne, 10000, GradeType.two, false, 1);
        MGridItemInfo item373 = new MGridItemInfo(3004, "玩偶抱枕4a", "Pictures/CardPictures/HouseCards/Decorations/bz4a", "bz4a", 1, "9999", MGridType.DType, MGridNum.OneOne, 10000, GradeType.two, false, 1);
        MGridItemInfo item374 = new MGridItemInfo(3005, "玩偶抱枕5a", "Pictures/CardPictures/HouseCards/Decorations/bz5a", "bz5a", 1, "9999", MGridType.DType, MGridNum.OneOne, 12000, GradeType.two, false, 1);
        MGridItemInfo item375 = new MGridItemInfo(3006, "玩偶抱枕6a", "Pictures/CardPictures/HouseCards/Decorations/bz6a", "bz6a", 1, "9999", MGridType.DType, MGridNum.OneOne, 12000, GradeType.two,  false, 1);
        MGridItemInfo item376 = new MGridItemInfo(3007, "玩偶抱枕7a", "Pictures/CardPictures/HouseCards/Decorations/bz7a", "bz7a", 1, "9999", MGridType.DType, MGridNum.OneOne, 12000, GradeType.two, false, 1);
        MGridItemInfo item377 = new MGridItemInfo(3008, "玩偶抱枕8a", "Pictures/CardPictures/HouseCards/Decorations/bz8a", "bz8a", 1, "9999", MGridType.DType, MGridNum.OneOne, 15000, GradeType.two, false, 1);

        // IDs 3101 to 3104 are single entries. The first two share the string argument 12121212
        // and the last two use 9999.
        MGridItemInfo item380 = new MGridItemInfo(3101, "落地镜1a", "Pictures/CardPictures/HouseCards/Decorations/ldj1a", "ldj1a", 1, "12121212", MGridType.DType, MGridNum.OneOne,8800, GradeType.two,  false, 1);
        MGridItemInfo item381 = new MGridItemInfo(3102, "落地镜2a", "Pictures/CardPictures/HouseCards/Decorations/ldj2a", "ldj2a", 1, "12121212", MGridType.DType, MGridNum.OneOne, 8000, GradeType.two,  false, 1);
        MGridItemInfo item382 = new MGridItemInfo(3103, "落地镜3a", "Pictures/CardPictures/HouseCards/Decorations/ldj3a", "ldj3a", 1, "9999", MGridType.DType, MGridNum.OneOne, 5000, GradeType.two,  false, 1);
        MGridItemInfo item383 = new MGridItemInfo(3104, "落地镜4a", "Pictures/CardPictures/HouseCards/Decorations/ldj4a", "ldj4a", 1, "9999", MGridType.DType, MGridNum.OneOne, 6000, GradeType.two,  false, 1);

        // IDs 3201 to 3203 are single entries. Only ymj3a passes MGridNum.OneTwo; the others pass
        // OneOne.
        MGridItemInfo item390 = new MGridItemInfo(3201, "衣帽架1a", "Pictures/CardPictures/HouseCards/Decorations/ymj1a", "ymj1a", 1, "9999", MGridType.DType, MGridNum.OneOne,4000, GradeType.two, false, 1);
        MGridItemInfo item391 = new MGridItemInfo(3202, "衣帽架2a", "Pictures/CardPictures/HouseCards/Decorations/ymj2a", "ymj2a", 1, "9999", MGridType.DType, MGridNum.OneOne, 8000, GradeType.two, false, 1);
        MGridItemInfo item392 = new MGridItemInfo(3203, "衣帽架3a", "Pictures/CardPictures/HouseCards/Decorations/ymj3a", "ymj3a", 1, "9999", MGridType.DType, MGridNum.OneTwo, 6000, GradeType.two, false, 1);
        //宠物屋
        MGridItemInfo item395 = new MGridItemInfo(3301, "宠物屋1a", "Pictures/CardPictures/HouseCards/Decorations/cww1a", "cww1a", 1, "12121212", MGridType.DType, MGridNum.OneOne,8000, GradeType.two,  false, 1);
        MGridItemInfo item396 = new MGridItemInfo(3302, "宠物屋2a", "Pictures/CardPictures/HouseCards/Decorations/cww2a", "cww2a", 1, "12121212", MGridType.DType, MGridNum.OneOne, 15000,GradeType.two,  false, 1);
        MGridItemInfo item397 = new MGridItemInfo(3303, "宠物屋3a", "Pictures/CardPictures/HouseCards/Decorations/cww3a", "cww3a", 1, "9999", MGridType.DType, MGridNum.OneOne,15000,GradeType.two,  false, 1);

        //书
        MGridItemInfo item398 = new MGridItemInfo(3401, "书1a", "Pictures/CardPictures/HouseCards/Decorations/s1a", "s1a", 1, "9999", MGridType.DType, MGridNum.OneOne,5600,GradeType.two,  false, 1);

        //箱子
        MGridItemInfo item3100 = new MGridItemInfo(3501, "箱子1a", "Pictures/CardPictures/HouseCards/Decorations/xz1a", "xz1a", 1, "9999", MGridType.DType, MGridNum.OneOne,3000,GradeType.two, false, 4);
        MGridItemInfo item3101 = new MGridItemInfo(3502, "箱子1b", "Pictures/CardPictures/HouseCards/Decorations/xz1b", "xz1b", 1, "9999", MGridType.DType, MGridNum.OneOne,3000,GradeType.two,  false, 0);
        MGridItemInfo item3102 = new MGridItemInfo(3503, "箱子1c", "Pictures/CardPictures/HouseCards/Decorations/xz1c", "xz1c", 1, "9999", MGridType.DType, MGridNum.OneOne,3000,GradeType.two, false, 0);
        MGridItemInfo item3103 = new MGridItemInfo(3504, "箱子1d", "Pictures/CardPictures/HouseCards/Decorations/xz1d", "xz1d", 1, "9999", MGridType.DType, MGridNum.OneOne,3000,GradeType.two,  false, 0);
        //陶罐
        MGridItemInfo item3104 = new MGridItemInfo(3601, "陶罐1a", "Pictures/CardPictures/HouseCards/Decorations/tg1a", "tg1a", 1, "9999", MGridType.DType, MGridNum.OneOne, 1800, GradeType.two,  false, 1);
        MGridItemInfo item3105 = new MGridItemInfo(3602, "陶罐2a", "Pictures/CardPictures/HouseCards/Decorations/tg2a", "tg2a", 1, "9999", MGridType.DType, MGridNum.OneOne, 1800,GradeType.two,  false, 1);
        //吉他
        MGridItemInfo item3401 = new MGridItemInfo(3701, "吉他1a", "Pictures/CardPictures/HouseCards/Decorations/jt1a", "jt1a", 1, "9999", MGridType.DType, MGridNum.OneOne, 10000, GradeType.two,  false, 1);
        //小提琴
        MGridItemInfo item3402 = new MGridItemInfo(3801, "小提琴1a", "Pictures/CardPictures/HouseCards/Decorations/xtq1a", "xtq1a", 1, "9999", MGridType.DType, MGridNum.OneOne, 12000, GradeType.two,  false, 1);
        //迷你屋
        MGridItemInfo item3403 = new MGridItemInfo(4001, "迷你屋1a", "Pictures/CardPictures/HouseCards/Decorations/mnw1a", "mnw1a", 1, "9999", MGridType.DType, MGridNum.OneOne, 4000, GradeType.two, false, 1);
        // IDs 4201 to 4204 form two runs of two (h1 and h2), so h1a and h2a each pass 2.
        MGridItemInfo item3404 = new MGridItemInfo(4201, "画1a", "Pictures/CardPictures/HouseCards/Decorations/h1a", "h1a", 1, "9999", MGridType.DType, MGridNum.OneTwo, 3600, GradeType.two, false, 2);
        MGridItemInfo item3405 = new MGridItemInfo(4202, "画1b", "Pictures/CardPictures/HouseCards/Decorations/h1b", "h1b", 1, "9999", MGridType.DType, MGridNum.OneTwo, 3600, GradeType.two, false, 0);
        MGridItemInfo item3406 = new MGridItemInfo(4203, "画2a", "Pictures/CardPictures/HouseCards/Decorations/h2a", "h2a", 1, "9999", MGridType.DType, MGridNum.OneTwo, 5000, GradeType.two, false, 2);
        MGridItemInfo item3407 = new MGridItemInfo(4204, "画2b", "Pictures/CardPictures/HouseCards/Decorations/h2b", "h2b", 1, "9999", MGridType.DType, MGridNum.OneTwo, 5000, GradeType.two, false, 0);
        //画架
        MGridItemInfo item3408 = new MGridItemInfo(4301, "画架1a", "Pictures/CardPictures/HouseCards/Decorations/hj1a", "hj1a", 1, "9999", MGridType.DType, MGridNum.OneTwo, 2500, GradeType.two, false, 1);
        //储物盒
        MGridItemInfo item3501 = new MGridItemInfo(4401, "储物盒1a", "Pictures/CardPictures/HouseCards/Decorations/cwh1a", "cwh1a", 1, "9999", MGridType.DType, MGridNum.OneOne, 1200, GradeType.two, false, 1);
        MGridItemInfo item3502 = new MGridItemInfo(4402, "储物盒2a", "Pictures/CardPictures/HouseCards/Decorations/cwh2a", "cwh2a", 1, "9999", MGridType.DType, MGridNum.OneOne, 1200, GradeType.two, false, 1);
        MGridItemInfo item3503 = new MGridItemInfo(4403, "储物盒3a", "Pictures/CardPictures/HouseCards/Decorations/cwh3a", "cwh3a", 1, "9999", MGridType.DType, MGridNum.OneOne, 2000, GradeType.two,false, 1);

        // Second construction yield. The ThreeLG decorations, Others items, floors and wallpapers
        // are built on the following frame.
        yield return null;
        // IDs 5101 to 5801 come from the ThreeLG folder with MGridType.DType, MGridNum.OneTwo and
        // GradeType.three. Each is a single entry passing 1.
        MGridItemInfo item3511 = new MGridItemInfo(5101, "饮品1a", "Pictures/CardPictures/HouseCards/ThreeLG/yp1a", "yp1a", 1, "9999", MGridType.DType, MGridNum.OneTwo, 2600, GradeType.three, false, 1);
        MGridItemInfo item3512 = new MGridItemInfo(5102, "饮品2a", "Pictures/CardPictures/HouseCards/ThreeLG/yp2a", "yp2a", 1, "9999", MGridType.DType, MGridNum.OneTwo, 800, GradeType.three, false, 1);
        MGridItemInfo item3513 = new MGridItemInfo(5103, "饮品3a", "Pictures/CardPictures/HouseCards/ThreeLG/yp3a", "yp3a", 1, "9999", MGridType.DType, MGridNum.OneTwo, 2600, GradeType.three, false, 1);
        MGridItemInfo item3514 = new MGridItemInfo(5104, "饮品4a", "Pictures/CardPictures/HouseCards/ThreeLG/yp4a", "yp4a", 1, "9999", MGridType.DType, MGridNum.OneTwo, 3000, GradeType.three, false, 1);
        MGridItemInfo item3515 = new MGridItemInfo(5105, "饮品5a", "Pictures/CardPictures/HouseCards/ThreeLG/yp5a", "yp5a", 1, "9999", MGridType.DType, MGridNum.OneTwo, 3000, GradeType.three, false, 1);
        MGridItemInfo item3516 = new MGridItemInfo(5106, "饮品6a", "Pictures/CardPictures/HouseCards/ThreeLG/yp6a", "yp6a", 1, "9999", MGridType.DType, MGridNum.OneTwo, 3600, GradeType.three, false, 1);

        // ID 5201 is a single ThreeLG entry.
        MGridItemInfo item3517 = new MGridItemInfo(5201, "银杏盆栽1a", "Pictures/CardPictures/HouseCards/ThreeLG/yxpz1a", "yxpz1a", 1, "9999", MGridType.DType, MGridNum.OneTwo, 2000, GradeType.three, false, 1);

        // IDs 5301 to 5303 are single entries that share the same numbers apart from the ID.
        MGridItemInfo item3518 = new MGridItemInfo(5301, "小鸟摆件1a", "Pictures/CardPictures/HouseCards/ThreeLG/xnbj1a", "xnbj1a", 1, "9999", MGridType.DType, MGridNum.OneTwo, 10000, GradeType.three, false, 1);
        MGridItemInfo item3519 = new MGridItemInfo(5302, "小鸟摆件2a", "Pictures/CardPictures/HouseCards/ThreeLG/xnbj2a", "xnbj2a", 1, "9999", MGridType.DType, MGridNum.OneTwo, 10000, GradeType.three, false, 1);
        MGridItemInfo item3520 = new MGridItemInfo(5303, "小鸟摆件3a", "Pictures/CardPictures/HouseCards/ThreeLG/xnbj3a", "xnbj3a", 1, "9999", MGridType.DType, MGridNum.OneTwo, 10000, GradeType.three, false, 1);

        MGridItemInfo item3521 = new MGridItemInfo(5401, "花盆盆栽1a", "Pictures/CardPictures/HouseCards/ThreeLG/hppz1a", "hppz1a", 1, "9999", MGridType.DType, MGridNum.OneTwo, 1200, GradeType.three, false, 1);

        MGridItemInfo item3522 = new MGridItemInfo(5501, "相框1a", "Pictures/CardPictures/HouseCards/ThreeLG/xk1a", "xk1a", 1, "9999", MGridType.DType, MGridNum.OneTwo, 3000, GradeType.three, false, 1);

        MGridItemInfo item3523 = new MGridItemInfo(5601, "烛台1a", "Pictures/CardPictures/HouseCards/ThreeLG/zt1a", "zt1a", 1, "9999", MGridType.DType, MGridNum.OneTwo, 4000, GradeType.three, false, 1);

        MGridItemInfo item3524 = new MGridItemInfo(5701, "锅1a", "Pictures/CardPictures/HouseCards/ThreeLG/g1a", "g1a", 1, "9999", MGridType.DType, MGridNum.OneTwo, 1200, GradeType.three, false, 1);

        MGridItemInfo item3525 = new MGridItemInfo(5801, "牛奶盒1a", "Pictures/CardPictures/HouseCards/ThreeLG/nnh1a", "nnh1a", 1, "9999", MGridType.DType, MGridNum.OneTwo, 1800, GradeType.three, false, 1);


        // IDs 4501 to 4520 use the Others path with MGridType.OType. They form five runs of four
        // (pf1 to pf5), each opened by an entry carrying 4. They are built after 5xxx IDs, so ID
        // order and construction order differ here.
        MGridItemInfo item4211 = new MGridItemInfo(4501, "屏风1a", "Pictures/CardPictures/HouseCards/Others/pf1a", "pf1a", 1, "11111", MGridType.OType, MGridNum.OneOne, 3000,GradeType.two, false, 4);
        MGridItemInfo item4212 = new MGridItemInfo(4502, "屏风1b", "Pictures/CardPictures/HouseCards/Others/pf1b", "pf1b", 1, "11111", MGridType.OType, MGridNum.OneOne, 3000, GradeType.two,false, 0);
        MGridItemInfo item4213 = new MGridItemInfo(4503, "屏风1c", "Pictures/CardPictures/HouseCards/Others/pf1c", "pf1c", 1, "11111", MGridType.OType, MGridNum.OneOne, 3000, GradeType.two, false, 0);
        MGridItemInfo item4214 = new MGridItemInfo(4504, "屏风1d", "Pictures/CardPictures/HouseCards/Others/pf1d", "pf1d", 1, "11111", MGridType.OType, MGridNum.OneOne, 3000, GradeType.two,false, 0);
        MGridItemInfo item4215 = new MGridItemInfo(4505, "屏风2a", "Pictures/CardPictures/HouseCards/Others/pf2a", "pf2a", 1, "11111", MGridType.OType, MGridNum.OneOne, 2500, GradeType.two, false, 4);
        MGridItemInfo item4216 = new MGridItemInfo(4506, "屏风2b", "Pictures/CardPictures/HouseCards/Others/pf2b", "pf2b", 1, "11111", MGridType.OType, MGridNum.OneOne, 2500,GradeType.two, false, 0);
        MGridItemInfo item4217 = new MGridItemInfo(4507, "屏风2c", "Pictures/CardPictures/HouseCards/Others/pf2c", "pf2c", 1, "11111", MGridType.OType, MGridNum.OneOne, 2500, GradeType.two,false, 0);
        MGridItemInfo item4218 = new MGridItemInfo(4508, "屏风2d", "Pictures/CardPictures/HouseCards/Others/pf2d", "pf2d", 1, "11111", MGridType.OType, MGridNum.OneOne, 2500, GradeType.two,false, 0);
        MGridItemInfo item4219 = new MGridItemInfo(4509, "屏风3a", "Pictures/CardPictures/HouseCards/Others/pf3a", "pf3a", 1, "11111", MGridType.OType, MGridNum.OneOne, 2800, GradeType.two, false, 4);
        MGridItemInfo item4220 = new MGridItemInfo(4510, "屏风3b", "Pictures/CardPictures/HouseCards/Others/pf3b", "pf3b", 1, "11111", MGridType.OType, MGridNum.OneOne, 2800, GradeType.two,false, 0);
        MGridItemInfo item4221 = new MGridItemInfo(4511, "屏风3c", "Pictures/CardPictures/HouseCards/Others/pf3c", "pf3c", 1, "11111", MGridType.OType, MGridNum.OneOne, 2800, GradeType.two,false, 0);
        MGridItemInfo item4222 = new MGridItemInfo(4512, "屏风3d", "Pictures/CardPictures/HouseCards/Others/pf3d", "pf3d", 1, "11111", MGridType.OType, MGridNum.OneOne, 2800, GradeType.two,false, 0);
        MGridItemInfo item4223 = new MGridItemInfo(4513, "屏风4a", "Pictures/CardPictures/HouseCards/Others/pf4a", "pf4a", 1, "11111", MGridType.OType, MGridNum.OneOne, 2500, GradeType.two,  false, 4);
        MGridItemInfo item4224 = new MGridItemInfo(4514, "屏风4b", "Pictures/CardPictures/HouseCards/Others/pf4b", "pf4b", 1, "11111", MGridType.OType, MGridNum.OneOne, 2500, GradeType.two,false, 0);
        MGridItemInfo item4225 = new MGridItemInfo(4515, "屏风4c", "Pictures/CardPictures/HouseCards/Others/pf4c", "pf4c", 1, "11111", MGridType.OType, MGridNum.OneOne, 2500, GradeType.two,  false, 0);
        MGridItemInfo item4226 = new MGridItemInfo(4516, "屏风4d", "Pictures/CardPictures/HouseCards/Others/pf4d", "pf4d", 1, "11111", MGridType.OType, MGridNum.OneOne, 2500, GradeType.two,  false, 0);
        MGridItemInfo item4227 = new MGridItemInfo(4517, "屏风5a", "Pictures/CardPictures/HouseCards/Others/pf5a", "pf5a", 1, "11111", MGridType.OType, MGridNum.OneOne, 1200, GradeType.two, false, 4);
        MGridItemInfo item4228 = new MGridItemInfo(4518, "屏风5b", "Pictures/CardPictures/HouseCards/Others/pf5b", "pf5b", 1, "11111", MGridType.OType, MGridNum.OneOne, 1200, GradeType.two,  false, 0);
        MGridItemInfo item4229 = new MGridItemInfo(4519, "屏风5c", "Pictures/CardPictures/HouseCards/Others/pf5c", "pf5c", 1, "11111", MGridType.OType, MGridNum.OneOne, 1200, GradeType.two,  false, 0);
        MGridItemInfo item4230 = new MGridItemInfo(4520, "屏风5d", "Pictures/CardPictures/HouseCards/Others/pf5d", "pf5d", 1, "11111", MGridType.OType, MGridNum.OneOne, 1200, GradeType.two,  false, 0);

        // IDs 4601 to 4615 form five runs of three (lg1 to lg5), each opened by an entry carrying
        // 3.
        MGridItemInfo item4231 = new MGridItemInfo(4601, "栏杆1a", "Pictures/CardPictures/HouseCards/Others/lg1a", "lg1a", 1, "11111111", MGridType.OType, MGridNum.OneOne, 200, GradeType.two,  false, 3);
        MGridItemInfo item4232 = new MGridItemInfo(4602, "栏杆1b", "Pictures/CardPictures/HouseCards/Others/lg1b", "lg1b", 1, "11111111", MGridType.OType, MGridNum.OneOne, 200, GradeType.two, false, 0);
        MGridItemInfo item4233 = new MGridItemInfo(4603, "栏杆1c", "Pictures/CardPictures/HouseCards/Others/lg1c", "lg1c", 1, "11111111", MGridType.OType, MGridNum.OneOne, 200, GradeType.two, false, 0);
        MGridItemInfo item4234 = new MGridItemInfo(4604, "栏杆2a", "Pictures/CardPictures/HouseCards/Others/lg2a", "lg2a", 1, "11111111", MGridType.OType, MGridNum.OneOne, 200, GradeType.two, false, 3);
        MGridItemInfo item4235 = new MGridItemInfo(4605, "栏杆2b", "Pictures/CardPictures/HouseCards/Others/lg2b", "lg2b", 1, "11111111", MGridType.OType, MGridNum.OneOne, 200, GradeType.two,  false, 0);
        MGridItemInfo item4236 = new MGridItemInfo(4606, "栏杆2c", "Pictures/CardPictures/HouseCards/Others/lg2c", "lg2c", 1, "11111111", MGridType.OType, MGridNum.OneOne, 200, GradeType.two,  false, 0);
        MGridItemInfo item4237 = new MGridItemInfo(4607, "栏杆3a", "Pictures/CardPictures/HouseCards/Others/lg3a", "lg3a", 1, "11111111", MGridType.OType, MGridNum.OneOne, 300, GradeType.two,  false, 3);
        MGridItemInfo item4238 = new MGridItemInfo(4608, "栏杆3b", "Pictures/CardPictures/HouseCards/Others/lg3b", "lg3b", 1, "11111111", MGridType.OType, MGridNum.OneOne, 300, GradeType.two,  false, 0);
        MGridItemInfo item4239 = new MGridItemInfo(4609, "栏杆3c", "Pictures/CardPictures/HouseCards/Others/lg3c", "lg3c", 1, "11111111", MGridType.OType, MGridNum.OneOne, 300, GradeType.two,  false, 0);
        MGridItemInfo item4240 = new MGridItemInfo(4610, "栏杆4a", "Pictures/CardPictures/HouseCards/Others/lg4a", "lg4a", 1, "11111111", MGridType.OType, MGridNum.OneOne, 300, GradeType.two,  false, 3);
        MGridItemInfo item4241 = new MGridItemInfo(4611, "栏杆4b", "Pictures/CardPictures/HouseCards/Others/lg4b", "lg4b", 1, "11111111", MGridType.OType, MGridNum.OneOne, 300, GradeType.two,false, 0);
        MGridItemInfo item4242 = new MGridItemInfo(4612, "栏杆4c", "Pictures/CardPictures/HouseCards/Others/lg4c", "lg4c", 1, "11111111", MGridType.OType, MGridNum.OneOne, 300, GradeType.two,false, 0);
        MGridItemInfo item4243 = new MGridItemInfo(4613, "栏杆5a", "Pictures/CardPictures/HouseCards/Others/lg5a", "lg5a", 1, "11111111", MGridType.OType, MGridNum.OneOne, 500, GradeType.two, false, 3);
        MGridItemInfo item4244 = new MGridItemInfo(4614, "栏杆5b", "Pictures/CardPictures/HouseCards/Others/lg5b", "lg5b", 1, "11111111", MGridType.OType, MGridNum.OneOne, 500, GradeType.two,false, 0);
        MGridItemInfo item4245 = new MGridItemInfo(4615, "栏杆5c", "Pictures/CardPictures/HouseCards/Others/lg5c", "lg5c", 1, "11111111", MGridType.OType, MGridNum.OneOne, 500, GradeType.two, false, 0);

        //地板
        MGridItemInfo item450 = new MGridItemInfo(9000, "地板0", "Pictures/CardPictures/HouseCards/Others/F0", "0", 1, "12121212", MGridType.OType, MGridNum.OneOne, 2000, GradeType.two, false, 1);
        MGridItemInfo item451 = new MGridItemInfo(9001, "地板1", "Pictures/CardPictures/HouseCards/Others/F1", "1", 1, "12121212", MGridType.OType, MGridNum.OneOne, 2000, GradeType.two, false, 1);
        MGridItemInfo item452 = new MGridItemInfo(9002, "地板2", "Pictures/CardPictures/HouseCards/Others/F2", "2", 1, "9999", MGridType.OType, MGridNum.OneOne, 2000, GradeType.two, false, 1);

        MGridItemInfo item453 = new MGridItemInfo(9003, "地板3", "Pictures/CardPictures/HouseCards/Others/F3", "3", 1, "12121212", MGridType.OType, MGridNum.OneOne, 2600, GradeType.two, false, 1);
        MGridItemInfo item454 = new MGridItemInfo(9004, "地板4", "Pictures/CardPictures/HouseCards/Others/F4", "4", 1, "9999", MGridType.OType, MGridNum.OneOne, 2800, GradeType.two, false, 1);
        MGridItemInfo item455 = new MGridItemInfo(9005, "地板5", "Pictures/CardPictures/HouseCards/Others/F5", "5", 1, "12121212", MGridType.OType, MGridNum.OneOne, 2800, GradeType.two, false, 1);

        MGridItemInfo item456 = new MGridItemInfo(9006, "地板6", "Pictures/CardPictures/HouseCards/Others/F6", "6", 1, "9999", MGridType.OType, MGridNum.OneOne, 2600, GradeType.two, false, 1);
        MGridItemInfo item457 = new MGridItemInfo(9007, "地板7", "Pictures/CardPictures/HouseCards/Others/F7", "7", 1, "12121212", MGridType.OType, MGridNum.OneOne, 5000, GradeType.two, false, 1);
        MGridItemInfo item458 = new MGridItemInfo(9008, "地板8", "Pictures/CardPictures/HouseCards/Others/F8", "8", 1, "9999", MGridType.OType, MGridNum.OneOne, 5000, GradeType.two, false, 1);
        MGridItemInfo item459 = new MGridItemInfo(9009, "地板9", "Pictures/CardPictures/HouseCards/Others/F9", "9", 1, "9999", MGridType.OType, MGridNum.OneOne, 5000, GradeType.two, false, 1);
        //壁纸
        MGridItemInfo item460 = new MGridItemInfo(9100, "壁纸1", "Pictures/CardPictures/HouseCards/Others/W0", "0", 1, "12121212", MGridType.OType, MGridNum.OneOne, 3000, GradeType.two, false, 1);
        MGridItemInfo item4512 = new MGridItemInfo(9101, "壁纸1", "Pictures/CardPictures/HouseCards/Others/W1", "1", 1, "12121212", MGridType.OType, MGridNum.OneOne, 3000, GradeType.two, false, 1);
        MGridItemInfo item45112 = new MGridItemInfo(9102, "壁纸2", "Pictures/CardPictures/HouseCards/Others/W2", "2", 1, "9999", MGridType.OType, MGridNum.OneOne, 3000, GradeType.two, false, 1);

        MGridItemInfo item45122 = new MGridItemInfo(9103, "壁纸3", "Pictures/CardPictures/HouseCards/Others/W3", "3", 1, "12121212", MGridType.OType, MGridNum.OneOne, 3000, GradeType.two, false, 1);
        MGridItemInfo item45132 = new MGridItemInfo(9104, "壁纸4", "Pictures/CardPictures/HouseCards/Others/W4", "4", 1, "9999", MGridType.OType, MGridNum.OneOne, 3000, GradeType.two, false, 1);
        MGridItemInfo item45142 = new MGridItemInfo(9105, "壁纸5", "Pictures/CardPictures/HouseCards/Others/W5", "5", 1, "12121212", MGridType.OType, MGridNum.OneOne, 3000, GradeType.two, false, 1);

        MGridItemInfo item45152 = new MGridItemInfo(9106, "壁纸6", "Pictures/CardPictures/HouseCards/Others/W6", "6", 1, "9999", MGridType.OType, MGridNum.OneOne, 3000, GradeType.two, false,1);
        MGridItemInfo item45162 = new MGridItemInfo(9107, "壁纸7", "Pictures/CardPictures/HouseCards/Others/W7", "7", 1, "12121212", MGridType.OType, MGridNum.OneOne, 5000, GradeType.two, false, 1);
        MGridItemInfo item45172 = new MGridItemInfo(9108, "壁纸8", "Pictures/CardPictures/HouseCards/Others/W8", "8", 1, "9999", MGridType.OType, MGridNum.OneOne, 5000, GradeType.two, false, 1);
        MGridItemInfo item45182 = new MGridItemInfo(9109, "壁纸9", "Pictures/CardPictures/HouseCards/Others/W9", "9", 1, "9999", MGridType.OType, MGridNum.OneOne, 5000, GradeType.two, false,1 );

        MGridItemInfo item45192 = new MGridItemInfo(9110, "壁纸10", "Pictures/CardPictures/HouseCards/Others/W10", "10", 1, "12121212", MGridType.OType, MGridNum.OneOne, 3000, GradeType.two, false, 1);
        MGridItemInfo item45202 = new MGridItemInfo(9111, "壁纸11", "Pictures/CardPictures/HouseCards/Others/W11", "11", 1, "9999", MGridType.OType, MGridNum.OneOne, 3000, GradeType.two, false,1);
        MGridItemInfo item45212 = new MGridItemInfo(9112, "壁纸12", "Pictures/CardPictures/HouseCards/Others/W12", "12", 1, "12121212", MGridType.OType, MGridNum.OneOne, 4000, GradeType.two, false, 1);
        MGridItemInfo item45222 = new MGridItemInfo(9113, "壁纸13", "Pictures/CardPictures/HouseCards/Others/W13", "13", 1, "9999", MGridType.OType, MGridNum.OneOne, 6000, GradeType.two, false, 1);
        MGridItemInfo item45232 = new MGridItemInfo(9114, "壁纸14", "Pictures/CardPictures/HouseCards/Others/W14", "14", 1, "12121212", MGridType.OType, MGridNum.OneOne, 6200, GradeType.two, false,1 );
        MGridItemInfo item45242 = new MGridItemInfo(9115, "壁纸15", "Pictures/CardPictures/HouseCards/Others/W15", "15", 1, "9999", MGridType.OType, MGridNum.OneOne, 6200, GradeType.two, false, 1);

        MGridItemInfo item45252 = new MGridItemInfo(9116, "壁纸16", "Pictures/CardPictures/HouseCards/Others/W16", "16", 1, "12121212", MGridType.OType, MGridNum.OneOne, 6000, GradeType.two, false, 1);
        MGridItemInfo item45262 = new MGridItemInfo(9117, "壁纸17", "Pictures/CardPictures/HouseCards/Others/W17", "17", 1, "9999", MGridType.OType, MGridNum.OneOne, 8000, GradeType.two, false, 1);
        MGridItemInfo item45272 = new MGridItemInfo(9118, "壁纸18", "Pictures/CardPictures/HouseCards/Others/W18", "18", 1, "9999", MGridType.OType, MGridNum.OneOne, 8000, GradeType.two, false, 1);

        // ID 9119 is the first entry in this document to pass the string "122".
        MGridItemInfo item45282 = new MGridItemInfo(9119, "壁纸19", "Pictures/CardPictures/HouseCards/Others/W19", "19", 1, "122", MGridType.OType, MGridNum.OneOne, 10000, GradeType.two, false, 1);
        MGridItemInfo item45292 = new MGridItemInfo(9120, "壁纸20", "Pictures/CardPictures/HouseCards/Others/W20", "20", 1, "9999", MGridType.OType, MGridNum.OneOne, 10000, GradeType.two, false, 1);
        MGridItemInfo item45302 = new MGridItemInfo(9121, "壁纸21", "Pictures/CardPictures/HouseCards/Others/W21", "21", 1, "9999", MGridType.OType, MGridNum.OneOne, 10000, GradeType.two, false,1);

        MGridItemInfo item45312 = new MGridItemInfo(9122, "壁纸12", "Pictures/CardPictures/HouseCards/Others/W22", "22", 1, "122", MGridType.OType, MGridNum.OneOne, 16000, GradeType.two, false, 1);
        MGridItemInfo item45322 = new MGridItemInfo(9123, "壁纸23", "Pictures/CardPictures/HouseCards/Others/W23", "23", 1, "9999", MGridType.OType, MGridNum.OneOne, 18000, GradeType.two, false, 1);

        MGridItemInfo item45332 = new MGridItemInfo(9124, "壁纸24", "Pictures/CardPictures/HouseCards/Others/W24", "24", 1, "9999", MGridType.OType, MGridNum.OneOne, 20000, GradeType.two, false,1);
        // Third yield. Registration starts on the next frame, after every entry above already
        // exists.
        yield return null;

        // Each Add keys the entry by its itemId. The dictionary is reached through the class name,
        // so it is static, and whatever it holds stays across scene loads. With a standard
        // Dictionary, adding a key that is already present throws and stops the coroutine before
        // LoadScene. An entry built above is not in the catalogue until its Add line here runs.
        MasterHouseUIController.mGriditemDic.Add(item1.itemId, item1);
        MasterHouseUIController.mGriditemDic.Add(item2.itemId, item2);
        MasterHouseUIController.mGriditemDic.Add(item3.itemId, item3);
        MasterHouseUIController.mGriditemDic.Add(item4.itemId, item4);
        MasterHouseUIController.mGriditemDic.Add(item5.itemId, item5);
        MasterHouseUIController.mGriditemDic.Add(item6.itemId, item6);
        MasterHouseUIController.mGriditemDic.Add(item7.itemId, item7);
        MasterHouseUIController.mGriditemDic.Add(item8.itemId, item8);
        MasterHouseUIController.mGriditemDic.Add(item9.itemId, item9);

        // Adds the second bedside run, IDs 1010 to 1018, in the same order it was built.
        MasterHouseUIController.mGriditemDic.Add(item10.itemId, item10);
        MasterHouseUIController.mGriditemDic.Add(item11.itemId, item11);
        MasterHouseUIController.mGriditemDic.Add(item12.itemId, item12);
        MasterHouseUIController.mGriditemDic.Add(item13.itemId, item13);
        MasterHouseUIController.mGriditemDic.Add(item14.itemId, item14);
        MasterHouseUIController.mGriditemDic.Add(item15.itemId, item15);
        MasterHouseUIController.mGriditemDic.Add(item16.itemId, item16);
        MasterHouseUIController.mGriditemDic.Add(item17.itemId, item17);
        MasterHouseUIController.mGriditemDic.Add(item18.itemId, item18);
        // The bed entries item20 to item37 follow immediately after item18.
        MasterHouseUIController.mGriditemDic.Add(item20.itemId, item20);
        MasterHouseUIController.mGriditemDic.Add(item21.itemId, item21);
        MasterHouseUIController.mGriditemDic.Add(item22.itemId, item22);
        MasterHouseUIController.mGriditemDic.Add(item23.itemId, item23);
        MasterHouseUIController.mGriditemDic.Add(item24.itemId, item24);
        MasterHouseUIController.mGriditemDic.Add(item25.itemId, item25);
        MasterHouseUIController.mGriditemDic.Add(item26.itemId, item26);
        MasterHouseUIController.mGriditemDic.Add(item27.itemId, item27);
        MasterHouseUIController.mGriditemDic.Add(item28.itemId, item28);
        MasterHouseUIController.mGriditemDic.Add(item29.itemId, item29);
        MasterHouseUIController.mGriditemDic.Add(item30.itemId, item30);
        MasterHouseUIController.mGriditemDic.Add(item31.itemId, item31);
        MasterHouseUIController.mGriditemDic.Add(item32.itemId, item32);
        MasterHouseUIController.mGriditemDic.Add(item33.itemId, item33);
        MasterHouseUIController.mGriditemDic.Add(item34.itemId, item34);
        MasterHouseUIController.mGriditemDic.Add(item35.itemId, item35);
        MasterHouseUIController.mGriditemDic.Add(item36.itemId, item36);
        MasterHouseUIController.mGriditemDic.Add(item37.itemId, item37);

        // Adds the three yg runs, IDs 1201 to 1224.
        MasterHouseUIController.mGriditemDic.Add(item40.itemId, item40);
        MasterHouseUIController.mGriditemDic.Add(item41.itemId, item41);
        MasterHouseUIController.mGriditemDic.Add(item42.itemId, item42);
        MasterHouseUIController.mGriditemDic.Add(item43.itemId, item43);
        MasterHouseUIController.mGriditemDic.Add(item44.itemId, item44);
        MasterHouseUIController.mGriditemDic.Add(item45.itemId, item45);
        MasterHouseUIController.mGriditemDic.Add(item46.itemId, item46);
        MasterHouseUIController.mGriditemDic.Add(item47.itemId, item47);
        MasterHouseUIController.mGriditemDic.Add(item48.itemId, item48);
        MasterHouseUIController.mGriditemDic.Add(item49.itemId, item49);
        MasterHouseUIController.mGriditemDic.Add(item50.itemId, item50);
        MasterHouseUIController.mGriditemDic.Add(item51.itemId, item51);
        MasterHouseUIController.mGriditemDic.Add(item52.itemId, item52);
        MasterHouseUIController.mGriditemDic.Add(item53.itemId, item53);
        MasterHouseUIController.mGriditemDic.Add(item54.itemId, item54);
        MasterHouseUIController.mGriditemDic.Add(item55.itemId, item55);
        MasterHouseUIController.mGriditemDic.Add(item56.itemId, item56);
        MasterHouseUIController.mGriditemDic.Add(item57.itemId, item57);
        MasterHouseUIController.mGriditemDic.Add(item58.itemId, item58);
        MasterHouseUIController.mGriditemDic.Add(item59.itemId, item59);
        MasterHouseUIController.mGriditemDic.Add(item60.itemId, item60);
        MasterHouseUIController.mGriditemDic.Add(item61.itemId, item61);
        MasterHouseUIController.mGriditemDic.Add(item62.itemId, item62);
        MasterHouseUIController.mGriditemDic.Add(item63.itemId, item63);

        // Adds the sj runs, IDs 1301 to 1309.
        MasterHouseUIController.mGriditemDic.Add(item70.itemId, item70);
        MasterHouseUIController.mGriditemDic.Add(item71.itemId, item71);
        MasterHouseUIController.mGriditemDic.Add(item72.itemId, item72);
        MasterHouseUIController.mGriditemDic.Add(item73.itemId, item73);
        MasterHouseUIController.mGriditemDic.Add(item74.itemId, item74);
        MasterHouseUIController.mGriditemDic.Add(item75.itemId, item75);
        MasterHouseUIController.mGriditemDic.Add(item76.itemId, item76);
        MasterHouseUIController.mGriditemDic.Add(item77.itemId, item77);
        MasterHouseUIController.mGriditemDic.Add(item78.itemId, item78);

        // Adds the cz runs, IDs 1401 to 1412.
        MasterHouseUIController.mGriditemDic.Add(item80.itemId, item80);
        MasterHouseUIController.mGriditemDic.Add(item81.itemId, item81);
        MasterHouseUIController.mGriditemDic.Add(item82.itemId, item82);
        MasterHouseUIController.mGriditemDic.Add(item83.itemId, item83);
        MasterHouseUIController.mGriditemDic.Add(item84.itemId, item84);
        MasterHouseUIController.mGriditemDic.Add(item85.itemId, item85);
        MasterHouseUIController.mGriditemDic.Add(item86.itemId, item86);
        MasterHouseUIController.mGriditemDic.Add(item87.itemId, item87);
        MasterHouseUIController.mGriditemDic.Add(item88.itemId, item88);
        MasterHouseUIController.mGriditemDic.Add(item89.itemId, item89);
        MasterHouseUIController.mGriditemDic.Add(item90.itemId, item90);
        MasterHouseUIController.mGriditemDic.Add(item91.itemId, item91);

        // Adds the yz runs, IDs 1501 to 1518.
        MasterHouseUIController.mGriditemDic.Add(item100.itemId, item100);
        MasterHouseUIController.mGriditemDic.Add(item101.itemId, item101);
        MasterHouseUIController.mGriditemDic.Add(item102.itemId, item102);
        MasterHouseUIController.mGriditemDic.Add(item103.itemId, item103);
        MasterHouseUIController.mGriditemDic.Add(item104.itemId, item104);
        MasterHouseUIController.mGriditemDic.Add(item105.itemId, item105);
        MasterHouseUIController.mGriditemDic.Add(item106.itemId, item106);
        MasterHouseUIController.mGriditemDic.Add(item107.itemId, item107);
        MasterHouseUIController.mGriditemDic.Add(item108.itemId, item108);
        MasterHouseUIController.mGriditemDic.Add(item109.itemId, item109);
        MasterHouseUIController.mGriditemDic.Add(item110.itemId, item110);
        MasterHouseUIController.mGriditemDic.Add(item111.itemId, item111);
        MasterHouseUIController.mGriditemDic.Add(item112.itemId, item112);
        MasterHouseUIController.mGriditemDic.Add(item113.itemId, item113);
        MasterHouseUIController.mGriditemDic.Add(item114.itemId, item114);
        MasterHouseUIController.mGriditemDic.Add(item115.itemId, item115);
        MasterHouseUIController.mGriditemDic.Add(item116.itemId, item116);
        MasterHouseUIController.mGriditemDic.Add(item117.itemId, item117);

        // Adds the ag runs, IDs 1601 to 1616.
        MasterHouseUIController.mGriditemDic.Add(item130.itemId, item130);
        MasterHouseUIController.mGriditemDic.Add(item131.itemId, item131);
        MasterHouseUIController.mGriditemDic.Add(item132.itemId, item132);
        MasterHouseUIController.mGriditemDic.Add(item133.itemId, item133);
        MasterHouseUIController.mGriditemDic.Add(item134.itemId, item134);
        MasterHouseUIController.mGriditemDic.Add(item135.itemId, item135);
        MasterHouseUIController.mGriditemDic.Add(item136.itemId, item136);
        MasterHouseUIController.mGriditemDic.Add(item137.itemId, item137);
        MasterHouseUIController.mGriditemDic.Add(item138.itemId, item138);
        MasterHouseUIController.mGriditemDic.Add(item139.itemId, item139);
        MasterHouseUIController.mGriditemDic.Add(item140.itemId, item140);
        MasterHouseUIController.mGriditemDic.Add(item141.itemId, item141);
        MasterHouseUIController.mGriditemDic.Add(item142.itemId, item142);
        MasterHouseUIController.mGriditemDic.Add(item143.itemId, item143);
        MasterHouseUIController.mGriditemDic.Add(item144.itemId, item144);
        MasterHouseUIController.mGriditemDic.Add(item145.itemId, item145);

        // Adds the drsf runs, IDs 1701 to 1715.
        MasterHouseUIController.mGriditemDic.Add(item150.itemId, item150);
        MasterHouseUIController.mGriditemDic.Add(item151.itemId, item151);
        MasterHouseUIController.mGriditemDic.Add(item152.itemId, item152);
        MasterHouseUIController.mGriditemDic.Add(item153.itemId, item153);
        MasterHouseUIController.mGriditemDic.Add(item154.itemId, item154);
        MasterHouseUIController.mGriditemDic.Add(item155.itemId, item155);
        MasterHouseUIController.mGriditemDic.Add(item156.itemId, item156);
        MasterHouseUIController.mGriditemDic.Add(item157.itemId, item157);
        MasterHouseUIController.mGriditemDic.Add(item158.itemId, item158);
        MasterHouseUIController.mGriditemDic.Add(item159.itemId, item159);
        MasterHouseUIController.mGriditemDic.Add(item160.itemId, item160);
        MasterHouseUIController.mGriditemDic.Add(item161.itemId, item161);
        MasterHouseUIController.mGriditemDic.Add(item162.itemId, item162);
        MasterHouseUIController.mGriditemDic.Add(item163.itemId, item163);
        MasterHouseUIController.mGriditemDic.Add(item164.itemId, item164);

        // Adds the srsf runs, IDs 1801 to 1815.
        MasterHouseUIController.mGriditemDic.Add(item170.itemId, item170);
        MasterHouseUIController.mGriditemDic.Add(item171.itemId, item171);
        MasterHouseUIController.mGriditemDic.Add(item172.itemId, item172);
        MasterHouseUIController.mGriditemDic.Add(item173.itemId, item173);
        MasterHouseUIController.mGriditemDic.Add(item174.itemId, item174);
        MasterHouseUIController.mGriditemDic.Add(item175.itemId, item175);
        MasterHouseUIController.mGriditemDic.Add(item176.itemId, item176);
        MasterHouseUIController.mGriditemDic.Add(item177.itemId, item177);
        MasterHouseUIController.mGriditemDic.Add(item178.itemId, item178);
        MasterHouseUIController.mGriditemDic.Add(item179.itemId, item179);
        MasterHouseUIController.mGriditemDic.Add(item180.itemId, item180);
        MasterHouseUIController.mGriditemDic.Add(item181.itemId, item181);
        MasterHouseUIController.mGriditemDic.Add(item182.itemId, item182);
        MasterHouseUIController.mGriditemDic.Add(item183.itemId, item183);
        MasterHouseUIController.mGriditemDic.Add(item184.itemId, item184);

        // Adds the bj runs, IDs 1901 to 1948, in several groups whose breaks follow the local
        // names, not the runs.
        MasterHouseUIController.mGriditemDic.Add(item190.itemId, item190);
        MasterHouseUIController.mGriditemDic.Add(item191.itemId, item191);
        MasterHouseUIController.mGriditemDic.Add(item192.itemId, item192);
        MasterHouseUIController.mGriditemDic.Add(item193.itemId, item193);
        MasterHouseUIController.mGriditemDic.Add(item194.itemId, item194);
        MasterHouseUIController.mGriditemDic.Add(item195.itemId, item195);
        MasterHouseUIController.mGriditemDic.Add(item196.itemId, item196);
        MasterHouseUIController.mGriditemDic.Add(item197.itemId, item197);
        MasterHouseUIController.mGriditemDic.Add(item198.itemId, item198);
        MasterHouseUIController.mGriditemDic.Add(item199.itemId, item199);

        MasterHouseUIController.mGriditemDic.Add(item200.itemId, item200);
        MasterHouseUIController.mGriditemDic.Add(item201.itemId, item201);
        MasterHouseUIController.mGriditemDic.Add(item202.itemId, item202);
        MasterHouseUIController.mGriditemDic.Add(item203.itemId, item203);
        MasterHouseUIController.mGriditemDic.Add(item204.itemId, item204);
        MasterHouseUIController.mGriditemDic.Add(item205.itemId, item205);
        MasterHouseUIController.mGriditemDic.Add(item206.itemId, item206);
        MasterHouseUIController.mGriditemDic.Add(item207.itemId, item207);
        MasterHouseUIController.mGriditemDic.Add(item208.itemId, item208);
        MasterHouseUIController.mGriditemDic.Add(item209.itemId, item209);

        MasterHouseUIController.mGriditemDic.Add(item210.itemId, item210);
        MasterHouseUIController.mGriditemDic.Add(item211.itemId, item211);
        MasterHouseUIController.mGriditemDic.Add(item212.itemId, item212);
        MasterHouseUIController.mGriditemDic.Add(item213.itemId, item213);
        MasterHouseUIController.mGriditemDic.Add(item214.itemId, item214);
        MasterHouseUIController.mGriditemDic.Add(item215.itemId, item215);
        MasterHouseUIController.mGriditemDic.Add(item216.itemId, item216);
        MasterHouseUIController.mGriditemDic.Add(item217.itemId, item217);
        MasterHouseUIController.mGriditemDic.Add(item218.itemId, item218);
        MasterHouseUIController.mGriditemDic.Add(item219.itemId, item219);
        MasterHouseUIController.mGriditemDic.Add(item220.itemId, item220);
        MasterHouseUIController.mGriditemDic.Add(item221.itemId, item221);
        MasterHouseUIController.mGriditemDic.Add(item222.itemId, item222);
        MasterHouseUIController.mGriditemDic.Add(item223.itemId, item223);
        MasterHouseUIController.mGriditemDic.Add(item224.itemId, item224);
        MasterHouseUIController.mGriditemDic.Add(item225.itemId, item225);
        MasterHouseUIController.mGriditemDic.Add(item226.itemId, item226);
        MasterHouseUIController.mGriditemDic.Add(item227.itemId, item227);
        MasterHouseUIController.mGriditemDic.Add(item228.itemId, item228);
        MasterHouseUIController.mGriditemDic.Add(item229.itemId, item229);
        MasterHouseUIController.mGriditemDic.Add(item230.itemId, item230);
        MasterHouseUIController.mGriditemDic.Add(item231.itemId, item231);
        MasterHouseUIController.mGriditemDic.Add(item232.itemId, item232);
        MasterHouseUIController.mGriditemDic.Add(item233.itemId, item233);
        MasterHouseUIController.mGriditemDic.Add(item234.itemId, item234);
        MasterHouseUIController.mGriditemDic.Add(item235.itemId, item235);
        MasterHouseUIController.mGriditemDic.Add(item236.itemId, item236);
        MasterHouseUIController.mGriditemDic.Add(item237.itemId, item237);

        // Adds the cg runs, IDs 2001 to 2012, the last Furnitures-path entries.
        MasterHouseUIController.mGriditemDic.Add(item240.itemId, item240);
        MasterHouseUIController.mGriditemDic.Add(item241.itemId, item241);
        MasterHouseUIController.mGriditemDic.Add(item242.itemId, item242);
        MasterHouseUIController.mGriditemDic.Add(item243.itemId, item243);
        MasterHouseUIController.mGriditemDic.Add(item244.itemId, item244);
        MasterHouseUIController.mGriditemDic.Add(item245.itemId, item245);
        MasterHouseUIController.mGriditemDic.Add(item246.itemId, item246);
        MasterHouseUIController.mGriditemDic.Add(item247.itemId, item247);
        MasterHouseUIController.mGriditemDic.Add(item248.itemId, item248);
        MasterHouseUIController.mGriditemDic.Add(item249.itemId, item249);
        MasterHouseUIController.mGriditemDic.Add(item250.itemId, item250);
        MasterHouseUIController.mGriditemDic.Add(item251.itemId, item251);

        // Splits registration: every Furnitures-path entry is added by this frame, and the
        // appliance and decoration entries are added on the next.
        yield return null;
        // Adds the ldd entries, IDs 2101 to 2110.
        MasterHouseUIController.mGriditemDic.Add(item260.itemId, item260);
        MasterHouseUIController.mGriditemDic.Add(item261.itemId, item261);
        MasterHouseUIController.mGriditemDic.Add(item262.itemId, item262);
        MasterHouseUIController.mGriditemDic.Add(item263.itemId, item263);
        MasterHouseUIController.mGriditemDic.Add(item264.itemId, item264);
        MasterHouseUIController.mGriditemDic.Add(item265.itemId, item265);
        MasterHouseUIController.mGriditemDic.Add(item266.itemId, item266);
        MasterHouseUIController.mGriditemDic.Add(item267.itemId, item267);
        MasterHouseUIController.mGriditemDic.Add(item268.itemId, item268);
        MasterHouseUIController.mGriditemDic.Add(item269.itemId, item269);

        // Adds the bl runs, IDs 2201 to 2209.
        MasterHouseUIController.mGriditemDic.Add(item270.itemId, item270);
        MasterHouseUIController.mGriditemDic.Add(item271.itemId, item271);
        MasterHouseUIController.mGriditemDic.Add(item272.itemId, item272);
        MasterHouseUIController.mGriditemDic.Add(item273.itemId, item273);
        MasterHouseUIController.mGriditemDic.Add(item274.itemId, item274);
        MasterHouseUIController.mGriditemDic.Add(item275.itemId, item275);
        MasterHouseUIController.mGriditemDic.Add(item276.itemId, item276);
        MasterHouseUIController.mGriditemDic.Add(item277.itemId, item277);
        MasterHouseUIController.mGriditemDic.Add(item278.itemId, item278);

        // Adds the lz runs, IDs 2301 to 2306.
        MasterHouseUIController.mGriditemDic.Add(item290.itemId, item290);
        MasterHouseUIController.mGriditemDic.Add(item291.itemId, item291);
        MasterHouseUIController.mGriditemDic.Add(item292.itemId, item292);
        MasterHouseUIController.mGriditemDic.Add(item293.itemId, item293);
        MasterHouseUIController.mGriditemDic.Add(item294.itemId, item294);
        MasterHouseUIController.mGriditemDic.Add(item295.itemId, item295);

        // Adds the bx runs, IDs 2401 to 2424.
        MasterHouseUIController.mGriditemDic.Add(item300.itemId, item300);
        MasterHouseUIController.mGriditemDic.Add(item301.itemId, item301);
        MasterHouseUIController.mGriditemDic.Add(item302.itemId, item302);
        MasterHouseUIController.mGriditemDic.Add(item303.itemId, item303);
        MasterHouseUIController.mGriditemDic.Add(item304.itemId, item304);
        MasterHouseUIController.mGriditemDic.Add(item305.itemId, item305);
        MasterHouseUIController.mGriditemDic.Add(item306.itemId, item306);
        MasterHouseUIController.mGriditemDic.Add(item307.itemId, item307);
        MasterHouseUIController.mGriditemDic.Add(item308.itemId, item308);
        MasterHouseUIController.mGriditemDic.Add(item309.itemId, item309);
        MasterHouseUIController.mGriditemDic.Add(item310.itemId, item310);
        MasterHouseUIController.mGriditemDic.Add(item311.itemId, item311);
        MasterHouseUIController.mGriditemDic.Add(item312.itemId, item312);
        MasterHouseUIController.mGriditemDic.Add(item313.itemId, item313);
        MasterHouseUIController.mGriditemDic.Add(item314.itemId, item314);
        MasterHouseUIController.mGriditemDic.Add(item315.itemId, item315);
        MasterHouseUIController.mGriditemDic.Add(item316.itemId, item316);
        MasterHouseUIController.mGriditemDic.Add(item317.itemId, item317);
        MasterHouseUIController.mGriditemDic.Add(item318.itemId, item318);
        MasterHouseUIController.mGriditemDic.Add(item319.itemId, item319);
        MasterHouseUIController.mGriditemDic.Add(item320.itemId, item320);
        MasterHouseUIController.mGriditemDic.Add(item321.itemId, item321);
        MasterHouseUIController.mGriditemDic.Add(item322.itemId, item322);
        MasterHouseUIController.mGriditemDic.Add(item323.itemId, item323);

        // Adds the ds run, IDs 2501 to 2503.
        MasterHouseUIController.mGriditemDic.Add(item324.itemId, item324);
        MasterHouseUIController.mGriditemDic.Add(item325.itemId, item325);
        MasterHouseUIController.mGriditemDic.Add(item326.itemId, item326);

        // Adds the td runs from the ThreeLG folder, IDs 2601 to 2608.
        MasterHouseUIController.mGriditemDic.Add(item330.itemId, item330);
        MasterHouseUIController.mGriditemDic.Add(item331.itemId, item331);
        MasterHouseUIController.mGriditemDic.Add(item332.itemId, item332);
        MasterHouseUIController.mGriditemDic.Add(item333.itemId, item333);
        MasterHouseUIController.mGriditemDic.Add(item334.itemId, item334);
        MasterHouseUIController.mGriditemDic.Add(item335.itemId, item335);
        MasterHouseUIController.mGriditemDic.Add(item336.itemId, item336);
        MasterHouseUIController.mGriditemDic.Add(item337.itemId, item337);

        // Adds the ldz runs, IDs 2701 to 2706.
        MasterHouseUIController.mGriditemDic.Add(item340.itemId, item340);
        MasterHouseUIController.mGriditemDic.Add(item341.itemId, item341);
        MasterHouseUIController.mGriditemDic.Add(item342.itemId, item342);
        MasterHouseUIController.mGriditemDic.Add(item343.itemId, item343);
        MasterHouseUIController.mGriditemDic.Add(item344.itemId, item344);
        MasterHouseUIController.mGriditemDic.Add(item345.itemId, item345);

        // Adds the pz entries, IDs 2801 to 2808.
        MasterHouseUIController.mGriditemDic.Add(item350.itemId, item350);
        MasterHouseUIController.mGriditemDic.Add(item351.itemId, item351);
        MasterHouseUIController.mGriditemDic.Add(item352.itemId, item352);
        MasterHouseUIController.mGriditemDic.Add(item353.itemId, item353);
        MasterHouseUIController.mGriditemDic.Add(item354.itemId, item354);
        MasterHouseUIController.mGriditemDic.Add(item355.itemId, item355);
        MasterHouseUIController.mGriditemDic.Add(item356.itemId, item356);
        MasterHouseUIController.mGriditemDic.Add(item357.itemId, item357);

        // Adds all twenty GradeType.one entries, IDs 2901 to 2920.
        MasterHouseUIController.mGriditemDic.Add(item360.itemId, item360);
        MasterHouseUIController.mGriditemDic.Add(item361.itemId, item361);
        MasterHouseUIController.mGriditemDic.Add(item362.itemId, item362);
        MasterHouseUIController.mGriditemDic.Add(item363.itemId, item363);
        MasterHouseUIController.mGriditemDic.Add(item364.itemId, item364);
        MasterHouseUIController.mGriditemDic.Add(item365.itemId, item365);
        MasterHouseUIController.mGriditemDic.Add(item366.itemId, item366);
        MasterHouseUIController.mGriditemDic.Add(item367.itemId, item367);
        MasterHouseUIController.mGriditemDic.Add(item368.itemId, item368);
        MasterHouseUIController.mGriditemDic.Add(item369.itemId, item369);
        MasterHouseUIController.mGriditemDic.Add(item3610.itemId, item3610);
        MasterHouseUIController.mGriditemDic.Add(item3611.itemId, item3611);
        MasterHouseUIController.mGriditemDic.Add(item3612.itemId, item3612);
        MasterHouseUIController.mGriditemDic.Add(item3613.itemId, item3613);
        MasterHouseUIController.mGriditemDic.Add(item3614.itemId, item3614);
        MasterHouseUIController.mGriditemDic.Add(item3615.itemId, item3615);
        MasterHouseUIController.mGriditemDic.Add(item3616.itemId, item3616);
        MasterHouseUIController.mGriditemDic.Add(item3617.itemId, item3617);
        MasterHouseUIController.mGriditemDic.Add(item3618.itemId, item3618);
        MasterHouseUIController.mGriditemDic.Add(item3619.itemId, item3619);

        // Adds IDs 3001 to 3008.
        MasterHouseUIController.mGriditemDic.Add(item370.itemId, item370);
        MasterHouseUIController.mGriditemDic.Add(item371.itemId, item371);
        MasterHouseUIController.mGriditemDic.Add(item372.itemId, item372);
        MasterHouseUIController.mGriditemDic.Add(item373.itemId, item373);
        MasterHouseUIController.mGriditemDic.Add(item374.itemId, item374);
        MasterHouseUIController.mGriditemDic.Add(item375.itemId, item375);
        MasterHouseUIController.mGriditemDic.Add(item376.itemId, item376);
        MasterHouseUIController.mGriditemDic.Add(item377.itemId, item377);

        // Adds IDs 3101 to 3104.
        MasterHouseUIController.mGriditemDic.Add(item380.itemId, item380);
        MasterHouseUIController.mGriditemDic.Add(item381.itemId, item381);
        MasterHouseUIController.mGriditemDic.Add(item382.itemId, item382);
        MasterHouseUIController.mGriditemDic.Add(item383.itemId, item383);

        // Adds IDs 3201 to 3203.
        MasterHouseUIController.mGriditemDic.Add(item390.itemId, item390);
        MasterHouseUIController.mGriditemDic.Add(item391.itemId, item391);
        MasterHouseUIController.mGriditemDic.Add(item392.itemId, item392);

        // Adds IDs 3301 to 3303.
        MasterHouseUIController.mGriditemDic.Add(item395.itemId, item395);
        MasterHouseUIController.mGriditemDic.Add(item396.itemId, item396);
        MasterHouseUIController.mGriditemDic.Add(item397.itemId, item397);

        MasterHouseUIController.mGriditemDic.Add(item398.itemId, item398);

        // Adds the xz run, IDs 3501 to 3504.
        MasterHouseUIController.mGriditemDic.Add(item3100.itemId, item3100);
        MasterHouseUIController.mGriditemDic.Add(item3101.itemId, item3101);
        MasterHouseUIController.mGriditemDic.Add(item3102.itemId, item3102);
        MasterHouseUIController.mGriditemDic.Add(item3103.itemId, item3103);

        MasterHouseUIController.mGriditemDic.Add(item3104.itemId, item3104);
        MasterHouseUIController.mGriditemDic.Add(item3105.itemId, item3105);

        MasterHouseUIController.mGriditemDic.Add(item3401.itemId, item3401);

        MasterHouseUIController.mGriditemDic.Add(item3402.itemId, item3402);
 
        // Adds ID 4001 and then the h runs, IDs 4201 to 4204.
        MasterHouseUIController.mGriditemDic.Add(item3403.itemId, item3403);
        MasterHouseUIController.mGriditemDic.Add(item3404.itemId, item3404);
        MasterHouseUIController.mGriditemDic.Add(item3405.itemId, item3405);
        MasterHouseUIController.mGriditemDic.Add(item3406.itemId, item3406);
        MasterHouseUIController.mGriditemDic.Add(item3407.itemId, item3407);

        MasterHouseUIController.mGriditemDic.Add(item3408.itemId, item3408);

        // Adds IDs 4401 to 4403, which closes the second registration frame.
        MasterHouseUIController.mGriditemDic.Add(item3501.itemId, item3501);
        MasterHouseUIController.mGriditemDic.Add(item3502.itemId, item3502);
        MasterHouseUIController.mGriditemDic.Add(item3503.itemId, item3503);

        // Final registration frame: the ThreeLG decorations, the Others items, the floors and the
        // wallpapers.
        yield return null;
        MasterHouseUIController.mGriditemDic.Add(item3511.itemId, item3511);
        MasterHouseUIController.mGriditemDic.Add(item3512.itemId, item3512);
        MasterHouseUIController.mGriditemDic.Add(item3513.itemId, item3513);
        MasterHouseUIController.mGriditemDic.Add(item3514.itemId, item3514);
        MasterHouseUIController.mGriditemDic.Add(item3515.itemId, item3515);
        MasterHouseUIController.mGriditemDic.Add(item3516.itemId, item3516);

        MasterHouseUIController.mGriditemDic.Add(item3517.itemId, item3517);
        MasterHouseUIController.mGriditemDic.Add(item3518.itemId, item3518);
        MasterHouseUIController.mGriditemDic.Add(item3519.itemId, item3519);
        MasterHouseUIController.mGriditemDic.Add(item3520.itemId, item3520);
        MasterHouseUIController.mGriditemDic.Add(item3521.itemId, item3521);
        MasterHouseUIController.mGriditemDic.Add(item3522.itemId, item3522);
        MasterHouseUIController.mGriditemDic.Add(item3523.itemId, item3523);
        MasterHouseUIController.mGriditemDic.Add(item3524.itemId, item3524);
        MasterHouseUIController.mGriditemDic.Add(item3525.itemId, item3525);

        // Adds the pf runs, IDs 4501 to 4520, and then the lg runs, IDs 4601 to 4615.
        MasterHouseUIController.mGriditemDic.Add(item4211.itemId, item4211);
        MasterHouseUIController.mGriditemDic.Add(item4212.itemId, item4212);
        MasterHouseUIController.mGriditemDic.Add(item4213.itemId, item4213);
        MasterHouseUIController.mGriditemDic.Add(item4214.itemId, item4214);
        MasterHouseUIController.mGriditemDic.Add(item4215.itemId, item4215);
        MasterHouseUIController.mGriditemDic.Add(item4216.itemId, item4216);
        MasterHouseUIController.mGriditemDic.Add(item4217.itemId, item4217);
        MasterHouseUIController.mGriditemDic.Add(item4218.itemId, item4218);
        MasterHouseUIController.mGriditemDic.Add(item4219.itemId, item4219);
        MasterHouseUIController.mGriditemDic.Add(item4220.itemId, item4220);
        MasterHouseUIController.mGriditemDic.Add(item4221.itemId, item4221);
        MasterHouseUIController.mGriditemDic.Add(item4222.itemId, item4222);
        MasterHouseUIController.mGriditemDic.Add(item4223.itemId, item4223);
        MasterHouseUIController.mGriditemDic.Add(item4224.itemId, item4224);
        MasterHouseUIController.mGriditemDic.Add(item4225.itemId, item4225);
        MasterHouseUIController.mGriditemDic.Add(item4226.itemId, item4226);
        MasterHouseUIController.mGriditemDic.Add(item4227.itemId, item4227);
        MasterHouseUIController.mGriditemDic.Add(item4228.itemId, item4228);
        MasterHouseUIController.mGriditemDic.Add(item4229.itemId, item4229);
        MasterHouseUIController.mGriditemDic.Add(item4230.itemId, item4230);
        MasterHouseUIController.mGriditemDic.Add(item4231.itemId, item4231);
        MasterHouseUIController.mGriditemDic.Add(item4232.itemId, item4232);
        MasterHouseUIController.mGriditemDic.Add(item4233.itemId, item4233);
        MasterHouseUIController.mGriditemDic.Add(item4234.itemId, item4234);
        MasterHouseUIController.mGriditemDic.Add(item4235.itemId, item4235);
        MasterHouseUIController.mGriditemDic.Add(item4236.itemId, item4236);
        MasterHouseUIController.mGriditemDic.Add(item4237.itemId, item4237);
        MasterHouseUIController.mGriditemDic.Add(item4238.itemId, item4238);
        MasterHouseUIController.mGriditemDic.Add(item4239.itemId, item4239);
        MasterHouseUIController.mGriditemDic.Add(item4240.itemId, item4240);
        MasterHouseUIController.mGriditemDic.Add(item4241.itemId, item4241);
        MasterHouseUIController.mGriditemDic.Add(item4242.itemId, item4242);
        MasterHouseUIController.mGriditemDic.Add(item4243.itemId, item4243);
        MasterHouseUIController.mGriditemDic.Add(item4244.itemId, item4244);
        MasterHouseUIController.mGriditemDic.Add(item4245.itemId, item4245);

        // Adds the ten floor entries, IDs 9000 to 9009, and then item460, which is wallpaper ID
        // 9100.
        MasterHouseUIController.mGriditemDic.Add(item450.itemId, item450);
        MasterHouseUIController.mGriditemDic.Add(item451.itemId, item451);
        MasterHouseUIController.mGriditemDic.Add(item452.itemId, item452);
        MasterHouseUIController.mGriditemDic.Add(item453.itemId, item453);
        MasterHouseUIController.mGriditemDic.Add(item454.itemId, item454);
        MasterHouseUIController.mGriditemDic.Add(item455.itemId, item455);
        MasterHouseUIController.mGriditemDic.Add(item456.itemId, item456);
        MasterHouseUIController.mGriditemDic.Add(item457.itemId, item457);
        MasterHouseUIController.mGriditemDic.Add(item458.itemId, item458);
        MasterHouseUIController.mGriditemDic.Add(item459.itemId, item459);
        MasterHouseUIController.mGriditemDic.Add(item460.itemId, item460);

        // Adds the remaining wallpapers, IDs 9101 to 9124, which completes the catalogue.
        MasterHouseUIController.mGriditemDic.Add(item4512.itemId, item4512);
        MasterHouseUIController.mGriditemDic.Add(item45112.itemId, item45112);
        MasterHouseUIController.mGriditemDic.Add(item45122.itemId, item45122);
        MasterHouseUIController.mGriditemDic.Add(item45132.itemId, item45132);
        MasterHouseUIController.mGriditemDic.Add(item45142.itemId, item45142);
        MasterHouseUIController.mGriditemDic.Add(item45152.itemId, item45152);
        MasterHouseUIController.mGriditemDic.Add(item45162.itemId, item45162);
        MasterHouseUIController.mGriditemDic.Add(item45172.itemId, item45172);
        MasterHouseUIController.mGriditemDic.Add(item45182.itemId, item45182);
        MasterHouseUIController.mGriditemDic.Add(item45192.itemId, item45192);
        MasterHouseUIController.mGriditemDic.Add(item45202.itemId, item45202);
        MasterHouseUIController.mGriditemDic.Add(item45212.itemId, item45212);
        MasterHouseUIController.mGriditemDic.Add(item45222.itemId, item45222);
        MasterHouseUIController.mGriditemDic.Add(item45232.itemId, item45232);
        MasterHouseUIController.mGriditemDic.Add(item45242.itemId, item45242);
        MasterHouseUIController.mGriditemDic.Add(item45252.itemId, item45252);
        MasterHouseUIController.mGriditemDic.Add(item45262.itemId, item45262);
        MasterHouseUIController.mGriditemDic.Add(item45272.itemId, item45272);
        MasterHouseUIController.mGriditemDic.Add(item45282.itemId, item45282);
        MasterHouseUIController.mGriditemDic.Add(item45292.itemId, item45292);
        MasterHouseUIController.mGriditemDic.Add(item45302.itemId, item45302);
        MasterHouseUIController.mGriditemDic.Add(item45312.itemId, item45312);
        MasterHouseUIController.mGriditemDic.Add(item45322.itemId, item45322);
        MasterHouseUIController.mGriditemDic.Add(item45332.itemId, item45332);

        // Loads build index 1 in single mode, which replaces the current scene; Unity performs the
        // switch on a later frame. The catalogue is complete before this call, so scripts in scene
        // 1 can read mGriditemDic from their Awake or Start.
        SceneManager.LoadScene(1);
    }

    /// <summary>
    /// Loads or drops one optional sprite group. num selects the group: 1 for buyBGs, 2 for
    /// upLevel, 3 for coinUp together with coinDown. isLoad chooses between loading and dropping.
    /// Any other num does nothing. For example, LoadOrRelease(3, false) sets both coin arrays to
    /// null, while LoadOrRelease(5, true) changes nothing.
    /// </summary>
    public void LoadOrRelease(int num,bool isLoad)
    {
        // The load branch assigns a fresh array from Resources.LoadAll each time, so calling it
        // again for a group already loaded replaces the reference. An empty folder gives an empty
        // array rather than null.
        if (isLoad)
        {
            switch (num)
            {
                case 1:
                    // UIRes/ShopBuy is loaded as every Sprite that the folder contains.
                    buyBGs = Resources.LoadAll<Sprite>("UIRes/ShopBuy");
                    break;
                case 2:
                    upLevel = Resources.LoadAll<Sprite>("Pictures/ToolPics/UpLevel");
                    break;
                case 3:
                    // Both coin directions are loaded together so that a group-3 load leaves
                    // neither array null.
                    coinUp = Resources.LoadAll<Sprite>("UIRes/cangku/A/4");
                    coinDown= Resources.LoadAll<Sprite>("UIRes/cangku/A/5");
                    break;
                default:
                    break;
            }
        }
        else
        {
            // The release branch only clears the field references. The sprite memory is freed when
            // Resources.UnloadUnusedAssets next runs and finds nothing else referencing those
            // sprites; IEUU makes that call once a minute in the GameGoOn scene.
            switch (num)
            {
                case 1:
                    buyBGs =null;
                    break;
                case 2:
                    upLevel =null;
                    break;
                case 3:
                    // Group 3 clears both arrays, mirroring the load branch.
                    coinUp = null;
                    coinDown = null;
                    break;
                default:
                    break;
            }
        }
    }
    //进入场景加载完成开始加载
    public void LoadTwo()
    {
        // The flag is cleared before the coroutine starts, so a caller that polls loadResOver
        // cannot see a true value left over from an earlier run. Two calls in a row run two IELT
        // coroutines side by side, and either one can set the flag.
        loadResOver = false;
        StartCoroutine(IELT());
    }

    /// <summary>
    /// Runs in five steps separated by four yields and sets loadResOver only after the last step. A
    /// missing prefab or too few Water objects throws partway through, and the flag then stays
    /// false.
    /// </summary>
    IEnumerator IELT()
    {
        jiaoShui = Resources.LoadAll<Sprite>("Pictures/ToolPics/JiaoShui");
        zaCao = Resources.LoadAll<Sprite>("Pictures/ToolPics/ZaCao");

        // Loaded as GameObjects, because the first six mapLand rows take each sprite from the
        // prefab's SpriteRenderer instead of loading sprite assets directly.
        var naObjs = Resources.LoadAll<GameObject>("SpritePre/Water");
        yield return null;
        //临时用
        Sprite[] one = new Sprite[] { naObjs[0].GetComponent<SpriteRenderer>().sprite, naObjs[1].GetComponent<SpriteRenderer>().sprite, naObjs[2].GetComponent<SpriteRenderer>().sprite, naObjs[3].GetComponent<SpriteRenderer>().sprite, naObjs[4].GetComponent<SpriteRenderer>().sprite, naObjs[5].GetComponent<SpriteRenderer>().sprite, naObjs[6].GetComponent<SpriteRenderer>().sprite, naObjs[7].GetComponent<SpriteRenderer>().sprite, naObjs[8].GetComponent<SpriteRenderer>().sprite };
        // Two frames, from naObjs[9] and naObjs[10].
        Sprite[] two = new Sprite[] { naObjs[9].GetComponent<SpriteRenderer>().sprite, naObjs[10].GetComponent<SpriteRenderer>().sprite };
        // Four frames, from naObjs[11] to naObjs[14].
        Sprite[] three = new Sprite[] { naObjs[11].GetComponent<SpriteRenderer>().sprite, naObjs[12].GetComponent<SpriteRenderer>().sprite, naObjs[13].GetComponent<SpriteRenderer>().sprite, naObjs[14].GetComponent<SpriteRenderer>().sprite };
        Sprite[] four = new Sprite[] { naObjs[15].GetComponent<SpriteRenderer>().sprite, naObjs[16].GetComponent<SpriteRenderer>().sprite };
        Sprite[] five = new Sprite[] { naObjs[17].GetComponent<SpriteRenderer>().sprite, naObjs[18].GetComponent<SpriteRenderer>().sprite };
        Sprite[] six = new Sprite[] { naObjs[19].GetComponent<SpriteRenderer>().sprite, naObjs[20].GetComponent<SpriteRenderer>().sprite };
        // Rows 6 to 8 hold every Sprite in their folder, so their lengths follow the folder
        // contents rather than fixed indices.
        Sprite[] eight = Resources.LoadAll<Sprite>("Pictures/TerrainLands/MapDerLand/Yd");
        Sprite[] nine = Resources.LoadAll<Sprite>("Pictures/TerrainLands/MapDerLand/Ye");
        Sprite[] ten = Resources.LoadAll<Sprite>("Pictures/TerrainLands/MapDerLand/Yf");
        // The index is the position in this initializer, not the local's name: mapLand[6] is the
        // array called eight and mapLand[8] is the array called ten.
        mapLand = new Sprite[][] { one,two,three,four,five,six,eight,nine,ten };
        // Second yield. The spirit and effect sprites are loaded on the next frame.
        yield return null;

        Sprite[] one1 = Resources.LoadAll<Sprite>("Pictures/Spirits/CropSpirit");
        Sprite[] two1 = Resources.LoadAll<Sprite>("Pictures/Spirits/FruitSpirit");
        Sprite[] three1 = Resources.LoadAll<Sprite>("Pictures/Spirits/LivestockSpirit");
        Sprite[] four1 = Resources.LoadAll<Sprite>("Pictures/Spirits/ElderSpirit");
        // Row order CropSpirit, FruitSpirit, LivestockSpirit, ElderSpirit sets the index that
        // readers of spiritSprites use.
        spiritSprites = new Sprite[][] { one1, two1, three1, four1 };
        // Effect and animation arrays loaded in the same frame as the spirit rows, each empty if
        // its folder holds no sprites.
        cropTimeInfo = Resources.LoadAll<Sprite>("Pictures/ToolPics/CropTimeInfo");
        fishs = Resources.LoadAll<Sprite>("Pictures/OtherPic/Fish");
        cloud = Resources.LoadAll<Sprite>("Pictures/ToolPics/Cloud");
        //金币与树叶
        coinSprites = Resources.LoadAll<Sprite>("UIRes/AnimUI/Coin");
        leafSprites = Resources.LoadAll<Sprite>("UIRes/AnimUI/Leaf");
        // Third yield. The button sprites follow on the next frame.
        yield return null;
        // Each of these pairs needs its prefab to exist. Resources.Load returns null for a missing
        // one, and calling GetComponent on that null throws, which ends IELT.
        functionButtonOn = Resources.Load<GameObject>("SpritePre/UILoad/UI_26").GetComponent<SpriteRenderer>().sprite;
        functionButtonOff = Resources.Load<GameObject>("SpritePre/UILoad/UI_23").GetComponent<SpriteRenderer>().sprite;
        cropButtonOn = Resources.Load<GameObject>("SpritePre/UILoad/UI_24").GetComponent<SpriteRenderer>().sprite;
        cropButtonOff = Resources.Load<GameObject>("SpritePre/UILoad/UI_21").GetComponent<SpriteRenderer>().sprite;
        livestockButtonOn = Resources.Load<GameObject>("SpritePre/UILoad/UI_25").GetComponent<SpriteRenderer>().sprite;
        livestockButtonOff = Resources.Load<GameObject>("SpritePre/UILoad/UI_22").GetComponent<SpriteRenderer>().sprite;

        // Direct Sprite loads: a missing asset leaves the field null without stopping IELT.
        fButtonOn = Resources.Load<Sprite>("UIRes/materhouse/A/f1");
        fButtonOff = Resources.Load<Sprite>("UIRes/materhouse/A/f2");
        aButtonOn = Resources.Load<Sprite>("UIRes/materhouse/A/a1");
        aButtonOff= Resources.Load<Sprite>("UIRes/materhouse/A/a2");
        dButtonOn = Resources.Load<Sprite>("UIRes/materhouse/A/d1");
        dButtonOff = Resources.Load<Sprite>("UIRes/materhouse/A/d2");
        oButtonOn = Resources.Load<Sprite>("UIRes/materhouse/A/o1");
        oButtonOff = Resources.Load<Sprite>("UIRes/materhouse/A/o2");
        // Fourth yield. The final step loads the coin, dd and SYS sprites.
        yield return null;
        // The three coin sprites are direct Sprite loads from NormalUI/UI.
        coin1 = Resources.Load<Sprite>("UIRes/NormalUI/UI/Coin1");
        coin2 = Resources.Load<Sprite>("UIRes/NormalUI/UI/Coin2");
        coin3 = Resources.Load<Sprite>("UIRes/NormalUI/UI/Coin3");
        // dd1 to dd8 read the SpriteRenderer sprite from prefabs of the same names, so each prefab
        // must exist and carry that component.
        dd1 = Resources.Load<GameObject>("SpritePre/UILoad/dd1").GetComponent<SpriteRenderer>().sprite;
        dd2 = Resources.Load<GameObject>("SpritePre/UILoad/dd2").GetComponent<SpriteRenderer>().sprite; 
        dd3 = Resources.Load<GameObject>("SpritePre/UILoad/dd3").GetComponent<SpriteRenderer>().sprite; 
        dd4 = Resources.Load<GameObject>("SpritePre/UILoad/dd4").GetComponent<SpriteRenderer>().sprite;
        dd5 = Resources.Load<GameObject>("SpritePre/UILoad/dd5").GetComponent<SpriteRenderer>().sprite; 
        dd6 = Resources.Load<GameObject>("SpritePre/UILoad/dd6").GetComponent<SpriteRenderer>().sprite; 
        dd7 = Resources.Load<GameObject>("SpritePre/UILoad/dd7").GetComponent<SpriteRenderer>().sprite; 
        dd8 = Resources.Load<GameObject>("SpritePre/UILoad/dd8").GetComponent<SpriteRenderer>().sprite;

        // Folder loads: each array is empty, not null, when the folder has no sprites.
        sysBuy= Resources.LoadAll<Sprite>("Pictures/OtherPic/SYS1");
        sysAndDD = Resources.LoadAll<Sprite>("Pictures/OtherPic/SYS2");
        // The single coin and leaf sprites come from the ACoin and ALeaf prefabs, again through
        // their SpriteRenderer.
        coinSprite= Resources.Load<GameObject>("SpritePre/UILoad/ACoin").GetComponent<SpriteRenderer>().sprite;
        leafSprite = Resources.Load<GameObject>("SpritePre/UILoad/ALeaf").GetComponent<SpriteRenderer>().sprite;
        ddStart = Resources.LoadAll<Sprite>("Pictures/OtherPic/DDStart");

        // Reached only after every earlier step has run without throwing; this is the signal that
        // all LoadTwo sprites are set.
        loadResOver = true;
    }

    /// <summary>
    /// Endless cleanup loop. Every 60 seconds, and only in the GameGoOn scene, it marks which crop,
    /// tree and livestock-house types are in use, nulls the table rows of the types that are not,
    /// and then calls Resources.UnloadUnusedAssets.
    /// </summary>
    IEnumerator IEUU()
    {
        while (true)
        {
            // WaitForSeconds counts scaled time, so with Time.timeScale at 0 the wait never
            // finishes and no cleanup pass runs.
            yield return new WaitForSeconds(60);
            // Exact string match on the active scene's name. In any other scene the whole pass is
            // skipped and the loop waits another 60 seconds.
            if (SceneManager.GetActiveScene().name == "GameGoOn")
            {
                // The do-while always waits at least one frame and then keeps waiting while
                // CardItem.isOnDragCard is true, so no table is cleared during a drag.
                do
                {
                    yield return null;
                }
                while (CardItem.isOnDragCard);
                // One more frame after the drag ends, before the tables are scanned.
                yield return null;

                // Every flag starts true, meaning "no land uses this type". A land of that type
                // sets its flag to false, and a flag still true afterwards clears its row. The
                // local named i is one of these flags; the loops use i1.
                bool a=true, b=true, c=true, d=true, e=true, f=true, g=true, i=true, j=true, t=true, v=true;
                // Worked example: cropLands holding two xiaomai lands and one fanqie land leaves
                // only a and d false, so rows 1 and 4 keep their frames and rows 2, 3 and 5 to 11
                // are nulled. An empty cropLands list clears all eleven rows.
                for (int i1 = 0; i1 < GameController.instance.cropLands.Count; i1++)
                {
                    // Crop types with no case here fall to default and change no flag, so they
                    // never keep a row alive.
                    switch (GameController.instance.cropLands[i1].cropType)
                    {
                        case CropType.xiaomai:
                            a = false;
                            break;
                        case CropType.baoxincai:
                            b = false;
                            break;
                        case CropType.youcaihua:
                            c = false;
                            break;
                        case CropType.fanqie:
                            d = false;
                            break;
                        case CropType.mianhua:
                            e = false;
                            break;
                        case CropType.qingjiao:
                            f = false;
                            break;
                        case CropType.putao:
                            g = false;
                            break;
                        case CropType.xunyicao:
                            i = false;
                            break;
                        case CropType.lanmei:
                            j = false;
                            break;
                        case CropType.nangua:
                            t = false;
                            break;
                        case CropType.xiangrikui:
                            v = false;
                            break;
                        default:
                            break;
                    }
                }
                // Flag-to-row mapping: a is row 1 (xiaomai), b is 2, c is 3, d is 4, e is 5, f is
                // 6, g is 7, i is 8, j is 9, t is 10 and v is 11 (xiangrikui), the same order IELS
                // uses. Row 0, gengdi, is never touched.
                if (a)
                {
                    // Setting the row to null drops this table's reference to the sprites;
                    // Resources.UnloadUnusedAssets at the end of the pass can then free them if
                    // nothing else refers to them.
                    cropSprites[1] = null;
                }
                if (b)
                {
                    cropSprites[2] = null;
                }
                if (c)
                {
                    cropSprites[3] = null;
                }
                if (d)
                {
                    cropSprites[4] = null;
                }
                if (e)
                {
                    cropSprites[5] = null;
                }
                if (f)
                {
                    cropSprites[6] = null;
                }
                if (g)
                {
                    cropSprites[7] = null;
                }
                if (i)
                {
                    cropSprites[8] = null;
                }
                if (j)
                {
                    cropSprites[9] = null;
                }
                if (t)
                {
                    cropSprites[10] = null;
                }
                if (v)
                {
                    cropSprites[11] = null;
                }
                // Yields between the crop and tree scans, so the pass is spread over several
                // frames.
                yield return null;
                // The same flag scheme for trees: x, y, z, ad and h stand for rows 0 to 4
                // (pingGuo, keKe, huoLongGuo, mangGuo, renSheng). An empty treeLands list clears
                // all five rows.
                bool x = true, y = true, z = true, ad = true, h=true;
                // Any tree land whose TreeType matches a case marks that row as in use. Unmatched
                // types fall to default.
                for (int i1 = 0; i1 < GameController.instance.treeLands.Count; i1++)
                {
                    switch (GameController.instance.treeLands[i1].treeType)
                    {
                        case TreeType.pingGuo:
                            x = false;
                            break;
                        case TreeType.keKe:
                            y = false;
                            break;
                        case TreeType.huoLongGuo:
                            z = false;
                            break;
                        case TreeType.mangGuo:
                            ad = false;
                            break;
                        case TreeType.renSheng:
                            h = false;
                            break;
                        default:
                            break;
                    }
                }
                // Each flag still true clears its row in treeSprites by the same index that IELS
                // assigned.
                if (x)
                {
                    treeSprites[0] = null;
                }
                if (y)
                {
                    treeSprites[1] = null;
                }
                if (z)
                {
                    treeSprites[2] = null;
                }
                if (ad)
                {
                    treeSprites[3] = null;
                }
                if (h)
                {
                    treeSprites[4] = null;
                }
                // Another frame passes before the livestock scan.
                yield return null;
                // p1 to p6 stand for chickenHouse through alpacaHouse, indices 0 to 5, and start
                // true, so a house type with no entry in allLivestockHouseItems has its rows
                // cleared.
                bool p1 = true, p2 = true, p3 = true, p4 = true, p5 = true, p6 = true;
                // Worked example: one cowHouse and one beeHouse set p2 and p3 to false, so indices
                // 1 and 2 are kept in both tables, and indices 0, 3, 4 and 5 are nulled.
                for (int i1 = 0; i1 < GameController.instance.allLivestockHouseItems.Count; i1++)
                {
                    switch (GameController.instance.allLivestockHouseItems[i1].livestockHouseType)
                    {
                        case LivestockHouseType.chickenHouse:
                            p1 = false;
                            break;
                        case LivestockHouseType.cowHouse:
                            p2 = false;
                            break;
                        case LivestockHouseType.beeHouse:
                            p3 = false;
                            break;
                        case LivestockHouseType.pigHouse:
                            p4 = false;
                            break;
                        case LivestockHouseType.sheepHouse:
                            p5 = false;
                            break;
                        case LivestockHouseType.alpacaHouse:
                            p6 = false;
                            break;
                        default:
                            break;
                    }
                }
                // A house type that is not in use clears the house row and the livestock row at
                // the same index, which keeps the two tables aligned.
                if (p1)
                {
                    livestockHuoseSprites[0] = null;
                    lovestockSprites[0] = null;
                }
                if (p2)
                {
                    livestockHuoseSprites[1] = null;
                    lovestockSprites[1] = null;
                }
                if (p3)
                {
                    livestockHuoseSprites[2] = null;
                    lovestockSprites[2] = null;
                }
                if (p4)
                {
                    livestockHuoseSprites[3] = null;
                    lovestockSprites[3] = null;
                }
                if (p5)
                {
                    livestockHuoseSprites[4] = null;
                    lovestockSprites[4] = null;
                }
                if (p6)
                {
                    livestockHuoseSprites[5] = null;
                    lovestockSprites[5] = null;
                }
                // Starts an asynchronous unload of every asset no longer referenced; that includes
                // rows nulled here and groups dropped through LoadOrRelease. The returned
                // operation is not awaited, so the loop goes straight back to its next 60-second
                // wait.
                Resources.UnloadUnusedAssets();
            }
        }
       
    }
}
