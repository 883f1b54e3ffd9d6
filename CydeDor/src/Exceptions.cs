using System;
using System.Runtime.InteropServices;

using HelperLibrary;

namespace CydeDor
{
    /// <summary>
    /// The user canceled a running operation (for example the logon); shown as a plain message,
    /// not as an error report.
    /// </summary>
    public class CanceledException : PException
    {
        public CanceledException(string message) : base(message) { }
        public CanceledException(string message, Exception innerException) : base(message, innerException) { }
    }

    /// <summary>
    /// An error whose message is meant for the user only: it is shown, never e-mailed to support.
    /// </summary>
    public class NonEmailedException : PException
    {
        public NonEmailedException(string message) : base(message) { }
        public NonEmailedException(string message, Exception innerException) : base(message, innerException) { }
    }

    /// <summary>
    /// A status change was refused (for example by a status rule); its message is shown as it is.
    /// </summary>
    public class ChangingStatusException : PException
    {
        public ChangingStatusException(string message) : base(message) { }
        public ChangingStatusException(string message, Exception innerException) : base(message, innerException) { }
    }

    /// <summary>
    /// A COM call into Outlook failed; keeps the COM error code beside a message that names the
    /// item.
    /// </summary>
    public class COMExtException : COMException
    {
        public COMExtException(string message, int errorCode, COMException innerException) : base(message, innerException)
        {
            HResult = errorCode;
        }
    }
}
