namespace CydeDor.BasicData
{
    /// <summary>
    /// A profile of organisation user settings (a row of GetOrgUserSettingsProfiles); the profile with the highest precedence that maps to a user applies.
    /// </summary>
    public class BDOrgUserSettingsProfile
    {
        public int? OrgUserSettingsProfileSys { get; set; }
        public int OrganizationSys { get; set; }
        public string ProfileName { get; set; }
        public int Precedence { get; set; }
    }
}
