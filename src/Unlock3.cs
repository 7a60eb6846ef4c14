/*
 * Drives the unlock marker for house level 3. It works like the level-2 marker, with three
 * differences: it needs 30 placed items, it accepts a click only when the saved level is already
 * 2, and it opens more store entries. After isOver, a coroutine checks the combined count once per
 * second, bouncing the opaque sprite or keeping it half transparent. A valid click raises
 * mHouseLevel to 3, saves it and runs IEDD over several frames.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
public class Unlock3 : MonoBehaviour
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
        // Waits in one-second steps until the controller's isOver flag is set.
        do
        {
            yield return new WaitForSeconds(1);
        } while (!MasterHouseController.insrance.isOver);
        while (true)
        {
            // Threshold is 30 combined entries across the three lists.
            if (MasterHouseController.insrance.oneCol.Count + MasterHouseController.insrance.twoCol.Count + MasterHouseController.insrance.threeCol.Count >= 30)
            {
                SR.color = new Color(1, 1, 1, 1);
                Vector3 initLocalPos = transform.localPosition;
                float a = 0.5f;
                float w = 4 * Mathf.PI;
                float time1 = 0;
                // Two hops in 0.5 s, since |sin(4πt)| repeats every 0.25 s. The height a starts at
                // 0.5 and shrinks by t*dt per frame, ending near 0.375.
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
            // While the count stays at 30 or more, the bounce repeats after each one-second pause.
            yield return new WaitForSeconds(1);
        }
    }

    private void OnMouseUp()
    {
        // The opaque colour means the last check met the threshold.
        if (SR.color==Color.white)
        {
            // Levels must be unlocked in order, so level 3 requires level 2 to have been saved.
            // Unlike the level-2 marker, this path does not touch Sun2.
            if (MasterHouseController.insrance.onlyNumId.mHouseLevel==2)
            {
                MasterHouseController.insrance.onlyNumId.mHouseLevel = 3;
                MasterHouseController.insrance.SaveOnlyNumIdDic(MasterHouseController.insrance.onlyNumId);
                HintsParent.instance.ShowHintText1("解锁成功!");
                StartCoroutine(IEDD());
            }
            else
            {
                HintsParent.instance.ShowHintText1("请先解锁另外一块");
            }
        }
        else
        {
            // Remaining count, e.g. 22 placed gives 30 - 22 = 8.
            string a = "还需要摆放" + (30 - MasterHouseController.insrance.oneCol.Count - MasterHouseController.insrance.twoCol.Count - MasterHouseController.insrance.threeCol.Count) + "件物品!";
            HintsParent.instance.ShowHintText1(a);
        }
    }

    /// <summary>
    /// Repeats the level-2 store refresh and then opens a further set. Each entry's idNum comes
    /// from its name with "HB" removed and its price from mGriditemDic, with yields between most
    /// groups to spread the work across frames.
    /// </summary>
    IEnumerator IEDD()
    {
        HouseBuyItem houseBuyItem;
        // These four groups only refresh entries below index 12, 6, 9 and 9, leaving their
        // visibility unchanged.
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
        // Activates the level-2 ranges: FItems 12 to 32, AItems 6 to 17, DItems 9 to 41 and OItems
        // 9 to 23.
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
        // No yield separates this from the previous group, so both run in the same frame.
        // Activates FItems 33 to 44.
        for (int i = 33; i < 45; i++)
        {
            houseBuyItem = HouseStorePanelS.instance.FItems[i];
            houseBuyItem.idNum = System.Convert.ToInt32(houseBuyItem.name.Replace("HB", ""));
            houseBuyItem.NeedCoinNum = MasterHouseUIController.mGriditemDic[houseBuyItem.idNum].price;
            houseBuyItem.transform.parent.gameObject.SetActive(true);
        }
        yield return null;
        // Further level-3 ranges: AItems 18 to 22, DItems 42 to 73 and OItems 24 to 42.
        for (int i = 18; i < 23; i++)
        {
            houseBuyItem = HouseStorePanelS.instance.AItems[i];
            houseBuyItem.idNum = System.Convert.ToInt32(houseBuyItem.name.Replace("HB", ""));
            houseBuyItem.NeedCoinNum = MasterHouseUIController.mGriditemDic[houseBuyItem.idNum].price;
            houseBuyItem.transform.parent.gameObject.SetActive(true);
        }
        yield return null;
        for (int i = 42; i < 74; i++)
        {
            houseBuyItem = HouseStorePanelS.instance.DItems[i];
            houseBuyItem.idNum = System.Convert.ToInt32(houseBuyItem.name.Replace("HB", ""));
            houseBuyItem.NeedCoinNum = MasterHouseUIController.mGriditemDic[houseBuyItem.idNum].price;
            houseBuyItem.transform.parent.gameObject.SetActive(true);
        }
        yield return null;
        for (int i = 24; i < 43; i++)
        {
            houseBuyItem = HouseStorePanelS.instance.OItems[i];
            houseBuyItem.idNum = System.Convert.ToInt32(houseBuyItem.name.Replace("HB", ""));
            houseBuyItem.NeedCoinNum = MasterHouseUIController.mGriditemDic[houseBuyItem.idNum].price;
            houseBuyItem.transform.parent.gameObject.SetActive(true);
        }
        // Hides the marker's parent once every range is updated.
        transform.parent.gameObject.SetActive(false);
        // Fixed content heights, at width 719, larger than the level-2 values to fit the extra
        // entries.
        HouseStorePanelS.instance.fadoRectTras[0].sizeDelta = new Vector2(719, 4390);
        HouseStorePanelS.instance.fadoRectTras[1].sizeDelta = new Vector2(719, 2360);
        HouseStorePanelS.instance.fadoRectTras[2].sizeDelta = new Vector2(719, 7290);
        HouseStorePanelS.instance.fadoRectTras[3].sizeDelta = new Vector2(719, 4390);
    }
}
