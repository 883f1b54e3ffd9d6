/*
 * Shows a date-filtered history of tag locations for one contact or resource in a grid, running
 * the database query on a BackgroundWorker so the UI stays responsive. A caller passes an entity
 * key and tag type to LoadLocationHistory. These go into fields that the worker thread reads along
 * with the two date pickers, and the Show button reruns the same load with the stored values. If a
 * load is requested while the worker is busy, the running job is cancelled and a flag makes the
 * completion handler start a fresh one instead of showing stale results. Completed results bind
 * the first table to the grid, which keeps only the tag, location and date columns visible.
 */
using GlobalLibrary;
using HelperLibrary;
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;

namespace CydeDor.ContactDetails
{
    public partial class LocationHistoryUC : UserControl
    {
        // tag type[contact tags or resource tags]
        private Location.TagTypeItem tagType;

        // resource/contact sys
        private int entitySys;

        // flag to check if the background worker need to rerun
        private bool reRunBWLoadData;

        public LocationHistoryUC()
        {
            InitializeComponent();

            #region Check if in design mode.

            // Skipping setup when settings are null avoids dereferencing DASettings for the
            // alternate row color below; the pickers and grid keep their defaults.
            if (DesignMode || EIOBoardData.DASettings == null)
                return;

            #endregion Check if in design mode.

            try
            {
                // Round-tripping through ToShortDateString strips the time. At 15:30 on the 10th,
                // From becomes the 3rd at 00:00 and To becomes the 10th at 00:00.
                this.dateTimePickerFromDate.Value = Convert.ToDateTime(DateTime.Now.ToShortDateString()).AddDays(-7);
                this.dateTimePickerToDate.Value = Convert.ToDateTime(DateTime.Now.ToShortDateString());

                #region Set the main grid.

                this.dataGridViewLocationHistory.DefaultCellStyle.SelectionBackColor = dataGridViewLocationHistory.AlternatingRowsDefaultCellStyle.SelectionBackColor = Color.Blue;
                dataGridViewLocationHistory.DefaultCellStyle.BackColor = Global.BoardGridFirstColor;
                dataGridViewLocationHistory.AlternatingRowsDefaultCellStyle.BackColor = EIOBoardData.DASettings.AlternateRowColor;

                #endregion Set the main grid.
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex);
            }
        }

        public void LoadLocationHistory(int entitySys, Location.TagTypeItem tagType)
        {
            #region Check if there is a resourSys

            // A zero key means no entity, so the grid keeps its current rows and no load starts;
            // tagType is only stored for nonzero keys.
            if (entitySys == 0)
            {
                return;
            }
            else
            {
                this.tagType = tagType;
            }
            // Clearing the binding before the async load makes the old rows disappear while the
            // new query runs.
            dataGridViewLocationHistory.DataSource = null;

            #endregion Check if there is a resourSys

            #region Give value to the variables

            this.entitySys = entitySys;

            #endregion Give value to the variables

            #region Run the background worker.

            RunBWLoadData();

            #endregion Run the background worker.
        }

        private void OnDataLoadedFromDB(DataSet dsTemp)
        {
            // A null or table-less DataSet leaves the grid empty. DateCreated is moved to display
            // position 0 so the date column shows first.
            if (dsTemp != null && dsTemp.Tables.Count > 0)
            {
                dataGridViewLocationHistory.DataSource = dsTemp.Tables[0];

                for (int i = 0; i < dataGridViewLocationHistory.Columns.Count; i++)
                {
                    if (dataGridViewLocationHistory.Columns[i].Name == "TagID")
                    {
                        dataGridViewLocationHistory.Columns[i].HeaderText = "Tag";
                    }
                    else if (dataGridViewLocationHistory.Columns[i].Name == "LocationName")
                    {
                        dataGridViewLocationHistory.Columns[i].HeaderText = "Location";
                    }
                    else if (dataGridViewLocationHistory.Columns[i].Name == "DateCreated")
                    {
                        dataGridViewLocationHistory.Columns[i].HeaderText = "Date";
                        dataGridViewLocationHistory.Columns[i].DisplayIndex = 0;
                    }
                    else
                    {
                        dataGridViewLocationHistory.Columns[i].Visible = false;
                    }
                }
                dataGridViewLocationHistory.ClearSelection();
            }
        }

        private void RunBWLoadData()
        {
            // Nothing loads while no session is logged in.
            if (!EIOBoardData.IsLoggedIn())
                return;

            #region if the b.w is busy cancel it

            // Only one run can be active. Instead of queuing, the current run is cancelled and a
            // flag tells bWorker_RunWorkerCompleted to start a new one using the latest fields.
            if (bWorker.IsBusy)
            {
                if (!bWorker.CancellationPending)
                    bWorker.CancelAsync();
                reRunBWLoadData = true;
            }
            else
            {
                bWorker.RunWorkerAsync();
                UseWaitCursor = true;
            }

            #endregion if the b.w is busy cancel it
        }

        private void bWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // Proceeds when logged in or when the connection was lost; any other logged-out state
            // leaves Result null, so nothing is bound.
            if (!EIOBoardData.IsLoggedIn() && EIOBoardData.SessionStatus != ApplicationSessionStatus.ConnectionLost)
                return;

            // Picker values are read on the UI thread through Invoke. One day is added to To so
            // the whole chosen day is included: picking the 10th sends the 11th at 00:00 as
            // ToDate.
            DateTime fromDate = (DateTime)Invoke(new InterfaceInvoker(() => { return dateTimePickerFromDate.Value; }));
            DateTime toDate = (DateTime)Invoke(new InterfaceInvoker(() => { return dateTimePickerToDate.Value.AddDays(1); }));

            // Checking cancellation here skips a database call whose result would be discarded.
            if (bWorker.CancellationPending) { e.Cancel = true; return; }
            DataSet dsLocation;

            ArrayList<Item> sP = new ArrayList<HelperLibrary.Item>();
            sP.Add(new Item("FromDate", fromDate));
            sP.Add(new Item("ToDate", toDate));
            // CONTACT_TAG queries by ContactSys; every other tag type queries by ResourceSys.
            if (tagType == CydeDor.Location.TagTypeItem.CONTACT_TAG)
            {
                sP.Add(new Item("ContactSys", entitySys));
                dsLocation = EIOBoardData.DABoard.GetContactTagHistories(sP);
            }
            else
            {
                sP.Add(new Item("ResourceSys", entitySys));
                dsLocation = EIOBoardData.DABoard.GetResourceTagHistories(sP);
            }

            e.Result = dsLocation;

            if (bWorker.CancellationPending) { e.Cancel = true; return; }
        }

        private void bWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                if (IsDisposed)
                    return;

                // Touches controls, so it re-posts itself to the UI thread when raised elsewhere.
                if (InvokeRequired) { BeginInvoke(new RunWorkerCompletedEventHandler(bWorker_RunWorkerCompleted), sender, e); return; }
                UseWaitCursor = false;

                // An error is shown first; otherwise a pending rerun starts a new load and drops
                // this result; otherwise a non-cancelled result is bound.
                if (e.Error != null)
                {
                    AdvMessageBoxExt.Show(e.Error);
                }
                else if (reRunBWLoadData)
                {
                    reRunBWLoadData = false;
                    RunBWLoadData();
                }
                else if (!e.Cancelled)
                {
                    if (e.Result != null)
                        OnDataLoadedFromDB(e.Result as DataSet);
                }
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex);
            }
        }

        private void btnShow_Click(object sender, EventArgs e)
        {
            LoadLocationHistory(entitySys, tagType);
        }

        private void dataGridViewLocationHistory_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            DataGridViewRow item = dataGridViewLocationHistory.Rows[e.RowIndex];

            // Rows with a non-empty UpdatedByUserSys value are painted yellow; the column is
            // hidden by OnDataLoadedFromDB but its cells are still readable here.
            if (item.Cells["UpdatedByUserSys"].Value != null && !string.IsNullOrEmpty(item.Cells["UpdatedByUserSys"].Value.ToString()))
            {
                item.DefaultCellStyle.BackColor = Color.Yellow;
            }
        }
    }
}
