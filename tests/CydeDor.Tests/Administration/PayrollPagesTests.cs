using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using CydeDor;
using Xunit;

namespace CydeDor.Tests
{
    /// <summary>
    /// The administration window opened on the pages the Create Timecards wizard asks for: a
    /// payroll type saved on the Payroll Types page and a template of it saved on the Export
    /// Templates page are then offered by the wizard's payroll options.
    /// </summary>
    public class PayrollPagesTests
    {
        [Fact]
        public void PayrollTypeAndTemplateSavedOnTheirPagesAreOfferedByTheWizard()
        {
            ProgramShell.Run(() =>
            {
                ProgramShell.LogIn();
                string stamp = DateTime.Now.ToString("HHmmssfff");
                using (AdministrationForm admin = new AdministrationForm())
                {
                    admin.ShowTab(AdminTabTypes.PayrollTypes);
                    admin.Show();
                    Control page = Page(admin, "tpPayrollTypes");
                    Find(page, "txtName").Text = "Regular " + stamp;
                    ((CheckedListBox)Find(page, "clbStatuses")).SetItemChecked(0, true);
                    ((Button)Find(page, "btnSave")).PerformClick();

                    admin.ShowTab(AdminTabTypes.ExportTemplates);
                    page = Page(admin, "tpExportTemplates");
                    Find(page, "txtName").Text = "Payroll " + stamp;
                    CheckedListBox payrollTypes = (CheckedListBox)Find(page, "clbPayrollTypes");
                    payrollTypes.SetItemChecked(payrollTypes.FindStringExact("Regular " + stamp), true);
                    ((Button)Find(page, "btnSave")).PerformClick();
                }

                using (Form wizard = new Form())
                {
                    PayrollOptionsUC options = new PayrollOptionsUC();
                    wizard.Controls.Add(options);
                    wizard.Show();
                    options.RefreshData();
                    ComboBox templates = (ComboBox)Find(options, "cbChooseTemplate");
                    Assert.True(ProgramShell.WaitFor(() => templates.Items.Cast<DataRowView>()
                        .Any(t => Convert.ToString(t["TimeCardTemplateName"]) == "Payroll " + stamp), 20));
                }
            });
        }

        private static Control Page(AdministrationForm admin, string name)
        {
            TabControl tabs = (TabControl)Find(admin, "tcAdmin");
            Assert.Equal(name, tabs.SelectedTab.Name);
            return tabs.SelectedTab;
        }

        private static Control Find(Control parent, string name)
        {
            return parent.Controls.Find(name, true).FirstOrDefault();
        }
    }
}
