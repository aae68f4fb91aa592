/*
 * Turns a generated cell grid into scene objects under one root named "[Maze Container]". The
 * prefab arrays and settings are set through the properties before BuildMaze runs. BuildMaze makes
 * sure the root exists and replaces its five named child containers. It then walks the grid,
 * placing walls, corner pillars, floors, ceilings and fixed objects at local positions scaled by
 * MazeScale, each under its category container. SpawnRandomObject later reuses the objects
 * container, and DestroyMaze removes the whole root.
 */
using UnityEngine;
using Random = UnityEngine.Random;

namespace Syvatro.ProMaze
{
    [ExecuteInEditMode]
    public class MazeBuilder
    {
        public GameObject[] OuterWallPrefabs { get; set; }
        public GameObject[] InnerWallPrefabs { get; set; }
        public GameObject[] FloorPrefabs { get; set; }
        public GameObject[] PillarPrefabs { get; set; }
        public GameObject[] CeilingPrefabs { get; set; }
        public float MazeScale { get; set; }
        public bool RandomRotateFloorPieces { get; set; }
        public bool RandomRotateCeilingPieces { get; set; }
        public MazeObject[] MazeObjectPrefabs { get; set; }
        /// <summary>
        /// Root of the built maze; when unset, it is looked up by name, so a maze already in the
        /// scene gets reused or destroyed.
        /// </summary>
        public GameObject Maze;
        private Transform wallContainer;
        private Transform floorContainer;
        private Transform pillarContainer;
        private Transform ceilingContainer;
        private Transform objectsContainer;


        /// <summary>
        /// Entry point of the generator. (call it in a timer or a button to regenerate the maze)
        /// </summary>
        public void BuildMaze(Cell[,] cells)
        {
            ///Take the propery container where the child objects will be spawned so we don't clutter the scene.
            CreateContainers();
            ///Spawn the child objects and materials.
            SpawnComponents(cells);
        }

        /// <summary>
        /// Falls back to the root's name and only logs a warning if none exists. After
        /// DestroyImmediate the field compares equal to null under Unity's object equality, so the
        /// next build creates a new root.
        /// </summary>
        public void DestroyMaze()
        {
            if (Maze == null)
            {
                Maze = GameObject.Find("[Maze Container]");
            }

            if (Maze == null)
            {
                Debug.LogWarning("[Maze Container] not found.");
                return;
            }
            GameObject.DestroyImmediate(Maze);
        }

        /// <summary>
        /// Create containers and destory the existent ones to get us a clean empty list.
        /// </summary>
        private void CreateContainers()
        {
            // Clearing all five named children before recreating them makes a rebuild replace the
            // previous pieces instead of stacking new ones on top.
            if (Maze == null)
            {
                Maze = GameObject.Find("[Maze Container]");
                if (Maze == null)
                    Maze = new GameObject("[Maze Container]");
            }
            MazeUtils.DestroyContainers(Maze.transform);

            wallContainer = MazeUtils.CreateContainer(MazeUtils.WallContainer, Maze.transform);
            floorContainer = MazeUtils.CreateContainer(MazeUtils.FloorContainer, Maze.transform);
            ceilingContainer = MazeUtils.CreateContainer(MazeUtils.CeilingContainer, Maze.transform);
            pillarContainer = MazeUtils.CreateContainer(MazeUtils.PillarContainer, Maze.transform);
            objectsContainer = MazeUtils.CreateContainer(MazeUtils.ObjectsContainer, Maze.transform);
        }

        /// <summary>
        /// Take the prefabs, instantiate and randomize if required, and set parent to proper container.
        /// </summary>
        private void SpawnComponents(Cell[,] cells)
        {
            // Cell (i, j) spans i*MazeScale to (i+1)*MazeScale on x and likewise on z, so halfSize
            // moves a piece to the middle of a cell edge or face. With MazeScale 4, cell (1, 2)
            // has its centre at (6, 0, 10).
            var halfSize = MazeScale / 2;

            var size = new Vector2Int(cells.GetLength(0), cells.GetLength(1));
            MazeUtils.IterateCells(size, (i, j) =>
                {
                    var state = cells[i, j].State;
                    // Cells store only their +x and +z walls, so the row j == 0 and the column i
                    // == 0 get their -z and -x boundary walls here.
                    if (j == 0)
                    {
                        MazeUtils.InstantiateRandom(OuterWallPrefabs, wallContainer, new Vector3(i * MazeScale + halfSize, 0, j * MazeScale), Quaternion.Euler(0, 90, 0), MazeScale);
                    }
                    if (i == 0)
                    {
                        MazeUtils.InstantiateRandom(OuterWallPrefabs, wallContainer, new Vector3(i * MazeScale, 0, j * MazeScale + halfSize), Quaternion.identity, MazeScale);
                    }

                    // Left is the +z edge at z = (j+1)*MazeScale. On the last row no neighbour can
                    // clear it, so it is always present there and uses the outer prefabs.
                    if ((state & WallState.Left) > 0)
                    {
                        MazeUtils.InstantiateRandom(
                                      j == size.y - 1 ? OuterWallPrefabs : InnerWallPrefabs,
                                      wallContainer,
                                      new Vector3(i * MazeScale + halfSize, 0, j * MazeScale + MazeScale),
                                      Quaternion.Euler(0, 90, 0),
                                      MazeScale);
                    }
                    // Right is the +x edge at x = (i+1)*MazeScale and likewise always stays as an
                    // outer wall on the last column.
                    if ((state & WallState.Right) > 0)
                    {
                        MazeUtils.InstantiateRandom(
                                      i == size.x - 1 ? OuterWallPrefabs : InnerWallPrefabs,
                                      wallContainer,
                                      new Vector3(i * MazeScale + MazeScale, 0, j * MazeScale + halfSize),
                                      Quaternion.identity,
                                      MazeScale);
                    }
                });

            // Pillars sit on cell corners, so the loop runs one step further on both axes: a 3x2
            // maze gets 4x3 = 12 pillars. Optional categories with empty arrays are skipped, since
            // InstantiateRandom would index an empty array.
            if (PillarPrefabs.Length > 0)
            {
                MazeUtils.IterateCells(size, (i, j) =>
                        {
                            MazeUtils.InstantiateRandom(
                                          PillarPrefabs,
                                          pillarContainer,
                                          new Vector3(i * MazeScale, 0, j * MazeScale),
                                          Quaternion.identity,
                                          MazeScale);
                        }, 1);
            }

            if (FloorPrefabs.Length > 0)
            {
                MazeUtils.IterateCells(size, (i, j) =>
                        {
                            // The int overload of Random.Range excludes 4, so the rotation is 0,
                            // 90, 180 or 270 degrees.
                            Quaternion rotation = RandomRotateFloorPieces ? Quaternion.Euler(0, 90 * Random.Range(0, 4), 0) : Quaternion.identity;
                            MazeUtils.InstantiateRandom(
                                          FloorPrefabs,
                                          floorContainer,
                                          new Vector3(i * MazeScale + halfSize, 0, j * MazeScale + halfSize),
                                          rotation,
                                          MazeScale);
                        });
            }

            if (CeilingPrefabs.Length > 0)
            {
                MazeUtils.IterateCells(size, (i, j) =>
                        {
                            // Same layout as the floor, raised by one MazeScale.
                            Quaternion rotation = RandomRotateCeilingPieces ? Quaternion.Euler(0, 90 * Random.Range(0, 4), 0) : Quaternion.identity;
                            MazeUtils.InstantiateRandom(
                                          CeilingPrefabs,
                                          ceilingContainer,
                                          new Vector3(i * MazeScale + halfSize, MazeScale, j * MazeScale + halfSize),
                                          rotation,
                                          MazeScale);
                        });
            }
            if (MazeObjectPrefabs.Length > 0)
            {
                foreach (var mazeObject in MazeObjectPrefabs)
                {
                    // Fixed objects go to the centre of their configured cell and keep the
                    // prefab's own rotation and scale.
                    var obj = Object.Instantiate(mazeObject.prefab, objectsContainer);
                    obj.transform.localPosition = new Vector3(mazeObject.cellPosition.x * MazeScale + halfSize, 0, mazeObject.cellPosition.y * MazeScale + halfSize);
                }
            }
        }

        /// <summary>
        /// Places the prefab at the centre of a random cell in the range; this needs
        /// objectsContainer, so BuildMaze must have run first.
        /// </summary>
        public void SpawnRandomObject(GameObject prefab, int minX, int minY, int maxX, int maxY, float verticalOffset)
        {
            var obj = Object.Instantiate(prefab, objectsContainer);
            obj.transform.localPosition = GetRandomPosition(minX, minY, maxX, maxY, verticalOffset);

        }

        public Vector3 GetPosition(int x, int z, float verticalOffset)
        {
            float halfSize = MazeScale / 2;
            return new Vector3(x * MazeScale + halfSize, verticalOffset, z * MazeScale + halfSize);
        }

        /// <summary>
        /// Upper bounds are exclusive and float bounds are cast to int, so minX 0 and maxX 3.7 give
        /// x in 0..2.
        /// </summary>
        public Vector3 GetRandomPosition(float minX, float minY, float maxX, float maxY, float verticalOffset)
        {

            int x = UnityEngine.Random.Range((int)minX, (int)maxX);
            int z = UnityEngine.Random.Range((int)minY, (int)maxY);
            float halfSize = MazeScale / 2;
            return new Vector3(x * MazeScale + halfSize, verticalOffset, z * MazeScale + halfSize);
        }
    }
}
