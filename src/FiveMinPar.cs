/*
 * Returns its pooled object to the pool five seconds after each enable, timed by a coroutine
 * started in OnEnable.
 */
using System.Collections; using System.Collections.Generic; using UnityEngine;
public class FiveMinPar : MonoBehaviour
{
    private void OnEnable()
    {
        StartCoroutine(IED());
    }
    IEnumerator IED()
    {
        yield return new WaitForSeconds(5);
        PoolManager.Destroy(gameObject);
    }
}
