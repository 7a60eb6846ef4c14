// The stand-in's Instantiate: copies an object tree (names, active flags, tags, transforms and
// components), then the serialized field values of each component, with references into the
// original tree pointed at the copy, as Unity does; then Awake/OnEnable run on the copy.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Object = UnityEngine.Object;

namespace StandIn
{
    static class Cloner
    {
        const BindingFlags Declared = BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        internal static GameObject CloneTree(GameObject original, Transform parent)
        {
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            List<KeyValuePair<Component, Component>> pairs = new List<KeyValuePair<Component, Component>>();
            GameObject copy = CopyObject(original, map, pairs);
            copy.name = original.name + "(Clone)";
            foreach (KeyValuePair<Component, Component> p in pairs) CopyFields(p.Key, p.Value, map);
            Transform t = copy.transform;
            if (parent != null)
            {
                t.SetParent(parent, false);
            }
            else
            {
                t.localPos = original.transform.position;
                t.localRot = original.transform.rotation;
            }
            copy.activeSelfFlag = false;
            copy.SetActive(original.activeSelf);
            return copy;
        }

        static GameObject CopyObject(GameObject original, Dictionary<Object, Object> map, List<KeyValuePair<Component, Component>> pairs)
        {
            GameObject copy = new GameObject(original.name, false);
            copy.activeSelfFlag = false;
            copy.tag = original.tag;
            map[original] = copy;
            Transform ot = original.transform, ct = copy.transform;
            map[ot] = ct;
            ct.localPos = ot.localPos;
            ct.localRot = ot.localRot;
            ct.localScl = ot.localScl;
            ((RectTransform)ct).sizeDelta = ((RectTransform)ot).sizeDelta;
            foreach (Component c in original.components)
            {
                if (c is Transform || c.destroyed) continue;
                Component cc = Lifecycle.Create(copy, c.GetType());
                map[c] = cc;
                pairs.Add(new KeyValuePair<Component, Component>(c, cc));
            }
            foreach (Transform child in original.transform.children)
            {
                if (child.destroyed) continue;
                GameObject cg = CopyObject(child.gameObject, map, pairs);
                Engine.RemoveRoot(cg);
                cg.transform.parentTransform = ct;
                ct.children.Add(cg.transform);
                cg.activeSelfFlag = child.gameObject.activeSelf;
            }
            return copy;
        }

        static void CopyFields(object from, object to, Dictionary<Object, Object> map)
        {
            for (Type t = from.GetType(); t != null && t != typeof(Object) && t != typeof(object); t = t.BaseType)
            {
                bool engineType = t.Assembly == typeof(Object).Assembly;
                foreach (FieldInfo f in t.GetFields(Declared))
                {
                    if (f.IsNotSerialized || f.IsStatic || f.IsInitOnly) continue;
                    if (!engineType && !Serialized.IsField(f)) continue;
                    f.SetValue(to, CopyValue(f.GetValue(from), f.FieldType, map));
                }
            }
        }

        static object CopyValue(object value, Type type, Dictionary<Object, Object> map)
        {
            // A null field value stays null in the copy here, whereas Unity's Instantiate, going
            // through its serializer, turns a null serialized script field into an empty string,
            // an empty array or list, or a fresh default instance of a serializable class.
            if (value == null) return null;
            if (value is Object o)
            {
                Object mapped;
                return map.TryGetValue(o, out mapped) ? mapped : o;
            }
            if (value is string || type.IsPrimitive || type.IsEnum) return value;
            if (value is IList list && (type.IsArray || Serialized.IsList(type)))
            {
                Type e = Serialized.ElementType(type);
                IList copy = Serialized.NewList(type, list.Count);
                for (int i = 0; i < list.Count; i++)
                {
                    object v = CopyValue(list[i], e, map);
                    if (type.IsArray) copy[i] = v; else copy.Add(v);
                }
                return copy;
            }
            if (type.IsValueType && type.Assembly == typeof(Object).Assembly) return value;
            if (!Serialized.IsType(value.GetType())) return value;
            object record = Serialized.NewRecord(value.GetType());
            CopyFields(value, record, map);
            return record;
        }
    }
}
