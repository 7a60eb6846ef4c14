/*
 * Animates a reward coin each time it is enabled: it grows while rising, pauses 0.1 s, eases to a
 * stop, dips and settles, then speeds toward the store panel's coin text, adds 50 to that panel's
 * CoinNum and destroys itself. One coroutine drives every phase with a single time counter whose
 * value carries from one phase into the next.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.EventSystems;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class HLeadCoinS : MonoBehaviour
{
    void OnEnable()
    {
        StartCoroutine(IEP());
    }
    IEnumerator IEP()
    {
        float time = 0;
        while (true)
        {
            yield return null;
            time += Time.deltaTime;
            transform.position += Vector3.up * time * 0.1f;
            // Scale grows with the cube of time, so at the 0.6 s exit it is about 7 × 0.216 ≈ 1.5.
            transform.localScale = Vector3.one * time * time * time * 7;
            if(time > 0.6f)
            {
                break;
            }
        }
        yield return new WaitForSeconds(0.1f);
        while (true)
        {
            yield return null;
            time -= Time.deltaTime;
            transform.position += Vector3.up * time * 0.05f;
            if (time < 0)
            {
                break;
            }
        }

        time = 0;
        while (true)
        {
            yield return null;
            time += Time.deltaTime;
            transform.position += Vector3.down * time * 0.06f;
            if (time > 0.15f)
            {
                break;
            }
        }
        while (true)
        {
            yield return null;
            time -= Time.deltaTime;
            transform.position += Vector3.down * time * 0.06f;
            if(time < 0)
            {
                break;
            }
        }

        // Direction is fixed once, and each frame's step is deltaTime × speed² × 0.01 with speed
        // growing by one per frame, e.g. at 60 fps the first step is 16/60 × 0.01 ≈ 0.0027.
        Vector3 dir = (HouseStorePanelS.instance.CoinText.transform.position - transform.position).normalized;
        float speed = 4;
        while (true)
        {
            yield return null;
            transform.position += dir * Time.deltaTime * speed * speed * 0.01f;
            speed++;
            if(transform.position.y > HouseStorePanelS.instance.CoinText.transform.position.y)
            {
                break;
            }
        }
        HouseStorePanelS.instance.CoinNum += 50;
        Destroy(gameObject);
    }
}
