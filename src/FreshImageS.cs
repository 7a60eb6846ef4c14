/*
 * Counts down a minutes:seconds timer on a refresh overlay inside an order slot. Each time the
 * overlay is enabled, it waits one second and two frames, checks whether its parent is tagged
 * Tag.oGrid, and seeds the count from that slot's stored freshTime minus DontDisScript.differTime.
 * Every write to timeNum is copied into orderInfoDic or onlineOOGridInfoDic, so the remaining time
 * lives in the slot data. At zero or below, the overlay deactivates itself.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using UnityEngine;
using UnityEngine.UI;

public class FreshImageS : MonoBehaviour
{
    Text _MTime;
    public Text MTime
    {
        get
        {
            if (_MTime == null)
            {
                _MTime = transform.Find("MTimeText").GetComponent<Text>();
            }
            return _MTime;
        }
    }
    Text _STime;
    public Text STime
    {
        get
        {
            if (_STime == null)
            {
                _STime = transform.Find("STimeText").GetComponent<Text>();
            }
            return _STime;
        }
    }

    int _timeNum;
    public int timeNum
    {
        get
        {
            return _timeNum;
        }
        // parentIsOGrid and the matching grid field must be set before the first write, which
        // IETime ensures.
        set
        {
            _timeNum = value;
            if (parentIsOGrid)
            {
                OrderFormPanel.orderInfoDic[oGrid.oGridNum].freshTime = value;
            }
            else
            {
                OrderFormPanel.onlineOOGridInfoDic[oOGrid.ooGridNum].freshTime = value;
            }
        }
    }


    void OnEnable()
    {
        StartCoroutine(IETime());
    }
    bool parentIsOGrid;
    OGrid oGrid;
    OOGrid oOGrid;
    IEnumerator IETime()
    {
        // differTime is captured before the wait, so changes made during the wait are not applied.
        int tempDifferTime = DontDisScript.differTime;
        yield return new WaitForSeconds(1);
        yield return null;
        yield return null;
        if (transform.parent.tag == Tag.oGrid)
        {
            parentIsOGrid = true;
            oGrid = transform.GetComponentInParent<OGrid>();
            timeNum = OrderFormPanel.orderInfoDic[oGrid.oGridNum].freshTime - tempDifferTime;
        }
        else
        {
            parentIsOGrid = false;
            oOGrid = transform.GetComponentInParent<OOGrid>();
            timeNum = OrderFormPanel.onlineOOGridInfoDic[oOGrid.ooGridNum].freshTime - tempDifferTime;
        }
        while (true)
        {
            // Each tick subtracts 1 plus GameController.pauseSecondTime; for example, a
            // pauseSecondTime of 4 lowers the count by 5.
            timeNum -= GameController.pauseSecondTime + 1;
            if (ConvertTime(timeNum))
            {
                break;
            }
            yield return new WaitForSeconds(1);
        }

    }
    /// <summary>
    /// Returns true once the count is done. Otherwise it splits the seconds and zero-pads each
    /// part: 125 becomes 2 and 5, shown as "02" and "05", while minutes above 99 show all their
    /// digits.
    /// </summary>
    bool ConvertTime(int secondNum)
    {
        if (secondNum <= 0)
        {
            gameObject.SetActive(false);
            return true;
        }
        //convert secondNum to MtiemNumber and StimeNumber
        int mTimeNum = secondNum / 60;
        int sTimeNum = secondNum - mTimeNum * 60;

        if (mTimeNum > 9)
        {
            MTime.text = mTimeNum + "";
        }
        else
        {
            MTime.text = "0" + mTimeNum + "";
        }
        if (sTimeNum > 9)
        {
            STime.text = sTimeNum + "";
        }
        else
        {
            STime.text = "0" + sTimeNum + "";
        }
        return false;
    }
}
