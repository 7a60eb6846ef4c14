/*
 * Singleton that gives access to the sprite renderer on this object and on its UpPen and DownPen
 * children, each looked up on first use and cached.
 */
using UnityEngine;

public class LiveHouseLandMoveShowS : MonoBehaviour
{
    public static LiveHouseLandMoveShowS instance;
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

    private SpriteRenderer _upChildSR;
    public SpriteRenderer upChildSR
    {
        get
        {
            if (_upChildSR)
            {
                return _upChildSR;
            }
            // Find returns null when the child is missing, so this getter needs an UpPen child.
            // The cache test is also false for a destroyed renderer, which causes a fresh lookup.
            _upChildSR = transform.Find("UpPen").GetComponent<SpriteRenderer>();
            return _upChildSR;
        }
    }

    private SpriteRenderer _downChildSR;
    public SpriteRenderer downChildSR
    {
        get
        {
            if (_downChildSR)
            {
                return _downChildSR;
            }
            _downChildSR = transform.Find("DownPen").GetComponent<SpriteRenderer>();
            return _downChildSR;
        }
    }
}
