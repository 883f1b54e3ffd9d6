// Stand-in for DevExpress.Data (DevExpress data layer): the enums the grid's columns use.
namespace DevExpress.Data
{
    /// <summary>
    /// Type of the values of a column that is not read from the data source.
    /// </summary>
    public enum UnboundColumnType
    {
        Bound,
        Integer,
        Decimal,
        DateTime,
        String,
        Boolean,
        Object
    }

    /// <summary>
    /// Sort direction of a column.
    /// </summary>
    public enum ColumnSortOrder
    {
        None,
        Ascending,
        Descending
    }
}
