using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using CydeDor.ContactDetails;
using CydeDor.UserControls.Administration;
using GlobalLibrary;
using HelperLibrary;

namespace CydeDor.Forms.Administration.AdministrationUC
{
    /// <summary>
    /// The organisation's users (eb_GetUserList). New opens the user editor on a new user
    /// (EIOBoardData.OpenAdministerUser(UserTypes)); Edit or a double-click opens it on the
    /// selected user. The list is read again when the editor closes.
    /// </summary>
    public partial class UsersUC : UserControl, IAdministrationTab
    {
        private int organizationSys = -1;

        public UsersUC()
        {
            InitializeComponent();
            dgvUsers.AutoGenerateColumns = false;
        }

        /// <summary>
        /// The organisation whose users are listed; setting it reads them.
        /// </summary>
        public int OrganizationSys
        {
            get { return organizationSys; }
            set
            {
                organizationSys = value;
                LoadUsers();
            }
        }

        /// <summary>
        /// The page holds nothing unsaved: the editor saves on its own.
        /// </summary>
        public bool IsEditing
        {
            get { return false; }
        }

        private void LoadUsers()
        {
            ArrayList<Item> items = new ArrayList<Item>();
            items.Add(new Item("OrgSys", organizationSys));
            DataSet ds = EIOBoardData.DABoard.AdminGetUserList(items);
            dgvUsers.DataSource = ds != null && ds.Tables.Count > 0 ? ds.Tables[0] : null;
        }

        /// <summary>
        /// The user of the selected row, or null.
        /// </summary>
        private UserInfo SelectedUser
        {
            get
            {
                DataRowView row = dgvUsers.CurrentRow != null ? dgvUsers.CurrentRow.DataBoundItem as DataRowView : null;
                return row != null ? new UserInfo(row.Row) : null;
            }
        }

        /// <summary>
        /// The editor just opened reads the list again when it closes.
        /// </summary>
        private void ReloadWhenEditorCloses()
        {
            foreach (MyInfoForm editor in Application.OpenForms.OfType<MyInfoForm>())
            {
                editor.FormClosed -= editor_FormClosed;
                editor.FormClosed += editor_FormClosed;
            }
        }

        private void editor_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                if (!IsDisposed && EIOBoardData.IsLoggedIn())
                {
                    LoadUsers();
                }
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex, "Workplace Error");
            }
        }

        private void btnNew_Click(object sender, EventArgs e)
        {
            EIOBoardData.OpenAdministerUser(UserTypes.User);
            ReloadWhenEditorCloses();
        }

        private void btnEdit_Click(object sender, EventArgs e)
        {
            UserInfo user = SelectedUser;
            if (user == null)
            {
                return;
            }
            EIOBoardData.OpenAdministerUser(user);
            ReloadWhenEditorCloses();
        }

        private void dgvUsers_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0)
            {
                btnEdit_Click(sender, e);
            }
        }
    }
}
