// A stand-in for the game engine's components: only the members this project calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading;

namespace UnityEngine
{
    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        public bool CompareTag(string tag)
        {
            return gameObject.tag == tag;
        }
    }

    public class Transform : Component
    {
        private readonly List<Transform> children = new List<Transform>();
        private Transform parentTransform;

        public Vector3 localPosition { get; set; }
        public Quaternion localRotation { get; set; } = Quaternion.identity;
        public Vector3 localScale { get; set; } = Vector3.one;
        public int childCount => children.Count;

        public Transform parent
        {
            get => parentTransform;
            set
            {
                parentTransform?.children.Remove(this);
                parentTransform = value;
                parentTransform?.children.Add(this);
            }
        }

        public Transform GetChild(int index)
        {
            return children[index];
        }

        /// <summary>
        /// Finds a direct child by name.
        /// </summary>
        public Transform Find(string name)
        {
            return children.Find(c => c.gameObject.name == name);
        }
    }

    public class MonoBehaviour : Component
    {
        private static readonly List<(IEnumerator routine, float wakeTime)> waiting = new List<(IEnumerator, float)>();
        private static float time;

        /// <summary>
        /// Runs the routine up to its first yield; it goes on when the host lets its wait pass.
        /// </summary>
        public void StartCoroutine(IEnumerator routine)
        {
            Resume(routine);
        }

        /// <summary>
        /// The host's part, not an engine member: lets the seconds pass and resumes each routine
        /// whose WaitForSeconds is over.
        /// </summary>
        public static void Wait(float seconds)
        {
            Thread.Sleep(TimeSpan.FromSeconds(seconds));
            time += seconds;
            foreach (var entry in waiting.FindAll(e => e.wakeTime <= time))
            {
                waiting.Remove(entry);
                Resume(entry.routine);
            }
        }

        private static void Resume(IEnumerator routine)
        {
            if (routine.MoveNext())
                waiting.Add((routine, time + (routine.Current is WaitForSeconds wait ? wait.seconds : 0)));
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public class Collider : Component
    {
    }

    public class Collision
    {
        public Collider collider { get; }

        public Collision(Collider collider)
        {
            this.collider = collider;
        }
    }

    public class Animator : Component
    {
        /// <summary>
        /// The state last played.
        /// </summary>
        public string playedState { get; private set; }

        public void Play(string stateName)
        {
            playedState = stateName;
        }
    }
}
