namespace CydeDor
{
    /// <summary>
    /// A setting kept in the database: per user (UserSetting) and per organisation or settings
    /// profile (OrganizationUserSetting).
    /// </summary>
    public interface ISettingItemDB : ISettingItem
    {
        /// <summary>The value type as its database key.</summary>
        int SettingValueTypeSys { get; set; }
    }
}
