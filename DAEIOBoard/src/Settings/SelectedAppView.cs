namespace CydeDor
{
    /// <summary>
    /// The board's tabs, stored as IDASettings.SelectedView (BoardUC.TCView_SelectedView).
    /// </summary>
    public enum SelectedAppView
    {
        StandardView = 0,
        MiniView = 1,
        MyCustomersView = 2,
        PhisicalResourcesView = 3,
        UsersView = 4,
        ManageWorkListView = 5
    }
}
