/*
 * Edits a user through the organisation's contact columns. Load asks CustomColumnsUC to show the
 * user's columns. Its DataLoaded event then copies the user's fields into them and enables Save,
 * so Save cannot run on columns that are not loaded. Save validates the values, copies them back
 * into the user, stores the user and its new keys, saves the remaining column values, reloads the
 * shared column values and closes with OK. Any failure shows a message and leaves the form open.
 */
using System;
using System.Data;
using System.Windows.Forms;
using CydeDor.UserControls.Administration;
using GlobalLibrary;
using HelperLibrary;

namespace CydeDor.ContactDetails
{
    /// <summary>
    /// Edits a user's record, or fills in a new user of a given type in an organisation
    /// (EIOBoardData.OpenAdministerUser, "Edit info" of MyInfoUC). The fields are the contact
    /// columns of the organisation (CustomColumnsUC), the user's own details among them; Save
    /// checks them, stores the user (DABoard.AdminInsertUpdateUser) and then the other column
    /// values, and closes with OK.
    /// </summary>
    public class MyInfoForm : Form
    {
        /// <summary>
        /// When editing, this is the caller's own object, not a copy, so Save's changes are visible
        /// to the caller.
        /// </summary>
        private readonly UserInfo user;
        /// <summary>
        /// Decides whether keys are sent as null, and whether new keys are read back after the
        /// save.
        /// </summary>
        private readonly bool isNew;

        private System.ComponentModel.IContainer components = null;
        private Label lblHeader;
        private CustomColumnsUC customColumnsUC;
        private Button btnSave;
        private Button btnCancel;

        /// <summary>
        /// selectedUser null: a new user of userType in organizationSys.
        /// </summary>
        public MyInfoForm(UserInfo selectedUser, int organizationSys, UserTypes userType)
        {
            InitializeComponent();
            Icon = Properties.ResourcesEx.ContactInfo;
            isNew = selectedUser == null;
            if (isNew)
            {
                user = new UserInfo();
                user.OrganizationSys = organizationSys;
                user.UserTypeSys = (int)userType;
                // The enum name is used as it is, for example "New " + userType.
                Text = "New " + userType;
                lblHeader.Text = "New " + userType.ToString().ToLower();
            }
            else
            {
                user = selectedUser;
                Text = "Edit " + selectedUser.GetFullName();
                lblHeader.Text = selectedUser.GetFullName();
            }
        }

        /// <summary>
        /// Edits user in a modal window; OK once saved.
        /// </summary>
        public static DialogResult ShowForm(UserInfo user)
        {
            // The using block disposes the form after the modal run. OK comes only from a
            // completed Save; Cancel or closing the window gives another result.
            using (MyInfoForm form = new MyInfoForm(user, user.OrganizationSys, user.UserType))
            {
                return form.ShowDialog();
            }
        }

        private void MyInfoForm_Load(object sender, EventArgs e)
        {
            try
            {
                // Nothing loads in the designer or before a board exists, so Save stays disabled.
                if (DesignMode || EIOBoardData.DABoard == null)
                {
                    return;
                }
                customColumnsUC.ShowValuesContactMode(user, true);
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex, "Workplace Error");
            }
        }

        /// <summary>
        /// The user's details go into their columns once these are loaded.
        /// </summary>
        private void customColumnsUC_DataLoaded(object sender, EventArgs e)
        {
            customColumnsUC.SetNodesWithUserInfo();
            btnSave.Enabled = true;
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                // Reset in finally, so the wait cursor also ends when validation throws.
                UseWaitCursor = true;
                // A value that does not pass (required, format, unique user name...) stops here
                // with its message.
                customColumnsUC.ValidateNodeValues(CustomColumnValues.View);
                // Copies the checked column values back into the user fields that are sent below.
                customColumnsUC.UpdateUserInfoWithNodeValues();

                ArrayList<Item> items = new ArrayList<Item>();
                // Null keys let the server create the contact and the user.
                items.Add(new Item("ContactSys", isNew ? (int?)null : user.ContactSys));
                items.Add(new Item("UserSys", isNew ? (int?)null : user.UserSys));
                items.Add(new Item("OrganizationSys", user.OrganizationSys));
                items.Add(new Item("UserTypeSys", user.UserTypeSys));
                items.Add(new Item("FirstName", user.FirstName));
                items.Add(new Item("LastName", user.LastName));
                items.Add(new Item("UserName", user.UserName));
                items.Add(new Item("Password", user.Password));
                items.Add(new Item("UserID", user.UserID));
                items.Add(new Item("UserPIN", user.UserPIN));
                items.Add(new Item("Position", user.Position));
                items.Add(new Item("Phone", user.Phone));
                items.Add(new Item("Ext", user.Ext));
                items.Add(new Item("Cell", user.Cell));
                // A MobileCarrierSys of 0 or less is sent as null, meaning no carrier.
                items.Add(new Item("MobileCarrierSys", user.MobileCarrierSys > 0 ? (int?)user.MobileCarrierSys : null));
                items.Add(new Item("Pager", user.Pager));
                items.Add(new Item("Fax", user.Fax));
                items.Add(new Item("EmailAddress", user.EmailAddress));
                items.Add(new Item("AIMAccountName", user.AIMAccountName));
                items.Add(new Item("MSNAccountName", user.MSNAccountName));
                items.Add(new Item("SkypeUserName", user.SkypeUserName));
                items.Add(new Item("HomeAddress", user.HomeAddress));
                items.Add(new Item("HomeCity", user.HomeCity));
                items.Add(new Item("HomeState", user.HomeState));
                items.Add(new Item("HomeZip", user.HomeZip));
                items.Add(new Item("HomePhone", user.HomePhone));
                items.Add(new Item("HomeFax", user.HomeFax));
                items.Add(new Item("HomeEMail", user.HomeEMail));
                items.Add(new Item("ShowHomeInfo", user.ShowHomeInfo));
                items.Add(new Item("StaticComment", user.StaticComment));
                items.Add(new Item("DOB", user.DOB));
                items.Add(new Item("WorkingTimeStart", user.WorkingTimeStart));
                items.Add(new Item("WorkingTimeEnd", user.WorkingTimeEnd));
                items.Add(new Item("TagID", user.TagID));
                items.Add(new Item("IMEI", user.IMEI));
                items.Add(new Item("MedicalRecordNumber", user.MedicalRecordNumber));
                items.Add(new Item("Invisible", user.Invisible));
                items.Add(new Item("ModifiedByUserSys", EIOBoardData.DABoard.CurrentUser.UserSys));
                DataSet result = EIOBoardData.DABoard.AdminInsertUpdateUser(items);

                // A new user gets its keys from the server before its column values are stored.
                if (isNew && result != null && result.Tables.Count > 0 && result.Tables[0].Rows.Count > 0)
                {
                    // Only the first row of the first table is read. A key column that is missing
                    // leaves that key as it was.
                    DataRow row = result.Tables[0].Rows[0];
                    if (row.Table.Columns.Contains("ContactSys"))
                    {
                        user.ContactSys = Convert.ToInt32(row["ContactSys"]);
                    }
                    if (row.Table.Columns.Contains("UserSys"))
                    {
                        user.UserSys = Convert.ToInt32(row["UserSys"]);
                    }
                }
                // Runs after the keys are known, so a new user's column values attach to its new
                // contact.
                customColumnsUC.SaveCurrentStatusColumnValues(user, false);
                // The people's values are read again at once, so the contact details show them right after Save.
                CydeDor.DataAccess.DAContactColumnValues.CurrentObject.Reload(EIOBoardData.DABoard);
                EIOBoardData.DABoard.RefreshCacheAsync();

                // OK is set before Close so that ShowForm returns it.
                DialogResult = DialogResult.OK;
                Close();
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex, "Workplace Error");
            }
            finally
            {
                UseWaitCursor = false;
            }
        }

        private void MyInfoForm_KeyUp(object sender, KeyEventArgs e)
        {
            // KeyPreview is on, so F1 reaches the form from any control.
            if (e.KeyCode == Keys.F1)
            {
                EIOBoardData.OpenHelp("My_Info.htm");
                e.Handled = true;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// btnSave starts disabled until the columns report DataLoaded.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblHeader = new System.Windows.Forms.Label();
            this.customColumnsUC = new CydeDor.UserControls.Administration.CustomColumnsUC();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblHeader
            // 
            this.lblHeader.AutoEllipsis = true;
            this.lblHeader.Font = new System.Drawing.Font(this.Font.FontFamily, 10F, System.Drawing.FontStyle.Bold);
            this.lblHeader.Location = new System.Drawing.Point(8, 8);
            this.lblHeader.Name = "lblHeader";
            this.lblHeader.Size = new System.Drawing.Size(420, 20);
            // 
            // customColumnsUC
            // 
            this.customColumnsUC.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.customColumnsUC.Location = new System.Drawing.Point(8, 32);
            this.customColumnsUC.Name = "customColumnsUC";
            this.customColumnsUC.Size = new System.Drawing.Size(420, 440);
            this.customColumnsUC.TabIndex = 0;
            this.customColumnsUC.DataLoaded += new System.EventHandler(this.customColumnsUC_DataLoaded);
            // 
            // btnSave
            // 
            this.btnSave.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btnSave.Enabled = false;
            this.btnSave.Location = new System.Drawing.Point(272, 480);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 1;
            this.btnSave.Text = "&Save";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(353, 480);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Cancel";
            // The editor is shown modeless, where a DialogResult alone does not close it.
            this.btnCancel.Click += (sender, e) => this.Close();
            // 
            // MyInfoForm
            // 
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(436, 511);
            this.Controls.Add(this.lblHeader);
            this.Controls.Add(this.customColumnsUC);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnCancel);
            this.KeyPreview = true;
            this.MinimumSize = new System.Drawing.Size(360, 300);
            this.Name = "MyInfoForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Load += new System.EventHandler(this.MyInfoForm_Load);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.MyInfoForm_KeyUp);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
