// Stand-in for UnityEngine.GameObject: active state, tag, components. No scene or prefab file
// exists, so GetComponent<T>() and GetComponentInChildren<T>() add a T when none is found and T is
// an engine component (what the absent scene would hold); for a game script that isn't there they
// return null, as Unity does. GetComponents* and GetComponentInParent<T>() return only what exists.
using System;
using System.Collections.Generic;
using StandIn;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        [NonSerialized] internal readonly List<Component> components = new List<Component>();
        [NonSerialized] internal bool activeSelfFlag = true;
        [NonSerialized] internal bool isAsset;
        [NonSerialized] internal bool dontDestroyOnLoad;
        [NonSerialized] internal Transform transformComponent;
        /// <summary>
        /// Any string is accepted as a tag, where Unity throws for a tag not defined in the
        /// project.
        /// </summary>
        public string tag = "Untagged";

        public GameObject() : this("New Game Object") { }

        public GameObject(string name) : this(name, Engine.CreatingAsset) { }

        internal GameObject(string name, bool asset)
        {
            this.name = name;
            isAsset = asset;
            // Every object gets a RectTransform, where a GameObject made with new in Unity gets a
            // plain Transform.
            transformComponent = new RectTransform();
            transformComponent.gameObject = this;
            components.Add(transformComponent);
            Engine.Register(this);
        }

        public Transform transform { get { return transformComponent; } }

        public GameObject gameObject { get { return this; } }

        public bool activeSelf { get { return activeSelfFlag; } }

        public bool activeInHierarchy
        {
            get
            {
                // A destroyed object just reads as inactive here, and SetActive on it does
                // nothing. Unity throws a MissingReferenceException for either.
                if (destroyed || !activeSelfFlag) return false;
                Transform p = transformComponent.parent;
                return p == null ? !isAsset : p.gameObject.activeInHierarchy;
            }
        }

        public void SetActive(bool value)
        {
            if (activeSelfFlag == value || destroyed) return;
            if (value)
            {
                activeSelfFlag = true;
                Lifecycle.Activated(this);
            }
            else
            {
                List<GameObject> wasActive = Lifecycle.ActiveSubtree(this);
                activeSelfFlag = false;
                Lifecycle.Deactivated(wasActive);
            }
        }

        public bool CompareTag(string t)
        {
            return tag == t;
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type type)
        {
            return Lifecycle.Add(this, type);
        }

        internal Component Find(Type type)
        {
            foreach (Component c in components)
                if (type.IsInstanceOfType(c) && !c.destroyed) return c;
            return null;
        }

        public T GetComponent<T>()
        {
            return (T)(object)GetComponent(typeof(T));
        }

        public Component GetComponent(Type type)
        {
            return Find(type) ?? Lifecycle.AddOnDemand(this, type);
        }

        public T GetComponentInChildren<T>()
        {
            return GetComponentInChildren<T>(false);
        }

        public T GetComponentInChildren<T>(bool includeInactive)
        {
            Component found = FindInChildren(typeof(T), includeInactive);
            return (T)(object)(found ?? Lifecycle.AddOnDemand(this, typeof(T)));
        }

        Component FindInChildren(Type type, bool includeInactive)
        {
            if (!includeInactive && !activeInHierarchy && !isAsset) return null;
            Component own = Find(type);
            if (own != null) return own;
            foreach (Transform child in transformComponent.children)
            {
                if (!includeInactive && !child.gameObject.activeSelf) continue;
                Component c = child.gameObject.FindInChildren(type, includeInactive);
                if (c != null) return c;
            }
            return null;
        }

        public T[] GetComponentsInChildren<T>()
        {
            return GetComponentsInChildren<T>(false);
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            List<T> found = new List<T>();
            if (includeInactive || activeInHierarchy || isAsset) CollectInChildren(found, includeInactive);
            return found.ToArray();
        }

        void CollectInChildren<T>(List<T> found, bool includeInactive)
        {
            if (!includeInactive && !activeSelfFlag) return;
            foreach (Component c in components)
                if (c is T t && !c.destroyed) found.Add(t);
            foreach (Transform child in transformComponent.children)
                child.gameObject.CollectInChildren(found, includeInactive);
        }

        /// <summary>
        /// Inactive objects are searched too. Unity's overload without includeInactive returns only
        /// components on active objects.
        /// </summary>
        public T GetComponentInParent<T>()
        {
            for (Transform t = transformComponent; t != null; t = t.parent)
            {
                Component c = t.gameObject.Find(typeof(T));
                if (c != null) return (T)(object)c;
            }
            return default(T);
        }

        public T[] GetComponents<T>()
        {
            List<T> found = new List<T>();
            foreach (Component c in components)
                if (c is T t && !c.destroyed) found.Add(t);
            return found.ToArray();
        }
    }
}
