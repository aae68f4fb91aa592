using System.IO;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Syvatro.ProMaze
{
    public static class MazeUtils
    {
        /// <summary>
        /// These names are looked up by Transform.Find, so renaming them leaves containers from
        /// earlier builds uncleaned.
        /// </summary>
        public const string WallContainer = "WallContainer";
        public const string PillarContainer = "PillarContainer";
        public const string FloorContainer = "FloorContainer";
        public const string CeilingContainer = "CeilingContainer";
        public const string ObjectsContainer = "ObjectsContainer";

        /// <summary>
        /// Creates container object and parent it to given transform, after finding and deleting existing containers.
        /// </summary>
        public static Transform CreateContainer(string containerName, Transform transform)
        {
            // Removes any same-named child first, so repeated calls never stack duplicate
            // containers.
            DestroyContainer(containerName, transform);
            var container = new GameObject(containerName).transform;
            container.parent = transform;
            return container;
        }

        public static void DestroyContainers(Transform transform)
        {
            DestroyContainer(WallContainer, transform);
            DestroyContainer(PillarContainer, transform);
            DestroyContainer(FloorContainer, transform);
            DestroyContainer(CeilingContainer, transform);
            DestroyContainer(ObjectsContainer, transform);
        }
        private static void DestroyContainer(string containerName, Transform transform)
        {
            var previousContainer = transform.Find(containerName);
            if (previousContainer != null)
            {
                // DestroyImmediate removes the child at once, so the new container created next is
                // the only one with that name.
                GameObject.DestroyImmediate(previousContainer.gameObject);
            }
        }

        /// <summary>
        /// Loops through all the cells of the maze. Not intended for maze drawing, just for some initialization.
        /// </summary>
        /// <param name="size">Width and height of the maze to be iterated.</param>
        /// <param name="action">Callback that gets executed in each iteration</param>
        /// <param name="extraStep">Custom value to extend iteration(other initializations needs the loop extended by 1?)</param>
        public static void IterateCells(Vector2Int size, Action<int, int> action, int extraStep = 0)
        {
            // Goes column by column with j innermost. extraStep widens both axes, so 1 covers the
            // (size.x+1)*(size.y+1) corner points.
            for (int i = 0; i < size.x + extraStep; i++)
            {
                for (int j = 0; j < size.y + extraStep; j++)
                {
                    action.Invoke(i, j);
                }
            }
        }

        /// <summary>
        /// The array must not be empty. Random.Range(0, 0) returns 0 and indexing an empty array
        /// throws.
        /// </summary>
        public static GameObject InstantiateRandom(GameObject[] array, Transform container, Vector3 position, Quaternion rotation, float scale)
        {
            // Position, rotation and scale are set locally, so pieces follow the container and the
            // maze root.
            var piece = GameObject.Instantiate(array[UnityEngine.Random.Range(0, array.Length)], container);
            piece.transform.localRotation = rotation;
            piece.transform.localPosition = position;
            piece.transform.localScale = Vector3.one * scale;
            return piece;
        }

        public static GameObject[] GetMazeParts(string levelPrefix, MazePartType type)
        {
            List<GameObject> parts = new List<GameObject>();

            DirectoryInfo dir = new DirectoryInfo(Application.dataPath);
            FileInfo[] files = dir.GetFiles(levelPrefix + "?*.prefab", SearchOption.AllDirectories);

            foreach (FileInfo file in files)
            {
                var asset = file.FullName.Substring(file.FullName.IndexOf("Assets"));
                var part = UnityEditor.AssetDatabase.LoadAssetAtPath<GameObject>(asset);
                if (part.GetComponent<MazePart>().type == type)
                    parts.Add(part);
            }

            return parts.ToArray();
        }
    }
}
