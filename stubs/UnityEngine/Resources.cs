// Stand-in for UnityEngine.Resources: text assets from Resources/ beside the build (first, where a name is both),
// and the assets the host registered.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class Resources
    {
        static Dictionary<string, Object> assets = new Dictionary<string, Object>();

        public static string Folder = Path.Combine(AppContext.BaseDirectory, "Resources");

        public static void Register(string name, Object asset) { assets[name] = asset; }
        internal static void Clear() { assets.Clear(); }

        public static Object Load(string path) { return Load(path, typeof(Object)); }
        public static Object Load(string path, Type type)
        {
            string file = Path.Combine(Folder, path + ".txt");
            if (type.IsAssignableFrom(typeof(TextAsset)) && File.Exists(file)) return new TextAsset { name = path, text = File.ReadAllText(file) };
            Object asset;
            return assets.TryGetValue(path, out asset) && type.IsInstanceOfType(asset) ? asset : null;
        }
    }
}
