/*
 * Lists one organisation's payroll types in a list box bound to a DataTable. The selected type is
 * edited in a form with a name, an export header, seven weekday boxes and a checked list of the
 * organisation's statuses. Setting OrganizationSys reloads everything, and edits made while the
 * loading flag is clear mark the tab as editing. Save checks the form, writes the type, writes its
 * statuses under the key it got back, then reloads with that key selected. Delete writes the
 * stored row with the final flag false and reloads with nothing selected.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using CydeDor.BasicData;
using CydeDor.DataAccess;
using CydeDor.UserControls.Administration;
using GlobalLibrary;
using HelperLibrary;

namespace CydeDor.Forms.Administration.AdministrationUC
{
    /// <summary>
    /// The organisation's payroll types (eb_GetPayrollTypes): each with its name, export header,
    /// the statuses whose time it counts and the weekdays it counts. New, Save
    /// (eb_InsertUpdatePayrollTypes, then its statuses) and Delete. The export templates give
    /// their time cards these payroll types.
    /// </summary>
    public partial class PayrollTypesUC : UserControl, IAdministrationTab
    {
        private int organizationSys = -1;
        private bool isEditing;
        /// <summary>
        /// Set while the code fills the controls, so the selection and change handlers raised by
        /// that filling neither mark an edit nor show a row twice.
        /// </summary>
        private bool loading;
        /// <summary>
        /// The weekday boxes in Sunday-to-Saturday order; index i pairs with the i-th Include
        /// column in ShowPayrollType and with the i-th flag sent on save.
        /// </summary>
        private CheckBox[] weekdays;

        public PayrollTypesUC()
        {
            InitializeComponent();
            weekdays = new CheckBox[] { chkSunday, chkMonday, chkTuesday, chkWednesday, chkThursday, chkFriday, chkSaturday };
        }

        /// <summary>
        /// The organisation whose payroll types are listed; setting it reads them.
        /// </summary>
        public int OrganizationSys
        {
            get { return organizationSys; }
            set
            {
                organizationSys = value;
                LoadPayrollTypes(null);
            }
        }

        /// <summary>
        /// True while a change is not saved.
        /// </summary>
        public bool IsEditing
        {
            get { return isEditing; }
        }

        private DataRow SelectedRow
        {
            get { return lbPayrollTypes.SelectedItem is DataRowView ? ((DataRowView)lbPayrollTypes.SelectedItem).Row : null; }
        }

        /// <summary>
        /// Reads the payroll types and the organisation's statuses and selects the payroll type
        /// with the key given (none: a new one).
        /// </summary>
        private void LoadPayrollTypes(int? selectPayrollTypeSys)
        {
            loading = true;
            clbStatuses.Items.Clear();
            // The status list is rebuilt first so ShowPayrollType can tick the statuses the chosen
            // type counts; only statuses of this organisation are offered.
            foreach (BDStatus status in DAStatus.CurrentObject.List.Where(s => s.OrganizationSys == organizationSys))
            {
                clbStatuses.Items.Add(status);
            }
            DataTable payrollTypes = EIOBoardData.DABoard.GetPayrollTypes(organizationSys).Tables[0];
            // Binding and selecting raise SelectedIndexChanged, which does nothing while loading
            // is set; the form is filled once at the end instead.
            lbPayrollTypes.DataSource = payrollTypes;
            // Clears any row the binding selected, so with no key, or a key that matches no row,
            // nothing stays selected and the form shows a new type.
            lbPayrollTypes.SelectedIndex = -1;
            foreach (DataRowView row in payrollTypes.DefaultView)
            {
                // With a null key this int-to-int? comparison is never true.
                if (Convert.ToInt32(row["PayrollTypeSys"]) == selectPayrollTypeSys)
                {
                    lbPayrollTypes.SelectedItem = row;
                }
            }
            loading = false;
            ShowPayrollType(SelectedRow);
        }

        private void ShowPayrollType(DataRow row)
        {
            loading = true;
            txtName.Text = row != null ? Convert.ToString(row["PayrollType"]) : string.Empty;
            txtExportHeader.Text = row != null ? Convert.ToString(row["ExportHeader"]) : string.Empty;
            string[] days = { "IncludeSunday", "IncludeMonday", "IncludeTuesday", "IncludeWednesday", "IncludeThursday", "IncludeFriday", "IncludeSaturday" };
            for (int i = 0; i < weekdays.Length; i++)
            {
                // A new type (row null) starts with all seven days ticked; otherwise each box
                // takes its column, e.g. IncludeSaturday false leaves chkSaturday clear.
                weekdays[i].Checked = row == null || Convert.ToBoolean(row[days[i]]);
            }
            List<int> counted = new List<int>();
            if (row != null)
            {
                foreach (DataRow status in EIOBoardData.DABoard.GetPayrollTypeStatuses(Convert.ToInt32(row["PayrollTypeSys"])).Tables[0].Rows)
                {
                    counted.Add(Convert.ToInt32(status["StatusSys"]));
                }
            }
            for (int i = 0; i < clbStatuses.Items.Count; i++)
            {
                // A new type starts with no status ticked, so Save stays blocked until at least
                // one is chosen.
                clbStatuses.SetItemChecked(i, counted.Contains(((BDStatus)clbStatuses.Items[i]).StatusSys));
            }
            loading = false;
            isEditing = false;
        }

        private void Changed(object sender, EventArgs e)
        {
            if (!loading)
            {
                isEditing = true;
            }
        }

        private void clbStatuses_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            // ItemCheck also fires for the SetItemChecked calls in ShowPayrollType; those fall
            // inside loading and Changed ignores them.
            Changed(sender, e);
        }

        private void lbPayrollTypes_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!loading)
            {
                ShowPayrollType(SelectedRow);
            }
        }

        private void btnNew_Click(object sender, EventArgs e)
        {
            // Clearing the selection makes SelectedRow null, which Save reads as an insert.
            lbPayrollTypes.SelectedIndex = -1;
            ShowPayrollType(null);
            txtName.Focus();
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                // The checks run in this order and stop at the first failure, before anything is
                // written: blank name, no status ticked, no weekday ticked.
                if (txtName.Text.Trim().Length == 0)
                {
                    AdvMessageBoxExt.Show(Global.ErrPayrollTypeName, "Workplace Error", AdvMessageBoxIcon.Warning);
                    return;
                }
                if (clbStatuses.CheckedItems.Count == 0)
                {
                    AdvMessageBoxExt.Show(Global.ErrPayrollNeedOneStatus, "Workplace Error", AdvMessageBoxIcon.Warning);
                    return;
                }
                if (!weekdays.Any(day => day.Checked))
                {
                    AdvMessageBoxExt.Show(Global.ErrNoWeekdaysChecked, "Workplace Error", AdvMessageBoxIcon.Warning);
                    return;
                }
                DataRow row = SelectedRow;
                int payrollTypeSys = EIOBoardData.DABoard.InsertUpdatePayrollType(row != null ? Convert.ToInt32(row["PayrollTypeSys"]) : (int?)null,
                    organizationSys, txtName.Text.Trim(), txtExportHeader.Text.Trim(), weekdays.Select(day => day.Checked).ToArray(), true);
                // A negative key is treated as a rejected save; the statuses are not written and
                // the form keeps its edits.
                if (payrollTypeSys < 0)
                {
                    AdvMessageBoxExt.Show(Global.ErrPayrollTypeAddDuplication, "Workplace Error", AdvMessageBoxIcon.Warning);
                    return;
                }
                // Must follow the type write, because a new type has no key before it.
                EIOBoardData.DABoard.SetPayrollTypeStatuses(payrollTypeSys, clbStatuses.CheckedItems.Cast<BDStatus>().Select(s => s.StatusSys));
                LoadPayrollTypes(payrollTypeSys);
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex, "Workplace Error");
            }
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            try
            {
                DataRow row = SelectedRow;
                if (row == null || MessageBox.Show(this, Global.MsgDeletePayrollConfirmation + row["PayrollType"] + "?", Global.MsgDeleteTitle,
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                {
                    return;
                }
                // Sends the row's stored name and header with the final flag false, where Save
                // sends true; the weekday flags come from the boxes as shown.
                EIOBoardData.DABoard.InsertUpdatePayrollType(Convert.ToInt32(row["PayrollTypeSys"]), organizationSys, Convert.ToString(row["PayrollType"]),
                    Convert.ToString(row["ExportHeader"]), weekdays.Select(day => day.Checked).ToArray(), false);
                LoadPayrollTypes(null);
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex, "Workplace Error");
            }
        }
    }
}
