namespace CydeDor
{
    /// <summary>
    /// The order in which a person's names are shown, as the company's SortOrder setting holds it
    /// (GlobalLibrary.UserNameSortOrderModes).
    /// </summary>
    public static class NameOrder
    {
        public const int LastName = 0;
        public const int FirstName = 1;
    }
}
