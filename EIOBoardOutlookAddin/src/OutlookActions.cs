using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Office.Core;
using CydeDor;
using CydeDor.BasicData;
using CydeDor.DataAccess;
using GlobalLibrary;
using HelperLibrary;
using Outlook = Microsoft.Office.Interop.Outlook;

namespace EIOBoard_Outlook_Addin
{
    /// <summary>
    /// The board's host inside Outlook (IEIOBoardActions, EIOBoardData.Actions): the board shows in
    /// a PaneForm beside Outlook, the commands are Outlook command bar buttons, and the Status
    /// command's menu holds one RadioBarButton per status, the current one checked.
    /// </summary>
    public class OutlookActions : IEIOBoardActions
    {
        private readonly Outlook.Application application;
        private readonly List<RadioBarButton> statusButtons = new List<RadioBarButton>();
        private PaneForm boardPane;
        private BoardUC boardUC;
        private bool isBoardVisible;
        private int outlookRefCount;

        public OutlookActions(Outlook.Application application)
        {
            this.application = application;
        }

        /// <summary>The status buttons of the Status command's menu.</summary>
        public IList<RadioBarButton> StatusButtons
        {
            get { return statusButtons.AsReadOnly(); }
        }

        #region IEIOBoardActions: attributes

        public Outlook.Application OutlookApplication
        {
            get { return application; }
        }

        public bool IsBoardVisible
        {
            get { return isBoardVisible; }
            set
            {
                isBoardVisible = value;
                if (!value && boardPane != null && boardPane.Visible)
                    boardPane.Hide();
            }
        }

        /// <summary>The window the board shows in (null until first shown).</summary>
        public object BoardPane
        {
            get { return boardPane; }
        }

        public string HelpFile
        {
            get { return System.IO.Path.Combine(System.IO.Path.GetDirectoryName(typeof(OutlookActions).Assembly.Location), Global.ProductName + ".chm"); }
        }

        public int InterfaceSys
        {
            get { return (int)ApplicationType; }
        }

        public bool IsBoardInForegound
        {
            get { return boardPane != null && boardPane.Visible && boardPane.ContainsFocus; }
        }

        public bool IsApplicationInForegound
        {
            get { return Form.ActiveForm != null; }
        }

        public string RootResgitryKey
        {
            get { return string.Format("Software\\{0}\\{1}", Global.ManufacturerName, Global.ProductName); }
        }

        public string RootMachineResgitryKey
        {
            get { return string.Format("Software\\{0}\\{1}", Global.ManufacturerName, Global.ProductName); }
        }

        public EIOBoardApplicationType ApplicationType
        {
            get { return EIOBoardApplicationType.Outlook; }
        }

        public string ApplicationName
        {
            get { return Global.ProductName + " for Outlook"; }
        }

        #endregion

        #region IEIOBoardActions: methods

        /// <summary>Counts the board's users of Outlook's objects; Outlook stays up while any remain.</summary>
        public void IncOutlookApplicationRefCount()
        {
            System.Threading.Interlocked.Increment(ref outlookRefCount);
        }

        public void DecOutlookApplicationRefCount()
        {
            System.Threading.Interlocked.Decrement(ref outlookRefCount);
        }

        /// <summary>Command bars lay themselves out; the status menu follows the statuses.</summary>
        public void RefreshToolBar(object sender, EventArgs e)
        {
            if (EIOBoardData.IsLoggedIn() && statusButtons.Count == 0)
                QuickStatus();
        }

        public void ActivateMainForm()
        {
            ShowBoard();
        }

        public void OnEIOBoardButtonClicked(bool enforceShow)
        {
            if (enforceShow || boardPane == null || !boardPane.Visible)
                ShowBoard();
            else
                IsBoardVisible = false;
        }

        public void EnableDisableSearchButton(bool enable)
        {
            ToolStripItemClass search = ToolStripItemClass.GetItem(ToolStripItemType.Search);
            if (search != null && search.ToolStripButton != null)
                search.ToolStripButton.Enabled = enable;
        }

        /// <summary>The user's status is the caption of the Status button.</summary>
        public void DisplayMyStatus(string caption, string toolTip)
        {
            ToolStripItemClass status = ToolStripItemClass.GetItem(ToolStripItemType.Status);
            if (status == null || status.ToolStripButton == null)
                return;
            status.ToolStripButton.Text = string.IsNullOrEmpty(caption) ? status.Text : caption;
            status.ToolStripButton.ToolTip = string.IsNullOrEmpty(toolTip) ? caption : toolTip;
        }

        /// <summary>Checks the status button of statusSys and clears the others.</summary>
        public void ValidateDropDownStatus(int statusSys)
        {
            foreach (RadioBarButton button in statusButtons)
                button.IsChecked = button.Tag == statusSys.ToString();
        }

        public void EnableChattingButtons(bool enable)
        {
            ToolStripItemClass.RefreshList();
        }

        /// <summary>
        /// Fills the Status command's menu with a button per status in its colour; one click sets
        /// that status.
        /// </summary>
        public void QuickStatus()
        {
            foreach (RadioBarButton button in statusButtons)
                button.Delete(System.Reflection.Missing.Value);
            statusButtons.Clear();
            ToolStripItemClass status = ToolStripItemClass.GetItem(ToolStripItemType.Status);
            if (status == null || !EIOBoardData.IsLoggedIn())
                return;
            List<BDStatus> statuses = DAStatus.FilterList();
            if (statuses == null)
                return;
            // The Status command's menu on the toolbar and on the EIOBoard menu.
            foreach (IToolStripControl place in new IToolStripControl[] { status.ToolStripButton, status.ToolStripMainMenuItem })
            {
                CommandBarPopup menu = place != null ? place.DropDownControl as CommandBarPopup : null;
                if (menu == null)
                    continue;
                foreach (BDStatus bdStatus in statuses)
                {
                    CommandBarButton control = (CommandBarButton)menu.Controls.Add(MsoControlType.msoControlButton,
                        System.Reflection.Missing.Value, System.Reflection.Missing.Value, System.Reflection.Missing.Value, true);
                    RadioBarButton button = new RadioBarButton(control, Color.Empty, false);
                    button.Caption = bdStatus.Status;
                    button.Tag = bdStatus.StatusSys.ToString();
                    button.RColor = bdStatus.ColorCode;
                    button.Click += StatusButton_Click;
                    statusButtons.Add(button);
                }
            }
            if (EIOBoardData.ManagerThread.StatusInfo.StatusSys.HasValue)
                ValidateDropDownStatus(EIOBoardData.ManagerThread.StatusInfo.StatusSys.Value);
        }

        private void StatusButton_Click(CommandBarButton Ctrl, ref bool CancelDefault)
        {
            try
            {
                EIOBoardData.SetStatusOrShowForm(null, false, false, Convert.ToInt32(Ctrl.Tag));
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex, "EIOBoard Error");
            }
        }

        /// <summary>A mail through mailto:, the file named at the end of the text.</summary>
        public void SendEmail(string toAddress, string subject, string body, string fileName)
        {
            if (!string.IsNullOrEmpty(fileName))
                body = string.Format("{0}{1}{1}Please attach: {2}", body, Environment.NewLine, fileName);
            Process.Start(string.Format("mailto:{0}?subject={1}&body={2}", toAddress,
                Uri.EscapeDataString(subject ?? string.Empty), Uri.EscapeDataString(body ?? string.Empty)));
        }

        /// <summary>Closing the board from Outlook hides it; Outlook keeps running.</summary>
        public void Close()
        {
            IsBoardVisible = false;
        }

        /// <summary>The sign of Outlook's major version minus version.</summary>
        public int CompareOutlookVersion(int version)
        {
            return Math.Sign(OutlookMajorVersion(application) - version);
        }

        /// <summary>"12.0.6423.1000" gives 12.</summary>
        public static int OutlookMajorVersion(Outlook.Application application)
        {
            return Convert.ToInt32(application.Version.Split('.')[0]);
        }

        /// <summary>Outlook has no notification-area icon of the board's.</summary>
        public void OpenWarningSysTray()
        {
        }

        public void MainFormSaveState()
        {
        }

        public void MainFormLoadState()
        {
        }

        #endregion

        private void ShowBoard()
        {
            if (boardUC == null || boardUC.IsDisposed)
                boardUC = new BoardUC();
            PaneForm.Show(ref boardPane, boardUC, ApplicationName, null);
            isBoardVisible = true;
            boardPane.Activate();
        }
    }
}
