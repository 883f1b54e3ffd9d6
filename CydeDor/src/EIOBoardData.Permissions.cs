/*
 * Reacts to Windows power and session events by stopping or restarting chat, setting
 * ManagerThread's refresh and relogin values, and applying configured default statuses on suspend,
 * resume and session end. A shared suspend counter makes only the first Suspend since the last
 * Resume stop chat, and the isSuspendedStatusDone flag links a suspend status change to the later
 * resume change. Permission helpers check ADMIN_SECURITY first and then specific security objects
 * from DABoard, with group overlap for some per-user rights. Utility members percent-encode
 * strings, check e-mail syntax, and write the trace log plus optional system details to a
 * temporary text file that is zipped into one archive.
 */
using System;
using Microsoft.Win32;
using System.Diagnostics;
using HelperLibrary;
using GlobalLibrary;
using CydeDor;
using CydeDor.DataAccess;
using EBLP;
using System.Text.RegularExpressions;
using System.ServiceModel;
using System.Windows.Forms;
using System.Collections.Generic;
using System.IO;
using ICSharpCode.SharpZipLib.Zip;
using System.Text;

namespace CydeDor
{
    public static partial class EIOBoardData
    {
        /// <summary>
        /// Handles the PowerModeChanged event for SystemEvents.
        /// </summary>
        /// <param name="sender">The object that initiated the event.</param>
        /// <param name="ea">Contains information about power mode event.</param>
        static private void SystemEvents_PowerModeChangedSafe(object sender, EventArgs ea)
        {
            // Any exception in the handler is only traced, so nothing propagates back to the
            // SystemEvents caller.
            try
            {
                // The parameter is typed EventArgs, so other argument types fail this cast and are
                // only traced by the catch below.
                PowerModeChangedEventArgs ev = (PowerModeChangedEventArgs)ea;
                System.Diagnostics.Trace.WriteLine("[System Events]: Power Mode Changed= " + ev.Mode);
                switch (ev.Mode)
                {
                    case PowerModes.Resume:
                        // Resetting the counter means the next Suspend counts as the first again
                        // and may stop chat.
                        systemSuspendCount = 0;
                        //RELOGIN IF CHAT CLOSED ON POWER OFF
                        if (ChatClass != null && shouldChatReconnectOnPowerResume)
                        {
                            // Chat restarts only if the first Suspend found it live and stopped
                            // it.
                            ChatClass.Start();
                        }
                        //RELOGIN INTO STAUTS BOARD
                        if (IsLoggedIn())
                        {
                            // A chained assignment sets all three ManagerThread values to 5 after
                            // a resume while logged in.
                            ManagerThread.RefreshStatusTime = ManagerThread.ReloginTime = ManagerThread.RefreshGridTime = 5;
                        }
                        break;
                    case PowerModes.Suspend:
                        // Repeated Suspend notifications without a Resume are counted. Only the
                        // first one stops chat and records whether to reconnect. For example,
                        // Suspend, Suspend, Resume moves the count 1, 2 (logged and skipped), 0.
                        // The status section below does not check this counter.
                        systemSuspendCount++;
                        if (systemSuspendCount == 1)
                        {
                            if (ChatClass != null && ChatClass.IsLive)
                            {
                                shouldChatReconnectOnPowerResume = true;
                                ChatClass.Stop();
                            }
                            else
                            {
                                shouldChatReconnectOnPowerResume = false;
                            }
                        }
                        else
                        {
                            Trace.WriteLine(String.Format("[System Events]: Skip system suspend due to system suspend count= {0}", systemSuspendCount.ToString()));
                        }
                        break;
                }
                //CHANGES STATUS
                if (IsLoggedIn() && DABoard.Session != null)
                {
                    // Each cancel below clears isSuspendedStatusDone so the next Resume does not
                    // restore a status. Returning also skips raising PowerModeChanged and the
                    // trace flush at the end.
                    if (ev.Mode == PowerModes.Suspend && DASettings.IsDefSuspendStatus)
                    {
                        //if locked then ignore suspended status
                        if (isLockStatusDone)
                        {
                            System.Diagnostics.Trace.WriteLine("[DefaultStatus]: Going to Suspend status is canceled, because Lock Status was done");
                            isSuspendedStatusDone = false;
                            return;
                        }
                        //if idled then ignore suspended status
                        if (isIdleStatusDone)
                        {
                            System.Diagnostics.Trace.WriteLine("[DefaultStatus]: Going to Suspend status is canceled, because Idle Status was done");
                            isSuspendedStatusDone = false;
                            return;
                        }
                        //if has recently returned from idle then ignore suspended status
                        if (isReturnFromIdleStatusDone)
                        {
                            System.Diagnostics.Trace.WriteLine("[DefaultStatus]: Going to Suspend status is canceled, because RETURN from Idle Status was done");
                            isSuspendedStatusDone = false;
                            return;
                        }

                        if (!DABoard.IsChangingStatusAllowed)
                        {
                            System.Diagnostics.Trace.WriteLine("[DefaultStatus]: Going to Suspend status is canceled, because only allow status updates from Kiosk");
                            isSuspendedStatusDone = false;
                            return;
                        }

                        // An open, visible status form is closed before the status is changed
                        // automatically.
                        if (statusForm != null && !statusForm.IsDisposed && statusForm.Visible)
                        {
                            statusForm.Close();
                        }
                        // A non-positive configured suspend status falls back to the board's
                        // unavailable status. The fallback is written back into DASettings, so it
                        // persists for later suspends.
                        if (DASettings.DefSuspendStatus <= 0)
                        {
                            DASettings.DefSuspendStatus = DABoard.UnavailableStatusSys;
                        }
                        System.Diagnostics.Trace.WriteLine("[DefaultStatus]: Changing status to Suspend Status.");
                        // Only a returned value of 1 marks the suspend status as applied, which
                        // later enables the resume branch.
                        if ((int)SetStatusOrShowForm(null, false, true, DASettings.DefSuspendStatus, null, null, null, false, false, null, null, null, null, true) == 1)
                        {
                            isSuspendedStatusDone = true;
                        }
                    }
                    else if (isSuspendedStatusDone && ev.Mode == PowerModes.Resume && DASettings.IsDefResumeStatus)
                    {
                        // Clearing the flag first means the resume status is applied at most once
                        // per applied suspend status, even if a return follows.
                        isSuspendedStatusDone = false;

                        int defRS;
                        // Positive values are explicit statuses, -1 means the previous status and
                        // -2 the current one. For example, -1 with PrevStatusSys 7 gives defRS 7.
                        // Any other value, or a null status for -1 or -2, returns with no change
                        // and no PowerModeChanged event.
                        if (DASettings.DefResumeStatus > 0)
                        {
                            defRS = DASettings.DefResumeStatus;
                        }
                        else if (DASettings.DefResumeStatus == -1 && DABoard.PrevStatusSys != null)
                        {
                            defRS = (int)DABoard.PrevStatusSys;
                        }
                        else if (DASettings.DefResumeStatus == -2 && DABoard.StatusSys != null)
                        {
                            defRS = (int)DABoard.StatusSys;
                        }
                        else
                        {
                            return;
                        }
                        if (DASettings.ShowUpdateStatusOnResume)
                        {
                            System.Diagnostics.Trace.WriteLine("[DefaultStatus]: Changing status to Resume Status and show Update Status.");
                            // Here defRS is not passed on; the form opens with the Resume
                            // selection instead.
                            ManagerThread_OpenStatusForm(null, new EventArgs<SelectedStatusType>(SelectedStatusType.Resume));
                        }
                        else
                        {
                            System.Diagnostics.Trace.WriteLine("[DefaultStatus]: Changing status to Resume Status.");

                            // In this branch ShowUpdateStatusOnResume is always false, so the
                            // status is set directly to defRS.
                            SetStatusOrShowForm(null, DASettings.ShowUpdateStatusOnResume, false, defRS, null, null, null, false, false, null, null, null, null, true);
                        }
                    }
                }
                //RAISE POWER MODE CHANGED EVENT
                if (PowerModeChanged != null)
                {
                    // Subscribers are notified only after chat and status handling, with the
                    // original sender and the cast arguments.
                    PowerModeChanged(sender, ev);
                }
                Trace.Flush();
            }
            catch (Exception e) { Trace.WriteLine(e.PrintExceptionRec()); }
        }

        /// <summary>
        /// Handles the SessionEnding event for SystemEvents.
        /// </summary>
        /// <param name="sender">The object that initiated the event.</param>
        /// <param name="e">Contains information about session ending event.</param>
        static private void SystemEvents_SessionEnding(object sender, SessionEndingEventArgs e)
        {
            // Keeps the form whose handle received a block reason so that same handle can release
            // it later, even if statusForm changes meanwhile.
            Form statusForm2 = null;
            try
            {
                System.Diagnostics.Trace.WriteLine(String.Format("[System Events]: Session Ending= {0}", e.Reason));

                // The logout status path runs only when logged in with the default logout status
                // enabled. Otherwise, open forms are just closed.
                if (DABoard != null && IsLoggedIn() && DASettings.IsDefLogoutStatus)
                {
                    if (DASettings.DefLogoutStatus <= 0)
                    {
                        // A non-positive logout status falls back to the board's out status and is
                        // stored back into DASettings.
                        DASettings.DefLogoutStatus = DABoard.OutStatusSys;
                    }
                    LogOut(LoggedOutMode.User);

                    // Evaluates to true only when statusForm is non-null and not disposed.
                    if (statusForm?.IsDisposed == false)
                    {


                        // ShutdownBlockReasonCreate attaches a reason text to the form's window
                        // handle, which Windows can show while the session end is held up.
                        User32.ShutdownBlockReasonCreate(statusForm.Handle, "Please update your status before " + e.Reason + ".");
                        statusForm2 = statusForm;
                    }

                    try
                    {
                        // Only Logoff and SystemShutdown trigger a call. Other reasons do nothing
                        // here, and failures are only traced.
                        switch (e.Reason)
                        {
                            case SessionEndReasons.Logoff:
                                User32.LogOff(User32.ShutdownReason.Logoff);
                                break;
                            case SessionEndReasons.SystemShutdown:
                                User32.Shutdown(User32.ShutdownReason.Logoff);
                                break;
                        }

                    }
                    catch (Exception ex) { Trace.WriteLine(ex.PrintExceptionRec()); }

                    if (statusForm2 != null)
                    {
                        try
                        {
                            System.Diagnostics.Trace.WriteLine(String.Format("[System Events]: Status Update Form is blocked the {0}.", e.Reason));
                            // The block reason is removed once the logoff or shutdown call returns
                            // or fails.
                            User32.ShutdownBlockReasonDestroy(statusForm2.Handle);
                        }
                        catch (Exception ex) { Trace.WriteLine(ex.PrintExceptionRec()); }
                    }
                }
                else
                {
                    CloseOpenedForms();
                }

                System.Diagnostics.Trace.Flush();
            }
            catch (Exception exc) { System.Diagnostics.Trace.WriteLine(exc.PrintExceptionRec()); }
        }

        /// <summary>
        /// Keeps ASCII letters and digits as they are and writes every other character as "%" plus
        /// the uppercase hex of its UTF-16 code. Codes below 16 are padded to two digits. For
        /// example, space (32) gives "%20", tab (9) gives "%09", "é" (233) gives "%E9", and "€"
        /// (8364) gives "%20AC" with four digits. The 1-based loop reads str[i - 1].
        /// </summary>
        public static string URLEncode(string str)
        {
            string result = null;
            string encoded = null;

            result = string.Empty;
            encoded = string.Empty;

            for (int i = 1; i <= str.Length; i++)
            {
                int convertedValue = Convert.ToInt32(str[i - 1]);
                // The three ranges are 97–122 for lowercase letters, 65–90 for uppercase letters
                // and 48–57 for digits.
                if (convertedValue < 123 & convertedValue > 96)
                {
                    result += ((char)convertedValue).ToString();
                }
                else if (convertedValue < 91 & convertedValue > 64)
                {
                    result += ((char)convertedValue).ToString();
                }
                else if (convertedValue < 58 & convertedValue > 47)
                {
                    result += ((char)convertedValue).ToString();
                }
                else
                {
                    encoded = Convert.ToString(convertedValue, 16).ToUpper().Trim(' ');
                    // Single hex digits get a leading zero so each code below 256 encodes as
                    // exactly two digits.
                    if (convertedValue < 16)
                    {
                        result = result + "%0" + encoded;
                    }
                    else
                    {
                        result = result + "%" + encoded;
                    }
                }
            }
            return result;
        }
        public static bool ValidateEmail(string emailString)
        {
            return Regex.IsMatch(emailString, @"^([0-9a-zA-Z]([-'’\.\w]*[0-9a-zA-Z])*@([0-9a-zA-Z][-\w]*[0-9a-zA-Z]\.)+[a-zA-Z]{2,9})$");
        }
        /// <summary>
        /// A disabled status counter always hides the column. If it is enabled, the column shows
        /// for all users, or only for admins when that setting is on. The admin check runs first
        /// even when its result is not used.
        /// </summary>
        public static bool ShowCounterColumn
        {
            get
            {
                bool isAdmin = DABoard.CheckSecurityObject(SecurityObject.ADMIN_SECURITY);
                if (!DACompanySettings.Settings.EnableStatusCounter)
                {
                    return false;
                }
                if (DACompanySettings.Settings.ShowCounterColAllUsers)
                {
                    return true;
                }
                if (DACompanySettings.Settings.ShowCounterColAdmins && isAdmin)
                {
                    return true;
                }
                return false;
            }
        }
        /// <summary>
        /// Admins and CHANGEUSERSTATUS holders may always edit. Otherwise, the empty block lets a
        /// group-status holder edit users who share a group. Failing that, editing requires a
        /// non-null user, the company setting AllowReceptionistCommentEdit, and that the user is
        /// the current user.
        /// </summary>
        public static bool CanEditReceptionistComment(UserInfo user)
        {

            if (!DABoard.CheckSecurityObject(SecurityObject.ADMIN_SECURITY))
            {
                if (!DABoard.CheckSecurityObject(SecurityObject.CHANGEUSERSTATUS))
                {
                    if (user != null && DABoard.CheckSecurityObject(SecurityObject.CHANGEUSERSTATUSFORGROUP) && CheckSameGroup(user))
                    { }
                    else if (user == null || !DACompanySettings.Settings.AllowReceptionistCommentEdit || user.UserSys != DABoard.CurrentUser.UserSys)
                        return false;
                }

            }
            return true;
        }
        /// <summary>
        /// Admins and CHANGEUSERSTATUS holders may change anyone's status, and anyone may change
        /// their own. A null user is refused, and other users need CHANGEUSERSTATUSFORGROUP plus at
        /// least one shared group.
        /// </summary>
        public static bool CanChangeUserStatus(UserInfo user)
        {

            if (!DABoard.CheckSecurityObject(SecurityObject.ADMIN_SECURITY))
            {
                if (!DABoard.CheckSecurityObject(SecurityObject.CHANGEUSERSTATUS))
                {
                    if (user == null || user.UserSys != DABoard.CurrentUser.UserSys)
                    {
                        if (user == null)
                            return false;
                        if (DABoard.CheckSecurityObject(SecurityObject.CHANGEUSERSTATUSFORGROUP))
                        {
                            return CheckSameGroup(user);
                        }
                        return false;
                    }

                }

            }
            return true;
        }
        /// <summary>
        /// Any one of ADMIN_SECURITY, VISITOR_MANAGER or CAN_SIGN_IN_VISITORS is enough.
        /// </summary>
        public static bool CanSignInVisitor()
        {
            if (!DABoard.CheckSecurityObject(SecurityObject.ADMIN_SECURITY))
            {
                if (!DABoard.CheckSecurityObject(SecurityObject.VISITOR_MANAGER))
                {
                    if (!DABoard.CheckSecurityObject(SecurityObject.CAN_SIGN_IN_VISITORS))
                    {
                        return false;
                    }
                }

            }
            return true;
        }
        /// <summary>
        /// Unlike sign-in, VISITOR_MANAGER alone does not grant sign-out; only admin or
        /// CAN_SIGN_OUT_VISITORS does.
        /// </summary>
        public static bool CanSignOutVisitor()
        {
            if (!DABoard.CheckSecurityObject(SecurityObject.ADMIN_SECURITY))
            {
                if (!DABoard.CheckSecurityObject(SecurityObject.CAN_SIGN_OUT_VISITORS))
                {
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// Any one of ADMIN_SECURITY, VISITOR_MANAGER or CAN_SIGN_IN_PATIENTS is enough.
        /// </summary>
        public static bool CanAddPatient()
        {
            if (!DABoard.CheckSecurityObject(SecurityObject.ADMIN_SECURITY))
            {
                if (!DABoard.CheckSecurityObject(SecurityObject.VISITOR_MANAGER))
                {
                    if (!DABoard.CheckSecurityObject(SecurityObject.CAN_SIGN_IN_PATIENTS))
                    {
                        return false;
                    }
                }

            }
            return true;
        }
        /// <summary>
        /// Only admin or CAN_SIGN_OUT_PATIENTS grants discharge.
        /// </summary>
        public static bool CanDischargePatient()
        {
            if (!DABoard.CheckSecurityObject(SecurityObject.ADMIN_SECURITY))
            {
                if (!DABoard.CheckSecurityObject(SecurityObject.CAN_SIGN_OUT_PATIENTS))
                {
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// A contactSys of 0 returns false without a lookup. A failed lookup passes null on, which
        /// the overload below turns into false.
        /// </summary>
        public static bool CheckSameGroup(int contactSys)
        {
            if (contactSys == 0)
            { return false; }
            return CheckSameGroup(DAUser.CurrentObject.FindByContactSys(contactSys));
        }
        /// <summary>
        /// Returns true on the first group id found in both lists. For example, [3, 5] and [5, 9]
        /// match at 5. A null user or a null list on either side gives false.
        /// </summary>
        public static bool CheckSameGroup(UserInfo user)
        {
            List<int> currentGSys = DABoard.CurrentUser.GroupSysList;
            ArrayList<int> otherGSys = user?.GroupSysList;
            if (otherGSys != null && currentGSys != null)
            {
                for (int i = 0; i < currentGSys.Count; i++)
                {
                    for (int j = 0; j < otherGSys.Count; j++)
                    {
                        if (currentGSys[i] == otherGSys[j])
                            return true;
                    }
                }
            }
            return false;
        }
        /// <summary>
        /// Admin or VISITOR_MANAGER may edit anyone, and HR_MANAGER may edit users sharing a group.
        /// Everyone else may edit only the user whose ContactSys matches their own.
        /// </summary>
        public static bool CanEditUser(UserInfo user)
        {
            if (!DABoard.CheckSecurityObject(SecurityObject.ADMIN_SECURITY))
            {
                if (!DABoard.CheckSecurityObject(SecurityObject.VISITOR_MANAGER))
                {
                    if (!DABoard.CheckSecurityObject(SecurityObject.HR_MANAGER) || !CheckSameGroup(user))
                    {
                        if (user.ContactSys != DABoard.CurrentUser.ContactSys)
                        {
                            return false;
                        }
                    }
                }
            }
            return true;
        }
        /// <summary>
        /// Only admin or VISITOR_MANAGER may change groups and locations.
        /// </summary>
        public static bool CanChangeUserGroupsLocations()
        {
            if (!DABoard.CheckSecurityObject(SecurityObject.ADMIN_SECURITY))
            {
                if (!DABoard.CheckSecurityObject(SecurityObject.VISITOR_MANAGER))
                {
                    return false;
                }

            }
            return true;
        }
        /// <summary>
        /// Only admin or BOOK_RESOURCE may check resources in or out.
        /// </summary>
        public static bool CanCheckInOutResources()
        {
            if (!DABoard.CheckSecurityObject(SecurityObject.ADMIN_SECURITY))
            {
                if (!DABoard.CheckSecurityObject(SecurityObject.BOOK_RESOURCE))
                {
                    return false;
                }

            }
            return true;
        }
        /// <summary>
        /// Returns -1 when no user matches the contact, which callers can tell apart from a real
        /// status id.
        /// </summary>
        public static int GetUserStatusSys(int contactSys)
        {
            UserInfo info = DAUser.CurrentObject.FindByContactSys(contactSys);
            if (info != null)
            {
                return info.StatusSys;
            }
            return -1;
        }
        /// <summary>
        /// Appends system info, takes the text from the trace listener, and writes the zip into the
        /// user app data folder.
        /// </summary>
        public static string GenerateCompressedLogFile()
        {
            return GenerateCompressedLogFile(true, null, null);
        }
        /// <summary>
        /// Old temp and zip files are deleted first. The log text is written to a temp file, that
        /// file is zipped, and the temp file is deleted in a finally block, even if compression
        /// fails. The returned value is the zip path.
        /// </summary>
        public static string GenerateCompressedLogFile(bool appendSystemInfo, StringBuilder textLog, string compressedFileName)
        {
            string outputFile, tmpFile;
            System.IO.TextWriter writer = null;
            FileInfo finfo = null;
            tmpFile = Application.UserAppDataPath + "\\" + "EBSessionData.log";
            outputFile = compressedFileName != null ? compressedFileName : Application.UserAppDataPath + "\\" + "EBSessionData.zip";
            //REMOVE ANY OLD TEMP CREATED OUTPUT
            finfo = new System.IO.FileInfo(tmpFile);
            if (finfo.Exists)
            {
                finfo.Delete();
            }
            finfo = new System.IO.FileInfo(outputFile);
            if (finfo.Exists)
            {
                finfo.Delete();
            }
            if (textLog == null)
            {
                // The listener's attached state is saved and restored in finally, even if
                // GetTextLog throws.
                bool wasAttached = TraceListener.IsAttachedToTraceListeners;
                TraceListener.IsAttachedToTraceListeners = false;
                try
                {
                    textLog = TraceListener.GetTextLog();
                }
                finally
                {
                    TraceListener.IsAttachedToTraceListeners = wasAttached;
                }
            }

            //CREATE TXT LOG FILE
            try
            {
                writer = new System.IO.StreamWriter(tmpFile);
                writer.WriteLine(textLog.ToString());
                if (appendSystemInfo)
                {
                    // Settings and system info lines are added after the log text, and only when
                    // requested.
                    writer.WriteLine("[Settings]: " + GetMainInfo());
                    writer.WriteLine("[SystemInfo]: " + ReportError.Body);
                }
            }
            finally
            {
                if (writer != null)
                {
                    // Closing the writer before compressing makes sure the file is complete and no
                    // longer held open by the writer.
                    writer.Close();
                }
            }
            //COMPRESS TXT LOG FILE
            try
            {
                Compress(tmpFile, outputFile);
            }
            finally
            {
                //REMOVE TEMP CREATED OUTPUT
                finfo = new System.IO.FileInfo(tmpFile);
                if (finfo.Exists)
                {
                    finfo.Delete();
                }
            }
            return outputFile;
        }

        /// <summary>
        /// Writes one zip entry named after the source file, without its directory, at compression
        /// level 9 and stamped with the current time. The file is copied in 4096-byte chunks.
        /// </summary>
        public static void Compress(string filename, string outFilename)
        {
            using (ZipOutputStream s = new ZipOutputStream(File.Create(outFilename)))
            {

                s.SetLevel(9);

                byte[] buffer = new byte[4096];

                ZipEntry entry = new ZipEntry(Path.GetFileName(filename));

                entry.DateTime = DateTime.Now;
                s.PutNextEntry(entry);

                using (FileStream fs = File.OpenRead(filename))
                {
                    int sourceBytes;
                    // The do-while ends after Read returns 0; that last zero-length write adds
                    // nothing. An empty source file gives an entry with no data.
                    do
                    {
                        sourceBytes = fs.Read(buffer, 0, buffer.Length);
                        s.Write(buffer, 0, sourceBytes);
                    } while (sourceBytes > 0);
                }
                // Finish writes the zip's central directory so the archive is complete before the
                // stream is closed.
                s.Finish();
                s.Close();
            }
        }
    }
}
