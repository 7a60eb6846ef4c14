/*
 * Pays for a livestock house upgrade. The price shown in CoinText, which UpLevelButton sets, is
 * read back through CoinNum. If the player has that many coins, the price is deducted, the target
 * house's level rises, canUpLevel is cleared and the info canvas closes; otherwise a hint is
 * shown.
 */
using UnityEngine;
using UnityEngine.UI;

public class NeedCoinButton : MonoBehaviour
{
    public static NeedCoinButton instance;
    private void Awake()
    {
        instance = this;
    }

    private Text _CoinText;
    public Text CoinText
    {
        get
        {
            if (_CoinText)
            {
                return _CoinText;
            }
            _CoinText = transform.Find("CoinText").GetComponent<Text>();
            return _CoinText;
        }
    }
    public int CoinNum
    {
        get
        {
            return System.Convert.ToInt32(CoinText.text);
        }
        set
        {
            CoinText.text = value.ToString();
        }
    }

    private void OnMouseUp()
    {
        // An equal balance is enough and leaves zero coins.
        if (UIController.instance.coinNum >= CoinNum)
        {
            UIController.instance.coinNum -= CoinNum;
            LivestockHouseInfoCanvas.instance.targetLivestockHouse.myLevel++;
            LivestockHouseInfoCanvas.instance.targetLivestockHouse.canUpLevel = false;
            LivestockHouseInfoCanvas.instance.gameObject.SetActive(false);
            HintsParent.instance.ShowHintText("升级成功！");
        } else
        {
            HintsParent.instance.ShowHintText("金币不够！");
        }
    }
}
