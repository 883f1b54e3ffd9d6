using HelperLibrary;

namespace System
{
    /// <summary>
    /// ExceptionEx's helpers as extension methods on every exception. They are in namespace System
    /// so that a file needs no using of HelperLibrary to call <c>ex.Show()</c> or
    /// <c>ex.PrintExceptionRec()</c>.
    /// </summary>
    public static class ExceptionExtensions
    {
        /// <summary>See ExceptionEx.ToStringRecursive.</summary>
        public static string ToStringRecursive(this Exception exception)
        {
            return ExceptionEx.ToStringRecursive(exception);
        }

        /// <summary>See ExceptionEx.PrintExceptionRec.</summary>
        public static string PrintExceptionRec(this Exception exception)
        {
            return ExceptionEx.PrintExceptionRec(exception);
        }

        /// <summary>Shows the exception in a message box.</summary>
        public static void Show(this Exception exception)
        {
            AdvMessageBox.Show(exception);
        }

        /// <summary>Shows the exception in a message box with the caption given.</summary>
        public static void Show(this Exception exception, string caption)
        {
            AdvMessageBox.Show(exception, caption);
        }
    }
}
