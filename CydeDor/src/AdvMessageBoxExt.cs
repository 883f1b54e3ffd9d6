using System;
using System.Diagnostics;
using System.Net;
using System.Net.Sockets;

using HelperLibrary;

namespace CydeDor
{
    /// <summary>
    /// The program's message box: HelperLibrary.AdvMessageBox, but honouring the user's
    /// "suppress messages" and "suppress connection errors" settings. A suppressed message is
    /// written to the trace log instead. forceShow shows it whatever the settings say.
    /// </summary>
    public static class AdvMessageBoxExt
    {
        public static void Show(Exception ex, bool forceShow = false)
        {
            if (IsSuppressed(ex, forceShow))
                Trace.WriteLine(PrintExceptionRec(ex));
            else
                AdvMessageBox.Show(ex);
        }

        public static void Show(Exception ex, string caption, bool forceShow = false)
        {
            if (IsSuppressed(ex, forceShow))
                Trace.WriteLine(caption + ": " + PrintExceptionRec(ex));
            else
                AdvMessageBox.Show(ex, caption);
        }

        /// <summary>
        /// Shows the exception's message only, with the given icon (for warnings the user can act
        /// on).
        /// </summary>
        public static void Show(Exception ex, string caption, AdvMessageBoxIcon icon, bool forceShow = false)
        {
            if (IsSuppressed(ex, forceShow))
                Trace.WriteLine(caption + ": " + PrintExceptionRec(ex));
            else
                AdvMessageBox.Show(ex.Message, caption, icon);
        }

        public static void Show(string message, bool forceShow = false)
        {
            if (IsSuppressed(null, forceShow))
                Trace.WriteLine(message);
            else
                AdvMessageBox.Show(message);
        }

        public static void Show(string message, string caption, bool forceShow = false)
        {
            if (IsSuppressed(null, forceShow))
                Trace.WriteLine(caption + ": " + message);
            else
                AdvMessageBox.Show(message, caption);
        }

        public static void Show(string message, string caption, AdvMessageBoxIcon icon, bool forceShow = false)
        {
            if (IsSuppressed(null, forceShow))
                Trace.WriteLine(caption + ": " + message);
            else
                AdvMessageBox.Show(message, caption, icon);
        }

        public static string PrintExceptionRec(Exception ex)
        {
            return AdvMessageBox.PrintExceptionRec(ex);
        }

        /// <summary>
        /// Messages are suppressed only while the settings can be read (after Init).
        /// </summary>
        private static bool IsSuppressed(Exception ex, bool forceShow)
        {
            if (forceShow || EIOBoardData.DASettings == null)
                return false;
            if (EIOBoardData.DASettings.SuppressMessages)
                return true;
            return ex != null && EIOBoardData.DASettings.SuppressConnectionErrors && IsConnectionError(ex);
        }

        private static bool IsConnectionError(Exception ex)
        {
            for (Exception e = ex; e != null; e = e.InnerException)
            {
                if (e is WebException || e is SocketException || e is System.Data.Common.DbException || e is TimeoutException)
                    return true;
            }
            return false;
        }
    }
}
