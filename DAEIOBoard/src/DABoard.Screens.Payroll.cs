using System;
using System.Collections.Generic;
using System.Data;
using GlobalLibrary;

namespace CydeDor
{
    /// <summary>
    /// The administration window's Payroll Types, Export Templates and Resources pages.
    /// </summary>
    public partial class DABoard
    {
        #region Payroll types

        /// <summary>
        /// An organisation's payroll types with their export header and the weekdays they count
        /// (IncludeSunday … IncludeSaturday).
        /// </summary>
        public DataSet GetPayrollTypes(int organizationSys)
        {
            return this.Run(Global.DBProcGetPayrollTypes, "OrganizationSys", organizationSys);
        }

        /// <summary>
        /// Adds (null key) or changes a payroll type, or deletes it (currentValue false);
        /// weekdays are Sunday first. Returns its PayrollTypeSys, or -1 when another payroll type
        /// has the name or the export header.
        /// </summary>
        public int InsertUpdatePayrollType(int? payrollTypeSys, int organizationSys, string payrollType, string exportHeader, bool[] weekdays,
            bool currentValue)
        {
            return Convert.ToInt32(FirstValue(this.Run(Global.DBProcInsertUpdatePayrollTypess, "PayrollTypeSys", payrollTypeSys,
                "OrganizationSys", organizationSys, "PayrollType", payrollType, "ExportHeader", exportHeader,
                "IncludeSunday", weekdays[0], "IncludeMonday", weekdays[1], "IncludeTuesday", weekdays[2], "IncludeWednesday", weekdays[3],
                "IncludeThursday", weekdays[4], "IncludeFriday", weekdays[5], "IncludeSaturday", weekdays[6], "CurrentValue", currentValue)));
        }

        /// <summary>
        /// The statuses a payroll type counts (PayrollTypeSys, StatusSys).
        /// </summary>
        public DataSet GetPayrollTypeStatuses(int payrollTypeSys)
        {
            return this.Run(Global.DBProcGetPayrollTypeStatuses, "PayrollTypeSys", payrollTypeSys);
        }

        /// <summary>
        /// Makes the given statuses the ones the payroll type counts.
        /// </summary>
        public void SetPayrollTypeStatuses(int payrollTypeSys, IEnumerable<int> statusSys)
        {
            this.Run(Global.DBProcDeletePayrollTypeStatuses, "PayrollTypeSys", payrollTypeSys);
            foreach (int status in statusSys)
                this.Run(Global.DBProcInsertPayrollTypeStatusess, "PayrollTypeSys", payrollTypeSys, "StatusSys", status);
        }

        #endregion

        #region Export templates

        /// <summary>
        /// Adds (null key) or changes a time card export template, or deletes it (currentValue
        /// false). Returns its TimeCardTemplateSys, or -1 when another template has the name.
        /// </summary>
        public int InsertUpdateTimecardTemplate(int? timeCardTemplateSys, int organizationSys, string name, string fileExtension, string delimiter,
            bool isQuickBooks, bool isDelimiterComma, bool isDelimiterTab, bool isVertical, bool currentValue)
        {
            return Convert.ToInt32(FirstValue(this.Run(Global.DBProcInsertUpdateTemplate, "TimeCardTemplateSys", timeCardTemplateSys,
                "OrganizationSys", organizationSys, "TimeCardTemplateName", name, "TemplateFileExtention", fileExtension,
                "TemplateDelemiter", delimiter, "IsTemplatePayrollQB", isQuickBooks, "IsTemplateDelemiterComma", isDelimiterComma,
                "IsTemplateDelemiterTab", isDelimiterTab, "IsVertical", isVertical, "CurrentValue", currentValue)));
        }

        /// <summary>
        /// Makes the given payroll types, in this order, the template's payroll types.
        /// </summary>
        public void SetTemplatePayrollTypes(int timeCardTemplateSys, IList<int> payrollTypeSys)
        {
            this.Run(Global.DBProcDeleteTemplatePayrollTypes, "TimeCardTemplateSys", timeCardTemplateSys);
            for (int i = 0; i < payrollTypeSys.Count; i++)
                this.Run(Global.DBProcInsertTemplatePayrollTypes, "TimeCardTemplateSys", timeCardTemplateSys, "PayrollTypeSys", payrollTypeSys[i],
                    "PayrollTypeOrder", i + 1);
        }

        /// <summary>
        /// Adds (null key) or changes a column of an export template; returns its ExportColumnSys.
        /// </summary>
        public int InsertUpdateExportColumn(int? exportColumnSys, int timeCardTemplateSys, string name, int exportColumnTypeSys,
            int exportColumnTargetSys, int order)
        {
            return Convert.ToInt32(FirstValue(this.Run(Global.DBInsertUpdateExportColumn, "ExportColumnSys", exportColumnSys,
                "TimeCardTemplateSys", timeCardTemplateSys, "ExportColumnName", name, "ExportColumnTypeSys", exportColumnTypeSys,
                "ExportColumnTargetSys", exportColumnTargetSys, "ColumnOrder", order)));
        }

        /// <summary>
        /// Removes a column from its export template.
        /// </summary>
        public void DeleteExportColumn(int exportColumnSys)
        {
            this.Run(Global.DBDeleteExportColumns, "ExportColumnSys", exportColumnSys);
        }

        #endregion

        #region Resources

        /// <summary>
        /// An organisation's resources.
        /// </summary>
        public DataSet GetResourceList(int organizationSys)
        {
            return this.Run(Global.DBGetResourceList, "OrganizationSys", organizationSys);
        }

        /// <summary>
        /// Adds (null key) or renames a resource, or deletes it (currentValue false); returns its
        /// ResourceSys.
        /// </summary>
        public int InsertUpdateResource(int? resourceSys, int organizationSys, string resourceName, bool currentValue)
        {
            return Convert.ToInt32(FirstValue(this.Run(Global.DBInsertUpdateResources, "ResourceSys", resourceSys,
                "OrganizationSys", organizationSys, "ResourceName", resourceName, "CurrentValue", currentValue)));
        }

        #endregion
    }
}
