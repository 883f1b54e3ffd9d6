using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using CydeDor.BasicData;
using CydeDor.DataAccess;
using CydeDor.Forms;
using GlobalLibrary;
using HelperLibrary;
using Microsoft.Win32;

namespace CydeDor
{
    /// <summary>
    /// The desktop program's window and its host of the board (IEIOBoardActions, EIOBoardData
    /// .Actions): the tool strip built from ToolStripItemClass above BoardUC. The window is the
    /// board pane: the Board command and OpenMainForm show it, closing it hides it while the tray
    /// icon is there (and ends the program when there is none).
    /// Start (Program): new MainForm(); EIOBoardData.Actions = it; EIOBoardData.Init(it.InterfaceSys);
    /// it.InitBoard(); NotifyIconForm.ShowForm(); EIOBoardData.StartRunning(); then logon and
    /// OpenMainForm(true) as the settings ask, and Application.Run().
    /// </summary>
    public class MainForm : Form, IEIOBoardActions
    {
        #region Fields

        /// <summary>
        /// The registry key (below RootResgitryKey) the window's place is kept in.
        /// </summary>
        private const string StateKey = "MainForm";

        private bool isBoardVisible;
        private bool trayWarningShown;
        private BoardUC boardUC;
        private Microsoft.Office.Interop.Outlook.Application outlookApplication;
        private readonly List<ToolStripItem> statusItems = new List<ToolStripItem>();

        private System.ComponentModel.IContainer components = null;
        private ToolStrip tsMain;
        private ToolStripDropDownButton tsbMore;
        private Panel pnlBoard;

        #endregion

        #region Constructor

        /// <summary>
        /// Makes the window only; InitBoard builds the tool strip and the board once
        /// EIOBoardData.Init has run.
        /// </summary>
        public MainForm()
        {
            InitializeComponent();
            Icon = Properties.ResourcesEx.Icon;
            Text = ApplicationName;
        }

        #endregion

        #region Start

        /// <summary>
        /// After EIOBoardData.Init: registers the window as EIOBoardData.MainForm, builds the tool
        /// strip from ToolStripItemClass.Items and the board (BoardUC registers itself), and puts
        /// the window where it was last.
        /// </summary>
        public void InitBoard()
        {
            EIOBoardData.MainForm = this;

            // The controls must be there before the first item is made (ToolStripItemClass's
            // constructor uses them at once), so OnInit is taken before Items is read.
            ToolStripItemClass.OnInit += ToolStripItemClass_OnInit;
            ToolStripItemClass.BeginRefreshList += ToolStripItemClass_BeginRefreshList;
            ToolStripItemClass.EndRefreshList += ToolStripItemClass_EndRefreshList;

            tsMain.SuspendLayout();
            foreach (ToolStripItemClass item in ToolStripItemClass.Items)
            {
                if (!item.ShowInToolBar)
                {
                    continue;
                }
                tsMain.Items.Insert(tsMain.Items.IndexOf(tsbMore), (ToolStripItem)item.ToolStripButton.Control);
                item.ToolStripButton.BeginSeparator = item.BeginSeparator;
                tsbMore.DropDownItems.Add((ToolStripItem)item.ToolStripMoreMenuItem.Control);
            }
            tsMain.ResumeLayout();

            boardUC = new BoardUC();
            boardUC.Dock = DockStyle.Fill;
            pnlBoard.Controls.Add(boardUC);

            MainFormLoadState();
        }

        /// <summary>
        /// Each command gets a toolbar button (a split button when it has a submenu) and an entry
        /// of the "More" menu. The main menu is not used by this host (EIO shows none).
        /// </summary>
        private void ToolStripItemClass_OnInit(object sender, EventArgs<ToolStripItemClass> e)
        {
            ToolStripItemClass item = e.Tag;
            ToolStripItem button;
            if (item.HasChildren)
            {
                button = new ToolStripSplitButton();
            }
            else
            {
                button = new ToolStripButton();
            }
            button.TextImageRelation = TextImageRelation.ImageAboveText;
            button.Visible = false;
            item.ToolStripButton = new ToolStripControlAppItem(item.HasChildren, button);
            item.ToolStripMoreMenuItem = new ToolStripControlAppItem(item.HasChildren, new ToolStripMenuItem());
        }

        private void ToolStripItemClass_BeginRefreshList(object sender, EventArgs e)
        {
            tsMain.SuspendLayout();
        }

        private void ToolStripItemClass_EndRefreshList(object sender, EventArgs e)
        {
            // Large buttons carry the 32-pixel images the refresh has just set.
            int size = EIOBoardData.DASettings != null && EIOBoardData.DASettings.ShowLargeButtons ? 32 : 16;
            tsMain.ImageScalingSize = new Size(size, size);
            tsMain.ResumeLayout();
            UpdateMoreButton();
        }

        /// <summary>
        /// "More" shows only when one of its entries does.
        /// </summary>
        private void UpdateMoreButton()
        {
            bool any = false;
            foreach (ToolStripItem item in tsbMore.DropDownItems)
            {
                any |= item.Available && !(item is ToolStripSeparator);
            }
            tsbMore.Visible = any;
        }

        #endregion

        #region IEIOBoardActions: attributes

        /// <summary>
        /// The installed Outlook, opened on first use as registered under Outlook.Application: its
        /// CLSID's managed class (InprocServer32 Class and Assembly, as regasm writes them), else
        /// COM activation; null where there is none.
        /// </summary>
        public Microsoft.Office.Interop.Outlook.Application OutlookApplication
        {
            get
            {
                if (outlookApplication == null)
                {
                    try
                    {
                        using (RegistryKey clsid = Registry.ClassesRoot.OpenSubKey("Outlook.Application\\CLSID"))
                        using (RegistryKey server = clsid == null ? null : Registry.ClassesRoot.OpenSubKey("CLSID\\" + clsid.GetValue(null) + "\\InprocServer32"))
                        {
                            Type type = server != null && server.GetValue("Class") != null
                                ? Type.GetType(server.GetValue("Class") + ", " + server.GetValue("Assembly"))
                                : Type.GetTypeFromProgID("Outlook.Application");
                            if (type != null)
                                outlookApplication = (Microsoft.Office.Interop.Outlook.Application)Activator.CreateInstance(type);
                        }
                    }
                    catch (Exception ex)
                    {
                        Trace.WriteLine("[MainForm]: Outlook is not available: " + ex.Message);
                    }
                }
                return outlookApplication;
            }
        }

        public bool IsBoardVisible
        {
            get { return isBoardVisible; }
            set
            {
                isBoardVisible = value;
                if (!value && Visible)
                {
                    HideBoard();
                }
            }
        }

        /// <summary>
        /// The window is the board's pane.
        /// </summary>
        public object BoardPane
        {
            get { return this; }
        }

        /// <summary>
        /// The help file beside the program.
        /// </summary>
        public string HelpFile
        {
            get { return Path.Combine(Application.StartupPath, Global.ProductName + ".chm"); }
        }

        /// <summary>
        /// The interface the sessions of this program are recorded under.
        /// </summary>
        public int InterfaceSys
        {
            get { return (int)ApplicationType; }
        }

        public bool IsBoardInForegound
        {
            get { return Visible && ContainsFocus; }
        }

        public bool IsApplicationInForegound
        {
            get { return Form.ActiveForm != null; }
        }

        /// <summary>
        /// HKEY_CURRENT_USER\Software\manufacturer\product.
        /// </summary>
        public string RootResgitryKey
        {
            get { return string.Format("Software\\{0}\\{1}", Global.ManufacturerName, Global.ProductName); }
        }

        /// <summary>
        /// HKEY_LOCAL_MACHINE\Software\manufacturer\product.
        /// </summary>
        public string RootMachineResgitryKey
        {
            get { return string.Format("Software\\{0}\\{1}", Global.ManufacturerName, Global.ProductName); }
        }

        /// <summary>
        /// The desktop program (tray, Exit command, large buttons).
        /// </summary>
        public EIOBoardApplicationType ApplicationType
        {
            get { return EIOBoardApplicationType.EIO; }
        }

        public string ApplicationName
        {
            get { return Global.ProductName; }
        }

        #endregion

        #region IEIOBoardActions: methods

        /// <summary>
        /// No Outlook is held by this host.
        /// </summary>
        public void IncOutlookApplicationRefCount()
        {
        }

        /// <summary>
        /// No Outlook is held by this host.
        /// </summary>
        public void DecOutlookApplicationRefCount()
        {
        }

        public void RefreshToolBar(object sender, EventArgs e)
        {
            tsMain.PerformLayout();
            UpdateMoreButton();
        }

        public void ActivateMainForm()
        {
            ShowBoard();
        }

        /// <summary>
        /// Shows the board, or hides it when it shows and enforceShow is not set.
        /// </summary>
        public void OnEIOBoardButtonClicked(bool enforceShow)
        {
            if (enforceShow || !Visible || WindowState == FormWindowState.Minimized)
            {
                ShowBoard();
            }
            else
            {
                HideBoard();
            }
        }

        public void EnableDisableSearchButton(bool enable)
        {
            ToolStripItemClass search = ToolStripItemClass.GetItem(ToolStripItemType.Search);
            if (search != null && search.ToolStripButton != null)
            {
                search.ToolStripButton.Enabled = enable;
            }
        }

        /// <summary>
        /// The user's status goes into the title and the tray icon's text.
        /// </summary>
        public void DisplayMyStatus(string caption, string toolTip)
        {
            Text = string.IsNullOrEmpty(caption) ? ApplicationName : string.Format("{0} - {1}", ApplicationName, caption);
            if (NotifyIconForm.CurrentForm != null)
            {
                NotifyIconForm.CurrentForm.SetTrayIconText(this, new EventArgs<Icon, string>(null, string.IsNullOrEmpty(toolTip) ? Text : toolTip));
            }
        }

        /// <summary>
        /// Ticks the current status in the status drop-downs.
        /// </summary>
        public void ValidateDropDownStatus(int statusSys)
        {
            foreach (ToolStripItem item in statusItems)
            {
                ToolStripMenuItem menuItem = item as ToolStripMenuItem;
                if (menuItem != null)
                {
                    menuItem.Checked = item.Tag is int && (int)item.Tag == statusSys;
                }
            }
        }

        /// <summary>
        /// The chat commands follow the chat connection on the next refresh.
        /// </summary>
        public void EnableChattingButtons(bool enable)
        {
            ToolStripItemClass.RefreshList();
        }

        /// <summary>
        /// Fills the drop-downs of the Status command with the statuses; one click sets it.
        /// </summary>
        public void QuickStatus()
        {
            ToolStripItemClass status = ToolStripItemClass.GetItem(ToolStripItemType.Status);
            foreach (ToolStripItem item in statusItems)
            {
                item.Dispose();
            }
            statusItems.Clear();
            if (status == null || !EIOBoardData.IsLoggedIn())
            {
                return;
            }
            List<BDStatus> statuses = DAStatus.FilterList();
            if (statuses == null)
            {
                return;
            }
            foreach (IToolStripControl control in new IToolStripControl[] { status.ToolStripButton, status.ToolStripMoreMenuItem, status.ToolStripTrayItem })
            {
                ToolStripDropDownItem parent = control == null ? null : control.Control as ToolStripDropDownItem;
                if (parent == null)
                {
                    continue;
                }
                foreach (BDStatus bdStatus in statuses)
                {
                    ToolStripMenuItem item = new ToolStripMenuItem(bdStatus.Status, DAStatus.GenerateImage(bdStatus.ColorCode, false));
                    item.Tag = bdStatus.StatusSys;
                    item.Click += StatusItem_Click;
                    parent.DropDownItems.Add(item);
                    statusItems.Add(item);
                }
            }
            if (EIOBoardData.ManagerThread.StatusInfo.StatusSys.HasValue)
            {
                ValidateDropDownStatus(EIOBoardData.ManagerThread.StatusInfo.StatusSys.Value);
            }
        }

        private void StatusItem_Click(object sender, EventArgs e)
        {
            try
            {
                int statusSys = (int)((ToolStripItem)sender).Tag;
                EIOBoardData.SetStatusOrShowForm(null, false, false, statusSys);
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex, "Workplace Error");
            }
        }

        /// <summary>
        /// Opens a new mail in the user's mail program (mailto:). A mail link cannot carry a file,
        /// so the file's path is written at the end of the text for the user to attach.
        /// </summary>
        public void SendEmail(string toAddress, string subject, string body, string fileName)
        {
            if (!string.IsNullOrEmpty(fileName))
            {
                body = string.Format("{0}{1}{1}Please attach: {2}", body, Environment.NewLine, fileName);
            }
            string mailto = string.Format("mailto:{0}?subject={1}&body={2}", toAddress,
                Uri.EscapeDataString(subject ?? string.Empty), Uri.EscapeDataString(body ?? string.Empty));
            // Mono does not hand a mailto: link on to the desktop's opener; xdg-open gives it to the
            // user's mail program there.
            if (Environment.OSVersion.Platform == PlatformID.Unix)
                Process.Start("xdg-open", "\"" + mailto + "\"");
            else
                Process.Start(mailto);
        }

        /// <summary>
        /// The desktop host takes the place of Outlook 2007 (version 12): the sign of 12 - version.
        /// </summary>
        public int CompareOutlookVersion(int version)
        {
            return Math.Sign(Global.OutlookVersion2007 - version);
        }

        /// <summary>
        /// Tells once that the program goes on running in the notification area.
        /// </summary>
        public void OpenWarningSysTray()
        {
            if (trayWarningShown || NotifyIconForm.CurrentForm == null || !NotifyIconForm.CurrentForm.IsIconVisible)
            {
                return;
            }
            trayWarningShown = true;
            NotifyIconForm.CurrentForm.ShowBalloonTip(ApplicationName,
                string.Format("{0} is still running. Use this icon to open the board or to exit.", ApplicationName));
        }

        /// <summary>
        /// Keeps the window's place and size (HKEY_CURRENT_USER\RootResgitryKey\MainForm).
        /// </summary>
        public void MainFormSaveState()
        {
            try
            {
                using (RegistryKey key = Registry.CurrentUser.CreateSubKey(RootResgitryKey + "\\" + StateKey))
                {
                    Rectangle bounds = WindowState == FormWindowState.Normal ? Bounds : RestoreBounds;
                    key.SetValue("Left", bounds.Left);
                    key.SetValue("Top", bounds.Top);
                    key.SetValue("Width", bounds.Width);
                    key.SetValue("Height", bounds.Height);
                    key.SetValue("Maximized", WindowState == FormWindowState.Maximized ? 1 : 0);
                }
            }
            catch (Exception ex)
            {
                Trace.WriteLine(AdvMessageBox.PrintExceptionRec(ex));
            }
        }

        /// <summary>
        /// Puts the window where MainFormSaveState left it, when that place is on a screen.
        /// </summary>
        public void MainFormLoadState()
        {
            try
            {
                using (RegistryKey key = Registry.CurrentUser.OpenSubKey(RootResgitryKey + "\\" + StateKey))
                {
                    if (key == null)
                    {
                        return;
                    }
                    Rectangle bounds = new Rectangle(Convert.ToInt32(key.GetValue("Left", Left)), Convert.ToInt32(key.GetValue("Top", Top)),
                        Convert.ToInt32(key.GetValue("Width", Width)), Convert.ToInt32(key.GetValue("Height", Height)));
                    foreach (Screen screen in Screen.AllScreens)
                    {
                        if (screen.WorkingArea.IntersectsWith(bounds))
                        {
                            StartPosition = FormStartPosition.Manual;
                            Bounds = bounds;
                            break;
                        }
                    }
                    if (Convert.ToInt32(key.GetValue("Maximized", 0)) == 1)
                    {
                        WindowState = FormWindowState.Maximized;
                    }
                }
            }
            catch (Exception ex)
            {
                Trace.WriteLine(AdvMessageBox.PrintExceptionRec(ex));
            }
        }

        #endregion

        #region Private

        private void ShowBoard()
        {
            bool wasVisible = Visible;
            Show();
            if (WindowState == FormWindowState.Minimized)
            {
                WindowState = FormWindowState.Normal;
            }
            Activate();
            isBoardVisible = true;
            if (!wasVisible && EIOBoardData.ManagerThread != null)
            {
                EIOBoardData.ManagerThread.AddItemChanged(ThreadManagerItemChanged.BoardPane);
                // The board loads its lists as it is shown, as the log-in does for a board that
                // shows then.
                if (EIOBoardData.IsLoggedIn() && EIOBoardData.BoardUC != null)
                {
                    EIOBoardData.BoardUC.Init();
                }
            }
        }

        private void HideBoard()
        {
            MainFormSaveState();
            Hide();
            isBoardVisible = false;
        }

        /// <summary>
        /// Closing by the user hides the board while the tray icon can bring it back; without the
        /// icon it ends the program. A shutdown ends it too.
        /// </summary>
        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                Trace.WriteLine("[MainForm Closing]: Reason= " + e.CloseReason);
                if (EIOBoardData.IsClosing)
                {
                    return;
                }
                if (e.CloseReason == CloseReason.UserClosing && NotifyIconForm.CurrentForm != null && NotifyIconForm.CurrentForm.IsIconVisible)
                {
                    e.Cancel = true;
                    HideBoard();
                    OpenWarningSysTray();
                    return;
                }
                MainFormSaveState();
                // The program is ended after this handler: ApplicationClosing disposes the forms,
                // this one among them.
                e.Cancel = true;
                BeginInvoke(new MethodInvoker(delegate
                {
                    EIOBoardData.ApplicationClosing();
                    Application.Exit();
                }));
            }
            catch (Exception ex)
            {
                Trace.WriteLine(AdvMessageBox.PrintExceptionRec(ex));
            }
        }

        private void MainForm_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F1 && !e.Handled)
            {
                EIOBoardData.OpenHelp();
                e.Handled = true;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                ToolStripItemClass.OnInit -= ToolStripItemClass_OnInit;
                ToolStripItemClass.BeginRefreshList -= ToolStripItemClass_BeginRefreshList;
                ToolStripItemClass.EndRefreshList -= ToolStripItemClass_EndRefreshList;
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
            this.tsMain = new System.Windows.Forms.ToolStrip();
            this.tsbMore = new System.Windows.Forms.ToolStripDropDownButton();
            this.pnlBoard = new System.Windows.Forms.Panel();
            this.tsMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // tsMain
            // 
            this.tsMain.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tsMain.Items.Add(this.tsbMore);
            this.tsMain.Name = "tsMain";
            this.tsMain.TabIndex = 0;
            // 
            // tsbMore
            // 
            this.tsbMore.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.tsbMore.Name = "tsbMore";
            this.tsbMore.Text = "More";
            this.tsbMore.Visible = false;
            // 
            // pnlBoard
            // 
            this.pnlBoard.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlBoard.Name = "pnlBoard";
            this.pnlBoard.TabIndex = 1;
            // 
            // MainForm
            // 
            this.ClientSize = new System.Drawing.Size(900, 600);
            this.Controls.Add(this.pnlBoard);
            this.Controls.Add(this.tsMain);
            this.KeyPreview = true;
            this.MinimumSize = new System.Drawing.Size(480, 320);
            this.Name = "MainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.MainForm_KeyUp);
            this.tsMain.ResumeLayout(false);
            this.tsMain.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
