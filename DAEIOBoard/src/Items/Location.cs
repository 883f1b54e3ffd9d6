namespace CydeDor
{
    /// <summary>
    /// Location tracking of people and resources by their tags.
    /// </summary>
    public static class Location
    {
        /// <summary>
        /// Whose tag a location history belongs to: a person's (User, CONTACT_TAG) or a resource's.
        /// </summary>
        public enum TagTypeItem
        {
            User = 1,
            CONTACT_TAG = 1,
            Resource = 2,
            RESOURCE_TAG = 2
        }
    }
}
