/*
 * Drives the map edit panel: while it is enabled, OperatePanelS is flagged as editing, the
 * boundary object is shown and DynamicCController.allMaxNum is parked at zero, and all three are
 * restored when it is disabled. Child buttons are found lazily by name and wired in Start to
 * mirror, recycle or confirm whichever decoration DynamicCController currently targets, or to
 * confirm a house move. Recycling returns the item to the repertory, drops it from
 * GameController.mapDressDic and rewrites the whole dictionary to its JSON file before destroying
 * the object. Both confirm buttons place the EditOver1 marker relative to the camera and then
 * deactivate this object, so OnDisable is the exit path.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.UI;

public class EditBGS : MonoBehaviour
{
    /// <summary>
    /// Set in Awake, so other scripts can reach the panel only after this object has woken once;
    /// any later instance overwrites it.
    /// </summary>
    public static EditBGS instance;
    private void Awake()
    {
        instance = this;
    }

    GameObject _MapDreButs;
    /// <summary>
    /// Found once and cached; transform.Find returns null for a missing name, so the .gameObject
    /// access throws if the child is absent. The button getters below go through this property and
    /// share that requirement.
    /// </summary>
    public GameObject MapDreButs
    {
        get
        {
            if (_MapDreButs == null)
                _MapDreButs = transform.Find("MapDreButs").gameObject;
            return _MapDreButs;
        }
    }

    Button _MRotateBut;
    public Button MRotateBut { 
        get {

            if (_MRotateBut == null)
                _MRotateBut = MapDreButs.transform.Find("MRotateBut").GetComponent<Button>();
            return _MRotateBut;
        } }

    Button _MRecoverBut;
    public Button MRecoverBut
    {
        get
        {

            if (_MRecoverBut == null)
                _MRecoverBut = MapDreButs.transform.Find("MRecoverBut").GetComponent<Button>();
            return _MRecoverBut;
        }
    }

    Button _MYesBut;
    public Button MYesBut
    {
        get
        {

            if (_MYesBut == null)
                _MYesBut = MapDreButs.transform.Find("MYesBut").GetComponent<Button>();
            return _MYesBut;
        }
    }

    GameObject _CTLbuts;
    public GameObject CTLbuts
    {
        get
        {
            if (_CTLbuts == null)
                _CTLbuts = transform.Find("CTLbuts").gameObject;
            return _CTLbuts;
        }
    }

    Button _CTLYesBut;
    public Button CTLYesBut
    {
        get
        {
            if (_CTLYesBut == null)
                _CTLYesBut = CTLbuts.transform.Find("CTLYesBut").GetComponent<Button>();
            return _CTLYesBut;
        }
    }

    GameObject _NowButs;
    /// <summary>
    /// The setter shows the new button group and hides the previous one, so only the most recently
    /// assigned group stays visible.
    /// </summary>
    public GameObject NowButs
    {
        get { return _NowButs;}
        set
        {
            if (_NowButs != null)
            {
                _NowButs.SetActive(false);
                value.SetActive(true);
            }
            value.SetActive(true);
            _NowButs = value;
        }
    }

    GameObject _NowEditObj;
    /// <summary>
    /// The setter turns the previous object's tint back to white and tints the new one opaque red,
    /// marking a single object as the one being edited; the new value must carry a SpriteRenderer.
    /// </summary>
    public GameObject NowEditObj
    {
        get { return _NowEditObj;}
        set
        {
            if (_NowEditObj != null)
            {
                _NowEditObj.GetComponent<SpriteRenderer>().color = Color.white;
                value.GetComponent<SpriteRenderer>().color = new Color(1, 0, 0, 1);
            }
            else
                value.GetComponent<SpriteRenderer>().color = new Color(1, 0, 0, 1);

            _NowEditObj = value;
        }
    }

    int allMaxNum;//存储拜访家园之前的物件数量
    public bool beforeIsOpen;
    private void OnEnable()
    {
        OperatePanelS.instance.isOnEdit = true;//按钮编辑中;
        DynamicCController.instance.AllBianJiePa.gameObject.SetActive(true);

        //拜访家园模式
        allMaxNum = DynamicCController.allMaxNum;
        // The zeroed count lasts only while the panel is enabled; OnDisable writes the saved value
        // back, so enable and disable must come in pairs for the count to survive.
        DynamicCController.allMaxNum = 0;

        //震动
        VibrationController.instance.MediumImpact();

    }
    private void OnDisable()
    {
        OperatePanelS.instance.isOnEdit = false;
        DynamicCController.instance.AllBianJiePa.gameObject.SetActive(false);

        RepertoryPanel.instance.downBGOpenCloseButton.gameObject.SetActive(true);
        // beforeIsOpen is consumed once here and then cleared, so a later disable calls
        // ShowUpDown(false) again only if something sets the flag anew.
        if (beforeIsOpen)
        {
            RepertoryPanel.instance.ShowUpDown(false);
        }
        beforeIsOpen = false;
        // Only the tint is reset; the NowEditObj reference is kept.
        if (NowEditObj != null)
            NowEditObj.GetComponent<SpriteRenderer>().color = Color.white;
        //退出拜访家园模式
        DynamicCController.allMaxNum = allMaxNum;
    }

    HouseMove _NowHouseMove;
    /// <summary>
    /// Before the current house is replaced by another house, by the same one or by null, a house
    /// with moveNoOk set is snapped back to its initial position, so an unfinished invalid move
    /// never stays on the map; the two branches differ only in which comparison matched.
    /// </summary>
    public HouseMove NowHouseMove 
    { 
        get { return _NowHouseMove; }
        set
        {
            if (_NowHouseMove != null)
            {
                if (_NowHouseMove != value)
                {
                    if (_NowHouseMove.moveNoOk == true)
                    {//刷子
                        ReturnInitPos(_NowHouseMove);
                    }
                }
                else if (value == null || _NowHouseMove == value)
                {
                    if (_NowHouseMove.moveNoOk == true)
                    {//刷子
                        ReturnInitPos(_NowHouseMove);
                    }
                }
            }
            _NowHouseMove = value;
        }
    }

    void ReturnInitPos(HouseMove houseMove)
    {//还原原本位置
        houseMove.transform.position = houseMove.initPos;
        // Maps y from -17..17 onto sorting order 340..0, so lower objects draw in front: y = 0
        // gives 340 - 170 = 170, and y = -17 gives 340.
        houseMove.SR.sortingOrder = 340 - (int)(340f * ((houseMove.transform.position.y + 17f) / 34f));//适时调整排列顺序

        // Matched on the GameObject name; extra renderers get order + 1 so they stay above their
        // house, and any other name only reorders its own renderer.
        switch (houseMove.name)
        {
            case "Unclockhouse":
            UnclockHouse.instance.S1.sortingOrder = houseMove.SR.sortingOrder + 1;
            UnclockHouse.instance.S2.sortingOrder = houseMove.SR.sortingOrder + 1;
                break;
            case "DingDanhouse":
                foreach (SpriteRenderer item in houseMove.GetComponent<DingDanHouse>().allChildSR)
                {
                    item.sortingOrder = houseMove.SR.sortingOrder + 1;
                }
                break;
            case "ZhuRenhouse":
                ZhuRenHouse.instance.Fx.sortingOrder = houseMove.SR.sortingOrder+1;
                ZhuRenHouse.instance.Yf.sortingOrder = houseMove.SR.sortingOrder+1;
                break;
            case "JingLinghouse":
                JingLingHouse.instance.Fan.sortingOrder = houseMove.SR.sortingOrder + 1;
                break;
            default:
                break;
        }
    }

    void Start()
    {
        MRotateBut.onClick.AddListener(MRotateButOnClick);
        MRecoverBut.onClick.AddListener(MRecoverButOnClick);
        MYesBut.onClick.AddListener(MYesButOnClick);
        CTLYesBut.onClick.AddListener(CTLYesButOnClick);
    }

    void MRotateButOnClick()//镜像物体按钮
    {
        AudioController.Play(Resources.Load<AudioClip>("AudioRes/Tool/button"), transform.position, false, DontDisScript.instance.otherVolume, 0, null);

        // The OO target wins when both targets are set; surface (Srfc) decorations refuse
        // mirroring with a hint and are left unchanged.
        if (DynamicCController.instance.targetOODressMove != null)
        {
            if(DynamicCController.instance.targetOODressMove.mapDressType == MapDressType.Srfc)
            {
                HintsParent.instance.ShowHintText("湖面不能旋转!");
                print("湖面不能旋转");
                return;
            }
            // Toggling IsRight mirrors the object, and a second press restores it.
            DynamicCController.instance.targetOODressMove.IsRight = !DynamicCController.instance.targetOODressMove.IsRight;
            return;
        }
        else if(DynamicCController.instance.targetTTDressMove != null)
        {
            DynamicCController.instance.targetTTDressMove.IsRight = !DynamicCController.instance.targetTTDressMove.IsRight;
            return;
        }
        else if (DynamicCController.instance.targetOODressMove == null && DynamicCController.instance.targetTTDressMove == null)
        {
            // Reached only when neither target is set.
            HintsParent.instance.ShowHintText("请选中目标物!");
            return;
        }
    }

    void MRecoverButOnClick()//回收物体按钮
    {
        AudioController.Play(Resources.Load<AudioClip>("AudioRes/Tool/button"), transform.position, false, DontDisScript.instance.otherVolume, 0, null);

        if (DynamicCController.instance.targetOODressMove != null)
        {
            if (DynamicCController.instance.targetOODressMove.mapDressType == MapDressType.Srfc)
            {
                // Surface decorations are also tracked in GameController.waters, so they are
                // removed from that list as well.
                GameController.instance.waters.Remove(DynamicCController.instance.targetOODressMove);
            }
            // The card goes back to the repertory as one item before its map entry is deleted by
            // goId.
            RepertoryPanel.instance.SaveItem(DynamicCController.instance.targetOODressMove.cardId, 1);
            GameController.instance.mapDressDic.Remove(DynamicCController.instance.targetOODressMove.goId);
            // The JSON is built after the removal, so the file reflects the dictionary without
            // this object, and the whole dictionary replaces the file's contents.
            string json = JsonUtility.ToJson(new Serialization<int, MapDressInfo>(GameController.instance.mapDressDic));
            File.WriteAllText(DontDisScript.path + "/MapDressUpDic" + DontDisScript.dicType, json);// 将json字符串存储为__.json文件 
            // Destroyed last, after its ids have been read for the repertory and the dictionary.
            Destroy(DynamicCController.instance.targetOODressMove.gameObject);
        }
        else if (DynamicCController.instance.targetTTDressMove != null)
        {
            // Same recycle sequence as above, without the water-list step.
            RepertoryPanel.instance.SaveItem(DynamicCController.instance.targetTTDressMove.cardId, 1);
            GameController.instance.mapDressDic.Remove(DynamicCController.instance.targetTTDressMove.goId);
            string json = JsonUtility.ToJson(new Serialization<int, MapDressInfo>(GameController.instance.mapDressDic));
            File.WriteAllText(DontDisScript.path + "/MapDressUpDic" + DontDisScript.dicType, json);// 将json字符串存储为__.json文件 
            Destroy(DynamicCController.instance.targetTTDressMove.gameObject);
        }
        else if (DynamicCController.instance.targetOODressMove == null && DynamicCController.instance.targetTTDressMove == null)
        {
            HintsParent.instance.ShowHintText("请选中目标物!");
            return;
        }
    }

    void MYesButOnClick()//【AOO/OAO】确认按钮
    {
        AudioController.Play(Resources.Load<AudioClip>("AudioRes/Tool/button"), transform.position, false, DontDisScript.instance.otherVolume, 0, null);

        CameraMoveAndSize.instance.EditOver1.SetActive(true);
        // The marker scales with camera zoom: orthographicSize 8 gives scale 2.
        CameraMoveAndSize.instance.EditOver1.transform.localScale = Vector3.one*GameController.mainCamera.orthographicSize / 4;
        // Aspect ratio times orthographicSize is half the visible world width; at 1920x1080 and
        // size 8 that is about 14.2, used as the x offset, with y at minus a quarter of the size.
        float chankuan = Screen.width * 1f / Screen.height * GameController.mainCamera.orthographicSize;
        CameraMoveAndSize.instance.EditOver1.transform.localPosition = new Vector3(chankuan, -GameController.mainCamera.orthographicSize / 4, 0);
        // Deactivating the panel runs OnDisable, which clears the edit flag and restores the saved
        // item count.
        gameObject.SetActive(false);
    }
    void CTLYesButOnClick()//【CTL/TTL】确认按钮
    {
        AudioController.Play(Resources.Load<AudioClip>("AudioRes/Tool/button"), transform.position, false, DontDisScript.instance.otherVolume, 0, null);

        // An unfinished invalid house move is put back before leaving edit mode.
        if (NowHouseMove != null)
        {
            if (NowHouseMove.moveNoOk == true)
            {//刷子
                ReturnInitPos(NowHouseMove);
            }
        }

        CameraMoveAndSize.instance.EditOver1.SetActive(true);
        CameraMoveAndSize.instance.EditOver1.transform.localScale = Vector3.one * GameController.mainCamera.orthographicSize / 4;
        float chankuan = Screen.width * 1f / Screen.height * GameController.mainCamera.orthographicSize;
        CameraMoveAndSize.instance.EditOver1.transform.localPosition = new Vector3(chankuan, -GameController.mainCamera.orthographicSize / 4, 0);
        gameObject.SetActive(false);
    }
}
