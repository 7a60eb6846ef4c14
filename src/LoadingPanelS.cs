/*
 * Runs the loading panel shown at startup. StartShowLoading runs three coroutines side by side.
 * IEM shows a random tip and scrolls a backdrop. IES drives the progress bar and the three dots.
 * IEP animates a running animal, then opens a layer of clouds while zooming the camera in, and
 * finally hands control to the game. IES and IEP both read ReadDicLoading.instance.allDicReadOver
 * and the shared slider value to decide when loading is over. IEP also stops IEM through the saved
 * handle. IEUIMove finishes by sliding the HUD into place and removing the panel.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class LoadingPanelS : MonoBehaviour
{
    public static LoadingPanelS instance;

    private Transform _BG;
    /// <summary>
    /// Handle to the IEM coroutine, kept so IEP can stop the backdrop scroll once the clouds open.
    /// </summary>
    private Coroutine minBGsMove;

    private void Awake()
    {
        instance = this;
    }

    public Transform BG
    {
        get
        {
            if (_BG == null)
                _BG = transform.Find("BG");
            return _BG;
        }
    }

    public void StartShowLoading()
    {
        StartCoroutine(IEP());
        StartCoroutine(IES());
        minBGsMove = StartCoroutine(IEM());
    }

    private IEnumerator IEM()
    {
        Transform MinBGs = BG.Find("MinBGs");
        Text talkText = BG.Find("TalkText").GetComponent<Text>();
        // Integer Random.Range(0, 19) yields 0 to 18, so one of the nineteen tips below is chosen.
        switch (Random.Range(0, 19))
        {
            case 0: talkText.text = "清除杂草，枯木，石头可以获得「金币」"; break;
            case 1: talkText.text = "「双击」动物，与动物互动是很开心的哦"; break;
            case 2: talkText.text = "爆仓的时候可以在仓库「出售」一些作物"; break;
            case 3: talkText.text = "给订单添加「标记」方便随时了解进度"; break;
            case 4: talkText.text = "点击动物栏「升级」后可以养更多的动物"; break;
            case 5: talkText.text = "和「农场帮手」互动越多，他们帮你收获就越多哦"; break;
            case 6: talkText.text = "做订单不够的物品，可以在「流浪商人」的帐篷购买"; break;
            case 7: talkText.text = "家具装扮在「狂欢节」够买非常实惠"; break;
            case 8: talkText.text = "清除干枯的果树可以获得「木头」，木头也可以在「仓库」卖出"; break;
            case 9: talkText.text = "「仓库」的物品价格会涨会跌，要把握好时机出售"; break;
            case 10: talkText.text = "扩张土地会有额外的惊喜"; break;
            case 11: talkText.text = "「加速卡」——可以给动物/动物栏/农作物使用！最多节省30分钟\n"; break;
            case 12: talkText.text = "购买的家具越多，商店就会有更多的新家具上架"; break;
            case 13: talkText.text = "「建筑移动卡」——DIY 自由放置建筑的位置"; break;
            case 14: talkText.text = "家门口的「快递箱」数量是有限的"; break;
            case 15: talkText.text = "农场的「家」可以扩建房间"; break;
            case 16: talkText.text = "家里的桌子上可以自由放置喜欢的「装饰品」"; break;
            case 17: talkText.text = "家里的装扮几乎都可以旋转放置"; break;
            case 18: talkText.text = "「养蜂箱」最多可以升到3级"; break;
        }
        while (true)
        {
            yield return null;
            // Scrolls the backdrop diagonally up and left by a fixed 0.4 units per frame, so its
            // speed follows the frame rate; it keeps going until IEP stops it.
            MinBGs.position += new Vector3(-1, 1, 0) * 0.4f;
        }
    }

    private IEnumerator IES()
    {
        GameObject[] points = { BG.Find("Point1").gameObject, BG.Find("Point2").gameObject, BG.Find("Point3").gameObject };
        int pointNum = 0;

        Slider slider = BG.Find("Slider").GetComponent<Slider>();
        Text sliderNumText = BG.Find("SliderNum").GetComponent<Text>();
        // The bar starts at 1 and the first target is 5.
        slider.value = 1;
        float loadingTime = 0;
        int targetNum = 5;
        while (true)
        {
            yield return null;
            loadingTime += Time.deltaTime;
            // Every 0.2 seconds of counted time, one more dot lights; after the third, all three
            // are cleared after a 0.2 second pause. Frames spent in the WaitForSeconds branches
            // below are not added to loadingTime, so the dots slow down while the bar creeps.
            if (loadingTime > 0.2f)
            {
                points[pointNum].SetActive(true);
                pointNum++;
                if (pointNum > 2)
                {
                    yield return new WaitForSeconds(0.2f);
                    points[0].SetActive(false);
                    points[1].SetActive(false);
                    points[2].SetActive(false);
                    pointNum = 0;
                }
                loadingTime = 0;
                // Once the data is read, the bar stops chasing targets and climbs one point per
                // frame. When it passes 99 it is set to exactly 100, the dots are hidden and the
                // coroutine ends.
                if (ReadDicLoading.instance.allDicReadOver && slider.value < 100)
                {
                    while (true)
                    {
                        yield return null;
                        if (slider.value > 99)
                        {
                            slider.value = 100;
                            sliderNumText.text = "100";
                            points[0].SetActive(false);
                            points[1].SetActive(false);
                            points[2].SetActive(false);
                            yield break;
                        }
                        slider.value += 1;
                        sliderNumText.text = slider.value.ToString();
                    }
                }

                // Otherwise the target jumps 5 to 29 points, capped at 100; from 5 it can reach 34
                // at most.
                targetNum += Random.Range(5, 30);
                if (targetNum > 99)
                {
                    targetNum = 100;
                }
            }
            if (slider.value < targetNum)
            {
                // The further behind its target, the faster the bar steps by one. It steps every
                // frame when more than 20 behind, every 0.05 seconds when 11 to 20 behind, and
                // every 0.1 seconds within 10. For example, at 10 with target 34, 10 is below 14,
                // so it steps each frame.
                if (slider.value < targetNum - 20)
                {
                    yield return null;
                }
                else if (slider.value < targetNum - 10)
                {
                    yield return new WaitForSeconds(0.05f);
                }
                else
                {
                    yield return new WaitForSeconds(0.1f);
                }
                slider.value += 1;
                sliderNumText.text = slider.value.ToString();
            }
        }
    }

    private IEnumerator IEP()
    {
        Camera mainCamera = GameController.mainCamera;
        // Starts zoomed out at orthographic size 9; the cloud phase later zooms in to 4.
        mainCamera.orthographicSize = 9;

        Sprite[] animalsSp = null;
        int temp = Random.Range(0, 4);
        switch (temp)
        {
            case 0: animalsSp = Resources.LoadAll<Sprite>("Pictures/Livestocks/Chicken"); break;
            case 1: animalsSp = Resources.LoadAll<Sprite>("Pictures/Livestocks/Cow"); break;
            case 2: animalsSp = Resources.LoadAll<Sprite>("Pictures/Livestocks/Pig"); break;
            case 3: animalsSp = Resources.LoadAll<Sprite>("Pictures/Livestocks/Sheep"); break;
            case 4: animalsSp = Resources.LoadAll<Sprite>("Pictures/Livestocks/Alpaca"); break;
        }

        Image animal = BG.Find("Animal").GetComponent<Image>();
        animal.sprite = animalsSp[0];

        Slider slider = BG.Find("Slider").GetComponent<Slider>();
        Text talkText = BG.Find("TalkText").GetComponent<Text>();

        yield return null;

        Image[] foods = BG.Find("MinBGs").GetComponentsInChildren<Image>();
        // The value 1 to 6 picks both the back0N background sprite and the matching tint of the BG
        // image.
        temp = Random.Range(1, 7);
        Sprite bigBg = Resources.Load<Sprite>("UIRes/LoadingBG/back0" + temp);
        switch (temp)
        {
            case 1: BG.GetComponent<Image>().color = new Color(0.52f, 0.663f, 0.804f, 1); break;
            case 2: BG.GetComponent<Image>().color = new Color(0.961f, 0.73f, 0.251f, 1); break;
            case 3: BG.GetComponent<Image>().color = new Color(0.604f, 0.780f, 0.630f, 1); break;
            case 4: BG.GetComponent<Image>().color = new Color(1f, 0.84f, 0.86f, 1); break;
            case 5: BG.GetComponent<Image>().color = new Color(0.67f, 0.57f, 0.82f, 1); break;
            case 6: BG.GetComponent<Image>().color = new Color(0.24f, 0.24f, 0.24f, 1); break;
        }
        // GetComponentsInChildren also returns an Image on MinBGs itself, if it has one, so each
        // of these images gets the chosen sprite.
        foreach (var item in foods)
        {
            item.sprite = bigBg;
        }

        yield return null;

        // Frames 64 to 71 of the set form the running loop, which advances every 0.1 seconds until
        // the data is read and the bar is past 80.
        temp = 64;
        while (true)
        {
            animal.sprite = animalsSp[temp];
            temp++;
            if (temp > 71)
            {
                temp = 64;
            }
            if (ReadDicLoading.instance.allDicReadOver && slider.value > 80)
            {
                break;
            }
            yield return new WaitForSeconds(0.1f);
        }
        Transform C = transform.Find("C");
        Transform C0 = transform.Find("C0");
        Transform C1 = transform.Find("C1");
        Transform C2 = transform.Find("C2");
        Transform C3 = transform.Find("C3");
        float timeSpeed = 0;
        Vector3 cDir0 = new Vector3(Random.Range(-0.5f, 0), 1, 0);
        Vector3 cDir1 = new Vector3(0.2f, 1, 0);
        Vector3 cDir2 = new Vector3(Random.Range(0, 0.5f), 1, 0);
        Vector3 cDir3 = new Vector3(-0.2f, 1, 0);
        // Cloud speed is scaled by screen height divided by 1334. A 667-pixel-high screen gives a
        // scale of 0.5 and a starting speed of 10 units per frame.
        float screenScale = Screen.height * 1f / 1334;
        float cloudSpeed = screenScale * 20;
        Vector3 cMoveDir = new Vector3(Random.Range(-0.5f, 0.5f), 1, 0);//合体用
        do
        {
            yield return null;
            // While the main cloud is below -1300 locally, all clouds jump 20 units per frame,
            // with the main one going straight up. Above that, they move at cloudSpeed, which
            // grows by screenScale every 0.1 seconds. The loop ends once C rises above -700.
            if (C.localPosition.y < -1300)
            {
                C.position += Vector3.up * 20;
                C0.position += cDir0 * 20;
                C1.position += cDir1 * 20;
                C2.position += cDir2 * 20;
                C3.position += cDir3 * 20;
            }
            else
            {
                C.position += cMoveDir * cloudSpeed;
                C0.position += cDir0 * cloudSpeed;
                C1.position += cDir1 * cloudSpeed;
                C2.position += cDir2 * cloudSpeed;
                C3.position += cDir3 * cloudSpeed;
            }
            timeSpeed += Time.deltaTime;
            if (timeSpeed > 0.1f)
            {
                // Keeps the running animation going while the clouds rise.
                animal.sprite = animalsSp[temp];
                temp++;
                if (temp > 71)
                {
                    temp = 64;
                }
                timeSpeed = 0;
                if (C.localPosition.y > -1300)
                {
                    cloudSpeed += screenScale;
                }
            }
        } while (C.localPosition.y <= -700);
        slider.gameObject.SetActive(false);
        animal.gameObject.SetActive(false);
        BG.Find("SliderNum").gameObject.SetActive(false);

        // Stops the backdrop scroll started by IEM.
        if (minBGsMove != null)
        {
            StopCoroutine(minBGsMove);
        }

        AudioController.Play(Resources.Load<AudioClip>("AudioRes/BG/cloudopen"), transform.position, false, DontDisScript.instance.otherVolume, 0, null);
        // timeSpeed now serves as the zoom rate. It starts at 8 and loses 0.5 per frame until it
        // reaches 3, so the zoom is fast at first and then steady.
        timeSpeed = 8f;
        int tempNum = Screen.height / 2;
        float tt = 0;
        while (true)
        {
            yield return null;
            C.position += cMoveDir * cloudSpeed;
            C0.position += cDir0 * cloudSpeed;
            C1.position += cDir1 * cloudSpeed;
            C2.position += cDir2 * cloudSpeed;
            C3.position += cDir3 * cloudSpeed;
            BG.position += Vector3.up * cloudSpeed;
            // Once the background has risen past half the screen height, the side clouds C1 and C3
            // also part left and right and the camera zooms in.
            if (BG.localPosition.y > tempNum)
            {
                C1.position += Vector3.left * cloudSpeed * 1.5f;
                C3.position += Vector3.right * cloudSpeed * 1.5f;
                if (timeSpeed > 3f)
                {
                    timeSpeed -= 0.5f;
                }
                if (mainCamera.orthographicSize > 4f)
                {
                    // Each zoom step is deltaTime × timeSpeed × 2; at 60 fps with timeSpeed 8, the
                    // size shrinks by about 0.27 per frame.
                    mainCamera.orthographicSize -= Time.deltaTime * timeSpeed * 2;
                }
                else
                {
                    // After reaching size 4, waits one more second, pins the size at exactly 4,
                    // and leaves once the main cloud is above 1300.
                    tt += Time.deltaTime;
                    if (tt > 1f)
                    {
                        mainCamera.orthographicSize = 4f;
                        if (C.localPosition.y > 1300)
                        {
                            break;
                        }
                    }

                }
            }

        }
        Destroy(C.gameObject);
        Destroy(C0.gameObject);
        Destroy(C1.gameObject);
        Destroy(C2.gameObject);
        Destroy(C3.gameObject);
        yield return null;

        // Chapter 0 calls StartLead(1); other chapters reset DynamicCController.allNowNum instead.
        if (GameController.instance.onlyNumId.chapterNum == 0)
        {
            UIController.instance.StartLead(1);
        }
        else
        {
            DynamicCController.allNowNum = 0;
        }

        if (OrderFormPanel.instance.selectedOOGrid == null)
        {
            UIController.instance.SignButton.gameObject.SetActive(false);
        }

        // The player's camera control is enabled only now, after the zoom-in has finished.
        mainCamera.GetComponent<CameraMoveAndSize>().enabled = true;

        // When LoseFPanel is showing, the panel closes at once without sliding the HUD in.
        if (SpiritPanelScript.instance.LoseFPanel.activeSelf)
        {
            SpiritPanelScript.instance.transform.localPosition = Vector3.zero;//安放首张能量卡
            Destroy(BG.gameObject);
            gameObject.SetActive(false);
        }
        else
        {
            StartCoroutine(IEUIMove());
        }
    }

    private IEnumerator IEUIMove()
    {
        // Rest positions are captured before anything moves. The upper storage panel uses the
        // static stored rest position rather than its current one.
        Vector3 initupRepertoryBGPos = RepertoryPanel.upRepertoryBGInitPos;
        Vector3 initdownBGOpenCloseButtonPos = RepertoryPanel.instance.downBGOpenCloseButton.transform.position;//动员
        Vector3 initUpDownButtonPos = UIController.instance.UpDownButton.transform.position;
        Vector3 initCoinLeafBGPos = UIController.instance.CoinLeafBG.transform.position;

        yield return null;//等待一帧，这一帧要执行RemindController的start，在这一帧里初始化面板位置

        // Storage panel parts start 300 units below rest and the top HUD parts start 300 above.
        RepertoryPanel.instance.upRepertoryBG.transform.position = initupRepertoryBGPos + Vector3.down * 300;
        RepertoryPanel.instance.downBGOpenCloseButton.transform.position = initdownBGOpenCloseButtonPos + Vector3.down * 300;//动员下降
        UIController.instance.UpDownButton.transform.position = initUpDownButtonPos + Vector3.up * 300;                                        //动员上涨
        UIController.instance.CoinLeafBG.transform.position = initCoinLeafBGPos + Vector3.up * 300;                                           //动员上涨

        yield return null;//等待一帧，这一帧要执行RemindController的start，在这一帧里初始化面板位置

        RepertoryPanel.instance.downBGOpenCloseButton.gameObject.SetActive(true);
        UIController.instance.UpDownButton.gameObject.SetActive(true);
        UIController.instance.CoinLeafBG.gameObject.SetActive(true);
        // All four parts move by the same step, which grows by 100 units per second each frame, so
        // they accelerate and arrive together. At 60 fps the steps add up to about 300 after
        // roughly 19 frames. The loop stops once the upper storage panel passes its rest height,
        // and snapping below removes the overshoot.
        float moveSpeed = 0;
        do
        {
            yield return null;
            moveSpeed += Time.deltaTime * 100;
            Vector3 tempPos = Vector3.up * moveSpeed;
            RepertoryPanel.instance.upRepertoryBG.transform.position += tempPos;
            RepertoryPanel.instance.downBGOpenCloseButton.transform.position += tempPos;
            UIController.instance.UpDownButton.transform.position -= tempPos;
            UIController.instance.CoinLeafBG.transform.position -= tempPos;
        } while (RepertoryPanel.instance.upRepertoryBG.transform.position.y <= initupRepertoryBGPos.y);

        RepertoryPanel.instance.upRepertoryBG.transform.position = initupRepertoryBGPos;
        RepertoryPanel.instance.downBGOpenCloseButton.transform.position = initdownBGOpenCloseButtonPos;
        UIController.instance.UpDownButton.transform.position = initUpDownButtonPos;
        UIController.instance.CoinLeafBG.transform.position = initCoinLeafBGPos;
        // Only the BG child is destroyed; the panel object itself is just deactivated.
        Destroy(BG.gameObject);
        gameObject.SetActive(false);
    }



}
