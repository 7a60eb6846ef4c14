// Stand-in for UnityEngine.JsonUtility, with Unity's rules: the public and [SerializeField] fields of
// [Serializable] records, lists and arrays, enums as numbers, Vector3 and the like as {"x":..},
// ISerializationCallbackReceiver called before writing and after reading; a record is made through
// its parameterless constructor where it has one, else without a constructor; fields missing from
// the text keep their values. System.Text.Json reads the text.
using System;
using System.Collections;
using System.Globalization;
using System.Reflection;
using System.Text;
using System.Text.Json;
using StandIn;

namespace UnityEngine
{
    public static class JsonUtility
    {
        public static string ToJson(object obj)
        {
            return ToJson(obj, false);
        }

        public static string ToJson(object obj, bool prettyPrint)
        {
            if (obj == null) return "";
            StringBuilder sb = new StringBuilder();
            WriteRecord(sb, obj, obj.GetType());
            if (!prettyPrint) return sb.ToString();
            using (JsonDocument doc = JsonDocument.Parse(sb.ToString()))
                return JsonSerializer.Serialize(doc.RootElement, new JsonSerializerOptions { WriteIndented = true });
        }

        public static T FromJson<T>(string json)
        {
            return (T)FromJson(json, typeof(T));
        }

        public static object FromJson(string json, Type type)
        {
            if (string.IsNullOrEmpty(json)) return null;
            object record = Serialized.NewRecord(type);
            using (JsonDocument doc = JsonDocument.Parse(json))
                return ReadRecord(doc.RootElement, record);
        }

        public static void FromJsonOverwrite(string json, object objectToOverwrite)
        {
            using (JsonDocument doc = JsonDocument.Parse(json))
                ReadRecord(doc.RootElement, objectToOverwrite);
        }

        static void WriteRecord(StringBuilder sb, object record, Type type)
        {
            if (record == null) record = Serialized.DefaultFor(type, 0);
            if (record is ISerializationCallbackReceiver r) r.OnBeforeSerialize();
            sb.Append('{');
            bool first = true;
            foreach (FieldInfo f in Serialized.Fields(type))
            {
                if (!first) sb.Append(',');
                first = false;
                WriteString(sb, f.Name);
                sb.Append(':');
                WriteValue(sb, f.GetValue(record), f.FieldType);
            }
            sb.Append('}');
        }

        static void WriteValue(StringBuilder sb, object value, Type type)
        {
            // Unity writes a referenced UnityEngine.Object as its instance ID. This stub writes
            // every such reference as instanceID 0, whatever object the field holds.
            if (type == typeof(string)) WriteString(sb, (string)value ?? "");
            else if (type == typeof(bool)) sb.Append((bool)value ? "true" : "false");
            else if (type.IsEnum) sb.Append(Convert.ToInt64(value).ToString(CultureInfo.InvariantCulture));
            else if (type == typeof(float)) sb.Append(((float)value).ToString("R", CultureInfo.InvariantCulture));
            else if (type == typeof(double)) sb.Append(((double)value).ToString("R", CultureInfo.InvariantCulture));
            else if (type.IsPrimitive) sb.Append(Convert.ToString(value, CultureInfo.InvariantCulture));
            else if (typeof(Object).IsAssignableFrom(type)) sb.Append("{\"instanceID\":0}");
            else if (type.IsArray || Serialized.IsList(type))
            {
                Type e = Serialized.ElementType(type);
                sb.Append('[');
                if (value != null)
                {
                    IList list = (IList)value;
                    for (int i = 0; i < list.Count; i++)
                    {
                        if (i > 0) sb.Append(',');
                        WriteValue(sb, list[i], e);
                    }
                }
                sb.Append(']');
            }
            else WriteRecord(sb, value, type);
        }

        static void WriteString(StringBuilder sb, string s)
        {
            sb.Append(JsonSerializer.Serialize(s, new JsonSerializerOptions { Encoder = System.Text.Encodings.Web.JavaScriptEncoder.UnsafeRelaxedJsonEscaping }));
        }

        static object ReadRecord(JsonElement json, object record)
        {
            if (json.ValueKind == JsonValueKind.Object)
            {
                foreach (FieldInfo f in Serialized.Fields(record.GetType()))
                {
                    JsonElement value;
                    if (!json.TryGetProperty(f.Name, out value)) continue;
                    object current = f.GetValue(record);
                    f.SetValue(record, ReadValue(value, f.FieldType, current));
                }
            }
            if (record is ISerializationCallbackReceiver r) r.OnAfterDeserialize();
            return record;
        }

        static object ReadValue(JsonElement json, Type type, object current)
        {
            try
            {
                if (type == typeof(string)) return json.ValueKind == JsonValueKind.String ? json.GetString() : current;
                if (type == typeof(bool)) return json.ValueKind == JsonValueKind.True || json.ValueKind == JsonValueKind.False ? json.GetBoolean() : current;
                if (type.IsEnum) return json.ValueKind == JsonValueKind.Number ? Enum.ToObject(type, json.GetInt64()) : current;
                if (type.IsPrimitive) return json.ValueKind == JsonValueKind.Number ? Convert.ChangeType(json.GetDouble(), type, CultureInfo.InvariantCulture) : current;
                if (typeof(Object).IsAssignableFrom(type)) return current;
                if (type.IsArray || Serialized.IsList(type))
                {
                    if (json.ValueKind != JsonValueKind.Array) return current;
                    Type e = Serialized.ElementType(type);
                    IList list = Serialized.NewList(type, json.GetArrayLength());
                    int i = 0;
                    foreach (JsonElement item in json.EnumerateArray())
                    {
                        object v = ReadValue(item, e, e.IsValueType ? Activator.CreateInstance(e) : e == typeof(string) ? "" : null);
                        if (type.IsArray) list[i++] = v; else list.Add(v);
                    }
                    return list;
                }
                if (json.ValueKind != JsonValueKind.Object) return current;
                return ReadRecord(json, current ?? Serialized.NewRecord(type));
            }
            catch (OverflowException)
            {
                return current;
            }
        }
    }
}
