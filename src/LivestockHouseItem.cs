/*
 * Represents one livestock house in the scene. It keeps the house's type, position, level and
 * upgrade progress in local fields and mirrors them into the matching
 * GameController.instance.livestockHouseDic entry. While the shared canSaveDoc flag is true, each
 * such write re-serializes the whole dictionary to a JSON file under DontDisScript.path. Setting
 * the level also swaps the three sprites on the sibling LivestockHouseLandMove. OnEnable loads the
 * two upgrade thresholds that the upgradeValue setter checks to decide canUpLevel. A mouse release
 * starts a 0.2 second coroutine: a lone click opens the upgrade panel, and a second click in that
 * window stirs the animals and plays the house's sound.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Advertisements;
using System.IO;
using UnityEngine.UI;

public class LivestockHouseItem : MonoBehaviour
{
    /// <summary>
    /// Static, so one switch covers every house at once. While it is false the setters below change
    /// only the local fields and leave both the dictionary and the file untouched, so values can be
    /// assigned in bulk without any disk writes.
    /// </summary>
    public static bool canSaveDoc = false;
    private SpriteRenderer _sR;
    /// <summary>
    /// Caches the SpriteRenderer on first access. If the object has none, the cache stays null, so
    /// every later access calls GetComponent again and still returns null.
    /// </summary>
    public SpriteRenderer sR
    {
        get
        {
            if(_sR == null)
            {
                _sR = GetComponent<SpriteRenderer>();
            }
            return _sR;
        }
    }

    private LivestockHouseLandMove _LivestockLandMove;
    /// <summary>
    /// Lazily cached the same way as sR. The myLevel setter needs this component, with its sR,
    /// downChildSR and upChildSR, in order to swap the house sprites.
    /// </summary>
    public LivestockHouseLandMove LivestockLandMove
    {
        get
        {
            if(_LivestockLandMove == null)
            {
                _LivestockLandMove = GetComponent<LivestockHouseLandMove>();
            }
            return _LivestockLandMove;
        }
    }

    /// <summary>
    /// Key into GameController.instance.livestockHouseDic. Whenever canSaveDoc is true, the setters
    /// index the dictionary with it directly, so an entry must already exist under this id or the
    /// indexer throws KeyNotFoundException.
    /// </summary>
    public int livestockHouseItemId;
    private LivestockHouseType _livestockHouseType;
    /// <summary>
    /// Changing the type here updates only the stored type. The sprites and the upgrade thresholds
    /// are not refreshed; those are chosen only in the myLevel setter and in OnEnable.
    /// </summary>
    public LivestockHouseType livestockHouseType { 
        get { return _livestockHouseType; }
        set 
        { 
            _livestockHouseType = value;
            if (canSaveDoc)
            {
                GameController.instance.livestockHouseDic[livestockHouseItemId].livestockHouseType = value;
                // JsonUtility cannot serialize a Dictionary directly, so the whole dictionary is
                // wrapped in Serialization<int, LivestockHouseInfo>. The file is then overwritten
                // in full, not appended, with every house's entry.
                string LivestockHouseDic = JsonUtility.ToJson(new Serialization<int, LivestockHouseInfo>(GameController.instance.livestockHouseDic));
                File.WriteAllText(DontDisScript.path + "/LivestockHouseDic" + DontDisScript.dicType, LivestockHouseDic);
            }
        }
    }
    private Vector3 _myPos;
    /// <summary>
    /// Follows the same save pattern as livestockHouseType. Only the stored value changes; the
    /// transform is not moved by this setter.
    /// </summary>
    public Vector3 myPos 
    { 
        get { return _myPos; }
        set 
        {
            _myPos = value;
            if (canSaveDoc)
            {
                GameController.instance.livestockHouseDic[livestockHouseItemId].pos = value;
                string LivestockHouseDic = JsonUtility.ToJson(new Serialization<int, LivestockHouseInfo>(GameController.instance.livestockHouseDic));
                File.WriteAllText(DontDisScript.path + "/LivestockHouseDic" + DontDisScript.dicType, LivestockHouseDic);
            }
        } 
    }
    private int _myLevel;
    /// <summary>
    /// Runs three steps in order: an optional level-change reward, a sprite swap for the new value,
    /// and then the store and save. Because the field is written last, the check below still sees
    /// the old level.
    /// </summary>
    public int myLevel 
    { 
        get { return _myLevel; }
        set 
        {
            // The first assignment from the default 0 never counts. For example, going 0 to 1 (as
            // when a house is first set up) adds nothing, while 1 to 2 increments the achievement
            // counter, saves it and spawns the effect prefab 0.3 units above the house. Setting
            // the same level again does nothing here.
            if (_myLevel != 0 && _myLevel != value)
            {
                GameController.instance.achievementInfo.getJiaChuHouseLevelNum++;
                GameController.instance.SaveAchievementInfoDic();
                GameObject go = PoolManager.CreatObj("Prefabs/ToolPrefabs/UpLevelPre");
                go.transform.position = transform.position + Vector3.up * 0.3f;
            }

            // The row of livestockHuoseSprites is picked by type: chicken 0, cow 1, bee 2, pig 3,
            // sheep 4, alpaca 5. Within a row, level 1 uses indices 0 to 2 and level 2 uses 3 to
            // 5; any other value, including 3, 0 or a negative, uses 6 to 8. For example, a cow
            // house at level 2 takes row 1, indices 3, 4 and 5. Each row therefore needs at least
            // nine sprites, and the type must be set before the level, because a type outside
            // these cases leaves the sprites unchanged.
            switch (livestockHouseType)
            {
                case LivestockHouseType.chickenHouse:
                    if(value == 1)
                    {
                        LivestockLandMove.sR.sprite = ResManager.instance.livestockHuoseSprites[0][0];
                        LivestockLandMove.downChildSR.sprite = ResManager.instance.livestockHuoseSprites[0][1];
                        LivestockLandMove.upChildSR.sprite = ResManager.instance.livestockHuoseSprites[0][2];
                    }
                    else if(value == 2)
                    {
                        LivestockLandMove.sR.sprite = ResManager.instance.livestockHuoseSprites[0][3];
                        LivestockLandMove.downChildSR.sprite = ResManager.instance.livestockHuoseSprites[0][4];
                        LivestockLandMove.upChildSR.sprite = ResManager.instance.livestockHuoseSprites[0][5];
                    }
                    else
                    {
                        LivestockLandMove.sR.sprite = ResManager.instance.livestockHuoseSprites[0][6];
                        LivestockLandMove.downChildSR.sprite = ResManager.instance.livestockHuoseSprites[0][7];
                        LivestockLandMove.upChildSR.sprite = ResManager.instance.livestockHuoseSprites[0][8];
                    }
                    break;
                case LivestockHouseType.cowHouse:
                    if (value == 1)
                    {
                        LivestockLandMove.sR.sprite = ResManager.instance.livestockHuoseSprites[1][0];
                        LivestockLandMove.downChildSR.sprite = ResManager.instance.livestockHuoseSprites[1][1];
                        LivestockLandMove.upChildSR.sprite = ResManager.instance.livestockHuoseSprites[1][2];
                    }
                    else if (value == 2)
                    {
                        LivestockLandMove.sR.sprite = ResManager.instance.livestockHuoseSprites[1][3];
                        LivestockLandMove.downChildSR.sprite = ResManager.instance.livestockHuoseSprites[1][4];
                        LivestockLandMove.upChildSR.sprite = ResManager.instance.livestockHuoseSprites[1][5];
                    }
                    else
                    {
                        LivestockLandMove.sR.sprite = ResManager.instance.livestockHuoseSprites[1][6];
                        LivestockLandMove.downChildSR.sprite = ResManager.instance.livestockHuoseSprites[1][7];
                        LivestockLandMove.upChildSR.sprite = ResManager.instance.livestockHuoseSprites[1][8];
                    }
                    break;
                case LivestockHouseType.beeHouse:
                    if (value == 1)
                    {
                        LivestockLandMove.sR.sprite = ResManager.instance.livestockHuoseSprites[2][0];
                        LivestockLandMove.downChildSR.sprite = ResManager.instance.livestockHuoseSprites[2][1];
                        LivestockLandMove.upChildSR.sprite = ResManager.instance.livestockHuoseSprites[2][2];
                    }
                    else if (value == 2)
                    {
                        LivestockLandMove.sR.sprite = ResManager.instance.livestockHuoseSprites[2][3];
                        LivestockLandMove.downChildSR.sprite = ResManager.instance.livestockHuoseSprites[2][4];
                        LivestockLandMove.upChildSR.sprite = ResManager.instance.livestockHuoseSprites[2][5];
                    }
                    else
                    {
                        LivestockLandMove.sR.sprite = ResManager.instance.livestockHuoseSprites[2][6];
                        LivestockLandMove.downChildSR.sprite = ResManager.instance.livestockHuoseSprites[2][7];
                        LivestockLandMove.upChildSR.sprite = ResManager.instance.livestockHuoseSprites[2][8];
                    }
                    break;
                case LivestockHouseType.pigHouse:
                    if (value == 1)
                    {
                        LivestockLandMove.sR.sprite = ResManager.instance.livestockHuoseSprites[3][0];
                        LivestockLandMove.downChildSR.sprite = ResManager.instance.livestockHuoseSprites[3][1];
                        LivestockLandMove.upChildSR.sprite = ResManager.instance.livestockHuoseSprites[3][2];
                    }
                    else if (value == 2)
                    {
                        LivestockLandMove.sR.sprite = ResManager.instance.livestockHuoseSprites[3][3];
                        LivestockLandMove.downChildSR.sprite = ResManager.instance.livestockHuoseSprites[3][4];
                        LivestockLandMove.upChildSR.sprite = ResManager.instance.livestockHuoseSprites[3][5];
                    }
                    else
                    {
                        LivestockLandMove.sR.sprite = ResManager.instance.livestockHuoseSprites[3][6];
                        LivestockLandMove.downChildSR.sprite = ResManager.instance.livestockHuoseSprites[3][7];
                        LivestockLandMove.upChildSR.sprite = ResManager.instance.livestockHuoseSprites[3][8];
                    }
                    break;
                case LivestockHouseType.sheepHouse:
                    if (value == 1)
                    {
                        LivestockLandMove.sR.sprite = ResManager.instance.livestockHuoseSprites[4][0];
                        LivestockLandMove.downChildSR.sprite = ResManager.instance.livestockHuoseSprites[4][1];
                        LivestockLandMove.upChildSR.sprite = ResManager.instance.livestockHuoseSprites[4][2];
                    }
                    else if (value == 2)
                    {
                        LivestockLandMove.sR.sprite = ResManager.instance.livestockHuoseSprites[4][3];
                        LivestockLandMove.downChildSR.sprite = ResManager.instance.livestockHuoseSprites[4][4];
                        LivestockLandMove.upChildSR.sprite = ResManager.instance.livestockHuoseSprites[4][5];
                    }
                    else
                    {
                        LivestockLandMove.sR.sprite = ResManager.instance.livestockHuoseSprites[4][6];
                        LivestockLandMove.downChildSR.sprite = ResManager.instance.livestockHuoseSprites[4][7];
                        LivestockLandMove.upChildSR.sprite = ResManager.instance.livestockHuoseSprites[4][8];
                    }
                    break;
                case LivestockHouseType.alpacaHouse:
                    if (value == 1)
                    {
                        LivestockLandMove.sR.sprite = ResManager.instance.livestockHuoseSprites[5][0];
                        LivestockLandMove.downChildSR.sprite = ResManager.instance.livestockHuoseSprites[5][1];
                        LivestockLandMove.upChildSR.sprite = ResManager.instance.livestockHuoseSprites[5][2];
                    }
                    else if (value == 2)
                    {
                        LivestockLandMove.sR.sprite = ResManager.instance.livestockHuoseSprites[5][3];
                        LivestockLandMove.downChildSR.sprite = ResManager.instance.livestockHuoseSprites[5][4];
                        LivestockLandMove.upChildSR.sprite = ResManager.instance.livestockHuoseSprites[5][5];
                    }
                    else
                    {
                        LivestockLandMove.sR.sprite = ResManager.instance.livestockHuoseSprites[5][6];
                        LivestockLandMove.downChildSR.sprite = ResManager.instance.livestockHuoseSprites[5][7];
                        LivestockLandMove.upChildSR.sprite = ResManager.instance.livestockHuoseSprites[5][8];
                    }
                    break;
            }

            _myLevel = value;
            if (canSaveDoc)
            {
                GameController.instance.livestockHouseDic[livestockHouseItemId].houseLevel = value;
                string LivestockHouseDic = JsonUtility.ToJson(new Serialization<int, LivestockHouseInfo>(GameController.instance.livestockHouseDic));
                File.WriteAllText(DontDisScript.path + "/LivestockHouseDic" + DontDisScript.dicType, LivestockHouseDic);
            }
        } 
    }
    /// <summary>
    /// Written only by the upgradeValue setter at level 1 or 2. IEDelayS reads it to choose the
    /// tint of the upgrade button.
    /// </summary>
    public bool canUpLevel;
    private int _upgradeValue;
    /// <summary>
    /// When canSaveDoc is false, the raw value is stored first, whatever the level. When canSaveDoc
    /// is true and the level is neither 1 nor 2, the value is neither stored nor saved, and
    /// canUpLevel keeps its previous state.
    /// </summary>
    public int upgradeValue 
    { 
        get { return _upgradeValue; }
        set
        {
            if (!canSaveDoc)
            {
                _upgradeValue = value;
            }

            if (myLevel == 1)
            {
                // At level 1, a value below to2GradeValue is stored unchanged. Reaching the
                // threshold sets canUpLevel and stores a fixed 20 instead. For example, with
                // to2GradeValue 15, assigning 18 stores 20 and allows the upgrade.
                if (value < to2GradeValue)
                {
                    print("没有达到升级要求");
                    canUpLevel = false;
                    _upgradeValue = value;
                }
                else
                {
                    canUpLevel = true;
                    _upgradeValue = 20;
                    print("达到2级经验了");
                }

                // Saves the stored field, not the argument, so a value capped above is written to
                // the file in its capped form.
                if (canSaveDoc)
                {
                    GameController.instance.livestockHouseDic[livestockHouseItemId].upgradeValue = _upgradeValue;
                    string LivestockHouseDic = JsonUtility.ToJson(new Serialization<int, LivestockHouseInfo>(GameController.instance.livestockHouseDic));
                    File.WriteAllText(DontDisScript.path + "/LivestockHouseDic" + DontDisScript.dicType, LivestockHouseDic);
                }
            }
            else if(myLevel == 2)
            {
                // At level 2, only the excess over to2GradeValue is compared with to3GradeValue.
                // For example, with thresholds 20 and 40, assigning 50 leaves 30 below 40, so 50
                // is stored and canUpLevel is false; assigning 65 leaves 45, so canUpLevel becomes
                // true and a fixed 60 is stored.
                if (value - to2GradeValue < to3GradeValue)
                {
                    canUpLevel = false;
                    _upgradeValue = value;
                }
                else
                {
                    canUpLevel = true;
                    _upgradeValue = 60;
                }

                if (canSaveDoc)
                {
                    GameController.instance.livestockHouseDic[livestockHouseItemId].upgradeValue = _upgradeValue;
                    string LivestockHouseDic = JsonUtility.ToJson(new Serialization<int, LivestockHouseInfo>(GameController.instance.livestockHouseDic));
                    File.WriteAllText(DontDisScript.path + "/LivestockHouseDic" + DontDisScript.dicType, LivestockHouseDic);
                }
            }
        }
    }

    public int livestockNum;

    /// <summary>
    /// Both thresholds are filled in by OnEnable from the static
    /// GameController.livestockHouseUpgrade table and then read by the upgradeValue setter.
    /// </summary>
    public int to2GradeValue;
    public int to3GradeValue;

    /// <summary>
    /// Runs on every enable and uses the type as the table row: column 0 holds the level 2
    /// threshold and column 1 the level 3 threshold. The type must already hold its final value
    /// here; a type assigned later keeps the old thresholds until the next enable, and an unknown
    /// type leaves them untouched.
    /// </summary>
    void OnEnable()
    {
        switch (livestockHouseType)
        {
            case LivestockHouseType.chickenHouse:
                to2GradeValue = GameController.livestockHouseUpgrade[0, 0];
                to3GradeValue = GameController.livestockHouseUpgrade[0, 1];
                break;
            case LivestockHouseType.cowHouse:
                to2GradeValue = GameController.livestockHouseUpgrade[1, 0];
                to3GradeValue = GameController.livestockHouseUpgrade[1, 1];
                break;
            case LivestockHouseType.beeHouse:
                to2GradeValue = GameController.livestockHouseUpgrade[2, 0];
                to3GradeValue = GameController.livestockHouseUpgrade[2, 1];
                break;
            case LivestockHouseType.pigHouse:
                to2GradeValue = GameController.livestockHouseUpgrade[3, 0];
                to3GradeValue = GameController.livestockHouseUpgrade[3, 1];
                break;
            case LivestockHouseType.sheepHouse:
                to2GradeValue = GameController.livestockHouseUpgrade[4, 0];
                to3GradeValue = GameController.livestockHouseUpgrade[4, 1];
                break;
            case LivestockHouseType.alpacaHouse:
                to2GradeValue = GameController.livestockHouseUpgrade[5, 0];
                to3GradeValue = GameController.livestockHouseUpgrade[5, 1];
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Any one of these flags, such as edit mode, a camera drag or zoom, a card drag, the operate
    /// flag, or a click landing on UI or another object as judged by
    /// GameController.ClickOverIsUIOrObj, makes the release do nothing at all.
    /// </summary>
    private void OnMouseUp()
    {
        if (OperatePanelS.instance.isOnEdit 
            || CameraMoveAndSize.cameraHasMoved
            || CardItem.isOnDragCard
            || CameraMoveAndSize.instance.cameraSizeOnChange
            || OperatePanelS.instance.isOperateUp
            || GameController.ClickOverIsUIOrObj())
        {
            return;
        }

        // Each release starts its own coroutine, and all of them share the clickNum counter. The
        // count those coroutines read after their wait decides whether the release is handled as a
        // single or a double click.
        StartCoroutine(IEDelayS());

        // Switches the repertory panel to the livestock card group, assigning it only when another
        // group is currently shown.
        if (RepertoryPanel.instance.nowShowCardTypeObj != RepertoryPanel.instance.livestockCardsDown)
        {
            RepertoryPanel.instance.nowShowCardTypeObj = RepertoryPanel.instance.livestockCardsDown;
        }


    }

    /// <summary>
    /// Counts the releases that have not yet been resolved. It is reset to 0 only when a coroutine
    /// reaches its final line.
    /// </summary>
    private int clickNum;

    /// <summary>
    /// A first release sets the count to 1 and waits 0.2 seconds. If a second release arrives
    /// within that window, the count rises to 2, so the first coroutine, and the second one when it
    /// wakes, both read 2 and take the double-click branch; with no second release the count stays
    /// 1 and the panel branch runs.
    /// </summary>
    IEnumerator IEDelayS()
    {
        print("点击动物栏后马上执行");

        // The experience slider is switched on at once for every release, before the delay, even
        // when the release turns out to be part of a double click.
        OperatePanelS.instance.UpLevelPanel.ExpSlider.gameObject.SetActive(true);
        clickNum += 1;

        yield return new WaitForSeconds(0.2f);
        print("点击动物栏中鼠标抬起0.2秒后执行");

        // A single click is ignored entirely while any house is being moved, because
        // LivestockHouseLandMove.livestockHouseIsMove is a static flag shared by all houses.
        if (clickNum == 1)
        {
            //点击动物栏升级栏
            if (!LivestockHouseLandMove.livestockHouseIsMove)
            {
                OperatePanelS.instance.UpLevelPanel.gameObject.SetActive(true);

                OperatePanelS.instance.UpLevelPanel.targetLivestockHouse = this;
                OperatePanelS.instance.UpLevelPanel.InitInfo();

                // In every case UpLevelBut is shown and NeedCoinBut is hidden; only the label and
                // tint change. Level 3 gets the max-level label and a purple tint, a house that
                // can upgrade gets green, and one that cannot gets grey.
                if (myLevel == 3)
                {
                    OperatePanelS.instance.UpLevelPanel.UpLevelBut.gameObject.SetActive(true);
                    OperatePanelS.instance.UpLevelPanel.NeedCoinBut.gameObject.SetActive(false);
                    OperatePanelS.instance.UpLevelPanel.ChildText.text = "满级";
                    OperatePanelS.instance.UpLevelPanel.UpLevelButtonImage.color = new Color(0.6f, 0.3f, 1, 1);
                }
                else
                {
                    OperatePanelS.instance.UpLevelPanel.ChildText.text = "升级";


                    if (canUpLevel)
                    {
                        OperatePanelS.instance.UpLevelPanel.UpLevelBut.gameObject.SetActive(true);
                        OperatePanelS.instance.UpLevelPanel.NeedCoinBut.gameObject.SetActive(false);
                        OperatePanelS.instance.UpLevelPanel.UpLevelButtonImage.color = new Color(0.6f, 1, 0, 1);
                    }
                    else
                    {
                        OperatePanelS.instance.UpLevelPanel.UpLevelBut.gameObject.SetActive(true);
                        OperatePanelS.instance.UpLevelPanel.NeedCoinBut.gameObject.SetActive(false);
                        OperatePanelS.instance.UpLevelPanel.UpLevelButtonImage.color = new Color(0.5f, 0.5f, 0.5f, 1);
                    }
                }
            }
        }
        else
        {
            // For each animal type, the child components with NowPlayAnimNum below 7 have their
            // coroutine stopped and NowPlayAnimNum set to 9, while those at 7 or above are left
            // alone. The type's clip then plays twice, 0.5 seconds apart, at the house position
            // and at otherVolume. A bee house falls to the default case, so it only logs.
            LivestockHouseType t = livestockHouseType;
            switch (t)
            {
                case LivestockHouseType.chickenHouse:
                    Chicken[] chicken = GetComponentsInChildren<Chicken>();
                    for (int i = 0; i < chicken.Length; i++)
                    {
                        if(chicken[i].NowPlayAnimNum < 7)
                        {
                            chicken[i].StopCoroutine();
                            chicken[i].NowPlayAnimNum = 9;
                        }
                    }
                    // The clip is loaded from Resources on every double click, so this path must
                    // exist under a Resources folder for the sound to play.
                    AudioController.Play(Resources.Load<AudioClip>("AudioRes/Animal/ji"), transform.position, false, DontDisScript.instance.otherVolume);
                    yield return new WaitForSeconds(0.5f);
                    AudioController.Play(Resources.Load<AudioClip>("AudioRes/Animal/ji"), transform.position, false, DontDisScript.instance.otherVolume);
                    break;
                case LivestockHouseType.cowHouse:
                    Cow[] cow = GetComponentsInChildren<Cow>();
                    for (int i = 0; i < cow.Length; i++)
                    {
                        if (cow[i].NowPlayAnimNum < 7)
                        {
                            cow[i].StopCoroutine();
                            cow[i].NowPlayAnimNum = 9;
                        }
                    }
                    AudioController.Play(Resources.Load<AudioClip>("AudioRes/Animal/niu"), transform.position, false, DontDisScript.instance.otherVolume);
                    yield return new WaitForSeconds(0.5f);
                    AudioController.Play(Resources.Load<AudioClip>("AudioRes/Animal/niu"), transform.position, false, DontDisScript.instance.otherVolume);
                    break;
                case LivestockHouseType.pigHouse:
                    Pig[] pig = GetComponentsInChildren<Pig>();
                    for (int i = 0; i < pig.Length; i++)
                    {
                        if (pig[i].NowPlayAnimNum < 7)
                        {
                            pig[i].StopCoroutine();
                            pig[i].NowPlayAnimNum = 9;
                        }
                    }
                    AudioController.Play(Resources.Load<AudioClip>("AudioRes/Animal/zhu"), transform.position, false, DontDisScript.instance.otherVolume);
                    yield return new WaitForSeconds(0.5f);
                    AudioController.Play(Resources.Load<AudioClip>("AudioRes/Animal/zhu"), transform.position, false, DontDisScript.instance.otherVolume);
                    break;
                case LivestockHouseType.sheepHouse:
                    Sheep[] sheep = GetComponentsInChildren<Sheep>();
                    for (int i = 0; i < sheep.Length; i++)
                    {
                        if (sheep[i].NowPlayAnimNum < 7)
                        {
                            sheep[i].StopCoroutine();
                            sheep[i].NowPlayAnimNum = 9;
                        }
                    }
                    AudioController.Play(Resources.Load<AudioClip>("AudioRes/Animal/yang"), transform.position, false, DontDisScript.instance.otherVolume);
                    yield return new WaitForSeconds(0.5f);
                    AudioController.Play(Resources.Load<AudioClip>("AudioRes/Animal/yang"), transform.position, false, DontDisScript.instance.otherVolume);
                    break;
                case LivestockHouseType.alpacaHouse:
                    Alpaca[] alpaca = GetComponentsInChildren<Alpaca>();
                    for (int i = 0; i < alpaca.Length; i++)
                    {
                        if (alpaca[i].NowPlayAnimNum < 7)
                        {
                            alpaca[i].StopCoroutine();
                            alpaca[i].NowPlayAnimNum = 9;
                        }
                    }
                    AudioController.Play(Resources.Load<AudioClip>("AudioRes/Animal/yangtuo"), transform.position, false, DontDisScript.instance.otherVolume);
                    yield return new WaitForSeconds(0.5f);
                    AudioController.Play(Resources.Load<AudioClip>("AudioRes/Animal/yangtuo"), transform.position, false, DontDisScript.instance.otherVolume);
                    break;
                default:
                    break;
            }
        
            print("双击击点到牲畜舍了");
        }

        // In the animal branches this reset comes only after the 0.5 second wait, so releases made
        // during that time add to a count that is still 2 or higher. They can therefore be read as
        // double clicks, or they find the count already reset to 0, and in either case the
        // single-click panel branch does not run for them.
        clickNum = 0;
    }
}
