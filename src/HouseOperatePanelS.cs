/*
 * Drives the edit panel of the house scene, where four buttons under FourButtonObj undo, take
 * back, flip or confirm the currently selected placed item, and a separate button opens another
 * panel. Every handler plays the same click sound and then branches on
 * MasterHouseController.lastClickNum: 1 acts on TempRugItem, 2 on TempFADOItem, and any other
 * value on TempTLGItem. Undo and flip share per-kind history lists held as statics on
 * MasterHouseController, where the last entry is the item's current state and the one before it is
 * what undo restores. Taking an item back, and flipping a FADO item, rewrite the matching
 * dictionary as JSON in a file under DontDisScript.path, so the saved data follows each click.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class HouseOperatePanelS : MonoBehaviour {

    /// <summary>
    /// Static handle to the panel, assigned in Awake; if several panels wake, the last one to run
    /// Awake is the one other scripts reach.
    /// </summary>
    public static HouseOperatePanelS insrance;

	/// <summary>
	/// Awake runs before any Start, so other scripts can read insrance from their own Start.
	/// </summary>
	private void Awake()
	{
        insrance = this;
	}

	/// <summary>
	/// Cached on first access. transform.Find with a plain name searches only direct children, so
	/// FourButtonObj must be an immediate child of this object, or reading .gameObject on the null
	/// result throws.
	/// </summary>
	private GameObject _FourButtonObj;
    public GameObject FourButtonObj {
        get 
        {
            if (_FourButtonObj==null)
            {
                _FourButtonObj = transform.Find("FourButtonObj").gameObject;
            }
            return _FourButtonObj;
        }
    }
    /// <summary>
    /// The four button getters search under FourButtonObj rather than under this panel, so each
    /// first resolves that parent through its getter and then caches the Button it finds.
    /// </summary>
    private Button _XButton;
    public Button XButton {
        get 
        {
            if (_XButton==null)
            {
                _XButton = FourButtonObj.transform.Find("XButton").GetComponent<Button>();
            }
            return _XButton;
        }
    }
    private Button _RecoverButton;
    public Button RecoverButton {
        get 
        {
            if (_RecoverButton==null)
            {
                _RecoverButton = FourButtonObj.transform.Find("RecoverButton").GetComponent<Button>();
            }
            return _RecoverButton;
        }
    }
    private Button _Rotatebutton;
    public Button Rotatebutton {
        get
        {
            if (_Rotatebutton == null)
            {
                _Rotatebutton = FourButtonObj.transform.Find("Rotatebutton").GetComponent<Button>();
            }
            return _Rotatebutton;
        }
    }
    private Button _OkButton;
    public Button OkButton {
        get
        {
            if (_OkButton == null)
            {
                _OkButton = FourButtonObj.transform.Find("OkButton").GetComponent<Button>();
            }
            return _OkButton;
        }
    }
    /// <summary>
    /// Looked up directly under the panel, outside FourButtonObj, so hiding FourButtonObj does not
    /// hide it; OkButtonOnClick therefore hides both separately.
    /// </summary>
    private Button _AllRecoButton;
    public Button AllRecoButton {
        get 
        {
            if (_AllRecoButton==null)
            {
                _AllRecoButton = transform.Find("AllRecoButton").GetComponent<Button>();
            }
            return _AllRecoButton;
        }
    }
    /// <summary>
    /// Cached like the others; in this code it is only ever shown, by AllRecoButtonOnClick.
    /// </summary>
    private GameObject _AllRecoPanel;
    public GameObject AllRecoPanel {
        get 
        {
            if (_AllRecoPanel==null)
            {
                _AllRecoPanel = transform.Find("AllRecoPanel").gameObject;
            }
            return _AllRecoPanel;
        }
    }

    // Use this for initialization
    void Start () {
        // Start runs after every Awake, and the first getter calls here resolve and cache the
        // child objects.
        XButton.onClick.AddListener(XButtonOnClick);
        RecoverButton.onClick.AddListener(RecoverButtonOnClick);
        Rotatebutton.onClick.AddListener(RotatebuttonOnClick);
        OkButton.onClick.AddListener(OkButtonOnClick);
        AllRecoButton.onClick.AddListener(AllRecoButtonOnClick);
    }
	/// <summary>
	/// Set during a FADO flip to the selected item's TargetAUs list itself, the same list object
	/// and not a copy, so it names the cells the item occupied before the flip and is used to free
	/// or restore them.
	/// </summary>
	List<AU> tempAuList;

    /// <summary>
    /// Undo: applies the second-to-last history entry of the selected kind and drops the last one.
    /// With entries [A, B, C], B is applied and [A, B] remains; with one entry, a hint is shown and
    /// nothing changes, because that entry is only the current state.
    /// </summary>
    private void XButtonOnClick()
    {
        AudioController.Play(Resources.Load<AudioClip>("AudioRes/Tool/button"), transform.position,
                    false, DontDisScript.instance.otherVolume);

        //撤销操作
        if (MasterHouseController.lastClickNum == 1)
        {
            // Without a selected rug there is nothing to undo, so a hint asking the player to
            // select a target is shown and the method returns.
            if (MasterHouseController.insrance.TempRugItem == null)
            {
                HintsParent.instance.ShowHintText1("请选中目标物!");
                return;
            }
            // One entry left means only the current state is recorded, so a hint says this is the
            // last step and the method returns.
            if (MasterHouseController.rugReturnInfos.Count <= 1)
            {
                HintsParent.instance.ShowHintText1("到最后一步了!");
                return;
            }

            // Position and facing both come from the Count-2 entry, the state before the latest
            // recorded change.
            MasterHouseController.insrance.TempRugItem.transform.position =
            MasterHouseController.rugReturnInfos[MasterHouseController.rugReturnInfos.Count - 2].pos;
            MasterHouseController.insrance.TempRugItem.transform.right =
                MasterHouseController.rugReturnInfos[MasterHouseController.rugReturnInfos.Count - 2].dir;
            // isRight comes from exact Vector3 equality with Vector3.right, so any other stored
            // direction counts as facing left; the next block then snaps the facing to exactly
            // right or left.
            if (MasterHouseController.insrance.TempRugItem.transform.right == Vector3.right)
            {
                MasterHouseController.insrance.TempRugItem.isRight = true;
            }
            else
            {
                MasterHouseController.insrance.TempRugItem.isRight = false;
            }
            if (MasterHouseController.insrance.TempRugItem.isRight)
            {
                MasterHouseController.insrance.TempRugItem.transform.right = Vector3.right;
            }
            else
            {
                MasterHouseController.insrance.TempRugItem.transform.right = Vector3.left;
            }
            // The last entry is removed only after the earlier one is applied, which leaves the
            // applied entry as the new current state; myPos is then synced to the restored
            // position.
            MasterHouseController.rugReturnInfos.RemoveAt(MasterHouseController.rugReturnInfos.Count - 1);
            MasterHouseController.insrance.TempRugItem.myPos = MasterHouseController.insrance.TempRugItem.transform.position;
        }
        else if (MasterHouseController.lastClickNum == 2)
        {
            if (MasterHouseController.insrance.TempFADOItem == null)
            {
                HintsParent.instance.ShowHintText1("请选中目标物!");
                return;
            }
            if (MasterHouseController.returnBackInfos.Count <= 1)
            {
                HintsParent.instance.ShowHintText1("到最后一步了!");
                return;
            }
            //就相当于执行了旋转操作
            MasterHouseController.insrance.TempFADOItem.TargetAUs =
               MasterHouseController.returnBackInfos[MasterHouseController.returnBackInfos.Count - 2].aUs;
            // The first cell of the restored list is the anchor that sets the item's TargetAU, its
            // position and TargetAUab.
            MasterHouseController.insrance.TempFADOItem.TargetAU = MasterHouseController.returnBackInfos[MasterHouseController.returnBackInfos.Count - 2].aUs[0];
            // x and y come from the anchor cell; z is -(19 - aNum*0.9 + (19 - bNum))/10, where
            // only aNum is scaled because multiplication binds first. For aNum 0, bNum 0 this
            // gives -3.8; for aNum 10, bNum 5 it gives -(19 - 9 + 14)/10 = -2.4, so larger indices
            // give a z closer to zero.
            MasterHouseController.insrance.TempFADOItem.transform.position = new Vector3(
                MasterHouseController.returnBackInfos[MasterHouseController.returnBackInfos.Count - 2].aUs[0].transform.position.x,
                MasterHouseController.returnBackInfos[MasterHouseController.returnBackInfos.Count - 2].aUs[0].transform.position.y,
                -(19 - MasterHouseController.insrance.TempFADOItem.TargetAU.aNum * 0.9f + (19 - MasterHouseController.insrance.TempFADOItem.TargetAU.bNum)) / 10.0f);
            // Facing is taken from the history entry, not worked out from the transform as in the
            // rug branch.
            MasterHouseController.insrance.TempFADOItem.IsRight = MasterHouseController.returnBackInfos[MasterHouseController.returnBackInfos.Count - 2].isRight;
            // TargetAUab mirrors the anchor's two indices.
            MasterHouseController.insrance.TempFADOItem.TargetAUab = new AUab(MasterHouseController.insrance.TempFADOItem.TargetAU.aNum, MasterHouseController.insrance.TempFADOItem.TargetAU.bNum);
            // Cells of the current footprint are freed before those of the restored footprint are
            // marked, so any cell shared by both ends up occupied; swapping the loops would leave
            // shared cells free.
            foreach (AU item in MasterHouseController.returnBackInfos[MasterHouseController.returnBackInfos.Count - 1].aUs)
            {
                item.HaveItem = false;
            }
            foreach (AU item in MasterHouseController.returnBackInfos[MasterHouseController.returnBackInfos.Count - 2].aUs)
            {
                item.HaveItem = true;
                // Each reclaimed cell's local z is reset to 0, as the flip handler does with the
                // cells it claims.
                item.transform.localPosition = new Vector3(item.transform.localPosition.x, item.transform.localPosition.y, 0);
            }
            // Facing right puts child parts at positive local z and the TCol child at negative z;
            // facing left reverses both signs. The flip handler uses the same rule, so a given
            // facing always layers the children the same way.
            if (MasterHouseController.insrance.TempFADOItem.IsRight)
            {
                MasterHouseController.insrance.TempFADOItem.transform.right = Vector3.right;
                foreach (FADOItemChild item in MasterHouseController.insrance.TempFADOItem.ItemChilds)
                {
                    item.transform.localPosition = new Vector3(item.transform.localPosition.x, item.transform.localPosition.y, Mathf.Abs(item.transform.localPosition.z));
                }
                // Only cards marked canUpPlace in mGriditemDic have their TCol child moved; the
                // lookup is keyed by the item's cardId.
                if (MasterHouseUIController.mGriditemDic[MasterHouseController.insrance.TempFADOItem.cardId].canUpPlace)
                {
                    Transform tempTrans = MasterHouseController.insrance.TempFADOItem.transform.Find("TCol");
                    tempTrans.localPosition = new Vector3(tempTrans.localPosition.x, tempTrans.localPosition.y, -Mathf.Abs(tempTrans.localPosition.z));
                }
            }
            else
            {
                MasterHouseController.insrance.TempFADOItem.transform.right = Vector3.left;
                foreach (FADOItemChild item in MasterHouseController.insrance.TempFADOItem.ItemChilds)
                {
                    item.transform.localPosition = new Vector3(item.transform.localPosition.x, item.transform.localPosition.y, -Mathf.Abs(item.transform.localPosition.z));
                }
                if (MasterHouseUIController.mGriditemDic[MasterHouseController.insrance.TempFADOItem.cardId].canUpPlace)
                {
                    Transform tempTrans = MasterHouseController.insrance.TempFADOItem.transform.Find("TCol");
                    tempTrans.localPosition = new Vector3(tempTrans.localPosition.x, tempTrans.localPosition.y, Mathf.Abs(tempTrans.localPosition.z));
                }
            }
            // After the earlier state is applied the last FADO entry is dropped, and myPos is
            // synced to the new position.
            MasterHouseController.returnBackInfos.RemoveAt(MasterHouseController.returnBackInfos.Count - 1);
            MasterHouseController.insrance.TempFADOItem.myPos = MasterHouseController.insrance.TempFADOItem.transform.position;
        }
        else
        {
            // Third kind: items that sit on a FADO item's TCol holder, tracked through
            // tlgReturnInfo.
            if (MasterHouseController.insrance.TempTLGItem == null)
            {
                HintsParent.instance.ShowHintText1("请选中目标物!");
                return;
            }
            if (MasterHouseController.tlgReturnInfo.Count <= 1)
            {
                HintsParent.instance.ShowHintText1("到最后一步了!");
                return;
            }
            // The Count-2 entry stores the parent transform, so undo re-parents the item and
            // centres it at local zero instead of restoring a world position.
            Transform parentTra = MasterHouseController.tlgReturnInfo[MasterHouseController.tlgReturnInfo.Count - 2].parentTra;
            MasterHouseController.insrance.TempTLGItem.transform.SetParent(parentTra);
            MasterHouseController.insrance.TempTLGItem.transform.localPosition = Vector3.zero;
            // canSaveDoc is false only around the PPFadoId assignment and is set back to true
            // right after, so anything that reads it during that assignment sees false.
            ThreeLayerG.canSaveDoc = false;
            // PPFadoId is the fadoId of the FADO item owning the ThreeParentCol on the restored
            // parent.
            MasterHouseController.insrance.TempTLGItem.PPFadoId = parentTra.GetComponent<ThreeParentCol>().ParentFADOItem.fadoId;
            ThreeLayerG.canSaveDoc = true;
            // Facing is restored from the entry, classed as right by exact equality, then snapped
            // to exactly right or left, as in the rug branch.
            MasterHouseController.insrance.TempTLGItem.transform.right = MasterHouseController.tlgReturnInfo[MasterHouseController.tlgReturnInfo.Count-2].dir;
            if (MasterHouseController.insrance.TempTLGItem.transform.right == Vector3.right)
			{
				MasterHouseController.insrance.TempTLGItem.IsRight = true;
			}
			else
			{
				MasterHouseController.insrance.TempTLGItem.IsRight = false;
			}
			if (MasterHouseController.insrance.TempTLGItem.IsRight)
			{
				MasterHouseController.insrance.TempTLGItem.transform.right = Vector3.right;
			}
			else
			{
				MasterHouseController.insrance.TempTLGItem.transform.right = Vector3.left;
			}

			// GetComponentInParent checks parentTra itself before its ancestors, so the holder
			// found here matches the one read for PPFadoId.
			MasterHouseController.insrance.TempTLGItem.ParentCol = parentTra.GetComponentInParent<ThreeParentCol>();
            // Dropping the last entry makes the applied one the current state.
            MasterHouseController.tlgReturnInfo.RemoveAt(MasterHouseController.tlgReturnInfo.Count - 1);

        }
    }
    /// <summary>
    /// Take-back: removes the selected item from the scene, from its lists and from the saved
    /// dictionary, and passes its card id with 1 to MasterHouseUIController.SaveItem. NowClick is
    /// cleared before the selection check, so it is cleared even when nothing is selected.
    /// </summary>
    private void RecoverButtonOnClick()
    {
        AudioController.Play(Resources.Load<AudioClip>("AudioRes/Tool/button"), transform.position,
             false, DontDisScript.instance.otherVolume);
        MasterHouseController.insrance.NowClick = null;
        if (MasterHouseController.lastClickNum == 1)
        {
            if (MasterHouseController.insrance.TempRugItem == null)
            {
                HintsParent.instance.ShowHintText1("请选中目标物!");
                return;
            }

            // The entry is removed by rugId, and then the whole remaining dictionary is serialized
            // through the Serialization wrapper, since JsonUtility cannot serialize a Dictionary
            // directly, and written over the RugItemDic file.
            MasterHouseController.insrance.rugItemDic.Remove(MasterHouseController.insrance.TempRugItem.rugId);
            string jsonStr = JsonUtility.ToJson(new Serialization<int, FADOItemInfo>(MasterHouseController.insrance.rugItemDic));
            System.IO.File.WriteAllText(DontDisScript.path + "/RugItemDic" + DontDisScript.dicType, jsonStr);

            MasterHouseUIController.instance.SaveItem(MasterHouseController.insrance.TempRugItem.cardId, 1);

            // The rug's collider is taken out of oneCol so later enable or disable passes over
            // that list no longer touch it.
            MasterHouseController.insrance.oneCol.Remove(MasterHouseController.insrance.TempRugItem.polyCol);

            // Destroy takes effect at the end of the frame, so TempRugItem is still usable by the
            // rugList.Remove call that follows.
            Destroy(MasterHouseController.insrance.TempRugItem.gameObject);
            HintsParent.instance.ShowHintText1("收回成功!");
            MasterHouseController.insrance.rugList.Remove(MasterHouseController.insrance.TempRugItem);

        }
        else if (MasterHouseController.lastClickNum == 2)
        {
            if (MasterHouseController.insrance.TempFADOItem == null)
            {
                HintsParent.instance.ShowHintText1("请选中目标物!");
                return;
            }
            // Frees every grid cell the item covered so other items can be placed there.
            foreach (AU item in MasterHouseController.insrance.TempFADOItem.TargetAUs)
            {
                item.HaveItem = false;
            }

            // A canUpPlace item carries a TCol holder that may have a third-kind item on it; the
            // holder leaves threeParentCol, and any item on it is taken back too, with the TLG
            // file written before the FADO file.
            if (MasterHouseUIController.mGriditemDic[MasterHouseController.insrance.TempFADOItem.cardId].canUpPlace)
            {
                ThreeParentCol tempTpc = MasterHouseController.insrance.TempFADOItem.transform.Find("TCol").GetComponent<ThreeParentCol>();
                ThreeLayerG tempTlg = tempTpc.ChildTLG;
                MasterHouseController.insrance.threeParentCol.Remove(tempTpc);
                if (tempTlg != null)
                {
                    MasterHouseController.insrance.tlgItemDic.Remove(tempTlg.tlgId);
                    string jsonStr1 = JsonUtility.ToJson(new Serialization<int, ThreeLayerInfo>(MasterHouseController.insrance.tlgItemDic));
                    System.IO.File.WriteAllText(DontDisScript.path + "/TLGItemDic" + DontDisScript.dicType, jsonStr1);
                    MasterHouseUIController.instance.SaveItem(tempTlg.cardId, 1);
                    MasterHouseController.insrance.threeCol.Remove(tempTlg.PolyCol);
                    Destroy(tempTlg.gameObject);
                    MasterHouseController.insrance.threeLayerList.Remove(tempTlg);
                }
            }
            // Same save sequence as the rug branch: remove by id, serialize the rest, overwrite
            // the FADOItemDic file, pass the card id to SaveItem, drop the collider, destroy,
            // remove from the list.
            MasterHouseController.insrance.fadoItemDic.Remove(MasterHouseController.insrance.TempFADOItem.fadoId);
            string jsonStr = JsonUtility.ToJson(new Serialization<int, FADOItemInfo>(MasterHouseController.insrance.fadoItemDic));
            System.IO.File.WriteAllText(DontDisScript.path + "/FADOItemDic" + DontDisScript.dicType, jsonStr);

            MasterHouseUIController.instance.SaveItem(MasterHouseController.insrance.TempFADOItem.cardId, 1);

            MasterHouseController.insrance.twoCol.Remove(MasterHouseController.insrance.TempFADOItem.polyCol);

            Destroy(MasterHouseController.insrance.TempFADOItem.gameObject);
            HintsParent.instance.ShowHintText1("收回成功!");
            MasterHouseController.insrance.fadoList.Remove(MasterHouseController.insrance.TempFADOItem);

        }
        else
        {
            if (MasterHouseController.insrance.TempTLGItem == null)
            {
                HintsParent.instance.ShowHintText1("请选中目标物!");
                return;
            }
            // Marking the holder as empty lets another third-kind item be placed on it.
            MasterHouseController.insrance.TempTLGItem.ParentCol.HaveItem = false;
            MasterHouseController.insrance.tlgItemDic.Remove(MasterHouseController.insrance.TempTLGItem.tlgId);
            string jsonStr = JsonUtility.ToJson(new Serialization<int, ThreeLayerInfo>(MasterHouseController.insrance.tlgItemDic));
            System.IO.File.WriteAllText(DontDisScript.path + "/TLGItemDic" + DontDisScript.dicType, jsonStr);

            MasterHouseUIController.instance.SaveItem(MasterHouseController.insrance.TempTLGItem.cardId, 1);

            MasterHouseController.insrance.threeCol.Remove(MasterHouseController.insrance.TempTLGItem.PolyCol);

            Destroy(MasterHouseController.insrance.TempTLGItem.gameObject);
            HintsParent.instance.ShowHintText1("收回成功!");
            MasterHouseController.insrance.threeLayerList.Remove(MasterHouseController.insrance.TempTLGItem);
        }
    }
    /// <summary>
    /// Flip: turns the selected item 180 degrees about the vertical axis and updates its
    /// bookkeeping.
    /// </summary>
    private void RotatebuttonOnClick()
    {
        AudioController.Play(Resources.Load<AudioClip>("AudioRes/Tool/button"), transform.position,
         false,  DontDisScript.instance.otherVolume);
        //旋转
        if (MasterHouseController.lastClickNum == 1)
        {
            if (MasterHouseController.insrance.TempRugItem == null)
            {
                HintsParent.instance.ShowHintText1("请选中目标物!");
                return;
            }
            // isRight is toggled first so the branch below and the history entry reflect the new
            // facing; a half turn about y leaves the pivot where it was, so myPos does not change.
            MasterHouseController.insrance.TempRugItem.isRight = !MasterHouseController.insrance.TempRugItem.isRight;
            MasterHouseController.insrance.TempRugItem.myPos = MasterHouseController.insrance.TempRugItem.transform.position;

            // A turn of 180 about up or about down ends in the same orientation; the branch only
            // picks the sign.
            if (MasterHouseController.insrance.TempRugItem.isRight)
            {
                MasterHouseController.insrance.TempRugItem.transform.Rotate(Vector3.up * 180);
            }
            else
            {
                MasterHouseController.insrance.TempRugItem.transform.Rotate(Vector3.down * 180);
            }
            // Each flip appends the new position and facing, which is what the undo button later
            // steps back through.
            MasterHouseController.rugReturnInfos.Add(new RugReturnInfo(MasterHouseController.insrance.TempRugItem.transform.position,
                MasterHouseController.insrance.TempRugItem.transform.right));
        }
        else if (MasterHouseController.lastClickNum == 2)
        {
            if (MasterHouseController.insrance.TempFADOItem == null)
            {
                HintsParent.instance.ShowHintText1("请选中目标物!");
                return;
            }
            // IsRight is toggled first, and tempIsRight holds the new facing used to choose the
            // new footprint.
            MasterHouseController.insrance.TempFADOItem.IsRight = !MasterHouseController.insrance.TempFADOItem.IsRight;
            bool tempIsRight = MasterHouseController.insrance.TempFADOItem.IsRight;

            // The old cells are freed before the new footprint is tested, because the anchor cell,
            // and for square shapes every cell, belongs to both; otherwise the item would always
            // block itself.
            tempAuList = MasterHouseController.insrance.TempFADOItem.TargetAUs;
            AU tempAu = tempAuList[0];
            foreach (AU item in tempAuList)
            {
                item.HaveItem = false;
            }
            // Stays empty when a shape would leave the grid or its size is not listed below, and
            // the check after the switch treats an empty list as blocked.
            List<AU> tempAuList1 = new List<AU>();
            // Facing right lays a shape out along bNum and facing left along aNum, starting from
            // the anchor. The bound checks keep every index at most 19: with OneThree facing
            // right, bNum 17 takes cells 17, 18 and 19, while bNum 18 would need 20 and is
            // refused.
            switch (MasterHouseUIController.mGriditemDic[MasterHouseController.insrance.TempFADOItem.cardId].mGridNum)
            {
                case MGridNum.OneOne:
                    tempAuList1 = new List<AU>() { tempAu };
                    break;
                case MGridNum.OneTwo:
                    // Two cells: anchor plus its bNum neighbour when facing right, or its aNum
                    // neighbour when facing left.
                    if (tempIsRight)
                    {
                        if (tempAu.bNum < 19)
                        {
                            tempAuList1 = new List<AU>() { tempAu, AllUnitsScript.instance.allAus[tempAu.aNum][tempAu.bNum + 1] };
                        }
                        else
                        {
                            HintsParent.instance.ShowHintText1("该位置不能旋转!");
                        }
                    }
                    else
                    {
                        if (tempAu.aNum < 19)
                        {
                            tempAuList1 = new List<AU>() { tempAu, AllUnitsScript.instance.allAus[tempAu.aNum + 1][tempAu.bNum] };
                        }
                        else
                        {
                            HintsParent.instance.ShowHintText1("该位置不能旋转!");
                        }
                    }
                    break;
                case MGridNum.OneThree:
                    if (tempIsRight)
                    {
                        if (tempAu.bNum < 18)
                        {
                            tempAuList1 = new List<AU>() {
                            tempAu,
                            AllUnitsScript.instance.allAus[tempAu.aNum][tempAu.bNum + 1],
                            AllUnitsScript.instance.allAus[tempAu.aNum][tempAu.bNum + 2]};
                        }
                        else
                        {
                            HintsParent.instance.ShowHintText1("该位置不能旋转!");
                        }
                    }
                    else
                    {
                        if (tempAu.aNum < 18)
                        {
                            tempAuList1 = new List<AU>() {
                            tempAu,
                            AllUnitsScript.instance.allAus[tempAu.aNum+1][tempAu.bNum],
                            AllUnitsScript.instance.allAus[tempAu.aNum+2][tempAu.bNum]};
                        }
                        else
                        {
                            HintsParent.instance.ShowHintText1("该位置不能旋转!");
                        }
                    }
                    break;
                case MGridNum.OneFour:
                    if (tempIsRight)
                    {
                        if (tempAu.bNum < 17)
                        {
                            tempAuList1 = new List<AU>() {
                            tempAu,
                            AllUnitsScript.instance.allAus[tempAu.aNum][tempAu.bNum + 1],
                            AllUnitsScript.instance.allAus[tempAu.aNum][tempAu.bNum + 2],
                            AllUnitsScript.instance.allAus[tempAu.aNum][tempAu.bNum + 3]};
                        }
                        else
                        {
                            HintsParent.instance.ShowHintText1("该位置不能旋转!");
                        }
                    }
                    else
                    {
                        if (tempAu.aNum < 17)
                        {
                            tempAuList1 = new List<AU>() {
                            tempAu,
                            AllUnitsScript.instance.allAus[tempAu.aNum+1][tempAu.bNum],
                            AllUnitsScript.instance.allAus[tempAu.aNum+2][tempAu.bNum],
                            AllUnitsScript.instance.allAus[tempAu.aNum+3][tempAu.bNum]};
                        }
                        else
                        {
                            HintsParent.instance.ShowHintText1("该位置不能旋转!");
                        }
                    }
                    break;
                // A 2x2 square covers the same cells in either facing; if it would leave the grid,
                // the list stays empty and the hint comes from the check below.
                case MGridNum.TwoTwo:
                    if (tempAu.aNum < 19 && tempAu.bNum < 19)
                        tempAuList1 = new List<AU>()
                    {
                        tempAu,
                        AllUnitsScript.instance.allAus[tempAu.aNum][tempAu.bNum+1],
                        AllUnitsScript.instance.allAus[tempAu.aNum+1][tempAu.bNum],
                        AllUnitsScript.instance.allAus[tempAu.aNum+1][tempAu.bNum+1]
                    };
                    break;
                // Facing right covers two aNum rows by three bNum columns; facing left covers
                // three rows by two columns, so each facing needs its own bound check.
                case MGridNum.TwoThree:
                    if (tempIsRight)
                    {
                        if (tempAu.aNum < 19 && tempAu.bNum < 18)
                            tempAuList1 = new List<AU>()
                                {
                                    tempAu,
                                    AllUnitsScript.instance.allAus[tempAu.aNum][tempAu.bNum+1],
                                    AllUnitsScript.instance.allAus[tempAu.aNum][tempAu.bNum+2 ],

				                    AllUnitsScript.instance.allAus[tempAu.aNum+1][tempAu.bNum],
                                    AllUnitsScript.instance.allAus[tempAu.aNum+1][tempAu.bNum+1],
                                    AllUnitsScript.instance.allAus[tempAu.aNum+1][tempAu.bNum+2]
                                };
                        else
                        {
                            HintsParent.instance.ShowHintText1("该位置不能旋转!");
                        }
                    }
                    else
                    {
                        if (tempAu.aNum < 18 && tempAu.bNum < 19)
                            tempAuList1 = new List<AU>()
                                {
                                    tempAu,
                                    AllUnitsScript.instance.allAus[tempAu.aNum+1][tempAu.bNum],
                                    AllUnitsScript.instance.allAus[tempAu.aNum+2][tempAu.bNum ],

                                    AllUnitsScript.instance.allAus[tempAu.aNum][tempAu.bNum+1],
                                    AllUnitsScript.instance.allAus[tempAu.aNum+1][tempAu.bNum+1],
                                    AllUnitsScript.instance.allAus[tempAu.aNum+2][tempAu.bNum+1]
                                };
                        else
                        {
                            HintsParent.instance.ShowHintText1("该位置不能旋转!");
                        }
                    }
                    break;
                // A 4x4 square is the same in either facing and needs both indices at 16 or below.
                case MGridNum.FourFour:
                    if (tempAu.aNum < 17 && tempAu.bNum < 17)
                        tempAuList1 = new List<AU>()
                    {
                        tempAu, AllUnitsScript.instance.allAus[tempAu.aNum][tempAu.bNum+ 1],
                        AllUnitsScript.instance.allAus[tempAu.aNum][tempAu.bNum + 2 ],AllUnitsScript.instance.allAus[tempAu.aNum][tempAu.bNum + 3],
                        AllUnitsScript.instance.allAus[tempAu.aNum+1][tempAu.bNum],AllUnitsScript.instance.allAus[tempAu.aNum+1][tempAu.bNum + 1]
                        ,AllUnitsScript.instance.allAus[tempAu.aNum+1][tempAu.bNum + 2],AllUnitsScript.instance.allAus[tempAu.aNum+1][tempAu.bNum + 3],
                        AllUnitsScript.instance.allAus[tempAu.aNum+2][tempAu.bNum],AllUnitsScript.instance.allAus[tempAu.aNum+2][tempAu.bNum + 1]
                        ,AllUnitsScript.instance.allAus[tempAu.aNum+2][tempAu.bNum + 2],AllUnitsScript.instance.allAus[tempAu.aNum+2][tempAu.bNum + 3],
                        AllUnitsScript.instance.allAus[tempAu.aNum+3][tempAu.bNum],AllUnitsScript.instance.allAus[tempAu.aNum+3][tempAu.bNum + 1]
                        ,AllUnitsScript.instance.allAus[tempAu.aNum+3][tempAu.bNum + 2],AllUnitsScript.instance.allAus[tempAu.aNum+3][tempAu.bNum + 3]
                    };
                    break;
            }


            // The flip is blocked if any target cell is already occupied or if no footprint could
            // be built.
            bool tempIsHave = false;
            if (tempAuList1.Count != 0)
            {
                foreach (AU item in tempAuList1)
                {
                    if (item.HaveItem)
                    {
                        tempIsHave = true;
                    }
                }
            }
            else
            {
                print("tempAuList 为零");
                tempIsHave = true;
            }
            // The old cells are marked occupied again and IsRight is toggled back; no transform
            // has changed yet, so the item is left as it was.
            if (tempIsHave)
            {
                //还原状态
                foreach (AU item in tempAuList)
                {
                    item.HaveItem = true;
                }
                MasterHouseController.insrance.TempFADOItem.IsRight = !MasterHouseController.insrance.TempFADOItem.IsRight;

                HintsParent.instance.ShowHintText1("该位置不能旋转!");
                return;
            }


            // The old cells are released before the new ones are claimed, so cells in both lists
            // end up occupied.
            foreach (AU i in tempAuList)
            {
                i.HaveItem = false;
            }
            // The new footprint is stored both in MasterHouseController's static tempAuList and as
            // the item's TargetAUs.
            MasterHouseController.tempAuList = tempAuList1;
            MasterHouseController.insrance.TempFADOItem.TargetAUs = MasterHouseController.tempAuList;
            foreach (AU item in tempAuList1)
            {
                item.transform.localPosition = new Vector3(item.transform.localPosition.x, item.transform.localPosition.y, 0);
                item.HaveItem = true;
            }

            // The half turn follows the same child and TCol layering rule as undo.
            if (tempIsRight)
            {
                MasterHouseController.insrance.TempFADOItem.transform.Rotate(Vector3.up * 180);
                foreach (FADOItemChild item in MasterHouseController.insrance.TempFADOItem.ItemChilds)
                {
                    item.transform.localPosition = new Vector3(item.transform.localPosition.x, item.transform.localPosition.y, Mathf.Abs(item.transform.localPosition.z));
                }
                if (MasterHouseUIController.mGriditemDic[MasterHouseController.insrance.TempFADOItem.cardId].canUpPlace)
                {
                    Transform tempTrans = MasterHouseController.insrance.TempFADOItem.transform.Find("TCol");
                    tempTrans.localPosition = new Vector3(tempTrans.localPosition.x, tempTrans.localPosition.y, -Mathf.Abs(tempTrans.localPosition.z));
                }
            }
            else
            {
                MasterHouseController.insrance.TempFADOItem.transform.Rotate(Vector3.down * 180);
                foreach (FADOItemChild item in MasterHouseController.insrance.TempFADOItem.ItemChilds)
                {
                    item.transform.localPosition = new Vector3(item.transform.localPosition.x, item.transform.localPosition.y, -Mathf.Abs(item.transform.localPosition.z));
                }
                if (MasterHouseUIController.mGriditemDic[MasterHouseController.insrance.TempFADOItem.cardId].canUpPlace)
                {
                    Transform tempTrans = MasterHouseController.insrance.TempFADOItem.transform.Find("TCol");
                    tempTrans.localPosition = new Vector3(tempTrans.localPosition.x, tempTrans.localPosition.y, Mathf.Abs(tempTrans.localPosition.z));
                }
            }
            // AddAus runs after TargetAUs has been replaced, so it sees the new footprint.
            MasterHouseController.insrance.AddAus(MasterHouseController.insrance.TempFADOItem);
            // Only isRight is updated in the saved entry before the FADOItemDic file is rewritten;
            // fadoId must already be a key of fadoItemDic.
            MasterHouseController.insrance.fadoItemDic[MasterHouseController.insrance.TempFADOItem.fadoId].isRight = tempIsRight;
            string jsonStr = JsonUtility.ToJson(new Serialization<int, FADOItemInfo>(MasterHouseController.insrance.fadoItemDic));
            System.IO.File.WriteAllText(DontDisScript.path + "/FADOItemDic" + DontDisScript.dicType, jsonStr);

        }
        else
        {
            if (MasterHouseController.insrance.TempTLGItem == null)
            {
                HintsParent.instance.ShowHintText1("请选中目标物!");
                return;
            }
            // Same toggle-then-turn pattern as the rug, with the current parent recorded in the
            // history entry.
            MasterHouseController.insrance.TempTLGItem.IsRight = !MasterHouseController.insrance.TempTLGItem.IsRight;
            if (MasterHouseController.insrance.TempTLGItem.IsRight)
            {
                MasterHouseController.insrance.TempTLGItem.transform.Rotate(Vector3.up * 180);
            }
            else
            {
                MasterHouseController.insrance.TempTLGItem.transform.Rotate(Vector3.down * 180);
            }
            MasterHouseController.tlgReturnInfo.Add(new TLGReturnInfo(MasterHouseController.insrance.TempTLGItem.transform.parent,
                MasterHouseController.insrance.TempTLGItem.transform.right));
        }
    }
    /// <summary>
    /// Confirm: hides the edit buttons and AllRecoButton and shows ZRFmove, whatever the selected
    /// kind.
    /// </summary>
    private void OkButtonOnClick()
    {
        AudioController.Play(Resources.Load<AudioClip>("AudioRes/Tool/button"), transform.position,
                false, DontDisScript.instance.otherVolume);
        FourButtonObj.SetActive(false);
        AllRecoButton.gameObject.SetActive(false);
        // For the third kind, colliders of floor and FADO items are switched back on and those of
        // third-kind items off, and that kind's history is cleared so a later undo cannot go back
        // past this confirmation.
        if (MasterHouseController.lastClickNum == 3)
        {
            foreach (PolygonCollider2D item in MasterHouseController.insrance.oneCol)
            {
                item.enabled = true;
            }
            foreach (PolygonCollider2D item in MasterHouseController.insrance.twoCol)
            {
                item.enabled = true;
            }
            foreach (PolygonCollider2D item in MasterHouseController.insrance.threeCol)
            {
                item.enabled = false;
            }
            MasterHouseController.tlgReturnInfo.Clear();
        }
        MasterHouseController.insrance.ZRFmove.SetActive(true);
    }
    /// <summary>
    /// Opens AllRecoPanel; this class never hides it again.
    /// </summary>
    private void AllRecoButtonOnClick()
    {
        AudioController.Play(Resources.Load<AudioClip>("AudioRes/Tool/button"), transform.position,
        false, DontDisScript.instance.otherVolume);
        AllRecoPanel.SetActive(true);
    }

}
