/*
 * Chooses calls by direction: in, out, or both, with values 0 to 2.
 */
namespace GlobalLibrary
{
    public enum CallHistoryDirectionOptions
    {
        In = 0,
        Out = 1,
        Both = 2
    }
}
