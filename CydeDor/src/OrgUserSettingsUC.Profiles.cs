/*
 * Handles the profile buttons of the organisation user settings control, adding, editing, deleting
 * and assigning profiles through modal dialogs and a data call. Edit, delete and assign act only
 * when the combo box has a selected item and OrgUserSettingsProfileSys holds a value. Add and edit
 * reload the profile list only after an OK result, delete reloads after its data call, and assign
 * never reloads.
 */
using System;
using System.Windows.Forms;
using CydeDor.Forms.Administration;
using CydeDor.UserControls.Administration;
using static CydeDor.EIOBoardData;
using CydeDor.BasicData;
using DevExpress.XtraEditors;
using DevExpress.XtraReports.UI;

namespace CydeDor
{
    public partial class OrgUserSettingsUC : UserControl, IAdministrationTab
    {
        private void btnAddProfile_Click(object sender, EventArgs e)
        {
            // A null profile key and a precedence of 50 open the dialog for a new profile, and the
            // current combo text is passed along as well.
            AddEditUserSettingsProfileForm frmAddEditProfile = new AddEditUserSettingsProfileForm(null, cbProfileToEdit.Text, this.OrganizationSys, 50);
            if (frmAddEditProfile.ShowDialog() == DialogResult.OK)
            {
                // Cancelling leaves the list untouched, and an OK result reloads it with -1 as the
                // argument.
                LoadOrgUserSettingsProfiles(-1);
            }
        }

        private void btnEditProfile_Click(object sender, EventArgs e)
        {
            if(cbProfileToEdit.SelectedItem != null)
            {
                if (this.OrgUserSettingsProfileSys != null)
                {
                    BDOrgUserSettingsProfile profileToEdit = cbProfileToEdit.SelectedItem as BDOrgUserSettingsProfile;
                    // The selected profile's own precedence goes to the dialog, so an edit starts
                    // from the stored value and not from 50.
                    AddEditUserSettingsProfileForm frmAddEditProfile = new AddEditUserSettingsProfileForm(this.OrgUserSettingsProfileSys, cbProfileToEdit.Text, this.OrganizationSys, profileToEdit.Precedence);
                    if (frmAddEditProfile.ShowDialog() == DialogResult.OK)
                    {
                        // The reload is given the key that the dialog reports back after saving.
                        LoadOrgUserSettingsProfiles(frmAddEditProfile.OrgUserSettingsProfileSys);
                    }
                }
            }
        }

        private void btnDeleteProfile_Click(object sender, EventArgs e)
        {
            if(cbProfileToEdit.SelectedItem != null)
            {
                if(this.OrgUserSettingsProfileSys != null)
                {
                    BDOrgUserSettingsProfile profileToEdit = cbProfileToEdit.SelectedItem as BDOrgUserSettingsProfile;

                    DialogResult dResult = MessageBox.Show(string.Format("Are you sure you would like to delete the profile: {0}?", profileToEdit.ProfileName), "Are You Sure?", MessageBoxButtons.YesNo);

                    if(dResult == DialogResult.Yes)
                    {
                        // Delete the profile
                        EIOBoardData.DABoard.InsertUpdateOrgUserSettingsProfile(this.OrgUserSettingsProfileSys, this.OrganizationSys, profileToEdit.ProfileName, profileToEdit.Precedence, false);

                        LoadOrgUserSettingsProfiles(null);
                    }
                }
            }
        }

        private void btnAssignProfile_Click(object sender, EventArgs e)
        {
            if(cbProfileToEdit.SelectedItem != null)
            {
                if(this.OrgUserSettingsProfileSys != null)
                {
                    AssignProfileForm frmAssignProfile = new AssignProfileForm(this.OrgUserSettingsProfileSys.Value, this.OrganizationSys, cbProfileToEdit.Text);
                    // The dialog's result is ignored, so the profile list is not reloaded.
                    frmAssignProfile.ShowDialog();
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Child components are released only on an explicit dispose, not when called with
            // false.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
