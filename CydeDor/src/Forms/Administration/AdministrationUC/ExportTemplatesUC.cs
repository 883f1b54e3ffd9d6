/*
 * Edits one organisation's time card export templates in a list-and-detail view. Setting the
 * organisation reads its payroll types and templates; picking a template fills the detail controls
 * and reads its payroll types and columns. Save validates the name and payroll types, writes the
 * template, then writes its checked payroll types under the key it gets back, and rereads
 * everything. The loading flag stays set while code fills controls, so control events raised by
 * filling neither reload the view nor mark it edited.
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
    /// The organisation's time card export templates (eb_GetTimeCardTemplate), which the Create
    /// Timecards wizard offers: each with its name, file extension, delimiter, layout, payroll
    /// types and, for the horizontal layout, its export columns. New, Save
    /// (eb_InsertUpdateTimecardTemplate, then its payroll types) and Delete; a column is added to
    /// or removed from a saved template at once.
    /// </summary>
    public partial class ExportTemplatesUC : UserControl, IAdministrationTab
    {
        /// <summary>
        /// Stays -1 until the owner sets OrganizationSys, so every read and write uses -1 before
        /// then.
        /// </summary>
        private int organizationSys = -1;
        /// <summary>
        /// Set by Changed after a user edit and cleared whenever a template is shown, including
        /// after Save and Delete reload the view.
        /// </summary>
        private bool isEditing;
        /// <summary>
        /// True while code fills controls, so Changed and lbTemplates_SelectedIndexChanged ignore
        /// the events that filling raises.
        /// </summary>
        private bool loading;

        public ExportTemplatesUC()
        {
            InitializeComponent();
            // Each item's Tag is the column type's enum value as an int; the column handlers cast
            // Tag back to int to tell the types apart.
            cboColumnType.Items.Add(new Item("Custom column", (int)BDExportColumn.BDExportColumnType.Normal));
            cboColumnType.Items.Add(new Item("Payroll type", (int)BDExportColumn.BDExportColumnType.PayrollType));
            cboColumnType.Items.Add(new Item("Total", (int)BDExportColumn.BDExportColumnType.Total));
        }

        /// <summary>
        /// The organisation whose templates are listed; setting it reads them.
        /// </summary>
        public int OrganizationSys
        {
            get { return organizationSys; }
            set
            {
                organizationSys = value;
                LoadTemplates(null);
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
            // Gives null when nothing is selected, which the rest of the control treats as a new,
            // unsaved template.
            get { return lbTemplates.SelectedItem is DataRowView ? ((DataRowView)lbTemplates.SelectedItem).Row : null; }
        }

        /// <summary>
        /// Reads the templates and the payroll types and selects the template with the key given
        /// (none: a new one).
        /// </summary>
        private void LoadTemplates(int? selectTemplateSys)
        {
            loading = true;
            clbPayrollTypes.Items.Clear();
            // The payroll type list is rebuilt before the templates, so ShowTemplate can check its
            // items for the selected template.
            foreach (DataRow row in EIOBoardData.DABoard.GetPayrollTypes(organizationSys).Tables[0].Rows)
            {
                clbPayrollTypes.Items.Add(new Item(row["PayrollType"], Convert.ToInt32(row["PayrollTypeSys"])));
            }
            // The template query takes a list of name and value pairs, here only the organisation
            // key.
            ArrayList<Item> condition = new ArrayList<Item>();
            condition.Add(new Item("OrganizationSys", organizationSys));
            DataTable templates = EIOBoardData.DABoard.GetTimeCardTemplate(condition).Tables[0];
            // Binding the data source can raise SelectedIndexChanged, which loading turns into a
            // no-op.
            lbTemplates.DataSource = templates;
            lbTemplates.SelectedIndex = -1;
            foreach (DataRowView row in templates.DefaultView)
            {
                // Comparing an int with a null int? is always false, so LoadTemplates(null) leaves
                // no template selected.
                if (Convert.ToInt32(row["TimeCardTemplateSys"]) == selectTemplateSys)
                {
                    lbTemplates.SelectedItem = row;
                }
            }
            loading = false;
            // ShowTemplate runs once here, after the list is settled, instead of once for each
            // selection change that binding raises.
            ShowTemplate(SelectedRow);
        }

        private void ShowTemplate(DataRow row)
        {
            loading = true;
            // With no row, every field takes the defaults of a new template: an empty name,
            // extension "csv", comma delimiter, not vertical, not QuickBooks and no payroll types.
            txtName.Text = row != null ? Convert.ToString(row["TimeCardTemplateName"]) : string.Empty;
            txtExtension.Text = row != null ? Convert.ToString(row["TemplateFileExtention"]) : "csv";
            rbTab.Checked = row != null && Convert.ToInt32(row["IsTemplateDelemiterTab"]) == 1;
            rbComma.Checked = !rbTab.Checked;
            chkVertical.Checked = row != null && Convert.ToInt32(row["IsVertical"]) == 1;
            chkQuickBooks.Checked = row != null && Convert.ToInt32(row["IsTemplatePayrollQB"]) == 1;
            List<int> payrollTypes = new List<int>();
            if (row != null)
            {
                ArrayList<Item> parameters = new ArrayList<Item>();
                parameters.Add(new Item("TimeCardTamplateSys", row["TimeCardTemplateSys"]));
                foreach (DataRow payrollType in EIOBoardData.DABoard.GetTemplatePayrollTypes(parameters).Tables[0].Rows)
                {
                    payrollTypes.Add(Convert.ToInt32(payrollType["PayrollTypeSys"]));
                }
            }
            // Checks exactly the payroll types linked to the template, matched by the
            // PayrollTypeSys stored in each item's Tag.
            for (int i = 0; i < clbPayrollTypes.Items.Count; i++)
            {
                clbPayrollTypes.SetItemChecked(i, payrollTypes.Contains((int)((Item)clbPayrollTypes.Items[i]).Tag));
            }
            // LoadColumns reads SelectedRow, not the row argument, so the selection must already
            // match the row being shown.
            LoadColumns();
            loading = false;
            // Cleared last, so the fills above cannot leave the control marked as edited.
            isEditing = false;
        }

        private void LoadColumns()
        {
            // Each item's text is the column name and its Tag is the BDExportColumn itself, which
            // btnRemoveColumn_Click uses to get the key.
            lbColumns.Items.Clear();
            DataRow row = SelectedRow;
            if (row == null)
            {
                return;
            }
            foreach (BDExportColumn column in EIOBoardData.DABoard.GetExportColumns(Convert.ToInt32(row["TimeCardTemplateSys"])).ToList<BDExportColumn>())
            {
                lbColumns.Items.Add(new Item(column.ExportColumnName, column));
            }
        }

        private void Changed(object sender, EventArgs e)
        {
            if (!loading)
            {
                isEditing = true;
            }
        }

        private void clbPayrollTypes_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            // ItemCheck is raised before the check state changes, but a change is all Changed
            // needs to know about.
            Changed(sender, e);
        }

        private void lbTemplates_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!loading)
            {
                ShowTemplate(SelectedRow);
            }
        }

        private void btnNew_Click(object sender, EventArgs e)
        {
            // Clearing the selection first makes SelectedRow null, so Save inserts a new template
            // and LoadColumns empties the column list.
            lbTemplates.SelectedIndex = -1;
            ShowTemplate(null);
            txtName.Focus();
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                if (txtName.Text.Trim().Length == 0)
                {
                    AdvMessageBoxExt.Show(Global.MsgEnterTemplateName, "Workplace Error", AdvMessageBoxIcon.Warning);
                    return;
                }
                if (clbPayrollTypes.CheckedItems.Count == 0)
                {
                    AdvMessageBoxExt.Show(Global.MsgSelectPayrollTypes, "Workplace Error", AdvMessageBoxIcon.Warning);
                    return;
                }
                DataRow row = SelectedRow;
                // A null key inserts a new template and an existing key updates it. A blank
                // extension is saved as "csv". The delimiter is sent both as a character and as
                // two flags.
                int templateSys = EIOBoardData.DABoard.InsertUpdateTimecardTemplate(row != null ? Convert.ToInt32(row["TimeCardTemplateSys"]) : (int?)null,
                    organizationSys, txtName.Text.Trim(), txtExtension.Text.Trim().Length > 0 ? txtExtension.Text.Trim() : "csv",
                    rbTab.Checked ? "\t" : ",", chkQuickBooks.Checked, rbComma.Checked, rbTab.Checked, chkVertical.Checked, true);
                // A negative key is taken to mean the name is already in use, and the payroll
                // types are not written.
                if (templateSys < 0)
                {
                    AdvMessageBoxExt.Show(Global.ErrTimeCardtemplateAddDublication, "Workplace Error", AdvMessageBoxIcon.Warning);
                    return;
                }
                // Uses the key returned by the call above, so a newly inserted template gets its
                // payroll types as well.
                EIOBoardData.DABoard.SetTemplatePayrollTypes(templateSys, clbPayrollTypes.CheckedItems.Cast<Item>().Select(i => (int)i.Tag).ToList());
                // Rereads the lists and selects the template just saved, which also clears
                // isEditing.
                LoadTemplates(templateSys);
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
                // The comparison is false when nothing is selected, so the method returns without
                // asking.
                if (row == null || MessageBox.Show(this, Global.MsgDeletePayrollTemplateConfirmation + row["TimeCardTemplateName"] + "?",
                    Global.MsgDeleteTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                {
                    return;
                }
                // Deletion sends the same key and name back through the insert-or-update call,
                // with null extension and delimiter and every flag false.
                EIOBoardData.DABoard.InsertUpdateTimecardTemplate(Convert.ToInt32(row["TimeCardTemplateSys"]), organizationSys,
                    Convert.ToString(row["TimeCardTemplateName"]), null, null, false, false, false, false, false);
                // No template is selected afterwards, so the detail controls show the defaults of
                // a new template.
                LoadTemplates(null);
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex, "Workplace Error");
            }
        }

        /// <summary>
        /// A custom column's column takes the organisation's custom columns, a payroll type's the
        /// payroll types; the total has none.
        /// </summary>
        private void cboColumnType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The target list is cleared first, so switching to Total leaves no target selected.
            cboColumnTarget.Items.Clear();
            Item type = cboColumnType.SelectedItem as Item;
            if (type == null)
            {
                return;
            }
            if ((int)type.Tag == (int)BDExportColumn.BDExportColumnType.Normal)
            {
                foreach (BDCustomColumns column in DACustomColumns.CurrentObject.List.Where(c => c.OrganizationSys == organizationSys).OrderBy(c => c.ColumnName))
                {
                    cboColumnTarget.Items.Add(new Item(column.ColumnName, column.CustomColumnSys));
                }
            }
            else if ((int)type.Tag == (int)BDExportColumn.BDExportColumnType.PayrollType)
            {
                // Reuses the payroll type items themselves, so a chosen target's Tag is a
                // PayrollTypeSys, just as a custom column's Tag is a CustomColumnSys.
                cboColumnTarget.Items.AddRange(clbPayrollTypes.Items.Cast<object>().ToArray());
            }
            else
            {
                txtColumnName.Text = "Total";
            }
        }

        private void cboColumnTarget_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The chosen target's ToString becomes the default column name, which the user may
            // still change before adding.
            if (cboColumnTarget.SelectedItem != null)
            {
                txtColumnName.Text = cboColumnTarget.SelectedItem.ToString();
            }
        }

        private void btnAddColumn_Click(object sender, EventArgs e)
        {
            try
            {
                DataRow row = SelectedRow;
                Item type = cboColumnType.SelectedItem as Item;
                Item target = cboColumnTarget.SelectedItem as Item;
                if (row == null)
                {
                    AdvMessageBoxExt.Show(Global.MsgSelectTemplatePayrollTypes, "Workplace Error", AdvMessageBoxIcon.Warning);
                    return;
                }
                // A target is needed for every type except Total. Total has none and is added with
                // target -1.
                if (type == null || txtColumnName.Text.Trim().Length == 0
                    || ((int)type.Tag != (int)BDExportColumn.BDExportColumnType.Total && target == null))
                {
                    return;
                }
                // The new column's position is one past the listed count; with three columns
                // listed it is stored as position 4.
                EIOBoardData.DABoard.InsertUpdateExportColumn(null, Convert.ToInt32(row["TimeCardTemplateSys"]), txtColumnName.Text.Trim(),
                    (int)type.Tag, target != null ? (int)target.Tag : -1, lbColumns.Items.Count + 1);
                // A column is written at once, apart from Save, and the list is reread from
                // storage.
                LoadColumns();
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex, "Workplace Error");
            }
        }

        private void btnRemoveColumn_Click(object sender, EventArgs e)
        {
            try
            {
                Item column = lbColumns.SelectedItem as Item;
                if (column == null)
                {
                    return;
                }
                // The column's own key comes from the BDExportColumn kept in the item's Tag.
                EIOBoardData.DABoard.DeleteExportColumn(((BDExportColumn)column.Tag).ExportColumnSys);
                LoadColumns();
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex, "Workplace Error");
            }
        }
    }
}
