// A stand-in for the game engine's objects and scene: only the members this project calls.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        /// <summary>The live game objects of the one scene, in the order they were made.</summary>
        internal static readonly List<GameObject> scene = new List<GameObject>();
        internal bool destroyed;

        public string name { get; set; }

        /// <summary>
        /// As in the engine, a destroyed object compares equal to null.
        /// </summary>
        public static bool operator ==(Object a, Object b)
        {
            return ReferenceEquals(a, b) || (a is null || a.destroyed) && (b is null || b.destroyed);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public override bool Equals(object other)
        {
            return other is Object o && this == o;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// Copies the object, its components with their serialized field values, and its children.
        /// </summary>
        public static GameObject Instantiate(GameObject original, Transform parent)
        {
            var copy = original.Copy(original.name + "(Clone)");
            copy.transform.parent = parent;
            return copy;
        }

        /// <summary>
        /// The object and its children leave the scene at once.
        /// </summary>
        public static void DestroyImmediate(GameObject obj)
        {
            obj.transform.parent = null;
            obj.Destroy();
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            return scene.SelectMany(g => g.components).OfType<T>().FirstOrDefault();
        }
    }
}
