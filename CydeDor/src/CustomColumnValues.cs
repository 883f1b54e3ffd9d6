namespace CydeDor
{
    /// <summary>
    /// Which values CustomColumnsUC loads and saves beside the column definitions.
    /// </summary>
    public enum CustomColumnValues
    {
        None,
        View,
        Edit,
        CurrentStatus,
        StatusHistory,
        FutureStatus,
        WorkItems,
        WorkListView,
        DynamicFieldForm
    }
}
