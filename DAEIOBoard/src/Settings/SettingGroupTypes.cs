namespace CydeDor
{
    /// <summary>
    /// The kind of a settings group (column SettingGroupType of the SettingGroup table).
    /// </summary>
    public enum SettingGroupTypes
    {
        None = 0,
        AppLogin = 1,
        Notifications = 2,
        OutlookSync = 3,
        ExchangeSync = 4,
        PopupNotifications = 5,
        ServerSettings = 6
    }
}
