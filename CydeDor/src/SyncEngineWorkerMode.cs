namespace CydeDor
{
    /// <summary>
    /// SyncEngine worker mode
    /// </summary>
    public enum SyncEngineWorkerMode
    {
        /// <summary>Load the resources</summary> 
        Load,
        /// <summary>Synchornize the calendar resources</summary> 
        Sync,
        /// <summary>Load the resources and Synchronize them afterward</summary> 
        LoadAndSync,
        // The program's other name for Load.
        LoadOnly = Load
    }
}
