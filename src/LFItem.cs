/*
 * Represents one collected item in the loot panel, with a lazily cached Image and a child named
 * Text that stores its count. Move runs a coroutine on the item that flies it toward the receive
 * or ad button and counts its arrival in LoseFPanelS.goToOverNum. The item whose arrival reaches
 * lFItems.Count finishes the payout: it hides the slots, slides the UI back, spawns scene drops
 * and clears the panel's lists.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;

public class LFItem : MonoBehaviour
{
    private Image _MyImage;
    public Image MyImage
    {
        get
        {
            if (_MyImage == null)
            {
                _MyImage = GetComponent<Image>();
            }
            return _MyImage;
        }
    }

    private Text _ChildText;
    public Text ChildText
    {
        get
        {
            if (_ChildText == null)
            {
                _ChildText = transform.Find("Text").GetComponent<Text>();
            }
            return _ChildText;
        }
    }
    public int ChildNum
    {
        get
        {
            // The count is kept only as text, so this parses it and throws if the text is not an
            // integer.
            return Convert.ToInt32(ChildText.text);
        }
        set
        {
            ChildText.text = value.ToString();
        }
    }

    public void Move()
    {
        StartCoroutine(IEMove());
    }

    private IEnumerator IEMove()
    {
        //移动到领取按钮位置
        Vector3 dir;
        float posY;

        // multipleNumLose is 2 after a normal receive; the ad path sets 4, which selects the ad
        // button.
        if (SpiritPanelScript.instance.multipleNumLose == 2)
        {
            dir = LoseFPanelS.instance.ReceiveButton.transform.position - transform.position;
            posY = LoseFPanelS.instance.ReceiveButton.transform.position.y;
        }
        else
        {
            dir = LoseFPanelS.instance.AdsReButton.transform.position - transform.position;
            posY = LoseFPanelS.instance.AdsReButton.transform.position.y;
        }

        //移动过度
        do
        {
            yield return null;
            // dir is fixed at the start, so the item covers the full distance in about half a
            // second; the loop ends once it drops below the button's y, which assumes it starts
            // above it.
            transform.position += dir * Time.deltaTime * 2;
        } while (transform.position.y >= posY);

        LoseFPanelS.instance.goToOverNum++;

        //全部物品到达后关闭
        if (LoseFPanelS.instance.goToOverNum >= LoseFPanelS.instance.lFItems.Count)
        {
            if (!SpiritPanelScript.instance.SpiritInfoBG.gameObject.activeSelf)
            {
                SpiritPanelScript.instance.transform.position = Vector3.right * 10000;
            }

            //隐藏格子
            foreach (LFGrid grid in LoseFPanelS.instance.lFGrids)
            {
                // Alpha 0 hides the used slots; the grid methods in LoseFPanelS make them opaque
                // white again.
                grid.MyImage.color = new Color(1, 1, 1, 0);
            }

            LoseFPanelS.instance.UIMove();

            //在场景中生成掉落物品
            foreach (LFItem item in LoseFPanelS.instance.lFItems)
            {
                yield return null;

                //掉落物品
                for (int i = 0; i < SpiritPanelScript.instance.multipleNumLose; i++)
                {
                    // multipleNumLose copies are spawned per item, 2 or 4, each placed below the
                    // camera at an x offset between -1 and 0.3 times cameraSize.
                    GameObject tObj = Instantiate(Resources.Load<GameObject>("Prefabs/DynamicCPre/LoseGood"));
                    tObj.GetComponent<SpriteRenderer>().sprite = item.MyImage.sprite;
                    tObj.transform.position =
                        CameraMoveAndSize.instance.transform.position + new Vector3(UnityEngine.Random.Range(-1f, 0.3f), -1, 1) * CameraMoveAndSize.instance.cameraSize;
                }
            }

            //清空状态列表
            LoseFPanelS.instance.lFItems.Clear();
            LoseFPanelS.instance.lFGrids.Clear();
        }

        //隐藏自身
        gameObject.SetActive(false);
    }
}
