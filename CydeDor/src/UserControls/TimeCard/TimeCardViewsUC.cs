using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CydeDor.BasicData;
using HelperLibrary;

namespace CydeDor.UserControls.TimeCard
{
    /// <summary>
    /// A timecard in its export template's layout: one row per timecard, with the template's
    /// export columns (the employee's fields, each payroll type's hours and the total), or the
    /// template's payroll types and a total when it has no export columns. The header names the
    /// employees and period.
    /// </summary>
    public class TimeCardViewsUC : UserControl
    {
        private readonly Label lblHeader;
        private readonly AdvDataGridView dgvSheet;

        public TimeCardViewsUC()
        {
            this.lblHeader = new Label { Name = "lblHeader", Dock = DockStyle.Top, Height = 22, Font = new Font(this.Font, FontStyle.Bold), Visible = false };
            this.dgvSheet = new AdvDataGridView
            {
                Name = "dgvSheet",
                Dock = DockStyle.Fill,
                AllowUserToAddRows = false,
                AllowUserToDeleteRows = false,
                RowHeadersVisible = false,
                AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells
            };
            this.Controls.Add(this.dgvSheet);
            this.Controls.Add(this.lblHeader);
        }

        /// <summary>The template the layout follows (its TimeCardTemplateName names the sheet).</summary>
        public DataRow TemplateRow { get; set; }

        /// <summary>The template's payroll types (PayrollTypeSys, PayrollTypeAlias, ExcludedFromTotal).</summary>
        public DataSet TemplatePayrollTypes { get; set; }

        /// <summary>The timecard details (TimeCardSys, ContactSys, StartDate, EndDate, PayrollTypeSys, PaidTime, TimecardDetailType).</summary>
        public DataSet TimeCard { get; set; }

        /// <summary>The employees of the timecards by ContactSys.</summary>
        public Dictionary<int, UserInfo> TimecardUserInfo { get; set; }

        /// <summary>The template's export columns, in their order.</summary>
        public List<BDExportColumn> TemplateExportColumns { get; set; }

        /// <summary>Whether the header line is shown above the sheet.</summary>
        public bool ShowTimecardHeader
        {
            get { return this.lblHeader.Visible; }
            set { this.lblHeader.Visible = value; }
        }

        /// <summary>Whether the hours columns are read-only (the sheet is for viewing).</summary>
        public bool IsHoursColumnReadOnly { get; set; }

        /// <summary>
        /// Builds the sheet from the timecard, template and employees set before.
        /// </summary>
        public void DisplayData()
        {
            this.dgvSheet.SuspendLayout();
            try
            {
                this.dgvSheet.Rows.Clear();
                this.dgvSheet.Columns.Clear();
                DataTable details = this.TimeCard != null && this.TimeCard.Tables.Count > 0 ? this.TimeCard.Tables[0] : null;
                if (details == null)
                {
                    this.lblHeader.Text = string.Empty;
                    return;
                }

                List<BDExportColumn> columns = this.SheetColumns();
                foreach (BDExportColumn column in columns)
                {
                    int index = this.dgvSheet.Columns.Add("c" + this.dgvSheet.Columns.Count, column.ExportColumnName);
                    this.dgvSheet.Columns[index].ReadOnly = column.ExportColumnType != BDExportColumn.BDExportColumnType.CustomColumn || this.IsHoursColumnReadOnly;
                    if (column.ExportColumnType != BDExportColumn.BDExportColumnType.CustomColumn)
                    {
                        this.dgvSheet.Columns[index].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                        this.dgvSheet.Columns[index].DefaultCellStyle.Format = "0.00";
                    }
                }

                DateTime? first = null, last = null;
                foreach (IGrouping<int, DataRow> card in details.Rows.Cast<DataRow>().GroupBy(r => Convert.ToInt32(r["TimeCardSys"])))
                {
                    DataRow head = card.First();
                    UserInfo user = null;
                    if (this.TimecardUserInfo != null)
                        this.TimecardUserInfo.TryGetValue(Convert.ToInt32(head["ContactSys"]), out user);
                    DateTime start = Convert.ToDateTime(head["StartDate"]);
                    DateTime end = Convert.ToDateTime(head["EndDate"]);
                    first = first.HasValue && first < start ? first : start;
                    last = last.HasValue && last > end ? last : end;
                    List<DataRow> hours = card.Where(r => !details.Columns.Contains("TimecardDetailType") || Convert.ToInt32(r["TimecardDetailType"]) != 0).ToList();
                    object[] values = columns.Select(c => this.CellValue(c, columns, hours, head, user)).ToArray();
                    this.dgvSheet.Rows[this.dgvSheet.Rows.Add(values)].Tag = card.Key;
                }

                string template = this.TemplateRow != null && this.TemplateRow.Table.Columns.Contains("TimeCardTemplateName") ? Convert.ToString(this.TemplateRow["TimeCardTemplateName"]) : "Timecard";
                this.lblHeader.Text = first.HasValue
                    ? string.Format("{0}: {1} timecard(s), {2:d} - {3:d}", template, this.dgvSheet.Rows.Count, first, last)
                    : template + ": no timecards";
            }
            finally
            {
                this.dgvSheet.ResumeLayout();
            }
        }

        /// <summary>Prints the sheet in its export layout.</summary>
        public void PrintSheet()
        {
            this.dgvSheet.Print(false, PrintPageOrientation.Landscape, this.lblHeader.Text, false, true, true, false);
        }

        /// <summary>
        /// The template's export columns, or (without them) the employee's name, each payroll type
        /// and the total.
        /// </summary>
        private List<BDExportColumn> SheetColumns()
        {
            if (this.TemplateExportColumns != null && this.TemplateExportColumns.Count > 0)
                return this.TemplateExportColumns.OrderBy(c => c.Order).ToList();

            List<BDExportColumn> columns = new List<BDExportColumn>
            {
                new BDExportColumn { ExportColumnName = "Employee", ExportColumnTypeSys = (int)BDExportColumn.BDExportColumnType.CustomColumn }
            };
            if (this.TemplatePayrollTypes != null && this.TemplatePayrollTypes.Tables.Count > 0)
            {
                foreach (DataRow type in this.TemplatePayrollTypes.Tables[0].Rows)
                {
                    columns.Add(new BDExportColumn
                    {
                        ExportColumnName = Convert.ToString(type["PayrollTypeAlias"]),
                        ExportColumnTypeSys = (int)BDExportColumn.BDExportColumnType.PayrollType,
                        ExportColumnTargetSys = Convert.ToInt32(type["PayrollTypeSys"]),
                        ExcludedFromTotal = type.Table.Columns.Contains("ExcludedFromTotal") && Convert.ToBoolean(type["ExcludedFromTotal"])
                    });
                }
            }
            columns.Add(new BDExportColumn { ExportColumnName = "Total", ExportColumnTypeSys = (int)BDExportColumn.BDExportColumnType.Total });
            return columns;
        }

        private object CellValue(BDExportColumn column, List<BDExportColumn> columns, List<DataRow> hours, DataRow head, UserInfo user)
        {
            switch (column.ExportColumnType)
            {
                case BDExportColumn.BDExportColumnType.PayrollType:
                    return Hours(hours, column.ExportColumnTargetSys);
                case BDExportColumn.BDExportColumnType.Total:
                    // The total leaves out the payroll types excluded from it.
                    return columns.Where(c => c.ExportColumnType == BDExportColumn.BDExportColumnType.PayrollType && !c.ExcludedFromTotal)
                        .Sum(c => Hours(hours, c.ExportColumnTargetSys));
                default:
                    return EmployeeValue(column, head, user);
            }
        }

        private static decimal Hours(List<DataRow> hours, int payrollTypeSys)
        {
            return hours.Where(r => Convert.ToInt32(r["PayrollTypeSys"]) == payrollTypeSys).Sum(r => Convert.ToDecimal(r["PaidTime"]));
        }

        /// <summary>
        /// An employee field: the mapped property of the employee, else the detail row's column of
        /// that name, else the column's default value; without a mapping, the employee's name.
        /// </summary>
        private static object EmployeeValue(BDExportColumn column, DataRow head, UserInfo user)
        {
            string mapped = column.MappedColumnName;
            if (string.IsNullOrEmpty(mapped))
                return user != null ? user.GetFullName() : Convert.ToString(head["EmployeeName"]);
            if (user != null)
            {
                PropertyInfo property = typeof(UserInfo).GetProperty(mapped, BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
                if (property != null)
                    return property.GetValue(user, null);
            }
            if (head.Table.Columns.Contains(mapped))
                return head[mapped];
            return column.DefaultValue;
        }
    }
}
