/*
 * Base for map buildings: it lazily finds and caches the object's own SpriteRenderer, the sprite
 * on its child BJ and its HouseMove, searching again only while a cache field compares as null.
 */
using UnityEngine;

using UnityEngine.UI;

public class MapHouse : MonoBehaviour
{
    private SpriteRenderer _SR;
    private SpriteRenderer _HouseBJSR;

    private HouseMove _MyHouseMove;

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

    public SpriteRenderer HouseBJSR
    {
        get
        {
            if (_HouseBJSR == null)
            {
                // The child must be named BJ; a missing child makes the first access throw.
                _HouseBJSR = transform.Find("BJ").GetComponent<SpriteRenderer>();
            }
            return _HouseBJSR;
        }
    }


    public HouseMove MyHouseMove
    {
        get
        {
            if (_MyHouseMove == null)
            {
                _MyHouseMove = GetComponent<HouseMove>();
            }
            return _MyHouseMove;
        }
    }




}
