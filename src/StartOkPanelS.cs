/*
 * Plays the carnival start dialogue. A character image slides in, a speech bubble pops up, and a
 * greeting plus one random tip is typed out. After the player clicks, the panel is put away and
 * the coin UI returns. Each stage is a frame-by-frame loop inside one coroutine started from
 * OnEnable, so the stages run in order.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

//新手阶段结束启动效果射门
public class StartOkPanelS : MonoBehaviour
{
    private void OnEnable()
    {
        StartCoroutine(IED());
    }

    private void Start()
    {

    }

    IEnumerator IED()
    {
        //移动滑块和对话气泡
        Transform PepoImage = transform.Find("PepoImage");
        Transform TalkBG = transform.Find("TalkBG");
        Text TalkText = TalkBG.Find("TalkText").GetComponent<Text>();
        TalkBG.gameObject.SetActive(false);
        Vector3 initpeopleImagePos = PepoImage.position;
        // The image starts 500 units left of its placed position, eases back by 20% of the gap per
        // frame and snaps once within 5.
        PepoImage.position = PepoImage.position + Vector3.left * 500;
        while (true)
        {
            yield return null;
            PepoImage.position = Vector3.Lerp(PepoImage.position, initpeopleImagePos, 0.2f);
            if (Vector3.Distance(PepoImage.position, initpeopleImagePos) < 5f)
            {
                break;
            }
        }
        PepoImage.position = initpeopleImagePos;
        TalkBG.gameObject.SetActive(true);
        // The bubble grows from 0.2 toward 1 by 20% of the gap per frame and snaps to 1 once past
        // 0.95.
        TalkBG.localScale = Vector3.one * 0.2f;
        while (true)
        {//气泡框放大效果
            yield return null;
            TalkBG.localScale = Vector3.Lerp(TalkBG.localScale, Vector3.one, 0.2f);
            if (TalkBG.localScale.x > 0.95f)
            {
                TalkBG.localScale = Vector3.one;
                break;
            }
        }
        //文字显示
        string[] talkShow = new string[]{
            "不同阶段的狂欢节，增益效果是不同的",
            "红色狂欢节的增益最高",
            "红色狂欢节的持续时间最久",
            "狂欢节来的快，去的也快",
        };

        yield return new WaitForSeconds(0.2f);//延迟0.2秒

        // Random.Range with int arguments excludes the upper bound, so any of the four tips can be
        // picked.
        string tempSay = "狂欢节开始啦～吼吼吼吼～\n" + talkShow[Random.Range(0, talkShow.Length)];

        float talkTime = 0f;
        int i = 0;
        // Index of the last character; the loop ends once that character has been appended.
        int sayLength = tempSay.Length - 1;
        while (true)
        {
            yield return null;
            talkTime += Time.deltaTime;
            // At most one character is added per frame, after 0.1 seconds have passed, so a
            // 30-character line takes about 3 seconds.
            if (talkTime > 0.1f)
            {
                talkTime = 0;
                TalkText.text += tempSay[i];
                i++;
                if (i > sayLength)
                {
                    break;
                }
            }
            // A new mouse press or touch start skips the typing, and the full text is set right
            // after.
            if (DontDisScript.platformNum == 1)
            {
                if (Input.GetMouseButtonDown(0))
                {
                    break;
                }
            }
            else
            {
                if (Input.touchCount == 1)
                {
                    if (DontDisScript.platformNum == 2)
                    {
                        if (Input.GetTouch(0).phase == TouchPhase.Began)
                        {
                            break;
                        }
                    }
                    else
                    {
                        if (Input.GetTouch(0).phase == TouchPhase.Began)
                        {
                            break;
                        }
                    }
                }
            }
        }
        TalkText.text = tempSay;

        // The dialogue closes on release, so the release of the same press that skipped the typing
        // also closes it.
        while (true)
        {
            yield return null;
            if (DontDisScript.platformNum == 1)
            {
                if (Input.GetMouseButtonUp(0))
                {
                    break;
                }
            }
            else
            {
                if (Input.touchCount == 1)
                {
                    if (DontDisScript.platformNum == 2)
                    {
                        if (Input.GetTouch(0).phase == TouchPhase.Ended)
                        {//手指从屏幕抬起
                            break;
                        }
                    }
                    else
                    {
                        if (Input.GetTouch(0).phase == TouchPhase.Ended)
                        {
                            break;
                        }
                    }
                }
            }
        }

        yield return null;

        UIController.isDragOnUI = false;
        CarnivalPanelS.instance.MovePanel.gameObject.SetActive(false);
        UIController.instance.CoinLeafBG.gameObject.SetActive(true);
        // Moving the parent to y 10000 takes the carnival panel out of view without disabling it.
        transform.parent.position = Vector3.up * 10000;
        JingLingHouse.instance.KHSlider.transform.parent.gameObject.SetActive(false);
        gameObject.SetActive(false);
    }//如果短时间点击两次，可能会报错
}
