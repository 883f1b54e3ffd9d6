namespace CydeDor.BasicData
{
    /// <summary>
    /// A group of the organisation (a row of eb_GetOrganizationGroups).
    /// </summary>
    public class BDGroup : IBasicData
    {
        public int GroupSys { get; set; }
        public int OrganizationSys { get; set; }
        public string Name { get; set; }
        public int? LocationSys { get; set; }
        public bool CurrentValue { get; set; }

        public int Sys { get { return GroupSys; } }

        public override string ToString()
        {
            return Name;
        }
    }
}
