using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text.RegularExpressions;
using System.Threading;

using CydeDor.BasicData;

namespace CydeDor
{
    /// <summary>
    /// Runs a method on a thread of its own with the given apartment state (Outlook's COM objects
    /// need STA) and waits until it has finished.
    /// </summary>
    public static class ExecuteMethod
    {
        public static void Run(ApartmentState apartmentState, DoWorkEventHandler method, object[] args)
        {
            object sender = args != null && args.Length > 0 ? args[0] : null;
            DoWorkEventArgs e = args != null && args.Length > 1 ? args[1] as DoWorkEventArgs : null;
            if (Thread.CurrentThread.GetApartmentState() == apartmentState)
            {
                method(sender, e ?? new DoWorkEventArgs(null));
                return;
            }

            Exception error = null;
            Thread thread = new Thread(() =>
            {
                try
                {
                    method(sender, e ?? new DoWorkEventArgs(null));
                }
                catch (Exception ex)
                {
                    error = ex;
                }
            });
            thread.IsBackground = true;
            thread.SetApartmentState(apartmentState);
            thread.Start();
            thread.Join();
            if (error != null)
                throw new System.Reflection.TargetInvocationException(error);
        }
    }

    /// <summary>
    /// Orders custom column options by their name, ignoring case.
    /// </summary>
    public class CompareByName : IComparer<BDCustomColumnOptions>
    {
        public int Compare(BDCustomColumnOptions x, BDCustomColumnOptions y)
        {
            if (ReferenceEquals(x, y)) return 0;
            if (x == null) return -1;
            if (y == null) return 1;
            return string.Compare(x.OptionName, y.OptionName, StringComparison.CurrentCultureIgnoreCase);
        }
    }

    /// <summary>
    /// Checks e-mail addresses, user names and passwords a user enters for a contact.
    /// </summary>
    public class CredentialsValidator
    {
        private static readonly Regex EmailRegex = new Regex(@"^[^@\s]+@[^@\s]+\.[^@\s]+$", RegexOptions.Compiled);
        private static readonly Regex UserNameRegex = new Regex(@"^[\w.@\-]{3,}$", RegexOptions.Compiled);

        public const int MinPasswordLength = 6;

        /// <summary>
        /// When true the user name must be the contact's e-mail address.
        /// </summary>
        public bool UserNameRequiresEmailAddress { get; set; }

        /// <summary>Completes "Sorry, {0} must contain".</summary>
        public string UserNameRequirements
        {
            get { return " at least 3 characters: letters, digits, '.', '@', '_' or '-'."; }
        }

        /// <summary>Completes "Sorry, {0} must contain".</summary>
        public string PasswordRequirements
        {
            get { return string.Format(" at least {0} characters, with at least one letter and one digit.", MinPasswordLength); }
        }

        public bool isValidEmail(string email)
        {
            return !string.IsNullOrWhiteSpace(email) && EmailRegex.IsMatch(email.Trim());
        }

        public bool isValidUserName(string userName)
        {
            return !string.IsNullOrWhiteSpace(userName) && UserNameRegex.IsMatch(userName.Trim());
        }

        public bool isValidPassword(string password)
        {
            if (string.IsNullOrEmpty(password) || password.Length < MinPasswordLength)
                return false;
            bool letter = false, digit = false;
            foreach (char c in password)
            {
                letter |= char.IsLetter(c);
                digit |= char.IsDigit(c);
            }
            return letter && digit;
        }
    }

    /// <summary>
    /// A value held by reference, so that code holding the holder sees later changes (the
    /// schedule's "calendar is being filled" flag).
    /// </summary>
    public class Object<T>
    {
        public T Data { get; set; }
    }

    /// <summary>
    /// Images of the custom column tree (indexes into its image list).
    /// </summary>
    public static class UCDataImages
    {
        public enum ColumnImageTypes
        {
            Column = 0,
            ColumnCategory = 1,
            InuseColumn = 2,
            InuseColumnCategory = 3
        }
    }
}

namespace EIOBoard
{
    /// <summary>
    /// The board's own codes.
    /// </summary>
    public static class EIOBoard
    {
        /// <summary>
        /// The change made to a row, as the data layer's AddEditDeleteAction parameter takes it.
        /// </summary>
        public enum AddEditDeleteAction
        {
            New = 1,
            Modify = 2,
            Delete = 3
        }
    }

    /// <summary>
    /// A menu item that shows a round radio mark, filled with RadioButtonBackColor while checked;
    /// checking it unchecks its radio siblings.
    /// </summary>
    public class ToolStripRadioButtonMenuItem : System.Windows.Forms.ToolStripMenuItem
    {
        public ToolStripRadioButtonMenuItem()
        {
            CheckOnClick = true;
        }

        public System.Drawing.Color RadioButtonBackColor { get; set; } = System.Drawing.SystemColors.ControlText;

        protected override void OnCheckedChanged(EventArgs e)
        {
            base.OnCheckedChanged(e);
            if (Checked && Owner != null)
            {
                foreach (System.Windows.Forms.ToolStripItem item in Owner.Items)
                {
                    ToolStripRadioButtonMenuItem radio = item as ToolStripRadioButtonMenuItem;
                    if (radio != null && radio != this)
                        radio.Checked = false;
                }
            }
        }

        protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
        {
            System.Windows.Forms.CheckState state = this.CheckState;
            if (state != System.Windows.Forms.CheckState.Unchecked)
                CheckState = System.Windows.Forms.CheckState.Unchecked;
            base.OnPaint(e);
            if (state != System.Windows.Forms.CheckState.Unchecked)
                CheckState = state;

            int size = Math.Min(12, Height - 8);
            System.Drawing.Rectangle mark = new System.Drawing.Rectangle(6, (Height - size) / 2, size, size);
            e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            using (System.Drawing.Pen pen = new System.Drawing.Pen(System.Drawing.SystemColors.ControlDark))
                e.Graphics.DrawEllipse(pen, mark);
            if (Checked)
            {
                mark.Inflate(-3, -3);
                using (System.Drawing.Brush brush = new System.Drawing.SolidBrush(RadioButtonBackColor))
                    e.Graphics.FillEllipse(brush, mark);
            }
        }
    }
}
