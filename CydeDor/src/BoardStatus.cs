/*
 * Collects one user's status change and saves it through EIOBoardData.DABoard.SetStatus as a list
 * of named items, then raises the status-changed notification. The constructor fills in the
 * contact, user, session, phone status and call history values from the current user and session
 * table. SetStatus fills any of those that are still null before it builds the list. If saving
 * fails, it shows the error and tries to reset the manager thread's status info to the board's
 * current or previous status. Its finally block clears the three pending TAPI values, and
 * SetStatusAsync runs the same work on a new thread.
 */
namespace CydeDor
{
    using CydeDor;
    using HelperLibrary;
    using System;
    using System.Diagnostics;
    using System.Threading;
    using System.Windows.Forms;

    public class BoardStatus
    {
        private DateTime? returningDate;
        private string comment;
        private string status;
        private int? statusSys;
        private int? locationSys;
        private int? accountSys;
        private int? notificationsWatch;
        private int? contactSys;
        private int? userSys;
        /// <summary>
        /// Set only in the constructor, and only when the session table has a SessionSys column;
        /// otherwise it stays null and is sent as null.
        /// </summary>
        private int? sessionSys;
        private bool isIdle;
        private bool? phoneStatus;
        private int? callHistorySys;

        public BoardStatus()
        {
            // The constructor reads EIOBoardData.DABoard.CurrentUser directly, so the board must
            // have a current user before a BoardStatus is created.
            this.ContactSys = new int?(EIOBoardData.DABoard.CurrentUser.ContactSys);
            this.UserSys = new int?(EIOBoardData.DABoard.CurrentUser.UserSys);
            // The column is checked first so that a session table without SessionSys leaves the
            // field null. When the column exists, the value comes from the first row of the first
            // table.
            if (EIOBoardData.DABoard.Session.Tables[0].Columns.IndexOf("SessionSys") >= 0)
            {
                this.sessionSys = new int?(Convert.ToInt32(EIOBoardData.DABoard.Session.Tables[0].Rows[0]["SessionSys"]));
            }
            this.phoneStatus = EIOBoardData.DABoard.CurrentUser.PhoneStatus;
            this.callHistorySys = EIOBoardData.DABoard.CurrentUser.CallHistorySys;
        }

        /// <summary>
        /// Counter and AutoDetectStatusFields are optional: SetStatus adds them to the item list
        /// only when they have a value, and omits them when null.
        /// </summary>
        public bool? Counter { get; set; }

        public bool? AutoDetectStatusFields { get; set; }

        public bool IsIdle
        {
            get
            {
                return this.isIdle;
            }
            set
            {
                this.isIdle = value;
            }
        }

        public int? ContactSys
        {
            get
            {
                return this.contactSys;
            }
            set
            {
                this.contactSys = value;
            }
        }

        public int? UserSys
        {
            get
            {
                return this.userSys;
            }
            set
            {
                this.userSys = value;
            }
        }

        public string Status
        {
            get
            {
                return this.status;
            }
            set
            {
                this.status = value;
            }
        }

        public int? NotificationsWatch
        {
            get
            {
                return this.notificationsWatch;
            }
            set
            {
                this.notificationsWatch = value;
            }
        }

        public int? AccountSys
        {
            get
            {
                return this.accountSys;
            }
            set
            {
                this.accountSys = value;
            }
        }

        public int? LocationSys
        {
            get
            {
                return this.locationSys;
            }
            set
            {
                this.locationSys = value;
            }
        }

        public int? StatusSys
        {
            get
            {
                return this.statusSys;
            }
            set
            {
                this.statusSys = value;
            }
        }

        public string Comment
        {
            get
            {
                return this.comment;
            }
            set
            {
                this.comment = value;
            }
        }

        public DateTime? ReturningDate
        {
            get
            {
                return this.returningDate;
            }
            set
            {
                this.returningDate = value;
            }
        }

        public bool? PhoneStatus
        {
            get
            {
                return this.phoneStatus;
            }
            set
            {
                this.phoneStatus = value;
            }
        }

        public int? CallHistorySys
        {
            get
            {
                return this.callHistorySys;
            }
            set
            {
                this.callHistorySys = value;
            }
        }

        public void SetStatus()
        {
            try
            {
                // When the user is logged out nothing is saved and no event is raised, but the
                // finally block still clears the pending TAPI values.
                if (EIOBoardData.IsLoggedOut())
                {
                    return;
                }
                ArrayList<Item> a = new ArrayList<Item>();
                // A caller may have set these properties to null after construction, so they are
                // refilled from the current user before saving. A value the caller set explicitly
                // is kept.
                if (!this.ContactSys.HasValue)
                {
                    this.ContactSys = new int?(EIOBoardData.DABoard.CurrentUser.ContactSys);
                }
                if (!this.UserSys.HasValue)
                {
                    this.UserSys = new int?(EIOBoardData.DABoard.CurrentUser.UserSys);
                }
                if (!this.PhoneStatus.HasValue)
                {
                    this.phoneStatus = EIOBoardData.DABoard.CurrentUser.PhoneStatus;
                }
                if (!this.callHistorySys.HasValue)
                {
                    this.callHistorySys = EIOBoardData.DABoard.CurrentUser.CallHistorySys;
                }

                a.Add(new Item("ContactSys", this.ContactSys));
                a.Add(new Item("StatusSys", this.StatusSys));
                // The one ReturningDate value supplies two items, the date and an EBTime built
                // from it. When there is no date, both keys are still sent, each with null.
                if (ReturningDate.HasValue)
                {
                    a.Add(new Item("ReturningDate", ReturningDate.Value));
                    a.Add(new Item("ReturningTime", new EBTime(ReturningDate.Value)));
                }
                else
                {
                    a.Add(new Item("ReturningDate", null));
                    a.Add(new Item("ReturningTime", null));
                }
                a.Add(new Item("Comment", this.Comment));
                a.Add(new Item("UserSys", this.UserSys));
                // This item is sent as the fixed value 1.
                a.Add(new Item("NotificationsWatch", 1));
                a.Add(new Item("SessionSys", this.sessionSys));
                // LocationSys is included only when the company setting ShowLocationWithStatus is
                // on; otherwise the key is left out of the list entirely.
                if (DataAccess.DACompanySettings.Settings.ShowLocationWithStatus)
                {
                    a.Add(new Item("LocationSys", this.LocationSys));
                }
                a.Add(new Item("AccountSys", this.AccountSys));
                a.Add(new Item("Idle", this.IsIdle));
                a.Add(new Item("PhoneStatus", this.PhoneStatus));
                a.Add(new Item("CallHistorySys", this.CallHistorySys));
                // Unlike the earlier fields, which are sent even when null, these two keys appear
                // only when set.
                if (this.AutoDetectStatusFields.HasValue)
                {
                    a.Add(new Item("AutoDetectStatusFields", this.AutoDetectStatusFields));
                }
                if (this.Counter.HasValue)
                {
                    a.Add(new Item("Counter", this.Counter));
                }
                // Set the status in the database
                EIOBoardData.DABoard.SetStatus(a, true);
                // This is reached only if the save above did not throw, so a failed save raises no
                // status-changed notification.
                EIOBoardData.OnStatusChanged();
            }
            catch (ThreadAbortException thrAbortException)
            {
                // A thread abort is traced and the method returns without showing a message or
                // attempting the rollback. The finally block still runs.
                Trace.WriteLine("[Handled Exception]: " + AdvMessageBox.PrintExceptionRec(thrAbortException));
                return;
            }
            catch (Exception exception)
            {
                // If a ChangingStatusException appears anywhere in the exception chain, the
                // original exception is shown as it is. Any other failure is wrapped in two layers
                // that describe the failed save and the rollback attempt.
                if (PException.GetFirstOccurenceOfException<ChangingStatusException>(exception) != null)
                {
                    AdvMessageBoxExt.Show(exception);
                }
                else
                {
                    AdvMessageBoxExt.Show(new Exception("Error when setting status.", new Exception("Attempting rollback.", exception)), "Workplace Error");
                }
                try
                {
                    int id;
                    string str;
                    // Restores the manager thread's status info to the board's current status and
                    // counter/return date when StatusSys has a value. Otherwise it uses the
                    // previous status with its previous counter and return date. When neither has
                    // a value, nothing is changed.
                    if (EIOBoardData.DABoard.StatusSys.HasValue)
                    {
                        str = EIOBoardData.DABoard.Status;
                        id = EIOBoardData.DABoard.StatusSys.Value;
                        EIOBoardData.ManagerThread.StatusInfo.Change(id, str, EIOBoardData.DABoard.UseCounter, EIOBoardData.DABoard.DateReturning);
                    }
                    else if (EIOBoardData.DABoard.PrevStatusSys.HasValue)
                    {
                        str = EIOBoardData.DABoard.PrevStatus;
                        id = EIOBoardData.DABoard.PrevStatusSys.Value;
                        EIOBoardData.ManagerThread.StatusInfo.Change(id, str, EIOBoardData.DABoard.PreviousUseCounter, EIOBoardData.DABoard.PreviousDateReturning);
                    }
                    else if (EIOBoardData.DABoard.StatusSys.HasValue)
                    {
                        str = EIOBoardData.DABoard.Status;
                        id = EIOBoardData.DABoard.StatusSys.Value;
                        EIOBoardData.ManagerThread.StatusInfo.Change(id, str, EIOBoardData.DABoard.UseCounter, EIOBoardData.DABoard.DateReturning);
                    }
                }
                catch (ThreadAbortException thrAbortException)
                {
                    Trace.WriteLine("[Handled Exception]: " + AdvMessageBox.PrintExceptionRec(thrAbortException));
                    return;
                }
                catch (Exception exception2)
                {
                    // A failure during the rollback is shown with its own caption and is not
                    // rethrown, so SetStatus never lets an exception escape to its caller.
                    AdvMessageBoxExt.Show(exception2, "Workplace Error");
                }
            }
            finally
            {
                // Runs after success, failure or early return alike. It clears the next status,
                // comment and return date held for TAPI so they do not carry into a later call.
                EIOBoardData.DABoard.NextStatusSysForTAPI = null;
                EIOBoardData.DABoard.NextCommentForTAPI = null;
                EIOBoardData.DABoard.NextDateReturningForTAPI = null;
            }
        }

        public void SetStatusAsync()
        {
            // Each call starts a new foreground thread named SetStatusAsync and returns at once.
            // Nothing joins or serializes these threads, so two quick calls can run their saves at
            // the same time. Errors are shown by SetStatus on that thread.
            new Thread(new ThreadStart(this.SetStatus)) { Name = "SetStatusAsync" }.Start();
        }
    }
}
