namespace CydeDor.BasicData
{
    /// <summary>
    /// A setting the organisation gives its users (a row of eb_GetOrganizationUserSettings).
    /// </summary>
    public class BDCompanyUserSetting
    {
        public int SettingType { get; set; }
        public string SettingValue { get; set; }
        public bool Locked { get; set; }
    }
}
