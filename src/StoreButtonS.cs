/*
 * Loops a frame animation on this object's Image. On each enable it loads the HouseMao sprites,
 * shows the next one every 0.1 seconds and wraps after 24 frames.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class StoreButtonS : MonoBehaviour {

    IEnumerator IEP()
    {
        yield return 0;
        int i = 0;
        Image image = GetComponent<Image>();
        Sprite[] sprites = Resources.LoadAll<Sprite>("Pictures/OtherPic/HouseMao");
        while (true)
        {
            
           image.sprite = sprites[i++];
            if (i == 24)
            {
                i = 0;
            }
            yield return new WaitForSeconds(0.1f);
        }
       
    }

    private void OnEnable()
    {
        StartCoroutine(IEP());
    }
}
