namespace CydeDor
{
    /// <summary>
    /// The kind of host the board runs in (IEIOBoardActions.ApplicationType).
    /// </summary>
    public enum EIOBoardApplicationType
    {
        Board,
        EIOBoard,
        EIO,
        EIOAdministrator,
        EIOBoardWebAdmin,
        Outlook,
        GroupWise,
        Limited,
        MyStatus,
        Service,
        WebClient,
        ORGANIZER,
        Quickview,
        WPFInstaller
    }
}
