/*
 * Clicking flips the IsRight flag of the selected decoration, preferring targetOODressMove over
 * targetTTDressMove.
 */
using UnityEngine;

public class RotateBut : MonoBehaviour
{
    private void OnMouseDown()
    {
        if (DynamicCController.instance.targetOODressMove != null)
        {
            // Type 0 pieces are lake surfaces, as the logged message says, so they are left
            // unrotated.
            if (DynamicCController.instance.targetOODressMove.mapDressType == 0)
            {
                print("湖面不能旋转");
                return;
            }
            DynamicCController.instance.targetOODressMove.IsRight = !DynamicCController.instance.targetOODressMove.IsRight;
            var rCs = DynamicCController.instance.targetOODressMove.rCS;
        }
        else
        {
            DynamicCController.instance.targetTTDressMove.IsRight = !DynamicCController.instance.targetTTDressMove.IsRight;
            var rCs = DynamicCController.instance.targetTTDressMove.rCS;
        }
    }
}
