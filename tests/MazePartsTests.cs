/*
 * Saves prefabs carrying MazePart components through the stub PrefabUtility, then checks that
 * GetMazeParts picks them by level and by part type, including prefabs in subfolders. The finally
 * block deletes the Assets folder that the saves create.
 */
using System.IO;
using System.Linq;
using Syvatro.ProMaze;
using UnityEditor;
using UnityEngine;
using Xunit;

namespace Maze.Tests
{
    public class MazePartsTests
    {
        private static GameObject Save(string assetPath, MazePartType type)
        {
            // The object is named after the file, so "Assets/Level1Wall.prefab" gives
            // "Level1Wall".
            var part = new GameObject(Path.GetFileNameWithoutExtension(assetPath));
            part.AddComponent<MazePart>().type = type;
            // The stub writes a file under the working directory and keeps this same object for
            // the path, which the Assert.Contains checks below depend on.
            return PrefabUtility.SaveAsPrefabAsset(part, assetPath);
        }

        [Fact]
        public void GetMazePartsKeepsThePrefabsOfTheLevelAndType()
        {
            try
            {
                var wall = Save("Assets/Level1Wall.prefab", MazePartType.OuterWall);
                var nestedWall = Save("Assets/Pieces/Level1Corner.prefab", MazePartType.OuterWall);
                var floor = Save("Assets/Pieces/Level1Floor.prefab", MazePartType.Floor);
                Save("Assets/Level2Wall.prefab", MazePartType.OuterWall);
                Save("Assets/Level1Pillar.prefab", MazePartType.Pillar);

                var walls = MazeUtils.GetMazeParts("Level1", MazePartType.OuterWall);
                Assert.Equal(new[] { "Level1Corner", "Level1Wall" }, walls.Select(p => p.name).OrderBy(n => n));
                Assert.Contains(wall, walls);
                Assert.Contains(nestedWall, walls);
                Assert.Equal(new[] { floor }, MazeUtils.GetMazeParts("Level1", MazePartType.Floor));
                // A level with no prefabs gives an empty result rather than null.
                Assert.Empty(MazeUtils.GetMazeParts("Level3", MazePartType.OuterWall));
            }
            finally
            {
                // The folder and all its subfolders are removed even when an assertion fails.
                Directory.Delete(Application.dataPath, true);
            }
        }
    }
}
