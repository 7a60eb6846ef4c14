/*
 * Shows the time left for parentTreeItem as a slider and as HH:MM:SS text. Enabling starts a
 * once-per-second refresh, plus a coroutine that pops the panel in by scale and then cycles a
 * background sprite forever. The panel detaches from its parent and hides itself when the
 * remaining time reaches zero or when a touch ends over no collider. Its child parts are looked up
 * by name on first use and then cached. Disabling cancels the refresh, and deactivation stops the
 * coroutine.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class TreeJieGuoTimeBarCanvas : MonoBehaviour
{
    /// <summary>
    /// Awake sets this field, so it refers to whichever canvas woke most recently.
    /// </summary>
    public static TreeJieGuoTimeBarCanvas instance;

    private Transform _showTimeBG;
    public Transform showTimeBG
    {
        get
        {
            if(_showTimeBG==null)
            {
                _showTimeBG = transform.Find("ShowTimeBG");
            }
            return _showTimeBG;
        }
    }

    private Slider _timeSlider;
    public Slider timeSlider
    {
        get
        {
            if(_timeSlider==null)
            {
                _timeSlider = GetComponentInChildren<Slider>();
            }
            return _timeSlider;
        }
    }

    private Transform _timeOfHMS;
    public Transform timeOfHMS
    {
        get
        {
            if(_timeOfHMS==null)
            {
                _timeOfHMS = transform.Find("TimeOfHMS");
            }
            return _timeOfHMS;
        }
    }

    private Text _hTimeText;
    public Text hTimeText
    {
        get
        {
            if(_hTimeText==null)
            {
                _hTimeText = timeOfHMS.Find("HTimeText").GetComponent<Text>();
            }
            return _hTimeText;
        }
    }

    private Text _MTimeText;
    public Text MTimeText
    {
        get
        {
            if(_MTimeText==null)
            {
                _MTimeText = timeOfHMS.Find("MTimeText").GetComponent<Text>();
            }
            return _MTimeText;
        }
    }

    private Text _sTimeText;
    public Text sTimeText
    {
        get
        {
            if(_sTimeText==null)
            {
                _sTimeText = timeOfHMS.Find("STimeText").GetComponent<Text>();
            }
            return _sTimeText;
        }
    }

    private Image _ShowTimeBG;
    public Image ShowTimeBG
    {
        get 
        { 
            if(_ShowTimeBG==null)
            {
                _ShowTimeBG = transform.Find("ShowTimeBG").GetComponent<Image>();
            }
            return _ShowTimeBG;
        }
    }

    /// <summary>
    /// Read by the first refresh, which InvokeRepeating schedules with zero delay, so this must be
    /// set before the object is enabled.
    /// </summary>
    public  TreeItem parentTreeItem;


    private void Awake()
    {
        instance = this;
    }

    private void OnEnable()
    {
        InvokeRepeating("SynchronousTime",0,1);
        StartCoroutine(IEPlay());
    }

    void SynchronousTime()
    {
        // Example: with jieGuoTime 30 and jieGuoAllTime 120, the slider is set to 0.25 and
        // ConvertTime receives 90, which it shows as 00 01 30.
        timeSlider.value = (float)parentTreeItem.jieGuoTime / (float)parentTreeItem.jieGuoAllTime;
        ConvertTime(parentTreeItem.jieGuoAllTime-parentTreeItem.jieGuoTime);
    }

    void ConvertTime(int secondNum)
    {
        // When no time is left, the panel detaches from its tree and hides. The formatting below
        // still runs for that call.
        if(secondNum<=0)
        {
            transform.SetParent(null);
            gameObject.SetActive(false);
        }
        // Example: 3725 seconds gives h = 1, m = (3725 − 3600) / 60 = 2 and s = 125 − 120 = 5.
        // These display as 01, 02 and 05, because each value below 10 gets a leading zero.
        int normalHNum = secondNum / 3600;
        int normalMNum = (secondNum - normalHNum * 3600) / 60;
        int normalSNum = secondNum - normalHNum * 3600 - normalMNum * 60;
        if(normalHNum>9)
        {
            hTimeText.text = normalHNum.ToString();
        }
        else
        {
            hTimeText.text = "0" + normalHNum.ToString();
        }
        if (normalMNum > 9)
        {
            MTimeText.text = normalMNum.ToString();
        }
        else
        {
            MTimeText.text = "0" + normalMNum.ToString();
        }
        if (normalSNum > 9)
        {
            sTimeText.text = normalSNum.ToString();
        }
        else
        {
            sTimeText.text = "0" + normalSNum.ToString();
        }
    }

    private void LateUpdate()
    {
        ClickShowOrHide();
    }

    void ClickShowOrHide()
    {
        // Only the first touch is checked. The panel hides when that touch ends on a point where
        // the 2D raycast finds no collider, so a tap on any collider keeps it open.
        if (Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Ended)
        {
            if (Physics2D.Raycast((Vector2)GameController.PcPhoneClickToWorld(), Vector3.forward).collider == null)
            {
                if (transform.parent != null)
                {
                    transform.SetParent(null);
                }
                gameObject.SetActive(false);
            }
        }
    }

    private void OnDisable()
    {
        CancelInvoke("SynchronousTime");
    }

    IEnumerator IEPlay()
    {
        // The scale grows from 0.5 at 5 per second up to 1, then at 3 per second. It stops without
        // applying any value above 1.1, then shrinks at 3 per second until it would fall below 1,
        // so the last scale applied stays at or just above 1.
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
            sclae -= Time.deltaTime * 3;
            if (sclae < 1)
            {
                break;
            }
            transform.localScale = Vector3.one * sclae;
        }
        int i = 0;
        while (true)
        {
            // Loops indices 0 to 23 every 0.1 s, so cropTimeInfo needs at least 24 sprites and one
            // full loop lasts 2.4 s.
            ShowTimeBG.sprite = ResManager.instance.cropTimeInfo[i];
            i++;
            if(i>23)
            {
                i = 0;
            }
            yield return new WaitForSeconds(0.1f);
        }
    }


}
