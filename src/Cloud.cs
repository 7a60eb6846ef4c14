/*
 * Drifts pooled cloud sprites left at a shared static speed. Each enable places the cloud at x =
 * 40 with a random integer height from -20 to 14 and a random scale, and the cloud returns to the
 * pool once it passes x = -30.
 */
using System.Collections; using System.Collections.Generic; using UnityEngine;
public class Cloud : MonoBehaviour {
    public static float moveSpeed;
    void OnEnable () {
        transform.position = new Vector3(40, Random.Range(-20, 15), 0);
        transform.localScale = Vector3.one * Random.Range(1f, 2);
    }
    void Update () {
        transform.position += Vector3.left*Time.deltaTime*moveSpeed;
        if (transform.position.x < -30)
        {
            PoolManager.Destroy(gameObject);
        }
    }
}
