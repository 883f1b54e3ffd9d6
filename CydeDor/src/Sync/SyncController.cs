using GlobalLibrary;

namespace CydeDor.Sync
{
    /// <summary>
    /// Hands out the store the board synchronizes with.
    /// </summary>
    public static class SyncController
    {
        /// <summary>
        /// The Outlook store. GroupWise has no object model on this machine (SyncGroupWise.IsGWInstalled
        /// is false there, so the settings and CheckSyncInterface never let it be chosen); Outlook
        /// is then the store for every interface.
        /// </summary>
        public static ISync ISync
        {
            get { return SyncOutlook.Current; }
        }
    }
}
