/*
 * Animates this Image by stepping through AchievementPanel.instance.shineS, one frame every 0.1 s,
 * and wrapping to frame 0. The coroutine restarts from frame 0 on every enable and stops when the
 * object is disabled. An empty shineS array throws on the first frame.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Shine : MonoBehaviour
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
    void OnEnable()
    {
        StartCoroutine(IEPlay());
    }
    IEnumerator IEPlay()
    {
        int picNum = 0;
        while (true)
        {
            yield return new WaitForSeconds(0.1f);
            MyImage.sprite = AchievementPanel.instance.shineS[picNum];
            picNum++;
            if (picNum == AchievementPanel.instance.shineS.Length)
            {
                picNum = 0;
            }
        }
    }
}
