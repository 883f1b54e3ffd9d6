/*
 * Stages of a prepare-then-load cycle; failures take negative values, and New shares None's zero.
 */
namespace CydeDor
{
    public enum AsyncLoadDataStatus
    {
        None = 0,
        Preparing = 1,
        Prepared = 2,
        Loading = 3,
        Loaded = 4,
        PreparingFailed = -1,
        LoadingFailed = -2,
        // Not loaded yet.
        New = None
    }
}
