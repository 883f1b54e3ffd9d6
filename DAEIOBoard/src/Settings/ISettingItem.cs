using System;
using HelperLibrary;

namespace CydeDor
{
    /// <summary>
    /// One setting: its key, value type, place in the settings tree and the three values it can
    /// have (the user's, the organisation's and the default). The *Ex members are the values
    /// converted to the setting's value type; the string members are the values as stored.
    /// </summary>
    public interface ISettingItem : ICloneable
    {
        SettingTypes SettingType { get; set; }

        SettingValueTypes SettingValueType { get; set; }

        int SettingGroupSys { get; set; }

        /// <summary>The organisation value is binding: a user value does not apply.</summary>
        bool Locked { get; set; }

        bool Visible { get; set; }

        /// <summary>The value is kept encrypted where it is stored.</summary>
        bool Encrypted { get; set; }

        bool UserValueChanged { get; set; }

        bool OrganizationValueChanged { get; set; }

        /// <summary>The user's own value as stored; null when the user has none.</summary>
        string UserSettingValue { get; set; }

        /// <summary>The value that applies to the user: the organisation value when locked, else the user value, else the organisation value, else the default.</summary>
        object UserSettingValueEx { get; set; }

        string DefaultValue { get; set; }

        object DefaultValueEx { get; set; }

        /// <summary>The organisation's value as stored; null when the organisation has none.</summary>
        string OrganizationUserSettingValue { get; set; }

        /// <summary>The organisation value, else the default, converted.</summary>
        object OrganizationUserSettingValueEx { get; set; }

        string Description { get; set; }

        int Position { get; set; }

        object Tag { get; set; }

        object ConvertToValueType(string value);

        string ConvertValueToString(object value);

        /// <summary>Raised before the user value changes; Tag is the new value, Cancel keeps the old one.</summary>
        event EventHandler<CancelEventArgs<string>> UserSettingValueChanging;

        event EventHandler<CancelEventArgs<string>> OrganizationUserSettingValueChanging;

        event EventHandler<EventArgs> UserSettingValueChanged;

        event EventHandler<EventArgs> OrganizationUserSettingValueChanged;
    }
}
