using System;

namespace EBLP
{
    /// <summary>
    /// The add-ons a license can include, one bit each; the program's several names for one add-on
    /// share its bit. AllAddOns (Int32.MaxValue) includes every add-on.
    /// </summary>
    [Flags]
    public enum EBApplicationAddons
    {
        None = 0,
        EBCore = 1,
        Chat = 2,
        CHAT_ADDON = Chat,
        EIOBoardChat = Chat,
        InstantMessaging = Chat,
        QuickChat = Chat,
        TAPI = 4,
        TAPI_CLIENT = TAPI,
        TapiIntegration = TAPI,
        TelephonySupport = TAPI,
        EIOTAPIClient = TAPI,
        Phone = 8,
        TelephonyAndTasks = 16,
        Calendar = 32,
        Calendar_Resources = 64,
        Resources = Calendar_Resources,
        FutureStatus = 128,
        CheckInOut = 256,
        Customer = 512,
        CVManageCompanies = 1024,
        Attachments = 2048,
        Pictures = 4096,
        SMSVerbal = 8192,
        Speedcheck = 16384,
        AllAddOns = Int32.MaxValue
    }
}
