/*
 * On release, confirms a building move, but only while the shared shadow is green. On success it
 * hides the shadow and move panel and calls RepertoryPanel.SaveItem(114, -1). It then sets the
 * house's z and sorting order and records its position in onlyNumId under the house's object name.
 * Finally it saves that record. Otherwise it only logs.
 */
using UnityEngine;

public class HouseYesButton : MonoBehaviour
{
    private void OnMouseUp()
    {
        // Green is the colour HouseMove sets for an accepted spot and HouseNoButton sets on
        // cancel.
        if (GameController.instance.HouseShadowSR.color == Color.green)
        {
            GameController.instance.HouseShadowSR.transform.position = Vector3.up * 100;
            HouseMoveUI.instance.transform.position = Vector3.up * 100;
            RepertoryPanel.instance.SaveItem(114, -1);
            // Z is derived from x as (-x - 40) / 10: x = 0 gives z = -4 and x = 10 gives z = -5,
            // so buildings further right get lower z.
            HouseMoveUI.instance.nowHouseMove.transform.position=new Vector3(HouseMoveUI.instance.nowHouseMove.transform.position.x,
                HouseMoveUI.instance.nowHouseMove.transform.position.y,
                (-HouseMoveUI.instance.nowHouseMove.transform.position.x-40)/10);
            // Same mapping as elsewhere: y = 8.5 gives 340 - (int)255 = 85.
            HouseMoveUI.instance.nowHouseMove.SR.sortingOrder = 340 - (int)(340 * ((HouseMoveUI.instance.nowHouseMove.transform.position.y + 17f) / 34));
            switch (HouseMoveUI.instance.nowHouseMove.name)
            {
                case "Storehouse":
                    GameController.instance.onlyNumId.ckPos = HouseMoveUI.instance.nowHouseMove.transform.position;
                    break;
                case "Unclockhouse":
                    GameController.instance.onlyNumId.sysPos = HouseMoveUI.instance.nowHouseMove.transform.position;
                    // Child orders here come from each house type's singleton renderer rather than
                    // from nowHouseMove.SR.
                    UnclockHouse.instance.S1.sortingOrder = UnclockHouse.instance.SR.sortingOrder + 1;
                    UnclockHouse.instance.S2.sortingOrder = UnclockHouse.instance.SR.sortingOrder + 1;
                    break;
                case "DingDanhouse":
                    GameController.instance.onlyNumId.ddPos = HouseMoveUI.instance.nowHouseMove.transform.position;
                    SpriteRenderer[] allChildSR = HouseMoveUI.instance.nowHouseMove.GetComponent<DingDanHouse>().allChildSR;
                    for (int i = 0; i < allChildSR.Length; i++)
                    {
                        allChildSR[i].sortingOrder = HouseMoveUI.instance.nowHouseMove.SR.sortingOrder + 1;
                    }
                    break;
                case "ShangDianhouse":
                    GameController.instance.onlyNumId.sdPos = HouseMoveUI.instance.nowHouseMove.transform.position;
                    break;
                case "ZhuRenhouse":
                    GameController.instance.onlyNumId.zrfPos = HouseMoveUI.instance.nowHouseMove.transform.position;
                    ZhuRenHouse.instance.Fx.sortingOrder = ZhuRenHouse.instance.SR.sortingOrder + 1;
                    ZhuRenHouse.instance.Yf.sortingOrder = ZhuRenHouse.instance.SR.sortingOrder + 1;
                    break;
                case "JingLinghouse":
                    GameController.instance.onlyNumId.jlfPos = HouseMoveUI.instance.nowHouseMove.transform.position;
                    JingLingHouse.instance.Fan.sortingOrder = JingLingHouse.instance.SR.sortingOrder + 1;
                    // This path places the spirit 1.8 right, 1.5 below and 0.1 lower in z, an
                    // offset different from the one HouseMove uses on drop. The spirit is then
                    // sorted by its own y.
                    ElderSpirit.instance.transform.position =
                        new Vector3(JingLingHouse.instance.transform.position.x + 1.8f,
                        JingLingHouse.instance.transform.position.y - 1.5f, JingLingHouse.instance.transform.position.z - 0.1f);
                    ElderSpirit.instance.SR.sortingOrder =
                        340 - (int)(340 * ((ElderSpirit.instance.transform.position.y+17f) / 34));
                    break;
                default:
                    break;
            }
            // Saving happens only after this house's position field has been written.
            GameController.instance.SaveOnlyNumIdDic(GameController.instance.onlyNumId);
            print("放置成功");
        }
        else
        {
            print("位置空间不足");
        }
    }
}
