/*
 * Runs the carnival countdown while this panel is active: it ticks once per second and shows the
 * remaining time as two-digit minutes and seconds. On enable it sets growth and double-reward
 * multipliers on GameController according to carnLevel. When the stored carnTime drops below 1, it
 * marks the carnival over, saves that state, hides the KHSlider group and the Canvas under
 * JingLingHouse, sets growSpeed back to 1 and deactivates itself, which cancels the tick in
 * OnDisable.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 狂欢时间系统的面板
/// </summary>
public class CarnPanelS : MonoBehaviour
{
    private void OnEnable()
    {
        // The repeat is started by name with no initial delay, so the first tick happens at once,
        // and OnDisable has to cancel it by the same name.
        InvokeRepeating("SynTime", 0f, 1f);
        
        // Levels 1 and 2 have their own values; any other level, not just 3, falls into the last
        // branch.
        if (GameController.instance.onlyNumId.carnLevel == 1)
        {//白色级别的
            GameController.instance.growSpeed = 0.66f;
            GameController.instance.doubleGet = 0.05f;
            GameController.instance.jinglingDoubleGet = 0.3f;
        }
        else if (GameController.instance.onlyNumId.carnLevel == 2)
        {//红色级别的
            GameController.instance.growSpeed = 0.5f;
            GameController.instance.doubleGet = 0.1f;
            GameController.instance.jinglingDoubleGet = 0.6f;
        }
        else
        {//黄色级别的
            GameController.instance.growSpeed = 0.4f;
            GameController.instance.doubleGet = 0.3f;
            GameController.instance.jinglingDoubleGet = 1f;
        }
    }

    private void SynTime()
    {
        GameController.instance.needSaveTime.carnTime--;
        // Each tick removes one second plus the static pauseSecondTime, e.g. carnTime 100 with
        // pauseSecondTime 3 leaves 96.
        GameController.instance.needSaveTime.carnTime -= GameController.pauseSecondTime;
        if (GameController.instance.needSaveTime.carnTime < 1)
        {//狂欢时间结束了
            GameController.instance.onlyNumId.carnIsOver = true;
            GameController.instance.SaveOnlyNumIdDic(GameController.instance.onlyNumId);//保存

            JingLingHouse.instance.KHSlider.transform.parent.gameObject.SetActive(false);//经灵屋的值
            JingLingHouse.instance.transform.Find("Canvas").gameObject.SetActive(false);//经灵屋的loading爆发

            GameController.instance.growSpeed = 1f;//让经灵屋的速度回归正常

            // Deactivating fires OnDisable, which stops further ticks; the display below is still
            // updated in this same call.
            gameObject.SetActive(false);
            print("狂欢时间结束");
        }
        //需要修改一下时间的格式
        ConvertTime(GameController.instance.needSaveTime.carnTime);//转换时间
    }

    private Text _MTime;
    public Text MTime
    {
        get
        {
            if (_MTime == null)
            {
                _MTime = transform.Find("MTime").GetComponent<Text>();
            }
            return _MTime;
        }
    }

    private Text _STime;
    public Text STime
    {
        get
        {
            if (_STime == null)
            {
                _STime = transform.Find("STime").GetComponent<Text>();
            }
            return _STime;
        }
    }

    private void OnDisable()
    {
        CancelInvoke("SynTime");
    }

    /// <summary>
    /// 转换下要显示的时间
    /// </summary>
    private void ConvertTime(int secondNum)
    {
        if (secondNum <= 0)
        {//时间已经到了
            transform.SetParent(null);//脱离父物体
            gameObject.SetActive(false);
        }
        // E.g. 125 seconds gives 2 minutes and 5 seconds, shown as "02" and "05"; values above 9
        // are shown unpadded.
        int minuteNum = secondNum / 60;
        int seconTime = secondNum - minuteNum * 60;
        if (minuteNum > 9)
        {
            MTime.text = minuteNum.ToString();
        }
        else
        {
            MTime.text = "0" + minuteNum;
        }
        if (seconTime > 9)
        {
            STime.text = seconTime.ToString();
        }
        else
        {
            STime.text = "0" + seconTime;
        }
    }
}
