/*
 * Runs three transform animations as coroutines, reached through a static instance set in Awake.
 * One grows and spins a target then shrinks it back. Another bounces it up and down for half a
 * second. The third pulses its scale until leadTraIsOver becomes true.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ScaleChangeController : MonoBehaviour
{
    public static ScaleChangeController instance;

    public Coroutine csCortinue;
    public Coroutine cChange;

    float tempA;

    public bool leadTraIsOver;

    void Awake()
    {
        instance = this;
    }

    public void ButtonChangeScale(Transform targetTranform)
    {
        // Nothing guards against a running animation, so repeated clicks start overlapping
        // coroutines on the same target.
        csCortinue = StartCoroutine("IEButCS", targetTranform);
    }

    IEnumerator IEButCS(Transform targetTranform)
    {
        // 대충 크게
        do
        {
            yield return null;

            targetTranform.localScale += Vector3.one * Time.deltaTime * 2f;
            targetTranform.Rotate(Vector3.forward, 2f);
        } while (targetTranform.localScale.x <= 1.3f);

        // 원상복귀 
        do
        {
            yield return null;

            targetTranform.localScale -= Vector3.one * Time.deltaTime * 2f;
            targetTranform.Rotate(Vector3.forward, -2f);
        } while (targetTranform.localScale.x >= 1f);

        // Per-frame steps overshoot 1 and the spin need not cancel exactly, so both are snapped
        // back here.
        targetTranform.localScale = Vector3.one;
        targetTranform.right = Vector3.right;

        yield return new WaitForSeconds(0.1f);

        csCortinue = null;
    }

    public void ClickStyle(Transform targetTranform, float a)
    {
        if(cChange == null)
        {
            // The amplitude goes through a field because a coroutine started by name takes only
            // one argument.
            tempA = a;
            cChange = StartCoroutine("IECha", targetTranform);
        }
    }

    IEnumerator IECha(Transform targetTranform)
    {
        Vector3 initLocalPos = targetTranform.localPosition;
        float a = tempA;
        float w = Mathf.PI * 4f;
        float time1 = 0f;
        do
        {
            yield return null;

            time1 += Time.deltaTime;
            // Damping grows with elapsed time, so the amplitude falls by about time1 squared over
            // two, e.g. from 1 to roughly 0.875 by 0.5 s.
            a -= time1 * Time.deltaTime;

            targetTranform.localPosition = initLocalPos + Vector3.up * a * Mathf.Abs(Mathf.Sin(w * time1));

        } while (time1 <= 0.5f);

        targetTranform.localPosition = initLocalPos;
        cChange = null;
    }

    public void LeadChange(Transform targetTranform)
    {
        StartCoroutine("IEL", targetTranform);        
    }

    IEnumerator IEL(Transform targetTranform)
    {
        Vector3 initRight = targetTranform.right;
        Vector3 initScale = targetTranform.localScale;
        leadTraIsOver = false;

        float t = 0f;
        int a = 1;
        // The loop ends only when another caller sets leadTraIsOver true.
        while (!leadTraIsOver)
        {
            yield return null;
            t += Time.deltaTime;

            // Direction flips every 0.3 s, so scale swings about 0.3 up and back each cycle.
            if (t > 0.3f)
            {
                t = 0f;
                a = -a;
            }
            targetTranform.localScale += Vector3.one * Time.deltaTime * a;
        }

        targetTranform.localScale = initScale;
        targetTranform.right = initRight;

    }
}
