/*
 * On release, cancels a building move. The house in HouseMoveUI.nowHouseMove returns to its
 * initPos and gets its sorting order back, and the shadow and move panel are parked out of view.
 * Nothing is saved.
 */
using UnityEngine;

public class HouseNoButton : MonoBehaviour
{
    private void OnMouseUp()
    {
        print("回到原来位置,取消建筑移动卡的使用");
        HouseMoveUI.instance.nowHouseMove.transform.position = HouseMoveUI.instance.nowHouseMove.initPos;
        // Same y-to-order mapping as HouseMove, so y = 0 again gives 170.
        HouseMoveUI.instance.nowHouseMove.SR.sortingOrder =340 - (int)(340 * ((HouseMoveUI.instance.nowHouseMove.transform.position.y + 17f) / 34));
        // Resetting the shadow to green leaves it in the state HouseYesButton accepts.
        GameController.instance.HouseShadowSR.color = Color.green;
        GameController.instance.HouseShadowSR.transform.position = Vector3.up * 100;
        HouseMoveUI.instance.transform.position = Vector3.up * 100;
        // Child sprites go one order above the restored house so they stay in front of it.
        switch (HouseMoveUI.instance.nowHouseMove.name)
        {
            case "Unclockhouse":
                UnclockHouse.instance.S1.sortingOrder = HouseMoveUI.instance.nowHouseMove.SR.sortingOrder + 1;
                UnclockHouse.instance.S2.sortingOrder = HouseMoveUI.instance.nowHouseMove.SR.sortingOrder + 1;
                break;
            case "DingDanhouse":
                SpriteRenderer[] allChildSR = HouseMoveUI.instance.nowHouseMove.GetComponent<DingDanHouse>().allChildSR;
                for (int i = 0; i < allChildSR.Length; i++)
                {
                    allChildSR[i].sortingOrder = HouseMoveUI.instance.nowHouseMove.SR.sortingOrder + 1;
                }
                break;
            case "ZhuRenhouse":
                ZhuRenHouse.instance.Fx.sortingOrder = HouseMoveUI.instance.nowHouseMove.SR.sortingOrder + 1;
                ZhuRenHouse.instance.Yf.sortingOrder = HouseMoveUI.instance.nowHouseMove.SR.sortingOrder + 1;
                break;
            case "JingLinghouse":
                JingLingHouse.instance.Fan.sortingOrder = HouseMoveUI.instance.nowHouseMove.SR.sortingOrder + 1;
                break;

            default:
                break;
        }
    }
}
