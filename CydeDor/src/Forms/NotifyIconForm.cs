using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using HelperLibrary;

namespace CydeDor.Forms
{
    /// <summary>
    /// The program's icon in the notification area, with the tray menu built from the tray entries
    /// of ToolStripItemClass.Items. The form itself is never shown: it only owns the icon and runs
    /// on the UI thread. CloseOpenedForms leaves it open; ApplicationClosing hides it (HideForm).
    /// </summary>
    public class NotifyIconForm : Form
    {
        #region Fields

        private static NotifyIconForm currentForm;

        private System.ComponentModel.IContainer components;
        private NotifyIcon notifyIcon;
        private ContextMenuStrip cmsTray;

        #endregion

        #region Constructor

        public NotifyIconForm()
        {
            InitializeComponent();
            notifyIcon.Icon = Properties.ResourcesEx.Icon;
            notifyIcon.Text = Application.ProductName;

            // The handle is made at once, so BeginInvoke works before the form would ever show.
            CreateHandle();

            FillMenu();
            SettingsManager.UserSettingsSaved += SettingsManager_UserSettingsSaved;
        }

        #endregion

        #region Static

        /// <summary>
        /// The tray form once ShowForm has made it; null before that and after HideForm.
        /// </summary>
        public static NotifyIconForm CurrentForm
        {
            get { return currentForm; }
        }

        /// <summary>
        /// Makes the tray form when there is none and shows the icon when the user's ShowNotifyIcon
        /// setting asks for it (always while no settings are loaded).
        /// </summary>
        public static void ShowForm()
        {
            try
            {
                if (currentForm == null || currentForm.IsDisposed)
                {
                    currentForm = new NotifyIconForm();
                }
                currentForm.ApplyVisibility();
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex, "Workplace Error");
            }
        }

        /// <summary>
        /// Takes the icon out of the notification area and disposes the tray form.
        /// </summary>
        public static void HideForm()
        {
            try
            {
                NotifyIconForm form = currentForm;
                currentForm = null;
                if (form == null || form.IsDisposed)
                {
                    return;
                }
                form.notifyIcon.Visible = false;
                form.Dispose();
            }
            catch (Exception ex)
            {
                Trace.WriteLine(AdvMessageBox.PrintExceptionRec(ex));
            }
        }

        #endregion

        #region Public

        /// <summary>
        /// Whether the icon is showing in the notification area.
        /// </summary>
        public bool IsIconVisible
        {
            get { return notifyIcon.Visible; }
        }

        /// <summary>
        /// Shows a new tooltip text (e.Tag) and, when given, a new icon (e.Data). Safe from any
        /// thread. The notification area keeps 63 characters at most.
        /// </summary>
        public void SetTrayIconText(object sender, EventArgs<Icon, string> e)
        {
            if (IsDisposed || e == null)
            {
                return;
            }
            if (InvokeRequired)
            {
                BeginInvoke(new EventHandler<EventArgs<Icon, string>>(SetTrayIconText), sender, e);
                return;
            }
            string text = e.Tag ?? string.Empty;
            if (text.Length > 63)
            {
                text = text.Substring(0, 60) + "...";
            }
            notifyIcon.Text = text;
            if (e.Data != null)
            {
                notifyIcon.Icon = e.Data;
            }
        }

        /// <summary>
        /// Shows a short note by the icon for a few seconds.
        /// </summary>
        public void ShowBalloonTip(string title, string text)
        {
            if (notifyIcon.Visible)
            {
                notifyIcon.ShowBalloonTip(5000, title, text, ToolTipIcon.Info);
            }
        }

        #endregion

        #region Private

        private void ApplyVisibility()
        {
            notifyIcon.Visible = EIOBoardData.DASettings == null || EIOBoardData.DASettings.ShowNotifyIcon;
        }

        /// <summary>
        /// The top-level tray entries go into the menu in the order of the list; the entries of a
        /// submenu are placed under their parent by ToolStripItemClass itself.
        /// </summary>
        private void FillMenu()
        {
            foreach (ToolStripItemClass item in ToolStripItemClass.Items)
            {
                if (item.ToolStripTrayItem == null)
                {
                    continue;
                }
                ToolStripItem control = item.ToolStripTrayItem.Control as ToolStripItem;
                if (control != null && !cmsTray.Items.Contains(control))
                {
                    cmsTray.Items.Add(control);
                    // The separator goes in once the entry has an owner.
                    item.ToolStripTrayItem.BeginSeparator = item.BeginSeparator;
                }
            }
        }

        /// <summary>
        /// A saved ShowNotifyIcon takes effect at once.
        /// </summary>
        private void SettingsManager_UserSettingsSaved(object sender, EventArgs e)
        {
            try
            {
                if (IsDisposed)
                {
                    return;
                }
                if (InvokeRequired)
                {
                    BeginInvoke(new MethodInvoker(ApplyVisibility));
                }
                else
                {
                    ApplyVisibility();
                }
            }
            catch (Exception ex)
            {
                Trace.WriteLine(AdvMessageBox.PrintExceptionRec(ex));
            }
        }

        /// <summary>
        /// A double click opens the board (logging on first when needed).
        /// </summary>
        private void notifyIcon_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
            {
                return;
            }
            EIOBoardData.OpenMainForm(true);
        }

        /// <summary>
        /// The form stays hidden whatever asks it to show; only the icon is seen.
        /// </summary>
        protected override void SetVisibleCore(bool value)
        {
            base.SetVisibleCore(false);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                SettingsManager.UserSettingsSaved -= SettingsManager_UserSettingsSaved;
                // The tray entries belong to ToolStripItemClass and outlive this menu.
                cmsTray.Items.Clear();
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.notifyIcon = new System.Windows.Forms.NotifyIcon(this.components);
            this.cmsTray = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.SuspendLayout();
            // 
            // notifyIcon
            // 
            this.notifyIcon.ContextMenuStrip = this.cmsTray;
            this.notifyIcon.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.notifyIcon_MouseDoubleClick);
            // 
            // cmsTray
            // 
            this.cmsTray.Name = "cmsTray";
            // 
            // NotifyIconForm
            // 
            this.ClientSize = new System.Drawing.Size(120, 40);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "NotifyIconForm";
            this.ShowInTaskbar = false;
            this.Text = "NotifyIconForm";
            this.WindowState = System.Windows.Forms.FormWindowState.Minimized;
            this.ResumeLayout(false);
        }

        #endregion
    }
}
