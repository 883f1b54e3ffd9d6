namespace CydeDor.UserControls.Administration
{
    /// <summary>
    /// A page of the administration window (AdministrationForm). The window hands each page the
    /// organisation to show, and asks it whether an addition or change is still open before it
    /// closes or moves to another page.
    /// </summary>
    public interface IAdministrationTab
    {
        /// <summary>
        /// The organisation whose items the page shows; setting another one loads them.
        /// </summary>
        int OrganizationSys { get; set; }

        /// <summary>
        /// True while the page holds an addition or change that is not saved yet.
        /// </summary>
        bool IsEditing { get; }
    }
}
