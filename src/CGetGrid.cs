/*
 * Grid cell view that lazily caches its Image and the first Text found on itself or its children,
 * and shows a number through the write-only GetGoodNum.
 */
using UnityEngine;

public class CGetGrid : MonoBehaviour
{

    UnityEngine.UI.Image _MyImage;
    public UnityEngine.UI.Image MyImage
    {
        get
        {
            if (_MyImage == null)
            {
                _MyImage = GetComponent<UnityEngine.UI.Image>();
            }
            return _MyImage;
        }
    }

    UnityEngine.UI.Text _NumText;
    public UnityEngine.UI.Text NumText
    {
        get
        {
            if (_NumText == null)
            {
                _NumText = GetComponentInChildren<UnityEngine.UI.Text>();
            }
            return _NumText;
        }
    }

    /// <summary>
    /// Setting writes the decimal string into the cached Text; there is no getter.
    /// </summary>
    public int GetGoodNum
    {
        set
        {
            NumText.text = value.ToString();
        }
    }
}
