/*
 * Drives one card cell of the unlock and build panels. Start derives the id, costs and default
 * lock state from the object name's prefix (P, A, or otherwise F) and its number, then takes the
 * lock state saved in UnclockPanel.unclokCardDic when the save file exists. A click makes this
 * cell UnclockPanel.instance.selectedGrid and fills either the unlock view (UnclockCardBG) or the
 * purchase view (GetCardBG). UnclockCard and BuyCard then save the entry, spend leaves or coins
 * and update GameController counters. The price formulas for land, houses and F cards recur in
 * InitGridInfo, CardToRepertory and GetCardBG, and must stay in step.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

/// <summary>
/// Clicks arrive through Unity's EventSystem via IPointerClickHandler, so the cell needs a graphic
/// that receives raycasts, such as the Image returned by MyImage.
/// </summary>
public class UnclockGrid : MonoBehaviour , IPointerClickHandler
{
    private Image _MaskImage;
    /// <summary>
    /// Looked up once on first use and then cached. It needs a child named UnclockMask that carries
    /// an Image; otherwise Find returns null and GetComponent throws. Unity's overloaded == treats
    /// a destroyed component as null, so a destroyed cached mask is looked up again.
    /// </summary>
    public Image MaskImage
    {
        get
        {
            if(_MaskImage == null)
            {
                _MaskImage = transform.Find("UnclockMask").GetComponent<Image>();
            }
            return _MaskImage;
        }
    }
    private Image _MyImage;
    /// <summary>
    /// Image on this same object. OnPointerClick copies its sprite into the panel's preview image
    /// for either view.
    /// </summary>
    public Image MyImage
    {
        get
        {
            if(_MyImage == null)
            {
                _MyImage = GetComponent<Image>();
            }
            return _MyImage;
        }
    }
    private Text _Price;
    /// <summary>
    /// Text on the child named Price. PriceNum reads and writes this label's text, so the label is
    /// the only place the current price is kept.
    /// </summary>
    public Text Price
    {
        get
        {
            if(_Price == null)
            {
                _Price = transform.Find("Price").GetComponent<Text>();
            }
            return _Price;
        }
    }
    /// <summary>
    /// Card id set by InitGridInfo. 101 is the crop land sold by the P grid, 105–113 come from F
    /// cells, 201–216 from P cells and 301–318 from A cells. Most branches in this class test these
    /// ranges.
    /// </summary>
    public int id;
    /// <summary>
    /// Shown as the leaf requirement in the unlock view. UnclockCard subtracts the selected cell's
    /// value from UIController.instance.leafNum.
    /// </summary>
    public int unclockLeafNum;                    //需要多少片叶子
    /// <summary>
    /// Base coin cost. GetCardBG copies it into UnclockPanel.instance.NeedCoinNum for P and A
    /// cells; for F cells GetCardBG writes the computed price back into it.
    /// </summary>
    public int buyNeedCoinNum;
    /// <summary>
    /// The setter formats the value into the Price label. The getter parses it back with
    /// Convert.ToInt32, which throws FormatException if the label does not hold an integer.
    /// </summary>
    public int PriceNum
    {
        set
        {
            Price.text = value.ToString();
        }
        get
        {
            return System.Convert.ToInt32(Price.text);
        }
    }
    /// <summary>
    /// False makes a click open the unlock-requirement view, true the purchase view. InitGridInfo
    /// gives the default, and Start replaces it with the saved UnclockCardInfo when a save file
    /// exists.
    /// </summary>
    public bool isUnclock;
    /// <summary>
    /// Nothing in this class assigns this value, so it must be set before BuyCard runs.
    /// CardToRepertory adds this many of the card to the inventory and to the counters.
    /// </summary>
    public int buyCardsNum;                       //购买卡片的数量
    /// <summary>
    /// This cell's entry as read or created in Start. UnclockCard and BuyCard store new
    /// UnclockCardInfo objects in the dictionary without updating this field.
    /// </summary>
    public UnclockCardInfo unclockCardInfo;
    private GameObject _A;
    /// <summary>
    /// Child object named A, cached on first access. It is hidden once the card is unlocked, both
    /// in UnclockCard and in Start's saved-unlock path.
    /// </summary>
    public GameObject A
    {
        get
        {
            if(_A == null)
            {
                _A = transform.Find("A").gameObject;
            }
            return _A;
        }
    }
    /// <summary>
    /// Parsed from the object name after removing PGrid, AGrid or FGrid. It selects the case in
    /// InitGridInfo.
    /// </summary>
    public int gridNum;               //网格数字竖排从左到右
    /// <summary>
    /// UnclockCardBG sets this, together with needGoodsNum, only for P ids 202–211. The two values
    /// choose the goods icon and the required amount shown in the unlock view.
    /// </summary>
    public int needGoodsId;          //建造Panel_p阶段2和Panel_a阶段2的特殊指定字段
    public int needGoodsNum;

    /// <summary>
    /// InitGridInfo must run first because it sets isUnclock, and that value seeds the new
    /// dictionary entry when no save exists.
    /// </summary>
    void Start()
    {
        InitGridInfo();
        // The test is on the save file, not on the dictionary. With no file, this name is assumed
        // absent and a fresh entry built from the defaults is added. With a file, an entry under
        // this name is assumed to be present already.
        if (!System.IO.File.Exists(DontDisScript.path + "/UnlockCardsDic" + DontDisScript.dicType))            //不存在文件存储的情况下，新建UnclockCardInfo对象
        {
            // The new entry keeps InitGridInfo's default, so among P cells only cells 0 and 1
            // start unlocked. The early return leaves the mask, the Price label and the A child
            // exactly as they are in the scene.
            unclockCardInfo = new UnclockCardInfo(isUnclock);
            UnclockPanel.unclokCardDic.Add(name, unclockCardInfo);
            return;
        }
        // Saved state is keyed by the GameObject name, so names must be unique across every panel
        // that shares this dictionary.
        unclockCardInfo = UnclockPanel.unclokCardDic[name];
        isUnclock = unclockCardInfo.isUnclock;
        // For a saved unlock the mask is cleared at once instead of being animated as in IED, the
        // price is shown and the A child is hidden. A card saved as locked keeps its scene state.
        if (isUnclock)
        {
            MaskImage.fillAmount = 0;
            Price.gameObject.SetActive(true);
            transform.Find("A").gameObject.SetActive(false);

        }    //在解锁的情况下，关闭解锁标志,赋值解锁之后的价格
    }

    /**************解锁卡片的功能*************/
    public void UnclockCard()
    {
        // No requirement is checked here; the method only spends leaves, at the very end. The
        // order is: set state and save, then update counters and TianTiController, the goods hook,
        // the fade animation, the panel rebuild, and finally the leaf deduction.
        isUnclock = true;
        Price.gameObject.SetActive(true);
        A.gameObject.SetActive(false);
        // A new UnclockCardInfo replaces the entry and is saved at once, so the unlock survives a
        // restart. The unclockCardInfo field still points to the old object.
        UnclockPanel.unclokCardDic[name] = new UnclockCardInfo(isUnclock);       //在字典里重新刷新这个卡片的unclockInfo
        UnclockPanel.instance.SaveUnclockCardInfo();
        // Crop ids 201–211. A counter at 0 is first raised to 1 and then incremented, so the first
        // unlock leaves it at 2. A counter already at 4 becomes 5.
        if (id > 200 && id < 212)        //解锁作物时累加获得作物数
        {
            if (GameController.instance.achievementInfo.getUnclockCropNumNum == 0)
            {
                GameController.instance.achievementInfo.getUnclockCropNumNum = 1;
            }
            GameController.instance.achievementInfo.getUnclockCropNumNum++;
            GameController.instance.SaveAchievementInfoDic();
            // Within 201–211, only ids 202 and 203 report to TianTiController.
            if (id == 202)
            {
                TianTiController.instance.SdUnclockBaoXinCai();
            }
            if (id == 203)
            {
                TianTiController.instance.SdUnclockYouCaiHua();
            }
        }
        // Ids 212–216 change no counter; only 212 reports.
        if (id > 211 && id < 217)
        {
            if (id == 212)
            {
                TianTiController.instance.SdUnclockApple();
            }
        }
        // House ids 313–318 report only for 313, 314 and 317.
        if (id > 312 && id < 319)
        {
            if (id == 313)
            {
                TianTiController.instance.SdUnclockJiLan();
            }
            if (id == 314)
            {
                TianTiController.instance.SdUnclockNiuLan();
            }
            if (id == 317)
            {
                TianTiController.instance.SdUnclockYangLan();
            }
        }
        // The id goes to UnclockPanel.CardToGoodAddList before the panel is rebuilt below.
        UnclockPanel.CardToGoodAddList(id);
        // The fade runs as a coroutine on this component. While it runs, UnclockPanel.isOnUnclock
        // is true.
        StartCoroutine(IED());          //运行协程，实现icon的渐变过程

        // Uses the same name test as InitGridInfo: P names rebuild view 1 and A names rebuild view
        // 2. An F-cell name rebuilds no view here.
        if (name.Contains("P"))                 //解锁卡片的时候刷新界面，重新排列卡片
        {
            UnclockPanel.instance.InitShowUnclock(1);      //种植界面初始化
        }
        else if (name.Contains("A"))
        {
            UnclockPanel.instance.InitShowUnclock(2);     //畜牧业界面
        }
        print("解锁成功");
        HintsParent.instance.ShowHintText("解锁成功");
        // Subtracts the selected cell's unclockLeafNum, not this cell's. OnPointerClick sets
        // selectedGrid, so after a click on this cell the two are the same object.
        UIController.instance.leafNum -= UnclockPanel.instance.selectedGrid.unclockLeafNum;      //取消解锁面板中解锁条件的数额
    }

    /// <summary>
    /// Lowers the mask fill by 0.5 per second, one step per frame, until it drops below 0.05, then
    /// snaps it to 0. From a full mask (1.0) this takes about 1.9 seconds, and
    /// UnclockPanel.isOnUnclock stays true for that whole time.
    /// </summary>
    IEnumerator IED()           // icon的变换和mask的变换
    {
        UnclockPanel.isOnUnclock = true;
        while (true)
        {
            // Yielding before the first decrease means the fade starts on the next frame, after
            // UnclockCard has finished.
            yield return null;
            MaskImage.fillAmount -= Time.deltaTime * 0.5f;

            if (MaskImage.fillAmount < 0.05f)
            {
                break;

            }
        }
        // Snapping to 0 removes the thin sliver that the 0.05 threshold leaves visible.
        MaskImage.fillAmount = 0;
        UnclockPanel.isOnUnclock = false;
    }

    /***********购买卡片的功能**********/

    public void BuyCard()      //在背包界面中可点击的购买卡片，如果有卡片第几时可购买的按钮将为可点击状态
    {
        // Purchase action for the selected cell. It rewrites and saves the dictionary entry with
        // the current isUnclock; CardToRepertory then does the spending, the inventory and counter
        // updates, and the repricing, all based on buyCardsNum.
        UnclockPanel.unclokCardDic[name] = new UnclockCardInfo(isUnclock);       //在字典里重新刷新这个卡片的unclockInfo
        UnclockPanel.instance.SaveUnclockCardInfo();
        CardToRepertory(id);                                    //将本脚本物体种不同的图片加到背包字典中
    }

    /***********初始化网格信息**********/
    private void InitGridInfo()
    {
        // The name is tested for P first, then for A, and anything else is treated as an F cell.
        // Convert.ToInt32 throws if the rest of the name is not a number. A number with no
        // matching case leaves id and the costs at their field values.
        if (name.Contains("P"))
        {
            // P cells form three columns. Cells 0, 3, …, 15 give land 101 and then even ids
            // 202–210; cells 1, 4, …, 16 give odd ids 201–211; cells 2, 5, …, 14 give ids 212–216.
            gridNum = System.Convert.ToInt32(name.Replace("PGrid", ""));
            switch (gridNum)
            {
                // The land price grows with buyCropLandNum: quadratic up to 17 lands, linear after
                // that. With 3 lands it is 3*3*5 = 45, with 17 lands 1445, and with 18 lands
                // (18*4+4)*20 = 1520.
                case 0:                                    //解锁页面生成的listManager
                    id = 101;
                    int priceId = 0;
                    if (GameController.instance.onlyNumId.buyCropLandNum > 17)
                    {
                        priceId = GameController.instance.onlyNumId.buyCropLandNum * 4 + 4;
                        priceId = priceId * 20;
                    }
                    else
                    {
                        priceId = GameController.instance.onlyNumId.buyCropLandNum * GameController.instance.onlyNumId.buyCropLandNum * 5;
                    }
                    // Both buyNeedCoinNum and the label get the land price here. Later,
                    // CardToRepertory updates only the label, and GetCardBG recomputes the land
                    // price itself.
                    buyNeedCoinNum = priceId;               //需要购买的金币
                    PriceNum = priceId;
                    // Land starts purchasable, so it opens the purchase view unless a saved entry
                    // says otherwise.
                    isUnclock = true;          //解锁条件为true,那么是显示购买按钮
                    break;
                // Each locked crop case sets id, coin cost per card and leaf cost. In this column
                // the leaf costs rise from 10 to 120, 350, 850 and 1550.
                case 3:
                    id = 202;
                    buyNeedCoinNum = 2;             //需要购买的金币
                    isUnclock = false;          //在解锁条件为false,那么是显示解锁条件            
                    unclockLeafNum = 10;  //需要解锁的叶子数
                    break;
                case 6:
                    id = 204;
                    buyNeedCoinNum = 3;
                    isUnclock = false;
                    unclockLeafNum = 120;
                    break;
                case 9:
                    id = 206;
                    buyNeedCoinNum = 4;
                    isUnclock = false;
                    unclockLeafNum = 350;
                    break;
                case 12:
                    id = 208;
                    buyNeedCoinNum = 7;
                    isUnclock = false;
                    unclockLeafNum = 850;
                    break;
                case 15:
                    id = 210;
                    buyNeedCoinNum = 8;
                    isUnclock = false;
                    unclockLeafNum = 1550;
                    break;
                // Id 201 is the only crop besides land that starts unlocked, and it sets no leaf
                // cost.
                case 1:                                    //解锁页面生成的listManager
                    id = 201;
                    buyNeedCoinNum = 1;
                    isUnclock = true;          //解锁条件为true,那么是显示购买按钮            
                    break;
                case 4:
                    id = 203;
                    buyNeedCoinNum = 2;
                    isUnclock = false;          //在解锁条件为false,那么是显示解锁条件            
                    unclockLeafNum = 50;  //需要解锁的叶子数
                    break;
                case 7:
                    id = 205;
                    buyNeedCoinNum = 3;
                    isUnclock = false;
                    unclockLeafNum = 220;
                    break;
                case 10:
                    id = 207;
                    buyNeedCoinNum = 5;
                    isUnclock = false;
                    unclockLeafNum = 600;
                    break;
                case 13:
                    id = 209;
                    buyNeedCoinNum = 8;
                    isUnclock = false;
                    unclockLeafNum = 1200;
                    break;
                case 16:
                    id = 211;
                    buyNeedCoinNum = 8;
                    isUnclock = false;
                    unclockLeafNum = 1920;
                    break;
                // The third column (ids 212–216) has coin costs of 8 to 25 and leaf costs of 50 to
                // 2000.
                case 2:                                    //解锁页面生成的listManager
                    id = 212;
                    buyNeedCoinNum = 8;
                    isUnclock = false;          //在解锁条件为false,那么是显示解锁条件            
                    unclockLeafNum = 50;  //需要解锁的叶子数
                    break;
                case 5:
                    id = 213;
                    buyNeedCoinNum = 10;
                    isUnclock = false;          //在解锁条件为false,那么是显示解锁条件            
                    unclockLeafNum = 80;  //需要解锁的叶子数
                    break;
                case 8:
                    id = 214;
                    buyNeedCoinNum = 15;
                    isUnclock = false;          //在解锁条件为false,那么是显示解锁条件            
                    unclockLeafNum = 400;  //需要解锁的叶子数
                    break;
                case 11:
                    id = 215;
                    buyNeedCoinNum = 20;
                    isUnclock = false;          //在解锁条件为false,那么是显示解锁条件            
                    unclockLeafNum = 1000;  //需要解锁的叶子数
                    break;
                case 14:
                    id = 216;
                    buyNeedCoinNum = 25;
                    isUnclock = false;          //在解锁条件为false,那么是显示解锁条件            
                    unclockLeafNum = 2000;  //需要解锁的叶子数
                    break;
            }
        }
        /************建造解锁网格的界面（动物）**********/

        else if (name.Contains("A"))     //建造卡片的网格数,名字包含P或者包含A
        {
            // All A cases set isUnclock to false, so every A cell starts locked until a saved
            // entry says otherwise.
            gridNum = System.Convert.ToInt32(name.Replace("AGrid", ""));        //刚开始默认生成物体时给的id，应该为0-16
            switch (gridNum)
            {
                case 0:
                    id = 313;                          //图片的id
                    unclockLeafNum = 50;              //需要的方块叶子数量
                    buyNeedCoinNum = 20;                   //金币和叶子数量（唯一的）
                    isUnclock = false;              //刚开始的面板中的物品数量默认初始值为false也就是解锁条件为真，那么生成的物体将是解锁icon和数字Text
                                                    //需要的是饲料种类和崽子这两个建造的东西对应最好是不同
                    if (GameController.instance.onlyNumId.buyChickenHouseNum == 0)
                    {
                        PriceNum = 100;
                    }
                    else if (GameController.instance.onlyNumId.buyChickenHouseNum == 1)
                    {
                        PriceNum = 100;
                    }
                    else
                    {
                        PriceNum = 100;
                    }                 //建造鸡窝绘制
                    break;
                case 1:
                    // A cells that are not houses set no PriceNum here, so their label keeps the
                    // scene text. PriceNum still parses that text at the end of CardToRepertory.
                    id = 301;                          //图片的id
                    unclockLeafNum = 50;              //需要的方块叶子数量
                    buyNeedCoinNum = 10;                   //金币和叶子数量（唯一的）
                    isUnclock = false;              //刚开始的面板中的物品数量默认初始值为false也就是解锁条件为真，那么生成的物体将是解锁icon和数字Text
                                                    //需要的是饲料种类和崽子这两个建造的东西对应最好是不同
                    break;
                case 2:
                    id = 307;                          //图片的id
                    unclockLeafNum = 25;              //需要的方块叶子数量
                    buyNeedCoinNum = 4;                   //金币和叶子数量（唯一的）
                    isUnclock = false;              //刚开始的面板中的物品数量默认初始值为false也就是解锁条件为真，那么生成的物体将是解锁icon和数字Text
                                                    //需要的是饲料种类和崽子这两个建造的东西对应最好是不同
                    break;
                case 3:
                    id = 314;                          //图片的id
                    unclockLeafNum = 220;              //需要的方块叶子数量
                    buyNeedCoinNum = 1000;                   //金币和叶子数量（唯一的）
                    isUnclock = false;              //刚开始的面板中的物品数量默认初始值为false也就是解锁条件为真，那么生成的物体将是解锁icon和数字Text
                                                    //需要的是饲料种类和崽子这两个建造的东西对应最好是不同
                    if (GameController.instance.onlyNumId.buyCowHouseNum == 0)
                    {
                        PriceNum = 1000;
                    }
                    else if (GameController.instance.onlyNumId.buyCowHouseNum == 1)
                    {
                        PriceNum = 1000;
                    }
                    else
                    {
                        PriceNum = 1000;
                    }                     //建造牛棚界面
                    break;
                case 4:
                    id = 302;                          //图片的id
                    unclockLeafNum = 60;              //需要的方块叶子数量
                    buyNeedCoinNum = 100;                   //金币和叶子数量（唯一的）
                    isUnclock = false;              //刚开始的面板中的物品数量默认初始值为false也就是解锁条件为真，那么生成的物体将是解锁icon和数字Text
                                                    //需要的是饲料种类和崽子这两个建造的东西对应最好是不同
                    break;
                case 5:
                    id = 308;                          //图片的id
                    unclockLeafNum = 50;              //需要的方块叶子数量
                    buyNeedCoinNum = 6;                   //金币和叶子数量（唯一的）
                    isUnclock = false;              //刚开始的面板中的物品数量默认初始值为false也就是解锁条件为真，那么生成的物体将是解锁icon和数字Text
                                                    //需要的是饲料种类和崽子这两个建造的东西对应最好是不同
                    break;
                case 6:
                    id = 316;                          //图片的id
                    unclockLeafNum = 480;              //需要的方块叶子数量
                    buyNeedCoinNum = 2500;                   //金币和叶子数量（唯一的）
                    isUnclock = false;              //刚开始的面板中的物品数量默认初始值为false也就是解锁条件为真，那么生成的物体将是解锁icon和数字Text
                                                    //需要的是饲料种类和崽子这两个建造的东西对应最好是不同
                    if (GameController.instance.onlyNumId.buyPigHouseNum == 0)
                    {
                        PriceNum = 2500;
                    }
                    else if (GameController.instance.onlyNumId.buyPigHouseNum == 1)
                    {
                        PriceNum = 2500;
                    }
                    else
                    {
                        PriceNum = 2500;
                    }                     //建造猪圈界面
                    break;
                case 7:
                    id = 304;                          //图片的id
                    unclockLeafNum = 120;              //需要的方块叶子数量
                    buyNeedCoinNum = 250;                   //金币和叶子数量（唯一的）
                    isUnclock = false;              //刚开始的面板中的物品数量默认初始值为false也就是解锁条件为真，那么生成的物体将是解锁icon和数字Text
                                                    //需要的是饲料种类和崽子这两个建造的东西对应最好是不同
                    break;
                case 8:
                    id = 310;                          //图片的id
                    unclockLeafNum = 80;              //需要的方块叶子数量
                    buyNeedCoinNum = 7;                   //金币和叶子数量（唯一的）
                    isUnclock = false;              //刚开始的面板中的物品数量默认初始值为false也就是解锁条件为真，那么生成的物体将是解锁icon和数字Text
                                                    //需要的是饲料种类和崽子这两个建造的东西对应最好是不同
                    break;
                case 9:
                    id = 317;                          //图片的id
                    unclockLeafNum = 1080;              //需要的方块叶子数量
                    buyNeedCoinNum = 4000;                   //金币和叶子数量（唯一的）
                    isUnclock = false;              //刚开始的面板中的物品数量默认初始值为false也就是解锁条件为真，那么生成的物体将是解锁icon和数字Text
                                                    //需要的是饲料种类和崽子这两个建造的东西对应最好是不同
                    if (GameController.instance.onlyNumId.buySheepHouseNum == 0)
                    {
                        PriceNum = 4000;
                    }
                    else if (GameController.instance.onlyNumId.buySheepHouseNum == 1)
                    {
                        PriceNum = 4000;
                    }
                    else
                    {
                        PriceNum = 4000;
                    }                     //建造羊圈界面
                    break;
                case 10:
                    id = 305;                          //图片的id
                    unclockLeafNum = 240;              //需要的方块叶子数量
                    buyNeedCoinNum = 400;                   //金币和叶子数量（唯一的）
                    isUnclock = false;              //刚开始的面板中的物品数量默认初始值为false也就是解锁条件为真，那么生成的物体将是解锁icon和数字Text
                                                    //需要的是饲料种类和崽子这两个建造的东西对应最好是不同
                    break;
                case 11:
                    id = 311;                          //图片的id
                    unclockLeafNum = 100;              //需要的方块叶子数量
                    buyNeedCoinNum = 8;                   //金币和叶子数量（唯一的）
                    isUnclock = false;              //刚开始的面板中的物品数量默认初始值为false也就是解锁条件为真，那么生成的物体将是解锁icon和数字Text
                                                    //需要的是饲料种类和崽子这两个建造的东西对应最好是不同
                    break;
                case 12:
                    id = 318;                          //图片的id
                    unclockLeafNum = 1920;              //需要的方块叶子数量
                    buyNeedCoinNum = 5500;                   //金币和叶子数量（唯一的）
                    isUnclock = false;              //刚开始的面板中的物品数量默认初始值为false也就是解锁条件为真，那么生成的物体将是解锁icon和数字Text
                                                    //需要的是饲料种类和崽子这两个建造的东西对应最好是不同
                    if (GameController.instance.onlyNumId.buyAlpacaHouseNum == 0)
                    {
                        PriceNum = 5500;
                    }
                    else if (GameController.instance.onlyNumId.buyAlpacaHouseNum == 1)
                    {
                        PriceNum = 5500;
                    }
                    else
                    {
                        PriceNum = 5500;
                    }                     //建造羊驼界面
                    break;
                case 13:
                    id = 306;                          //图片的id
                    unclockLeafNum = 400;              //需要的方块叶子数量
                    buyNeedCoinNum = 500;                   //金币和叶子数量（唯一的）
                    isUnclock = false;              //刚开始的面板中的物品数量默认初始值为false也就是解锁条件为真，那么生成的物体将是解锁icon和数字Text
                                                    //需要的是饲料种类和崽子这两个建造的东西对应最好是不同
                    break;
                case 14:
                    id = 312;                          //图片的id
                    unclockLeafNum = 200;              //需要的方块叶子数量
                    buyNeedCoinNum = 9;                   //金币和叶子数量（唯一的）
                    isUnclock = false;              //刚开始的面板中的物品数量默认初始值为false也就是解锁条件为真，那么生成的物体将是解锁icon和数字Text
                                                    //需要的是饲料种类和崽子这两个建造的东西对应最好是不同
                    break;
                case 15:
                    id = 315;                          //图片的id
                    unclockLeafNum = 2700;              //需要的方块叶子数量
                    buyNeedCoinNum = 7000;                   //金币和叶子数量（唯一的）
                    isUnclock = false;              //刚开始的面板中的物品数量默认初始值为false也就是解锁条件为真，那么生成的物体将是解锁icon和数字Text
                                                    //需要的是饲料种类和崽子这两个建造的东西对应最好是不同
                    PriceNum = 7000;                //建造蜂箱界面
                    break;
            }
        }
        /************建造解锁网格的界面（种植）**********/
        else
        {
            // F cells 0–8 map to ids 105–113, all locked. Each shows a price derived from its own
            // purchase counter in GameController.instance.priceForNum.
            gridNum = System.Convert.ToInt32(name.Replace("FGrid", ""));        //刚开始默认生成物体时给的id，应该为0-16
            switch (gridNum)
            {
                case 0:
                    id = 105;                          //图片的id
                    unclockLeafNum = 50;              //需要的方块叶子数量
                    buyNeedCoinNum = 50;                   //金币和叶子数量（唯一的）
                    isUnclock = false;              //刚开始的面板中的物品数量默认初始值为false也就是解锁条件为真，那么生成的物体将是解锁icon和数字Text
                                                    //需要的是饲料种类和崽子这两个建造的东西对应最好是不同
                    if (GameController.instance.priceForNum.hm < 10)           //唯一种植的物体：禾苗
                    {
                        PriceNum = 50;
                    }
                    else
                    {
                        PriceNum = GameController.instance.priceForNum.hm / 10 * 10 * (GameController.instance.priceForNum.hm / 10 * 10);
                    }                           //买一个原来卡片的价格需要的金币数量
                    break;
                case 1:
                    id = 106;                          //图片的id
                    unclockLeafNum = 100;              //需要的方块叶子数量
                    buyNeedCoinNum = 100;                   //金币和叶子数量（唯一的）
                    isUnclock = false;              //刚开始的面板中的物品数量默认初始值为false也就是解锁条件为真，那么生成的物体将是解锁icon和数字Text
                                                    //需要的是饲料种类和崽子这两个建造的东西对应最好是不同
                    if (GameController.instance.priceForNum.tcdz < 10)
                    {
                        PriceNum = 100;
                    }
                    else
                    {
                        PriceNum = GameController.instance.priceForNum.tcdz / 10 * 20 * (GameController.instance.priceForNum.tcdz / 10 * 20);
                    }                           //买一个原来卡片的价格需要的金币数量
                    break;
                case 2:
                    id = 107;                          //图片的id
                    unclockLeafNum = 200;              //需要的方块叶子数量
                    buyNeedCoinNum = 200;                   //金币和叶子数量（唯一的）
                    isUnclock = false;              //刚开始的面板中的物品数量默认初始值为false也就是解锁条件为真，那么生成的物体将是解锁icon和数字Text
                                                    //需要的是饲料种类和崽子这两个建造的东西对应最好是不同
                    if (GameController.instance.priceForNum.bzdz < 10)
                    {
                        PriceNum = 200;
                    }
                    else
                    {
                        PriceNum = GameController.instance.priceForNum.bzdz / 10 * 30 * (GameController.instance.priceForNum.bzdz / 10 * 30);
                    }                           //买一个原来卡片的价格需要的金币数量
                    break;
                case 3:
                    id = 108;                          //图片的id
                    unclockLeafNum = 300;              //需要的方块叶子数量
                    buyNeedCoinNum = 50;                   //金币和叶子数量（唯一的）
                    isUnclock = false;              //刚开始的面板中的物品数量默认初始值为false也就是解锁条件为真，那么生成的物体将是解锁icon和数字Text
                                                    //需要的是饲料种类和崽子这两个建造的东西对应最好是不同
                    if (GameController.instance.priceForNum.mz < 10)
                    {
                        PriceNum = 50;
                    }
                    else
                    {
                        PriceNum = GameController.instance.priceForNum.mz / 10 * 10 * (GameController.instance.priceForNum.mz / 10 * 10);
                    }                           //买一个原来卡片的价格需要的金币数量
                    break;
                case 4:
                    id = 109;                          //图片的id
                    unclockLeafNum = 400;              //需要的方块叶子数量
                    buyNeedCoinNum = 100;                   //金币和叶子数量（唯一的）
                    isUnclock = false;              //刚开始的面板中的物品数量默认初始值为false也就是解锁条件为真，那么生成的物体将是解锁icon和数字Text
                                                    //需要的是饲料种类和崽子这两个建造的东西对应最好是不同
                    if (GameController.instance.priceForNum.mswl < 10)
                    {
                        PriceNum = 100;
                    }
                    else
                    {
                        PriceNum = GameController.instance.priceForNum.mswl / 10 * 20 * (GameController.instance.priceForNum.mswl / 10 * 20);
                    }                           //买一个原来卡片的价格需要的金币数量
                    break;
                case 5:
                    id = 110;                          //图片的id
                    unclockLeafNum = 500;              //需要的方块叶子数量
                    buyNeedCoinNum = 200;                   //金币和叶子数量（唯一的）
                    isUnclock = false;              //刚开始的面板中的物品数量默认初始值为false也就是解锁条件为真，那么生成的物体将是解锁icon和数字Text
                                                    //需要的是饲料种类和崽子这两个建造的东西对应最好是不同
                    if (GameController.instance.priceForNum.bswl < 10)
                    {
                        PriceNum = 200;
                    }
                    else
                    {
                        PriceNum = GameController.instance.priceForNum.bswl / 10 * 30 * (GameController.instance.priceForNum.bswl / 10 * 30);
                    }                           //买一个原来卡片的价格需要的金币数量
                    break;
                case 6:
                    id = 111;                          //图片的id
                    unclockLeafNum = 600;              //需要的方块叶子数量
                    buyNeedCoinNum = 200;                   //金币和叶子数量（唯一的）
                    isUnclock = false;              //刚开始的面板中的物品数量默认初始值为false也就是解锁条件为真，那么生成的物体将是解锁icon和数字Text
                                                    //需要的是饲料种类和崽子这两个建造的东西对应最好是不同
                    PriceNum = (GameController.instance.priceForNum.ycy + 1) * 200;                           //买一个原来卡片的价格需要的金币数量
                    break;
                case 7:
                    id = 112;                          //图片的id
                    unclockLeafNum = 700;              //需要的方块叶子数量
                    buyNeedCoinNum = 300;                   //金币和叶子数量（唯一的）
                    isUnclock = false;              //刚开始的面板中的物品数量默认初始值为false也就是解锁条件为真，那么生成的物体将是解锁icon和数字Text
                                                    //需要的是饲料种类和崽子这两个建造的东西对应最好是不同
                    PriceNum = (GameController.instance.priceForNum.htzys + 1) * 300;                           //买一个原来卡片的价格需要的金币数量
                    break;
                case 8:
                    id = 113;                          //图片的id
                    unclockLeafNum = 800;              //需要的方块叶子数量
                    buyNeedCoinNum = 400;                   //金币和叶子数量（唯一的）
                    isUnclock = false;              //刚开始的面板中的物品数量默认初始值为false也就是解锁条件为真，那么生成的物体将是解锁icon和数字Text
                                                    //需要的是饲料种类和崽子这两个建造的东西对应最好是不同
                    PriceNum = (GameController.instance.priceForNum.ttz + 1) * 400;                           //买一个原来卡片的价格需要的金币数量
                    break;
            }
        }
    }
    
    //点击卡片，直接显示选择卡片的背景
    public void OnPointerClick(PointerEventData eventData)            //点击可选择，获取UnclockPanel.instance.selectedGrid为点击的卡片
    {
        // This cell is stored first because UnclockCard reads the leaf cost from selectedGrid, not
        // from the object it runs on.
        UnclockPanel.instance.selectedGrid = this;
        // Locked cards open UnclockCardsBG with this cell's sprite and the requirement rows;
        // unlocked cards open GetCardsBG.
        if (!isUnclock)     //解锁卡片
        {
            UnclockPanel.instance.UnclockCardsBG.gameObject.SetActive(true);
            UnclockPanel.instance.ChooseUnclockCardImage.sprite = MyImage.sprite;
            UnclockCardBG(id);
        }
        else          //购买卡片
        {
            UnclockPanel.instance.GetCardsBG.gameObject.SetActive(true);
            UnclockPanel.instance.ChooseCardImage.sprite = MyImage.sprite;
            // The display name is looked up by id in RepertoryPanel.itemDic, so every purchasable
            // id needs an entry there.
            UnclockPanel.instance.Name.text = RepertoryPanel.itemDic[id].name;      //卡片的名字在这里赋值
            // GetCardBG runs before the 212–216 block, so that block can override the slider
            // maximum GetCardBG just set.
            GetCardBG(id);
            // For ids 212–216 the quantity controls depend on an allowance in priceForNum:
            // buyApple, buyCoCo, buyDragon, buyMango and buyPanax, for 212 to 216 in order. Zero
            // or less hides the slider, the +/- buttons and the count text, and greys the Yes
            // button; a positive value becomes the slider maximum and shows the controls.
            if (id > 211 && id < 217)
            {
                if (id == 212)
                {
                    if (GameController.instance.priceForNum.buyApple <= 0)
                    {
                        // Controls are toggled only when their state must change, judged by
                        // whether the slider is currently active.
                        if (UnclockPanel.instance.GetSlider.gameObject.activeSelf)
                        {
                            UnclockPanel.instance.GetSlider.gameObject.SetActive(false);
                            UnclockPanel.instance.AddButton.gameObject.SetActive(false);
                            UnclockPanel.instance.MinusButton.gameObject.SetActive(false);
                            UnclockPanel.instance.GetCardNumText.gameObject.SetActive(false);
                            UnclockPanel.instance.YesButtonImage.color = new Color(0.5f, 0.5f, 0.5f, 1);
                        }
                    }
                    else
                    {
                        // A positive allowance such as 3 caps the slider at 3 and then makes sure
                        // the controls are visible.
                        UnclockPanel.instance.GetSliderMaxValue = GameController.instance.priceForNum.buyApple;
                        if (!UnclockPanel.instance.GetSlider.gameObject.activeSelf)
                        {
                            UnclockPanel.instance.GetSlider.gameObject.SetActive(true);
                            UnclockPanel.instance.AddButton.gameObject.SetActive(true);
                            UnclockPanel.instance.MinusButton.gameObject.SetActive(true);
                            UnclockPanel.instance.GetCardNumText.gameObject.SetActive(true);
                            UnclockPanel.instance.YesButtonImage.color = new Color(1, 1, 1, 1);
                        }
                    }
                }
                // Id 213 follows the same pattern with buyCoCo.
                if (id == 213)
                {
                    if (GameController.instance.priceForNum.buyCoCo <= 0)
                    {
                        if (UnclockPanel.instance.GetSlider.gameObject.activeSelf)
                        {
                            UnclockPanel.instance.GetSlider.gameObject.SetActive(false);
                            UnclockPanel.instance.AddButton.gameObject.SetActive(false);
                            UnclockPanel.instance.MinusButton.gameObject.SetActive(false);
                            UnclockPanel.instance.GetCardNumText.gameObject.SetActive(false);
                            UnclockPanel.instance.YesButtonImage.color = new Color(0.5f, 0.5f, 0.5f, 1);
                        }
                    }
                    else
                    {
                        UnclockPanel.instance.GetSliderMaxValue = GameController.instance.priceForNum.buyCoCo;
                        if (!UnclockPanel.instance.GetSlider.gameObject.activeSelf)
                        {
                            UnclockPanel.instance.GetSlider.gameObject.SetActive(true);
                            UnclockPanel.instance.AddButton.gameObject.SetActive(true);
                            UnclockPanel.instance.MinusButton.gameObject.SetActive(true);
                            UnclockPanel.instance.GetCardNumText.gameObject.SetActive(true);
                            UnclockPanel.instance.YesButtonImage.color = new Color(1, 1, 1, 1);
                        }
                    }
                }
                // Id 214 follows the same pattern with buyDragon.
                if (id == 214)
                {
                    if (GameController.instance.priceForNum.buyDragon <= 0)
                    {
                        if (UnclockPanel.instance.GetSlider.gameObject.activeSelf)
                        {
                            UnclockPanel.instance.GetSlider.gameObject.SetActive(false);
                            UnclockPanel.instance.AddButton.gameObject.SetActive(false);
                            UnclockPanel.instance.MinusButton.gameObject.SetActive(false);
                            UnclockPanel.instance.GetCardNumText.gameObject.SetActive(false);
                            UnclockPanel.instance.YesButtonImage.color = new Color(0.5f, 0.5f, 0.5f, 1);
                        }
                    }
                    else
                    {
                        UnclockPanel.instance.GetSliderMaxValue = GameController.instance.priceForNum.buyDragon;
                        if (!UnclockPanel.instance.GetSlider.gameObject.activeSelf)
                        {
                            UnclockPanel.instance.GetSlider.gameObject.SetActive(true);
                            UnclockPanel.instance.AddButton.gameObject.SetActive(true);
                            UnclockPanel.instance.MinusButton.gameObject.SetActive(true);
                            UnclockPanel.instance.GetCardNumText.gameObject.SetActive(true);
                            UnclockPanel.instance.YesButtonImage.color = new Color(1, 1, 1, 1);
                        }
                    }
                }
                // Id 215 follows the same pattern with buyMango.
                if (id == 215)
                {
                    if (GameController.instance.priceForNum.buyMango <= 0)
                    {
                        if (UnclockPanel.instance.GetSlider.gameObject.activeSelf)
                        {
                            UnclockPanel.instance.GetSlider.gameObject.SetActive(false);
                            UnclockPanel.instance.AddButton.gameObject.SetActive(false);
                            UnclockPanel.instance.MinusButton.gameObject.SetActive(false);
                            UnclockPanel.instance.GetCardNumText.gameObject.SetActive(false);
                            UnclockPanel.instance.YesButtonImage.color = new Color(0.5f, 0.5f, 0.5f, 1);
                        }
                    }
                    else
                    {
                        UnclockPanel.instance.GetSliderMaxValue = GameController.instance.priceForNum.buyMango;
                        if (!UnclockPanel.instance.GetSlider.gameObject.activeSelf)
                        {
                            UnclockPanel.instance.GetSlider.gameObject.SetActive(true);
                            UnclockPanel.instance.AddButton.gameObject.SetActive(true);
                            UnclockPanel.instance.MinusButton.gameObject.SetActive(true);
                            UnclockPanel.instance.GetCardNumText.gameObject.SetActive(true);
                            UnclockPanel.instance.YesButtonImage.color = new Color(1, 1, 1, 1);
                        }
                    }
                }
                // Id 216 follows the same pattern with buyPanax.
                if (id == 216)
                {
                    if (GameController.instance.priceForNum.buyPanax <= 0)
                    {
                        if (UnclockPanel.instance.GetSlider.gameObject.activeSelf)
                        {
                            UnclockPanel.instance.GetSlider.gameObject.SetActive(false);
                            UnclockPanel.instance.AddButton.gameObject.SetActive(false);
                            UnclockPanel.instance.MinusButton.gameObject.SetActive(false);
                            UnclockPanel.instance.GetCardNumText.gameObject.SetActive(false);
                            UnclockPanel.instance.YesButtonImage.color = new Color(0.5f, 0.5f, 0.5f, 1);
                        }
                    }
                    else
                    {
                        UnclockPanel.instance.GetSliderMaxValue = GameController.instance.priceForNum.buyPanax;
                        if (!UnclockPanel.instance.GetSlider.gameObject.activeSelf)
                        {
                            UnclockPanel.instance.GetSlider.gameObject.SetActive(true);
                            UnclockPanel.instance.AddButton.gameObject.SetActive(true);
                            UnclockPanel.instance.MinusButton.gameObject.SetActive(true);
                            UnclockPanel.instance.GetCardNumText.gameObject.SetActive(true);
                            UnclockPanel.instance.YesButtonImage.color = new Color(1, 1, 1, 1);
                        }
                    }
                }
            }
            // Every other id turns the controls back on, because the panel objects are shared
            // between cells and an earlier 212–216 card may have hidden them.
            if (!((id > 211) && (id < 217)))
            {
                if (!UnclockPanel.instance.GetSlider.gameObject.activeSelf)
                {
                    UnclockPanel.instance.GetSlider.gameObject.SetActive(true);
                    UnclockPanel.instance.AddButton.gameObject.SetActive(true);
                    UnclockPanel.instance.MinusButton.gameObject.SetActive(true);
                    UnclockPanel.instance.GetCardNumText.gameObject.SetActive(true);
                    UnclockPanel.instance.YesButtonImage.color = new Color(1, 1, 1, 1);
                }
            }
        }
        // The panel's ReturnButton is hidden after either view is filled.
        UnclockPanel.instance.ReturnButton.gameObject.SetActive(false);
    }

    /********卡片购买到仓库的功能*********/
    private void CardToRepertory(int idNum)
    {
        // The test uses the id field, not idNum; BuyCard passes id, so the two agree. Land (101)
        // is handled entirely in this branch and returns early, so the shared tail below
        // (getAllCardNum, the hint, NeedCoinNum) does not run for land.
        if (id == 101)
        {
            UnclockPanel.unclokCardDic[name] = new UnclockCardInfo(isUnclock);       //在字典里重新刷新这个卡片的unclockInfo
            UnclockPanel.instance.SaveUnclockCardInfo();
            // The counter is incremented and saved before the price and camera limits are
            // recomputed, so both reflect the new land count.
            GameController.instance.onlyNumId.buyCropLandNum++;
            GameController.instance.SaveOnlyNumIdDic(GameController.instance.onlyNumId);
            // Land enters the inventory in buyCardsNum units, while the achievement counters below
            // add a fixed 4 per purchase.
            RepertoryPanel.instance.SaveItem(idNum, buyCardsNum);
            //背包增加作物产出方块物体
            HintsParent.instance.ShowHintText("成功购买" + buyCardsNum + "块" + RepertoryPanel.itemDic[id].name);
            GameController.instance.achievementInfo.getCropCardNum += 4;
            GameController.instance.achievementInfo.getAllCardNum += 4;
            GameController.instance.SaveAchievementInfoDic();
            // Camera limits grow by 0.1 per land from 6.5 up to 9, and by 1 per land from 12 up to
            // 37. With 5 lands they are 7.0 and 17; with 30 lands, 9.5 is clamped to 9 and 42 to
            // 37.
            CameraMoveAndSize.maxCameraSize = 6.5f + 0.1f * GameController.instance.onlyNumId.buyCropLandNum;
            CameraMoveAndSize.maxCameraSize = Mathf.Clamp(CameraMoveAndSize.maxCameraSize, 6.5f, 9f);
            MaterHCameraMS.maxCameraSize = 12 + GameController.instance.onlyNumId.buyCropLandNum;
            MaterHCameraMS.maxCameraSize = Mathf.Clamp(MaterHCameraMS.maxCameraSize, 12, 37);
            // Same land formula as InitGridInfo, now with the incremented count. Going from 17 to
            // 18 lands moves the price from 1445 to 1520.
            if (GameController.instance.onlyNumId.buyCropLandNum > 17)
            {
                PriceNum = (GameController.instance.onlyNumId.buyCropLandNum * 4 + 4) * 20;
            }
            else
            {
                PriceNum = GameController.instance.onlyNumId.buyCropLandNum * GameController.instance.onlyNumId.buyCropLandNum * 5;
            }
            // Order matters here. Leaves are spent using the panel's current NeedCoinNum before
            // the next line replaces it with the new price. Land is therefore paid in leaves,
            // matching the leaf icon GetCardBG sets for id 101.
            UIController.instance.leafNum -= UnclockPanel.instance.NeedCoinNum;              //取消解锁面板中解锁条件的数额
            UnclockPanel.instance.NeedCoinNum = PriceNum;
            TianTiController.instance.SdBuyCropLand();
            return;
        }
        else
        {
            // Every purchase other than land adds buyCardsNum of the id to the inventory and pays
            // coins equal to UnclockPanel.instance.NeedCoinNum, the panel's value, not
            // buyNeedCoinNum.
            UnclockPanel.unclokCardDic[name] = new UnclockCardInfo(isUnclock);       //在字典里重新刷新这个卡片的unclockInfo
            UnclockPanel.instance.SaveUnclockCardInfo();
            RepertoryPanel.instance.SaveItem(idNum, buyCardsNum);
            UIController.instance.coinNum -= UnclockPanel.instance.NeedCoinNum;              //取消解锁面板中解锁条件的数额
            // For house ids, each purchase increments and saves that house's counter and then sets
            // the label price again. The branch values are equal, so the price stays constant.
            if (idNum >= 313 && idNum <= 318)
            {
                if (idNum == 313)
                {
                    GameController.instance.onlyNumId.buyChickenHouseNum++;
                    GameController.instance.SaveOnlyNumIdDic(GameController.instance.onlyNumId);
                    if (GameController.instance.onlyNumId.buyChickenHouseNum == 0)
                    {
                        PriceNum = 100;
                    }
                    else if (GameController.instance.onlyNumId.buyChickenHouseNum == 1)
                    {
                        PriceNum = 100;
                    }
                    else
                    {
                        PriceNum = 100;
                    }       //建造鸡窝绘制
                }
                if (idNum == 314)
                {
                    GameController.instance.onlyNumId.buyCowHouseNum++;
                    GameController.instance.SaveOnlyNumIdDic(GameController.instance.onlyNumId);
                    if (GameController.instance.onlyNumId.buyCowHouseNum == 0)
                    {
                        PriceNum = 1000;
                    }
                    else if (GameController.instance.onlyNumId.buyCowHouseNum == 1)
                    {
                        PriceNum = 1000;
                    }
                    else
                    {
                        PriceNum = 1000;
                    }       //建造牛棚界面
                }
                if (idNum == 316)
                {
                    GameController.instance.onlyNumId.buyPigHouseNum++;
                    GameController.instance.SaveOnlyNumIdDic(GameController.instance.onlyNumId);
                    if (GameController.instance.onlyNumId.buyPigHouseNum == 0)
                    {
                        PriceNum = 2500;
                    }
                    else if (GameController.instance.onlyNumId.buyPigHouseNum == 1)
                    {
                        PriceNum = 2500;
                    }
                    else
                    {
                        PriceNum = 2500;
                    }       //建造猪圈界面
                }
                if (idNum == 317)
                {
                    GameController.instance.onlyNumId.buySheepHouseNum++;
                    GameController.instance.SaveOnlyNumIdDic(GameController.instance.onlyNumId);
                    if (GameController.instance.onlyNumId.buySheepHouseNum == 0)
                    {
                        PriceNum = 4000;
                    }
                    else if (GameController.instance.onlyNumId.buySheepHouseNum == 1)
                    {
                        PriceNum = 4000;
                    }
                    else
                    {
                        PriceNum = 4000;
                    }       //建造羊圈界面
                }
                if (idNum == 318)
                {
                    GameController.instance.onlyNumId.buyAlpacaHouseNum++;
                    GameController.instance.SaveOnlyNumIdDic(GameController.instance.onlyNumId);
                    if (GameController.instance.onlyNumId.buyAlpacaHouseNum == 0)
                    {
                        PriceNum = 5500;
                    }
                    else if (GameController.instance.onlyNumId.buyAlpacaHouseNum == 1)
                    {
                        PriceNum = 5500;
                    }
                    else
                    {
                        PriceNum = 5500;
                    }       //建造羊驼界面
                }
                // The bee house has its own counter, buyBeeHouseNum, but no price that depends on
                // it.
                if (idNum == 315)
                {
                    GameController.instance.onlyNumId.buyBeeHouseNum++;
                    GameController.instance.SaveOnlyNumIdDic(GameController.instance.onlyNumId);
                    PriceNum = 7000;      //建造蜂箱界面
                }
            }
            //背包增加作物产出方块物体
            if (idNum >= 301 && idNum <= 306)
            {
                if (idNum == 301)
                {
                    GameController.instance.onlyNumId.buyChickenNum += buyCardsNum;
                    GameController.instance.SaveOnlyNumIdDic(GameController.instance.onlyNumId);
                }
                if (idNum == 302)
                {
                    GameController.instance.onlyNumId.buyCowNum += buyCardsNum;
                    GameController.instance.SaveOnlyNumIdDic(GameController.instance.onlyNumId);
                }
                if (idNum == 304)
                {
                    GameController.instance.onlyNumId.buyPigNum += buyCardsNum;
                    GameController.instance.SaveOnlyNumIdDic(GameController.instance.onlyNumId);
                }
                if (idNum == 305)
                {
                    GameController.instance.onlyNumId.buySheepNum += buyCardsNum;
                    GameController.instance.SaveOnlyNumIdDic(GameController.instance.onlyNumId);
                }
                if (idNum == 306)
                {
                    GameController.instance.onlyNumId.buyAlpacaNum += buyCardsNum;
                    GameController.instance.SaveOnlyNumIdDic(GameController.instance.onlyNumId);
                }
                GameController.instance.achievementInfo.getAllJiaChuCardNum += buyCardsNum;
            }
            // Feed ids 307–312 only raise getAllSiLiaoNum and report to TianTiController; their
            // price is not changed.
            if (idNum >= 307 && idNum <= 312)
            {
                GameController.instance.achievementInfo.getAllSiLiaoNum += buyCardsNum;
                TianTiController.instance.SdBuySiLiao();
            }
            // F ids 105–113 add buyCardsNum to the item's counter and reprice with the same rules
            // as InitGridInfo. For example, hm at 8 plus 5 bought becomes 13, which moves the
            // price from 50 to 13/10*10 = 10, squared to 100.
            if (idNum > 104 && idNum < 114)
            {
                if (idNum == 105)
                {
                    GameController.instance.priceForNum.hm += buyCardsNum;
                    if (GameController.instance.priceForNum.hm < 10)
                    {
                        PriceNum = 50;
                    }
                    else
                    {
                        PriceNum = GameController.instance.priceForNum.hm / 10 * 10 * (GameController.instance.priceForNum.hm / 10 * 10);
                    }
                }
                if (idNum == 106)
                {
                    GameController.instance.priceForNum.tcdz += buyCardsNum;
                    if (GameController.instance.priceForNum.tcdz < 10)
                    {
                        PriceNum = 100;
                    }
                    else
                    {
                        PriceNum = GameController.instance.priceForNum.tcdz / 10 * 20 * (GameController.instance.priceForNum.tcdz / 10 * 20);
                    }
                }
                if (idNum == 107)
                {
                    GameController.instance.priceForNum.bzdz += buyCardsNum;
                    if (GameController.instance.priceForNum.bzdz < 10)
                    {
                        PriceNum = 200;
                    }
                    else
                    {
                        PriceNum = GameController.instance.priceForNum.bzdz / 10 * 30 * (GameController.instance.priceForNum.bzdz / 10 * 30);
                    }
                }
                if (idNum == 108)
                {
                    GameController.instance.priceForNum.mz += buyCardsNum;
                    if (GameController.instance.priceForNum.mz < 10)
                    {
                        PriceNum = 50;
                    }
                    else
                    {
                        PriceNum = GameController.instance.priceForNum.mz / 10 * 10 * (GameController.instance.priceForNum.mz / 10 * 10);
                    }
                }
                if (idNum == 109)
                {
                    GameController.instance.priceForNum.mswl += buyCardsNum;
                    if (GameController.instance.priceForNum.mswl < 10)
                    {
                        PriceNum = 100;
                    }
                    else
                    {
                        PriceNum = GameController.instance.priceForNum.mswl / 10 * 20 * (GameController.instance.priceForNum.mswl / 10 * 20);
                    }
                }
                if (idNum == 110)
                {
                    GameController.instance.priceForNum.bswl += buyCardsNum;
                    if (GameController.instance.priceForNum.bswl < 10)
                    {
                        PriceNum = 200;
                    }
                    else
                    {
                        PriceNum = GameController.instance.priceForNum.bswl / 10 * 30 * (GameController.instance.priceForNum.bswl / 10 * 30);
                    }
                }
                if (idNum == 111)
                {
                    // For the linear items, ycy going from 2 to 3 moves the price from 600 to 800.
                    GameController.instance.priceForNum.ycy += buyCardsNum;
                    PriceNum = (GameController.instance.priceForNum.ycy + 1) * 200;
                }
                if (idNum == 112)
                {
                    GameController.instance.priceForNum.htzys += buyCardsNum;
                    PriceNum = (GameController.instance.priceForNum.htzys + 1) * 300;
                }
                if (idNum == 113)
                {
                    GameController.instance.priceForNum.ttz += buyCardsNum;
                    PriceNum = (GameController.instance.priceForNum.ttz + 1) * 400;
                }
                // One save stores whichever priceForNum counter changed above.
                GameController.instance.SavePriceForNumDic();
            }
            // Among crop purchases, only ids 201, 202 and 203 report to TianTiController.
            if (id > 200 && id < 212)
            {
                if (id == 201)
                {
                    TianTiController.instance.SdBuyXiaoMai();
                }
                if (id == 202)
                {
                    TianTiController.instance.SdBuyBaoXinCai();
                }
                if (id == 203)
                {
                    TianTiController.instance.SdBuyYouCaiHua();
                }
            }
            // Among animal purchases, only ids 301, 302 and 305 report.
            if (id > 300 && id < 307)
            {
                if (id == 301)
                {
                    TianTiController.instance.SdBuyJi();
                }
                if (id == 302)
                {
                    TianTiController.instance.SdBuyNiu();
                }
                if (id == 305)
                {
                    TianTiController.instance.SdBuyYang();
                }
            }
        }        //如果下面购买卡片的按钮是购买卡片，更改仓库字段数量
        // Shared tail for every purchase other than land: the total card count, the save and the
        // hint.
        GameController.instance.achievementInfo.getAllCardNum += buyCardsNum;
        GameController.instance.SaveAchievementInfoDic();
        // After the hint, NeedCoinNum is set from the label through PriceNum. A second purchase in
        // the same open panel is therefore charged the updated price.
        HintsParent.instance.ShowHintText("成功购买" + buyCardsNum + "个" + RepertoryPanel.itemDic[id].name);
        //背包增加生产卡片的功能
        UnclockPanel.instance.NeedCoinNum = PriceNum;
    }


    /*******设置需要购买卡片的卡背壳数据**********在unclockgrid中调用*/
    private void GetCardBG(int idNum)
    {
        // Fills the purchase view. It resets the cost icon to coins, then by name prefix sets the
        // slider range, a default quantity of 1 and the cost in NeedCoinNum. Where the quantity
        // must stay at 1, it sets both maximum and value to 1 and turns off raycastTarget on the
        // handle image, so the handle cannot be dragged.
        UnclockPanel.instance.CoinLeaf.sprite = ResManager.instance.coinSprite;
        if (name.Contains("P"))            //建造作物植界面
        {
            UnclockPanel.instance.GetHandleImage.raycastTarget = true;
            // P cells default to canGetCardsNum as the slider maximum and buyNeedCoinNum as the
            // cost.
            UnclockPanel.instance.GetSliderMaxValue = GameController.instance.onlyNumId.canGetCardsNum;        //建造作物购买种类对应数量
            UnclockPanel.instance.GetSlider.value = 1;       //默认买一个
            UnclockPanel.instance.GetCardNum = 1;            //默认为1
            UnclockPanel.instance.NeedCoinNum = buyNeedCoinNum;
            // Land switches the icon to leaves and prices itself with the land formula and the
            // current count, which matches what CardToRepertory deducts from leafNum.
            if (idNum == 101)
            {
                UnclockPanel.instance.CoinLeaf.sprite = ResManager.instance.leafSprite;
                UnclockPanel.instance.GetCardNum = 1;            //默认为1
                if (GameController.instance.onlyNumId.buyCropLandNum > 17)
                {
                    UnclockPanel.instance.NeedCoinNum = (GameController.instance.onlyNumId.buyCropLandNum * 4 + 4) * 20;
                }
                else
                {
                    UnclockPanel.instance.NeedCoinNum = GameController.instance.onlyNumId.buyCropLandNum * GameController.instance.onlyNumId.buyCropLandNum * 5;
                }
                UnclockPanel.instance.GetSliderMaxValue = 1;
                UnclockPanel.instance.GetSlider.value = 1;
                UnclockPanel.instance.GetHandleImage.raycastTarget = false;
            }
        }
        else if (name.Contains("A"))         //建造畜牧业界面
        {
            UnclockPanel.instance.GetHandleImage.raycastTarget = true;
            UnclockPanel.instance.GetSliderMaxValue = GameController.instance.onlyNumId.canGetCardsNum;        //建造作物购买种类对应数量
            UnclockPanel.instance.GetSlider.value = 1;       //默认买一个
            UnclockPanel.instance.GetCardNum = 1;            //默认为1
            UnclockPanel.instance.NeedCoinNum = buyNeedCoinNum;
            // Animal ids 301–306 cap the slider at 3 instead of canGetCardsNum.
            if (idNum >= 301 && idNum <= 306)
            {
                UnclockPanel.instance.GetSliderMaxValue = 3;     //判断是否为建造饲料界面，是则拖动条最大为3.
                UnclockPanel.instance.GetSlider.value = 1;       //续接上一个条件判断
            }
            // Houses are bought one at a time at fixed prices: 100, 1000, 2500, 4000 and 5500, and
            // 7000 for the bee house. Each such branch overrides the buyNeedCoinNum set above.
            if (idNum == 313)
            {
                if (GameController.instance.onlyNumId.buyChickenHouseNum == 0)
                {
                    UnclockPanel.instance.NeedCoinNum = 100;
                }
                else if (GameController.instance.onlyNumId.buyChickenHouseNum == 1)
                {
                    UnclockPanel.instance.NeedCoinNum = 100;
                }
                else
                {
                    UnclockPanel.instance.NeedCoinNum = 100;
                }
                UnclockPanel.instance.GetSliderMaxValue = 1;
                UnclockPanel.instance.GetSlider.value = 1;
                UnclockPanel.instance.GetHandleImage.raycastTarget = false;
            }
            if (idNum == 314)
            {
                if (GameController.instance.onlyNumId.buyCowHouseNum == 0)
                {
                    UnclockPanel.instance.NeedCoinNum = 1000;
                }
                else if (GameController.instance.onlyNumId.buyCowHouseNum == 1)
                {
                    UnclockPanel.instance.NeedCoinNum = 1000;
                }
                else
                {
                    UnclockPanel.instance.NeedCoinNum = 1000;
                }
                UnclockPanel.instance.GetSliderMaxValue = 1;
                UnclockPanel.instance.GetSlider.value = 1;
                UnclockPanel.instance.GetHandleImage.raycastTarget = false;
            }
            if (idNum == 316)
            {
                if (GameController.instance.onlyNumId.buyPigHouseNum == 0)
                {
                    UnclockPanel.instance.NeedCoinNum = 2500;
                }
                else if (GameController.instance.onlyNumId.buyPigHouseNum == 1)
                {
                    UnclockPanel.instance.NeedCoinNum = 2500;
                }
                else
                {
                    UnclockPanel.instance.NeedCoinNum = 2500;
                }
                UnclockPanel.instance.GetSliderMaxValue = 1;
                UnclockPanel.instance.GetSlider.value = 1;
                UnclockPanel.instance.GetHandleImage.raycastTarget = false;
            }
            if (idNum == 317)
            {
                if (GameController.instance.onlyNumId.buySheepHouseNum == 0)
                {
                    UnclockPanel.instance.NeedCoinNum = 4000;
                }
                else if (GameController.instance.onlyNumId.buySheepHouseNum == 1)
                {
                    UnclockPanel.instance.NeedCoinNum = 4000;
                }
                else
                {
                    UnclockPanel.instance.NeedCoinNum = 4000;
                }
                UnclockPanel.instance.GetSliderMaxValue = 1;
                UnclockPanel.instance.GetSlider.value = 1;
                UnclockPanel.instance.GetHandleImage.raycastTarget = false;
            }
            if (idNum == 318)
            {
                if (GameController.instance.onlyNumId.buyAlpacaHouseNum == 0)
                {
                    UnclockPanel.instance.NeedCoinNum = 5500;
                }
                else if (GameController.instance.onlyNumId.buyAlpacaHouseNum == 1)
                {
                    UnclockPanel.instance.NeedCoinNum = 5500;
                }
                else
                {
                    UnclockPanel.instance.NeedCoinNum = 5500;
                }
                UnclockPanel.instance.GetSliderMaxValue = 1;
                UnclockPanel.instance.GetSlider.value = 1;
                UnclockPanel.instance.GetHandleImage.raycastTarget = false;
            }
            if (idNum == 315)
            {
                UnclockPanel.instance.NeedCoinNum = 7000;
                UnclockPanel.instance.GetSliderMaxValue = 1;
                UnclockPanel.instance.GetSlider.value = 1;
                UnclockPanel.instance.GetHandleImage.raycastTarget = false;
            }
        }
        else
        {
            // F cells never enable the handle, and every id 105–113 sets the slider maximum to 1.
            UnclockPanel.instance.GetHandleImage.raycastTarget = false;
            UnclockPanel.instance.GetSlider.value = 1;       //默认买一个
            UnclockPanel.instance.GetCardNum = 1;            //默认为1

            // Same price rules as InitGridInfo, computed again from the current counter so the
            // view matches the latest purchases.
            if (idNum == 105)
            {
                UnclockPanel.instance.GetSliderMaxValue = 1;
                if (GameController.instance.priceForNum.hm < 10)           //唯一种植的物体：禾苗
                {
                    UnclockPanel.instance.NeedCoinNum = 50;
                }
                else
                {
                    UnclockPanel.instance.NeedCoinNum = GameController.instance.priceForNum.hm / 10 * 10 * (GameController.instance.priceForNum.hm / 10 * 10);
                }
            }
            if (idNum == 106)
            {
                UnclockPanel.instance.GetSliderMaxValue = 1;
                if (GameController.instance.priceForNum.tcdz < 10)
                {
                    UnclockPanel.instance.NeedCoinNum = 100;
                }
                else
                {
                    UnclockPanel.instance.NeedCoinNum = GameController.instance.priceForNum.tcdz / 10 * 20 * (GameController.instance.priceForNum.tcdz / 10 * 20);
                }
            }
            if (idNum == 107)
            {
                UnclockPanel.instance.GetSliderMaxValue = 1;
                if (GameController.instance.priceForNum.bzdz < 10)
                {
                    UnclockPanel.instance.NeedCoinNum = 200;
                }
                else
                {
                    UnclockPanel.instance.NeedCoinNum = GameController.instance.priceForNum.bzdz / 10 * 30 * (GameController.instance.priceForNum.bzdz / 10 * 30);
                }
            }
            if (idNum == 108)
            {
                UnclockPanel.instance.GetSliderMaxValue = 1;
                if (GameController.instance.priceForNum.mz < 10)
                {
                    UnclockPanel.instance.NeedCoinNum = 50;
                }
                else
                {
                    UnclockPanel.instance.NeedCoinNum = GameController.instance.priceForNum.mz / 10 * 10 * (GameController.instance.priceForNum.mz / 10 * 10);
                }
            }
            if (idNum == 109)
            {
                UnclockPanel.instance.GetSliderMaxValue = 1;
                if (GameController.instance.priceForNum.mswl < 10)
                {
                    UnclockPanel.instance.NeedCoinNum = 100;
                }
                else
                {
                    UnclockPanel.instance.NeedCoinNum = GameController.instance.priceForNum.mswl / 10 * 20 * (GameController.instance.priceForNum.mswl / 10 * 20);
                }
            }
            if (idNum == 110)
            {
                UnclockPanel.instance.GetSliderMaxValue = 1;
                if (GameController.instance.priceForNum.bswl < 10)
                {
                    UnclockPanel.instance.NeedCoinNum = 200;
                }
                else
                {
                    UnclockPanel.instance.NeedCoinNum = GameController.instance.priceForNum.bswl / 10 * 30 * (GameController.instance.priceForNum.bswl / 10 * 30);
                }
            }
            if (idNum == 111)
            {
                UnclockPanel.instance.GetSliderMaxValue = 1;
                UnclockPanel.instance.NeedCoinNum = (GameController.instance.priceForNum.ycy + 1) * 200;
            }
            if (idNum == 112)
            {
                UnclockPanel.instance.GetSliderMaxValue = 1;
                UnclockPanel.instance.NeedCoinNum = (GameController.instance.priceForNum.htzys + 1) * 300;
            }
            if (idNum == 113)
            {
                UnclockPanel.instance.GetSliderMaxValue = 1;
                UnclockPanel.instance.NeedCoinNum = (GameController.instance.priceForNum.ttz + 1) * 400;
            }
            // Only in the F branch is the computed price copied back into buyNeedCoinNum.
            buyNeedCoinNum = UnclockPanel.instance.NeedCoinNum;
        }
    }

    /*******设置需要解锁卡片卡背壳数据**********/
    private void UnclockCardBG(int idNum)
    {
        // Fills the unlock view. NeedTwo shows the leaf cost for every prefix; NeedOne shows a
        // second requirement for P and A cells and is hidden for F cells. The values are shown
        // only: nothing here compares them or changes the lock state.
        if (name.Contains("P"))            //种植作物界面解锁相应的背景
        {
            UnclockPanel.instance.NeedOne.gameObject.SetActive(true);
            UnclockPanel.instance.NeedTwo.gameObject.SetActive(true);
            UnclockPanel.instance.UnclockNeed2Text.text = unclockLeafNum.ToString();
            // Even crop ids 202–210 need goods ids 1, 3, 5, 7 and 9 in amounts 50, 400, 600, 800
            // and 1000. Odd ids 203–211 need goods ids 2, 4, 6, 8 and 10 in amounts 300, 500, 700,
            // 900 and 1100. The amount owned comes from the matching achievement counter.
            if (idNum == 202)
            {
                needGoodsId = 1;
                needGoodsNum = 50;
                // The icon comes from a prefab loaded through Resources at the goods entry's
                // imagePath, using its SpriteRenderer's sprite, so that prefab must carry a
                // SpriteRenderer.
                UnclockPanel.instance.UnclockNeed1Image.sprite = Resources.Load<GameObject>(StorehousePanel.goodsDic[needGoodsId].imagePath).GetComponent<SpriteRenderer>().sprite;
                UnclockPanel.instance.UnclockNeed1Text.text = needGoodsNum.ToString();
                UnclockPanel.instance.HaveNeed1Text.text = GameController.instance.achievementInfo.getXiaoMaiNum.ToString();
            }
            if (idNum == 204)
            {
                needGoodsId = 3;
                needGoodsNum = 400;
                UnclockPanel.instance.UnclockNeed1Image.sprite = Resources.Load<GameObject>(StorehousePanel.goodsDic[needGoodsId].imagePath).GetComponent<SpriteRenderer>().sprite;
                UnclockPanel.instance.UnclockNeed1Text.text = needGoodsNum.ToString();
                UnclockPanel.instance.HaveNeed1Text.text = GameController.instance.achievementInfo.getYouCaiHuaNum.ToString();
            }
            if (idNum == 206)
            {
                needGoodsId = 5;
                needGoodsNum = 600;
                UnclockPanel.instance.UnclockNeed1Image.sprite = Resources.Load<GameObject>(StorehousePanel.goodsDic[needGoodsId].imagePath).GetComponent<SpriteRenderer>().sprite;
                UnclockPanel.instance.UnclockNeed1Text.text = needGoodsNum.ToString();
                UnclockPanel.instance.HaveNeed1Text.text = GameController.instance.achievementInfo.getMianHuaNum.ToString();
            }
            if (idNum == 208)
            {
                needGoodsId = 7;
                needGoodsNum = 800;
                UnclockPanel.instance.UnclockNeed1Image.sprite = Resources.Load<GameObject>(StorehousePanel.goodsDic[needGoodsId].imagePath).GetComponent<SpriteRenderer>().sprite;
                UnclockPanel.instance.UnclockNeed1Text.text = needGoodsNum.ToString();
                UnclockPanel.instance.HaveNeed1Text.text = GameController.instance.achievementInfo.getPuTaoNum.ToString();
            }
            if (idNum == 210)
            {
                needGoodsId = 9;
                needGoodsNum = 1000;
                UnclockPanel.instance.UnclockNeed1Image.sprite = Resources.Load<GameObject>(StorehousePanel.goodsDic[needGoodsId].imagePath).GetComponent<SpriteRenderer>().sprite;
                UnclockPanel.instance.UnclockNeed1Text.text = needGoodsNum.ToString();
                UnclockPanel.instance.HaveNeed1Text.text = GameController.instance.achievementInfo.getLanMeiNum.ToString();
            }              //解锁某种作物的需要（如解锁白菜）
            if (idNum == 203)
            {
                needGoodsId = 2;
                needGoodsNum = 300;
                UnclockPanel.instance.UnclockNeed1Image.sprite = Resources.Load<GameObject>(StorehousePanel.goodsDic[needGoodsId].imagePath).GetComponent<SpriteRenderer>().sprite;
                UnclockPanel.instance.UnclockNeed1Text.text = needGoodsNum.ToString();
                UnclockPanel.instance.HaveNeed1Text.text = GameController.instance.achievementInfo.getBaoXinCaiNum.ToString();
            }
            if (idNum == 205)
            {
                needGoodsId = 4;
                needGoodsNum = 500;
                UnclockPanel.instance.UnclockNeed1Image.sprite = Resources.Load<GameObject>(StorehousePanel.goodsDic[needGoodsId].imagePath).GetComponent<SpriteRenderer>().sprite;
                UnclockPanel.instance.UnclockNeed1Text.text = needGoodsNum.ToString();
                UnclockPanel.instance.HaveNeed1Text.text = GameController.instance.achievementInfo.getFanQieNum.ToString();
            }                          //解锁某种作物的需要（如解锁胡萝卜）
            if (idNum == 207)
            {
                needGoodsId = 6;
                needGoodsNum = 700;
                UnclockPanel.instance.UnclockNeed1Image.sprite = Resources.Load<GameObject>(StorehousePanel.goodsDic[needGoodsId].imagePath).GetComponent<SpriteRenderer>().sprite;
                UnclockPanel.instance.UnclockNeed1Text.text = needGoodsNum.ToString();
                UnclockPanel.instance.HaveNeed1Text.text = GameController.instance.achievementInfo.getQingJiaoNum.ToString();
            }                            //解锁某种作物的需要（如解锁辣椒）
            if (idNum == 209)
            {
                needGoodsId = 8;
                needGoodsNum = 900;
                UnclockPanel.instance.UnclockNeed1Image.sprite = Resources.Load<GameObject>(StorehousePanel.goodsDic[needGoodsId].imagePath).GetComponent<SpriteRenderer>().sprite;
                UnclockPanel.instance.UnclockNeed1Text.text = needGoodsNum.ToString();
                UnclockPanel.instance.HaveNeed1Text.text = GameController.instance.achievementInfo.getXunYiCaoNum.ToString();
            }                             //解锁某种作物的需要（如解锁驯羊草）
            if (idNum == 211)
            {
                needGoodsId = 10;
                needGoodsNum = 1100;
                UnclockPanel.instance.UnclockNeed1Image.sprite = Resources.Load<GameObject>(StorehousePanel.goodsDic[needGoodsId].imagePath).GetComponent<SpriteRenderer>().sprite;
                UnclockPanel.instance.UnclockNeed1Text.text = needGoodsNum.ToString();
                UnclockPanel.instance.HaveNeed1Text.text = GameController.instance.achievementInfo.getNanGuaNum.ToString();
            }
            // Ids 212–216 show the amount owned as buyCropLandNum*4 against fixed targets of 12,
            // 20, 40, 60 and 80. With 3 lands the view reads 12 against 12 for id 212.
            if (idNum == 212)
            {
                UnclockPanel.instance.UnclockNeed1Image.sprite = ResManager.instance.cropSprites[0][0];
                UnclockPanel.instance.HaveNeed1Text.text= (GameController.instance.onlyNumId.buyCropLandNum* 4).ToString();
                UnclockPanel.instance.UnclockNeed1Text.text = "12";
            }              //解锁某种作物的需要（如解锁苹果）
            if (idNum == 213)
            {
                UnclockPanel.instance.UnclockNeed1Image.sprite = ResManager.instance.cropSprites[0][0];
                UnclockPanel.instance.HaveNeed1Text.text = (GameController.instance.onlyNumId.buyCropLandNum * 4).ToString();
                UnclockPanel.instance.UnclockNeed1Text.text = "20";
            }                        //解锁某种作物的需要（如解锁可可果）
            if (idNum == 214)
            {
                UnclockPanel.instance.UnclockNeed1Image.sprite = ResManager.instance.cropSprites[0][0];
                UnclockPanel.instance.HaveNeed1Text.text = (GameController.instance.onlyNumId.buyCropLandNum * 4).ToString();
                UnclockPanel.instance.UnclockNeed1Text.text = "40";
            }                             //解锁某种作物的需要（如解锁龙珠果）
            if (idNum == 215)
            {
                UnclockPanel.instance.UnclockNeed1Image.sprite = ResManager.instance.cropSprites[0][0];
                UnclockPanel.instance.HaveNeed1Text.text = (GameController.instance.onlyNumId.buyCropLandNum * 4).ToString();
                UnclockPanel.instance.UnclockNeed1Text.text = "60";
            }                           //解锁某种作物的需要（如解锁芒果）
            if (idNum == 216)
            {
                UnclockPanel.instance.UnclockNeed1Image.sprite = ResManager.instance.cropSprites[0][0];
                UnclockPanel.instance.HaveNeed1Text.text = (GameController.instance.onlyNumId.buyCropLandNum * 4).ToString();
                UnclockPanel.instance.UnclockNeed1Text.text = "80";
            }
        }
        else if (name.Contains("A"))        //种植畜牧业界面解锁相应的背景
        {
            // A cells use the same land-based requirement: the amount owned is buyCropLandNum*4,
            // and the fixed targets run from 20 to 90 depending on the id.
            UnclockPanel.instance.NeedOne.gameObject.SetActive(true);
            UnclockPanel.instance.NeedTwo.gameObject.SetActive(true);
            UnclockPanel.instance.UnclockNeed2Text.text = unclockLeafNum.ToString();
            if (idNum == 301)
            {
                UnclockPanel.instance.UnclockNeed1Image.sprite = ResManager.instance.cropSprites[0][0];
                UnclockPanel.instance.HaveNeed1Text.text = (GameController.instance.onlyNumId.buyCropLandNum * 4).ToString();
                UnclockPanel.instance.UnclockNeed1Text.text = "20";
            }
            if (idNum == 302)
            {
                UnclockPanel.instance.UnclockNeed1Image.sprite = ResManager.instance.cropSprites[0][0];
                UnclockPanel.instance.HaveNeed1Text.text = (GameController.instance.onlyNumId.buyCropLandNum * 4).ToString();
                UnclockPanel.instance.UnclockNeed1Text.text = "28";
            }
            if (idNum == 304)
            {
                UnclockPanel.instance.UnclockNeed1Image.sprite = ResManager.instance.cropSprites[0][0];
                UnclockPanel.instance.HaveNeed1Text.text = (GameController.instance.onlyNumId.buyCropLandNum * 4).ToString();
                UnclockPanel.instance.UnclockNeed1Text.text = "40";
            }
            if (idNum == 305)
            {
                UnclockPanel.instance.UnclockNeed1Image.sprite = ResManager.instance.cropSprites[0][0];
                UnclockPanel.instance.HaveNeed1Text.text = (GameController.instance.onlyNumId.buyCropLandNum * 4).ToString();
                UnclockPanel.instance.UnclockNeed1Text.text = "60";
            }
            if (idNum == 306)
            {
                UnclockPanel.instance.UnclockNeed1Image.sprite = ResManager.instance.cropSprites[0][0];
                UnclockPanel.instance.HaveNeed1Text.text = (GameController.instance.onlyNumId.buyCropLandNum * 4).ToString();
                UnclockPanel.instance.UnclockNeed1Text.text = "80";
            }
            // Feed ids 307–312 repeat the animal targets of 20, 28, 40, 60 and 80 (no case for
            // 309).
            if (idNum == 307)
            {
                UnclockPanel.instance.UnclockNeed1Image.sprite = ResManager.instance.cropSprites[0][0];
                UnclockPanel.instance.HaveNeed1Text.text = (GameController.instance.onlyNumId.buyCropLandNum * 4).ToString();
                UnclockPanel.instance.UnclockNeed1Text.text = "20";
            }
            if (idNum == 308)
            {
                UnclockPanel.instance.UnclockNeed1Image.sprite = ResManager.instance.cropSprites[0][0];
                UnclockPanel.instance.HaveNeed1Text.text = (GameController.instance.onlyNumId.buyCropLandNum * 4).ToString();
                UnclockPanel.instance.UnclockNeed1Text.text = "28";
            }
            if (idNum == 310)
            {
                UnclockPanel.instance.UnclockNeed1Image.sprite = ResManager.instance.cropSprites[0][0];
                UnclockPanel.instance.HaveNeed1Text.text = (GameController.instance.onlyNumId.buyCropLandNum * 4).ToString();
                UnclockPanel.instance.UnclockNeed1Text.text = "40";
            }
            if (idNum == 311)
            {
                UnclockPanel.instance.UnclockNeed1Image.sprite = ResManager.instance.cropSprites[0][0];
                UnclockPanel.instance.HaveNeed1Text.text = (GameController.instance.onlyNumId.buyCropLandNum * 4).ToString();
                UnclockPanel.instance.UnclockNeed1Text.text = "60";
            }
            if (idNum == 312)
            {
                UnclockPanel.instance.UnclockNeed1Image.sprite = ResManager.instance.cropSprites[0][0];
                UnclockPanel.instance.HaveNeed1Text.text = (GameController.instance.onlyNumId.buyCropLandNum * 4).ToString();
                UnclockPanel.instance.UnclockNeed1Text.text = "80";
            }

            // House ids 313–318 use targets of 20, 28, 90 for the bee house, 40, 60 and 80.
            if (idNum == 313)
            {
                UnclockPanel.instance.UnclockNeed1Image.sprite = ResManager.instance.cropSprites[0][0];
                UnclockPanel.instance.HaveNeed1Text.text = (GameController.instance.onlyNumId.buyCropLandNum * 4).ToString();
                UnclockPanel.instance.UnclockNeed1Text.text = "20";
            }
            if (idNum == 314)
            {
                UnclockPanel.instance.UnclockNeed1Image.sprite = ResManager.instance.cropSprites[0][0];
                UnclockPanel.instance.HaveNeed1Text.text = (GameController.instance.onlyNumId.buyCropLandNum * 4).ToString();
                UnclockPanel.instance.UnclockNeed1Text.text = "28";
            }
            if (idNum == 315)
            {
                UnclockPanel.instance.UnclockNeed1Image.sprite = ResManager.instance.cropSprites[0][0];
                UnclockPanel.instance.HaveNeed1Text.text = (GameController.instance.onlyNumId.buyCropLandNum * 4).ToString();
                UnclockPanel.instance.UnclockNeed1Text.text = "90";
            }
            if (idNum == 316)
            {
                UnclockPanel.instance.UnclockNeed1Image.sprite = ResManager.instance.cropSprites[0][0];
                UnclockPanel.instance.HaveNeed1Text.text = (GameController.instance.onlyNumId.buyCropLandNum * 4).ToString();
                UnclockPanel.instance.UnclockNeed1Text.text = "40";
            }
            if (idNum == 317)
            {
                UnclockPanel.instance.UnclockNeed1Image.sprite = ResManager.instance.cropSprites[0][0];
                UnclockPanel.instance.HaveNeed1Text.text = (GameController.instance.onlyNumId.buyCropLandNum * 4).ToString();
                UnclockPanel.instance.UnclockNeed1Text.text = "60";
            }
            if (idNum == 318)
            {
                UnclockPanel.instance.UnclockNeed1Image.sprite = ResManager.instance.cropSprites[0][0];
                UnclockPanel.instance.HaveNeed1Text.text = (GameController.instance.onlyNumId.buyCropLandNum * 4).ToString();
                UnclockPanel.instance.UnclockNeed1Text.text = "80";
            }
        }
        else        //不存在的卡片的问题已解决
        {
            // F cells show only the leaf requirement.
            UnclockPanel.instance.NeedOne.gameObject.SetActive(false);
            UnclockPanel.instance.NeedTwo.gameObject.SetActive(true);
            UnclockPanel.instance.UnclockNeed2Text.text = unclockLeafNum.ToString();
        }
    }
}
