/*
 * Sets this building's draw order and depth from its position when it wakes. A click that was not
 * a camera drag only shows a not-yet-open hint.
 */
using UnityEngine;

public class HeChengHouse : MonoBehaviour
{
    public static HeChengHouse instance;

    void Awake()
    {
        instance = this;
        // y = -17 gives order 340, y = 0 gives 170 and y = 17 gives 0. A building lower on the map
        // therefore draws in front.
        GetComponent<SpriteRenderer>().sortingOrder = 340 - (int)(340 * ((transform.position.y + 17) / 34));//根据位置改变遮挡顺序
        transform.position = new Vector3(transform.position.x, transform.position.y, (-transform.position.x - 40) / 10);
    }

    private void OnMouseUp()
    {
        if (GameController.ClickOverIsUIOrObj() || CardItem.isOnDragCard || CameraMoveAndSize.instance.cameraSizeOnChange) { return; }
        if (!CameraMoveAndSize.cameraHasMoved)
        {
            print("合成屋暂未开放");
            HintsParent.instance.ShowHintText("合成屋暂未开放!");
        }
    }
}
