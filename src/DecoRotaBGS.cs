/*
 * Plays the reveal animation for a bought decoration. It first scales the BuyDeBG children to the
 * camera size, then pulses CarnivalPanelS.TarBG out and back in, frame by frame. When done it sets
 * the static animIsOver, which GetDecoBBS checks before it accepts the closing click.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 装饰品点击旋转的背景＋左右摇摆
/// </summary>
public class DecoRotaBGS : MonoBehaviour
{
    public static bool animIsOver = false;//动画播放完毕

    private void OnEnable()
    {
        StartCoroutine(IES());
    }

    IEnumerator IES()
    {
        //设置最大长度为4(除鱼丸), 缩小倍数：4/a = b/1      ==》a = 4/b
        float b = CameraMoveAndSize.instance.cameraSize / 4f;
        Transform CD1Tf = CameraMoveAndSize.instance.BuyDeBG.transform.Find("CD1");
        Transform CD2Tf = CameraMoveAndSize.instance.BuyDeBG.transform.Find("CD2");
        Transform CD3Tf = CameraMoveAndSize.instance.BuyDeBG.transform.Find("CD3");
        Transform CD4Tf = CameraMoveAndSize.instance.BuyDeBG.transform.Find("CD4");
        Transform YYTf = CameraMoveAndSize.instance.BuyDeBG.transform.Find("YY");
        Transform StarTf = CameraMoveAndSize.instance.BuyDeBG.transform.Find("Star");
        CD1Tf.localScale = Vector3.one * b;
        CD2Tf.localScale = Vector3.one * b;
        CD3Tf.localScale = Vector3.one * b;
        CD4Tf.localScale = Vector3.one * b;
        YYTf.localScale = new Vector3(-4, 4, 4) * b;
        StarTf.localScale = Vector3.one * b;

        yield return null;

        // Cleared on every enable, so clicks on GetDecoBBS are ignored until this run finishes.
        animIsOver = false;//这里重置下animIsOver
        float speed = 6f;
        int zFlag = 2;
        CarnivalPanelS.instance.TarBG.transform.localScale = Vector3.one * 0.6f;
        CarnivalPanelS.instance.TarBG.color = new Color(1, 1, 1, 1f);
        while (true)
        {
            yield return null;
            if (speed > 1f || speed < 0)
            {
                speed -= 0.1f;
            }
            CarnivalPanelS.instance.TarBG.transform.localScale += Time.deltaTime * Vector3.one * speed * zFlag;
            // At the first clamp, speed becomes -1 and zFlag -2, so the next frame still grows
            // (-1.1 times -2) and clamps again, which flips zFlag back to 2. From then on, speed
            // falls by 0.1 each frame, so the shrink keeps speeding up.
            if (CarnivalPanelS.instance.TarBG.transform.localScale.x > 1.5f)
            {
                CarnivalPanelS.instance.TarBG.transform.localScale = Vector3.one * 1.5f;
                zFlag *= -1;
                speed = -1f;
            }
            if (CarnivalPanelS.instance.TarBG.transform.localScale.x < 0.1f)
            {
                // Once TarBG is nearly gone, it turns fully transparent and grows again from a
                // fast start while BuyDeBG shows. It reverses after passing 2 and finishes when it
                // shrinks back under 1.5.
                CarnivalPanelS.instance.TarBG.color = new Color(1, 1, 1, 0f);
                speed = 10;
                zFlag = 2;
                CameraMoveAndSize.instance.BuyDeBG.SetActive(true);
                while (true)
                {
                    yield return null;
                    if (speed > 1f)
                    {
                        speed -= 0.1f;
                    }
                    CarnivalPanelS.instance.TarBG.transform.localScale += Time.deltaTime * Vector3.one * speed * zFlag;
                    if (CarnivalPanelS.instance.TarBG.transform.localScale.x > 2f)
                    {
                        zFlag *= -1;
                    }
                    if (zFlag == -2 && CarnivalPanelS.instance.TarBG.transform.localScale.x < 1.5f)
                    {
                        animIsOver = true;
                        break;
                    }
                }
                break;
            }
        }
    }
}
