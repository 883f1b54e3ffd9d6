namespace CydeDor.BasicData
{
    /// <summary>
    /// An organisation filter (a row of eb_GetOrganizationFilters): a named selection of the
    /// organisation's statuses, locations, groups, columns, resources, customers and note options.
    /// An All* flag means every item of that kind; otherwise the filter's detail rows list them.
    /// </summary>
    public class BDOrganizationFilter : IBasicData
    {
        public int OrganizationFilterSys { get; set; }
        public int OrganizationSys { get; set; }
        public string OrganizationFilterName { get; set; }
        public string Description { get; set; }
        public bool CurrentValue { get; set; } = true;
        public bool AllStatuses { get; set; } = true;
        public bool AllLocations { get; set; } = true;
        public bool AllGroups { get; set; } = true;
        public bool AllCustomColumns { get; set; } = true;
        public bool AllResources { get; set; } = true;
        public bool AllResourceTypes { get; set; } = true;
        public bool AllCustomers { get; set; } = true;
        public bool AllNoteOptions { get; set; } = true;

        public int Sys
        {
            get { return this.OrganizationFilterSys; }
        }

        public string Name
        {
            get { return this.OrganizationFilterName; }
        }

        /// <summary>
        /// A copy to edit without changing the loaded filter.
        /// </summary>
        public object Clone()
        {
            return this.MemberwiseClone();
        }

        public override string ToString()
        {
            return this.OrganizationFilterName;
        }
    }
}
