using System;

namespace Syvatro.ProMaze
{
    /// <summary>
    /// The walls a cell owns. Left is the wall on the cell's +z edge, Right the one on its +x
    /// edge; the borders at x = 0 and z = 0 are drawn by the first column and row.
    /// </summary>
    [Flags]
    public enum WallState
    {
        Left = 1,
        Right = 2,
        All = Left | Right
    }
}
