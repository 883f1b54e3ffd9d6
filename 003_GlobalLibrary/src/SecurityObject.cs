namespace GlobalLibrary
{
    /// <summary>
    /// Right ids are fixed numbers, listed out of numeric order: 10000037 comes after 10000039, and
    /// EBViewPartialReports is 7000. Some names and values equal SecurityGroup members, such as
    /// EBAdmin, but others differ, such as EBMasterAdmin at 10000050 versus 10000006. Add new
    /// members with explicit unused values.
    /// </summary>
    public enum SecurityObject
    {
        EBAdmin = 10000000,
        EBUpdateOthersStatus = 10000016,
        EBUpdateDepartmentsStatus = 10000017,
        EBCreateTimeCards = 10000018,
        EBReviewTimeCards = 10000019,
        EBMyCustomersManagement = 10000020,
        EBViewReporting = 10000022,
        EBChatHistoryManager = 10000025,
        EBUserManager = 10000026,
        EBMasterAdmin = 10000050,
        EBStudentViewOnly = 10000023,
        EBStudentEditTime = 10000024,
        EBDisplayWorkItemsPane = 10000027,
        EBSearchWorkItemsAssignedToOtherUsers = 10000028,
        EBSeeWorkItemHistory = 10000029,
        EBChangeWorkItemTitle = 10000030,
        EBChangeWorkItemAssignedTo = 10000031,
        EBChangeWorkItemComment =10000032,
        EBChangeWorkItemStatus =10000033,
        EBChangeWorkItemCustomColumns =10000034,
        EBAddWorkItems =10000035,
        EBCancelWorkItem =10000036,
        EBChangelWorkItemRequestedBy=10000038,
        EBChangeWorkItemDateRequested=10000039,
        EBViewGPSHistory=10000037,
        EBChangeUsersStatusHistory = 10000040,
        EBSignInVisitors = 10000041,
        EBSignOutVisitors = 10000042,
        EBAddPatients=10000043,         
        EBDischargePatients=10000044,
        EBCheckInOutResources=10000045,
        EBReportsManager = 10000046,
        EBViewWatchlist = 10000100,
        EBAddEditWatchlist = 10000101,
        EBRemoveWatchlist = 10000102,
        EBBypassWatchlist = 10000103,
        EBViewPartialReports = 7000,
        EBPrintBadgeLabel = 10000104,
        EBAssignActivateBadge = 10000105,
        EBGroupAdmin = 11000106,
    }
}
