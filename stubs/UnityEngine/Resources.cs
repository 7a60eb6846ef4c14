// Stand-in for Unity's Resources: no art ships, so Load<T>(path) hands back a blank asset named
// after the path's last segment (for a GameObject, a blank template object that is not in the
// scene), the same one for the same path; LoadAll<T>(folder) hands back one blank asset for each
// placeholder file under Assets/Resources/<folder>/; the untyped Load(path) finds the placeholder
// file for the path and takes its type from the file's extension.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using StandIn;

namespace UnityEngine
{
    public static class Resources
    {
        static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();

        internal static void Clear() { loaded.Clear(); }

        public static T Load<T>(string path) where T : Object
        {
            return (T)Load(path, typeof(T));
        }

        public static Object Load(string path)
        {
            string file = Placeholders.FileFor(path);
            if (file == null) return null;
            string ext = Path.GetExtension(file).ToLowerInvariant();
            Type type = ext == ".wav" || ext == ".mp3" || ext == ".ogg" ? typeof(AudioClip)
                : ext == ".prefab" ? typeof(GameObject) : typeof(Texture2D);
            return Load(path, type);
        }

        static Object Load(string path, Type type)
        {
            string key = type.FullName + ":" + path;
            Object asset;
            if (loaded.TryGetValue(key, out asset) && asset) return asset;
            asset = Blank(type, path.Substring(path.LastIndexOf('/') + 1));
            loaded[key] = asset;
            return asset;
        }

        static Object Blank(Type type, string name)
        {
            Object asset;
            if (type == typeof(GameObject)) asset = new GameObject(name, true);
            else asset = (Object)Activator.CreateInstance(type);
            asset.name = name;
            return asset;
        }

        public static T[] LoadAll<T>(string path) where T : Object
        {
            return Placeholders.FilesIn(path).Select(f => (T)Load(path + "/" + f, typeof(T))).ToArray();
        }

        public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation(); }
    }
}
