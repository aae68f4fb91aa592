// A stand-in for the game engine's editor asset calls: only the members this project calls.
using System.Collections.Generic;
using System.IO;
using UnityEngine;

namespace UnityEditor
{
    public static class AssetDatabase
    {
        /// <summary>The objects saved, by their "Assets/..." path.</summary>
        internal static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();

        public static T LoadAssetAtPath<T>(string assetPath) where T : Object
        {
            return assets.TryGetValue(assetPath, out var asset) ? asset as T : null;
        }
    }

    public static class PrefabUtility
    {
        /// <summary>
        /// Writes the prefab file at the "Assets/..." path under the project folder and keeps the object for that path.
        /// </summary>
        public static GameObject SaveAsPrefabAsset(GameObject instanceRoot, string assetPath)
        {
            var file = Path.Combine(Path.GetDirectoryName(Application.dataPath), assetPath);
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            File.WriteAllText(file, instanceRoot.name);
            AssetDatabase.assets[assetPath] = instanceRoot;
            return instanceRoot;
        }
    }
}
