/*
 * Gives a child sprite of a placed item a lazily cached SpriteRenderer, which the parent tints
 * while dragging.
 */
using UnityEngine;

public class FADOItemChild : MonoBehaviour
{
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
}
