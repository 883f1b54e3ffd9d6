namespace CydeDor
{
    /// <summary>
    /// The kind of item an organisation filter detail row names (BDOrganizationFilterDetail.FilterDataTypes).
    /// </summary>
    public enum FilterDataTypes
    {
        Unkown = 0,
        Statuses,
        Locations,
        Groups,
        CustomColumns,
        CustomColumnOptions,
        Resources,
        ResourceTypes,
        Customers,
        NoteOptions
    }
}
