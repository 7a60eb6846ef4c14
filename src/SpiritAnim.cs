/*
 * Loops an eight-frame sprite animation on this Image, choosing the sprite set by the GameObject's
 * name.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;



public class SpiritAnim : MonoBehaviour
{

	private Image _MyImage;
	public Image MyImage
	{
		get
		{
			if (_MyImage == null)
			{
				_MyImage = GetComponent<Image>();
			}
			return _MyImage;
		}
	}
	
	Sprite[] showSpirts;


    private void OnEnable()
    {
        // "CropSp" uses set 0, "FruitSp" uses set 1 and any other name uses set 2; each set needs
        // at least eight sprites.
        if (this.name == "CropSp")
            showSpirts = ResManager.instance.spiritSprites[0];
        else if (this.name == "FruitSp")
            showSpirts = ResManager.instance.spiritSprites[1];
        else
            showSpirts = ResManager.instance.spiritSprites[2];

        StartCoroutine(IEPlayAnim());
    }
    IEnumerator IEPlayAnim()
    {
        yield return null;

        int i = 0;
        while (true)
        {
            MyImage.sprite = showSpirts[i];
            i++;
            // Frames run from 0 to 7 at 0.1 seconds each, giving a 0.8 second loop.
            if (i > 7)
            {
                i = 0;
            }
            yield return new WaitForSeconds(0.1f);
        }
    }


}
