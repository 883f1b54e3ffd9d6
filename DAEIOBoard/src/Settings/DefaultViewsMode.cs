namespace CydeDor
{
    /// <summary>
    /// The views a user may start in; the numbers are those of <see cref="SelectedAppView"/>.
    /// </summary>
    public enum DefaultViewsMode
    {
        Standard = 0,
        Mini = 1,
        Customer = 2,
        Resource = 3,
        Guest = 4,
        WorkList = 5
    }
}
