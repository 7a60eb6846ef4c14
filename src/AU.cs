/*
 * Grid cell that records whether an item occupies it, tinting its sprite red when occupied and
 * green when free, and holds its row and column indices.
 */
using UnityEngine;

//单元格体搜集
public class AU : MonoBehaviour {

    private SpriteRenderer _SR;
    public SpriteRenderer SR {
        get {
            if (_SR == null) {
                _SR = GetComponent<SpriteRenderer>();
            }
            return _SR;         
        }
    }

    private bool _HaveItem;
    public bool HaveItem {
        get {
            return _HaveItem;
        }

        set {
            // The colour is rewritten on every assignment, even when the value is unchanged.
            if (value == true) {
                SR.color = Color.red;
            }
            else {
                SR.color = Color.green;
            }
            _HaveItem = value;
        }
    }

    //记录二维坐标
    public int aNum;
    public int bNum;

}
