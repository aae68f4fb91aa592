/*
 * Tags a prefab with the MazePartType that maze part lookup filters by.
 */
namespace Syvatro.ProMaze
{
    using UnityEngine;
    public class MazePart : MonoBehaviour
    {
        public MazePartType type;
    }
}
