using CydeDor;

namespace CydeDor.BasicData
{
    /// <summary>
    /// One item chosen by an organisation filter (a row of eb_GetOrganizationFilterDetails): its
    /// kind and key; for a column option also the column.
    /// </summary>
    public class BDOrganizationFilterDetail
    {
        public int OrganizationFilterDetailSys { get; set; }
        public int OrganizationFilterSys { get; set; }
        public int FilterDataTypeSys { get; set; }
        public int DataSys { get; set; }
        public int CustomColumnSys { get; set; }

        public BDOrganizationFilterDetail()
        {
        }

        public BDOrganizationFilterDetail(int organizationFilterDetailSys, int organizationFilterSys, int filterDataTypeSys, int dataSys, int customColumnSys)
        {
            this.OrganizationFilterDetailSys = organizationFilterDetailSys;
            this.OrganizationFilterSys = organizationFilterSys;
            this.FilterDataTypeSys = filterDataTypeSys;
            this.DataSys = dataSys;
            this.CustomColumnSys = customColumnSys;
        }

        /// <summary>
        /// The kind of item the row names.
        /// </summary>
        public FilterDataTypes FilterDataTypes
        {
            get { return (FilterDataTypes)this.FilterDataTypeSys; }
        }

        public object Clone()
        {
            return this.MemberwiseClone();
        }
    }
}
