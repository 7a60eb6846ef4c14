/*
 * When the pointer enters, raises the shared right-card flag, turns the held tempGO about its
 * local y axis, shifts its parts in z and shows LeftObj.
 */
using UnityEngine;

public class RightObj : MonoBehaviour {

   
    private void OnMouseEnter()
    {

        print("RRRRRRRRRR");
        MasterHouseController.useCardRight = true;

        if (MasterHouseController.insrance.tempGO!=null)
        {
            MasterHouseController.insrance.tempGO.transform.Rotate(Vector3.down * 180);

            FADOItemChild[] allChild = MasterHouseController.insrance.tempGO.GetComponentsInChildren<FADOItemChild>();

            foreach (var c in allChild)
            {
                // Example: local z 0.05 becomes 0.03, while 0.01 stays 0.01 because the absolute
                // value folds the negative back.
                c.transform.localPosition = new Vector3(c.transform.localPosition.x, c.transform.localPosition.y, Mathf.Abs(c.transform.localPosition.z-0.02f));

            }

        }
        MaterHCameraMS.instance.LeftObj.SetActive(true);
    }

   
}
