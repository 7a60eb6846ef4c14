/*
 * Flies one coin of a reward burst. After one frame it picks a random height and sideways drift.
 * Each frame it then grows the coin, cycles the nine coin sprites, and moves it by a decelerating
 * vertical step that turns into a fall. Below world y -10 the coin counts itself into
 * GetRewardPanelS; the coin that reaches createCoinNum ends the burst and resets both counters.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class RewardCoin : MonoBehaviour
{
    private Image _MyImage;
    public Image MyImage
    {
        get
        {
            if(_MyImage==null)
            {
                _MyImage = GetComponent<Image>();
            }
            return _MyImage;
        }
    }
    /// <summary>
    /// Picked once in Start, not on each enable.
    /// </summary>
    private Vector3 initRotate;


    void OnEnable()
    {
        StartCoroutine(IEMove());
    }

	// Use this for initialization
	void Start()
    {
        initRotate = new Vector3(UnityEngine.Random.Range(-1.0f, 1.0f), UnityEngine.Random.Range(-1.0f, 1.0f),0);
    }

    int upHeight;
    int a;
    float v;
    IEnumerator IEMove()
    {
        transform.localScale = Vector3.one;
        // OnEnable starts this coroutine before Start runs, so waiting one frame lets Start set
        // initRotate before it is used.
        yield return null;

        float moveTime = 0;
        //计算模拟：
        float s = 0;
        float vT = 0;
        int spriteNum = UnityEngine.Random.Range(0,9);
        transform.up = initRotate;
        int tempNumT = UnityEngine.Random.Range(5, 21);
        // tempNumT is 5 to 20, because the integer Range excludes its maximum. For example, 10 at
        // screenScale 1 gives a height of 360.
        upHeight =(int)( tempNumT * 36 * DontDisScript.screenScale);
        if (tempNumT < 12)
        {
            float tempTime = 0.4f;
            // These values make the coin rise upHeight in tempTime. For 360 with 0.4 s, a = 4500
            // and v = 1800, and v squared over 2a is 360 again. a is truncated to an int.
            a = (int)(2 * upHeight / (tempTime * tempTime));
            v = (2 * upHeight / tempTime);
        }
        else
        {
            float tempTime = 0.5f;
            a = (int)(2 * upHeight / (tempTime * tempTime));
            v = (2 * upHeight / tempTime);
        }
        float randomX = 0;
        // One coin in three drifts 3 to 7 units per frame and the rest 0 to 3. Each coin drifts
        // toward the side of x it starts on, and the drift is per frame, not per second.
        if (UnityEngine.Random.Range(0, 3) == 0)
        {
            if(transform.localPosition.x>0)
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
            if(moveTime>0.05f)
            {
                moveTime = 0;
                MyImage.sprite = ResManager.instance.coinSprites[spriteNum];
                spriteNum++;
                if(spriteNum>8)
                {
                    spriteNum = 0;
                }
            }
            vT = v - a * Time.deltaTime;//先由加速度求出运动一帧，由匀变速直线运动位移公式求出运动距离
            // This is the distance moved this frame under constant deceleration. For v 1800, a
            // 4500 and a 0.02 s frame, vT is 1710 and s is 35.1. Once v turns negative, s is
            // negative and the coin falls.
            s = (v * v - vT * vT) / (2 * a);

            v = vT;//定义上一末速度
            transform.position += Vector3.up * s + Vector3.right * randomX;

            if (transform.position.y < -10)
            {
                GetRewardPanelS.nowCoinNum++;
                // A light vibration plays for every sixth landed coin.
                if(GetRewardPanelS.nowCoinNum%6==0)
                {
                    VibrationController.instance.LightImpact();
                }
                if (GetRewardPanelS.nowCoinNum >= GetRewardPanelS.createCoinNum)
                {
                    GetRewardPanelS.instance.GetCoinIsOver();
                    GetRewardPanelS.nowCoinNum = 0;
                    GetRewardPanelS.createCoinNum = 0;
                }
                PoolManager.Destroy(gameObject);
            }
        }
    }
}
