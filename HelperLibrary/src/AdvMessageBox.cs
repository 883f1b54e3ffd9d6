using System;
using System.Threading;
using System.Windows.Forms;

namespace HelperLibrary
{
    /// <summary>
    /// The icon and kind of a message.
    /// </summary>
    public enum AdvMessageBoxIcon
    {
        None = 0,
        Information,
        Warning,
        Error,
        Question,
        Info = Information,
        Exclamation = Warning,
        ERROR = Error,
    }

    /// <summary>
    /// Raised before a message is shown: Count is how many messages are open at that moment, and
    /// setting Cancel keeps this one from being shown.
    /// </summary>
    public class AdvMessageBoxEventArgs : EventArgs
    {
        public AdvMessageBoxEventArgs(string text, string caption, AdvMessageBoxIcon icontype, int count)
        {
            Text = text;
            Caption = caption;
            Icontype = icontype;
            Count = count;
        }

        public string Text { get; private set; }

        public string Caption { get; private set; }

        public AdvMessageBoxIcon Icontype { get; private set; }

        /// <summary>The number of messages being shown when this one comes.</summary>
        public int Count { get; private set; }

        public bool Cancel { get; set; }
    }

    /// <summary>
    /// Shows messages and errors to the user; BeforeShow lets the program hold messages back.
    /// </summary>
    public static class AdvMessageBox
    {
        private static int openCount;

        /// <summary>Raised before each message box; a handler may cancel it.</summary>
        public static event EventHandler<AdvMessageBoxEventArgs> BeforeShow;

        /// <summary>The caption used when none is given.</summary>
        public static string DefaultCaption { get; set; } = "Workplace";

        /// <summary>The exception and all its inner exceptions as a report (see ExceptionEx).</summary>
        public static string PrintExceptionRec(Exception exception)
        {
            return ExceptionEx.PrintExceptionRec(exception);
        }

        public static void Show(Exception exception)
        {
            Show(exception, null);
        }

        /// <summary>
        /// Shows the exception's messages (outer and inner); a PException's message is shown alone,
        /// as it is written for the user.
        /// </summary>
        public static void Show(Exception exception, string caption)
        {
            if (exception == null)
            {
                return;
            }
            string text = exception is PException ? exception.Message : ExceptionEx.ToStringRecursive(exception).Replace(" ---> ", Environment.NewLine);
            Show(text, caption ?? DefaultCaption + " Error", AdvMessageBoxIcon.Error);
        }

        public static void Show(string text)
        {
            Show(text, DefaultCaption, AdvMessageBoxIcon.Information);
        }

        public static void Show(string text, string caption)
        {
            Show(text, caption, AdvMessageBoxIcon.Information);
        }

        public static DialogResult Show(string text, string caption, AdvMessageBoxIcon icon)
        {
            return Show(text, caption, MessageBoxButtons.OK, icon);
        }

        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, AdvMessageBoxIcon icon)
        {
            AdvMessageBoxEventArgs e = new AdvMessageBoxEventArgs(text, caption, icon, openCount);
            BeforeShow?.Invoke(null, e);
            if (e.Cancel)
            {
                return DialogResult.None;
            }
            Interlocked.Increment(ref openCount);
            try
            {
                return MessageBox.Show(text, caption, buttons, ToMessageBoxIcon(icon));
            }
            finally
            {
                Interlocked.Decrement(ref openCount);
            }
        }

        private static MessageBoxIcon ToMessageBoxIcon(AdvMessageBoxIcon icon)
        {
            switch (icon)
            {
                case AdvMessageBoxIcon.Information:
                    return MessageBoxIcon.Information;
                case AdvMessageBoxIcon.Warning:
                    return MessageBoxIcon.Warning;
                case AdvMessageBoxIcon.Error:
                    return MessageBoxIcon.Error;
                case AdvMessageBoxIcon.Question:
                    return MessageBoxIcon.Question;
                default:
                    return MessageBoxIcon.None;
            }
        }
    }
}
