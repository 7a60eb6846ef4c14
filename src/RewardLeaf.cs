/*
 * Flies one leaf of a reward burst, using the leaf sprites and leaf counters. After one frame it
 * picks a random height and drift, then each frame grows the leaf, cycles nine sprites, and moves
 * it by a slowing rise that becomes a fall. Below world y -10 the leaf counts itself into
 * GetRewardPanelS; the one that reaches createLeafNum ends the burst and resets both counters.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class RewardLeaf : MonoBehaviour
{
    private Image _MyImage;
    public Image MyImage
    {
        get
        {
            if (_MyImage == null)
            {
                _MyImage = GetComponent<Image>();
            }
            return _MyImage;
        }
    }
    /// <summary>
    /// Set once in Start, not on each enable.
    /// </summary>
    private Vector3 initRotate;


    void OnEnable()
    {
        StartCoroutine(IEMove());
    }

    // Use this for initialization
    void Start()
    {
        initRotate = new Vector3(UnityEngine.Random.Range(-1.0f, 1.0f), UnityEngine.Random.Range(-1.0f, 1.0f), 0);
    }

    int upHeight;
    int a;
    float v;
    IEnumerator IEMove()
    {
        transform.localScale = Vector3.one;
        // Start runs after OnEnable has started this coroutine, so this one-frame wait lets
        // initRotate be set before transform.up uses it.
        yield return null;

        float moveTime = 0;
        //计算模拟：
        float s = 0;
        float vT = 0;
        int spriteNum = UnityEngine.Random.Range(0, 9);
        transform.up = initRotate;
        int tempNumT = UnityEngine.Random.Range(5, 21);
        // tempNumT is an integer from 5 to 20. At screenScale 1, a value of 15 gives a height of
        // 540.
        upHeight = (int)(tempNumT * 36 * DontDisScript.screenScale);
        if (tempNumT < 12)
        {
            float tempTime = 0.4f;
            a = (int)(2 * upHeight / (tempTime * tempTime));
            v = (2 * upHeight / tempTime);
        }
        else
        {
            float tempTime = 0.5f;
            // These values make the leaf rise upHeight within tempTime. For 540 with 0.5 s, a =
            // 4320 and v = 2160, and v squared over 2a gives 540. a is truncated to an int.
            a = (int)(2 * upHeight / (tempTime * tempTime));
            v = (2 * upHeight / tempTime);
        }
        float randomX = 0;
        // One leaf in three drifts 3 to 7 units per frame and the rest 0 to 3, moving toward the
        // side of x it starts on. The drift is not scaled by frame time.
        if (UnityEngine.Random.Range(0, 3) == 0)
        {
            if (transform.localPosition.x > 0)
            {
                randomX = UnityEngine.Random.Range(3, 7f);
            }
            else
            {
                randomX = UnityEngine.Random.Range(-7f, -3);
            }
        }
        else
        {
            if (transform.localPosition.x > 0)
            {
                randomX = UnityEngine.Random.Range(0, 3f);
            }
            else
            {
                randomX = UnityEngine.Random.Range(-3f, 0);
            }
        }
        while (true)
        {
            yield return null;
            transform.localScale += Vector3.one * Time.deltaTime * 2;
            moveTime += Time.deltaTime;
            if (moveTime > 0.05f)
            {
                moveTime = 0;
                MyImage.sprite = ResManager.instance.leafSprites[spriteNum];
                spriteNum++;
                if (spriteNum > 8)
                {
                    spriteNum = 0;
                }
            }
            vT = v - a * Time.deltaTime;//先由加速度求出运动一帧，由匀变速直线运动位移公式求出运动距离
            // This is the distance moved this frame at constant deceleration. For v 2160, a 4320
            // and a 0.02 s frame, vT is 2073.6 and s is about 42.3. A negative v makes s negative,
            // so the leaf falls.
            s = (v * v - vT * vT) / (2 * a);

            v = vT;//定义上一末速度
            transform.position += Vector3.up * s + Vector3.right * randomX;
            if (transform.position.y < -10)
            {
                GetRewardPanelS.nowLeafNum++;
                // A light vibration plays for every sixth landed leaf.
                if (GetRewardPanelS.nowLeafNum % 6 == 0)
                {
                    VibrationController.instance.LightImpact();
                }
                if (GetRewardPanelS.nowLeafNum >= GetRewardPanelS.createLeafNum)
                {
                    GetRewardPanelS.instance.GetLeafIsOver();
                    GetRewardPanelS.nowLeafNum = 0;
                    GetRewardPanelS.createLeafNum = 0;
                }
                PoolManager.Destroy(gameObject);
            }
        }
    }
}
