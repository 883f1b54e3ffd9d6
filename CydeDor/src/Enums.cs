using System;

using FarPoint.Win.Spread;
using System.Windows.Forms;
using System.Data.Common;
using System.Data.OleDb;

using HelperLibrary;

namespace CydeDor {
    /// <summary>
    /// Enum of all the possible icons that we can show in the iconbar tray
    /// </summary>
    public enum EBTrayIconMode {
        Disconnected,
        Status,
        Connecting,
        Disconnecting,
    }

    /// <summary>
    /// None is the default value, so a new or unset status reads as neither logged in nor logged
    /// out.
    /// </summary>
    public enum UserConnectionStatus {
        None,
        LoggedIn,
        LoggedOut,
    }

}
