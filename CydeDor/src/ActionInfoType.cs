namespace CydeDor
{
    /// <summary>
    /// How a status asks for its action information (the ActionInfoType custom column's value).
    /// </summary>
    public enum ActionInfoType
    {
        None = 0,
        /// <summary>The action information itself must be given.</summary>
        ActionInformationRequired = 1,
        /// <summary>Remarks (the Notes column) must be given.</summary>
        RemarksRequired = 2
    }
}
