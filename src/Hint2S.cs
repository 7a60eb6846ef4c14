/*
 * Animates a pooled hint bubble like Hint1S, but moves it in local space relative to its parent.
 * On enable it makes the image and child text opaque, then each frame fades both and moves the
 * bubble up. When the fade ends, the bubble leaves HintsParent's list and goes back through
 * PoolManager.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Hint2S : MonoBehaviour
{
    private Text _ChildText;
    public Text ChildText
    {
        get
        {
            if (_ChildText == null)
            {
                _ChildText = transform.Find("Text").GetComponent<Text>();
            }
            return _ChildText;
        }
    }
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
    private RectTransform _RectTran;
    public RectTransform RectTran
    {
        get
        {
            if (_RectTran == null)
            {
                _RectTran = GetComponent<RectTransform>();
            }
            return _RectTran;
        }
    }

    void OnEnable()
    {
        StartCoroutine(IEP());
    }
    IEnumerator IEP()
    {
        //先都显示出来
        float upTime = 0;
        float speed = 3;
        MyImage.color = Color.white;
        ChildText.color = Color.white;
        do
        {
            yield return null;

            upTime += Time.deltaTime;
            // speed starts at 3 and falls by 2 per second, so the bubble lives about 1.5 seconds.
            // The same value also sets the alpha of the image and the text.
            speed -= Time.deltaTime * 2;

            MyImage.color = new Color(1, 1, 1, speed);
            ChildText.color = new Color(1, 1, 1, speed);
            // In the first 0.2 seconds the local step is speed squared, roughly 8.8 units instead
            // of 2.97 at the start, so the bubble jumps up before rising steadily.
            if (upTime < 0.2f)
            {
                transform.localPosition += Vector3.up * speed * speed;
            }
            else
            {
                transform.localPosition += Vector3.up * speed;
            }
        } while (speed >= 0);
        // Removing the entry here keeps hintSList holding only live bubbles.
        HintsParent.instance.hintSList.Remove(gameObject);
        PoolManager.Destroy(gameObject);
    }
}
