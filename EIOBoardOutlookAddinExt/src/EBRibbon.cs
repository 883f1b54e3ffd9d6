/*
 * Drives an EIOBoard group on the Outlook appointment ribbon. The group lets the user mark an
 * appointment for synchronization, pick a status and, where allowed, pick an automatic return
 * status. A BackgroundWorker fetches the status table and the stored settings for the open item in
 * bwLoader_DoWork. bwLoader_RunWorkerCompleted then fills both drop-downs from that table, selects
 * the stored values and applies the enable rules. Each later checkbox or selection change updates
 * the mirroring fields and calls SaveEBRibbonData, which sends them to
 * Globals.ThisAddIn.EntryPoint keyed by entry ID, recurrence state and start time. The two
 * RadioRibbonItemsCollection instances repaint item images so the chosen status looks checked.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Diagnostics;

using Microsoft.Office.Tools.Ribbon;
using Outlook = Microsoft.Office.Interop.Outlook;
using System.Windows.Forms;

using HelperLibrary;

namespace EIOBoard_Outlook_Addin_Ext
{
    public partial class EBRibbon
    {
        /// <summary>
        /// Status table from EntryPoint.GetStatus, written on the worker thread. Its first table
        /// supplies the Status, StatusSys and ColorCode columns used by both drop-downs. It stays
        /// null if DoWork never reaches EntryPoint, and the completed handler then fills nothing.
        /// </summary>
        private DataSet getAvailableStatusesResult;
        /// <summary>
        /// IsSync and IsAutoReturn mirror the two checkboxes. They are loaded in DoWork, pushed to
        /// the checkboxes on completion and sent back by every SaveEBRibbonData call.
        /// </summary>
        private bool IsSync;
        private bool IsAutoReturn;
        /// <summary>
        /// Set only at the end of a load that was not cancelled; until then SaveEBRibbonData does
        /// not write to the appointment item.
        /// </summary>
        private bool isLoaded;
        /// <summary>
        /// Status and ReturnStatus hold StatusSys values, which are the drop-down item tags. A
        /// ReturnStatus of 0 means the [Previous Status] item.
        /// </summary>
        private int Status;
        private int ReturnStatus;
        private string EntryID;
        /// <summary>
        /// Read by DoWork and SaveEBRibbonData, which substitute "not recurring" and the current
        /// time when it is null; the BillingInformation write after loading needs it non-null.
        /// </summary>
        private Outlook.AppointmentItem currentItem;
        private Outlook.Inspector inspector;

        /// <summary>
        /// Item lists handed to the radio collections. They must hold the drop-down items in the
        /// same order in which Fill added the colors, since WhoIsChecked pairs items and colors by
        /// index.
        /// </summary>
        ArrayList<RibbonDropDownItem> RibbonItemsStatus = new ArrayList<RibbonDropDownItem>();
        ArrayList<RibbonDropDownItem> RibbonItemsAutoRetStatus = new ArrayList<RibbonDropDownItem>();
        RadioRibbonItemsCollection RadioRibbonCollectionStatus = new RadioRibbonItemsCollection();
        RadioRibbonItemsCollection RadioRibbonCollectionAutoRetStatus = new RadioRibbonItemsCollection();
        /// <summary>
        /// Runs the status load off the UI thread; its DoWork and RunWorkerCompleted handlers share
        /// results through the fields above.
        /// </summary>
        BackgroundWorker bwLoader = new BackgroundWorker();

        /// <summary>
        /// Builds the controls only when Outlook reports major version 12. Under any other version,
        /// or if the version check throws, the designer fields stay null.
        /// </summary>
        public EBRibbon()
        {
            try
            {
                if (OfficeVersion.GetApplicationVersionInt(EOfficeApp.msoApplicationOutlook) == 12)
                    InitializeComponent();
            }
            catch (Exception e) { }
        }

        /// <summary>
        /// Before the appointment is written, stores the current ribbon state and then tells
        /// EntryPoint the item was saved; nothing happens when there is no EntryPoint. Errors are
        /// traced, and Cancel is never set, so the write proceeds.
        /// </summary>
        void currentItem_Write(ref bool Cancel)
        {
            try
            {
                if (Globals.ThisAddIn.EntryPoint != null)
                {
                    SaveEBRibbonData();
                    Globals.ThisAddIn.EntryPoint.AppointmentSaved(currentItem.EntryID);
                }
            }
            catch (Exception e)
            {
                Trace.WriteLine(AdvMessageBox.PrintExceptionRec(e));
            }
        }

        

        private void FindControl()
        {
            if (inspector != null)
            {
                foreach (Microsoft.Office.Core.CommandBar item in inspector.CommandBars)
                {
                    foreach (Microsoft.Office.Core.CommandBarControl c in item.Controls)
                    {
                    }
                }
            }
        }

        #region BackgroundWorker
        /// <summary>
        /// Runs after the load finishes. A cancelled load returns before isLoaded is set. A
        /// COMException anywhere in the error chain hides the whole group and is only traced; any
        /// other error is shown to the user. On success the stored values are applied to the
        /// controls and saved once more.
        /// </summary>
        void bwLoader_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                grpEIOBoard.Label = "EIOBoard";

                if (e.Cancelled)
                    return;

                if (e.Error != null)
                {
                    COMException eX = PException.GetFirstOccurenceOfException<COMException>(e.Error);
                    if (eX != null)
                    {
                        grpEIOBoard.Visible = false;
                        Trace.WriteLine(AdvMessageBox.PrintExceptionRec(e.Error));
                    }
                    else
                        AdvMessageBox.Show(e.Error);
                }
                else if (getAvailableStatusesResult != null)
                {
                    chkSync.Checked = IsSync;
                    // Rebuilds the status list and its colors; the items are then copied into the
                    // radio collection so WhoIsChecked can repaint them.
                    Fill(ddStatus, getAvailableStatusesResult.Tables[0], "Status", "StatusSys", "ColorCode", RadioRibbonCollectionStatus, false);
                    foreach (RibbonDropDownItem item in ddStatus.Items)
                    {
                        RibbonItemsStatus.Add(item);
                    }
                    RadioRibbonCollectionStatus.RadionRibbonItems = RibbonItemsStatus;

                    // A stored Status of 0 or below counts as unset, so the EntryPoint out status
                    // is used instead; for example, Status 0 becomes GetOutStatusSys().
                    Status = Status > 0 ? Status : Globals.ThisAddIn.EntryPoint.GetOutStatusSys();
                    foreach (RibbonDropDownItem item in ddStatus.Items)
                    {
                        // A matching tag selects the item, sets its checked image and keeps Status
                        // equal to that tag.
                        if (Convert.ToInt32(item.Tag) == Status)
                        {
                            ddStatus.SelectedItem = item;

                            //because ddStatus.SelectedItemChanged(...) event is invoked before this line of code is executed(RibbionDDItem vs RadioRibbonCollection), we have to update RadioRCI manualy !
                            RadioRibbonCollectionStatus.WhoIsChecked = Convert.ToInt32(item.Tag);
                            ddStatus.Image = RadioRibbonCollectionStatus.SelectedImage;

                            Status = Convert.ToInt32(item.Tag);
                        }                        
                    }
                    // If the stored value matches no item, the first item is selected and Status
                    // follows it. An empty list leaves nothing selected.
                    if (ddStatus.Items.Count > 0 && (ddStatus.SelectedItem == null || Convert.ToInt32(ddStatus.SelectedItem.Tag) != Status))
                    {
                        ddStatus.SelectedItemIndex = 0;
                        Status = Convert.ToInt32(ddStatus.SelectedItem.Tag);
                        RadioRibbonCollectionStatus.WhoIsChecked = Status;
                        ddStatus.Image = RadioRibbonCollectionStatus.SelectedImage;
                    }

                    // Called with null event args only to copy chkSync into IsSync, apply the
                    // enable rules and save.
                    chkSync_Click(sender, null);

                    // The auto-return controls are shown and filled only when EntryPoint allows
                    // future status updates; otherwise they are hidden.
                    if (Globals.ThisAddIn.EntryPoint.AllowAutoFutureStatusUpdate())
                    {
                        ddAutoReturnStatus.Visible = chkAutoReturn.Visible = true;
                        chkAutoReturn.Checked = IsAutoReturn;
                        // Passing true makes [Previous Status], with tag 0, the first item in the
                        // list.
                        Fill(ddAutoReturnStatus, getAvailableStatusesResult.Tables[0], "Status", "StatusSys", "ColorCode", RadioRibbonCollectionAutoRetStatus, true);
                        foreach (RibbonDropDownItem item in ddAutoReturnStatus.Items)
                        {
                            RibbonItemsAutoRetStatus.Add(item);
                        }
                        RadioRibbonCollectionAutoRetStatus.RadionRibbonItems = RibbonItemsAutoRetStatus;

                        // Unlike Status, 0 is kept here because tag 0 is the [Previous Status]
                        // item; only a negative value falls back to the EntryPoint in status. For
                        // example, -1 becomes GetInStatusSys(), while 0 stays 0.
                        ReturnStatus = ReturnStatus >= 0 ? ReturnStatus : Globals.ThisAddIn.EntryPoint.GetInStatusSys();
                        foreach (RibbonDropDownItem item in ddAutoReturnStatus.Items)
                        {
                            if (Convert.ToInt32(item.Tag) == ReturnStatus)
                            {
                                ddAutoReturnStatus.SelectedItem = item;

                                //because ddStatus.SelectedItemChanged(...) event is invoked before this line of code is executed(RibbionDDItem vs RadioRibbonCollection), we have to update RadioRCI manualy !
                                RadioRibbonCollectionAutoRetStatus.WhoIsChecked = Convert.ToInt32(item.Tag);
                                ddAutoReturnStatus.Image = RadioRibbonCollectionAutoRetStatus.SelectedImage;

                                ReturnStatus = Convert.ToInt32(item.Tag);
                            }
                        }
                        // With no match, the first item is selected and ReturnStatus follows it;
                        // in a non-empty list that item is [Previous Status].
                        if (ddAutoReturnStatus.Items.Count > 0 && (ddAutoReturnStatus.SelectedItem == null || Convert.ToInt32(ddAutoReturnStatus.SelectedItem.Tag) != ReturnStatus))
                        {
                            ddAutoReturnStatus.SelectedItemIndex = 0;
                            ReturnStatus = Convert.ToInt32(ddAutoReturnStatus.SelectedItem.Tag);
                            RadioRibbonCollectionAutoRetStatus.WhoIsChecked = ReturnStatus;
                            ddAutoReturnStatus.Image = RadioRibbonCollectionAutoRetStatus.SelectedImage;
                        }

                        // Applies IsAutoReturn and the enable rules, then saves, the same way
                        // chkSync_Click does for sync.
                        chkAutoReturn_Click(sender, null);
                    }
                    else
                        ddAutoReturnStatus.Visible = chkAutoReturn.Visible = false;

                    // Saves once after both branches, so every successful load writes back the
                    // settings it resolved, including fallback statuses.
                    SaveEBRibbonData();
                }
            }
            catch (Exception eX)
            {
                // Disables every control; a failure while doing so is ignored so that the original
                // error is still shown.
                try { HandleControls(false); } catch { }
                AdvMessageBox.Show(eX, "EIOBoard Error");
            }
            // Reached after success or after a caught error, but not after the cancelled return.
            isLoaded = true;
        }

        /// <summary>
        /// Runs on the worker thread. It reads the entry ID, recurrence state and start time from
        /// the item, using "not recurring" and the current time when no item is set. It then fills
        /// the status table and the stored settings through out parameters, which
        /// RunWorkerCompleted reads.
        /// </summary>
        void bwLoader_DoWork(object sender, DoWorkEventArgs e)
        {
            if (Globals.ThisAddIn.EntryPoint != null)
            {
                string eID = currentItem != null ? currentItem.EntryID : null;
                int rS = currentItem != null ? (int)currentItem.RecurrenceState : (int)Outlook.OlRecurrenceState.olApptNotRecurring;
                DateTime dtStart = currentItem != null ? currentItem.Start : DateTime.Now;
                
                // A null entry ID is sent as an empty string.
                if (eID == null) eID = "";
                Globals.ThisAddIn.EntryPoint.GetStatus(out getAvailableStatusesResult);
                Globals.ThisAddIn.EntryPoint.GetEBRibbonData(eID, rS, dtStart, out IsSync, out IsAutoReturn, out Status, out ReturnStatus);
            }
        }
        #endregion

        
        #region Helper Methods
        /// <summary>
        /// Reapplies the enable rules using chkSync's current Enabled state, so controls that are
        /// disabled stay disabled.
        /// </summary>
        void HandleControls()
        {
            HandleControls(chkSync.Enabled);
        }

        /// <summary>
        /// With true, chkSync is enabled, chkAutoReturn and ddStatus follow chkSync.Checked, and
        /// ddAutoReturnStatus needs chkAutoReturn both checked and enabled. For example, with sync
        /// checked and auto return unchecked, ddStatus and chkAutoReturn are on and
        /// ddAutoReturnStatus is off. With false, all four are disabled. Either way it returns
        /// early if the controls were never built, and the spacer label's visibility follows
        /// chkAutoReturn.
        /// </summary>
        void HandleControls(bool enable)
        {           
            if(enable)
            {                            
                if (chkSync == null) return;
                chkSync.Enabled = true;
                chkAutoReturn.Enabled = chkSync.Checked;
                ddStatus.Enabled = chkSync.Checked && chkSync.Enabled;
                ddAutoReturnStatus.Enabled = chkAutoReturn.Checked && chkAutoReturn.Enabled;                
            }
            else
            {                
                if (chkSync == null) return;
                chkSync.Enabled = false;
                chkAutoReturn.Enabled = false;
                ddAutoReturnStatus.Enabled = false;
                ddStatus.Enabled = false; 
            }
            this.lblAdjustPositions.Visible = chkAutoReturn.Visible;
        }

        /// <summary>
        /// Clears cb and the collection's colors, then adds one item per row. Each item takes its
        /// label from ColumnName, its tag from ColumnValue, and its image from the ColumnBackColor
        /// hex value or white. Colors are added in item order, so index i of
        /// RadionRibbonItemsColors belongs to item i. Null or empty data leaves both lists empty.
        /// </summary>
        public static void Fill(RibbonDropDown cb, DataTable data, string ColumnName, string ColumnValue, string ColumnBackColor, RadioRibbonItemsCollection RadioRibbonCollection, bool addPrevStatus)
        {
            // Stays -1, so no image drawn here is checked, and WhoIsChecked marks the selection
            // later; for example, tag 3 compared with -1 gives an unchecked image.
            int selected = -1;
            if (cb == null)
                throw new NullReferenceException("Invalid RibbonComboBox");
            cb.Items.Clear();
            RadioRibbonCollection.RadionRibbonItemsColors.Clear();
            if (data != null && data.Rows.Count > 0)
            {
                DataColumn Name = ColumnName == null ? null : data.Columns[ColumnName];
                DataColumn Value = ColumnValue == null ? null : data.Columns[ColumnValue];
                DataColumn BgColor = ColumnBackColor == null ? null : data.Columns[ColumnBackColor];

                RibbonDropDownItem item;
                Color c;
                // The optional first item has tag 0 and a white image, and both lists get it
                // before the rows so their indexes stay aligned.
                if (addPrevStatus)
                {
                    item = new RibbonDropDownItem();
                    item.Label = "[Previous Status]";
                    item.ScreenTip = item.Label;
                    item.Tag = 0;
                    c = Color.White;

                    item.Image = CydeDor.DataAccess.DAStatus.GenerateImage(c, Convert.ToInt32(item.Tag) == selected);
                    RadioRibbonCollection.RadionRibbonItemsColors.Add(c);
                    cb.Items.Add(item);
                }

                foreach (DataRow row in data.Rows)
                {
                    item = new RibbonDropDownItem();
                    item.Label = row[Name] as string;
                    item.ScreenTip = item.Label;

                    // Without a value column the tag stays null, and Convert.ToInt32 on a null
                    // object yields 0.
                    if (Value != null)
                        item.Tag = row[Value];

                    if (BgColor != null)
                        c = ExtendedGraphics.GetColorFromHex(row[BgColor].ToString());
                    else
                        c = Color.White;
                    
                    item.Image = CydeDor.DataAccess.DAStatus.GenerateImage(c, Convert.ToInt32(item.Tag) == selected);
                    RadioRibbonCollection.RadionRibbonItemsColors.Add(c);
                    cb.Items.Add(item);
                }
            }
        }
        #endregion

        /// <summary>
        /// Copies the checkbox into IsSync, updates the enable state and saves; errors are shown in
        /// a message box.
        /// </summary>
        void chkSync_Click(object sender, RibbonControlEventArgs e)
        {
            try
            {
                IsSync = chkSync.Checked;
                HandleControls();
                SaveEBRibbonData();
            }
            catch (Exception eX)
            {
                AdvMessageBox.Show(eX, "EIOBoard Error");
            }
        }

        void chkAutoReturn_Click(object sender, RibbonControlEventArgs e)
        {
            try
            {
                IsAutoReturn = chkAutoReturn.Checked;
                HandleControls();
                SaveEBRibbonData();
            }
            catch (Exception eX)
            {
                AdvMessageBox.Show(eX, "EIOBoard Error");
            }
        }

        /// <summary>
        /// Stores the new tag in Status, repaints the images so the new item looks checked, and
        /// saves.
        /// </summary>
        void ddStatus_SelectionChanged(object sender, RibbonControlEventArgs e)
        {
            try
            {
                Status = Convert.ToInt32(ddStatus.SelectedItem.Tag);

                RadioRibbonCollectionStatus.WhoIsChecked = Convert.ToInt32(ddStatus.SelectedItem.Tag);
                ddStatus.Image = RadioRibbonCollectionStatus.SelectedImage;

                SaveEBRibbonData();
            }
            catch (Exception eX)
            {
                AdvMessageBox.Show(eX, "EIOBoard Error");
            }
        }

        /// <summary>
        /// Same steps as the status handler, applied to ReturnStatus and the auto-return
        /// collection.
        /// </summary>
        void ddAutoReturnStatus_SelectionChanged(object sender, RibbonControlEventArgs e)
        {
            try
            {
                ReturnStatus = Convert.ToInt32(ddAutoReturnStatus.SelectedItem.Tag);

                RadioRibbonCollectionAutoRetStatus.WhoIsChecked = Convert.ToInt32(ddAutoReturnStatus.SelectedItem.Tag);
                ddAutoReturnStatus.Image = RadioRibbonCollectionAutoRetStatus.SelectedImage;

                SaveEBRibbonData();
            }
            catch (Exception eX)
            {
                AdvMessageBox.Show(eX, "EIOBoard Error");
            }
        }

        /// <summary>
        /// Ordinary save, which may write back to the appointment item once loading has finished.
        /// </summary>
        void SaveEBRibbonData()
        {
            SaveEBRibbonData(false);
        }

        /// <summary>
        /// Reads the entry ID, recurrence state and start time from the current item; a
        /// COMException during the read forces IsSync to false, so this save sends sync off. When
        /// EnableAppointmentRibbon is false, sync is always sent as false. Otherwise auto return is
        /// sent only when future status updates are allowed. Nothing is sent without an EntryPoint.
        /// AppDomainUnloadedException is traced, and other exceptions reach the caller.
        /// </summary>
        void SaveEBRibbonData(bool isClosing)
        {
            try
            {
                int rS = (int)Outlook.OlRecurrenceState.olApptNotRecurring;
                DateTime dtStart = DateTime.Now;
                if (Globals.ThisAddIn.EntryPoint != null)
                {
                    try
                    {
                        EntryID = currentItem != null ? currentItem.EntryID : null;
                        rS = (currentItem != null) ? (int)currentItem.RecurrenceState : (int)Outlook.OlRecurrenceState.olApptNotRecurring;
                        dtStart = currentItem != null ? currentItem.Start : DateTime.Now;
                    }
                    catch (COMException eX)
                    {
                        Trace.WriteLine(AdvMessageBox.PrintExceptionRec(eX));
                        IsSync = false;
                    }

                    if (EntryID == null) EntryID = "";

                    if (Globals.ThisAddIn.EntryPoint.EnableAppointmentRibbon())
                    {
                        Globals.ThisAddIn.EntryPoint.SetEBRibbonData(
                            EntryID,
                            rS,
                            dtStart,
                            IsSync,
                            Globals.ThisAddIn.EntryPoint.AllowAutoFutureStatusUpdate() ?
                                IsAutoReturn : false,
                            Status,
                            ReturnStatus
                            );
                    }
                    else
                    {
                        Globals.ThisAddIn.EntryPoint.SetEBRibbonData(EntryID, rS, dtStart, false, IsAutoReturn, Status, ReturnStatus);
                    }

                    // Skipped before loading has finished and while closing; the assignment writes
                    // back the same value.
                    if (isLoaded && !isClosing)
                        currentItem.BillingInformation = currentItem.BillingInformation; //trick ribbon update
                }
            }
            catch (AppDomainUnloadedException e)
            {
                Trace.WriteLine(AdvMessageBox.PrintExceptionRec(e));
            }
        }
    }
}
