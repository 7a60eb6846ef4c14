/*
 * Caches this object's SpriteRenderer on first access and exposes a public flag, playerHasMoved.
 */
using UnityEngine;

public class AllSpiritUse : MonoBehaviour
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

    public bool playerHasMoved;
}
