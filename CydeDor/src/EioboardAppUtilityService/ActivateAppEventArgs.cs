using System;

namespace EioboardAppUtilityService
{
    /// <summary>
    /// An activation request that came from another process: AppId names the application that
    /// is to come to the front ("desktop", "Kiosk" ...).
    /// </summary>
    public class ActivateAppEventArgs : EventArgs
    {
        public ActivateAppEventArgs(string appId)
        {
            this.AppId = appId;
        }

        public string AppId { get; private set; }
    }
}
