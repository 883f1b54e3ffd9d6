using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using CydeDor;
using CydeDor.ContactDetails;
using CydeDor.UserControls.Administration;
using GlobalLibrary;
using Xunit;

namespace CydeDor.Tests
{
    /// <summary>
    /// The administration window's Users page in the program joined as Program.Main joins it: New
    /// opens the user editor, whose Save adds the user to the page's list, and Edit keeps what the
    /// editor does not change.
    /// </summary>
    public class UsersPageTests
    {
        [Fact]
        public void NewUserSavedInTheEditorIsListedAndEditingKeepsTheOtherFields()
        {
            ProgramShell.Run(() =>
            {
                ProgramShell.LogIn();
                string userName = "tess" + DateTime.Now.ToString("HHmmssfff");
                using (AdministrationForm admin = new AdministrationForm())
                {
                    admin.Show();
                    TabControl tabs = (TabControl)Find(admin, "tcAdmin");
                    tabs.SelectedTab = tabs.TabPages["tpUsers"];
                    DataGridView users = (DataGridView)Find(admin, "dgvUsers");

                    ((Button)Find(admin, "btnNew")).PerformClick();
                    Save(fields =>
                    {
                        fields.SetNodeValue(CustomColumnMappedColumn.FirstName, "Tess");
                        fields.SetNodeValue(CustomColumnMappedColumn.UserName, userName);
                        fields.SetNodeValue(CustomColumnMappedColumn.Password, "Tess1234");
                        fields.SetNodeValue(CustomColumnMappedColumn.ConfirmPassword, "Tess1234");
                        fields.SetNodeValue(CustomColumnMappedColumn.Email, "tess@example.com");
                    });
                    Assert.True(ProgramShell.WaitFor(() => Row(users, userName) != null, 20));

                    users.CurrentCell = users.Rows[Row(users, userName).Index].Cells[0];
                    ((Button)Find(admin, "btnEdit")).PerformClick();
                    Save(fields => fields.SetNodeValue(CustomColumnMappedColumn.Ext, "345"));
                    Assert.True(ProgramShell.WaitFor(() => Convert.ToString(Field(users, userName, "Ext")) == "345", 20));
                    Assert.Equal("tess@example.com", Field(users, userName, "EmailAddress"));
                    Assert.Equal((int)UserTypes.User, Convert.ToInt32(Field(users, userName, "UserTypeSys")));
                }
            });
        }

        /// <summary>
        /// Fills the open user editor's fields once they are loaded and saves.
        /// </summary>
        private static void Save(Action<CustomColumnsUC> fill)
        {
            MyInfoForm editor = Application.OpenForms.OfType<MyInfoForm>().Single();
            Button save = (Button)Find(editor, "btnSave");
            Assert.True(ProgramShell.WaitFor(() => save.Enabled, 20));
            fill((CustomColumnsUC)Find(editor, "customColumnsUC"));
            save.PerformClick();
            Assert.True(ProgramShell.WaitFor(() => editor.IsDisposed, 20));
        }

        private static DataGridViewRow Row(DataGridView users, string userName)
        {
            return users.Rows.Cast<DataGridViewRow>().FirstOrDefault(r => Convert.ToString(Field(r, "UserName")) == userName);
        }

        private static object Field(DataGridView users, string userName, string column)
        {
            return Field(Row(users, userName), column);
        }

        private static object Field(DataGridViewRow row, string column)
        {
            return ((DataRowView)row.DataBoundItem).Row[column];
        }

        private static Control Find(Control parent, string name)
        {
            return parent.Controls.Find(name, true).FirstOrDefault();
        }
    }
}
