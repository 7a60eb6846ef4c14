/*
 * Exposes the Awake instance and the house the move buttons act on.
 */
using UnityEngine;

public class HouseMoveUI : MonoBehaviour
{
    public static HouseMoveUI instance;
    public HouseMove nowHouseMove;
    private void Awake()
    {
        instance = this;
    }
}
