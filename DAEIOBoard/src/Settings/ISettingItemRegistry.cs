namespace CydeDor
{
    /// <summary>
    /// A setting kept in the registry, for what is needed before a user is known (login).
    /// </summary>
    public interface ISettingItemRegistry : ISettingItem
    {
        /// <summary>Writes the user value to the registry; with onlyIfChanged, only when it changed.</summary>
        void Save(bool onlyIfChanged);
    }
}
