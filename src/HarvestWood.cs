/*
 * A draggable harvesting tool: pressing it hides the sibling "Bg" object, sets ToolS.canHarvest
 * and disables its own collider. Dragging moves it to the pointer and raycasts beneath it, and
 * over a treeLand object whose TreeItem has jieGuoNum 3 it retags that tree and spawns a saw
 * animation bound to it. Releasing restores position, flag, collider and Bg, then hides the
 * parent, which LateUpdate also does on any mouse-up or ending single touch.
 */
using System.Collections;using System.Collections.Generic;using UnityEngine;
public class HarvestWood : MonoBehaviour
{
    /// <summary>
    /// Set in Awake, so it holds the most recently awakened instance.
    /// </summary>
    public static HarvestWood instance;
    private void Awake() {
        instance = this;
    }
    private Collider2D _col2D;
    public Collider2D col2D
    {get{
        if (_col2D == null)
        {_col2D = GetComponent<Collider2D>();}
        return _col2D;
    }}
    private GameObject _BgImage;
    public GameObject BgImage
    {get{
        // Needs a parent with a child named "Bg"; otherwise Find returns null and reading
        // gameObject throws.
        if (_BgImage == null)
        {_BgImage = transform.parent.Find("Bg").gameObject;}
        return _BgImage;
    }}
    void OnMouseDown()
    {
        if (GameController.ClickOverIsUIOrObj()){return;}
        BgImage.SetActive(false);
        ToolS.canHarvest = true;
        // Keeps the drag raycast from being stopped by the tool's own collider.
        col2D.enabled = false;
    }
    private void OnMouseDrag()
    {
        // While the store check fails, the tool neither follows the pointer nor harvests.
        if (StorehousePanel.instance.CheckStoreIsNotEnough()){return;}
        Vector3 mousePosi = (Vector3)GameController.PcPhoneClickToWorld();
        RaycastHit2D hit = Physics2D.Raycast(mousePosi,Vector3.forward);
        // Z is cleared only after the raycast, so the ray starts at the converted point's own
        // depth.
        mousePosi.z = 0;
        transform.position = mousePosi;
        if (hit.collider != null && hit.collider.tag == Tag.treeLand)
        {
            //是树 枯木
            TreeItem treeItem = hit.collider.GetComponent<TreeItem>();
            if (treeItem.jieGuoNum == 3)
            {
                //播放锯子动画 枯木消失 获得一个木材
                treeItem.tag = Tag.willDestory;
                print("播放锯子动画，枯木消失，获得木材");
                GameObject go = PoolManager.CreatObj("Prefabs/ToolPrefabs/SawAnimPre");
                go.transform.position = treeItem.transform.position + 
                        new Vector3(0.1f,0.1f,0);
                SawAnimPreSprite saw = go.GetComponent<SawAnimPreSprite>();
                saw.nowTreeItem = treeItem;
            }
        }
    }

    void OnMouseUp()
    {
        // Returns the tool to its fixed resting offset for the next use.
        transform.localPosition = new Vector3(-0.5f,0.5f,0);
        ToolS.canHarvest = false;
        col2D.enabled = true;
        BgImage.SetActive(true);
        transform.parent.gameObject.SetActive(false);
    }

    void LateUpdate()
    {
        ClickShowOrHide();
        // Platform 1 reads the mouse; any other platform reacts only when exactly one touch is
        // down.
        if (DontDisScript.platformNum == 1)
        {
            if (Input.GetMouseButtonUp(0))
            {
                transform.parent.gameObject.SetActive(false);
            }
        }
        else if (Input.touchCount == 1)
        {
            if (Input.GetTouch(0).phase == TouchPhase.Ended)
            {
                transform.parent.gameObject.SetActive(false);
            }
        }
    }
    void ClickShowOrHide()
    {
        if (DontDisScript.platformNum == 1)
        {
            if (Input.GetMouseButtonUp(0))
            {
                transform.parent.gameObject.SetActive(false);
            }
        }
        else
        {
            if (Input.touchCount == 1)
            {
                if (DontDisScript.platformNum == 2)
                {
                    if (Input.GetTouch(0).phase == TouchPhase.Ended)
                    {
                        transform.parent.gameObject.SetActive(false);
                    }
                }
                else
                {
                    if (Input.GetTouch(0).phase == TouchPhase.Ended)
                    {
                        transform.parent.gameObject.SetActive(false);
                    }
                }
            }
        }
    }
}
