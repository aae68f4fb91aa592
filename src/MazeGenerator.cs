/*
 * Carves a random maze over a grid by growing a visited region from a frontier. Generate creates
 * every cell with all walls and links each one to its up to four orthogonal neighbours, then marks
 * [0,0] as visited. It then repeatedly visits a random frontier cell and opens one wall to an
 * already visited neighbour. Each new cell joins through exactly one opening, so all cells end up
 * connected with no loops.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
namespace Syvatro.ProMaze

{
    public class MazeGenerator
    {

        private Cell current;
        private Cell[,] cells;
        private Vector2Int size;
        ///< param name="frontiers">Cells that are NOT visited but neighbour to visited ones. List of it so we can pick a next cell to visit randomly.</param>
        List<Cell> frontiers;
        /// <param name="mazeSize">Width and height of the generated maze</param>
        public Cell[,] Generate(Vector2Int mazeSize)
        {
            size = mazeSize;
            cells = new Cell[size.x, size.y];
            //Initialize all cells
            MazeUtils.IterateCells(size, InitCell);
            //Initialize all cells - neighbours
            MazeUtils.IterateCells(size, InitCellNeighbours);

            //start from the first cell
            current = cells[0, 0];
            current.visited = true;
            frontiers = new List<Cell>();
            AddToFrontiers();
            while (frontiers.Count > 0)
            {
                // Every frontier cell was added from a visited cell, so CarvePath always finds a
                // visited neighbour.
                current = frontiers[UnityEngine.Random.Range(0, frontiers.Count)];
                current.visited = true;
                CarvePath();
                AddToFrontiers();
            }

            return cells;
        }

        private void InitCell(int i, int j)
        {
            cells[i, j] = new Cell();
            cells[i, j].position = new Vector2(i, j);
        }

        private void InitCellNeighbours(int i, int j)
        {
            AddNeighbourAt(cells[i, j], i + 1, j);
            AddNeighbourAt(cells[i, j], i - 1, j);
            AddNeighbourAt(cells[i, j], i, j + 1);
            AddNeighbourAt(cells[i, j], i, j - 1);
        }

        private void AddNeighbourAt(Cell cell, int i, int j)
        {
            if (i >= 0 && i < size.x && j >= 0 && j < size.y)
            {
                cell.Neighbours.Add(cells[i, j]);
            }
        }

        private void AddToFrontiers()
        {
            // Drops the newly visited cell from the frontier; the Contains check keeps cells from
            // being listed twice.
            frontiers.Remove(current);

            foreach (var neighbour in current.Neighbours)
            {
                if (!frontiers.Contains(neighbour) && !neighbour.visited)
                {
                    frontiers.Add(neighbour);
                }
            }
        }

        private void CarvePath()
        {
            var otherCell = current.GetRandomNeighbour();
            var currentPosition = current.position;
            var otherPosition = otherCell.position;

            // Each cell owns only its +x (Right) and +y (Left) walls, so the shared wall is
            // cleared on the cell with the smaller coordinate. For example, with current at (2,1)
            // and the other cell at (1,1), the other cell's Right wall is cleared.
            if (currentPosition.x < otherPosition.x)
            {
                current.State &= ~WallState.Right;
            }

            if (currentPosition.x > otherPosition.x)
            {
                otherCell.State &= ~WallState.Right;
            }

            if (currentPosition.y < otherPosition.y)
            {
                current.State &= ~WallState.Left;
            }
            if (currentPosition.y > otherPosition.y)
            {
                otherCell.State &= ~WallState.Left;
            }

        }
    }
}
