/*
 * Plays an opening animation on enable. Every frame it spins this object and its Rota1 child about
 * opposite axes. Meanwhile it steps the ShowAnim image through sysAndDD sprites 8 down to 0, then
 * steps three child images through ddStart frames 1 to 7 and hides ShowAnim. showAnimIsShow stays
 * true during that sequence, and the spinning goes on until the object is disabled.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class RotaBGS : MonoBehaviour
{
    public static RotaBGS instance;
    private Transform _Rota1;
    public Transform Rota1
    {
        get
        {
            if (_Rota1 == null)
            {
                _Rota1 = transform.Find("Rota1");
            }
            return _Rota1;
        }
    }

    private Image _ShowAnim;
    public Image ShowAnim
    {
        get
        {
            if (_ShowAnim == null)
            {
                _ShowAnim = transform.parent.Find("ShowAnim").GetComponent<Image>();
            }
            return _ShowAnim;
        }
    }

    private Image _Image1;
    public Image Image1
    {
        get
        {
            if (_Image1 == null)
            {
                _Image1 = ShowAnim.transform.Find("Image1").GetComponent<Image>();
            }
            return _Image1;
        }
    }


    private Image _Image2;
    public Image Image2
    {
        get
        {
            if (_Image2 == null)
            {
                _Image2 = ShowAnim.transform.Find("Image2").GetComponent<Image>();
            }
            return _Image2;
        }
    }
    private Image _Image3;
    public Image Image3
    {
        get
        {
            if (_Image3 == null)
            {
                _Image3 = ShowAnim.transform.Find("Image3").GetComponent<Image>();
            }
            return _Image3;
        }
    }

    void Awake()
    {
        instance = this;
    }


    /// <summary>
    /// Other scripts can read this: it is true from enable until the ddStart frames run out.
    /// </summary>
    public bool showAnimIsShow = false;
    void OnEnable()
    {
        StartCoroutine(IES());
    }


    IEnumerator IES()
    {
        showAnimIsShow = true;
        float t = 0;
        int spriteNum = 8;
        ShowAnim.gameObject.SetActive(true);
        ShowAnim.sprite = ResManager.instance.sysAndDD[spriteNum];
        Image1.sprite = ResManager.instance.ddStart[0];
        Image2.sprite = ResManager.instance.ddStart[0];
        Image3.sprite = ResManager.instance.ddStart[0];
        //开始减速
        while (true)
        {
            yield return null;
            //正常转
            transform.Rotate(Vector3.back, 1);
            Rota1.Rotate(Vector3.forward, 2);

            t += Time.deltaTime;
            if (t > 0.1f)
            {
                t = 0;
                spriteNum--;
                // Once sysAndDD[0] has shown for 0.1 s, the loop exits with spriteNum at 0. The
                // second phase therefore starts at ddStart index 1, since index 0 was set at the
                // start.
                if (spriteNum < 0)
                {
                    spriteNum = 0;
                    break;
                }
                ShowAnim.sprite = ResManager.instance.sysAndDD[spriteNum];
            }
        }
        //开始快速
        t = 0.1f;
        while (true)
        {
            yield return null;
            //正常转
            transform.Rotate(Vector3.back, 1);
            Rota1.Rotate(Vector3.forward, 2);

            t += Time.deltaTime;
            if (t > 0.1f)
            {
                t = 0;
                spriteNum++;
                // After index 7 the flag drops and ShowAnim is hidden. The loop keeps running, so
                // spriteNum keeps growing and SetActive(false) repeats every 0.1 s.
                if (spriteNum > 7)
                {
                    showAnimIsShow = false;
                }
                if (showAnimIsShow)
                {
                    Image1.sprite = ResManager.instance.ddStart[spriteNum];
                    Image2.sprite = ResManager.instance.ddStart[spriteNum];
                    Image3.sprite = ResManager.instance.ddStart[spriteNum];
                }
                else
                {
                    ShowAnim.gameObject.SetActive(false);
                }

            }
        }

    }
}
