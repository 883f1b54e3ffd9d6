/*
 * Holds one resource row, with its key as Sys and its resource name as Name and as its display
 * text.
 */
namespace CydeDor.BasicData
{
    /// <summary>
    /// A bookable resource of an organisation (a row of eb_GetResourceList).
    /// </summary>
    public class BDResource : IBasicData
    {
        public int ResourceSys { get; set; }
        public int OrganizationSys { get; set; }
        public string ResourceName { get; set; }
        /// <summary>
        /// Nullable, so a resource without a type keeps null here rather than zero.
        /// </summary>
        public int? ResourceTypeSys { get; set; }
        public bool CurrentValue { get; set; } = true;
        
        public int Sys
        {
            get { return this.ResourceSys; }
        }
        
        public string Name
        {
            get { return this.ResourceName; }
        }
        
        public override string ToString()
        {
            return this.ResourceName;
        }
    }
}
