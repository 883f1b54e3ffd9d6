namespace CydeDor.BasicData
{
    /// <summary>
    /// An organisation the user sees (a row of eb_GetOrganizations).
    /// </summary>
    public class BDOrganization
    {
        public int OrganizationSys { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public bool Healthcare { get; set; }
        
        public override string ToString()
        {
            return this.Name;
        }
    }
}
