/*
 * A text hint that fades out in place. ShowHint restarts the fade from opaque white, and the
 * object hides itself once alpha falls to 0.2.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Hint : MonoBehaviour
{
    private Text _MyText;
    public Text MyText
    {
        get
        {
            if (_MyText == null)
            {
                _MyText = GetComponent<Text>();
            }
            return _MyText;
        }
    }
    public Coroutine c;
    public void ShowHint()
    {
        if (c == null)
        {
            c = StartCoroutine(IEStartShow());
        }
        else
        {
            // Stopping the running fade first keeps two coroutines from lowering the same alpha at
            // once.
            StopCoroutine(c);
            c = StartCoroutine(IEStartShow());
        }
    }
    public IEnumerator IEStartShow()
    {
        yield return null;
        MyText.color = Color.white;
        do
        {
            yield return null;
            // Alpha drops 0.5 per second, so going from 1 to 0.2 takes about 1.6 seconds.
            MyText.color -= new Color(0, 0, 0, Time.deltaTime * 0.5f);

        } while (MyText.color.a > 0.2f);
        c = null;
        gameObject.SetActive(false);
    }
}
