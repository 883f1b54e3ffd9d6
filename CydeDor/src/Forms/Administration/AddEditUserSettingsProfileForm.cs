using System;
using System.Data;
using System.Windows.Forms;

namespace CydeDor.Forms.Administration
{
    /// <summary>
    /// Adds a user settings profile of an organisation (profile key null) or renames one and
    /// changes its precedence; OK saves it and OrgUserSettingsProfileSys then holds its key.
    /// </summary>
    public class AddEditUserSettingsProfileForm : Form
    {
        private readonly int organizationSys;
        private readonly TextBox tbName;
        private readonly NumericUpDown nudPrecedence;

        public AddEditUserSettingsProfileForm(int? orgUserSettingsProfileSys, string profileName, int organizationSys, int precedence)
        {
            this.OrgUserSettingsProfileSys = orgUserSettingsProfileSys;
            this.organizationSys = organizationSys;
            DialogLayout.SetUp(this, orgUserSettingsProfileSys.HasValue ? "Edit Profile" : "Add Profile", 340, 120);
            TableLayoutPanel table = DialogLayout.Table(this);
            this.tbName = DialogLayout.Row(table, "Profile name:", new TextBox { Name = "tbName", MaxLength = 200 });
            this.nudPrecedence = DialogLayout.Row(table, "Precedence:", new NumericUpDown { Name = "nudPrecedence", Minimum = 0, Maximum = 1000 });
            // A new profile starts empty; an edited one shows its name.
            this.tbName.Text = orgUserSettingsProfileSys.HasValue ? profileName : string.Empty;
            this.nudPrecedence.Value = Math.Max(this.nudPrecedence.Minimum, Math.Min(this.nudPrecedence.Maximum, precedence));
            DialogLayout.Buttons(this, this.Save);
        }

        /// <summary>The profile's key (set once a new profile is saved).</summary>
        public int? OrgUserSettingsProfileSys { get; private set; }

        private bool Save()
        {
            string name = this.tbName.Text.Trim();
            if (name.Length == 0)
            {
                AdvMessageBoxExt.Show("Please enter the profile name.");
                this.tbName.Focus();
                return false;
            }
            DataSet ds = EIOBoardData.DABoard.InsertUpdateOrgUserSettingsProfile(this.OrgUserSettingsProfileSys, this.organizationSys, name, (int)this.nudPrecedence.Value, false);
            if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0 && ds.Tables[0].Rows[0]["OrgUserSettingsProfileSys"] != DBNull.Value)
                this.OrgUserSettingsProfileSys = Convert.ToInt32(ds.Tables[0].Rows[0]["OrgUserSettingsProfileSys"]);
            return true;
        }
    }
}
