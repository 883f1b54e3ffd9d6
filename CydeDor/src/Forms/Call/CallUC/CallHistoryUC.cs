/*
 * Shows the current user's call history as a scrolling list of record controls, with overlay
 * panels for call details and history settings. On load a background worker fetches the history
 * for the configured date range into a DataSet. Its completion handler rebuilds the list on the UI
 * thread, keeping only the directions the settings allow. Each CallHistoryChanged event then runs
 * a second worker that fetches one or a few rows and either appends a record or refreshes existing
 * ones. Clicking a record looks its row up by CallHistorySys in the shared DataSet to fill the
 * details panel, and double-clicking dials its number, so both rely on that DataSet being loaded
 * first.
 */
using System;

using System.Collections.Generic;

using System.ComponentModel;

using System.Data;


using System.Drawing;

using System.Linq;

using System.Reflection.Emit;

using System.Runtime.CompilerServices;

using System.Runtime.InteropServices;





using System.Timers;

using System.Windows.Forms;



namespace CydeDor.Forms.Call.CallUC

{
    /// <summary>
    /// User control that owns the history list panel, the two overlay panels and the two background
    /// workers. Its state lives in three DataSets, written by the workers and read on the UI
    /// thread.
    /// </summary>
    public class CallHistoryUC : UserControl

    {

        /// <summary>
        /// History rows for the configured range, filled by bgwHistory. Click and double-click look
        /// records up here by CallHistorySys. The insert path appends rows to it, and UpdateEndDate
        /// patches their end times.
        /// </summary>
        System.Data.DataSet dsCallHistoryList;

        /// <summary>
        /// Contact table supplied through setContacts. Only Tables[0] is read, matched on its
        /// Unformatted* columns and read for OrderedFirstLastName and the four phone columns.
        /// </summary>
        System.Data.DataSet dsContactList;

        /// <summary>
        /// Written by bgwInsertUpdate_DoWork and read by its completion handler, so it holds only
        /// the result of the latest insert or update fetch.
        /// </summary>
        System.Data.DataSet dsCallHistoryFirst;

        /// <summary>
        /// Container that Dispose releases when it is not null.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// List of CallHistoryRecordUC items. Both completion handlers cast every child to that
        /// type while iterating, so no other control type may be added here.
        /// </summary>
        private FlowLayoutPanel flPanel1;

        /// <summary>
        /// Full reload worker. Load, UpdateHistory, the settings panel's refresh callback and a
        /// click before any data has loaded all start it, each only when it is idle.
        /// </summary>
        private BackgroundWorker bgwHistory;

        /// <summary>
        /// Overlay docked over the whole control that shows one call's details. It is hidden on
        /// load and brought to the front by a record click.
        /// </summary>
        private CallHistoryDetailsUC historyDetailUC;

        /// <summary>
        /// Settings overlay, docked like the details panel and shown by the Setting link.
        /// </summary>
        private CallHistorySettingUC historySettingUC;

        private LinkLabel llblSetting;

        private LinkLabel linkLabel1;

        /// <summary>
        /// Worker that handles one CallHistoryChanged event at a time, passing the event args
        /// through to its completion handler.
        /// </summary>
        private BackgroundWorker bgwInsertUpdate;



        /// <summary>

        /// Represents a container control that contains UI components to display a history of calls.

        /// </summary>

        public CallHistoryUC()

        {

            // Builds the child controls only. Loading data waits for the Load event, so nothing is
            // fetched at construction time.
            InitializeComponent();

        }



        /// <summary>

        /// Adds a new call history item to the layout using the specified call history record.

        /// </summary>

        /// <param name="historyItm">The call history record to add.</param>

        public void Add(CallHistoryRecordUC historyItm)

        {

            // Appends the record to the flow panel. Because the panel flows BottomUp, each record
            // added later sits above the ones added before it.
            flPanel1.Controls.Add(historyItm);

            historyItm.Show();

        }



        /// <summary>

        /// Adds a new call history item to the call log using the specified caller name, call time, direction,

        /// record index, and phone number.

        /// </summary>

        /// <param name="name">The name of the caller associated with the call.</param>

        /// <param name="dateTime">The date and time when the call occurred.</param>

        /// <param name="dir">The direction of the call (inbound or outbound).</param>

        /// <param name="index">The unique index identifying the call history record.</param>

        /// <param name="num">The phone number of the caller, used to resolve contact information if available.</param>

        public void Add(string name, DateTime dateTime, CallDirection dir, int index, string num)

        {

            // The name is set first as a fallback and replaced further down when the number
            // matches a contact. The number itself is never stored on the record and is used only
            // for that lookup.
            CallHistoryRecordUC UC = new CallHistoryRecordUC();

            UC.StrName = name;

            UC.DateTime = dateTime;

            UC.Direction = dir;

            UC.Index = index;

            Add(UC);

            // Click shows the details panel and double-click dials. Both find the row through
            // Index, so Index must equal the row's CallHistorySys.
            UC.UCClick += new EventHandler(historyItm_Click);

            UC.DoubleClick += new EventHandler(historyItm_DoubleClick);



            DataRow[] drs = null;

            if (dsContactList != null && dsContactList.Tables.Count > 0)

            {

                // Single quotes are doubled so the number can sit inside a quoted DataTable filter
                // literal, for example 12'3 becomes 12''3. A null number is concatenated as an
                // empty string, so the filter then compares against an empty value.
                string filterNum = num == null ? null : num.Replace("'", "''");

                // Columns are tried in the order extension, phone, cell, home phone. The first
                // column with any match wins, and the first matching row supplies the name.
                drs = dsContactList.Tables[0].Select("UnformattedExt = '" + filterNum + "'");

                if (drs == null || drs.Length == 0)

                {

                    drs = dsContactList.Tables[0].Select("UnformattedPhone = '" + filterNum + "'");

                }

                if (drs == null || drs.Length == 0)

                {

                    drs = dsContactList.Tables[0].Select("UnformattedCell = '" + filterNum + "'");

                }

                if (drs == null || drs.Length == 0)

                {

                    drs = dsContactList.Tables[0].Select("UnformattedHomePhone = '" + filterNum + "'");

                }



            }



            // With no contact list, or no match in any column, the caller's name stays as given.
            if (drs == null || drs.Length == 0)

            {

                UC.StrName = name;

                return;

            }

            UC.StrName = drs[0]["OrderedFirstLastName"].ToString();



        }



        private void historyItm_DoubleClick(object sender, EventArgs e)

        {

            try

            {

                if (dsCallHistoryList == null || dsCallHistoryList.Tables.Count <= 0)

                    return;



                CallHistoryRecordUC UC = (CallHistoryRecordUC)sender;

                // Finds the history row by the numeric key held in the record's Index. If the
                // record is no longer in dsCallHistoryList, nothing is dialed.
                DataRow[] drs = dsCallHistoryList.Tables[0].Select("CallHistorySys=" + UC.Index.ToString());

                if (drs == null || drs.Length == 0)

                    return;



                DataRow dr = drs[0];

                string strNum = null;

                // The called number is dialed for outgoing calls and the caller's PhoneNumber for
                // incoming calls. A null number is reported instead of dialed.
                string numColumn = UC.Direction == CallDirection.Out ? "CalledNumber" : "PhoneNumber";

                if (!(dr[numColumn] is System.DBNull))

                    strNum = (string)dr[numColumn];

                if (strNum == null)

                {

                    AdvMessageBoxExt.Show("Unknown number to call");

                    return;

                }



                TAPIController.Dial(strNum);



            }

            catch (System.Exception ex)

            {

                AdvMessageBoxExt.Show(ex);

            }

        }



        private void historyItm_Click(object sender, EventArgs e)

        {

            try

            {

                // If history has not been loaded yet, this click only starts a reload and shows
                // nothing. The user has to click again once the list is rebuilt.
                CallHistoryRecordUC UC = (CallHistoryRecordUC)sender;

                if (dsCallHistoryList == null || dsCallHistoryList.Tables.Count <= 0)

                {

                    if (!bgwHistory.IsBusy)

                        this.bgwHistory.RunWorkerAsync();

                    return;

                }

                DataRow[] drs = dsCallHistoryList.Tables[0].Select("CallHistorySys=" + UC.Index.ToString());

                if (drs == null || drs.Length == 0)

                    return;



                DataRow dr = drs[0];

                string strContactName = "";

                string strNumber = "";

                // Outgoing calls use CalledNumber and CalledName, and incoming calls use
                // PhoneNumber and PhoneName. An empty or null name falls back to the number, and a
                // null number stays an empty string.
                if (UC.Direction == CallDirection.Out)

                {

                    if (!(dr["CalledNumber"] is System.DBNull))

                        strNumber = (string)dr["CalledNumber"];

                }

                else

                {

                    if (!(dr["PhoneNumber"] is System.DBNull))

                        strNumber = (string)dr["PhoneNumber"];

                }



                if (UC.Direction == CallDirection.Out)

                {

                    if (!(dr["CalledName"] is System.DBNull) && ((string)dr["CalledName"]) != "")

                        strContactName = (string)dr["CalledName"];

                    else

                        strContactName = strNumber;

                }

                else

                {



                    if (!(dr["PhoneName"] is System.DBNull) && ((string)dr["PhoneName"]) != "")

                        strContactName = (string)dr["PhoneName"];

                    else

                        strContactName = strNumber;

                }



                // lookup name from contact list

                string filterNumber = strNumber.Replace("'", "''");

                DataRow[] contactRows = dsContactList.Tables[0].Select("UnformattedExt = '" + filterNumber + "'");

                if (contactRows == null || contactRows.Length == 0)

                {

                    contactRows = dsContactList.Tables[0].Select("UnformattedPhone = '" + filterNumber + "'");

                }

                if (contactRows == null || contactRows.Length == 0)

                {

                    contactRows = dsContactList.Tables[0].Select("UnformattedCell = '" + filterNumber + "'");

                }

                if (contactRows == null || contactRows.Length == 0)

                {

                    contactRows = dsContactList.Tables[0].Select("UnformattedHomePhone = '" + filterNumber + "'");

                }



                historyDetailUC.Number = strNumber;

                historyDetailUC.StrName = strContactName;

                // The details panel takes its direction from the row's IsInbound, not from the
                // record control. The duration is end minus start in TimeSpan text, for example
                // 10:00:00 to 10:01:30 gives 00:01:30. A call with no end time shows 00:00:00.
                historyDetailUC.StartDate = (DateTime)dr["DateTimeStamp"];

                historyDetailUC.Direction = (bool)dr["IsInbound"] ? CallDirection.In : CallDirection.Out;

                if (!(dr["CallEndDateTimeStamp"] is System.DBNull))

                    historyDetailUC.Duration = ((DateTime)dr["CallEndDateTimeStamp"] - (DateTime)dr["DateTimeStamp"]).ToString();

                else

                    historyDetailUC.Duration = "00:00:00";

                

                // The panel is shown before the contact lookup is applied. If no contact matches,
                // the phone fields are cleared with nulls and the name from the history row stays.
                historyDetailUC.Visible = true;

                historyDetailUC.BringToFront();



                if (contactRows == null || contactRows.Length == 0)

                {

                    historyDetailUC.SetPhones(null, null, null, null);

                    return;

                }



                // A matched contact's display name replaces the history name, and all four of the
                // contact's numbers fill the panel.
                historyDetailUC.StrName = contactRows[0]["OrderedFirstLastName"].ToString();

                historyDetailUC.SetPhones(contactRows[0]["HomePhone"].ToString(), contactRows[0]["Ext"].ToString(), contactRows[0]["Phone"].ToString()

                    , contactRows[0]["Cell"].ToString());



            }

            catch (System.Exception ex)

            {



                AdvMessageBoxExt.Show(ex);

            }

        }



        private void CallHistoryUC_Load(object sender, EventArgs e)

        {

            try

            {

                // In the designer no data access or event subscription happens.
                if (this.DesignMode)

                    return;

                // Without loaded settings the method returns before the worker starts and before
                // the overlays are hidden or the change event is subscribed.
                if (EIOBoardData.DASettings == null)

                    return;



                if (!bgwHistory.IsBusy)

                    this.bgwHistory.RunWorkerAsync();



                this.historyDetailUC.Visible = false;

                this.historySettingUC.Visible = false;

                // The settings panel calls back into this control to clear the displayed list or
                // to start a full reload.
                this.historySettingUC.ClearHistoryList = ClearHistoryList;

                this.historySettingUC.RefreshHistoryList = UpdateHistory;

                // From here on, each call history change reported by ChatClass is forwarded to
                // bgwInsertUpdate.
                ChatClass.CallHistoryChanged += ChatClass_CallHistoryChanged;

            }

            catch (System.Exception ex)

            {

                AdvMessageBoxExt.Show(ex);

            }



        }



        private void ChatClass_CallHistoryChanged(object sender, CallHistoryChangedEventArgs e)

        {

            try

            {

                // RunWorkerAsync throws while the worker is busy. Pumping messages lets the
                // previous run's completion handler run on this thread, so each event gets its own
                // run instead of being dropped.
                while (bgwInsertUpdate.IsBusy)

                {

                    Application.DoEvents();

                }

                bgwInsertUpdate.RunWorkerAsync(e); // always wait to update history from server

                

            }

            catch (System.Exception ex)

            {

                AdvMessageBoxExt.Show(ex);

            }

        }



        private void bgwCallHistory_DoWork(object sender, DoWorkEventArgs e)

        {

            try

            {

                if (this.DesignMode)

                    return;



                // Data is fetched only while logged in or while the session is marked
                // ConnectionLost. Otherwise dsCallHistoryList keeps its old contents, and the
                // completion handler rebuilds the list from them.
                if (!EIOBoardData.IsLoggedIn() && EIOBoardData.SessionStatus != ApplicationSessionStatus.ConnectionLost)

                    return;



                // With CallHistoryUpToNow the range ends at the current time. Otherwise it ends at
                // the stored CallHistoryTo.
                if (EIOBoardData.DASettings.CallHistoryUpToNow)

                {

                    dsCallHistoryList = EIOBoardData.DABoard.GetCallHistory(

                        EIOBoardData.DABoard.CurrentUser.ContactSys, 

                        EIOBoardData.DASettings.CallHistoryFrom, System.DateTime.Now

                        );



                }

                else

                {

                    dsCallHistoryList = EIOBoardData.DABoard.GetCallHistory(

                        EIOBoardData.DABoard.CurrentUser.ContactSys,

                        EIOBoardData.DASettings.CallHistoryFrom, EIOBoardData.DASettings.CallHistoryTo);

                }

                

            }

            catch (System.Exception ex)

            {

                AdvMessageBoxExt.Show(ex);

            }



        }



        private void bgwCallHistory_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)

        {

            try

            {

                // Results are dropped if the control has no handle yet or is disposed, since
                // touching its child controls would then fail.
                if (e.Cancelled || !this.IsHandleCreated || this.IsDisposed)

                    return;

                // If this runs off the UI thread, it re-posts itself through BeginInvoke and
                // returns. The guards above run again on the UI thread.
                if (this.InvokeRequired)

                {

                    BeginInvoke((MethodInvoker)(() =>

                    {

                        bgwCallHistory_RunWorkerCompleted(sender, e);

                    }));

                    return;

                }



                if (e.Error != null)

                {

                    AdvMessageBoxExt.Show(e.Error);

                    return;

                }



                // The panel is cleared before the null check, so a run that left no DataSet shows
                // an empty list.
                this.flPanel1.Controls.Clear();



                if (dsCallHistoryList == null || dsCallHistoryList.Tables[0] == null)

                    return;



                // These values are reset for each row. A row whose timestamp or number is DBNull
                // gets the default value, not the previous row's.
                int sys = 0;

                DateTime timestamp = new DateTime();

                string strContactName = "";

                string strNumber = "";



                // Layout is suspended so adding every record triggers only one layout pass, at
                // ResumeLayout.
                this.flPanel1.SuspendLayout();



                foreach (DataRow dr in dsCallHistoryList.Tables[0].Rows)

                {

                    // CallHistorySys and IsInbound are cast directly, so they must never be
                    // DBNull. Only the timestamp, number and name columns are checked.
                    sys = (int)dr["CallHistorySys"];

                    timestamp = new DateTime();

                    strNumber = "";

                    if (!(dr["DateTimeStamp"] is System.DBNull))

                        timestamp = (DateTime)dr["DateTimeStamp"];



                    bool inbound = (bool)dr["IsInbound"];

                    if (!inbound)

                    {

                        if (!(dr["CalledNumber"] is System.DBNull))

                            strNumber = (string)dr["CalledNumber"];

                    }

                    else

                    {

                        if (!(dr["PhoneNumber"] is System.DBNull))

                            strNumber = (string)dr["PhoneNumber"];

                    }



                    if (!inbound)

                    {

                        if (!(dr["CalledName"] is System.DBNull) && ((string)dr["CalledName"]) != "")

                            strContactName = (string)dr["CalledName"];

                        else

                            strContactName = strNumber;

                    }

                    else

                    {

                        if (!(dr["PhoneName"] is System.DBNull) && ((string)dr["PhoneName"]) != "")

                            strContactName = (string)dr["PhoneName"];

                        else

                            strContactName = strNumber;

                    }



                    // Only records allowed by the direction setting get a control. For example,
                    // IncomingOnly keeps inbound rows and skips outbound ones. Every row, shown or
                    // not, stays in dsCallHistoryList.
                    if (EIOBoardData.DASettings.CallHistoryDirection == CallHistoryDirectionOptions.All 

                        ||

                        (EIOBoardData.DASettings.CallHistoryDirection == CallHistoryDirectionOptions.IncomingOnly && inbound)

                        ||

                        (EIOBoardData.DASettings.CallHistoryDirection == CallHistoryDirectionOptions.OutgoingOnly && !inbound)

                        )

                    Add(strContactName, timestamp, inbound ? CallDirection.In : CallDirection.Out, sys, strNumber);



                }

                this.flPanel1.ResumeLayout();



            }

            catch (System.Exception ex)

            {

                AdvMessageBoxExt.Show(ex);

            }



        }



        /// <summary>

        /// Sets the active contact list to the specified DataSet.

        /// </summary>

        /// <param name="contactList">The DataSet containing the contact information to be used.</param>

        public void setContacts(DataSet contactList)

        {

            try

            {

                // Only the reference is stored. Records already in the panel keep their names, and
                // only later Add calls and clicks use the new contacts.
                dsContactList = contactList;

            }

            catch (System.Exception ex)

            {

                AdvMessageBoxExt.Show(ex);

            }

        }



        /// <summary>

        /// Updates the call history asynchronously if no update is already in progress.

        /// </summary>

        public void UpdateHistory()

        {

            try

            {

                // If a reload is already running this call does nothing and is not queued, unlike
                // change events, which wait for their worker.
                if (!bgwHistory.IsBusy)

                    bgwHistory.RunWorkerAsync();

            }

            catch (Exception ex)

            {

                AdvMessageBoxExt.Show(ex);

            }

        }



        private void llblSetting_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)

        {

            try

            {

                // The settings overlay covers the list until it hides itself.
                historySettingUC.Visible = true;

                historySettingUC.BringToFront();

            }

            catch (Exception ex)

            {

                AdvMessageBoxExt.Show(ex);

            }

        }



        /// <summary>

        /// Removes all items from the call history list displayed in the user interface.

        /// </summary>

        public void ClearHistoryList()

        {

            try

            {

                // Removes only the displayed records. dsCallHistoryList keeps its rows until the
                // next full reload replaces it.
                flPanel1.Controls.Clear();

            }

            catch (Exception ex)

            {

                AdvMessageBoxExt.Show(ex);

            }

        }



        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)

        {

            try

            {

                // Opens the separate viewer through EIOBoardData. Any failure is shown in a
                // message box.
                EIOBoardData.OpenCallHistoryViewer();

            }

            catch (Exception ex)

            {

                AdvMessageBoxExt.Show(ex);

            }

        }



        private void bgwInsertUpdate_DoWork(object sender, DoWorkEventArgs e)

        {

            // Same design-mode and session guards as the full reload. Returning early leaves
            // dsCallHistoryFirst as it was from the previous run.
            if (this.DesignMode)

                return;



            if (!EIOBoardData.IsLoggedIn() && EIOBoardData.SessionStatus != ApplicationSessionStatus.ConnectionLost)

                return;



            CallHistoryChangedEventArgs args = e.Argument as CallHistoryChangedEventArgs;



            // For an open-ended range the upper bound is now plus 30 minutes, for example a call
            // at 14:00 is fetched with an upper bound of 14:30.
            DateTime to = EIOBoardData.DASettings.CallHistoryUpToNow ? System.DateTime.Now.AddMinutes(30) : EIOBoardData.DASettings.CallHistoryTo;

            // For a change made on this machine, the single row with the event's CallHistorySys is
            // fetched within the configured range.
            if (!args.IsServerMode)

            {

                dsCallHistoryFirst = EIOBoardData.DABoard.GetCallHistoryBySys(EIOBoardData.DABoard.CurrentUser.ContactSys,

                                    EIOBoardData.DASettings.CallHistoryFrom, to, args.CallHistorySys);



            }

            else

            {



                // if it's from another machine

                dsCallHistoryFirst = EIOBoardData.DABoard.GetCallHistory(EIOBoardData.DABoard.CurrentUser.ContactSys, 2);

            }



            // The event args travel to the completion handler through Result, which decides
            // between insert and update and between local and server mode.
            e.Result = args;



        }



        private void bgwInsertUpdate_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)

        {

            try

            {

                if (e.Cancelled || !this.IsHandleCreated || this.IsDisposed)

                    return;

                if (this.InvokeRequired)

                {

                    BeginInvoke((MethodInvoker)(() =>

                    {

                        bgwInsertUpdate_RunWorkerCompleted(sender, e);

                    }));

                    return;

                }



                if (e.Error != null)

                {

                    AdvMessageBoxExt.Show(e.Error);

                    return;

                }



                // Nothing changes when the fetch produced no DataSet or no rows.
                if (dsCallHistoryFirst == null || dsCallHistoryFirst.Tables[0] == null)

                    return;



                CallHistoryChangedEventArgs theArg = e.Result as CallHistoryChangedEventArgs;

                int sys = 0;

                DateTime timestamp = new DateTime();



                string strContactName = "";

                string strNumber = "";

                if (dsCallHistoryFirst.Tables[0].Rows.Count == 0)

                    return;

                // In server mode with a fixed end date, a change whose first row lies after
                // CallHistoryTo is outside the displayed range and is ignored.
                if (theArg.IsServerMode && !EIOBoardData.DASettings.CallHistoryUpToNow &&

                        (DateTime)dsCallHistoryFirst.Tables[0].Rows[0]["DateTimeStamp"] > EIOBoardData.DASettings.CallHistoryTo

                    )

                    return;



                // A non-update event is a new call. Its first fetched row is added to the data
                // and, if the direction filter allows, to the panel.
                if (!theArg.Update)

                {

                    DataRow dr = dsCallHistoryFirst.Tables[0].Rows[0];

                    // Importing the row lets later clicks, double-clicks and UpdateEndDate find it
                    // by CallHistorySys. If the full list was never loaded, the row is only
                    // displayed.
                    if (dsCallHistoryList != null && dsCallHistoryList.Tables.Count > 0)

                        dsCallHistoryList.Tables[0].ImportRow(dr);        // add it to CallHistory List



                    sys = (int)dr["CallHistorySys"];

                    bool inbound = (bool)dr["IsInbound"];

                    if (!(dr["DateTimeStamp"] is System.DBNull))

                        timestamp = (DateTime)dr["DateTimeStamp"];

                    if (!inbound)

                    {

                        if (!(dr["CalledNumber"] is System.DBNull))

                            strNumber = (string)dr["CalledNumber"];

                    }

                    else

                    {

                        if (!(dr["PhoneNumber"] is System.DBNull))

                            strNumber = (string)dr["PhoneNumber"];

                    }



                    if (!inbound)

                    {

                        if (!(dr["CalledName"] is System.DBNull) && ((string)dr["CalledName"]) != "")

                            strContactName = (string)dr["CalledName"];

                        else

                            strContactName = strNumber;

                    }

                    else

                    {

                        if (!(dr["PhoneName"] is System.DBNull) && ((string)dr["PhoneName"]) != "")

                            strContactName = (string)dr["PhoneName"];

                        else

                            strContactName = strNumber;

                    }



                    if (EIOBoardData.DASettings.CallHistoryDirection == CallHistoryDirectionOptions.All

                        ||

                        (EIOBoardData.DASettings.CallHistoryDirection == CallHistoryDirectionOptions.IncomingOnly && inbound)

                        ||

                        (EIOBoardData.DASettings.CallHistoryDirection == CallHistoryDirectionOptions.OutgoingOnly && !inbound)

                        )

                        Add(strContactName, timestamp, inbound ? CallDirection.In : CallDirection.Out, sys, strNumber);

                    //else just add it to the composite list dsCallHistoryList

                }

                else

                {

                    if (!theArg.IsServerMode)

                    {

                        // For a local update, only the record whose Index equals the event's
                        // CallHistorySys is refreshed, and the loop stops at the first match.
                        foreach (CallHistoryRecordUC UC in flPanel1.Controls)

                        {

                            if (UC.Index == theArg.CallHistorySys)

                            {

                                DataRow dr = dsCallHistoryFirst.Tables[0].Rows[0];

                                bool inbound = (bool)dr["IsInbound"];

                                if (!(dr["DateTimeStamp"] is System.DBNull))

                                    timestamp = (DateTime)dr["DateTimeStamp"];



                                if (!inbound)

                                {

                                    if (!(dr["CalledNumber"] is System.DBNull))

                                        strNumber = (string)dr["CalledNumber"];

                                }

                                else

                                {

                                    if (!(dr["PhoneNumber"] is System.DBNull))

                                        strNumber = (string)dr["PhoneNumber"];

                                }



                                if (!inbound)

                                {

                                    if (!(dr["CalledName"] is System.DBNull) && ((string)dr["CalledName"]) != "")

                                        strContactName = (string)dr["CalledName"];

                                    else

                                        strContactName = strNumber;

                                }

                                else

                                {

                                    if (!(dr["PhoneName"] is System.DBNull) && ((string)dr["PhoneName"]) != "")

                                        strContactName = (string)dr["PhoneName"];

                                    else

                                        strContactName = strNumber;

                                }



                                // The record gets the row's timestamp and direction, and the end
                                // time is copied into dsCallHistoryList so the details panel shows
                                // the new duration.
                                UC.DateTime = timestamp;

                                UC.Direction = inbound ? CallDirection.In : CallDirection.Out;

                                if (theArg.CallHistorySys != null)

                                    UpdateEndDate((int)theArg.CallHistorySys,

                                        !(dr["CallEndDateTimeStamp"] is System.DBNull) ? (DateTime?)dr["CallEndDateTimeStamp"]

                                                                                        : null);

                                break;

                            }



                        }

                    }

                    else

                    {

                        // For a server update, any record whose Index matches the first or the
                        // second fetched row is refreshed. The loop does not stop at a match, so
                        // both rows can be applied.
                        foreach (CallHistoryRecordUC UC in flPanel1.Controls)

                        {

                            if (UC.Index == (int)dsCallHistoryFirst.Tables[0].Rows[0]["CallHistorySys"]

                                ||

                                (dsCallHistoryFirst.Tables[0].Rows.Count >= 2 && UC.Index == (int)dsCallHistoryFirst.Tables[0].Rows[1]["CallHistorySys"])

                                )

                            {

                                // Picks whichever of the two fetched rows this record belongs to,
                                // preferring the first.
                                DataRow dr = UC.Index == (int)dsCallHistoryFirst.Tables[0].Rows[0]["CallHistorySys"]

                                    ? dsCallHistoryFirst.Tables[0].Rows[0] : dsCallHistoryFirst.Tables[0].Rows[1];

                                bool inbound = (bool)dr["IsInbound"];

                                if (!(dr["DateTimeStamp"] is System.DBNull))

                                    timestamp = (DateTime)dr["DateTimeStamp"];



                                if (!inbound)

                                {

                                    if (!(dr["CalledNumber"] is System.DBNull))

                                        strNumber = (string)dr["CalledNumber"];

                                }

                                else

                                {

                                    if (!(dr["PhoneNumber"] is System.DBNull))

                                        strNumber = (string)dr["PhoneNumber"];

                                }



                                if (!inbound)

                                {

                                    if (!(dr["CalledName"] is System.DBNull) && ((string)dr["CalledName"]) != "")

                                        strContactName = (string)dr["CalledName"];

                                    else

                                        strContactName = strNumber;

                                }

                                else

                                {

                                    if (!(dr["PhoneName"] is System.DBNull) && ((string)dr["PhoneName"]) != "")

                                        strContactName = (string)dr["PhoneName"];

                                    else

                                        strContactName = strNumber;

                                }



                                UC.DateTime = timestamp;

                                UC.Direction = inbound ? CallDirection.In : CallDirection.Out;

                                UpdateEndDate(UC.Index,

                                    !(dr["CallEndDateTimeStamp"] is System.DBNull) ? (DateTime?)dr["CallEndDateTimeStamp"]

                                                                                    : null);

                            }



                        }



                    }





                }





            }

            catch (System.Exception ex)

            {

                AdvMessageBoxExt.Show(ex);

            }



        }



        /// <summary>
        /// Keeps dsCallHistoryList in step with an updated call so later clicks compute the
        /// duration from the new end time. A null end date is stored as DBNull, which the details
        /// panel shows as 00:00:00.
        /// </summary>
        private void UpdateEndDate(int callHistorySys, DateTime? endDate)

        {

            if (dsCallHistoryList != null && dsCallHistoryList.Tables.Count > 0)

            {



                // The scan runs from the last row backwards, so rows appended by ImportRow are
                // checked first. Only the first match is changed.
                for (int icall = dsCallHistoryList.Tables[0].Rows.Count - 1; icall >= 0; icall--)

                {

                    if ((int)dsCallHistoryList.Tables[0].Rows[icall]["CallHistorySys"] == callHistorySys)

                    {

                        if (endDate.HasValue)

                            dsCallHistoryList.Tables[0].Rows[icall]["CallEndDateTimeStamp"] = endDate.Value;

                        else

                            dsCallHistoryList.Tables[0].Rows[icall]["CallEndDateTimeStamp"] = System.DBNull.Value;

                        break;

                    }





                }

            }





        }



        /// <summary>
        /// Releases the designer container when disposing, then lets the base class dispose the
        /// child controls.
        /// </summary>
        protected override void Dispose(bool disposing)

        {

            if (disposing && components != null)

            {

                components.Dispose();

            }

            base.Dispose(disposing);

        }



        /// <summary>
        /// Creates and lays out the child controls and wires every event handler. The two overlays
        /// are docked to fill the whole control and are added after the list and links, so they
        /// start above them in the z-order.
        /// </summary>
        private void InitializeComponent()

        {

            flPanel1 = new FlowLayoutPanel();

            bgwHistory = new BackgroundWorker();

            llblSetting = new LinkLabel();

            linkLabel1 = new LinkLabel();

            bgwInsertUpdate = new BackgroundWorker();

            historyDetailUC = new CallHistoryDetailsUC();

            historySettingUC = new CallHistorySettingUC();

            SuspendLayout();

            // 

            // flPanel1

            // 

            flPanel1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;

            flPanel1.AutoScroll = true;

            flPanel1.BorderStyle = BorderStyle.FixedSingle;

            flPanel1.FlowDirection = FlowDirection.BottomUp;

            flPanel1.Location = new Point(0, 19);

            flPanel1.Name = "flPanel1";

            flPanel1.Size = new Size(212, 172);

            flPanel1.TabIndex = 0;

            flPanel1.WrapContents = false;

            // 

            // bgwHistory

            // 

            bgwHistory.WorkerSupportsCancellation = true;

            bgwHistory.DoWork += bgwCallHistory_DoWork;

            bgwHistory.RunWorkerCompleted += bgwCallHistory_RunWorkerCompleted;

            // 

            // llblSetting

            // 

            llblSetting.Anchor = AnchorStyles.Top | AnchorStyles.Right;

            llblSetting.AutoSize = true;

            llblSetting.Location = new Point(171, 0);

            llblSetting.Name = "llblSetting";

            llblSetting.Size = new Size(40, 13);

            llblSetting.TabIndex = 0;

            llblSetting.TabStop = true;

            llblSetting.Text = "Setting";

            llblSetting.LinkClicked += llblSetting_LinkClicked;

            // 

            // linkLabel1

            // 

            linkLabel1.AutoSize = true;

            linkLabel1.Location = new Point(3, 0);

            linkLabel1.Name = "linkLabel1";

            linkLabel1.Size = new Size(123, 13);

            linkLabel1.TabIndex = 3;

            linkLabel1.TabStop = true;

            linkLabel1.Text = "Open Call &History Viewer";

            linkLabel1.LinkClicked += linkLabel1_LinkClicked;

            // 

            // bgwInsertUpdate

            // 

            bgwInsertUpdate.WorkerSupportsCancellation = true;

            bgwInsertUpdate.DoWork += bgwInsertUpdate_DoWork;

            bgwInsertUpdate.RunWorkerCompleted += bgwInsertUpdate_RunWorkerCompleted;

            // 

            // historyDetailUC

            // 

            historyDetailUC.BorderStyle = BorderStyle.FixedSingle;

            historyDetailUC.Direction = CallDirection.In;

            historyDetailUC.Dock = DockStyle.Fill;

            historyDetailUC.Duration = null;

            historyDetailUC.Location = new Point(0, 0);

            historyDetailUC.Name = "historyDetailUC";

            historyDetailUC.Number = null;

            historyDetailUC.Size = new Size(212, 191);

            historyDetailUC.StartDate = new DateTime(0L);

            historyDetailUC.StrName = null;

            historyDetailUC.TabIndex = 1;

            // 

            // historySettingUC

            // 

            historySettingUC.BorderStyle = BorderStyle.FixedSingle;

            historySettingUC.Dock = DockStyle.Fill;

            historySettingUC.Location = new Point(0, 0);

            historySettingUC.Name = "historySettingUC";

            historySettingUC.Size = new Size(212, 191);

            historySettingUC.TabIndex = 2;

            // 

            // CallHistoryUC

            // 

            AutoScaleDimensions = new SizeF(6F, 13F);

            AutoScaleMode = AutoScaleMode.Font;

            Controls.Add(flPanel1);

            Controls.Add(linkLabel1);

            Controls.Add(llblSetting);

            Controls.Add(historyDetailUC);

            Controls.Add(historySettingUC);

            Name = "CallHistoryUC";

            Size = new Size(212, 191);

            Load += CallHistoryUC_Load;

            ResumeLayout(false);

            PerformLayout();

        }

    }

}
