using MazeExample;
using Syvatro.ProMaze;
using UnityEngine;
using Xunit;

namespace Maze.Tests
{
    public class BallGameTests : SceneTest
    {
        [Fact]
        public void OnlyThePlayerTouchingTheExitWinsAndGetsANewMaze()
        {
            var game = Program.CreateGame(3, 2);
            var winText = GameObject.Find("WinText").GetComponent<Animator>();
            game.SendMessage("Start");
            var maze = GameObject.Find("[Maze Container]");
            var exit = maze.transform.Find(MazeUtils.ObjectsContainer).GetChild(0).gameObject;
            exit.SendMessage("Start");

            exit.SendMessage("OnCollisionEnter", new Collision(new GameObject("Stone").AddComponent<Collider>()));
            Assert.Null(winText.playedState);
            Assert.Same(maze, GameObject.Find("[Maze Container]"));

            var ball = new GameObject("Ball") { tag = "Player" };
            exit.SendMessage("OnCollisionEnter", new Collision(ball.AddComponent<Collider>()));
            Assert.Equal("YouWin", winText.playedState);
            Assert.True(maze == null);
            var next = GameObject.Find("[Maze Container]");
            Assert.NotNull(next);
            Assert.Equal(5, next.transform.childCount);
        }
    }
}
