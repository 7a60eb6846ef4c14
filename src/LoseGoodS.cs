/*
 * Flies a collected item to the storehouse button when enabled, and either shows that button or
 * resets its hide timer. The item follows camera movement during the flight. On arrival it sets
 * StorehouseButtonScript.isGetFruit so the button bounces, then destroys itself.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 倒下的好物最后需要落到仓库
/// </summary>
public class LoseGoodS : MonoBehaviour
{

    private void OnEnable()
    {
        StartCoroutine(IEM());
        if (!UIController.instance.storehouseButton.gameObject.activeSelf)
        {
            UIController.instance.storehouseButton.gameObject.SetActive(true);
        } else
        {
            StorehouseButtonScript.t = 0;//让仓库按钮再次显示
        }
    }
    private IEnumerator IEM()
    {
        float t = 4;
        yield return new WaitForSeconds(Random.Range(0f, 0.5f));
        Vector3 initCameraPos = GameController.mainCamera.transform.position;
        while (true)
        {
            yield return null;
            //在这一时间段内需要关于相机的坐标进行改变
            transform.position += GameController.mainCamera.transform.position - initCameraPos;
            initCameraPos = GameController.mainCamera.transform.position;

            Vector3 dir;
            // For about 50 frames t drops from 4 toward 1.5, and speed is proportional to the
            // remaining distance. After that the item moves at a fixed 2 × t, about 3 units per
            // second.
            if (t > 1.5f)
            {
                dir = CameraMoveAndSize.storeButtonObj.transform.position - transform.position;
                t -= 0.05f;
            }
            else
            {
                dir = (CameraMoveAndSize.storeButtonObj.transform.position - transform.position).normalized * 2;
            }
            transform.position += dir * t * Time.deltaTime;
            if (Vector3.Distance(transform.position, CameraMoveAndSize.storeButtonObj.transform.position) < 0.3f)
            {
                break;
            }
        }
        StorehouseButtonScript.isGetFruit = true;
        Destroy(gameObject);
    }
}
