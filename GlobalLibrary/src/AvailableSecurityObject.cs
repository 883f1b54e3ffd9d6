/*
 * Defines security object codes as an enum with explicit numbers, mostly one consecutive block
 * starting at 10000000.
 */
namespace GlobalLibrary
{
	public enum AvailableSecurityObject
    {
        EBAdmin = 10000000,
        /// <summary>
        /// Its value is 10000050, outside the run 10000000 to 10000021, so code must not assume the
        /// values are contiguous or follow declaration order.
        /// </summary>
        EBMasterAdmin = 10000050,
        EBChangeAllUsers = 10000001,
        EBAddGroups = 10000002,
        EBDeleteGroups = 10000003,
        EBEditGroups = 10000004,
        EBAddContacts = 10000005,
        EBDeleteContacts = 10000006,
        EBEditContacts = 10000007,
        EBAddUsers = 10000008,
        EBDeleteUsers = 10000009,
        EBEditUsers  = 10000010,
        EBSmallView = 10000011,
        EBMyCompanies = 10000012,
        EBMyFriends = 10000013,
        EBMySettings = 10000014,
        EBUpdateMyStatus = 10000015,
        EBUpdateOthersStatus = 10000016,
        EBUpdateGroupStatus = 10000017,
        EBCreateTimecard = 10000018,
        EBReviewTimecard = 10000019,
        EBMyCustomerManagement = 10000020,
        EBMyCustomerSearch = 10000021,
        /// <summary>
        /// Zero, so an unset or default value equals None.
        /// </summary>
        None = 0
    }
}
