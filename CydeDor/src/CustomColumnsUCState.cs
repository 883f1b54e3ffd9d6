namespace CydeDor
{
    /// <summary>
    /// What CustomColumnsUC is doing: listing the columns, editing one, or showing a contact's values.
    /// </summary>
    public enum CustomColumnsUCState
    {
        Default,
        Normal,
        AddColumnCategory,
        EditColumnCategory,
        AddCustomColumn,
        EditCustomColumn,
        ShowValues,
        EditorForCurrentOrganization
    }
}
