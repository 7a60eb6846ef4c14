/*
 * Ties edit mode to this object's active state: enabling turns editing on, calls InEdit(false) and
 * vibrates; disabling turns it off, clears NowClick and calls InEdit(true).
 */
using UnityEngine;

public class FourButtonObj : MonoBehaviour
{
    private void OnEnable()
    {
        MasterHouseController.isOnEdit = true;
        MasterHouseUIController.instance.InEdit(false);
        VibrationController.instance.ZRFMediumImpact();
    }
    private void OnDisable()
    {
        MasterHouseController.isOnEdit = false;
        if(MasterHouseController.insrance.NowClick!=null)
        {
            MasterHouseController.insrance.NowClick = null;
        }
        MasterHouseUIController.instance.InEdit(true);
        
    }
}
