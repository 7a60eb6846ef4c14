// Stand-in for Unity's drawing side. Nothing is drawn: Sprite, Material and Texture2D are blank named
// assets, a Renderer keeps its sprite, colour, material and sorting order, and the Camera is
// orthographic with the conversions between screen and world that follow from its position and
// size on the portrait screen (Screen).
using System;
using StandIn;

namespace UnityEngine
{
    public class Sprite : Object { }

    public class Texture2D : Object { }

    public class Material : Object { }

    public class Renderer : Component
    {
        [SerializeField] bool m_Enabled = true;
        public int sortingOrder;
        public Material material = new Material();

        public bool enabled
        {
            get { return m_Enabled; }
            set { m_Enabled = value; }
        }

        public bool isVisible { get { return m_Enabled && gameObject.activeInHierarchy; } }
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;
        public bool flipX;
    }

    public class Camera : Behaviour
    {
        public float orthographicSize = 5f;
        public bool orthographic = true;

        public static Camera main { get { return Engine.MainCamera(); } }

        float UnitsPerPixel { get { return 2f * orthographicSize / Screen.height; } }

        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            Vector3 c = transform.position;
            return new Vector3(c.x + (p.x - Screen.width / 2f) * UnitsPerPixel, c.y + (p.y - Screen.height / 2f) * UnitsPerPixel, c.z + p.z);
        }

        public Vector3 WorldToScreenPoint(Vector3 w)
        {
            Vector3 c = transform.position;
            return new Vector3((w.x - c.x) / UnitsPerPixel + Screen.width / 2f, (w.y - c.y) / UnitsPerPixel + Screen.height / 2f, w.z - c.z);
        }
    }

    public enum ScreenOrientation { Portrait = 1, PortraitUpsideDown = 2, LandscapeLeft = 3, Landscape = 3, LandscapeRight = 4, AutoRotation = 5 }

    public static class Screen
    {
        public static int width { get { return 1080; } }
        public static int height { get { return 1920; } }
        public static ScreenOrientation orientation = ScreenOrientation.Portrait;
    }
}
