/*
 * Plays a sprite animation loaded from Resources, 16 frames twice at 0.06 seconds each, then a
 * sound and a second stretch of frames, and finally returns the object through
 * PoolManager.Destroy. The coroutine starts again each time the object is enabled.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UpLevel : MonoBehaviour
{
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
    void OnEnable()
    {
        StartCoroutine(IEPlay());
    }
    IEnumerator IEPlay()
    {
        int i = 0;
        int j = 0;
        Sprite[] mySprites = Resources.LoadAll<Sprite>("Pictures/ToolPics/UpLevel");
        while (true)
        {
            SR.sprite = mySprites[i++];
            if (i > 15)
            {
                // On the first pass j is 0, so i resets and frames 0 to 15 repeat; on the second
                // pass j is 1 and the loop exits with i at 16.
                if(j++ > 0)
                    break;
                i = 0;
            }
            yield return new WaitForSeconds(0.06f);
        }
        AudioController.Play(Resources.Load<AudioClip>("AudioRes/Tool/uplevelover"), Vector3.zero, false, DontDisScript.instance.otherVolume);
        // This loop continues from frame 16 through 28, so the loaded array needs at least 29
        // sprites; each frame waits one rendered frame plus 0.1 seconds.
        while (true)
        {
            yield return null;
            SR.sprite = mySprites[i++];
            if (i > 28)
            {
                // ResManager.LoadOrRelease is called with 2 and false before the object is handed
                // back.
                ResManager.instance.LoadOrRelease(2, false);
                PoolManager.Destroy(gameObject);
                break;
            }
            yield return new WaitForSeconds(0.1f);
        }
    }
}
