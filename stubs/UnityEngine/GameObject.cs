// A stand-in for the game engine's GameObject: only the members this project calls.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();

        public Transform transform { get; }
        /// <summary>
        /// Any string is accepted here, whereas the engine throws when a tag is set that the
        /// project does not define.
        /// </summary>
        public string tag { get; set; } = "Untagged";

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            scene.Add(this);
        }

        public static GameObject Find(string name)
        {
            return scene.Find(g => g.name == name);
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public T AddComponent<T>() where T : Component, new()
        {
            return (T)AddComponent(typeof(T));
        }

        /// <summary>
        /// Calls the method of that name, private ones included, on every component of the object.
        /// </summary>
        public void SendMessage(string methodName, object value = null)
        {
            // A message that no component handles does nothing here, whereas the engine by default
            // logs an error when a message has no receiver.
            foreach (var component in components.ToArray())
            {
                var method = component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                method?.Invoke(component, method.GetParameters().Length == 0 ? null : new[] { value });
            }
        }

        private Component AddComponent(Type type)
        {
            var component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        internal GameObject Copy(string copyName)
        {
            var copy = new GameObject(copyName) { tag = tag };
            copy.transform.localPosition = transform.localPosition;
            copy.transform.localRotation = transform.localRotation;
            copy.transform.localScale = transform.localScale;
            foreach (var component in components.Skip(1))
            {
                var clone = copy.AddComponent(component.GetType());
                // Like the engine, only public and [SerializeField] fields are copied.
                for (var type = component.GetType(); type != typeof(Component); type = type.BaseType)
                {
                    foreach (var field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        if (field.IsPublic || field.IsDefined(typeof(SerializeField)))
                            field.SetValue(clone, field.GetValue(component));
                    }
                }
            }
            for (int i = 0; i < transform.childCount; i++)
            {
                var child = transform.GetChild(i).gameObject;
                child.Copy(child.name).transform.parent = copy.transform;
            }
            return copy;
        }

        internal void Destroy()
        {
            destroyed = true;
            scene.Remove(this);
            foreach (var component in components)
                component.destroyed = true;
            for (int i = 0; i < transform.childCount; i++)
                transform.GetChild(i).gameObject.Destroy();
        }
    }
}
