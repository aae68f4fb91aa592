// Does the engine's part for the ball game: sets up the scene that the scripts expect, starts them
// and lets the ball touch the exit that the maze placed.
using System;
using System.Reflection;
using Syvatro.ProMaze;
using UnityEngine;

namespace MazeExample
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            int width = args.Length > 0 ? int.Parse(args[0]) : 5;
            int height = args.Length > 1 ? int.Parse(args[1]) : 5;
            var game = CreateGame(width, height);
            var winText = GameObject.Find("WinText").GetComponent<Animator>();
            var stone = new GameObject("Stone").AddComponent<Collider>();
            var ball = new GameObject("Ball") { tag = "Player" }.AddComponent<Collider>();

            game.SendMessage("Start");
            var maze = GameObject.Find("[Maze Container]");
            Print($"Started a {width}x{height} maze", maze);

            var exit = maze.transform.Find(MazeUtils.ObjectsContainer).GetChild(0).gameObject;
            exit.SendMessage("Start");
            exit.SendMessage("OnCollisionEnter", new Collision(stone));
            bool unchanged = GameObject.Find("[Maze Container]") == maze && winText.playedState == null;
            Console.WriteLine("An untagged object touched the exit: " + (unchanged ? "nothing changed" : "something changed"));

            exit.SendMessage("OnCollisionEnter", new Collision(ball));
            Console.WriteLine("The ball touched the exit: the win text plays " + winText.playedState);
            MonoBehaviour.Wait(2);
            var next = GameObject.Find("[Maze Container]");
            Print(maze == null && next != null ? "After the wait, a new maze" : "After the wait, the old maze", next);
        }

        /// <summary>
        /// The "Game" object: a generator with one blank placeholder per piece kind and an exit in
        /// the far corner cell, and the ball game whose win text is an Animator on its own object.
        /// </summary>
        public static GameObject CreateGame(int width, int height)
        {
            var game = new GameObject("Game");
            var generator = game.AddComponent<RuntimeMazeGenerator>();
            generator.MazeSize = new Vector2Int(width, height);
            generator.MazeScale = 2;
            generator.RandomRotateFloor = true;
            generator.RandomRotateCeiling = true;
            generator.outerWallPrefabs = new[] { new GameObject("OuterWall") };
            generator.innerWallPrefabs = new[] { new GameObject("InnerWall") };
            generator.floorPrefabs = new[] { new GameObject("Floor") };
            generator.ceilingPrefabs = new[] { new GameObject("Ceiling") };
            generator.pillarPrefabs = new[] { new GameObject("Pillar") };
            var exit = new GameObject("Exit");
            exit.AddComponent<Exit>();
            exit.AddComponent<Collider>();
            generator.mazeObjectPrefabs = new[] { new MazeObject { prefab = exit, cellPosition = new Vector2Int(width - 1, height - 1) } };

            var ballGame = game.AddComponent<BallGameExample>();
            // The engine fills serialized fields, private ones included.
            typeof(BallGameExample).GetField("winText", BindingFlags.Instance | BindingFlags.NonPublic)
                .SetValue(ballGame, new GameObject("WinText").AddComponent<Animator>());
            return game;
        }

        private static void Print(string title, GameObject maze)
        {
            Console.WriteLine(title + ":");
            for (int i = 0; i < maze.transform.childCount; i++)
            {
                var container = maze.transform.GetChild(i);
                Console.WriteLine($"  {container.gameObject.name}: {container.childCount}");
            }
        }
    }
}
