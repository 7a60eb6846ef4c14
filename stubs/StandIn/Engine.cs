// The stand-in's driver, in place of the Unity player loop: the scene's root objects, the frame loop
// that a caller steps (input and OnMouse* messages, Start, Update, coroutines and invokes,
// LateUpdate, OnBecameVisible, then Destroy and scene switches at the end of the frame), game
// time, the application's pause and quit messages, the mouse that the Player or a test moves, and the builders that make each scene.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Object = UnityEngine.Object;

namespace StandIn
{
    public class MouseState
    {
        public Vector3 position;
        public bool held;
        /// <summary>Whether the pointer is on a UI object (set by whoever clicks or drags one).</summary>
        public bool overUI;
        internal bool down;
        internal bool up;
        internal Vector2 delta;
        internal Vector3 lastPosition;
        internal bool lastHeld;
    }

    public static class Engine
    {
        public static float FrameTime = 0.04f;
        public static int FrameCount { get; private set; }
        /// <summary>
        /// Game time is just FrameCount times the fixed FrameTime, so 25 frames at 0.04 give
        /// exactly 1.0 second whatever the real clock does, unlike Unity, where Time.time follows
        /// real elapsed time scaled by timeScale.
        /// </summary>
        public static float GameTime { get { return FrameCount * FrameTime; } }
        public static readonly MouseState Mouse = new MouseState();

        /// <summary>Makes the root objects of scene n (set by the Player).</summary>
        public static Action<int> SceneBuilder;
        public static string[] SceneNames = new string[0];
        public static int ActiveScene { get; private set; } = -1;
        /// <summary>Exceptions thrown by game code during messages and coroutines, as Unity's console shows them.</summary>
        public static readonly List<string> Errors = new List<string>();

        static readonly List<GameObject> roots = new List<GameObject>();
        static readonly List<Behaviour> behaviours = new List<Behaviour>();
        static readonly List<Collider2D> colliders = new List<Collider2D>();
        static readonly List<Renderer> renderers = new List<Renderer>();
        static readonly HashSet<Renderer> visible = new HashSet<Renderer>();
        static readonly List<Camera> cameras = new List<Camera>();
        static readonly List<KeyValuePair<Object, float>> toDestroy = new List<KeyValuePair<Object, float>>();
        static readonly Dictionary<Object, long> order = new Dictionary<Object, long>();
        static long created;
        static int requestedScene = -1;
        static GameObject hover;
        static GameObject pressed;

        public static IReadOnlyList<GameObject> Roots { get { return roots; } }

        internal static bool CreatingAsset { get { return false; } }

        internal static void Register(GameObject go)
        {
            order[go] = created++;
            if (!go.isAsset) roots.Add(go);
        }

        internal static void AddRoot(GameObject go) { if (!go.isAsset && !roots.Contains(go)) roots.Add(go); }
        internal static void RemoveRoot(GameObject go) { roots.Remove(go); }

        internal static void Track(Component c)
        {
            order[c] = created++;
            if (c is Behaviour b) behaviours.Add(b);
            if (c is Collider2D col) colliders.Add(col);
            if (c is Renderer r) renderers.Add(r);
            if (c is Camera cam) cameras.Add(cam);
        }

        internal static void Untrack(Component c)
        {
            if (c is Behaviour b) behaviours.Remove(b);
            if (c is Collider2D col) colliders.Remove(col);
            if (c is Renderer r) { renderers.Remove(r); visible.Remove(r); }
            if (c is Camera cam) cameras.Remove(cam);
            order.Remove(c);
        }

        internal static IEnumerable<Collider2D> ActiveColliders()
        {
            return colliders.Where(c => !c.destroyed && c.enabled && c.gameObject.activeInHierarchy).ToList();
        }

        internal static Camera MainCamera()
        {
            Camera any = null;
            foreach (Camera c in cameras)
            {
                if (c.destroyed || !c.isActiveAndEnabled) continue;
                if (c.tag == "MainCamera") return c;
                if (any == null) any = c;
            }
            return any;
        }

        /// <summary>Whether collider a lies over collider b: nearer the camera, then drawn later, then made later.</summary>
        internal static bool IsAbove(Collider2D a, Collider2D b)
        {
            if (b == null) return true;
            float za = a.transform.position.z, zb = b.transform.position.z;
            if (za != zb) return za < zb;
            int sa = SortingOrder(a.gameObject), sb = SortingOrder(b.gameObject);
            if (sa != sb) return sa > sb;
            return order[a] > order[b];
        }

        static int SortingOrder(GameObject go)
        {
            Renderer r = go.components.OfType<Renderer>().FirstOrDefault();
            return r == null ? int.MinValue : r.sortingOrder;
        }

        public static string SceneName(int index)
        {
            return index >= 0 && index < SceneNames.Length ? SceneNames[index] : "";
        }

        internal static void RequestScene(int index) { requestedScene = index; }

        /// <summary>Builds scene n at once (the Player's first scene).</summary>
        public static void LoadScene(int index)
        {
            foreach (GameObject go in roots.ToList())
                if (!go.dontDestroyOnLoad) Lifecycle.DestroyNow(go);
            ActiveScene = index;
            SceneBuilder?.Invoke(index);
        }

        internal static void QueueDestroy(Object obj, float delay)
        {
            toDestroy.Add(new KeyValuePair<Object, float>(obj, GameTime + delay));
        }

        /// <summary>Runs the frame loop for that much game time.</summary>
        public static void Run(float seconds)
        {
            int frames = Math.Max(1, (int)Math.Round(seconds / FrameTime));
            for (int i = 0; i < frames; i++) Step();
        }

        /// <summary>One frame, in the order of Unity's player loop.</summary>
        public static void Step()
        {
            // A frame here has no FixedUpdate, physics step or OnGUI pass, all of which Unity's
            // player loop runs, so a script relying on FixedUpdate never gets it in this stub.
            FrameCount++;
            ReadMouse();
            foreach (Behaviour b in behaviours.ToList())
                if (b is MonoBehaviour m && Lifecycle.Live(m) && !Lifecycle.Started(m)) Lifecycle.Start(m);
            foreach (Behaviour b in behaviours.ToList())
                if (b is MonoBehaviour m && Lifecycle.Live(m) && Lifecycle.Started(m)) Lifecycle.Send(m, "Update");
            Coroutines.Step();
            foreach (Behaviour b in behaviours.ToList())
                if (b is MonoBehaviour m && Lifecycle.Live(m) && Lifecycle.Started(m)) Lifecycle.Send(m, "LateUpdate");
            Render();
            // Deferred Destroy calls take effect only after this frame's OnBecameVisible and
            // OnBecameInvisible messages, so an object destroyed during Update still gets them
            // here, whereas Unity carries out such destroys before rendering.
            EndOfFrame();
        }

        /// <summary>An application message (OnApplicationPause, OnApplicationQuit) to every live script, as Unity sends it.</summary>
        public static void SendToAll(string name, params object[] args)
        {
            foreach (Behaviour b in behaviours.ToList())
                if (b is MonoBehaviour m && Lifecycle.Live(m)) Lifecycle.Send(m, name, args);
        }

        static void ReadMouse()
        {
            Mouse.down = Mouse.held && !Mouse.lastHeld;
            Mouse.up = !Mouse.held && Mouse.lastHeld;
            Mouse.delta = Mouse.position - Mouse.lastPosition;
            Mouse.lastHeld = Mouse.held;
            Mouse.lastPosition = Mouse.position;

            Camera cam = MainCamera();
            GameObject hit = null;
            if (cam != null)
            {
                Vector2 p = cam.ScreenToWorldPoint(Mouse.position);
                Collider2D top = null;
                foreach (Collider2D c in ActiveColliders())
                    if (Geometry.SegmentEntry(c.WorldCorners(), p, p) == 0f && IsAbove(c, top)) top = c;
                hit = top == null ? null : top.gameObject;
            }
            if (hit != hover)
            {
                if (hover) Lifecycle.SendToObject(hover, "OnMouseExit");
                hover = hit;
                if (hit) Lifecycle.SendToObject(hit, "OnMouseEnter");
            }
            if (Mouse.down)
            {
                pressed = hit;
                if (hit) Lifecycle.SendToObject(hit, "OnMouseDown");
            }
            else if (Mouse.up)
            {
                GameObject was = pressed;
                pressed = null;
                if (was)
                {
                    Lifecycle.SendToObject(was, "OnMouseUp");
                    if (was == hit) Lifecycle.SendToObject(was, "OnMouseUpAsButton");
                }
            }
            else if (Mouse.held && pressed)
            {
                Lifecycle.SendToObject(pressed, "OnMouseDrag");
            }
        }

        static void Render()
        {
            foreach (Renderer r in renderers.ToList())
            {
                if (r.destroyed) continue;
                bool now = r.isVisible;
                if (now == visible.Contains(r)) continue;
                if (now) visible.Add(r); else visible.Remove(r);
                Lifecycle.SendToObject(r.gameObject, now ? "OnBecameVisible" : "OnBecameInvisible");
            }
        }

        static void EndOfFrame()
        {
            List<KeyValuePair<Object, float>> due = toDestroy.Where(p => p.Value <= GameTime + 1e-4f).ToList();
            toDestroy.RemoveAll(p => p.Value <= GameTime + 1e-4f);
            foreach (KeyValuePair<Object, float> p in due) Lifecycle.DestroyNow(p.Key);
            if (requestedScene >= 0)
            {
                int scene = requestedScene;
                requestedScene = -1;
                LoadScene(scene);
            }
        }

        /// <summary>The object at a path of names joined by '/' from a root object, or null; creates nothing.</summary>
        public static GameObject Lookup(string path)
        {
            string[] parts = path.Split('/');
            GameObject go = roots.LastOrDefault(r => !r.destroyed && r.name == parts[0]);
            for (int i = 1; i < parts.Length && go != null; i++)
                go = go.transform.children.Select(c => c.gameObject).LastOrDefault(c => !c.destroyed && c.name == parts[i]);
            return go;
        }

        public static IEnumerable<GameObject> Children(GameObject go)
        {
            return go.transform.children.Select(c => c.gameObject).Where(c => !c.destroyed).ToList();
        }

        public static void Report(Exception e, string where)
        {
            string text = where + ": " + e;
            Errors.Add(text);
            Console.Error.WriteLine(text);
        }

        /// <summary>Forgets every object and all engine state, as a new start of the player does.</summary>
        public static void Reset()
        {
            foreach (GameObject go in roots.ToList()) Lifecycle.Forget(go);
            roots.Clear();
            behaviours.Clear();
            colliders.Clear();
            renderers.Clear();
            visible.Clear();
            cameras.Clear();
            toDestroy.Clear();
            order.Clear();
            Coroutines.Clear();
            Resources.Clear();
            Errors.Clear();
            FrameCount = 0;
            ActiveScene = -1;
            requestedScene = -1;
            hover = pressed = null;
            Mouse.position = Mouse.lastPosition = Vector3.zero;
            Mouse.held = Mouse.lastHeld = Mouse.down = Mouse.up = Mouse.overUI = false;
            UnityEngine.Random.generator = new System.Random();
            UnityEngine.Advertisements.Advertisement.Reset();
            Screen.orientation = ScreenOrientation.Portrait;
        }
    }
}
