// Stand-in for Unity's Input: the mouse only (touchCount is 0), moved and pressed by the Player or a
// test through StandIn.Engine. GetAxis("Mouse X"/"Mouse Y") is the mouse movement since the last
// frame, in Unity's default scale (a tenth of the pixels moved).
using System;
using StandIn;

namespace UnityEngine
{
    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public Vector2 position;
        public TouchPhase phase;
    }

    public static class Input
    {
        public static Vector3 mousePosition { get { return Engine.Mouse.position; } }

        public static int touchCount { get { return 0; } }

        public static Touch GetTouch(int index)
        {
            throw new ArgumentException("Index out of bounds.");
        }

        public static bool GetMouseButton(int button) { return button == 0 && Engine.Mouse.held; }
        public static bool GetMouseButtonDown(int button) { return button == 0 && Engine.Mouse.down; }
        public static bool GetMouseButtonUp(int button) { return button == 0 && Engine.Mouse.up; }

        public static float GetAxis(string axisName)
        {
            if (axisName == "Mouse X") return Engine.Mouse.delta.x * 0.1f;
            if (axisName == "Mouse Y") return Engine.Mouse.delta.y * 0.1f;
            return 0f;
        }
    }
}
