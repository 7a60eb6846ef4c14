/*
 * Lets the player page the carnival info panel sideways. Update reads horizontal pointer motion,
 * and each qualifying swipe starts IEM, which eases the panel by 1000 units. While a slide runs,
 * the static isNoMove flag blocks new swipes, and InfoClickS reads the same flag before it closes
 * the panel.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// 狂欢节商品的滑动面板的要求
/// </summary>
public class InfoS : MonoBehaviour
{
    /// <summary>
    /// Despite the name, true means idle: no slide is running, and a new one may start.
    /// </summary>
    public static bool isNoMove = false;//面板是否已经移动
    private void OnEnable()
    {
        isNoMove = true;//滑动面板默认是false，启动的时候是true，不然关闭按钮没法用了
    }
    private void Update()
    {
        if (DontDisScript.platformNum == 1)
        {
            if (Input.GetMouseButton(0) && isNoMove)
            {
                // Positive Mouse X moves the panel right only while x is below 0, and negative
                // moves it left only while x is above -4000, so from 0 the stops are 0, -1000,
                // -2000, -3000 and -4000.
                if (Input.GetAxis("Mouse X") > 0.1f && transform.localPosition.x < 0)
                {//向左划动
                    StartCoroutine("IEM", 1);
                }
                if (Input.GetAxis("Mouse X") < -0.1f && transform.localPosition.x > -4000)
                {//向右划动
                    StartCoroutine("IEM", 2);
                }
            }
        }
        else
        {
            // Touch platforms need exactly one finger in the Moved phase; both branches below run
            // the same checks and still read motion from the Mouse X axis.
            if (Input.touchCount == 1)
            {
                if (DontDisScript.platformNum == 2)
                {
                    if (Input.GetTouch(0).phase == TouchPhase.Moved && isNoMove)
                    {
                        if (Input.GetAxis("Mouse X") > 0.1f && transform.localPosition.x < 0)
                        {//向左划动
                            StartCoroutine("IEM", 1);
                        }
                        if (Input.GetAxis("Mouse X") < -0.1f && transform.localPosition.x > -4000)
                        {//向右划动
                            StartCoroutine("IEM", 2);
                        }
                    }
                }
                else
                {
                    if (Input.GetTouch(0).phase == TouchPhase.Moved && isNoMove)
                    {
                        if (Input.GetAxis("Mouse X") > 0.1f && transform.localPosition.x < 0)
                        {//向左划动
                            StartCoroutine("IEM", 1);
                        }
                        if (Input.GetAxis("Mouse X") < -0.1f && transform.localPosition.x > -4000)
                        {//向右划动
                            StartCoroutine("IEM", 2);
                        }
                    }
                }
            }
        }
    }

    IEnumerator IEM(int num)
    {
        isNoMove = false;//开始移动，不再进入移动
        Vector3 targetPos;
        if (num == 1)
        {
            targetPos = transform.localPosition + Vector3.right * 1000;
        }
        else
        {
            targetPos = transform.localPosition + Vector3.left * 1000;
        }
        while (true)
        {
            yield return null;
            // Each frame covers 20% of the remaining gap, e.g. 1000 becomes 800, then 640; once
            // within 5 units, the panel snaps to the target.
            transform.localPosition = Vector3.Lerp(transform.localPosition, targetPos, 0.2f);
            if (Vector3.Distance(transform.localPosition, targetPos) < 5f)
            {
                break;
            }
        }
        transform.localPosition = targetPos;
        isNoMove = true;//移动结束，可以再次移动
    }
}
