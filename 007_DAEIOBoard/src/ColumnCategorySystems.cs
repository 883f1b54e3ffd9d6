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
        ContactSignup,
        Employee,
        HomeInformation,
        User,
        Appointment,
        InfoMessage,
        AppUserSetting,
        AppUserSettingGroup,
        ItemGroupsMemories,
        ItemMemories,
        Mass,
        Scheduler,
        WorkItemController,
        WorkList
    }
}
