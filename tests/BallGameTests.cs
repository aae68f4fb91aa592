/*
 * Plays one round of the ball game on a 3x2 maze through the stub scene, with every engine event
 * sent by hand. An untagged collider touching the exit changes nothing, while a collider tagged
 * Player plays "YouWin" and, once the waits add up, replaces the maze once. The same touch is then
 * repeated on the new maze's exit.
 */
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
            // No engine loop runs here, so the exit's Start has to be sent by hand before any
            // collision is sent to it.
            exit.SendMessage("Start");

            exit.SendMessage("OnCollisionEnter", new Collision(new GameObject("Stone").AddComponent<Collider>()));
            Assert.Null(winText.playedState);
            Assert.Same(maze, GameObject.Find("[Maze Container]"));

            var ball = new GameObject("Ball") { tag = "Player" };
            var touch = new Collision(ball.AddComponent<Collider>());
            exit.SendMessage("OnCollisionEnter", touch);
            Assert.Equal("YouWin", winText.playedState);
            // The ball bounces and touches the exit again within the wait: one new maze only.
            MonoBehaviour.Wait(0.5f);
            exit.SendMessage("OnCollisionEnter", touch);
            // Together with the wait above, this adds up to 2 seconds after the winning touch, and
            // the old maze is gone by then.
            MonoBehaviour.Wait(1.5f);
            // The reference is still held, so Assert.Null would fail; only the overloaded == makes
            // a destroyed object equal to null.
            Assert.True(maze == null);
            var next = GameObject.Find("[Maze Container]");
            Assert.NotNull(next);
            Assert.Equal(5, next.transform.childCount);
            MonoBehaviour.Wait(0.5f);
            // Assert.Same compares references and does not use the overloaded ==, so any second
            // rebuild would fail here, even one with the same name.
            Assert.Same(next, GameObject.Find("[Maze Container]"));

            // The new maze's exit leads on to the next level.
            var nextExit = next.transform.Find(MazeUtils.ObjectsContainer).GetChild(0).gameObject;
            nextExit.SendMessage("Start");
            // The collision is reused, and its ball is still tagged Player.
            nextExit.SendMessage("OnCollisionEnter", touch);
            MonoBehaviour.Wait(2);
            Assert.True(next == null);
            Assert.NotNull(GameObject.Find("[Maze Container]"));
        }
    }
}
