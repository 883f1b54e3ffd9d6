/*
 * Loads the current user's watch list into a DataTable keyed by watched contact id and binds it to
 * a grid. Edits stay in the table's row states until Save sends them. The add dialog, the remove
 * button and the check box cells all change rows, and these changes reach EventChanged through
 * OnChanged. OnChanged stays quiet while the loading flag is set. Add and Save do nothing until
 * LoadWatch has filled the table, which OnLoad does once a user is logged in.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using CydeDor.DataAccess;
using CydeDor.Forms.Administration;
using HelperLibrary;

namespace CydeDor.Notifications
{
    /// <summary>
    /// The people whose status changes the logged-in user is alerted of (the status alerts
    /// watch): add people, remove them, and choose per person whether idle changes are ignored
    /// and whether the alert is given only once. Every edit raises EventChanged; Save stores the
    /// edits through DABoard.InsertUpdateNotifications.
    /// </summary>
    public class NotificationManagementUC : UserControl
    {
        private DataGridView dgvWatch;
        private Button btnAdd;
        private Button btnRemove;
        /// <summary>
        /// Its primary key on WatchedContactSys lets btnAdd_Click skip duplicates with Find, and
        /// makes adding one id twice throw.
        /// </summary>
        private DataTable watch;
        /// <summary>
        /// True for the whole of LoadWatch, so row events raised while filling and binding never
        /// raise EventChanged.
        /// </summary>
        private bool loading;

        /// <summary>Raised when the list was edited.</summary>
        public event EventHandler EventChanged;

        public NotificationManagementUC()
        {
            this.InitializeComponent();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // OnLoad also runs in the designer, and data access needs settings and a logged-in
            // user, so the list is read only when all of these hold; otherwise the table stays
            // null.
            if (!this.DesignMode && EIOBoardData.DASettings != null && EIOBoardData.IsLoggedIn())
                this.LoadWatch();
        }

        /// <summary>
        /// Reads the people watched.
        /// </summary>
        public void LoadWatch()
        {
            this.loading = true;
            try
            {
                // The table is new on every load, so reloading drops unsaved edits, and the
                // RowChanged handler below is attached to this table only.
                this.watch = NewTable();
                ArrayList<Item> items = new ArrayList<Item>();
                items.Add(new Item("ContactSys", EIOBoardData.DABoard.CurrentUser.ContactSys));
                DataSet ds = EIOBoardData.DABoard.GetNotifications(items);
                if (ds != null && ds.Tables.Count > 0)
                {
                    foreach (DataRow row in ds.Tables[0].Rows)
                    {
                        // If the server returns the same WatchedContactSys twice, Rows.Add throws
                        // against the primary key; the error goes to the message box in the catch
                        // and the grid is not rebound.
                        int contactSys = Convert.ToInt32(row["WatchedContactSys"]);
                        // A missing IgnoreIdle or OneTime column, or a null in one, reads as
                        // false; NameOf shows an unknown contact by its number.
                        this.watch.Rows.Add(contactSys, NameOf(contactSys),
                            row.Table.Columns.Contains("IgnoreIdle") && row["IgnoreIdle"] != DBNull.Value && Convert.ToBoolean(row["IgnoreIdle"]),
                            row.Table.Columns.Contains("OneTime") && row["OneTime"] != DBNull.Value && Convert.ToBoolean(row["OneTime"]));
                    }
                }
                // Marks the loaded rows Unchanged, so GetChanges in Save returns only edits made
                // after this point.
                this.watch.AcceptChanges();
                // Hooked after AcceptChanges so the load itself never counts as an edit; ticked
                // check boxes and added rows arrive here.
                this.watch.RowChanged += (s, e) => this.OnChanged();
                this.dgvWatch.DataSource = this.watch;
                this.dgvWatch.Columns["WatchedContactSys"].Visible = false;
                this.dgvWatch.Columns["Name"].ReadOnly = true;
                this.dgvWatch.Columns["Name"].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                this.dgvWatch.Columns["IgnoreIdle"].HeaderText = "Ignore idle";
                this.dgvWatch.Columns["OneTime"].HeaderText = "Once only";
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex, "Status Alerts");
            }
            finally
            {
                this.loading = false;
            }
        }

        /// <summary>
        /// Stores the edits: people added or changed are (re)added with their options, people
        /// removed are removed.
        /// </summary>
        public void Save()
        {
            if (this.watch == null)
                return;
            DataTable changes = this.watch.GetChanges();
            if (changes == null)
                return;
            int me = EIOBoardData.DABoard.CurrentUser.ContactSys;
            foreach (DataRow row in changes.Rows)
            {
                // A person added and removed again before saving was detached by Delete and never
                // shows up here; a person whose options changed is Modified and is sent as ADD
                // again.
                bool removed = row.RowState == DataRowState.Deleted;
                // A deleted row's Current version cannot be read, so its values are taken from the
                // Original version.
                DataRowVersion version = removed ? DataRowVersion.Original : DataRowVersion.Current;
                ArrayList<Item> items = new ArrayList<Item>();
                items.Add(new Item("Action", removed ? "REMOVE" : "ADD"));
                items.Add(new Item("ContactSys", me));
                items.Add(new Item("WatchedContactSys", row["WatchedContactSys", version]));
                items.Add(new Item("IgnoreIdle", Convert.ToBoolean(row["IgnoreIdle", version]) ? "1" : "0"));
                items.Add(new Item("OneTime", Convert.ToBoolean(row["OneTime", version]) ? 1 : 0));
                // One server call per changed row; if a call throws, the AcceptChanges below is
                // skipped and every edit stays pending for the next Save.
                EIOBoardData.DABoard.InsertUpdateNotifications(items);
            }
            this.watch.AcceptChanges();
        }

        private static DataTable NewTable()
        {
            DataTable table = new DataTable("Watch");
            table.Columns.Add("WatchedContactSys", typeof(int));
            table.Columns.Add("Name", typeof(string));
            table.Columns.Add("IgnoreIdle", typeof(bool));
            table.Columns.Add("OneTime", typeof(bool));
            table.PrimaryKey = new DataColumn[] { table.Columns["WatchedContactSys"] };
            return table;
        }

        private static string NameOf(int contactSys)
        {
            UserInfo user = DAUser.CurrentObject.FindByContactSys(contactSys);
            return user != null ? user.GetLastNameFirstName() : contactSys.ToString();
        }

        private void OnChanged()
        {
            if (!this.loading && this.EventChanged != null)
                this.EventChanged(this, EventArgs.Empty);
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            if (this.watch == null)
                return;
            using (SelectMultipleUsersForm form = new SelectMultipleUsersForm())
            {
                if (form.ShowDialog(this) != DialogResult.OK)
                    return;
                foreach (MapItem<int, UserInfo> item in form.SelectedUsers)
                {
                    int contactSys = item.Value.ContactSys;
                    // Skips the user's own id and anyone already listed.
                    if (contactSys == EIOBoardData.DABoard.CurrentUser.ContactSys || this.watch.Rows.Find(contactSys) != null)
                        continue;
                    // New people start with both options off; Rows.Add raises RowChanged and so
                    // EventChanged.
                    this.watch.Rows.Add(contactSys, item.Value.GetLastNameFirstName(), false, false);
                }
            }
        }

        private void btnRemove_Click(object sender, EventArgs e)
        {
            foreach (DataGridViewRow row in this.dgvWatch.SelectedRows)
            {
                DataRowView view = row.DataBoundItem as DataRowView;
                if (view != null)
                    view.Row.Delete();
            }
            // Delete raises RowDeleted, not the RowChanged that LoadWatch hooked, so the change is
            // reported here, once for the whole selection.
            this.OnChanged();
        }

        /// <summary>
        /// Docking is laid out from the last control added back to the first, so the title and the
        /// button strip take their edges and the grid, added first, fills what is left.
        /// </summary>
        private void InitializeComponent()
        {
            this.dgvWatch = new DataGridView
            {
                Dock = DockStyle.Fill, AllowUserToAddRows = false, AllowUserToDeleteRows = false, RowHeadersVisible = false,
                SelectionMode = DataGridViewSelectionMode.FullRowSelect, BackgroundColor = SystemColors.Window
            };
            // Check box edits are committed at once, so EventChanged comes with the click.
            this.dgvWatch.CurrentCellDirtyStateChanged += (s, e) =>
            {
                if (this.dgvWatch.IsCurrentCellDirty)
                    this.dgvWatch.CommitEdit(DataGridViewDataErrorContexts.Commit);
            };
            FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 30 };
            this.btnAdd = new Button { Text = "&Add...", Size = new Size(75, 24) };
            this.btnAdd.Click += this.btnAdd_Click;
            this.btnRemove = new Button { Text = "&Remove", Size = new Size(75, 24) };
            this.btnRemove.Click += this.btnRemove_Click;
            buttons.Controls.Add(this.btnAdd);
            buttons.Controls.Add(this.btnRemove);
            Label title = new Label { Dock = DockStyle.Top, Height = 18, Text = "Alert me when these people change status:" };
            this.Controls.Add(this.dgvWatch);
            this.Controls.Add(buttons);
            this.Controls.Add(title);
            this.Name = "NotificationManagementUC";
            this.Size = new Size(344, 256);
        }
    }
}
