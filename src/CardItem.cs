/*
 * A backpack card that can be tapped to show its info or dragged onto the farm. While it is
 * dragged, the static isOnDragCard is raised, and a building-move card carries the building under
 * the finger. On release the card snaps back into its slot, and UseCard raycasts at the drop point
 * and dispatches on the card type. Each placing method checks its target or its free ground,
 * creates and registers the new object with GameController, writes the matching dictionary to a
 * JSON file, and only then calls JJByDrag to take one card. A drop that fails a check leaves the
 * count unchanged.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

/// <summary>
/// 背包格子里的一张卡片（同种卡片叠在一起，itemNum是张数）。点击显示卡片说明；拖到农场上松开，
/// 按卡片种类在松手处使用，用掉一张（JJByDrag）。
/// </summary>
public class CardItem : MonoBehaviour, IPointerClickHandler, IBeginDragHandler, IDragHandler, IEndDragHandler
{
    /// <summary>
    /// 正在拖动卡片（农场上的点击这时都不响应）
    /// </summary>
    public static bool isOnDragCard;
    /// <summary>
    /// 点击耕地、种植提示（CropSignScript）和UIController开关它
    /// </summary>
    public static bool canPlant;
    /// <summary>
    /// 点击生长中的作物、果树、动物、蜂箱时关，加速卡用完时（DynamicCController）开
    /// </summary>
    public static bool canAddTime;

    Image _image;
    public Image image
    {
        get
        {
            if (_image == null)
            {
                _image = GetComponent<Image>();
            }
            return _image;
        }
    }
    Text _NumText;
    public Text NumText
    {
        get
        {
            if (_NumText == null)
            {
                _NumText = transform.Find("NumText").GetComponent<Text>();
            }
            return _NumText;
        }
    }

    /// <summary>
    /// Key into RepertoryPanel.itemDic. The card methods below also do arithmetic on it, so the id
    /// ranges listed in CardType matter.
    /// </summary>
    public int itemId;
    int _itemNum;
    /// <summary>
    /// 卡片张数，显示在卡片上
    /// </summary>
    public int itemNum
    {
        get
        {
            return _itemNum;
        }
        set
        {
            _itemNum = value;
            // The setter also refreshes the label, so assign through itemNum rather than _itemNum
            // to keep the shown count right.
            NumText.text = value.ToString();
        }
    }

    /// <summary>
    /// 用掉一张：背包里减一张并存档，用完时卡片离开背包
    /// </summary>
    public void JJByDrag()
    {
        // Every successful card use ends here, after the change to the farm has been made and
        // saved.
        RepertoryPanel.instance.SaveItem(itemId, -1);
    }

    /// <summary>
    /// 点击卡片显示它的名字、图片和用法
    /// </summary>
    public void OnPointerClick(PointerEventData eventData)
    {
        // The picture is taken from this card's own Image; only the name and usage text come from
        // itemDic.
        CardItemInfo info = RepertoryPanel.itemDic[itemId];
        Transform cardInfoBG = RepertoryPanel.instance.cardInfoBG.transform;
        cardInfoBG.gameObject.SetActive(true);
        cardInfoBG.Find("CardImage").GetComponent<Image>().sprite = image.sprite;
        cardInfoBG.Find("NameText").GetComponent<Text>().text = info.name;
        cardInfoBG.Find("FunctionText").GetComponent<Text>().text = info.function;
    }

    #region 拖动
    /// <summary>
    /// 建筑移动卡拖着的建筑
    /// </summary>
    HouseMove carryHouse;

    public void OnBeginDrag(PointerEventData eventData)
    {
        // Cleared at the start of every drag, so a building picked up during an earlier drag is
        // not carried again.
        isOnDragCard = true;
        carryHouse = null;
    }

    public void OnDrag(PointerEventData eventData)
    {
        // 卡片跟着手指走
        transform.position = Input.mousePosition;
        if (RepertoryPanel.itemDic[itemId].cardType == CardType.moveCard)
        {
            // Only building-move cards act while dragging; every other type waits for the release.
            CarryHouse(GameController.PcPhoneClickToWorld());
        }
    }

    public void OnEndDrag(PointerEventData eventData)
    {
        // 卡片回到格子里
        transform.localPosition = Vector3.zero;
        // isOnDragCard is still true while UseCard runs and is cleared only after it returns.
        UseCard(GameController.PcPhoneClickToWorld());
        isOnDragCard = false;
    }

    /// <summary>
    /// 在松手处按卡片种类使用卡片
    /// </summary>
    void UseCard(Vector3 worldPos)
    {
        // The ray starts at the drop point, so hit.collider is whatever lies under the finger.
        // Null means open ground, which the placing cards require and the targeting cards reject.
        RaycastHit2D hit = Physics2D.Raycast(worldPos, Vector3.forward);
        switch (RepertoryPanel.itemDic[itemId].cardType)
        {
            case CardType.cropCard:
                PlantCrop(hit);
                break;
            case CardType.landCard:
                PlaceCropLand(worldPos, hit);
                break;
            case CardType.treeCard:
                PlaceTree(worldPos, hit);
                break;
            case CardType.livestockHouseCard:
                PlaceLivestockHouse(worldPos, hit);
                break;
            case CardType.livestockCard:
                AddLivestock(hit);
                break;
            case CardType.fodderCard:
                FeedLivestock(hit);
                break;
            case CardType.timeCard:
                AddTime(hit);
                break;
            case CardType.moveCard:
                PutHouse();
                break;
            case CardType.mapDressCard:
                PlaceMapDress(worldPos, hit);
                break;
        }
    }
    #endregion

    #region 各种卡片的用法
    /// <summary>
    /// 种子：种在耕地上（其他地方不种）
    /// </summary>
    void PlantCrop(RaycastHit2D hit)
    {
        if (hit.collider == null)
        {
            return;
        }
        CropItem cropItem = hit.collider.GetComponentInParent<CropItem>();
        // Only a crop land of type gengdi takes a seed; planted crops and other objects are
        // ignored and the card is kept.
        if (cropItem == null || cropItem.cropType != CropType.gengdi)
        {
            return;
        }
        // Seed ids map straight onto CropType values: card 201 gives 1 and card 211 gives 11.
        CropType cropType = (CropType)(itemId - 200);
        GameController.instance.LoadSprites(cropType);
        // 换作物时计时马上走一次：先把时间放大，这一次才不会用耕地剩下的时间让作物直接成熟，然后给满生长时间
        cropItem.timeNum = int.MaxValue;
        cropItem.cropType = cropType;
        cropItem.timeNum = cropItem.allTimeNum;
        // The info reference is fetched again from cropItemDic by this plot's id after the type
        // change.
        cropItem.cropItemInfo = GameController.instance.cropItemDic[cropItem.cropItemId];
        OrderFormPanel.instance.sixTypeNum.plantCropNum++;
        JJByDrag();
    }

    /// <summary>
    /// 耕地：在空地上开一块耕地
    /// </summary>
    void PlaceCropLand(Vector3 worldPos, RaycastHit2D hit)
    {
        // Crop land needs open ground under the drop point and nothing within 0.4 to either side
        // or 0.28 up or down.
        if (hit.collider != null || !IsFree(worldPos, 0.4f, 0.28f))
        {
            return;
        }
        int id = 0;
        // The new id is one past the largest key: keys 0, 3 and 5 give 6, and an empty dictionary
        // gives 0.
        foreach (int key in GameController.instance.cropItemDic.Keys)
        {
            if (key >= id)
            {
                id = key + 1;
            }
        }
        CropItemInfo info = new CropItemInfo(id, CropType.gengdi, LandPos(worldPos), 0, 0);
        GameController.instance.cropItemDic.Add(id, info);
        GameController.instance.CreateCropItem(info);
        string json = JsonUtility.ToJson(new Serialization<int, CropItemInfo>(GameController.instance.cropItemDic));
        // The whole dictionary is rewritten to disk before the card is taken.
        System.IO.File.WriteAllText(DontDisScript.path + "/CropItemDic" + DontDisScript.dicType, json);
        JJByDrag();
    }

    /// <summary>
    /// 果树：在空地上种一棵
    /// </summary>
    void PlaceTree(Vector3 worldPos, RaycastHit2D hit)
    {
        if (hit.collider != null || !IsFree(worldPos, 0.4f, 0.28f))
        {
            return;
        }
        // Tree ids come from a counter in onlyNumId that is saved right away, before the tree is
        // created.
        int id = ++GameController.instance.onlyNumId.lastTreeId;
        GameController.instance.SaveOnlyNumIdDic(GameController.instance.onlyNumId);
        // 同种子一样，第一次计时前时间放大，生成后再给满生长时间
        TreeItemInfo info = new TreeItemInfo(id, (TreeType)(itemId - 212), LandPos(worldPos), int.MaxValue, 0, 0, 0, 0);
        GameController.instance.treeItemDic.Add(id, info);
        TreeItem treeItem = GameController.instance.CreateTreeItem(info);
        // The full growth time is set only after CreateTreeItem has built the tree.
        treeItem.timeNum = treeItem.allTimeNum;
        string json = JsonUtility.ToJson(new Serialization<int, TreeItemInfo>(GameController.instance.treeItemDic));
        System.IO.File.WriteAllText(DontDisScript.path + "/TreeItemDic" + DontDisScript.dicType, json);
        JJByDrag();
        // 第一棵果树种下，果树小精灵出来（引导第二章）
        if (GameController.instance.onlyNumId.chapterNumF == 0)
        {
            UIController.instance.StartLead(2);
        }
    }

    /// <summary>
    /// 畜牧栏：在空地上建一个（1级）
    /// </summary>
    void PlaceLivestockHouse(Vector3 worldPos, RaycastHit2D hit)
    {
        // Livestock houses and decorations need the larger clearance of 1.2 to either side and
        // 0.84 up or down.
        if (hit.collider != null || !IsFree(worldPos, 1.2f, 0.84f))
        {
            return;
        }
        int id = 0;
        foreach (int key in GameController.instance.livestockHouseDic.Keys)
        {
            if (key >= id)
            {
                id = key + 1;
            }
        }
        // Card 313 gives LivestockHouseType 0. Unlike crop land and trees, the drop point is used
        // as it is, without LandPos.
        LivestockHouseInfo info = new LivestockHouseInfo(id, (LivestockHouseType)(itemId - 313), worldPos, 1, 0);
        GameController.instance.livestockHouseDic.Add(id, info);
        GameController.instance.CreateLivestockHouse(info);
        string json = JsonUtility.ToJson(new Serialization<int, LivestockHouseInfo>(GameController.instance.livestockHouseDic));
        System.IO.File.WriteAllText(DontDisScript.path + "/LivestockHouseDic" + DontDisScript.dicType, json);
        JJByDrag();
        // 第一个畜牧栏建好，动物小精灵出来（引导第三章）
        if (GameController.instance.onlyNumId.chapterNumL == 0)
        {
            UIController.instance.StartLead(3);
        }
    }

    /// <summary>
    /// 小动物：放进同类的栏，每个栏最多5只（UnclockPanel.CanBuyCard按每栏5只限制购买）
    /// </summary>
    void AddLivestock(RaycastHit2D hit)
    {
        if (hit.collider == null)
        {
            return;
        }
        LivestockHouseItem houseItem = hit.collider.GetComponentInParent<LivestockHouseItem>();
        LivestockType livestockType = LivestockTypeOf(itemId);
        // The drop has to hit a house of the type this animal belongs to that holds fewer than 5
        // animals; a full or wrong house leaves the card unused.
        if (houseItem == null || houseItem.livestockHouseType != HouseTypeOf(livestockType) || houseItem.livestockNum >= 5)
        {
            return;
        }
        int id = ++GameController.instance.onlyNumId.lastLivestockId;
        GameController.instance.SaveOnlyNumIdDic(GameController.instance.onlyNumId);
        // The new animal stores the house's id, which ties it to that house.
        LivestockInfo info = new LivestockInfo(livestockType, id, houseItem.livestockHouseItemId, 0, 0, 0, 0, false);
        GameController.instance.livestockDic.Add(id, info);
        GameController.instance.LoadSprites(houseItem.livestockHouseType);
        // 新生成的小动物在栏里随机找个位置
        Livestock.isReadOrCreate = true;
        GameController.instance.CreateLivestock(info, houseItem);
        // 重新排一次栏和栏里动物的前后顺序，新来的也在两层栅栏之间
        houseItem.LivestockLandMove.sRSortingOrderNum = houseItem.LivestockLandMove.sRSortingOrderNum;
        string json = JsonUtility.ToJson(new Serialization<int, LivestockInfo>(GameController.instance.livestockDic));
        System.IO.File.WriteAllText(DontDisScript.path + "/LivestocksDic" + DontDisScript.dicType, json);
        JJByDrag();
    }

    /// <summary>
    /// 饲料：喂同类饿了的小动物
    /// </summary>
    void FeedLivestock(RaycastHit2D hit)
    {
        if (hit.collider == null)
        {
            return;
        }
        // Fodder 307 is checked against the chicken card 301, and fodder 312 against 306, which
        // LivestockTypeOf maps to alpaca by default.
        Livestock livestock = hit.collider.GetComponentInParent<Livestock>();
        // 饲料卡比同类小动物卡的id大6（307鸡饲料、301鸡……）
        if (livestock == null || livestock.livestockType != LivestockTypeOf(itemId - 6) || !livestock.IsHungry)
        {
            return;
        }
        // Feeding clears hunger and restarts the animal in animation 1 or 2, because the integer
        // Random.Range excludes its upper bound.
        livestock.IsHungry = false;
        livestock.NowPlayAnimNum = Random.Range(1, 3);
        OrderFormPanel.instance.sixTypeNum.feedLivestockNum++;
        JJByDrag();
    }

    /// <summary>
    /// 加速卡：交给DynamicCController.TargetSr，它给作物、果树、动物或蜂箱加时间并用掉卡片
    /// </summary>
    void AddTime(RaycastHit2D hit)
    {
        if (hit.collider == null)
        {
            return;
        }
        DynamicCController dynamicC = DynamicCController.instance;
        SpriteRenderer targetSr = null;
        Livestock livestock = hit.collider.GetComponentInParent<Livestock>();
        CropItem cropItem = hit.collider.GetComponentInParent<CropItem>();
        TreeItem treeItem = hit.collider.GetComponentInParent<TreeItem>();
        LivestockHouseItem houseItem = hit.collider.GetComponentInParent<LivestockHouseItem>();
        // If the hit collider sits under several of these components, the first match wins:
        // livestock first, then crop, then tree, then a bee house.
        if (livestock != null)
        {
            dynamicC.wateTypeTime = 3;
            targetSr = livestock.SR;
        }
        else if (cropItem != null)
        {
            dynamicC.wateTypeTime = 1;
            targetSr = cropItem.sR;
        }
        else if (treeItem != null)
        {
            dynamicC.wateTypeTime = 2;
            targetSr = treeItem.sR;
        }
        else if (houseItem != null && houseItem.livestockHouseType == LivestockHouseType.beeHouse)
        {
            dynamicC.wateTypeTime = 4;
            targetSr = houseItem.sR;
        }
        // Anything else, including livestock houses that are not bee houses, ends the drop without
        // touching the card.
        if (targetSr == null)
        {
            return;
        }
        // No card is taken here; DynamicCController receives this CardItem as nowCardItem.
        dynamicC.nowCardItem = this;
        // Card 103 adds 300, card 104 adds 600, and any other time card adds 1800.
        switch (itemId)
        {
            case 103:
                dynamicC.addTimeNum = 300;
                break;
            case 104:
                dynamicC.addTimeNum = 600;
                break;
            default:
                dynamicC.addTimeNum = 1800;
                break;
        }
        // TargetSr只在已经有目标时才给新目标加速，还没有目标时先交一次作为目标
        if (dynamicC.TargetSr == null)
        {
            dynamicC.TargetSr = targetSr;
        }
        dynamicC.TargetSr = targetSr;
    }

    /// <summary>
    /// 建筑移动卡：拖动时经过的第一座建筑跟着手指走，影子绿色时可以放下
    /// </summary>
    void CarryHouse(Vector3 worldPos)
    {
        // The building is chosen once per drag. The first frame whose point lies over a HouseMove
        // picks it, and later frames only move it.
        if (carryHouse == null)
        {
            RaycastHit2D hit = Physics2D.Raycast(worldPos, Vector3.forward);
            if (hit.collider == null)
            {
                return;
            }
            carryHouse = hit.collider.GetComponentInParent<HouseMove>();
            if (carryHouse == null)
            {
                return;
            }
            // initPos keeps where the building stood. Its collider is switched off, so raycasts
            // and line checks pass through it while it is carried.
            carryHouse.initPos = carryHouse.transform.position;
            carryHouse.polyCol.enabled = false;
            // Sorting order 888 draws the building over the farm, and the shadow at 887 sits just
            // beneath it.
            carryHouse.SR.sortingOrder = 888;
            GameController.instance.HouseShadowSR.sortingOrder = 887;
        }
        GameController.instance.HouseShadowSR.transform.position = worldPos;
        // While carried, z is fixed at 20 instead of the LandPos depth.
        carryHouse.transform.position = new Vector3(worldPos.x, worldPos.y, 20);
        // The extents 2.4 by 1.68 have the same 10:7 ratio as the clearance boxes that IsFree
        // checks.
        if (RayLineTest.RayLineCheck(worldPos, new Vector3(2.4f, 1.68f), new Vector3(-2.4f, 1.68f), 7, 7))
        {
            GameController.instance.HouseShadowSR.color = Color.green;
        }
        else
        {
            GameController.instance.HouseShadowSR.color = Color.red;
        }
    }

    /// <summary>
    /// 松手后建筑停在那里，确定、取消按钮（HouseYesButton、HouseNoButton）出现在建筑旁边
    /// </summary>
    void PutHouse()
    {
        if (carryHouse == null)
        {
            return;
        }
        // The collider comes back on, and the final placement is handed to HouseMoveUI together
        // with this building.
        carryHouse.polyCol.enabled = true;
        HouseMoveUI.instance.nowHouseMove = carryHouse;
        HouseMoveUI.instance.transform.position = carryHouse.transform.position;
    }

    /// <summary>
    /// 装饰物：在空地上放一个（106-113用ResManager.mapLand[1]到[8]的左右两张图）
    /// </summary>
    void PlaceMapDress(Vector3 worldPos, RaycastHit2D hit)
    {
        if (hit.collider != null || !IsFree(worldPos, 1.2f, 0.84f))
        {
            return;
        }
        int id = ++GameController.instance.onlyNumId.lastDecorationId;
        GameController.instance.SaveOnlyNumIdDic(GameController.instance.onlyNumId);
        // The last constructor value is the decoration index: card 106 gives 1 and card 113 gives
        // 8.
        MapDressInfo info = new MapDressInfo(id, itemId, LandPos(worldPos), true, MapDressType.Srfc, true, 0, 0, itemId - 105);
        GameController.instance.mapDressDic.Add(id, info);
        GameController.instance.CreateMapDress(info);
        GameController.instance.SaveMapDressDic();
        // Counts toward the decoration achievement, which is saved right after.
        GameController.instance.achievementInfo.getZhuangShiPinNum++;
        GameController.instance.SaveAchievementInfoDic();
        JJByDrag();
    }

    /// <summary>
    /// 地上的东西越往右越靠前：z = (-x - 40) / 10（同LandMove）
    /// </summary>
    Vector3 LandPos(Vector3 worldPos)
    {
        // Depth falls as x grows: x 10 gives z -5, and x -10 gives z -3.
        return new Vector3(worldPos.x, worldPos.y, (-worldPos.x - 40) / 10);
    }

    /// <summary>
    /// 从pos往左右halfWidth、上下halfHeight、四个斜角各一半的八条线都碰不到东西时可以放（同LandMove.CheckIsOk）
    /// </summary>
    bool IsFree(Vector3 pos, float halfWidth, float halfHeight)
    {
        // For halfWidth 0.4 and halfHeight 0.28, the straight lines reach 0.4 and 0.28, and the
        // diagonals stop at (0.2, 0.14).
        Vector3[] dirs =
        {
            Vector3.right * halfWidth, new Vector3(halfWidth / 2, halfHeight / 2), Vector3.up * halfHeight, new Vector3(-halfWidth / 2, halfHeight / 2),
            Vector3.left * halfWidth, new Vector3(-halfWidth / 2, -halfHeight / 2), Vector3.down * halfHeight, new Vector3(halfWidth / 2, -halfHeight / 2)
        };
        foreach (Vector3 dir in dirs)
        {
            // Only colliders that cross one of the eight segments count. One hit is enough to
            // reject the spot.
            if (Physics2D.Linecast(pos, pos + dir).collider != null)
            {
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// 小动物卡的种类：301鸡、302牛、304猪、305羊、306羊驼
    /// </summary>
    static LivestockType LivestockTypeOf(int cardId)
    {
        // Only 301, 302, 304 and 305 are matched by value; any other id falls to alpaca.
        switch (cardId)
        {
            case 301:
                return LivestockType.chicken;
            case 302:
                return LivestockType.cow;
            case 304:
                return LivestockType.pig;
            case 305:
                return LivestockType.sheep;
            default:
                return LivestockType.alpaca;
        }
    }

    static LivestockHouseType HouseTypeOf(LivestockType livestockType)
    {
        // Pairs each animal type with the house type that AddLivestock requires; alpaca is also
        // the default here.
        switch (livestockType)
        {
            case LivestockType.chicken:
                return LivestockHouseType.chickenHouse;
            case LivestockType.cow:
                return LivestockHouseType.cowHouse;
            case LivestockType.pig:
                return LivestockHouseType.pigHouse;
            case LivestockType.sheep:
                return LivestockHouseType.sheepHouse;
            default:
                return LivestockHouseType.alpacaHouse;
        }
    }
    #endregion
}
