/*
 * Turns the dragged item around the moment the pointer enters this object, then deactivates this
 * object so the flip happens once until it is re-enabled.
 */
using UnityEngine;

public class LeftObj : MonoBehaviour
{
    private void OnMouseEnter()
    {
        MasterHouseController.useCardRight = false;

        if (MasterHouseController.insrance.tempGO != null)
        {
            MasterHouseController.insrance.tempGO.transform.Rotate(Vector3.down * 180);

            FADOItemChild[] fiCs = MasterHouseController.insrance.tempGO.GetComponentsInChildren<FADOItemChild>();
            foreach (FADOItemChild i in fiCs)
            {
                // Mirrors each child's depth to a negative value: z = 0.05 becomes -0.03, and z =
                // 0.01 becomes -0.01.
                i.transform.localPosition = new Vector3(i.transform.localPosition.x, i.transform.localPosition.y, -Mathf.Abs(i.transform.localPosition.z-0.02f));
            }
        }
        gameObject.SetActive(false);
    }
}
