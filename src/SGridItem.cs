/*
 * One cell of the special sell grid, found by its parent's name, with its price and remaining
 * stock. Clicking a cell that still has stock makes it SpecialSellPanel.instance.targetSGridItem
 * and starts the buy animation; SellBGPanel then reads its price and stock through this component.
 * Writing CanBuyNum saves the whole SpecialSellPanel.sGridItemDic to disk when
 * SpecialSellPanel.canSave is set. MoveDown drops the cell in from above with a bounce and counts
 * finished cells on SpecialSellPanel.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
public class SGridItem : MonoBehaviour, IPointerClickHandler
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

    private Text _BuyOneCoinText;
    public Text BuyOneCoinText
    {
        get
        {
            if (_BuyOneCoinText == null)
            {
                _BuyOneCoinText = transform.Find("BuyOneCoinText").GetComponent<Text>();
            }
            return _BuyOneCoinText;
        }
    }
    /// <summary>
    /// The price is held only in the text; the getter parses it, so text that is not an integer
    /// makes Convert.ToInt32 throw FormatException.
    /// </summary>
    public int BuyOneCoin
    {
        get
        {
            return Convert.ToInt32(BuyOneCoinText.text);
        }
        set
        {
            BuyOneCoinText.text = value + "";
        }
    }
    private GameObject _Image;
    public GameObject Image
    {
        get
        {
            if (_Image == null)
            {
                _Image = transform.Find("Image").gameObject;
            }
            return _Image;
        }
    }
    private int _BuyOneCoin;
    private int _CanBuynum;
    public int CanBuyNum
    {
        get
        {
            return _CanBuynum;
        }
        set
        {
            // The dictionary entry is updated before serializing so the written JSON already
            // carries the new count; the whole dictionary is rewritten on every set.
            if (SpecialSellPanel.canSave)
            {
                SpecialSellPanel.sGridItemDic[sGridNum].canBuyNum = value;

                string homeJson = JsonUtility.ToJson(new Serialization<int, SGridItemInfo>(SpecialSellPanel.sGridItemDic));
                System.IO.File.WriteAllText(DontDisScript.path + "/SGridItemDic" + DontDisScript.dicType, homeJson);
            }
            _CanBuynum = value;
        }
    }
    public int sGridNum;
    public int sellGoodId;
    void Awake()
    {
        // The parent must be named "SGrid" followed by a number, e.g. "SGrid3" gives slot 3, which
        // keys the saved dictionary and staggers MoveDown.
        sGridNum = Convert.ToInt32(transform.parent.name.Replace("SGrid", ""));
    }
    #region 
    public void OnPointerClick(PointerEventData eventData)
    {
        //点击商品，进行购买
        if (CanBuyNum == 0)
        {
            print("不能购买了");
            HintsParent.instance.ShowHintText("物品已售完，请下次购买！");
            return;
        }
        SpecialSellPanel.instance.targetSGridItem = this;
        SpecialSellPanel.instance.ShowBuyAnim();
    }
    public void MoveDown()
    {
        StartCoroutine(IED());
    }
    IEnumerator IED()
    {
        BuyOneCoinText.gameObject.SetActive(false);
        Image.SetActive(false);
        float speed = 1;
        transform.localPosition = Vector3.up * 1000;
        // Cells fall in order of slot number: slot 3 waits 0.6 seconds.
        yield return new WaitForSeconds(sGridNum * 0.2f);
        // Speed grows by one each frame, so the fall accelerates; the loop runs until local y
        // drops below zero and the next line snaps the cell to its rest position.
        do
        {
            yield return null;
            speed += 1;
            transform.position += Vector3.down * speed;
        } while (transform.localPosition.y >= 0);
        transform.localPosition = Vector3.zero;
        // Height is a times |sin(4πt)| for half a second; |sin| repeats every 0.25 seconds, giving
        // two hops, and a only falls by about t²/2, ending near 9.875.
        float a = 10;
        float w = Mathf.PI * 4;
        float time1 = 0;
        do
        {
            yield return null;
            time1 += Time.deltaTime;
            a -= time1 * Time.deltaTime;
            transform.localPosition = Vector3.up * a * Mathf.Abs(Mathf.Sin(w * time1));
        } while (time1 <= 0.5f);
        transform.localPosition = Vector3.zero;
        BuyOneCoinText.gameObject.SetActive(true);
        Image.SetActive(true);
        // Each finished cell bumps refreshNum; when it reaches
        // GameController.instance.onlyNumId.shopSGridActiveNum, the refresh is marked finished.
        SpecialSellPanel.instance.refreshNum++;
        if (SpecialSellPanel.instance.refreshNum == GameController.instance.onlyNumId.shopSGridActiveNum)
        {
            SpecialSellPanel.instance.isOnRefresh = false;
        }
    }
    #endregion
}
