/*
 * Returns its pooled object to the pool three seconds after every enable, timed by a coroutine
 * started in OnEnable.
 */
using System.Collections; using System.Collections.Generic; using UnityEngine;
public class ThreeMinPar : MonoBehaviour {
    private void OnEnable()
    {
        StartCoroutine(IED());
    }
    IEnumerator IED()
    {
        yield return new WaitForSeconds(3);
        PoolManager.Destroy(gameObject);
    }
}
