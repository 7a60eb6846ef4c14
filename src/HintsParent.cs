/*
 * Owns the hint layer. It finds two speech texts by child name, caches them, and spawns floating
 * hint bubbles from the pool. ShowHintText and ShowHintText1 create a Hint1 or Hint2 bubble 30
 * units above this object, size it to the message and add it to hintSList. The bubbles remove
 * themselves when their fade ends, and once two are listed the oldest is dropped before a new one
 * is added. ShowHouseHintText restarts the house text's fade with a new message.
 */
using System.Collections.Generic;
using UnityEngine;

public class HintsParent : MonoBehaviour 
{
    public static HintsParent instance;
    void Awake()
    {
        instance = this;
    }
    private Transform _LivestockTextT;
    public Transform LivestockTextT
    {
        get
        {
            if (_LivestockTextT == null)
            {
                _LivestockTextT = transform.Find("LivestockTextT");
            }
            return _LivestockTextT;
        }
    }
    private LivestockText _LText;//长体动物说时
    public LivestockText LText
    {
        get
        {
            if (_LText == null)
            {
                _LText = LivestockTextT.GetComponent<LivestockText>();
            }
            return _LText;
        }
    }
    private Transform _HouseText;
    public Transform HouseText
    {
        get
        {
            if (_HouseText == null)
            {
                _HouseText = transform.Find("HouseText");
            }
            return _HouseText;
        }
    }
    private HouseText _HText;//物体说时
    public HouseText HText
    {
        get
        {
            if (_HText == null)
            {
                _HText = HouseText.GetComponent<HouseText>();
            }
            return _HText;
        }
    }
    /// <summary>
    /// Bubbles on screen, oldest first. Entries are added here and removed by Hint1S and Hint2S
    /// when their fade finishes.
    /// </summary>
    public List<GameObject> hintSList;
    public void ShowHintText(string str)
    {
        if (hintSList.Count < 2)
        {
            //添加，移动
            Hint1S preObj = PoolManager.CreatObj("Prefabs/OtherUIItem/Hint1").GetComponent<Hint1S>();
            preObj.transform.SetParent(transform);
            preObj.transform.localPosition = Vector3.up * 30;
            // Width grows by 42 per character, so a 5-character message gets a 210 by 64 box.
            preObj.RectTran.sizeDelta = new Vector2(str.Length * 42, 64);
            preObj.ChildText.text = str;
            // SetParent keeps the world transform by default, which can change the local scale, so
            // the scale is set back to one afterwards.
            preObj.transform.localScale = Vector3.one;
            hintSList.Add(preObj.gameObject);

        }
        else
        {
            // With two bubbles already listed, the oldest goes back to the pool early so the new
            // one takes its place.
            PoolManager.Destroy(hintSList[0].gameObject);
            hintSList.RemoveAt(0);
            //添加，移动
            Hint1S preObj = PoolManager.CreatObj("Prefabs/OtherUIItem/Hint1").GetComponent<Hint1S>();
            preObj.transform.SetParent(transform);
            preObj.transform.localPosition = Vector3.up * 30;
            preObj.RectTran.sizeDelta = new Vector2(str.Length * 42, 64);
            preObj.ChildText.text = str;
            preObj.transform.localScale = Vector3.one;
            hintSList.Add(preObj.gameObject);
        }
    }
    public void ShowHintText1(string str)
    {
        if (hintSList.Count < 2)
        {
            //添加，移动
            Hint2S preObj = PoolManager.CreatObj("Prefabs/OtherUIItem/Hint2").GetComponent<Hint2S>();
            preObj.transform.SetParent(transform);
            preObj.transform.localPosition = Vector3.up * 30;
            preObj.RectTran.sizeDelta = new Vector2(str.Length * 42, 64);
            preObj.ChildText.text = str;
            preObj.transform.localScale = Vector3.one;
            hintSList.Add(preObj.gameObject);

        }
        else
        {
            PoolManager.Destroy(hintSList[0].gameObject);
            hintSList.RemoveAt(0);
            //添加，移动
            Hint2S preObj = PoolManager.CreatObj("Prefabs/OtherUIItem/Hint2").GetComponent<Hint2S>();
            preObj.transform.SetParent(transform);
            preObj.transform.localPosition = Vector3.up * 30;
            preObj.RectTran.sizeDelta = new Vector2(str.Length * 42, 64);
            preObj.ChildText.text = str;
            preObj.transform.localScale = Vector3.one;
            hintSList.Add(preObj.gameObject);
        }
    }


    public void ShowHouseHintText(string str )
    {
        // Turning the text off first makes the next SetActive(true) fire OnEnable again, so the
        // fade restarts even if a hint is still showing.
        if (HouseText.gameObject.activeSelf)
        {
            HouseText.gameObject.SetActive(false);
        }
        HouseText.gameObject.SetActive(true);
        HText.MyText.text = str;
    }
}
