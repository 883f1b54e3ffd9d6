/*
 * Lists the organisation's current resources, showing whether an event occupies each one now,
 * until when, and its next booking today. LoadResources(true) starts a BackgroundWorker that
 * reloads resources and today's events off the UI thread; the completed handler stores both lists
 * and ShowResources fills the grid from them. Because the lists are kept, LoadResources(false) can
 * redraw against the current time without a query. Each grid row carries its BDResource as Tag,
 * which the double-click and context menu commands read.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using CydeDor.BasicData;
using CydeDor.DataAccess;
using HelperLibrary;

namespace CydeDor
{
    /// <summary>
    /// The board's Resources view: each resource of the organisation, whether an event holds it
    /// now (the event and until when) and its next booking today. The events are loaded on a
    /// worker; a double-click opens the resource's status history, the context menu its calendar.
    /// </summary>
    public class ResourcesAvailabilityUC : UserControl
    {
        private readonly AdvDataGridView dgvResources;
        private readonly BackgroundWorker bwLoad;
        /// <summary>
        /// Shared with the worker loop: set when a reload is requested during a run, so the loop
        /// loads once more instead of a second run starting.
        /// </summary>
        private bool reRun;
        /// <summary>
        /// Last loaded data, replaced together on the UI thread when a load completes; empty until
        /// then.
        /// </summary>
        private List<BDResource> resources = new List<BDResource>();
        private List<DataRow> events = new List<DataRow>();

        public ResourcesAvailabilityUC()
        {
            this.dgvResources = new AdvDataGridView
            {
                Name = "dgvResources",
                Dock = DockStyle.Fill,
                ReadOnly = true,
                AllowUserToAddRows = false,
                AllowUserToDeleteRows = false,
                RowHeadersVisible = false,
                SelectionMode = DataGridViewSelectionMode.FullRowSelect,
                AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill
            };
            this.dgvResources.Columns.Add("Resource", "Resource");
            this.dgvResources.Columns.Add("Availability", "Availability");
            this.dgvResources.Columns.Add("Event", "Current Event");
            this.dgvResources.Columns.Add("Until", "Until");
            this.dgvResources.Columns.Add("Next", "Next Booking");
            this.dgvResources.CellDoubleClick += this.dgvResources_CellDoubleClick;

            ContextMenuStrip menu = new ContextMenuStrip();
            menu.Items.Add("Status History", null, (s, e) => this.OpenHistory(this.SelectedResource));
            menu.Items.Add("Resource Calendar", null, (s, e) =>
            {
                BDResource resource = this.SelectedResource;
                if (resource != null)
                    EIOBoardData.OpenScheduleForm(new List<int> { resource.ResourceSys });
            });
            this.dgvResources.ContextMenuStrip = menu;
            this.Controls.Add(this.dgvResources);

            this.bwLoad = new BackgroundWorker { WorkerSupportsCancellation = true };
            this.bwLoad.DoWork += this.bwLoad_DoWork;
            this.bwLoad.RunWorkerCompleted += this.bwLoad_RunWorkerCompleted;
        }

        private BDResource SelectedResource
        {
            get { return this.dgvResources.CurrentRow != null ? this.dgvResources.CurrentRow.Tag as BDResource : null; }
        }

        /// <summary>
        /// reloadData loads the resources and today's events anew (on the worker); otherwise the
        /// loaded ones are shown again against the current time.
        /// </summary>
        public void LoadResources(bool reloadData)
        {
            if (reloadData)
            {
                if (!EIOBoardData.IsLoggedIn())
                    return;
                // RunWorkerAsync throws while the worker is busy, so a request during a load only
                // sets reRun.
                if (this.bwLoad.IsBusy)
                    this.reRun = true;
                else
                    this.bwLoad.RunWorkerAsync();
                return;
            }
            this.ShowResources();
        }

        /// <summary>Prints the view as the board prints its grids.</summary>
        public void Print()
        {
            this.dgvResources.Print(false, PrintPageOrientation.Landscape, "Workplace - Current Resources View", false, true, true, false);
        }

        private void bwLoad_DoWork(object sender, DoWorkEventArgs e)
        {
            do
            {
                // Cleared before loading, so a request arriving during this pass causes another
                // pass; e.Result is overwritten each pass, so only the last pass's lists reach the
                // grid.
                this.reRun = false;
                DAResource.CurrentObject.Reload(EIOBoardData.DABoard);
                // Only resources whose CurrentValue is true, ordered by name.
                List<BDResource> loadedResources = DAResource.CurrentObject.List.Where(r => r.CurrentValue).OrderBy(r => r.ResourceName).ToList();
                // Events from midnight today to midnight tomorrow.
                DataSet ds = EIOBoardData.DABoard.GetEvents(EIOBoardData.DABoard.CurrentUser.OrganizationSys, DateTime.Today, DateTime.Today.AddDays(1));
                List<DataRow> loadedEvents = ds != null && ds.Tables.Count > 0 ? ds.Tables[0].Rows.Cast<DataRow>().ToList() : new List<DataRow>();
                e.Result = new object[] { loadedResources, loadedEvents };
            }
            while (this.reRun && !this.bwLoad.CancellationPending);
        }

        private void bwLoad_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                // Nothing is shown if the control was disposed during the load or the run was
                // cancelled. Result is read only after Error is checked, because reading it after
                // a failure throws.
                if (this.IsDisposed || e.Cancelled)
                    return;
                if (e.Error != null)
                {
                    AdvMessageBoxExt.Show(e.Error);
                    return;
                }
                object[] result = (object[])e.Result;
                this.resources = (List<BDResource>)result[0];
                this.events = (List<DataRow>)result[1];
                this.ShowResources();
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex);
            }
        }

        private void ShowResources()
        {
            DateTime now = DateTime.Now;
            // The selection is remembered by key because clearing the rows drops it; the row for
            // the same resource is selected again below.
            int selectedSys = this.SelectedResource != null ? this.SelectedResource.ResourceSys : -1;
            this.dgvResources.SuspendLayout();
            try
            {
                this.dgvResources.Rows.Clear();
                foreach (BDResource resource in this.resources)
                {
                    // Events holding this resource according to ResourcesOf, sorted by start so
                    // each FirstOrDefault finds the earliest match. At 10:00 with bookings
                    // 09:00–11:00 and 13:00–14:00, the row reads In use until 11:00, next 13:00
                    // with that event's name. An event ending exactly now no longer counts as
                    // current.
                    List<DataRow> booked = this.events.Where(ev => EventWizard.ResourceWizardForm.ResourcesOf(ev).Contains(resource.ResourceSys)).OrderBy(Start).ToList();
                    DataRow current = booked.FirstOrDefault(ev => Start(ev) <= now && End(ev) > now);
                    DataRow next = booked.FirstOrDefault(ev => Start(ev) > now);
                    int index = this.dgvResources.Rows.Add(
                        resource.ResourceName,
                        current != null ? "In use" : "Available",
                        current != null ? current["EventName"] : string.Empty,
                        current != null ? End(current).ToShortTimeString() : string.Empty,
                        next != null ? string.Format("{0} {1}", Start(next).ToShortTimeString(), next["EventName"]) : string.Empty);
                    DataGridViewRow row = this.dgvResources.Rows[index];
                    row.Tag = resource;
                    // Occupied rows are dark red, free ones dark green.
                    row.DefaultCellStyle.ForeColor = current != null ? System.Drawing.Color.DarkRed : System.Drawing.Color.DarkGreen;
                    if (resource.ResourceSys == selectedSys)
                        row.Selected = true;
                }
            }
            finally
            {
                this.dgvResources.ResumeLayout();
            }
        }

        private static DateTime Start(DataRow ev)
        {
            return Convert.ToDateTime(ev["StartDateTime"]);
        }

        private static DateTime End(DataRow ev)
        {
            return Convert.ToDateTime(ev["EndDateTime"]);
        }

        private void dgvResources_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Header clicks have row index -1 and are ignored.
            if (e.RowIndex >= 0)
                this.OpenHistory(this.dgvResources.Rows[e.RowIndex].Tag as BDResource);
        }

        private void OpenHistory(BDResource resource)
        {
            if (resource != null)
                EIOBoardData.OpenResourceStatusHistoryForm(resource.ResourceSys, resource.ResourceName);
        }
    }
}
