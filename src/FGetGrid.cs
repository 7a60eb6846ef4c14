/*
 * Lazily finds and caches the Image on this object and the first Text among its children; the
 * write-only GetGoodNum setter writes a given integer into that Text as its decimal string.
 */
using UnityEngine;
using UnityEngine.UI;

public class FGetGrid : MonoBehaviour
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

    private Text _NumText;
    public Text NumText
    {
        get
        {
            if (_NumText == null)
            {
                _NumText = GetComponentInChildren<Text>();
            }
            return _NumText;
        }
    }

    public int GetGoodNum
    {
        set
        {
            NumText.text = value.ToString();
        }
    }
}
