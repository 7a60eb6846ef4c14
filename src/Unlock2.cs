/*
 * Drives the unlock marker for house level 2. After the controller reports isOver, a coroutine
 * checks once per second whether oneCol, twoCol and threeCol together hold at least 15 entries. If
 * so, the sprite turns opaque and bounces; if not, it stays half transparent. Clicking while
 * opaque sets mHouseLevel to 2, saves it and runs IEU, which fills store entries' ids and prices
 * over several frames, shows the added entries and resizes four store areas. Clicking while faded
 * reports how many items are still missing.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
public class Unlock2 : MonoBehaviour
{
    private SpriteRenderer _SR;
    public SpriteRenderer SR
    {
        get
        {
            if (_SR == null)
                _SR = GetComponent<SpriteRenderer>();
            return _SR;
        }
    }
    void Start()
    {
        StartCoroutine(IED());
    }
    IEnumerator IED()
    {
        // Polls once a second until isOver is true, always waiting at least one second first.
        do
        {
            yield return new WaitForSeconds(1);
        } while (!MasterHouseController.insrance.isOver);
        while (true)
        {
            if (MasterHouseController.insrance.oneCol.Count + MasterHouseController.insrance.twoCol.Count+ MasterHouseController.insrance.threeCol.Count >= 15)
            {
                SR.color = new Color(1, 1, 1, 1);
                Vector3 initLocalPos = transform.localPosition;
                float a = 0.5f;
                float w = 4 * Mathf.PI;
                float time1 = 0;
                // Offset is up * a * |sin(4πt)|; |sin| repeats every 0.25 s, so the 0.5 s loop
                // gives two hops. Each frame lowers a by t*dt, about t²/2 in total, so a is near
                // 0.375 at the end.
                do
                {
                    yield return null;
                    time1 += Time.deltaTime;
                    a = a - time1 * Time.deltaTime;
                    transform.localPosition = initLocalPos + Vector3.up * a * Mathf.Abs(Mathf.Sin(w * time1));
                } while (time1 <= 0.5f);
                // Restores the stored position so repeated bounces do not drift.
                transform.localPosition = initLocalPos;
            }
            else
            {
                SR.color = new Color(1, 1, 1, 0.5f);
            }
            // While the count stays at 15 or more, the bounce repeats after each one-second pause.
            yield return new WaitForSeconds(1);
        }
    }
    private void OnMouseUp()
    {
        // The opaque colour is the unlock flag. It equals Color.white only when the last check met
        // the threshold.
        if (SR.color==Color.white)
        {
            // Sets level 2 without checking the current level.
            MasterHouseController.insrance.onlyNumId.mHouseLevel = 2;
            MasterHouseController.insrance.SaveOnlyNumIdDic(MasterHouseController.insrance.onlyNumId);
            HintsParent.instance.ShowHintText1("解锁成功!");
            StartCoroutine(IEU());
            // Matches Wall.WallId, which keeps Sun2 hidden while wall 9100 is in use.
            if (Wall.instacne.WallId!=9100)
            {
                Wall.instacne.Sun2.SetActive(true);
            }
        }
        else
        {
            // Remaining count, e.g. 11 placed gives 15 - 11 = 4.
            string a = "还需要摆放" + (15 - MasterHouseController.insrance.oneCol.Count - MasterHouseController.insrance.twoCol.Count-MasterHouseController.insrance.threeCol.Count) + "件物品!";
            HintsParent.instance.ShowHintText1(a);
        }
    }
    /// <summary>
    /// Each entry's idNum is parsed from its name with "HB" removed, e.g. "HB1203" gives 1203, and
    /// its price is looked up in mGriditemDic. The yields between groups spread the work over
    /// several frames.
    /// </summary>
    IEnumerator IEU()
    {
        HouseBuyItem houseBuyItem;
        // The first four groups update entries below index 12, 6, 9 and 9 without changing their
        // visibility.
        for (int i = 0; i < 12; i++)
        {
            houseBuyItem = HouseStorePanelS.instance.FItems[i];
            houseBuyItem.idNum = System.Convert.ToInt32(houseBuyItem.name.Replace("HB", ""));
            houseBuyItem.NeedCoinNum = MasterHouseUIController.mGriditemDic[houseBuyItem.idNum].price;
        }
        yield return null;
        for (int i = 0; i < 6; i++)
        {
            houseBuyItem = HouseStorePanelS.instance.AItems[i];
            houseBuyItem.idNum = System.Convert.ToInt32(houseBuyItem.name.Replace("HB", ""));
            houseBuyItem.NeedCoinNum = MasterHouseUIController.mGriditemDic[houseBuyItem.idNum].price;
        }
        yield return null;
        for (int i = 0; i < 9; i++)
        {
            houseBuyItem = HouseStorePanelS.instance.DItems[i];
            houseBuyItem.idNum = System.Convert.ToInt32(houseBuyItem.name.Replace("HB", ""));
            houseBuyItem.NeedCoinNum = MasterHouseUIController.mGriditemDic[houseBuyItem.idNum].price;
        }
        yield return null;
        for (int i = 0; i < 9; i++)
        {
            houseBuyItem = HouseStorePanelS.instance.OItems[i];
            houseBuyItem.idNum = System.Convert.ToInt32(houseBuyItem.name.Replace("HB", ""));
            houseBuyItem.NeedCoinNum = MasterHouseUIController.mGriditemDic[houseBuyItem.idNum].price;
        }
        yield return null;
        // These groups also activate each entry's parent: FItems 12 to 32, AItems 6 to 17, DItems
        // 9 to 41 and OItems 9 to 23.
        for (int i = 12; i < 33; i++)
        {
            houseBuyItem = HouseStorePanelS.instance.FItems[i];
            houseBuyItem.idNum = System.Convert.ToInt32(houseBuyItem.name.Replace("HB", ""));
            houseBuyItem.NeedCoinNum = MasterHouseUIController.mGriditemDic[houseBuyItem.idNum].price;
            houseBuyItem.transform.parent.gameObject.SetActive(true);
        }
        yield return null;
        for (int i = 6; i < 18; i++)
        {
            houseBuyItem = HouseStorePanelS.instance.AItems[i];
            houseBuyItem.idNum = System.Convert.ToInt32(houseBuyItem.name.Replace("HB", ""));
            houseBuyItem.NeedCoinNum = MasterHouseUIController.mGriditemDic[houseBuyItem.idNum].price;
            houseBuyItem.transform.parent.gameObject.SetActive(true);
        }
        yield return null;
        for (int i = 9; i < 42; i++)
        {
            houseBuyItem = HouseStorePanelS.instance.DItems[i];
            houseBuyItem.idNum = System.Convert.ToInt32(houseBuyItem.name.Replace("HB", ""));
            houseBuyItem.NeedCoinNum = MasterHouseUIController.mGriditemDic[houseBuyItem.idNum].price;
            houseBuyItem.transform.parent.gameObject.SetActive(true);
        }
        yield return null;
        for (int i = 9; i < 24; i++)
        {
            houseBuyItem = HouseStorePanelS.instance.OItems[i];
            houseBuyItem.idNum = System.Convert.ToInt32(houseBuyItem.name.Replace("HB", ""));
            houseBuyItem.NeedCoinNum = MasterHouseUIController.mGriditemDic[houseBuyItem.idNum].price;
            houseBuyItem.transform.parent.gameObject.SetActive(true); 
        }
        // Hides the marker's parent once the store is updated.
        transform.parent.gameObject.SetActive(false);
        // Sets fixed content heights, at width 719, sized for the enlarged lists.
        HouseStorePanelS.instance.fadoRectTras[0].sizeDelta = new Vector2(719, 3230);
        HouseStorePanelS.instance.fadoRectTras[1].sizeDelta = new Vector2(719, 1780);
        HouseStorePanelS.instance.fadoRectTras[2].sizeDelta = new Vector2(719, 4100);
        HouseStorePanelS.instance.fadoRectTras[3].sizeDelta = new Vector2(719, 2360);
    }
}
