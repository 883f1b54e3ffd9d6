namespace CydeDor
{
    /// <summary>
    /// The system a column category belongs to (its SystemName parsed by name); the columns of a system are those beneath its categories.
    /// </summary>
    public enum ColumnCategorySystems
    {
        None = 0,
        Standard,
        Custom,
        Used,
        Status,
        StatusesWorklist,
        Contact,
        // The people's fields as the Filters page names them (the fields the contact editor shows).
        AppUserSetting = Contact,
        ContactSignup,
        Employee,
        HomeInformation,
        User,
        Appointment,
        InfoMessage,
        AppUserSettingGroup,
        ItemGroupsMemories,
        ItemMemories,
        Mass,
        Scheduler,
        WorkItemController,
        WorkList
    }
}
