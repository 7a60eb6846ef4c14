/*
 * Shows the room floor sprite chosen by id and keeps a static reference to the last Floor that ran
 * Awake. Setting FloorId loads the sprite from Resources by the card's prePath.
 */
using UnityEngine;

public class Floor : MonoBehaviour
{
    public static Floor instacne;
    private void Awake()
    {
        instacne = this;
    }
    SpriteRenderer _SR;
    public SpriteRenderer SR
    {
        get
        {
            if(_SR== null)
            {
                _SR = GetComponent<SpriteRenderer>();
            }
            return _SR;
        }
    }
    int _FloorId;
    public int FloorId
    {
        get
        {
            return _FloorId;
        }
        set
        {
            // A stored id of 0 counts as no floor yet, so the first assignment only loads the
            // sprite. Later ones call SaveItem with +1 for the old id and -1 for the new one, then
            // save the id.
            if (_FloorId != 0)
            {
                MasterHouseUIController.instance.SaveItem(_FloorId,1);
                MasterHouseUIController.instance.SaveItem(value, -1);
                MasterHouseController.insrance.onlyNumId.floorId = value;
                MasterHouseController.insrance.SaveOnlyNumIdDic(MasterHouseController.insrance.onlyNumId);
            }
            SR.sprite = Resources.Load<Sprite>("Pictures/MasterHousePic/WallFloor/Floor/" + MasterHouseUIController.mGriditemDic[value].prePath);
            _FloorId = value;
        }
    }

}
