/*
 * Checks that Generate on a 5x3 grid makes a perfect maze. It counts the opened Left/Right bits,
 * flood-fills from cell (0,0) across open edges, and checks that the far borders stay closed.
 */
using System.Collections.Generic;
using Syvatro.ProMaze;
using UnityEngine;
using Xunit;

// The engine stand-in's scene is one static set of objects, so no two tests may run at once.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Maze.Tests
{
    public class MazeGeneratorTests
    {
        [Fact]
        public void GenerateMakesAPerfectMaze()
        {
            int w = 5, h = 3;
            var cells = new MazeGenerator().Generate(new Vector2Int(w, h));

            int opened = 0;
            foreach (var cell in cells)
            {
                opened += (cell.State & WallState.Left) == 0 ? 1 : 0;
                opened += (cell.State & WallState.Right) == 0 ? 1 : 0;
            }
            // A tree over 15 cells has 14 edges, so 5*3-1 = 14 openings together with full reach
            // below means the maze has no loops.
            Assert.Equal(w * h - 1, opened);

            var reached = new HashSet<(int, int)> { (0, 0) };
            var open = new Stack<(int x, int z)>(reached);
            while (open.Count > 0)
            {
                var (x, z) = open.Pop();
                var steps = new List<(int, int)>();
                if ((cells[x, z].State & WallState.Right) == 0) steps.Add((x + 1, z));
                if ((cells[x, z].State & WallState.Left) == 0) steps.Add((x, z + 1));
                // Each cell owns only its +x and +z edges, so steps toward -x or -z read the
                // neighbour's bit. Steps toward +x or +z have no bounds check and rely on the far
                // borders being closed, which is asserted below.
                if (x > 0 && (cells[x - 1, z].State & WallState.Right) == 0) steps.Add((x - 1, z));
                if (z > 0 && (cells[x, z - 1].State & WallState.Left) == 0) steps.Add((x, z - 1));
                foreach (var step in steps)
                    if (reached.Add(step)) open.Push(step);
            }
            Assert.Equal(w * h, reached.Count);

            // The last column keeps every Right bit, and the last row (below) keeps every Left
            // bit.
            for (int z = 0; z < h; z++) Assert.True((cells[w - 1, z].State & WallState.Right) != 0);
            for (int x = 0; x < w; x++) Assert.True((cells[x, h - 1].State & WallState.Left) != 0);
        }
    }
}
