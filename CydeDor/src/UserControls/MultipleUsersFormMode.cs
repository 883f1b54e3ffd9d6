namespace CydeDor.UserControls
{
    /// <summary>
    /// What the users picked in MultipleUsersForm (and its MultipleUsersUC) are picked for.
    /// </summary>
    public enum MultipleUsersFormMode
    {
        None,
        Status,
        Chat,
        SMS,
        Notification,
        Note,
        ResourceWizard,
        Pager
    }
}
