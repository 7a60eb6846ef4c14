/*
 * Singleton set in Awake that exposes this object's sprite renderer, looked up on first use and
 * cached.
 */
using UnityEngine;

public class SpiritLandMoveShowS : MonoBehaviour
{
    public static SpiritLandMoveShowS instance;
    private void Awake()
    {
        instance = this;
    }

    private SpriteRenderer _SR;
    public SpriteRenderer SR
    {
        get
        {
            if (_SR)
            {
                return _SR;
            }
            _SR = GetComponent<SpriteRenderer>();
            return _SR;
        }
    }
}
