/*
 * Shows one person's status changes in a list, PageSize rows at a time. LoadStatusHistory stores
 * the person and reads page 1. Refresh reads page 1 again, and More reads the page after
 * pageNumber, so the buttons depend on contactSys and pageNumber as shared state. Each DataRow
 * becomes a list item through Item, which formats the dates with Date and colours the status cell.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using CydeDor.DataAccess;
using GlobalLibrary;

namespace CydeDor
{
    /// <summary>
    /// A person's status changes, newest first (status, when, returning, comment, location), read
    /// a page at a time through DABoard.GetStatusHistory; "More" reads the next page.
    /// </summary>
    public class StatusHistoryUC : UserControl
    {
        /// <summary>Rows read per page.</summary>
        public const int PageSize = 50;

        private ListView lvHistory;
        private Button btnMore;
        private Button btnRefresh;
        private int contactSys;
        private int pageNumber;

        public StatusHistoryUC()
        {
            // The columns are added in the same order as the five strings Item builds for each
            // row, so adding or moving a column here needs the same change there.
            this.lvHistory = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true, HideSelection = false };
            this.lvHistory.Columns.Add("Status", 130);
            this.lvHistory.Columns.Add("Changed", 130);
            this.lvHistory.Columns.Add("Returning", 130);
            this.lvHistory.Columns.Add("Comment", 220);
            this.lvHistory.Columns.Add("Location", 120);
            FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 30, FlowDirection = FlowDirection.RightToLeft };
            this.btnRefresh = new Button { Text = "Re&fresh", Size = new Size(75, 24) };
            // Refresh starts over from page 1, which clears the list; More appends the page after
            // the last one read.
            this.btnRefresh.Click += (s, e) => this.LoadPage(1);
            // More stays disabled until a full page has been read.
            this.btnMore = new Button { Text = "&More", Size = new Size(75, 24), Enabled = false };
            this.btnMore.Click += (s, e) => this.LoadPage(this.pageNumber + 1);
            buttons.Controls.Add(this.btnRefresh);
            buttons.Controls.Add(this.btnMore);
            this.Controls.Add(this.lvHistory);
            this.Controls.Add(buttons);
            this.Name = "StatusHistoryUC";
            this.Size = new Size(600, 400);
        }

        /// <summary>The organisation of the person shown.</summary>
        public int OrganizationSys { get; private set; }

        /// <summary>The kind of person shown (user, patient, visitor…).</summary>
        public UserTypes UserType { get; private set; }

        /// <summary>
        /// Shows the newest status changes of a person.
        /// </summary>
        public void LoadStatusHistory(int contactSys, int organizationSys, UserTypes userType)
        {
            // The person has to be stored before LoadPage runs, because LoadPage reads contactSys.
            // The organisation and user type are not used by the loading in this class.
            this.contactSys = contactSys;
            this.OrganizationSys = organizationSys;
            this.UserType = userType;
            this.LoadPage(1);
        }

        private void LoadPage(int page)
        {
            // Nothing is read in the designer, before the data layer exists, or while no person is
            // loaded (contactSys 0). So Refresh before LoadStatusHistory does nothing.
            if (this.DesignMode || EIOBoardData.DABoard == null || this.contactSys == 0)
                return;
            try
            {
                DataSet ds = EIOBoardData.DABoard.GetStatusHistory(this.contactSys, null, page, PageSize);
                // Page 1 replaces the list, and later pages are appended below the rows already
                // shown.
                if (page == 1)
                    this.lvHistory.Items.Clear();
                int count = 0;
                if (ds != null && ds.Tables.Count > 0)
                {
                    this.lvHistory.BeginUpdate();
                    foreach (DataRow row in ds.Tables[0].Rows)
                    {
                        this.lvHistory.Items.Add(this.Item(row));
                        count++;
                    }
                    this.lvHistory.EndUpdate();
                }
                // pageNumber moves only after the read succeeds, so after an error More asks for
                // the same page again.
                this.pageNumber = page;
                // A full page means more rows may follow: 50 rows leave More enabled, and 37
                // disable it. When the total is an exact multiple of 50, the last click reads an
                // empty page and only then disables More.
                this.btnMore.Enabled = count == PageSize;
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex, "Status History");
            }
        }

        private ListViewItem Item(DataRow row)
        {
            string location = string.Empty;
            // LocationSys is optional in the result; a missing or null value leaves the Location
            // cell empty.
            if (row.Table.Columns.Contains("LocationSys") && row["LocationSys"] != DBNull.Value)
                location = DALocation.CurrentObject.NameBySys(Convert.ToInt32(row["LocationSys"]));
            ListViewItem item = new ListViewItem(new string[] {
                Convert.ToString(row["Status"]), Date(row, "ActionDate"), Date(row, "DateReturning"), Convert.ToString(row["Comment"]), location });
            if (row.Table.Columns.Contains("ColorCode") && row["ColorCode"] != DBNull.Value)
            {
                // Without this, the item's own style would override the colour given to the first
                // sub-item.
                item.UseItemStyleForSubItems = false;
                // The stored colour's alpha byte is replaced with 255, so a value whose top byte
                // is 0 still paints an opaque status cell instead of a transparent one.
                item.SubItems[0].BackColor = Color.FromArgb(255, Color.FromArgb(Convert.ToInt32(row["ColorCode"])));
            }
            return item;
        }

        private static string Date(DataRow row, string column)
        {
            // A missing or null column gives an empty cell; other values show in the current
            // culture's short date and time ("g").
            return row.Table.Columns.Contains(column) && row[column] != DBNull.Value ? Convert.ToDateTime(row[column]).ToString("g") : string.Empty;
        }
    }
}
