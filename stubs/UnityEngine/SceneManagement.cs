// Stands in for the Unity engine's scene manager: the host registers a builder for each scene.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static Dictionary<string, Action> builders = new Dictionary<string, Action>();
        public static string sceneName { get; private set; }
        static string next;

        // Names match without regard to case; the scene is built at the start of the next frame.
        public static void LoadScene(string name)
        {
            // Unregistered names throw here; Unity logs an error instead.
            next = builders.Keys.FirstOrDefault(k => string.Equals(k, name, StringComparison.OrdinalIgnoreCase))
                ?? throw new ArgumentException("Scene '" + name + "' is not registered");
        }

        internal static void Load()
        {
            if (next != null)
            {
                Object.scene.Clear();
                Object.doomed.Clear();
                sceneName = next;
                next = null;
                builders[sceneName]();
            }
        }
    }
}
