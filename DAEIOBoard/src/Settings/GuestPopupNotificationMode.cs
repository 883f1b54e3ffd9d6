namespace CydeDor
{
    /// <summary>
    /// For which guests a popup is shown when a guest signs in.
    /// </summary>
    public enum GuestPopupNotificationMode
    {
        AllGuests = 0,
        OnlyIfGroupManage = 1,
        OnlyGuestsWhoAskToSeeMe = 2
    }
}
