namespace GlobalLibrary
{
    /// <summary>
    /// Collections shared by the board's screens.
    /// </summary>
    public static class CollectionsEIOBoard
    {
        /// <summary>
        /// The board's view tabs, by the index BoardUC gives them; All is the standard view of every user.
        /// </summary>
        public enum EIOBoardTab
        {
            All = 0,
            Mini = 1,
            Customers = 2,
            Resources = 3,
            GuestLog = 4,
            WorkLists = 5
        }
    }
}
