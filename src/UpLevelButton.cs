/*
 * Starts a livestock house upgrade from the info canvas. A house at level 3 gets a max-level hint,
 * and one without canUpLevel gets a not-enough-experience hint. Otherwise the coin button is shown
 * with a price from GameController.livestockHouseUpgrade, and this button and the experience
 * slider are hidden, leaving NeedCoinButton to take payment and raise the level.
 */
using UnityEngine;
using UnityEngine.UI;

public class UpLevelButton : MonoBehaviour
{
    public static UpLevelButton instance;
    private void Awake()
    {
        instance = this;
    }

    private Text _ChildText;
    public Text ChildText
    {
        get
        {
            if (_ChildText)
            {
                return _ChildText;
            }
            // This lookup needs a child named Text, and caching it avoids repeating the Find.
            _ChildText = transform.Find("Text").GetComponent<Text>();
            return _ChildText;
        }
    }

    private void OnMouseUp()
    {
        // Level 3 is checked first, so a maxed house never shows a price even if canUpLevel is
        // set.
        if (LivestockHouseInfoCanvas.instance.targetLivestockHouse.myLevel == 3)
        {
            HintsParent.instance.ShowHintText("已经满级了！");
            return;
        }
        if (LivestockHouseInfoCanvas.instance.targetLivestockHouse.canUpLevel)
        {
            LivestockHouseInfoCanvas.instance.NeedCoinButton.gameObject.SetActive(true);
            // The price table row follows the house type, from 0 for chickenHouse to 5 for
            // alpacaHouse in the order below. Column 2 is used at level 1 and column 3 at any
            // other level below 3; for example, a cowHouse at level 2 reads [1, 3]. A type with no
            // case leaves CoinNum at whatever it last held.
            switch (LivestockHouseInfoCanvas.instance.targetLivestockHouse.livestockHouseType)
            {
                case LivestockHouseType.chickenHouse:
                    if (LivestockHouseInfoCanvas.instance.targetLivestockHouse.myLevel == 1)
                    {
                        NeedCoinButton.instance.CoinNum = GameController.livestockHouseUpgrade[0, 2];
                    }
                    else
                    {
                        NeedCoinButton.instance.CoinNum = GameController.livestockHouseUpgrade[0, 3];
                    }
                    break;
                case LivestockHouseType.cowHouse:
                    if (LivestockHouseInfoCanvas.instance.targetLivestockHouse.myLevel == 1)
                    {
                        NeedCoinButton.instance.CoinNum = GameController.livestockHouseUpgrade[1, 2];
                    }
                    else
                    {
                        NeedCoinButton.instance.CoinNum = GameController.livestockHouseUpgrade[1, 3];
                    }
                    break;
                case LivestockHouseType.beeHouse:
                    if (LivestockHouseInfoCanvas.instance.targetLivestockHouse.myLevel == 1)
                    {
                        NeedCoinButton.instance.CoinNum = GameController.livestockHouseUpgrade[2, 2];
                    }
                    else
                    {
                        NeedCoinButton.instance.CoinNum = GameController.livestockHouseUpgrade[2, 3];
                    }
                    break;
                case LivestockHouseType.pigHouse:
                    if (LivestockHouseInfoCanvas.instance.targetLivestockHouse.myLevel == 1)
                    {
                        NeedCoinButton.instance.CoinNum = GameController.livestockHouseUpgrade[3, 2];
                    }
                    else
                    {
                        NeedCoinButton.instance.CoinNum = GameController.livestockHouseUpgrade[3, 3];
                    }
                    break;
                case LivestockHouseType.sheepHouse:
                    if (LivestockHouseInfoCanvas.instance.targetLivestockHouse.myLevel == 1)
                    {
                        NeedCoinButton.instance.CoinNum = GameController.livestockHouseUpgrade[4, 2];
                    }
                    else
                    {
                        NeedCoinButton.instance.CoinNum = GameController.livestockHouseUpgrade[4, 3];
                    }
                    break;
                case LivestockHouseType.alpacaHouse:
                    if (LivestockHouseInfoCanvas.instance.targetLivestockHouse.myLevel == 1)
                    {
                        NeedCoinButton.instance.CoinNum = GameController.livestockHouseUpgrade[5, 2];
                    }
                    else
                    {
                        NeedCoinButton.instance.CoinNum = GameController.livestockHouseUpgrade[5, 3];
                    }
                    break;
            }
            // Hiding this button and the slider leaves the coin button as the next step; a
            // successful payment then closes the whole canvas.
            gameObject.SetActive(false);
            LivestockHouseInfoCanvas.instance.ExpSlider.gameObject.SetActive(false);
        } else
        {
            HintsParent.instance.ShowHintText("经验不够升级！");
        }
    }
}
