namespace CydeDor
{
    /// <summary>
    /// System columns of the work list that custom columns can map to.
    /// </summary>
    public enum CustomColumnWorkListMappedColumn
    {
        None,
        Status,
        DefaultWorkListView,
        AutoUnitNum,
        AutoPatientId,
        AutoSpecimenId,
        AutoTubeBarCode,
        AutoRackBarCode,
        AutoLabel
    }
}
