using System;
using GlobalTAPICommon.Enums;

namespace GlobalTAPICommon
{
    /// <summary>
    /// A line request failed.
    /// </summary>
    public class ErrorEventArgs : EventArgs
    {
        public ErrorEventArgs(TAPIActionType actionType, Exception error)
        {
            ActionType = actionType;
            Error = error;
        }

        public TAPIActionType ActionType { get; private set; }
        public Exception Error { get; private set; }
    }

    /// <summary>
    /// A line request or event worth logging.
    /// </summary>
    public class LogEventArgs : EventArgs
    {
        public TAPIActionType ActionType { get; set; }
        public string Message { get; set; }
        public string Details { get; set; }

        public override string ToString()
        {
            return string.Format("[TAPI {0}]: {1} {2}", ActionType, Message, Details);
        }
    }

    /// <summary>
    /// A line or call property changed; Change names what.
    /// </summary>
    public class ChangeEventArg : EventArgs
    {
        public string Change { get; set; }
    }
}
