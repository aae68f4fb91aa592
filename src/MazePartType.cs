namespace Syvatro.ProMaze
{
    /// <summary>
    /// The kinds of piece that MazeBuilder lays.
    /// </summary>
    public enum MazePartType
    {
        OuterWall,
        InnerWall,
        Floor,
        Pillar,
        Ceiling
    }
}
