/*
 * One grid cell: coordinates, adjacent cells, remaining walls and a visited flag used during
 * generation.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
namespace Syvatro.ProMaze

{
	public class Cell
	{
		public List<Cell> Neighbours = new List<Cell>();
		public WallState State = WallState.All;
		public bool visited;

		public Vector2 position;

		/// <summary>
		/// Picks a random visited neighbour; at least one must be visited, or indexing the empty
		/// list throws.
		/// </summary>
		public Cell GetRandomNeighbour()
		{
			List<Cell> visitedNeighbours =
				Neighbours.FindAll(n => n.visited);
			return visitedNeighbours[UnityEngine.Random.Range(0, visitedNeighbours.Count)];
		}

	}
}
