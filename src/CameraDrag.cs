/*
 * Turns pointer input into camera pans and pinch zooms for whichever camera is passed in each
 * frame. On platform 1 the mouse drives it; otherwise one touch pans and two touches zoom. Press
 * records where a gesture starts, and Drag compares each new position with that start point and
 * with the previous frame. hasMoved and sizeOnChange carry this state between frames for the
 * caller to read.
 */
using UnityEngine;

/// <summary>
/// 相机的拖动平移与两指缩放，农场相机CameraMoveAndSize与主人房相机MaterHCameraMS共用：
/// 按下的位置移动超过15像素才算移动过，之后相机反向移动同样的距离
/// </summary>
public class CameraDrag
{
    /// <summary>
    /// 这次按下后相机是否移动过（移动过的松开不算点击）
    /// </summary>
    public bool hasMoved;
    /// <summary>
    /// 正在两指缩放
    /// </summary>
    public bool sizeOnChange;

    Vector3 lastScreenPos;
    Vector3 downScreenPos;
    float lastTouchDistance;

    /// <summary>
    /// 每帧调用；blocked为真（正在拖动物品、卡片或UI）时相机不动。返回这一帧是否刚按下
    /// </summary>
    public bool Update(Camera camera, bool blocked, float minSize, float maxSize)
    {
        if (DontDisScript.platformNum == 1)
        {
            if (Input.GetMouseButtonDown(0))
            {
                return Press(Input.mousePosition);
            }
            if (Input.GetMouseButton(0))
            {
                Drag(camera, Input.mousePosition, blocked);
            }
            return false;
        }
        if (Input.touchCount == 1)
        {
            // Dropping back to one finger ends a pinch, so the next pinch starts by only measuring
            // its distance.
            sizeOnChange = false;
            Touch touch = Input.GetTouch(0);
            if (touch.phase == TouchPhase.Began)
            {
                return Press(touch.position);
            }
            if (touch.phase == TouchPhase.Moved)
            {
                Drag(camera, touch.position, blocked);
            }
        }
        else if (Input.touchCount == 2)
        {
            //两指缩放
            float distance = Vector2.Distance(Input.GetTouch(0).position, Input.GetTouch(1).position);
            // The first pinch frame only records the distance. Later frames zoom by 0.01 per pixel
            // of change: fingers spreading from 200 to 300 px lower the size by 1, which zooms in.
            if (sizeOnChange)
            {
                camera.orthographicSize = Mathf.Clamp(camera.orthographicSize + (lastTouchDistance - distance) * 0.01f, minSize, maxSize);
            }
            sizeOnChange = true;
            // A pinch counts as movement, so lifting the fingers afterwards is not taken as a
            // click.
            hasMoved = true;
            lastTouchDistance = distance;
        }
        return false;
    }

    bool Press(Vector3 screenPos)
    {
        hasMoved = false;
        downScreenPos = screenPos;
        lastScreenPos = screenPos;
        return true;
    }

    void Drag(Camera camera, Vector3 screenPos, bool blocked)
    {
        if (!blocked)
        {
            // The 15-pixel threshold is measured from the press point, not from the last frame, so
            // slow creeping still counts once the total passes it.
            if (!hasMoved && Vector3.Distance(screenPos, downScreenPos) > 15)
            {
                hasMoved = true;
            }
            if (hasMoved)
            {
                // Subtracting world points of the previous and current screen positions keeps the
                // ground under the finger; z is zeroed so the camera keeps its depth.
                Vector3 move = camera.ScreenToWorldPoint(lastScreenPos) - camera.ScreenToWorldPoint(screenPos);
                move.z = 0;
                camera.transform.position += move;
            }
        }
        // Updated even while blocked, so the camera does not jump by the distance covered during
        // the block when dragging resumes.
        lastScreenPos = screenPos;
    }
}
