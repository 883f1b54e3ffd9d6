using System;
using System.Data;
using System.Windows.Forms;

using GlobalLibrary;

namespace CydeDor
{
    /// <summary>
    /// The members of the board that its other parts call and that no part declared: the two
    /// search-changed handlers, the loaders of the customer, guest and work list views, and the
    /// switches of the wait-time and age counters.
    /// </summary>
    public partial class BoardUC : AsyncLoadDataUControl
    {
        private void guestSearchUC_SearchChanged(object sender, EventArgs e)
        {
            try
            {
                // Any change to the guest search criteria forces a grid refresh.
                this.RefreshGrid(true);
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex, "Workplace Error");
            }
        }

        private void customerSearchUC_SearchChanged(object sender, EventArgs e)
        {
            try
            {
                // Any change to the customer search criteria forces a grid refresh.
                this.RefreshGrid(true);
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex, "Workplace Error");
            }
        }

        /// <summary>
        /// Shows or hides the search pane (convert: toggle the setting first) in its current
        /// orientation.
        /// </summary>
        public void ShowSearchPane(bool convert)
        {
            ShowSearchPane(convert, null);
        }

        /// <summary>
        /// reloadData starts the customer loader (or asks a running one for another pass);
        /// otherwise the customers it loaded are shown in the customer grid.
        /// </summary>
        private void LoadCustomers(bool reloadData)
        {
            if (reloadData)
            {
                RunLoader(bwLoadCustomers, ref reRunBWLoadCustomers);
                return;
            }

            dataGridViewCustomers.SuspendLayout();
            try
            {
                dataGridViewCustomers.Rows.Clear();
                if (customers == null)
                    return;
                foreach (UserInfo customer in customers)
                {
                    int index = dataGridViewCustomers.Rows.Add(
                        customer.CustomerAccountName,
                        customer.GetFullName(),
                        customer.UserType,
                        customer.Ext,
                        customer.Status,
                        customer.GetReturningDate(null),
                        customer.GetReturningTime(null),
                        customer.GetComment());
                    dataGridViewCustomers.Rows[index].Tag = customer;
                }
            }
            finally
            {
                dataGridViewCustomers.ResumeLayout();
            }
        }

        /// <summary>
        /// reloadData starts the guest loader (or asks a running one for another pass); otherwise
        /// the guests it loaded, with their question answers, are shown in the guest grid.
        /// </summary>
        private void LoadGuests(bool reloadData)
        {
            if (reloadData)
            {
                RunLoader(bwLoadGuests, ref reRunBWLoadGuests);
                return;
            }

            dataGridViewGuests.DataSource = (dsGuests != null && dsGuests.Tables.Count > 0) ? dsGuests.Tables[0] : null;
        }

        /// <summary>
        /// Shows the loaded work list in its grid. reloadData asks the work list loader for new
        /// data first, when one is attached to bwLoadWorkLists.
        /// </summary>
        private void LoadWorkItems(bool reloadData)
        {
            if (reloadData && RunLoader(bwLoadWorkLists, ref reRunBWLoadWorkLists))
                return;

            datagridViewWorkLists.DataSource = (dsWorkLists != null && dsWorkLists.Tables.Count > 0) ? dsWorkLists.Tables[0] : null;
        }

        /// <summary>
        /// Starts worker, or, while it is busy, sets reRun so it makes one more pass. Returns false
        /// when the worker can't run (no user logged in).
        /// </summary>
        private bool RunLoader(System.ComponentModel.BackgroundWorker worker, ref bool reRun)
        {
            if (!EIOBoardData.IsLoggedIn())
                return false;
            if (worker.IsBusy)
                reRun = true;
            else
                worker.RunWorkerAsync();
            return true;
        }

        /// <summary>
        /// The wait-time counter runs only while the board shows the waiting time column.
        /// </summary>
        private void EnableWaitTimeCounter()
        {
            timerWaitTimeCounter.Enabled = IsStandardColumnShown(StandardColumns.CurrentWaitingTime);
        }

        /// <summary>
        /// The age counter runs only while the board shows the age column.
        /// </summary>
        private void EnableAgeCounter()
        {
            timerAgeCounter.Enabled = IsStandardColumnShown(StandardColumns.Age);
        }

        private bool IsStandardColumnShown(StandardColumns column)
        {
            string name = GetStandardColumnText(column);
            return !string.IsNullOrEmpty(name) && dgvUserStatuses.Columns.Contains(name) && dgvUserStatuses.Columns[name].Visible;
        }

        /// <summary>
        /// Whether the guest search has to compute the waiting time: true until the guest grid
        /// has columns, then as long as its WaitTime column is visible.
        /// </summary>
        private bool IsWaitTimeColumnVisibleInGuestView
        {
            get
            {
                if (dataGridViewGuests.Columns.Count == 0)
                    return true;
                DataGridViewColumn column = dataGridViewGuests.Columns["WaitTime"];
                return column != null && column.Visible;
            }
        }
    }
}
