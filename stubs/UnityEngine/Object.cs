// Stand-in for UnityEngine.Object: names, Unity's destroyed-is-null comparison, Destroy at the end
// of the frame, Instantiate (a copy of the object tree with its serialized field values, then
// Awake/OnEnable on the copy) and DontDestroyOnLoad.
using System;
using StandIn;

namespace UnityEngine
{
    public class Object
    {
        [NonSerialized] internal bool destroyed;
        [NonSerialized] string objectName = "";

        public virtual string name
        {
            get { return objectName; }
            set { objectName = value; }
        }

        static bool IsNull(Object o)
        {
            return ReferenceEquals(o, null) || o.destroyed;
        }

        public static bool operator ==(Object a, Object b)
        {
            if (IsNull(a) || IsNull(b)) return IsNull(a) && IsNull(b);
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public static implicit operator bool(Object o)
        {
            return !IsNull(o);
        }

        public override bool Equals(object other)
        {
            return other is Object o ? this == o : other == null && destroyed;
        }

        public override int GetHashCode()
        {
            return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this);
        }

        public override string ToString()
        {
            // Unity puts the full type name in the brackets, as in "Crate
            // (UnityEngine.GameObject)". This stub uses the short name and gives "Crate
            // (GameObject)".
            return name + " (" + GetType().Name + ")";
        }

        public static void Destroy(Object obj)
        {
            Destroy(obj, 0f);
        }

        public static void Destroy(Object obj, float t)
        {
            if (IsNull(obj)) return;
            Engine.QueueDestroy(obj, t);
        }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? (target as Component)?.gameObject;
            if (go != null) go.transform.root.gameObject.dontDestroyOnLoad = true;
        }

        public static T Instantiate<T>(T original) where T : Object
        {
            return Instantiate(original, null);
        }

        public static T Instantiate<T>(T original, Transform parent) where T : Object
        {
            if (IsNull(original)) throw new ArgumentException("The Object you want to instantiate is null.");
            if (original is GameObject go) return (T)(Object)Cloner.CloneTree(go, parent);
            if (original is Component c)
            {
                GameObject copy = Cloner.CloneTree(c.gameObject, parent);
                int index = c.gameObject.components.IndexOf(c);
                return (T)(Object)copy.components[index];
            }
            T asset = (T)original.MemberwiseClone();
            asset.name = original.name + "(Clone)";
            return asset;
        }
    }
}
