using System;
using System.Windows.Forms;
using CydeDor.BasicData;
using CydeDor.DataAccess;
using HelperLibrary;

namespace CydeDor
{
    /// <summary>
    /// The board's work list search: the work item text and its status (the organisation's work
    /// item statuses). HandleControls fills the status list and enables the fields while a user is
    /// logged in.
    /// </summary>
    public class WorkListSearchUC : SearchPanelUC
    {
        private readonly TextBox tbWorkItem;
        private readonly ComboBox cbStatus;
        private bool loading;

        public WorkListSearchUC()
        {
            this.tbWorkItem = this.AddField("Work item:", new TextBox { Name = "tbWorkItem" });
            this.cbStatus = this.AddField("Status:", new ComboBox { Name = "cbStatus", DropDownStyle = ComboBoxStyle.DropDownList });
            this.cbStatus.Items.Add(new Item("(all)", null));
            this.cbStatus.SelectedIndex = 0;
            this.cbStatus.SelectedIndexChanged += (s, e) =>
            {
                if (!this.loading)
                    this.OnSearchChanged();
            };
        }

        /// <summary>The work item text searched for, or null.</summary>
        public string WorkItemName
        {
            get { return TextOrNull(this.tbWorkItem); }
        }

        /// <summary>The chosen work item status, or null for all.</summary>
        public int? WorkItemStatusTypeSys
        {
            get
            {
                Item item = this.cbStatus.SelectedItem as Item;
                return item != null && item.Tag != null ? Convert.ToInt32(item.Tag) : (int?)null;
            }
        }

        /// <summary>
        /// Fills the status list from the data layer (loading it once when empty) and enables the
        /// fields only while a user is logged in.
        /// </summary>
        public void HandleControls()
        {
            bool loggedIn = EIOBoardData.IsLoggedIn();
            this.pnlBody.Enabled = this.btnSearch.Enabled = this.btnClear.Enabled = loggedIn;
            if (!loggedIn)
                return;

            if (DAWorkItemStatus.CurrentObject.List.Count == 0)
                DAWorkItemStatus.CurrentObject.Reload(EIOBoardData.DABoard);

            int? selected = this.WorkItemStatusTypeSys;
            this.loading = true;
            try
            {
                this.cbStatus.BeginUpdate();
                this.cbStatus.Items.Clear();
                this.cbStatus.Items.Add(new Item("(all)", null));
                this.cbStatus.SelectedIndex = 0;
                foreach (BDWorkItemStatus status in DAWorkItemStatus.CurrentObject.List)
                {
                    int index = this.cbStatus.Items.Add(new Item(status.WorkItemStatusTypeName, status.WorkItemStatusTypeSys));
                    if (status.WorkItemStatusTypeSys == selected)
                        this.cbStatus.SelectedIndex = index;
                }
            }
            finally
            {
                this.cbStatus.EndUpdate();
                this.loading = false;
            }
        }

        protected override void ClearFields()
        {
            this.loading = true;
            this.tbWorkItem.Text = string.Empty;
            this.cbStatus.SelectedIndex = 0;
            this.loading = false;
        }
    }
}
