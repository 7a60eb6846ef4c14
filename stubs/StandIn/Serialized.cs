// Unity's rules for what it serializes, shared by the stand-in's JsonUtility, Instantiate and
// new components: public or [SerializeField] instance fields, not [NonSerialized], not readonly,
// of a serializable type (numbers, bool, string, enums, Unity objects, [Serializable] records and
// structs, and one-dimensional arrays and List<T> of those).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;
using UnityEngine;
using Object = UnityEngine.Object;

namespace StandIn
{
    static class Serialized
    {
        const BindingFlags Declared = BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        internal static bool IsField(FieldInfo f)
        {
            if (f.IsStatic || f.IsInitOnly || f.IsLiteral || f.IsNotSerialized) return false;
            if (!f.IsPublic && f.GetCustomAttribute<SerializeField>() == null) return false;
            return IsType(f.FieldType);
        }

        internal static bool IsList(Type t)
        {
            return t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>);
        }

        internal static Type ElementType(Type t)
        {
            return t.IsArray ? t.GetElementType() : t.GetGenericArguments()[0];
        }

        internal static bool IsType(Type t)
        {
            if (t.IsPrimitive || t.IsEnum || t == typeof(string)) return true;
            if (typeof(Object).IsAssignableFrom(t)) return true;
            if ((t.IsArray && t.GetArrayRank() == 1) || IsList(t))
            {
                Type e = ElementType(t);
                return !e.IsArray && !IsList(e) && IsType(e);
            }
            if (t.IsAbstract || t.IsInterface || typeof(Delegate).IsAssignableFrom(t) || t.IsPointer) return false;
            if (t.Namespace != null && t.Namespace.StartsWith("System")) return false;
            return t.IsSerializable;
        }

        /// <summary>The serialized fields of a type, base class fields first, as Unity orders them.</summary>
        internal static List<FieldInfo> Fields(Type type)
        {
            List<FieldInfo> fields = new List<FieldInfo>();
            for (Type t = type; t != null && t != typeof(object) && t != typeof(ValueType); t = t.BaseType)
            {
                List<FieldInfo> own = new List<FieldInfo>();
                foreach (FieldInfo f in t.GetFields(Declared))
                    if (IsField(f)) own.Add(f);
                fields.InsertRange(0, own);
            }
            return fields;
        }

        /// <summary>A new record as Unity's serializer makes it: through its parameterless constructor if it has one.</summary>
        internal static object NewRecord(Type t)
        {
            if (t.IsValueType) return Activator.CreateInstance(t);
            ConstructorInfo ctor = t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            return ctor != null ? ctor.Invoke(null) : RuntimeHelpers.GetUninitializedObject(t);
        }

        /// <summary>The value the inspector gives a serialized field that holds nothing.</summary>
        internal static object DefaultFor(Type t, int depth)
        {
            if (t == typeof(string)) return "";
            if (t.IsArray) return Array.CreateInstance(t.GetElementType(), 0);
            if (IsList(t)) return Activator.CreateInstance(t);
            if (typeof(Object).IsAssignableFrom(t) || t.IsPrimitive || t.IsEnum || t.IsValueType || depth > 6) return null;
            object record = NewRecord(t);
            foreach (FieldInfo f in Fields(t))
                if (f.GetValue(record) == null) f.SetValue(record, DefaultFor(f.FieldType, depth + 1));
            return record;
        }

        internal static IList NewList(Type listType, int count)
        {
            return listType.IsArray ? Array.CreateInstance(listType.GetElementType(), count) : (IList)Activator.CreateInstance(listType);
        }
    }
}
