/*
 * Plays a one-shot sprite animation from ResManager.instance.zaCao each time the object is
 * enabled, then hands the object back through PoolManager.Destroy.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
public class ZaCao : MonoBehaviour
{
    //杂草
    private SpriteRenderer _SR;
    public SpriteRenderer SR
    {
        get
        {
            if (_SR == null)
            {
                _SR = GetComponent<SpriteRenderer>();
            }
            return _SR;
        }
    }
    private Sprite[] mySprites;
    void OnEnable()
    {
        mySprites = ResManager.instance.zaCao;
        StartCoroutine(IEPlay());
    }
    IEnumerator IEPlay()
    {
        int i = 0;
        while (true)
        {
            // Frames 0 to 21 each stay up for 0.1 seconds; frame 22 is assigned and the object is
            // destroyed at once, so the array needs at least 23 sprites.
            SR.sprite = mySprites[i++];
            if (i > 22)
            {
                PoolManager.Destroy(gameObject);
                break;
            }
            yield return new WaitForSeconds(0.1f);
        }
    }
}
