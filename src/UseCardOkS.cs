/*
 * Plays a 15-frame sprite animation from the HouseCardUse resources at 0.1 s per frame each time
 * the object is enabled, then deactivates the object.
 */
using System.Collections;
using UnityEngine;
public class UseCardOkS : MonoBehaviour
{
    private SpriteRenderer _SR;
    public SpriteRenderer SR { get {
            if (_SR == null) _SR = GetComponent<SpriteRenderer>();
            return _SR; } }

    Sprite[] sprites;
    void Start()
    {
        sprites = Resources.LoadAll<Sprite>("Pictures/ToolPics/HouseCardUse");
    }
    private void OnEnable()
    {
        StartCoroutine(IEP());
    }
    IEnumerator IEP()
    {
        // The one-frame wait lets Start, which runs after the first OnEnable, load the sprites
        // before they are indexed.
        yield return null;
        int a = 0;
        do
        {
            SR.sprite = sprites[a];
            // Shows indices 0 to 14 and hides the object right after showing index 14, so at least
            // 15 sprites must exist.
            if (++a>14)
            {
                gameObject.SetActive(false);
                break;
            }
            yield return new WaitForSeconds(.1f);
        } while (true);
    }
}
