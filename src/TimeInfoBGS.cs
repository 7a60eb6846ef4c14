/*
 * Shows a countdown bubble for one farm target: ShowTime chooses which of four target fields to
 * follow and restarts a coroutine that once a second writes progress into the slider and the
 * HH:MM:SS texts. Callers set the matching target field before calling ShowTime. Each mouse
 * release or single-touch end starts a two-frame check that hides the bubble unless ShowTime was
 * called again in between, and dragging a card hides it at once. Child widgets are found lazily by
 * name and cached.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class TimeInfoBGS : MonoBehaviour
{
    Image _MyImage;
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

    Transform _showTimeBG;
    public Transform showTimeBG
    {
        get
        {
            if (_showTimeBG == null)
            {
                _showTimeBG = transform.Find("ShowTimeBG");
            }
            return _showTimeBG;
        }
    }

    Slider _TimeSlider;
    public Slider TimeSlider 
    { 
        get 
        {
            if (_TimeSlider == null)
            {
                // Takes the first Slider found on this object or its children.
                _TimeSlider = GetComponentInChildren<Slider>();
            }
            return _TimeSlider; 
        } 
    }

    Transform _TimeOfHMS;
    public Transform TimeOfHMS
    {
        get
        {
            if (_TimeOfHMS == null)
            {
                _TimeOfHMS = transform.Find("TimeOfHMS");
            }
            return _TimeOfHMS;
        }
    }

    Text _hTimeText;
    public Text hTimeText
    {
        get
        {
            if (_hTimeText == null)
            {
                _hTimeText = TimeOfHMS.Find("HTimeText").GetComponent<Text>();
            }
            return _hTimeText;
        }
    }

    Text _MTimeText;
    public Text MTimeText
    {
        get
        {
            if (_MTimeText == null)
            {
                _MTimeText = TimeOfHMS.Find("MTimeText").GetComponent<Text>();
            }
            return _MTimeText;
        }
    }

    Text _sTimeText;
    public Text sTimeText
    {
        get
        {
            if (_sTimeText == null)
            {
                _sTimeText = TimeOfHMS.Find("STimeText").GetComponent<Text>();
            }
            return _sTimeText;
        }
    }

    public CropItem targetCrop;
    public TreeItem targetTree;
    public Livestock targetLivestock;
    public ClickBeeHouse targetBeeHouse;
    public int typeNum;
    Coroutine cTime;
    /// <summary>
    /// Only one sync coroutine runs at a time, because the previous one is stopped first; setting
    /// typeNum also tells IEDT that the tap selected a target.
    /// </summary>
    public void ShowTime(int num)
    {
        typeNum = num;
        if (cTime == null)
        {
            cTime = StartCoroutine(IESynTime());
        }
        else
        {
            StopCoroutine(cTime);
            cTime = StartCoroutine(IESynTime());
        }
    }
    IEnumerator IESynTime()
    {
        // The first refresh comes one frame after ShowTime.
        yield return null;
        while (true)
        {
            switch (typeNum)
            {
                case 0://作物
                    // Progress counts up while timeNum counts down: 30 seconds left out of 120
                    // gives 1 - 0.25 = 0.75.
                    TimeSlider.value = 1f-(float)targetCrop.timeNum / targetCrop.allTimeNum;
                    ConvertTime(targetCrop.timeNum);
                    if(targetCrop.timeNum <= 0)
                    {
                        gameObject.SetActive(false);
                    }
                    break;
                case 1://树
                    // Once growth time has run out, the tree shows its fruiting cycle instead,
                    // with jieGuoAllTime - jieGuoTime seconds remaining.
                    if (targetTree.timeNum <= 0)
                    {
                        TimeSlider.value = (float)targetTree.jieGuoTime / targetTree.jieGuoAllTime;
                        ConvertTime(targetTree.jieGuoAllTime- targetTree.jieGuoTime);
                    }
                    else
                    {
                        TimeSlider.value = 1f - (float)targetTree.timeNum / targetTree.allTimeNum;
                        ConvertTime(targetTree.timeNum);
                        if (targetTree.timeNum <= 0)
                        {
                            gameObject.SetActive(false);
                        }
                    }
                    break;
                case 2://生物
                    // Seconds left until birth; at or below zero the bubble hides.
                    int needTime = targetLivestock.needTimeBear - targetLivestock.HaveChildTime;
                    ConvertTime(needTime);
                    TimeSlider.value = targetLivestock.HaveChildTime * 1.0f / targetLivestock.needTimeBear;
                    if (needTime <= 0)
                    {
                        gameObject.SetActive(false);
                    }
                    break;
                case 3://蜂蜜
                    // Honey uses a fixed 7200-second cycle, and this case never hides the bubble
                    // by itself.
                    ConvertTime(7200 - targetBeeHouse.honeyTime);
                    TimeSlider.value = targetBeeHouse.honeyTime * 1.0f / 7200;
                    break;
                default:
                    break;
            }
            // Refreshes once per second; deactivating the object stops the coroutine.
            yield return new WaitForSeconds(1);
        }
    }
    /// <summary>
    /// Splits seconds into zero-padded fields: 3725 gives hh 1, mm 2, ss 5, shown as 01, 02, 05;
    /// hours above 99 use more than two digits.
    /// </summary>
    void ConvertTime(int secondNum)
    {
        int hh = secondNum / 3600;
        int mm = (secondNum - hh * 3600) / 60;
        int ss = (secondNum - hh * 3600 - mm * 60);

        if(hh > 9)
        {
            hTimeText.text = hh.ToString();
        }
        else
        {
            hTimeText.text = "0" + hh.ToString();
        }
        if(mm > 9)
        {
            MTimeText.text = mm.ToString();
        }
        else
        {
            MTimeText.text = "0" + mm.ToString();
        }
        if(ss > 9)
        {
            sTimeText.text = ss.ToString();
        }
        else
        {
            sTimeText.text = "0" + ss.ToString();
        }
    }

    /// <summary>
    /// Runs every frame while the bubble is active, and hides it while a card is being dragged.
    /// </summary>
    private void LateUpdate()
    {
        ClickShowOrHide();
        if (CardItem.isOnDragCard)
        {
            gameObject.SetActive(false);
        }
    }
    void ClickShowOrHide()
    {
        // platformNum 1 listens for a left mouse button release; any other value waits for a
        // single touch to end.
        if (DontDisScript.platformNum == 1)
        {
            if (Input.GetMouseButtonUp(0))
            {
                StartCoroutine(IEDT());
            }
        }
        else if (Input.touchCount == 1)
        {
            if (DontDisScript.platformNum == 2)
            {
                if (Input.GetTouch(0).phase.Equals(TouchPhase.Ended))
                {
                    StartCoroutine(IEDT());
                }
            }
            else
            {
                if (Input.GetTouch(0).phase.Equals(TouchPhase.Ended))
                {
                    StartCoroutine(IEDT());
                }
            }
        }
    }
    
    /// <summary>
    /// Sets typeNum to -1 and waits two frames; if a tap on a target called ShowTime in the
    /// meantime, typeNum is back at 0..3 and the bubble stays, otherwise the tap landed elsewhere
    /// and the bubble hides.
    /// </summary>
    IEnumerator IEDT()
    {
        typeNum = -1;
        yield return null;
        yield return null;
        if (typeNum < 0)
        {
            gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// Pop-in: starting from scale 0.5 it grows at 5 per second up to 1, then at 3 per second until
    /// past 1.1, then shrinks at 1 per second back to exactly 1.
    /// </summary>
    IEnumerator IEPlay()
    {
        //出现动画
        float sclae = 0.5f;
        transform.localScale = Vector3.one * sclae;
        while (true)
        {
            yield return null;
            if (sclae > 1)
            {
                sclae += Time.deltaTime * 3;
            }
            else
            {
                sclae += Time.deltaTime * 5;
            }
            if (sclae > 1.1f)
            {
                break;
            }
            transform.localScale = Vector3.one * sclae;
        }
        while (true)
        {
            yield return null;
            sclae -= Time.deltaTime;
            if (sclae < 1)
            {
                transform.localScale = Vector3.one;
                break;
            }
            transform.localScale = Vector3.one * sclae;
        }
        //闪烁动画
        int index = 1;
        // Then cycles sprites from ResManager.instance.cropTimeInfo every 0.1 s, starting at index
        // 1 and wrapping from 23 to 0, so the array needs at least 24 entries.
        while (true)
        {
            MyImage.sprite = ResManager.instance.cropTimeInfo[index];
            index++;
            if (index > 23)
                index = 0;
            yield return new WaitForSeconds(0.1f);
        }
    }
}
