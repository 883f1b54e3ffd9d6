/*
 * Contract for data loaders: a settable AsyncLoadDataStatus plus prepare and load hooks.
 */
namespace CydeDor
{
    public interface IAsyncLoadData
    {
        AsyncLoadDataStatus DataStatus
        { get; set; }
        void OnPrepareData();
        void OnLoadData();
    }
}
