/*
 * Deactivates its object 30 seconds after Start; Start runs only once, so later re-enables are not
 * timed.
 */
using System.Collections; using System.Collections.Generic; using UnityEngine;
public class LeafPar : MonoBehaviour {
    void Start () {
        StartCoroutine(IEP());
    }
    IEnumerator IEP()
    {
        yield return new WaitForSeconds(30);
        gameObject.SetActive(false);
    }
}
