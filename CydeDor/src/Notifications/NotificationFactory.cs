using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

namespace CydeDor.Notifications
{
    /// <summary>
    /// The desktop pop-ups of the program: a small window at the bottom right of the screen that
    /// tells of a new chat and brings its window up when clicked. Stop closes them all (on logout).
    /// </summary>
    public static class NotificationFactory
    {
        /// <summary>How long a pop-up stays, in milliseconds.</summary>
        public const int PopupDuration = 10000;

        private static readonly List<Form> popups = new List<Form>();

        /// <summary>
        /// Tells of a new chat message: the pop-up names the sender and shows the text; a click
        /// shows and activates the chat window.
        /// </summary>
        public static void NewChat(ChatForm chatForm, string fromFullName, string message, int pendingNotificationSys, string emailAddress)
        {
            string title = string.IsNullOrEmpty(emailAddress) ? fromFullName : string.Format("{0} <{1}>", fromFullName, emailAddress);
            Show("New chat message", title, message, delegate
            {
                if (chatForm == null || chatForm.IsDisposed)
                    return;
                if (chatForm.WindowState == FormWindowState.Minimized)
                    chatForm.WindowState = FormWindowState.Normal;
                chatForm.Visible = true;
                chatForm.Activate();
            });
        }

        /// <summary>
        /// Closes every pop-up still shown.
        /// </summary>
        public static void Stop()
        {
            lock (popups)
            {
                foreach (Form popup in popups.ToArray())
                {
                    try
                    {
                        if (popup.InvokeRequired)
                            popup.BeginInvoke(new MethodInvoker(popup.Close));
                        else
                            popup.Close();
                    }
                    catch (Exception exc)
                    {
                        Trace.WriteLine(AdvMessageBoxExt.PrintExceptionRec(exc));
                    }
                }
                popups.Clear();
            }
        }

        /// <summary>
        /// Shows a pop-up above the others already shown; onClick runs when it is clicked.
        /// </summary>
        public static Form Show(string caption, string title, string text, Action onClick)
        {
            Form popup = new Form();
            popup.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            popup.ShowInTaskbar = false;
            popup.TopMost = true;
            popup.StartPosition = FormStartPosition.Manual;
            popup.Size = new Size(300, 110);
            popup.Text = caption;
            Label lblTitle = new Label { Dock = DockStyle.Top, Height = 20, Font = new Font(SystemFonts.DefaultFont, FontStyle.Bold), Text = title, AutoEllipsis = true };
            Label lblText = new Label { Dock = DockStyle.Fill, Text = text, AutoEllipsis = true, Cursor = Cursors.Hand };
            popup.Controls.Add(lblText);
            popup.Controls.Add(lblTitle);
            EventHandler click = delegate
            {
                popup.Close();
                if (onClick != null)
                    onClick();
            };
            lblText.Click += click;
            lblTitle.Click += click;

            Rectangle area = Screen.PrimaryScreen.WorkingArea;
            lock (popups)
            {
                popup.Location = new Point(area.Right - popup.Width - 4, area.Bottom - (popups.Count + 1) * (popup.Height + 4));
                popups.Add(popup);
            }
            Timer timer = new Timer { Interval = PopupDuration };
            timer.Tick += delegate { timer.Stop(); popup.Close(); };
            popup.FormClosed += delegate
            {
                timer.Dispose();
                lock (popups)
                    popups.Remove(popup);
            };
            popup.Show();
            timer.Start();
            return popup;
        }
    }
}
