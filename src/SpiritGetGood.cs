/*
 * Flies a collected item to the storehouse button and then returns it to the pool. GoodMove makes
 * the button visible, resets its timer and starts the flight. The flight first grows and lifts the
 * item, then bounces it, and finally homes in on the button while following camera movement.
 * Arrival sets the button's isGetFruit flag.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


public class SpiritGetGood : MonoBehaviour
{
    public int goodId;

    public void GoodMove()
    {
        StorehouseButtonScript.t = 0;
        if (!UIController.instance.storehouseButton.gameObject.activeSelf)
        {
            UIController.instance.storehouseButton.gameObject.SetActive(true);
        }
        StartCoroutine(IEMove());
    }


    /// <summary>
    /// 获得好东西的  移动
    /// </summary>
    /// <returns></returns>
    IEnumerator IEMove()
    {
        transform.localScale = Vector3.zero;
        float t = 0;
        do
        {
            yield return null;
            t += Time.deltaTime;
            transform.position += Vector3.up * t * 0.04f;
            // Scale grows as 7t³, which reaches about 1.5 once t passes 0.6.
            transform.localScale = Vector3.one * t * t * t * 7;
        } while (t <= 0.6f);

        yield return new WaitForSeconds(0.1f);

        do
        {
            yield return null;
            // Counting t back down to zero while still moving up makes the lift slow to a stop.
            t -= Time.deltaTime; transform.position += Vector3.up * t * 0.02f;
        } while (t >= 0);

        t = 0;
        do
        {
            yield return null;
            t += Time.deltaTime; transform.position += Vector3.down * t * 0.03f;
        } while (t <= 0.15f);

        do
        {
            yield return null;
            t -= Time.deltaTime; transform.position += Vector3.down * t * 0.03f;
        } while (t >= 0);


        t = 8;
        Vector3 initCameraPos = GameController.mainCamera.transform.position;
        do
        {
            yield return null;
            // Shifting by how far the camera moved since the last frame keeps the item in the same
            // place on screen while the camera moves.
            transform.position += (GameController.mainCamera.transform.position - initCameraPos);
            initCameraPos = GameController.mainCamera.transform.position;


            Vector3 thisDir;
            // While t is above 2, speed scales with the remaining distance and t drops by 0.1 per
            // frame, going from 8 to 2 in about 60 frames. After that the item moves at a fixed 2
            // units per second.
            if (t > 2)
            {
              thisDir= (CameraMoveAndSize.storeButtonObj.transform.position - transform.position);   
                 t -= 0.1f;
            }
            else
            {
               thisDir = (CameraMoveAndSize.storeButtonObj.transform.position - transform.position).normalized;
            }

            transform.localScale -= Vector3.one * Time.deltaTime;
            transform.position += (thisDir * t * Time.deltaTime);


        } while (Vector3.Distance(transform.position, CameraMoveAndSize.storeButtonObj.transform.position) >= 0.3f);

        StorehouseButtonScript.isGetFruit = true;
        PoolManager.Destroy(this.gameObject);


    }

}
