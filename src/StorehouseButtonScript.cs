/*
 * Drives the storehouse button. Start anchors a world marker to the button's screen position and
 * stores that position as a ratio of camera size, and Update reapplies the ratio as the camera
 * zooms. While the button is enabled, a loop bounces it whenever LoseGoodS signals an arrival
 * through isGetFruit. The loop hides the button after five seconds without an arrival.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class StorehouseButtonScript : MonoBehaviour
{
    Vector3 posPerSize;
    private void OnEnable()
    {
        StartCoroutine(IEDelay());
    }
    private void Start()
    {
        CameraMoveAndSize.storeButtonObj.transform.position =
            GameController.ScreenToWorld(UIController.instance.storehouseButton.transform.position);
        posPerSize = CameraMoveAndSize.storeButtonObj.transform.localPosition / CameraMoveAndSize.instance.cameraSize;
        posPerSize = new Vector3(posPerSize.x, posPerSize.y, 1);
    }

    public static bool isGetFruit;
    public static float t;
    private IEnumerator IEDelay()
    {
        float zfNum = 0.3f;
        bool isNoDouDong = true;
        while (true)
        {
            yield return null;
            if (isGetFruit && isNoDouDong)
            {
                isNoDouDong = false;
                transform.localScale = Vector3.one;
                changeTime = 0;
                while (true)
                {
                    yield return null;
                    changeTime += Time.deltaTime;
                    // Each frame adds (0.5 - changeTime)² × zfNum to the scale; at changeTime 0.1
                    // that is 0.16 × 0.3 = 0.048. After 0.2 seconds zfNum flips sign, and the loop
                    // ends when it turns positive again, giving one grow phase and one shrink
                    // phase.
                    transform.localScale += Vector3.one * (0.5f - changeTime) * (0.5f - changeTime) * zfNum;
                    if (changeTime > 0.2f)
                    {
                        zfNum = -zfNum;
                        changeTime = 0;
                        if (zfNum > 0)
                        {
                            break;
                        }
                    }
                }
                isGetFruit = false;
                isNoDouDong = true;
                AudioController.Play(Resources.Load<AudioClip>("AudioRes/Tool/goodtock"), transform.position,
                    false, DontDisScript.instance.otherVolume);
            }
            else
            {
                // t is static so LoseGoodS can reset it to 0, which keeps the button up for
                // another five seconds.
                t += Time.deltaTime;
                if (t > 5)
                {
                    break;
                }
            }
        }
        t = 0;
        isGetFruit = false;
        transform.localScale = Vector3.one;
        gameObject.SetActive(false);
    }

    private float changeTime;

    //把与屏幕的相对偏移值保存下来
    private void Update()
    {
        CameraMoveAndSize.storeButtonObj.transform.localPosition =
            posPerSize * CameraMoveAndSize.instance.cameraSize;
    }
}
