// The stand-in's MonoBehaviour lifecycle, in Unity's order: Awake when the object is first active,
// OnEnable/OnDisable as the component or its object is switched, Start before the first Update,
// OnDestroy. Messages are found by name and parameter count on the script, as Unity finds them (the
// application's pause and quit go to every live script); an exception in one is reported and the
// frame goes on. GetComponent makes an engine component (of this assembly) that isn't there, as the
// absent scene would hold it; a game script that isn't there is null, as in Unity. A game script
// added with AddComponent (as the scene data adds them) gets what the inspector would have given
// its serialized fields: empty arrays and lists, empty strings, new serializable records; a script
// that takes mouse messages gets a collider, and one that waits to be seen gets a renderer, as its
// prefab would hold.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

namespace StandIn
{
    static class Lifecycle
    {
        const BindingFlags Declared = BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
        static readonly Dictionary<Type, Dictionary<string, MethodInfo>> messages = new Dictionary<Type, Dictionary<string, MethodInfo>>();
        static readonly ConditionalWeakTable<MonoBehaviour, object> started = new ConditionalWeakTable<MonoBehaviour, object>();
        static readonly string[] mouseMessages = { "OnMouseDown", "OnMouseUp", "OnMouseDrag", "OnMouseEnter", "OnMouseExit", "OnMouseUpAsButton" };

        internal static MethodInfo Message(Type type, string name, int parameters = 0)
        {
            Dictionary<string, MethodInfo> byName;
            if (!messages.TryGetValue(type, out byName)) messages[type] = byName = new Dictionary<string, MethodInfo>();
            MethodInfo m;
            if (byName.TryGetValue(name + parameters, out m)) return m;
            for (Type t = type; m == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                m = t.GetMethods(Declared).FirstOrDefault(x => x.Name == name && x.GetParameters().Length == parameters);
            return byName[name + parameters] = m;
        }

        internal static void Send(Behaviour b, string name, params object[] args)
        {
            MethodInfo m = Message(b.GetType(), name, args.Length);
            if (m == null) return;
            try
            {
                object result = m.Invoke(b, args);
                if (result is IEnumerator routine && b is MonoBehaviour mb) mb.StartCoroutine(routine);
            }
            catch (TargetInvocationException e)
            {
                Engine.Report(e.InnerException, b.GetType().Name + "." + name);
            }
        }

        internal static void SendToObject(GameObject go, string name)
        {
            if (!go.activeInHierarchy) return;
            foreach (Component c in go.components.ToList())
                if (c is MonoBehaviour b && !b.destroyed) Send(b, name);
        }

        internal static bool Live(MonoBehaviour m)
        {
            return !m.destroyed && m.awoken && m.enabled && m.gameObject.activeInHierarchy;
        }

        internal static bool Started(MonoBehaviour m)
        {
            object unused;
            return started.TryGetValue(m, out unused);
        }

        internal static void Start(MonoBehaviour m)
        {
            started.Add(m, null);
            Send(m, "Start");
        }

        static void Awake(Behaviour b)
        {
            b.awoken = true;
            Send(b, "Awake");
            if (b.enabled && b.gameObject.activeInHierarchy && !b.destroyed) Send(b, "OnEnable");
        }

        internal static Component Add(GameObject go, Type type)
        {
            Component c = Create(go, type);
            FillSerializedDefaults(c);
            if (type.IsSubclassOf(typeof(MonoBehaviour)))
            {
                if (mouseMessages.Any(n => Message(type, n) != null) && go.Find(typeof(Collider2D)) == null) Create(go, typeof(BoxCollider2D));
                if ((Message(type, "OnBecameVisible") != null || Message(type, "OnBecameInvisible") != null) && go.Find(typeof(Renderer)) == null) Create(go, typeof(SpriteRenderer));
            }
            if (c is Behaviour b && go.activeInHierarchy) Awake(b);
            return c;
        }

        internal static Component Create(GameObject go, Type type)
        {
            Component c = (Component)Activator.CreateInstance(type, true);
            c.gameObject = go;
            go.components.Add(c);
            Engine.Track(c);
            return c;
        }

        static readonly Dictionary<Type, Type> concrete = new Dictionary<Type, Type>
        {
            { typeof(Collider2D), typeof(BoxCollider2D) },
            { typeof(Renderer), typeof(SpriteRenderer) },
            { typeof(Graphic), typeof(Image) },
            { typeof(Selectable), typeof(Button) },
        };

        internal static Component AddOnDemand(GameObject go, Type type)
        {
            Type made;
            if (concrete.TryGetValue(type, out made)) type = made;
            if (type.Assembly != typeof(Object).Assembly || !typeof(Component).IsAssignableFrom(type) || type.IsAbstract || type.IsInterface
                || type == typeof(Component) || type == typeof(Behaviour) || type == typeof(MonoBehaviour) || typeof(Transform).IsAssignableFrom(type))
                return null;
            return Add(go, type);
        }

        static void FillSerializedDefaults(Component c)
        {
            for (Type t = c.GetType(); t != null && t.Assembly != typeof(Object).Assembly; t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(Declared))
                    if (Serialized.IsField(f) && f.GetValue(c) == null)
                        f.SetValue(c, Serialized.DefaultFor(f.FieldType, 0));
        }

        /// <summary>The objects of the subtree that are active in the hierarchy now.</summary>
        internal static List<GameObject> ActiveSubtree(GameObject root)
        {
            List<GameObject> list = new List<GameObject>();
            if (root.activeInHierarchy) Collect(root, list);
            return list;
        }

        static void Collect(GameObject go, List<GameObject> list)
        {
            list.Add(go);
            foreach (Transform child in go.transform.children.ToList())
                if (child.gameObject.activeSelf && !child.destroyed) Collect(child.gameObject, list);
        }

        internal static void Activated(GameObject root)
        {
            foreach (GameObject go in ActiveSubtree(root))
                foreach (Component c in go.components.ToList())
                {
                    if (!(c is Behaviour b) || b.destroyed || !go.activeInHierarchy) continue;
                    if (!b.awoken) Awake(b);
                    else if (b.enabled) Send(b, "OnEnable");
                }
        }

        internal static void Deactivated(List<GameObject> wereActive)
        {
            foreach (GameObject go in wereActive)
                foreach (Component c in go.components.ToList())
                {
                    if (!(c is Behaviour b) || b.destroyed) continue;
                    if (b is MonoBehaviour m) Coroutines.StopAll(m);
                    if (b.awoken && b.enabled) Send(b, "OnDisable");
                }
        }

        internal static void DestroyNow(Object obj)
        {
            if (obj.destroyed) return;
            if (obj is GameObject go)
            {
                List<GameObject> tree = new List<GameObject>();
                CollectAll(go, tree);
                foreach (GameObject g in tree)
                {
                    bool active = g.activeInHierarchy;
                    foreach (Component c in g.components.ToList()) Ending(c, active);
                }
                Transform parent = go.transform.parent;
                if (parent != null) parent.children.Remove(go.transform);
                else Engine.RemoveRoot(go);
                foreach (GameObject g in tree) Forget(g);
            }
            else if (obj is Component c)
            {
                // Destroying a Transform alone does nothing and reports nothing here. Unity also
                // keeps the Transform, but it logs an error telling the caller to destroy the
                // GameObject instead.
                if (c is Transform) return;
                Ending(c, c.gameObject.activeInHierarchy);
                c.gameObject.components.Remove(c);
                c.destroyed = true;
                Engine.Untrack(c);
            }
            else obj.destroyed = true;
        }

        static void Ending(Component c, bool active)
        {
            if (!(c is Behaviour b) || b.destroyed) return;
            if (b is MonoBehaviour m) Coroutines.StopAll(m, true);
            if (!b.awoken) return;
            if (active && b.enabled) Send(b, "OnDisable");
            Send(b, "OnDestroy");
        }

        static void CollectAll(GameObject go, List<GameObject> list)
        {
            list.Add(go);
            foreach (Transform child in go.transform.children.ToList()) CollectAll(child.gameObject, list);
        }

        /// <summary>Marks an object tree destroyed without messages.</summary>
        internal static void Forget(GameObject go)
        {
            List<GameObject> tree = new List<GameObject>();
            CollectAll(go, tree);
            foreach (GameObject g in tree)
            {
                foreach (Component c in g.components)
                {
                    c.destroyed = true;
                    Engine.Untrack(c);
                }
                g.destroyed = true;
                Engine.RemoveRoot(g);
            }
        }
    }
}
