/*
 * Holds the organisation's settings row as plain properties with no behaviour of their own. Unlike
 * the lookup rows, it does not implement IBasicData, so it has no Sys or Name. Every property
 * keeps its type default until it is set: false for the switches, zero for the numbers and null
 * for the strings. A setting missing from the row therefore reads as off.
 */
namespace CydeDor.BasicData
{
    /// <summary>
    /// The organisation's settings (the row of eb_GetOrganizationSettings).
    /// </summary>
    public class BDCompanySettings
    {
        public int OrganizationSys { get; set; }
        /// <summary>
        /// The TAPI group: whether telephony is on, whether it runs in server mode, the provider
        /// name, whether it may be overridden and whether it is enabled from the server.
        /// </summary>
        public bool EnableTAPI { get; set; }
        public bool IsTAPIServerMode { get; set; }
        public string TSPProviderName { get; set; }
        public bool CanOverrideTAPI { get; set; }
        public bool EnableTAPIFromServer { get; set; }
        public bool EnableDialer { get; set; }
        public bool KeepCallHistory { get; set; }
        /// <summary>
        /// Host and port of the chat server. The port stays zero when it is not set.
        /// </summary>
        public string ChatServer { get; set; }
        public int ChatServerPort { get; set; }
        public bool ChatDisabled { get; set; }
        public bool EncryptChat { get; set; }
        public bool FutureStatusDisabled { get; set; }
        public bool DisableCalendarSync { get; set; }
        public int SortOrder { get; set; }
        public bool AllowAutoFutureStatusUpdate { get; set; }
        public bool OnlyPromptForRequiredUpgrade { get; set; }
        public bool NotificationsDisabled { get; set; }
        public bool ShowLocationWithStatus { get; set; }
        public bool ShowMyFriends { get; set; }
        public bool DALRETROIntegration { get; set; }
        public bool RoundReturnTime { get; set; }
        public bool DisableEditDeleteFutureStatus { get; set; }
        public bool DisableIncomingAlertTracking { get; set; }
        public bool DisableMyCustomers { get; set; }
        public bool EnablePagingSystems { get; set; }
        public bool HideStatusHistory { get; set; }
        public bool SearchAllOrganizations { get; set; }
        public bool ShowCustomerSearchTab { get; set; }
        public bool ShowGuestLogTab { get; set; }
        public bool ShowResourcesTab { get; set; }
        public bool ShowWorkLists { get; set; }
        /// <summary>
        /// Null until set, like the other strings here.
        /// </summary>
        public string SupportToEmail { get; set; }
        public bool AllowGroupChangesfromMenu { get; set; }
        public bool AllowReceptionistCommentEdit { get; set; }
        public bool CompanyNotesEnabled { get; set; }
        public bool DisableStatusHistoryModifications { get; set; }
        public bool EnableStatusCounter { get; set; }
        public bool HideStatusHistoryForOtherUsers { get; set; }
        public bool SendTextDirect { get; set; }
        public bool ShowCounterColAdmins { get; set; }
        public bool ShowCounterColAllUsers { get; set; }
        public bool ShowCustomerLocationWithStatus { get; set; }
        public bool ShowLocation { get; set; }
        public bool ShowPatientsOnlyInStatusBoard { get; set; }
    }
}
