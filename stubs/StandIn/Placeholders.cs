// Finds the blank placeholder files under Assets/Resources that stand in for the game's art: the
// folder FARM_ASSETS_DIR names, else the first Assets/Resources above the working directory or the
// program's own folder.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

namespace StandIn
{
    static class Placeholders
    {
        static string root;

        static string Root
        {
            get
            {
                if (root != null) return root;
                string env = Environment.GetEnvironmentVariable("FARM_ASSETS_DIR");
                if (!string.IsNullOrEmpty(env)) return root = env;
                foreach (string start in new[] { Directory.GetCurrentDirectory(), AppContext.BaseDirectory })
                    for (DirectoryInfo d = new DirectoryInfo(start); d != null; d = d.Parent)
                    {
                        string candidate = Path.Combine(d.FullName, "Assets", "Resources");
                        if (Directory.Exists(candidate)) return root = candidate;
                    }
                return root = "";
            }
        }

        /// <summary>The placeholder names in a folder, without extension, in natural order.</summary>
        internal static List<string> FilesIn(string folder)
        {
            string dir = Path.Combine(Root, folder);
            if (Root == "" || !Directory.Exists(dir)) return new List<string>();
            return Directory.GetFiles(dir).Select(Path.GetFileNameWithoutExtension)
                .OrderBy(n => Regex.Replace(n, @"\d+", m => m.Value.PadLeft(10, '0')), StringComparer.Ordinal).ToList();
        }

        internal static string FileFor(string path)
        {
            string dir = Path.Combine(Root, Path.GetDirectoryName(path) ?? "");
            if (Root == "" || !Directory.Exists(dir)) return null;
            string name = Path.GetFileName(path);
            return Directory.GetFiles(dir).FirstOrDefault(f => Path.GetFileNameWithoutExtension(f) == name);
        }
    }
}
