/*
 * Opens the application's secondary windows and reacts to events raised by the manager thread, all
 * as static members of the partial EIOBoardData class. Most Open methods follow one pattern: check
 * login and, where needed, an add-on license or a permission; pass the cached form to
 * PreOpeningForm; reuse that form by activating it if it is still alive, or else build and show a
 * new one; then call PostOpeningForm. Each window lives in its own static field, so a field holds
 * at most one instance and later calls bring that instance forward instead of opening a second.
 * CloseOpenedForms tears these windows down. The ManagerThread_ handlers copy thread state such as
 * progress, status and grid refreshes onto the board control, and they trace and ignore two
 * specific COM error codes.
 */
using CydeDor;
using CydeDor.Items;
using EBLP;
using HelperLibrary;
using CydeDor.Forms;
using GlobalLibrary;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace CydeDor
{
    public static partial class EIOBoardData
    {
        #region Static Methods

        #region Static Public Methods

        /// <summary>
        /// Shows the SMS mode of the multiple-users window, cached in the sendEmailForm field. It
        /// returns without opening anything when the user is not logged in or the SMS add-on check
        /// fails. No exception leaves the method: an InvalidOperationException is only written to
        /// the trace, and any other exception is shown to the user in a "Workplace Error" box.
        /// </summary>
        public static void OpenSendSMS()
        {
            try
            {
                if (IsLoggedIn())
                {
                    if (!IsAddonLicensed(EBApplicationAddons.SMSVerbal, true, false))
                    {
                        return;
                    }
                    // PreOpeningForm gets the field before the null and disposed checks, so it may
                    // receive null or a disposed form.
                    PreOpeningForm(sendEmailForm);
                    // A modeless form closed with Close is disposed, but the field still points at
                    // it, so IsDisposed is checked as well as null before the form is reused.
                    if ((sendEmailForm != null) && !sendEmailForm.IsDisposed)
                    {
                        sendEmailForm.Activate();
                    }
                    else
                    {
                        sendEmailForm = new MultipleUsersForm();
                        // Mode is set before Show so the window is already in SMS mode when it
                        // first appears.
                        sendEmailForm.Mode = CydeDor.UserControls.MultipleUsersFormMode.SMS;
                        sendEmailForm.Show();
                        // Init is queued with BeginInvoke, so it runs on the form's UI thread
                        // after Show returns and the current message has been handled, rather than
                        // inside this call.
                        sendEmailForm.BeginInvoke(new MethodInvoker(sendEmailForm.Init));
                    }
                    PostOpeningForm(sendEmailForm);
                }
            }
            catch (InvalidOperationException ex)
            {
                // This exception type gets no dialog and is only logged through the trace.
                Trace.WriteLine(AdvMessageBoxExt.PrintExceptionRec(ex));
            }
            catch (System.Exception ex)
            {
                AdvMessageBoxExt.Show(ex, "Workplace Error");
            }
        }

        /// <summary>
        /// Opens the user window for an existing user and takes the organisation and user type from
        /// that user, so selectedUser must not be null here because its properties are read.
        /// </summary>
        public static void OpenAdministerUser(CydeDor.UserInfo selectedUser)
        {
            OpenAdministerUser(selectedUser, selectedUser.OrganizationSys, selectedUser.UserType);
        }

        /// <summary>
        /// Opens the user window with no selected user, using the current user's OrganizationSys
        /// and the given type. DABoard.CurrentUser is read directly.
        /// </summary>
        public static void OpenAdministerUser(UserTypes userType)
        {
            OpenAdministerUser(null, DABoard.CurrentUser.OrganizationSys, userType);
        }

        /// <summary>
        /// Shared worker for both public overloads. CanEditUser receives selectedUser, which may be
        /// null, before any form work starts. If a MyInfoForm is already open it is only activated,
        /// so the user, organisation and type passed in that call are not applied to it.
        /// </summary>
        private static void OpenAdministerUser(CydeDor.UserInfo selectedUser, int organizationSys, UserTypes userType)
        {
            try
            {
                if (IsLoggedIn())
                {
                    if (!CanEditUser(selectedUser))
                    {
                        return;
                    }
                    PreOpeningForm(administerUserForm);
                    if ((administerUserForm != null) && !administerUserForm.IsDisposed)
                    {
                        administerUserForm.Activate();
                    }
                    else
                    {
                        // The constructor arguments reach only a newly created form and never an
                        // existing one.
                        administerUserForm = new CydeDor.ContactDetails.MyInfoForm(selectedUser,
                            organizationSys, userType);
                        administerUserForm.Show();
                    }
                    PostOpeningForm(administerUserForm);
                }
            }
            catch (InvalidOperationException ex)
            {
                Trace.WriteLine(AdvMessageBoxExt.PrintExceptionRec(ex));
            }
            catch (System.Exception ex)
            {
                AdvMessageBoxExt.Show(ex, "Workplace Error");
            }
        }

        /// <summary>
        /// Opens the single add-patient window, but only after CanAddPatient allows it. It uses the
        /// same reuse-or-create pattern and the same exception handling as the other openers.
        /// </summary>
        public static void OpenAddPatient()
        {
            try
            {
                if (IsLoggedIn())
                {
                    if (!CanAddPatient())
                    {
                        return;
                    }
                    PreOpeningForm(addPatientForm);
                    if ((addPatientForm != null) && !addPatientForm.IsDisposed)
                    {
                        addPatientForm.Activate();
                    }
                    else
                    {
                        addPatientForm = new CydeDor.Forms.AddPatient.AddPatientForm();
                        addPatientForm.Show();
                    }
                    PostOpeningForm(addPatientForm);
                }
            }
            catch (InvalidOperationException ex)
            {
                Trace.WriteLine(AdvMessageBoxExt.PrintExceptionRec(ex));
            }
            catch (System.Exception ex)
            {
                AdvMessageBoxExt.Show(ex, "Workplace Error");
            }
        }

        /// <summary>
        /// Needs only a logged-in user. No license or permission check is made before the company
        /// notes window opens.
        /// </summary>
        public static void OpenCompanyNotes()
        {
            try
            {
                if (IsLoggedIn())
                {
                    PreOpeningForm(companyNotesForm);
                    if ((companyNotesForm != null) && !companyNotesForm.IsDisposed)
                    {
                        companyNotesForm.Activate();
                    }
                    else
                    {
                        companyNotesForm = new CydeDor.Forms.CompanyNotes.CompanyNotesForm();
                        companyNotesForm.Show();
                    }
                    PostOpeningForm(companyNotesForm);
                }
            }
            catch (InvalidOperationException ex)
            {
                Trace.WriteLine(AdvMessageBoxExt.PrintExceptionRec(ex));
            }
            catch (System.Exception ex)
            {
                AdvMessageBoxExt.Show(ex, "Workplace Error");
            }
        }

        /// <summary>
        /// This is the only overload that checks login. It passes no user and no message to the
        /// overload below.
        /// </summary>
        public static void OpenOrgLicense()
        {
            if (IsLoggedIn())
            {
                OpenOrgLicense(null, null);
            }
        }

        /// <summary>
        /// Makes no login check of its own. User and Message are set only when a new license form
        /// is built, so an open license form is activated and keeps the values it was given
        /// earlier.
        /// </summary>
        public static void OpenOrgLicense(LoginCheckItem user, string message)
        {
            try
            {
                PreOpeningForm(orgLicenseForm);
                if ((orgLicenseForm != null) && !orgLicenseForm.IsDisposed)
                {
                    orgLicenseForm.Activate();
                }
                else
                {
                    orgLicenseForm = new OrgLicenseForm();
                    orgLicenseForm.User = user;
                    orgLicenseForm.Message = message;
                    orgLicenseForm.Show();
                }
                PostOpeningForm(orgLicenseForm);
            }
            catch (InvalidOperationException ex)
            {
                Trace.WriteLine(AdvMessageBoxExt.PrintExceptionRec(ex));
            }
            catch (System.Exception ex)
            {
                AdvMessageBoxExt.Show(ex, "Workplace Error");
            }
        }

        /// <summary>
        /// Opens the chat history with no contact filter.
        /// </summary>
        public static void OpenChatHistory()
        {
            OpenChatHistory(null);
        }

        /// <summary>
        /// A null selectedContactSys leaves FilterByContactSys null. The filter is assigned only on
        /// a newly created window, so an open history window keeps its current filter. The Chat
        /// add-on must pass its check first.
        /// </summary>
        public static void OpenChatHistory(int? selectedContactSys)
        {
            try
            {
                if (IsLoggedIn())
                {
                    if (!IsAddonLicensed(EBApplicationAddons.Chat, true, false))
                    {
                        // Feature disabled
                        return;
                    }
                    PreOpeningForm(chatHistoryForm);
                    if ((chatHistoryForm != null) && !chatHistoryForm.IsDisposed)
                    {
                        chatHistoryForm.Activate();
                    }
                    else
                    {
                        chatHistoryForm = new CydeDor.Forms.Chat.ChatHistoryForm();
                        chatHistoryForm.FilterByContactSys = selectedContactSys;
                        chatHistoryForm.Show();
                    }
                    PostOpeningForm(chatHistoryForm);
                }
            }
            catch (InvalidOperationException ex)
            {
                Trace.WriteLine(AdvMessageBoxExt.PrintExceptionRec(ex));
            }
            catch (System.Exception ex)
            {
                AdvMessageBoxExt.Show(ex, "Workplace Error");
            }
        }

        /// <summary>
        /// Uses the same MultipleUsersForm type as OpenSendSMS, but in Pager mode and cached in
        /// multiChatForm. The SMS window and the pager window are therefore separate instances and
        /// can be open at the same time. As there, Init is queued to run after Show.
        /// </summary>
        public static void OpenPagers()
        {
            try
            {
                if (IsLoggedIn())
                {
                    PreOpeningForm(multiChatForm);
                    if ((multiChatForm != null) && !multiChatForm.IsDisposed)
                    {
                        multiChatForm.Activate();
                    }
                    else
                    {
                        multiChatForm = new MultipleUsersForm();
                        multiChatForm.Mode = CydeDor.UserControls.MultipleUsersFormMode.Pager;
                        multiChatForm.Show();
                        multiChatForm.BeginInvoke(new MethodInvoker(multiChatForm.Init));
                    }
                    PostOpeningForm(multiChatForm);
                }
            }
            catch (InvalidOperationException ex)
            {
                Trace.WriteLine(AdvMessageBoxExt.PrintExceptionRec(ex));
            }
            catch (System.Exception ex)
            {
                AdvMessageBoxExt.Show(ex, "Workplace Error");
            }
        }

        /// <summary>
        /// Opens the traffic window with no login or license check. It follows the usual
        /// reuse-or-create pattern.
        /// </summary>
        public static void OpenTrafficForm()
        {
            try
            {
                PreOpeningForm(trafficForm);
                if ((trafficForm != null) && !trafficForm.IsDisposed)
                {
                    trafficForm.Activate();
                }
                else
                {
                    trafficForm = new CydeDor.Forms.TrafficForm();
                    trafficForm.Show();
                }
                PostOpeningForm(trafficForm);
            }
            catch (InvalidOperationException ex)
            {
                Trace.WriteLine(AdvMessageBoxExt.PrintExceptionRec(ex));
            }
            catch (System.Exception ex)
            {
                AdvMessageBoxExt.Show(ex, "Workplace Error");
            }
        }

        /// <summary>
        /// Unlike the modeless openers, a new or hidden calendar form is shown with ShowDialog. The
        /// call then blocks until the dialog closes, and PostOpeningForm is skipped on that path. A
        /// form closed after ShowDialog is not disposed, so the same instance is reused on the next
        /// call. The cached field is returned in every case, and it can be null if construction
        /// threw.
        /// </summary>
        public static CydeDor.Forms.Calendar_Resources.CalendarManagementForm OpenCalendarManagementForm()
        {
            try
            {
                PreOpeningForm(calendarManagementForm);

                if ((calendarManagementForm == null) || calendarManagementForm.IsDisposed)
                {
                    calendarManagementForm = new CydeDor.Forms.Calendar_Resources.CalendarManagementForm();                    
                }

                // Visible is true only for a window that is already on screen. That window is
                // brought forward instead of being shown modally a second time.
                if (calendarManagementForm.Visible)
                {
                    calendarManagementForm.Activate();
                    PostOpeningForm(calendarManagementForm);
                }
                else
                {
                    calendarManagementForm.ShowDialog();
                }
            }
            catch (System.Exception ex)
            {
                AdvMessageBoxExt.Show(ex, "Workplace Error");
            }

            return calendarManagementForm;
        }

        /// <summary>
        /// Opens the schedule in the given mode with no selected user and no resource list.
        /// </summary>
        public static void OpenScheduleForm(ScheduleMode mode)
        {
            OpenScheduleForm(mode, null, null);
        }

        /// <summary>
        /// Opens a schedule for with the specified resource
        /// </summary>
        /// <param name="selectedResourceList"></param>
        public static void OpenScheduleForm(List<int> selectedResourceList)
        {
            // Always opens in Resource mode with the given resources preselected.
            OpenScheduleForm(ScheduleMode.Resource, null, selectedResourceList);
        }

        public static void OpenScheduleForm(ScheduleMode mode, CydeDor.UserInfo selectedUser)
        {
            OpenScheduleForm(mode, selectedUser, null);
        }

        /// <summary>
        /// Not cached: each call creates and shows a separate GPS history window. Any exception
        /// goes to the caller, because this method has no try block.
        /// </summary>
        public static void OpenGPSHistoryForm(int contactSys)
        {
            new GPSHistoryForm() { ContactSys = contactSys }.Show();
        }

        /// <summary>
        /// Each mode needs its own add-on: User mode needs Calendar, and Resource mode needs
        /// Calendar_Resources. Any other mode makes no license check, and no login check is made
        /// here for any mode. The form is cached in scheduleForm, and mode, user and resources are
        /// applied only when a new form is built.
        /// </summary>
        public static void OpenScheduleForm(ScheduleMode mode, CydeDor.UserInfo selectedUser, List<int> selectedResourceList)
        {
            try
            {
                if (((mode == ScheduleMode.User) && !IsAddonLicensed(EBApplicationAddons.Calendar, true, false))
                    || ((mode == ScheduleMode.Resource) && !IsAddonLicensed(EBApplicationAddons.Calendar_Resources, true, false)))
                {
                    // Feature disabled
                    return;
                }
                PreOpeningForm(scheduleForm);
                if ((scheduleForm == null) || scheduleForm.IsDisposed)
                {
                    scheduleForm = new ScheduleForm();
                    scheduleForm.ScheduleMode = mode;
                    scheduleForm.SelectedUser = selectedUser;

                    // A null or empty list adds nothing, so SelectedResourceList keeps whatever
                    // the new form starts with.
                    if ((selectedResourceList != null) && (selectedResourceList.Count > 0))
                    {
                        scheduleForm.SelectedResourceList.AddRange(selectedResourceList);
                    }
                }
                // A newly built form is not yet visible and takes the Show branch, which skips
                // PostOpeningForm. An existing visible form is activated and may have its mode
                // switched.
                if (scheduleForm.Visible)
                {
                    scheduleForm.Activate();

                    // Check if the the 'scheduleForm.SelectedUser' is matching the current user that we need to open
                    if (scheduleForm.SelectedUser != null && (((selectedUser != null) && (scheduleForm.SelectedUser.UserSys == selectedUser.UserSys))
                         || (scheduleForm.SelectedUser.UserSys == DABoard.CurrentUser.UserSys)))
                    {
                        // Mode changes on an open window only when that window already has a
                        // SelectedUser, that user is the requested user or the current user, and
                        // no resource list was passed. Example: an open schedule for the current
                        // user, called with User mode and a null list, switches mode. A call that
                        // passes a list, or that names a different user, only activates the
                        // window.
                        if (selectedResourceList == null)
                        {
                            scheduleForm.ScheduleMode = mode;
                        }
                    }
                    PostOpeningForm(scheduleForm);
                }
                else
                {
                    scheduleForm.Show();
                }
            }
            catch (System.Exception ex)
            {
                AdvMessageBoxExt.Show(ex, "Workplace Error");
            }
        }

        /// <summary>
        /// Opens the settings window on its default tab.
        /// </summary>
        public static void OpenSettingsForm()
        {
            OpenSettingsForm(SettingsForm.SettingsTabs.Default);
        }

        /// <summary>
        /// The tab is selected before ShowDialog, so a new or hidden settings window opens modally
        /// on that tab and blocks the caller until it closes. An already visible window only
        /// switches tab and is activated. No login check is made.
        /// </summary>
        public static void OpenSettingsForm(SettingsForm.SettingsTabs tab)
        {
            try
            {
                PreOpeningForm(settingsForm);
                if ((settingsForm == null) || settingsForm.IsDisposed)
                {
                    settingsForm = new SettingsForm();
                }
                if (settingsForm.Visible)
                {
                    settingsForm.SelectTab(tab);
                    settingsForm.Activate();
                    PostOpeningForm(settingsForm);
                }
                else
                {
                    settingsForm.SelectTab(tab);
                    settingsForm.ShowDialog();
                }
            }
            catch (System.Exception ex)
            {
                AdvMessageBoxExt.Show(ex, "Workplace Error");
            }
        }

        /// <summary>
        /// Opens My Status form
        /// </summary>
        public static void OpenMyStatus()
        {
            // Opens the status window for the current session. Only a logged-in user gets it.
            try
            {
                if (IsLoggedIn())
                {

                    // statusForm is shared with OtherStatus and ManagerThread_OpenStatusForm.
                    // Whatever status window that field holds is activated here as it is and is
                    // not reset.
                    PreOpeningForm(statusForm);
                    if ((statusForm == null) || statusForm.IsDisposed)
                    {
                        statusForm = new StatusForm();
                        statusForm.Show();
                    }
                    else
                    {
                        statusForm.Activate();
                    }
                    PostOpeningForm(statusForm);


                }
            }
            catch (InvalidOperationException ex)
            {
                Trace.WriteLine(AdvMessageBox.PrintExceptionRec(ex));
            }
            catch (System.Exception ex)
            {
                AdvMessageBoxExt.Show(ex, "Workplace Error");
            }
        }

        /// <summary>
        /// Opens other contact status form
        /// </summary>
        public static DialogResult OtherStatus(CydeDor.UserInfo user)
        {
            // Shows the status window modeless, so the result is DialogResult.None.
            return OtherStatus(user, false);
        }

        /// <summary>
        /// Unlike the other openers, this method closes and disposes any existing status window
        /// first, then builds a new one and adds the given user to it. The return value is the
        /// dialog result on the modal path. It is DialogResult.None when the window is shown
        /// modeless or when an exception is caught.
        /// </summary>
        public static DialogResult OtherStatus(CydeDor.UserInfo user, bool useShowDialog)
        {
            DialogResult ret = DialogResult.None;
            try
            {
                PreOpeningForm(statusForm);
                if ((statusForm != null) && !statusForm.IsDisposed)
                {
                    statusForm.Close();
                    statusForm.Dispose();
                }
                statusForm = new StatusForm();
                statusForm.Users.Add(user);
                if (useShowDialog)
                {
                    ret = statusForm.ShowDialog();
                }
                else
                {
                    statusForm.Show();
                }


                // On the modal path this runs only after the dialog has closed, because ShowDialog
                // blocks until then.
                PostOpeningForm(statusForm);
            }
            catch (InvalidOperationException ex)
            {
                Trace.WriteLine(AdvMessageBoxExt.PrintExceptionRec(ex));
            }
            catch (System.Exception ex)
            {
                AdvMessageBoxExt.Show(ex, "Workplace Error");
            }
            return ret;
        }

        #endregion

        /// <summary>
        /// Opens help page of application CHM file
        /// </summary>
        /// <param name="page"></param>
        public static void OpenHelp(string page)
        {
            // Builds an ms-its URL into the compiled help file and hands it to hh.exe. For
            // example, HelpFile Help.chm and page intro.htm give ms-its:Help.chm::/intro.htm.
            // There is no try block, so a failure to start the process goes to the caller.
            string url = string.Format("ms-its:{0}::/{1}", Actions.HelpFile, page);
            Trace.WriteLine("[Help]: " + url);
            Process p = Process.Start("hh.exe", url);
        }

        public static void OpenCallHistoryViewer()
        {
            // Opens the call history with no organisation or contact preset, so Init is not
            // called.
            OpenCallHistoryViewer(null, null);
        }

        /// <summary>
        /// Needs a logged-in user. Unlike most openers, an existing window is re-initialised with
        /// the new ids before it is activated, and is not just brought forward.
        /// </summary>
        public static void OpenCallHistoryViewer(int? orgSys, int? contactSys)
        {
            try
            {
                if (IsLoggedIn())
                {
                    PreOpeningForm(callHistoryForm);
                    if ((callHistoryForm == null) || callHistoryForm.IsDisposed)
                    {
                        callHistoryForm = new CydeDor.Forms.Call.CallHistoryForm();
                        // Init runs when either id is given, and a missing id becomes 0. For
                        // example, orgSys 12 and contactSys null give Init(12, 0, true). When both
                        // ids are null, Init is skipped and the form keeps its default state. On a
                        // new form, Init runs before Show.
                        if ((contactSys != null) || (orgSys != null))
                        {
                            callHistoryForm.Init(orgSys ?? 0, contactSys ?? 0, true);
                        }
                        callHistoryForm.Show();
                    }
                    else
                    {
                        // Same rule as for a new form, so passing ids retargets the already open
                        // history window.
                        if ((contactSys != null) || (orgSys != null))
                        {
                            callHistoryForm.Init(orgSys ?? 0, contactSys ?? 0, true);
                        }
                        callHistoryForm.Activate();
                    }
                    PostOpeningForm(callHistoryForm);
                }
            }
            catch (InvalidOperationException ex)
            {
                Trace.WriteLine(AdvMessageBox.PrintExceptionRec(ex));
            }
            catch (System.Exception ex)
            {
                AdvMessageBoxExt.Show(ex, "Workplace Error");
            }
        }

        /// <summary>
        /// Opens the TAPI log viewer with the usual pattern. Only the login check guards it.
        /// </summary>
        public static void OpenTAPILogForm()
        {
            try
            {
                if (IsLoggedIn())
                {
                    PreOpeningForm(FormTAPILogView);
                    if ((FormTAPILogView == null) || FormTAPILogView.IsDisposed)
                    {
                        FormTAPILogView = new CydeDor.Forms.Log.FormTAPILogViewer();
                        FormTAPILogView.Show();
                    }
                    else
                    {
                        FormTAPILogView.Activate();
                    }
                    PostOpeningForm(FormTAPILogView);
                }
            }
            catch (InvalidOperationException ex)
            {
                Trace.WriteLine(AdvMessageBox.PrintExceptionRec(ex));
            }
            catch (System.Exception ex)
            {
                AdvMessageBoxExt.Show(ex, "Workplace Error");
            }
        }

        /// <summary>
        /// Opens the dialer in a normal window state without forcing it to the front.
        /// </summary>
        public static void OpenDialerForm()
        {
            OpenDialerForm(FormWindowState.Normal, false);
        }

        public static void OpenDialerForm(FormWindowState windowState, bool bringToFront)
        {
            try
            {
                // Nothing opens unless every condition holds: logged in; the TAPI add-on licensed;
                // TAPI and the dialer enabled in company settings; the dialer enabled in
                // DASettings; and, in TAPI server mode, either server TAPI enabled or the user's
                // provider override set. The checks short-circuit from left to right.
                // PreOpeningForm is never called for the dialer.
                if ((!IsLoggedIn())
                    || (!IsAddonLicensed(EBApplicationAddons.TAPI))
                    || (!CydeDor.DataAccess.DACompanySettings.Settings.EnableTAPI)
                    || (!CydeDor.DataAccess.DACompanySettings.Settings.EnableDialer)
                    || (!DASettings.EnableDialerSetting)
                    || ((CydeDor.DataAccess.DACompanySettings.Settings.IsTAPIServerMode) && !(CydeDor.DataAccess.DACompanySettings.Settings.EnableTAPIFromServer || DASettings.OverrideProviderByUser)))
                {
                    return;
                }
                if ((DialerForm == null) || DialerForm.IsDisposed)
                {
                    DialerForm = new CydeDor.Forms.Call.Dialer();
                    // The requested window state is applied only to a newly created dialer. An
                    // existing dialer keeps its state.
                    DialerForm.WindowState = windowState;
                }

                if (!DialerForm.Visible)
                {
                    DialerForm.Show();
                }
                else
                {
                    // A dialer that is already visible is flashed instead of being shown again.
                    DialerForm.FlashWindow();
                }

                // PostOpeningForm runs only on this path, together with Activate.
                if (bringToFront)
                {
                    DialerForm.Activate();
                    PostOpeningForm(DialerForm);
                }
            }
            catch (System.Exception ex)
            {
                AdvMessageBoxExt.Show(ex);
            }
        }

        /// <summary>
        /// Opens the log viewer with no login check.
        /// </summary>
        public static void OpenViewLog()
        {
            try
            {
                if ((logViewerForm == null) || logViewerForm.IsDisposed)
                {
                    logViewerForm = new LogViewerFormEx();
                    // The reload handler is attached only when the form is created, so each
                    // instance has exactly one subscription.
                    logViewerForm.LogTextReloaded += logViewerForm_LogTextReloaded;
                }
                if (!logViewerForm.Visible)
                {
                    logViewerForm.Show();
                    // Init runs after Show whenever the form was not visible, which includes the
                    // first time it is shown.
                    logViewerForm.Init();
                }
                else
                {
                    logViewerForm.Activate();
                }
                PostOpeningForm(logViewerForm);
            }
            catch (System.Exception ex)
            {
                AdvMessageBoxExt.Show(ex);
            }
        }

        /// <summary>
        /// Replaces the viewer's text with the current text log each time the viewer asks for a
        /// reload.
        /// </summary>
        private static void logViewerForm_LogTextReloaded(object sender, EventArgs e)
        {
            System.Text.StringBuilder text = null;
            // The current attach state is saved first and put back in finally, so the flag is
            // restored even if GetTextLog throws. In that case the exception leaves the handler
            // before LogText is set.
            bool attached = TraceListener.IsAttachedToTraceListeners;
            traceListener.IsAttachedToTraceListeners = false;
            try
            {
                text = TraceListener.GetTextLog();
            }
            finally
            {
                TraceListener.IsAttachedToTraceListeners = attached;
            }
            logViewerForm.LogText = text;
            text = null;
        }

        public static void CloseOpenedForms()
        {
            #region close opened forms
            Form frm;
            // Walks the forms from the last index down, so indexes still to be visited are not
            // shifted if entries leave OpenForms during the loop.
            for (int ix = Application.OpenForms.Count - 1; ix >= 0; ix--)
            {
                frm = Application.OpenForms[ix];
                // These form types stay open, and so do the main form, the settings form and the
                // update form checked below.
                if (!frm.IsDisposed &&
                    !(frm is NotifyIconForm) &&
                    !(frm is TrafficForm) &&
                    !(frm is LogViewerFormEx) &&
                    !(frm is GettingStartedForm))
                {
                    if ((MainForm == null) || (MainForm != frm))
                    {
                        if ((settingsForm == null) || settingsForm.IsDisposed || (settingsForm != frm))
                        {
                            if ((ebUpdateForm == null) || ebUpdateForm.IsDisposed || (ebUpdateForm != frm))
                            {
                                // A license form stays open only when it is visible and the stored
                                // threadException is an ExpiredException. In every other case it
                                // is closed like the rest.
                                if (!(frm is OrgLicenseForm) || !frm.Visible || !(threadException is ExpiredException))
                                {
                                    // Close is queued with BeginInvoke on each form, so it runs
                                    // later on that form's UI thread and not during this loop.
                                    frm.BeginInvoke(new MethodInvoker(frm.Close));
                                }
                            }
                        }
                    }
                }
            }
            #endregion
            // The dialer is disposed right away and its field cleared, so the next OpenDialerForm
            // builds a new dialer.
            if ((DialerForm != null) && !DialerForm.IsDisposed)
            {
                DialerForm.Dispose();
                DialerForm = null;
            }

            // Only when IsClosing is set are the main form, the board pane (if it is a Form) and
            // then every open form left in the list disposed immediately.
            if (IsClosing)
            {
                if ((MainForm != null) && !MainForm.IsDisposed)
                {
                    MainForm.Dispose();
                }
                if ((Actions != null) && (Actions.BoardPane != null))
                {
                    Form frmBoardPane = Actions.BoardPane as Form;
                    if ((frmBoardPane != null) && !frmBoardPane.IsDisposed)
                    {
                        frmBoardPane.Dispose();
                    }
                }

                // Walks from the end again, because Dispose removes a form from OpenForms.
                for (int ix = Application.OpenForms.Count - 1; ix >= 0; ix--)
                {
                    if (!Application.OpenForms[ix].IsDisposed)
                    {
                        Application.OpenForms[ix].Dispose();
                    }
                }

            }
        }

        /// <summary>
        /// Attaches the handler to KeyUp on every control in the collection and, when
        /// subscribeChildren is true, on all their descendants through recursion. The owner of the
        /// collection is not subscribed itself. Each call adds one more subscription, so calling it
        /// twice on the same controls makes the handler run twice per KeyUp.
        /// </summary>
        public static void SubscribeEvent(Control.ControlCollection controls, KeyEventHandler method, bool subscribeChildren)
        {
            foreach (Control childControl in controls)
            {
                // The handler is attached through a new delegate wrapping method.Invoke, the same
                // form UnsubscribeEvent uses to remove it.
                childControl.KeyUp += method.Invoke;
                if (subscribeChildren)
                {
                    //Subscibe for childrens
                    SubscribeEvent(childControl.Controls, method, subscribeChildren);
                }
            }
        }

        /// <summary>
        /// Mirrors SubscribeEvent: removes one KeyUp subscription per control per call and walks
        /// the children only when unsubscribeChildren is true.
        /// </summary>
        public static void UnsubscribeEvent(Control.ControlCollection controls, KeyEventHandler method, bool unsubscribeChildren)
        {
            foreach (Control childControl in controls)
            {
                childControl.KeyUp -= method.Invoke;
                if (unsubscribeChildren)
                {
                    //Unsubscibe for childrens
                    UnsubscribeEvent(childControl.Controls, method, unsubscribeChildren);
                }
            }
        }

        // Threads

        public static ManagerThread ManagerThread
        {
            // Gives direct access to the managerThread field. The handlers below read Progress,
            // RefreshGridTime, StatusInfo and StatusMessage from it.
            get { return managerThread; }
            set { managerThread = value; }
        }

        /// <summary>
        /// Opens or restores the status window when all of these hold: the event carries an
        /// EventArgs&lt;SelectedStatusType&gt;, settings and board data exist, the user is logged
        /// in, and either the unlock pair or the resume pair of options is set in DASettings.
        /// Example: IsDefUnlockStatus and ShowUpdateStatusOnUnlock both true open the window
        /// whatever the resume options are.
        /// </summary>
        private static void ManagerThread_OpenStatusForm(object sender, EventArgs e)
        {
            try
            {
                EventArgs<SelectedStatusType> statusArgs = e as EventArgs<SelectedStatusType>;
                if ((statusArgs != null) && (DASettings != null) && (DABoard != null))
                {
                    if (IsLoggedIn())
                    {
                        bool unlockSetting = (DASettings.IsDefUnlockStatus) && (DASettings.ShowUpdateStatusOnUnlock);
                        if (unlockSetting || ((DASettings.IsDefResumeStatus) && (DASettings.ShowUpdateStatusOnResume)))
                        {
                            if (statusForm == null || statusForm.IsDisposed)
                            {
                                statusForm = new StatusForm();
                                // The status type from the event reaches only a new window. An
                                // existing window is activated and keeps its current type.
                                statusForm.StatusType = statusArgs.Tag;
                                statusForm.Show();
                            }
                            else
                            {
                                statusForm.Activate();
                                if (statusForm.WindowState == FormWindowState.Minimized)
                                {
                                    // A minimised status window is restored through a native
                                    // ShowWindow call with SW_RESTORE.
                                    User32.ShowWindow(statusForm.Handle, User32.ShowWindowFlags.SW_RESTORE);
                                }
                            }
                        }
                    }
                }
            }
            catch (InvalidOperationException ex)
            {
                Trace.WriteLine(AdvMessageBox.PrintExceptionRec(ex));
            }
            catch (System.Exception ex)
            {
                AdvMessageBoxExt.Show(ex);
            }
        }

        /// <summary>
        /// When the board pane is visible and a board control exists, this queues a Grid item
        /// change on the manager thread.
        /// </summary>
        private static void ManagerThread_BoardPaneVisibleChanged(object sender, EventArgs e)
        {
            try
            {
                if (Actions.IsBoardVisible && (BoardUC != null))
                {
                    ManagerThread.AddItemChanged(ThreadManagerItemChanged.Grid);
                }
            }
            catch (System.Exception ex)
            {
                AdvMessageBoxExt.Show(ex, "Workplace Error");
            }
        }

        /// <summary>
        /// Copies RefreshGridTime to the board's countdown. The inner catch handles only COM
        /// errors: two specific codes are written to the trace and ignored, and any other COM error
        /// is wrapped in a PException that the outer catch shows to the user. The same two-level
        /// pattern is used by the handlers below.
        /// </summary>
        private static void ManagerThread_GridTimerChanged(object sender, EventArgs e)
        {
            try
            {
                try
                {
                    if (Actions.IsBoardVisible && (BoardUC != null))
                    {
                        BoardUC.RefreshCounterDown = ManagerThread.RefreshGridTime;
                    }
                }
                catch (COMException comex)
                {
                    // ErrorCode is turned into its decimal string, so it is compared against the
                    // signed decimal form of each code.
                    if ((Convert.ToString(comex.ErrorCode) == "-2147467260")
                        || (Convert.ToString(comex.ErrorCode) == "-2146827864"))
                    {
                        Trace.WriteLine("[Unhandled Exception]: " + AdvMessageBox.PrintExceptionRec(comex));
                    }
                    else
                    {
                        throw new PException(comex.Message ?? string.Empty, comex);
                    }
                }
            }
            catch (System.Exception ex)
            {
                AdvMessageBoxExt.Show(ex, "Workplace Error");
            }
        }

        private static void ManagerThread_SearchPaneVisibleChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Sets the manager thread's progress to 100 when the board is visible and a board control
        /// exists.
        /// </summary>
        private static void ManagerThread_AutomaticSyncronizationChanged(object sender, EventArgs e)
        {
            try
            {
                try
                {
                    if (Actions.IsBoardVisible && (BoardUC != null))
                    {
                        ManagerThread.Progress = 100;
                    }
                }
                catch (COMException comex)
                {
                    if ((Convert.ToString(comex.ErrorCode) == "-2147467260")
                        || (Convert.ToString(comex.ErrorCode) == "-2146827864"))
                    {
                        Trace.WriteLine("[Unhandled Exception]: " + AdvMessageBox.PrintExceptionRec(comex));
                    }
                    else
                    {
                        throw new PException(comex.Message ?? string.Empty, comex);
                    }
                }
            }
            catch (System.Exception ex)
            {
                AdvMessageBoxExt.Show(ex, "Workplace Error");
            }
        }

        /// <summary>
        /// Refreshes the board grid with true, while the offline handler below passes false. Both
        /// refreshes run only when the board is visible.
        /// </summary>
        private static void ManagerThread_GridChanged(object sender, EventArgs e)
        {
            try
            {
                try
                {
                    if (Actions.IsBoardVisible && (BoardUC != null))
                    {
                        BoardUC.RefreshGrid(true);
                    }
                }
                catch (COMException comex)
                {
                    if ((Convert.ToString(comex.ErrorCode) == "-2147467260")
                        || (Convert.ToString(comex.ErrorCode) == "-2146827864"))
                    {
                        Trace.WriteLine("[Unhandled Exception]: " + AdvMessageBox.PrintExceptionRec(comex));
                    }
                    else
                    {
                        throw new PException(comex.Message ?? string.Empty, comex);
                    }
                }
            }
            catch (System.Exception ex)
            {
                AdvMessageBoxExt.Show(ex, "Workplace Error");
            }
        }

        private static void ManagerThread_RefreshGridOfflineChanged(object sender, EventArgs e)
        {
            try
            {
                try
                {
                    if (Actions.IsBoardVisible && (BoardUC != null))
                    {
                        BoardUC.RefreshGrid(false);
                    }
                }
                catch (COMException comex)
                {
                    if ((Convert.ToString(comex.ErrorCode) == "-2147467260")
                        || (Convert.ToString(comex.ErrorCode) == "-2146827864"))
                    {
                        Trace.WriteLine("[Unhandled Exception]: " + AdvMessageBox.PrintExceptionRec(comex));
                    }
                    else
                    {
                        throw new PException(comex.Message ?? string.Empty, comex);
                    }
                }
            }
            catch (System.Exception ex)
            {
                AdvMessageBoxExt.Show(ex, "Workplace Error");
            }
        }

        /// <summary>
        /// Copies the manager thread's progress onto the board control.
        /// </summary>
        private static void ManagerThread_ProgressChanged(object sender, EventArgs e)
        {
            try
            {
                try
                {
                    if (Actions.IsBoardVisible && (BoardUC != null))
                    {
                        BoardUC.Progress = ManagerThread.Progress;
                    }
                }
                catch (COMException comex)
                {
                    if ((Convert.ToString(comex.ErrorCode) == "-2147467260")
                        || (Convert.ToString(comex.ErrorCode) == "-2146827864"))
                    {
                        Trace.WriteLine("[Unhandled Exception]: " + AdvMessageBox.PrintExceptionRec(comex));
                    }
                    else
                    {
                        throw new PException(comex.Message ?? string.Empty, comex);
                    }
                }
            }
            catch (System.Exception ex)
            {
                AdvMessageBoxExt.Show(ex, "Workplace Error");
            }
        }

        /// <summary>
        /// Runs whether or not the board is visible. It refreshes the tool-strip list and shows the
        /// formatted status and tooltip. StatusInfo must not be null here.
        /// </summary>
        private static void ManagerThread_StatusChanged(object sender, EventArgs e)
        {
            try
            {
                try
                {
                    int statusSys = -1;
                    ToolStripItemClass.RefreshList(true);
                    Actions.DisplayMyStatus(ManagerThread.StatusInfo.GetStatusFormatted(), ManagerThread.StatusInfo.GetTooltipFormatted());
                    // A null StatusSys leaves -1, which skips the drop-down check and the grid
                    // update. A StatusSys whose value is -1 is skipped in the same way.
                    if (ManagerThread.StatusInfo.StatusSys != null)
                    {
                        statusSys = ManagerThread.StatusInfo.StatusSys.Value;
                    }
                    if (statusSys != -1)
                    {
                        Actions.ValidateDropDownStatus(statusSys);
                        ManagerThread.AddItemChanged(ThreadManagerItemChanged.Grid);
                    }
                }
                catch (COMException comex)
                {
                    if ((Convert.ToString(comex.ErrorCode) == "-2147467260")
                        || (Convert.ToString(comex.ErrorCode) == "-2146827864"))
                    {
                        Trace.WriteLine("[Unhandled Exception]: " + AdvMessageBox.PrintExceptionRec(comex));
                    }
                    else
                    {
                        throw new PException(comex.Message ?? string.Empty, comex);
                    }
                }
            }
            catch (System.Exception ex)
            {
                AdvMessageBoxExt.Show(ex, "Workplace Error");
            }
        }

        /// <summary>
        /// Copies the manager thread's status message onto the board control when the board is
        /// visible.
        /// </summary>
        private static void ManagerThread_MessagedChanged(object sender, EventArgs e)
        {
            try
            {
                try
                {
                    if (Actions.IsBoardVisible && (BoardUC != null))
                    {
                        BoardUC.StatusMessage = ManagerThread.StatusMessage;
                    }
                }
                catch (COMException comex)
                {
                    if ((Convert.ToString(comex.ErrorCode) == "-2147467260")
                        || (Convert.ToString(comex.ErrorCode) == "-2146827864"))
                    {
                        Trace.WriteLine("[Unhandled Exception]: " + AdvMessageBox.PrintExceptionRec(comex));
                    }
                    else
                    {
                        throw new PException(comex.Message ?? string.Empty, comex);
                    }
                }
            }
            catch (System.Exception ex)
            {
                AdvMessageBoxExt.Show(ex, "Workplace Error");
            }
        }

        /// <summary>
        /// Hands chat status changes to ChatClass.HandleControlsChatForms, with no board visibility
        /// check.
        /// </summary>
        private static void ManagerThread_ChatStatusChanged(object sender, EventArgs e)
        {
            try
            {
                try
                {
                    CydeDor.EIOBoardData.ChatClass.HandleControlsChatForms();
                }
                catch (COMException comex)
                {
                    if ((Convert.ToString(comex.ErrorCode) == "-2147467260")
                        || (Convert.ToString(comex.ErrorCode) == "-2146827864"))
                    {
                        Trace.WriteLine("[Unhandled Exception]: " + AdvMessageBox.PrintExceptionRec(comex));
                    }
                    else
                    {
                        throw new PException(comex.Message ?? string.Empty, comex);
                    }
                }
            }
            catch (System.Exception ex)
            {
                AdvMessageBoxExt.Show(ex, "Workplace Error");
            }
        }

        public static event EventHandler AppointmentsChanged;

        /// <summary>
        /// Raises AppointmentsChanged with a null sender, but only when the user is logged in and
        /// at least one handler is attached.
        /// </summary>
        public static void InvokeAppointmentsChanged()
        {
            if (IsLoggedIn() && (AppointmentsChanged != null))
            {
                AppointmentsChanged(null, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Caches the first process named Outlook and searches again only when none is cached or
        /// the cached one has exited. Returns null when no such process is found.
        /// </summary>
        public static Process OutlookRunningProcess
        {
            get
            {
                bool refreshProcess = true;
                try
                {
                    if (currentOutlookRunningProcess != null)
                    {
                        // If HasExited throws a Win32Exception, the exception is traced and
                        // refreshProcess stays true, so a new lookup is made.
                        refreshProcess = currentOutlookRunningProcess.HasExited;
                    }
                }
                catch (System.ComponentModel.Win32Exception ex)
                {
                    Trace.WriteLine(AdvMessageBox.PrintExceptionRec(ex));
                }
                if ((currentOutlookRunningProcess == null) || refreshProcess)
                {
                    //this should return outlook process only if process is active.
                    Process[] outlookProcesses = Process.GetProcessesByName("Outlook");
                    // When several Outlook processes exist, the first one in the returned array is
                    // taken.
                    currentOutlookRunningProcess = (outlookProcesses.Length > 0) ? outlookProcesses[0] : null;
                }
                return currentOutlookRunningProcess;
            }
        }

        /// <summary>
        /// Caches the first grpwise process. It searches again when none is cached or the cached
        /// process has exited or is not responding. Exceptions from HasExited or Responding are not
        /// caught here and go to the caller.
        /// </summary>
        public static Process GroupWiseRunningProcess
        {
            get
            {
                if ((currentGroupWiseRunningProcess == null) || currentGroupWiseRunningProcess.HasExited
                    || !currentGroupWiseRunningProcess.Responding)
                {
                    //this should return groupwise process only if process is active.
                    Process[] grpwiseProcesses = Process.GetProcessesByName("grpwise");
                    currentGroupWiseRunningProcess = (grpwiseProcesses.Length > 0) ? grpwiseProcesses[0] : null;
                }
                return currentGroupWiseRunningProcess;
            }
        }
        #endregion
    }
}
