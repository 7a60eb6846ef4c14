// One start of the game, as the Unity player does it: a fresh engine and fresh static fields (the
// player starts a new process, so nothing of a previous start is left), the save folder, then scene
// 0. The Player's main loop and the tests both start the game through here.
using System;
using System.IO;
using System.Reflection;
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

        /// <summary>Puts every static field of the game back as a new process would have it.</summary>
        static void ResetStatics(Assembly game)
        {
            foreach (Type t in game.GetTypes())
            {
                if (t.IsGenericTypeDefinition || t.IsEnum || t.IsInterface) continue;
                foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (!f.IsLiteral && !f.IsInitOnly) f.SetValue(null, f.FieldType.IsValueType ? Activator.CreateInstance(f.FieldType) : null);
                if (t.TypeInitializer != null) t.TypeInitializer.Invoke(null, null);
            }
        }
    }
}
