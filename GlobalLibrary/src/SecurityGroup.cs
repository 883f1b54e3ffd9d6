/*
 * Security groups as fixed numbers; none is 0, so an unset value matches no group.
 */
namespace GlobalLibrary
{
    public enum SecurityGroup
    {
        EBAdmin = 10000000,
        EBReceptionist = 10000001,
        EBGroupManager = 10000002,
        EBTimecardManager = 10000003,
        EBCustomerManager = 10000004,
        EBViewReports = 10000005,
        EBMasterAdmin = 10000006,
        EBStudentViewOnly = 10000007,
        EBStudentEditTime = 10000008,
        EBChatHistoryManager = 10000009,
        EBUserManager = 10000010,
        /// <summary>
        /// The last two values leave the 10000000 run, at 19000001 and 19100001.
        /// </summary>
        EBCheckInOutResources = 19000001,
        EBWatchlistManager = 19100001,
    }
}
