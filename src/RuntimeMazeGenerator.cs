using UnityEngine;

namespace Syvatro.ProMaze
{
    /// <summary>
    /// Inspector front end. Each Generate copies the current settings into the builder, so edits
    /// apply at the next build.
    /// </summary>
    public class RuntimeMazeGenerator : MonoBehaviour
    {

        public Vector2Int MazeSize;
        public float MazeScale;
        public bool RandomRotateFloor;
        public bool RandomRotateCeiling;


        public GameObject[] innerWallPrefabs;
        public GameObject[] outerWallPrefabs;
        public GameObject[] floorPrefabs;
        public GameObject[] ceilingPrefabs;
        public GameObject[] pillarPrefabs;
        public MazeObject[] mazeObjectPrefabs;
        /// <summary>
        /// The one builder is kept across builds so its Maze reference lets Destroy and the next
        /// build find the current maze.
        /// </summary>
        MazeBuilder mazeBuilder = new MazeBuilder();
        MazeGenerator mazeGenerator = new MazeGenerator();

        public GameObject Generate()
        {
            var cells = mazeGenerator.Generate(MazeSize);

            ///First we set all the prefabs to the container that is agnistic to anything we might want to do with it. 
            /// It has no information about generation in itself, we take setup that from here.
            mazeBuilder.InnerWallPrefabs = innerWallPrefabs;
            mazeBuilder.OuterWallPrefabs = outerWallPrefabs;
            mazeBuilder.FloorPrefabs = floorPrefabs;
            mazeBuilder.CeilingPrefabs = ceilingPrefabs;
            mazeBuilder.PillarPrefabs = pillarPrefabs;
            mazeBuilder.MazeObjectPrefabs = mazeObjectPrefabs;

            mazeBuilder.RandomRotateCeilingPieces = RandomRotateCeiling;
            mazeBuilder.RandomRotateFloorPieces = RandomRotateFloor;

            mazeBuilder.MazeScale = MazeScale;
            mazeBuilder.BuildMaze(cells);

            // Returns the "[Maze Container]" root that holds every spawned piece.
            return mazeBuilder.Maze;
        }
        public void Destroy()
        {
            mazeBuilder.DestroyMaze();
        }
    }
}
