using System;
using HelperLibrary;

namespace CydeDor
{
    /// <summary>
    /// Thrown when the organisation's license or trial has run out.
    /// </summary>
    [Serializable]
    public class ExpiredException : PException
    {
        public ExpiredException(string message) : base(message) { }

        public ExpiredException(string message, Exception innerException) : base(message, innerException) { }
    }
}
