namespace CydeDor.BasicData
{
    /// <summary>
    /// Whether an organisation filter takes every option of a list column (a row of
    /// eb_GetOrganizationFilterCustomColumns); when not, its detail rows list the options.
    /// </summary>
    public class BDOrganizationFilterCustomColumn
    {
        public int OrganizationFilterCustomColumnSys { get; set; }
        public int OrganizationFilterSys { get; set; }
        public int CustomColumnSys { get; set; }
        public bool AllCustomColumnOptions { get; set; } = true;
    }
}
