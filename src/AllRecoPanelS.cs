/*
 * Confirmation panel that recycles every placed card when the OK button is pressed, and only
 * closes when the cancel button is pressed. Recycling runs in a coroutine spread over many frames.
 * It frees all grid cells, clears three item dictionaries and blanks their save files, and empties
 * the shared collections. It then hands each card back through SaveItem and destroys its object,
 * and finally restores the house UI and hides the panel. The child panels and buttons are found by
 * name on first access and cached.
 */
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.UI;

public class AllRecoPanelS : MonoBehaviour {

    private Transform _OkPanel;
    public Transform OkPanel {
        get {
            if (_OkPanel == null) {
                // Looked up by child name once, then cached; the two button getters depend on this
                // child existing.
                _OkPanel = transform.Find("OkPanel");
            }
            return _OkPanel;
        }
    }

    private Button _OkRecoButton;
    public Button OkRecoButton {
        get {
            if (_OkRecoButton == null) {
                _OkRecoButton = OkPanel.Find("OkRecoButton").GetComponent<Button>();
            }
            return _OkRecoButton;
        }
    }

    private Button _XkRecoButton;
    public Button XRecoButton {
        get {
            if (_XkRecoButton == null) {
                _XkRecoButton = OkPanel.Find("XRecoButton").GetComponent<Button>();
            }
            return _XkRecoButton;
        }
    }

    private GameObject _OnRecoPanel;
    public GameObject OnRecoPanel {
        get {
            if (_OnRecoPanel == null) {
                _OnRecoPanel = transform.Find("OnRecoPanel").gameObject;
            }
            return _OnRecoPanel;
        }
    }

    void Start() {
        OkRecoButton.onClick.AddListener(OkRecoButtonOnClick);
        XRecoButton.onClick.AddListener(XRecoButtonOnClick);
    }
    private void OkRecoButtonOnClick() {
        AudioController.Play(Resources.Load<AudioClip>("AudioRes/Tool/button"), transform.position, false, DontDisScript.instance.otherVolume);
        // Running as a coroutine keeps a large board from stalling a single frame.
        StartCoroutine(IER());      
        print("开始回收了");
    }
    IEnumerator IER() {
        // The confirm prompt is swapped for the progress panel for the duration of the recycling.
        OkPanel.gameObject.SetActive(false);
        OnRecoPanel.SetActive(true);

        //清除所有单元格被占有情况
        for (int i = 0; i < AllUnitsScript.instance.allAus.Length; i++) {
            yield return null;
            for (int k = 0; k < AllUnitsScript.instance.aus0.Length; k++) {
                AllUnitsScript.instance.allAus[i][k].HaveItem = false;
            }
        }
        yield return null;

        //清空字典
        MasterHouseController.insrance.rugItemDic.Clear();
        // Writing an empty string leaves the saved file empty, matching the cleared dictionary.
        File.WriteAllText(DontDisScript.path + "/RugItemDic" + DontDisScript.dicType, "");
        MasterHouseController.insrance.fadoItemDic.Clear();
        File.WriteAllText(DontDisScript.path + "/FADOItemDic" + DontDisScript.dicType, "");
        MasterHouseController.insrance.tlgItemDic.Clear();
        File.WriteAllText(DontDisScript.path + "/TLGItemDic" + DontDisScript.dicType, "");

        MasterHouseController.insrance.threeParentCol.Clear();
        yield return null;

        //添加物体在删除时候的容器清空
        MasterHouseController.insrance.oneCol.Clear();
        MasterHouseController.insrance.twoCol.Clear();
        MasterHouseController.insrance.threeCol.Clear();

        //回收比较多的卡牌
        int upNumToDes = 0;
        foreach (var rugItem in MasterHouseController.insrance.rugList) {
            upNumToDes++;
            if (upNumToDes > 9) {
                upNumToDes = 0;
                yield return null;
            }
            // Each card is returned as one unit before its object is destroyed.
            MasterHouseUIController.instance.SaveItem(rugItem.cardId,1);
            Destroy(rugItem.gameObject);
        }
        //销毁列表清空
        MasterHouseController.insrance.rugList.Clear();

        // The counter is reset so each list gets its own ten-item pacing.
        upNumToDes = 0;

        foreach (var threeLayerItem in MasterHouseController.insrance.threeLayerList) {
            upNumToDes++;
            if (upNumToDes > 9) {
                upNumToDes = 0;
                yield return null;
            }
            MasterHouseUIController.instance.SaveItem(threeLayerItem.cardId, 1);
            Destroy(threeLayerItem.gameObject);
        }

        MasterHouseController.insrance.threeLayerList.Clear();

        upNumToDes = 0;
        foreach (var fadoItem in MasterHouseController.insrance.fadoList) {
            upNumToDes++;
            if (upNumToDes > 9) {
                upNumToDes = 0;
                yield return null;
            }
            MasterHouseUIController.instance.SaveItem(fadoItem.cardId, 1);
            Destroy(fadoItem.gameObject);
        }
        MasterHouseController.insrance.fadoList.Clear();

        //卡牌显示UI改变
        HouseOperatePanelS.insrance.AllRecoButton.gameObject.SetActive(false);
        HouseOperatePanelS.insrance.FourButtonObj.SetActive(false);
        MasterHouseController.insrance.ZRFmove.SetActive(true);

        // The panel is reset to its confirm view before deactivating, so the next opening shows
        // the prompt; deactivating the object stops the coroutine, which is safe here only because
        // this is the last step.
        OnRecoPanel.SetActive(false);       
        OkPanel.gameObject.SetActive(true);                
        gameObject.SetActive(false);
    }
    private void XRecoButtonOnClick() {
        AudioController.Play(Resources.Load<AudioClip>("AudioRes/Tool/button"), transform.position, false, DontDisScript.instance.otherVolume);
        // Cancelling closes the panel without touching any cells, dictionaries or cards.
        gameObject.SetActive(false);
    }
}
