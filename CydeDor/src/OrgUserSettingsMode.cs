/*
 * Chooses whether settings apply to the organization or to one user.
 */
namespace CydeDor
{
    public enum OrgUserSettingsMode
    {
        Organization,
        User,
    }
}
