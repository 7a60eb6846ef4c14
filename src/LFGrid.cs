/*
 * A loot slot holding a haveItem flag and a lazily cached Image whose color shows or hides the
 * slot.
 */
using UnityEngine;
using UnityEngine.UI;

public class LFGrid : MonoBehaviour
{
    public bool haveItem;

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
}
