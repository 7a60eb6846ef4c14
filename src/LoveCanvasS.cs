/*
 * Shows an integer in a child Text, then animates itself: after one frame and a one-second pause
 * it rises and shrinks for about a second before going back to PoolManager.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;

public class LoveCanvasS : MonoBehaviour
{
    private Text _GetLoveNumText;
    public Text GetLoveNumText
    {
        get
        {
            if (_GetLoveNumText == null)
            {
                // The child is found by name once and then cached.
                _GetLoveNumText = transform.Find("GetLoveNumText").GetComponent<Text>();
            }
            return _GetLoveNumText;
        }
    }
    public int GetLoveNum
    {
        // The number is read back by parsing the displayed text, so non-numeric text throws.
        get { return Convert.ToInt32(GetLoveNumText.text); }
        set { GetLoveNumText.text = value.ToString(); }
    }

    void OnEnable()
    {
        StartCoroutine(IEMoveUp());
    }
    IEnumerator IEMoveUp()
    {
        yield return null;
        float timeNum = 0;
        // Resets the scale because a reused pooled object comes back shrunk from its last run.
        transform.localScale = Vector3.one;
        yield return new WaitForSeconds(1f);
        do
        {
            yield return null;
            transform.position += Vector3.up * Time.deltaTime;
            timeNum += Time.deltaTime;
            // Shrinks one unit per second, so the scale falls from 1 to about 0 as timeNum passes
            // 1.
            transform.localScale -= Vector3.one * Time.deltaTime;
        } while (timeNum <= 1);
        PoolManager.Destroy(gameObject);
    }
}
