/*
 * Checks how the maze generator and builder behave in the stub scene; the SceneTest base class
 * removes leftover objects after each test. One test counts each container's pieces after
 * Generate, checks the exit's position and the floor rotations, and checks that a repeat call
 * gives the same root. Another destroys the maze by reference or by name, and reads the warning
 * logged when no maze is left. A third checks cell-centre positions and random spawning on a
 * MazeBuilder with its fields set by hand.
 */
using System;
using System.IO;
using System.Linq;
using MazeExample;
using Syvatro.ProMaze;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

namespace Maze.Tests
{
    /// <summary>
    /// Each test leaves no maze and no "Game" or "WinText" object behind.
    /// </summary>
    public class SceneTest : IDisposable
    {
        /// <summary>
        /// xUnit makes a new instance for each test and calls Dispose after it, because the class
        /// implements IDisposable.
        /// </summary>
        public void Dispose()
        {
            foreach (var name in new[] { "[Maze Container]", "Game", "WinText" })
                for (var obj = GameObject.Find(name); obj != null; obj = GameObject.Find(name))
                    Object.DestroyImmediate(obj);
        }

        protected static Transform[] Children(Transform parent)
        {
            return Enumerable.Range(0, parent.childCount).Select(parent.GetChild).ToArray();
        }
    }

    public class MazeBuilderTests : SceneTest
    {
        [Fact]
        public void GenerateBuildsEveryPieceUnderOneRoot()
        {
            int w = 4, h = 3;
            var generator = Program.CreateGame(w, h).GetComponent<RuntimeMazeGenerator>();
            var maze = generator.Generate();

            Assert.Equal("[Maze Container]", maze.name);
            Assert.Equal(5, maze.transform.childCount);
            // With 4x3 cells there are 5*4 = 20 pillars, one for each grid corner, and 12 floors
            // and 12 ceilings.
            Assert.Equal((w + 1) * (h + 1), maze.transform.Find(MazeUtils.PillarContainer).childCount);
            Assert.Equal(w * h, maze.transform.Find(MazeUtils.FloorContainer).childCount);
            Assert.Equal(w * h, maze.transform.Find(MazeUtils.CeilingContainer).childCount);

            // Generation opens w*h-1 of the 2*w*h Left/Right bits; each one still set is a wall.
            var walls = maze.transform.Find(MazeUtils.WallContainer);
            // For 4x3 this is 4 + 3 border walls at x = 0 and z = 0, plus 24 - 11 = 13 bits still
            // set, giving 20 walls.
            Assert.Equal(w + h + 2 * w * h - (w * h - 1), walls.childCount);
            // The outer walls are exactly the perimeter, 2*(4+3) = 14 edges.
            Assert.Equal(2 * (w + h), Children(walls).Count(t => t.gameObject.name == "OuterWall(Clone)"));

            var exit = maze.transform.Find(MazeUtils.ObjectsContainer).GetChild(0);
            // The exit's cell is (3,2), and at scale 2 its centre is 3*2+1 = 7 on x and 2*2+1 = 5
            // on z.
            Assert.Equal(new Vector3((w - 1) * 2 + 1, 0, (h - 1) * 2 + 1), exit.localPosition);
            var quarterTurns = Enumerable.Range(0, 4).Select(k => Quaternion.Euler(0, 90 * k, 0)).ToArray();
            // RandomRotateFloor is set in CreateGame. Contains compares the struct field by field,
            // so each floor's rotation has to equal one of these four values exactly.
            Assert.All(Children(maze.transform.Find(MazeUtils.FloorContainer)), floor => Assert.Contains(floor.localRotation, quarterTurns));

            Assert.Same(maze, generator.Generate());
            Assert.Equal(new[] { MazeUtils.WallContainer, MazeUtils.FloorContainer, MazeUtils.CeilingContainer, MazeUtils.PillarContainer, MazeUtils.ObjectsContainer },
                Children(maze.transform).Select(t => t.gameObject.name));
            generator.Destroy();
            Assert.Null(GameObject.Find("[Maze Container]"));
        }

        [Fact]
        public void DestroyRemovesTheMazeFoundByReferenceOrByName()
        {
            var generator = Program.CreateGame(3, 3).GetComponent<RuntimeMazeGenerator>();
            var first = generator.Generate();
            generator.Destroy();
            Assert.Null(GameObject.Find("[Maze Container]"));
            // first == null holds only through the overloaded operator, because first is destroyed
            // but still referenced.
            Assert.True(first == null);
            var second = generator.Generate();
            Assert.NotSame(first, second);

            // A generator that did not build the maze finds it by name.
            var other = new GameObject("Game").AddComponent<RuntimeMazeGenerator>();
            // This generator never built a maze, so it finds the one made by Generate above by its
            // name.
            other.Destroy();
            Assert.Null(GameObject.Find("[Maze Container]"));

            var log = new StringWriter();
            var console = Console.Out;
            // The stub's Debug.LogWarning writes to Console, so redirecting Console.Out captures
            // the warning. The finally block puts the console back even if Destroy throws.
            Console.SetOut(log);
            try
            {
                other.Destroy();
            }
            finally
            {
                Console.SetOut(console);
            }
            Assert.Equal("[Maze Container] not found.", log.ToString().Trim());
        }

        [Fact]
        public void PositionsAreCellCentresAndSpawnedObjectsGoUnderObjectsContainer()
        {
            var builder = new MazeBuilder { MazeScale = 2 };
            Assert.Equal(new Vector3(3, 0.5f, 5), builder.GetPosition(1, 2, 0.5f));
            // A range of a single cell, from (2,3) to (2,3), must give that cell's centre.
            Assert.Equal(builder.GetPosition(2, 3, 0), builder.GetRandomPosition(2, 3, 2, 3, 0));
            for (int i = 0; i < 200; i++)
            {
                var position = builder.GetRandomPosition(1, 2, 3, 4, 0);
                // x has to stay between 3 and 5, the centres of cells 1 and 2 at scale 2, so cell
                // 3 (centre 7) is never used. z stays between 5 and 7 in the same way.
                Assert.InRange(position.x, 3, 5);
                Assert.InRange(position.z, 5, 7);
            }

            var game = Program.CreateGame(2, 2).GetComponent<RuntimeMazeGenerator>();
            builder.OuterWallPrefabs = game.outerWallPrefabs;
            builder.InnerWallPrefabs = game.innerWallPrefabs;
            // The wall prefabs come from a CreateGame generator, and every other kind of piece
            // gets an empty array.
            builder.FloorPrefabs = builder.PillarPrefabs = builder.CeilingPrefabs = new GameObject[0];
            builder.MazeObjectPrefabs = new MazeObject[0];
            builder.BuildMaze(new MazeGenerator().Generate(new Vector2Int(2, 2)));
            builder.SpawnRandomObject(new GameObject("Coin"), 0, 0, 2, 2, 1);
            // MazeObjectPrefabs is empty, so the coin is the only child under the objects
            // container.
            var coin = builder.Maze.transform.Find(MazeUtils.ObjectsContainer).GetChild(0);
            Assert.Equal("Coin(Clone)", coin.gameObject.name);
            Assert.Equal(1, coin.localPosition.y);
        }
    }
}
