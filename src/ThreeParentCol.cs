/*
 * Represents a slot that a dragged item can occupy. It exposes its own collider and sprite for
 * drag highlighting, the FADOItem above it (whose fadoId is saved with a dropped item), the item
 * below it, and a HaveItem occupancy flag.
 */
using UnityEngine;
public class ThreeParentCol : MonoBehaviour
{
    public int foadIdNum;
    private PolygonCollider2D _PolyCol;
    public PolygonCollider2D PolyCol { get {
            if (_PolyCol == null)
                _PolyCol = GetComponent<PolygonCollider2D>();
            return _PolyCol;
        }
    }
    private SpriteRenderer _SR;
    public SpriteRenderer SR
    {
        get
        {
            if (_SR == null)
                _SR = GetComponent<SpriteRenderer>();
            return _SR;
        }
    }
    private FADOItem _ParentFADOItem;
    public FADOItem ParentFADOItem { get {
            if (_ParentFADOItem == null)
                _ParentFADOItem = GetComponentInParent<FADOItem>();
            return _ParentFADOItem; } }

    private ThreeLayerG _ChildTLG;//所对应的子物体
    public ThreeLayerG ChildTLG
    {
        // Searched for among the children whenever the cached value is null.
        get {if (_ChildTLG == null) _ChildTLG = GetComponentInChildren<ThreeLayerG>(); return _ChildTLG; }
        set { _ChildTLG = value; }
    }
    private bool _HaveItem;
    public bool HaveItem
    {
        get { return _HaveItem; }
        set
        {
            _HaveItem = value;
            // Clearing the flag drops the cached child, so the next ChildTLG read searches the
            // children again.
            if (!value)
                ChildTLG = null;
        }
    }
}
