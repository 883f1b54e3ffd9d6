namespace CydeDor
{
    /// <summary>
    /// Syncronization mode
    /// </summary>
    public enum SyncMode
    {
        /// <summary>Outlook</summary>
        Outlook,
        /// <summary>GroupWise</summary> 
        GroupWise
    }
}
