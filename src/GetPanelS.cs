/*
 * Makes this panel and its Up child glow by pulsing the alpha of both images between 0.1 and 0.5;
 * the object that ran Awake most recently is the one held in the static instance.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

//获得装饰时的面板效果脚本
public class GetPanelS : MonoBehaviour
{
    public static GetPanelS instance;

    private void Awake()
    {
        instance = this;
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

    private Image _UpImage;
    public Image UpImage
    {
        get
        {
            if (_UpImage == null)
            {
                _UpImage = transform.Find("Up").GetComponent<Image>();
            }
            return _UpImage;
        }
    }

    /// <summary>
    /// 发光效果
    /// </summary>
    private void OnEnable()
    {
        // Unity stops the coroutine when the object is deactivated, so each enable starts a fresh
        // pulse from alpha 0.1.
        StartCoroutine(IES());
    }

    IEnumerator IES()
    {
        float MTime = 0.1f;
        float zf = 0.5f;//正负量
        while (true)
        {
            yield return null;
            // At 0.5 alpha per second, each half of the pulse takes 0.8 seconds, so a full cycle
            // takes 1.6.
            MTime += Time.deltaTime * zf;
            if (MTime > 0.5f)
            {
                MTime = 0.5f;
                zf = -0.5f;
            }
            if (MTime < 0.1f)
            {
                MTime = 0.1f;
                zf = 0.5f;
            }
            MyImage.color = new Color(1, 1, 1, MTime);
            UpImage.color = new Color(1, 1, 1, MTime);
        }
    }
}
