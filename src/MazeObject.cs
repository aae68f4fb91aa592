using System;
using UnityEngine;

namespace Syvatro.ProMaze
{
    /// <summary>
    /// A prefab placed by MazeBuilder at the centre of the cell at cellPosition.
    /// </summary>
    [Serializable]
    public class MazeObject
    {
        public GameObject prefab;
        public Vector2Int cellPosition;
    }
}
