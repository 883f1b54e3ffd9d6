namespace CydeDor
{
    /// <summary>
    /// SyncEngine mode
    /// </summary>
    public enum SyncEngineMode
    {
        /// <summary>Default</summary> 
        Default,
        /// <summary>Will Syncronize with the calendar automatically</summary> 
        AutomaticSync,
        /// <summary>Start syncronization with calendar on a new calendar event added</summary> 
        Event,
        // The program's other name for Default.
        Normal = Default      
    }
}
