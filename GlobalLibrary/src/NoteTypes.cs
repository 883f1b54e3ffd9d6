/*
 * Two kinds of note: Normal with value 0, and WYWO with value 1.
 */
namespace GlobalLibrary
{
    public enum NoteTypes
    {
        Normal = 0,
        WYWO = 1
    }
}
