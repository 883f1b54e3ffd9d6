/*
 * Holds one location row, with its key as Sys and its name as Name and as its display text.
 */
namespace CydeDor.BasicData
{
    /// <summary>
    /// A location of the organisation (a row of eb_GetOrganizationLocations).
    /// </summary>
    public class BDLocation : IBasicData
    {
        public int OrganizationLocationSys { get; set; }
        public int OrganizationSys { get; set; }
        public string LocationName { get; set; }
        /// <summary>
        /// Unlike the other rows it has no initializer, so it stays false until the loader sets it.
        /// </summary>
        public bool CurrentValue { get; set; }

        public int Sys { get { return OrganizationLocationSys; } }
        public string Name { get { return LocationName; } }

        public override string ToString()
        {
            return LocationName;
        }
    }
}
