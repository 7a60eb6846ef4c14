/*
 * Shows a looping hint animation while a planting gesture is in progress, and blocks planting
 * meanwhile. Enabling clears CardItem.canPlant and starts the frame loop; disabling sets canPlant
 * back. LateUpdate hides the object as soon as the mouse button is released or, on touch
 * platforms, the single touch ends, and hiding it runs OnDisable.
 */
using System.Collections; using System.Collections.Generic; using UnityEngine;
public class CropSignScript : MonoBehaviour {
    SpriteRenderer _SR;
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
    Sprite[] sprites; 
    private void OnEnable()
    {
        CardItem.canPlant = false;
        StartCoroutine(IEP());
    }
    IEnumerator IEP()
    {   //播放提示动画
        // The 0.1 s wait comes before sprites is read; Start fills that array.
        yield return new WaitForSeconds(0.1f);
        int a = 1;
        while (true)
        {
            SR.sprite = sprites[a];
            a++;
            // Shows frames 1 to 8 on the first pass, then 0 to 8 on later passes, since the index
            // resets to 0.
            if (a > 8)
            {
                a = 0;
            }
            yield return new WaitForSeconds(0.1f);
        }   
    }
    private void Start()
    {
        sprites = Resources.LoadAll<Sprite>("Pictures/ToolPics/CropSign");
    }
    int platformType;
    void LateUpdate () {  //解决快速滑动带来的bug
        // platformNum 1 reads a mouse release. Any other value reads a touch end, and only while
        // exactly one finger is down.
        if (DontDisScript.platformNum==1)
        {
            if (Input.GetMouseButtonUp(0))
            {
                gameObject.SetActive(false);
            }
        }
        else
        {
            if (Input.touchCount == 1)
            {
                if (DontDisScript.platformNum == 2)
                {
                    if (Input.GetTouch(0).phase == TouchPhase.Ended)
                    {
                        gameObject.SetActive(false);
                    }
                }
                else
                {
                    if (Input.GetTouch(0).phase == TouchPhase.Ended)
                    {
                        gameObject.SetActive(false);
                    }
                }
            }
        }
    }
    private void OnDisable()
    {
        CardItem.canPlant = true;
    }
}
