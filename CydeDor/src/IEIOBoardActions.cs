/*
 * Sets out what a host gives the board: an Outlook Application object, visibility and foreground
 * flags, a help file path, registry key roots, and the application's type and name. It also lists
 * actions on the host's interface, such as refreshing the toolbar, showing the user's status,
 * enabling search and chat buttons, sending email, comparing Outlook versions, and saving or
 * loading the main form's state. The interface holds no code, so each member's behavior depends on
 * the implementer.
 */
using System;
using System.Windows.Forms;
using Microsoft.Office.Interop.Outlook;
using CydeDor;

namespace CydeDor
{
    public interface IEIOBoardActions
    {
        #region Common Actions

        #region atributes
        Microsoft.Office.Interop.Outlook.Application OutlookApplication
        {
            get;
        }
        bool IsBoardVisible
        {
            get;
            set;
        }
        object BoardPane
        {
            get;
        }
        string HelpFile
        {
            get;
        }
        int InterfaceSys
        {
            get;
        }
        bool IsBoardInForegound
        {
            get;
        }
        bool IsApplicationInForegound
        {
            get;
        }
        string RootResgitryKey
        {
            get;
        }
        string RootMachineResgitryKey
        {
            get;
        }
        EIOBoardApplicationType ApplicationType
        {
            get;
        }
        string ApplicationName
        {
            get;
        }
        #endregion

        #region methods
        /// <summary>
        /// Raises and lowers a reference count kept on the Outlook application object; the count
        /// itself is held by the implementer.
        /// </summary>
        void IncOutlookApplicationRefCount();
        void DecOutlookApplicationRefCount();
        void RefreshToolBar(object sender, EventArgs e);
        void ActivateMainForm();
        void OnEIOBoardButtonClicked(bool enforceShow);
        void EnableDisableSearchButton(bool enable);
        void DisplayMyStatus(string caption, string toolTip);
        void ValidateDropDownStatus(int statusSys);
        void EnableChattingButtons(bool enable);
        void QuickStatus();
        void SendEmail(string toAddress, string subject, string body, string fileName);
        void Close();
        int CompareOutlookVersion(int version);
        void OpenWarningSysTray();
        void MainFormSaveState();
        void MainFormLoadState();
        #endregion

        #endregion
    }
}
