// One start of the game, as the Unity player does it: a fresh engine and fresh static fields (the
// player starts a new process, so nothing of a previous start is left), the save folder, then scene
// 0. The Player's main loop and the tests both start the game through here.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using StandIn;
using UnityEngine.SceneManagement;

namespace Player
{
    public class Session
    {
        public Session(string dataDir)
        {
            if (!string.IsNullOrEmpty(dataDir))
            {
                Directory.CreateDirectory(dataDir);
                Environment.SetEnvironmentVariable("FARM_DATA_DIR", Path.GetFullPath(dataDir));
            }
            Engine.Reset();
            ResetStatics(typeof(Tag).Assembly);
            Engine.SceneNames = Scenes.Names;
            Engine.SceneBuilder = Scenes.Build;
            Engine.LoadScene(0);
        }

        public string SceneName { get { return SceneManager.GetActiveScene().name; } }

        public string Run(string command)
        {
            return Commands.Run(command);
        }

        static Dictionary<FieldInfo, object> initialStatics;

        /// <summary>
        /// Puts every static field of the game back as a new process would have it: the values
        /// the type initializers gave, taken once, before the first start.
        /// </summary>
        static void ResetStatics(Assembly game)
        {
            if (initialStatics == null)
            {
                initialStatics = new Dictionary<FieldInfo, object>();
                foreach (Type t in game.GetTypes())
                {
                    if (t.IsGenericTypeDefinition || t.IsEnum || t.IsInterface) continue;
                    RuntimeHelpers.RunClassConstructor(t.TypeHandle);
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (!f.IsLiteral && !f.IsInitOnly) initialStatics[f] = Copy(f.GetValue(null));
                }
            }
            foreach (KeyValuePair<FieldInfo, object> p in initialStatics) p.Key.SetValue(null, Copy(p.Value));
        }

        /// <summary>A copy that later changes to the game's value leave alone: collections by their copy constructor.</summary>
        static object Copy(object value)
        {
            if (value == null || value is string || value.GetType().IsValueType) return value;
            if (value is Array a) return a.Clone();
            Type t = value.GetType();
            if (t.IsGenericType && t.Namespace == "System.Collections.Generic") return Activator.CreateInstance(t, value);
            return typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(value, null);
        }
    }
}
