/*
 * Controls the room's wall through the static instacne, which Awake sets. Assigning WallId loads
 * that wall's sprite from its grid item's prePath and shows the sun objects unless the id is 9100.
 * When a wall was already set, it also returns the old wall with SaveItem(+1), takes the new one
 * with SaveItem(-1) and saves the new wallId.
 */
using UnityEngine;
public class Wall : MonoBehaviour
{
    public static Wall instacne;
    private void Awake()
    {
        instacne = this;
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
    private GameObject _SunPar;
    public GameObject SunPar
    {
        get
        {
            if (_SunPar == null)
                _SunPar = transform.Find("Sun").gameObject;
            return _SunPar;
        }
    }
    private GameObject _Sun2;
    public GameObject Sun2
    {
        get
        {
            if (_Sun2 == null)
                _Sun2 = transform.Find("Sun2").gameObject;
            return _Sun2;
        }
    }
    private int _WallId;
    public int WallId
    {
        get { return _WallId; }
        set {
            // The first assignment, while _WallId is still 0, only applies the sprite and sun
            // state; it changes no counts and saves nothing.
            if (_WallId != 0)
            {
                MasterHouseUIController.instance.SaveItem(_WallId, 1);
                MasterHouseUIController.instance.SaveItem(value, -1);
                MasterHouseController.insrance.onlyNumId.wallId = value;
                MasterHouseController.insrance.SaveOnlyNumIdDic(MasterHouseController.insrance.onlyNumId);
            }

            SR.sprite = Resources.Load<Sprite>
                ("Pictures/MasterHousePic/WallFloor/Wall/" + MasterHouseUIController.mGriditemDic[value].prePath);
            _WallId = value;
            if (value == 9100)
            {
                this.SunPar.SetActive(false);
                // Sun2 is touched only once the house level is above 1, the same level gate
                // Unlock2 uses when it turns Sun2 on.
                if (MasterHouseController.insrance.onlyNumId.mHouseLevel>1)
                {
                    Sun2.SetActive(false);
                }
            }
            else
            {
                this.SunPar.SetActive(true);
                if (MasterHouseController.insrance.onlyNumId.mHouseLevel > 1)
                {
                    Sun2.SetActive(true);
                }
            }
        }
    }
}
