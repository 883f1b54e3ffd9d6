/*
 * Names where a board sits: docked against one of four edges, or floating.
 */
namespace GlobalLibrary
{
    public enum BoardDockPositions
    {
        Left = 0,
        Top = 1,
        Right = 2,
        Bottom = 3,
        Floating = 4
    }
}
