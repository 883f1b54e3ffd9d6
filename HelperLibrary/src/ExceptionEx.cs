using System;
using System.Text;

namespace HelperLibrary
{
    /// <summary>
    /// Text forms of an exception with all its inner exceptions, and showing one to the user.
    /// </summary>
    public static class ExceptionEx
    {
        /// <summary>
        /// One line per level: the type and message of the exception, then of each inner exception,
        /// e.g. "InvalidOperationException: Load failed ---> IOException: Disk full".
        /// </summary>
        public static string ToStringRecursive(Exception exception)
        {
            if (exception == null)
            {
                return string.Empty;
            }
            StringBuilder text = new StringBuilder();
            for (Exception current = exception; current != null; current = current.InnerException)
            {
                if (text.Length > 0)
                {
                    text.Append(" ---> ");
                }
                text.Append(current.GetType().Name).Append(": ").Append(current.Message);
            }
            return text.ToString();
        }

        /// <summary>
        /// A full report of the exception for the log: for each level (outermost first) its type,
        /// message, source and stack trace.
        /// </summary>
        public static string PrintExceptionRec(Exception exception)
        {
            if (exception == null)
            {
                return string.Empty;
            }
            StringBuilder text = new StringBuilder();
            int level = 0;
            for (Exception current = exception; current != null; current = current.InnerException)
            {
                if (level > 0)
                {
                    text.AppendLine().Append("Inner exception (").Append(level).AppendLine("):");
                }
                text.Append("[").Append(current.GetType().FullName).Append("]: ").AppendLine(current.Message);
                if (!string.IsNullOrEmpty(current.Source))
                {
                    text.Append("Source: ").AppendLine(current.Source);
                }
                if (!string.IsNullOrEmpty(current.StackTrace))
                {
                    text.AppendLine(current.StackTrace);
                }
                level++;
            }
            return text.ToString().TrimEnd();
        }
    }
}
