/*
 * Sets one user's roll-call answer through DABoard and records a group and location choice. The
 * constructor fills both lists with an "any" entry first and restores the previous choices by
 * their sys values. It also preselects the status opposite to the user's current one. OK turns the
 * selections into sys values (0 for any) and refreshes the board cache. The caller then reads the
 * choices back through the properties.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using CydeDor.BasicData;
using GlobalLibrary;

namespace CydeDor.Forms
{
    /// <summary>
    /// Marks one user present or not present in the roll call (a double click on the board's
    /// roll-call column; DABoard.AdminSetRollCallStatus records the answer and who gave it). The
    /// group and location name the place the roll call is taken; with "Keep group and location
    /// together" the location follows the group chosen. The board keeps them for the next time
    /// (SelectedGroupSys, SelectedLocationSys, IsSyncChecked).
    /// </summary>
    public class UpdatePresentStatus : Form
    {
        private readonly UserInfo user;
        /// <summary>
        /// Hold the caller's values until OK is pressed, so a dialog closed without pressing OK
        /// reports them unchanged.
        /// </summary>
        private int selectedGroupSys;
        private int selectedLocationSys;

        private System.ComponentModel.IContainer components = null;
        private Label lblUser;
        private RadioButton rbPresent;
        private RadioButton rbNotPresent;
        private Label lblGroup;
        private ComboBox cbGroup;
        private Label lblLocation;
        private ComboBox cbLocation;
        private CheckBox chkSync;
        private Button btnOK;
        private Button btnCancel;

        public UpdatePresentStatus(List<BDGroup> groups, List<BDLocation> locations, UserInfo user, int selectedGroupSys, int selectedLocationSys, bool isSyncChecked)
        {
            InitializeComponent();
            this.user = user;
            this.selectedGroupSys = selectedGroupSys;
            this.selectedLocationSys = selectedLocationSys;
            Icon = Properties.ResourcesEx.Status;

            lblUser.Text = user.GetFullName();
            // Present is checked when the user is not currently present, and Not present
            // otherwise, so the dialog opens on the flipped status.
            rbPresent.Checked = user.PresentStatusType != RollCallStatusTypes.Present;
            rbNotPresent.Checked = !rbPresent.Checked;

            // Index 0 of each list is a plain string. Item_Format leaves it as it is, and OK maps
            // it to 0 because it is neither a BDGroup nor a BDLocation.
            cbGroup.Items.Add("(any group)");
            if (groups != null)
            {
                foreach (BDGroup group in groups)
                {
                    cbGroup.Items.Add(group);
                    if (group.GroupSys == selectedGroupSys)
                    {
                        // Setting SelectedItem raises cbGroup_SelectedIndexChanged. chkSync is
                        // still unchecked at this point because it is set only at the end of the
                        // constructor, so the restored location is not overwritten by the group's.
                        cbGroup.SelectedItem = group;
                    }
                }
            }
            cbLocation.Items.Add("(any location)");
            if (locations != null)
            {
                foreach (BDLocation location in locations)
                {
                    cbLocation.Items.Add(location);
                    if (location.Sys == selectedLocationSys)
                    {
                        cbLocation.SelectedItem = location;
                    }
                }
            }
            // When no group's sys matched the saved one, the selection falls back to the any
            // entry; the same holds for locations below.
            if (cbGroup.SelectedIndex < 0)
            {
                cbGroup.SelectedIndex = 0;
            }
            if (cbLocation.SelectedIndex < 0)
            {
                cbLocation.SelectedIndex = 0;
            }
            chkSync.Checked = isSyncChecked;
        }

        /// <summary>
        /// The group chosen (0: any).
        /// </summary>
        public int SelectedGroupSys
        {
            get { return selectedGroupSys; }
        }

        /// <summary>
        /// The location chosen (0: any).
        /// </summary>
        public int SelectedLocationSys
        {
            get { return selectedLocationSys; }
        }

        /// <summary>
        /// Whether the location follows the group.
        /// </summary>
        public bool IsSyncChecked
        {
            get { return chkSync.Checked; }
        }

        /// <summary>
        /// Shared by both lists: groups and locations are shown by Name, and the any strings by
        /// their own text.
        /// </summary>
        private void Item_Format(object sender, ListControlConvertEventArgs e)
        {
            BDGroup group = e.ListItem as BDGroup;
            if (group != null)
            {
                e.Value = group.Name;
            }
            BDLocation location = e.ListItem as BDLocation;
            if (location != null)
            {
                e.Value = location.Name;
            }
        }

        /// <summary>
        /// With the sync choice on, the group's own location is chosen with it.
        /// </summary>
        private void cbGroup_SelectedIndexChanged(object sender, EventArgs e)
        {
            BDGroup group = cbGroup.SelectedItem as BDGroup;
            // Also returns for the any entry, which is a string, so picking any group leaves the
            // location alone.
            if (!chkSync.Checked || group == null)
            {
                return;
            }
            // There is no break, so the last location with the group's LocationSys wins; if none
            // matches, the location selection is left unchanged.
            foreach (object item in cbLocation.Items)
            {
                BDLocation location = item as BDLocation;
                if (location != null && location.Sys == group.LocationSys)
                {
                    cbLocation.SelectedItem = item;
                }
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                BDGroup group = cbGroup.SelectedItem as BDGroup;
                BDLocation location = cbLocation.SelectedItem as BDLocation;
                selectedGroupSys = group != null ? group.GroupSys : 0;
                selectedLocationSys = location != null ? location.Sys : 0;

                RollCallStatusTypes status = rbPresent.Checked ? RollCallStatusTypes.Present : RollCallStatusTypes.NotPresent;
                // The status goes in as the enum's integer value; the chosen group and location
                // are not part of this call.
                EIOBoardData.DABoard.AdminSetRollCallStatus(user.ContactSys, (int)status, null);
                EIOBoardData.DABoard.RefreshCacheAsync();
                // Set only after both calls return. If one throws, the error is shown and the
                // dialog stays open, but the sys fields above are already updated.
                DialogResult = DialogResult.OK;
                Close();
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex, "Workplace Error");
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

        private void InitializeComponent()
        {
            this.lblUser = new System.Windows.Forms.Label();
            this.rbPresent = new System.Windows.Forms.RadioButton();
            this.rbNotPresent = new System.Windows.Forms.RadioButton();
            this.lblGroup = new System.Windows.Forms.Label();
            this.cbGroup = new System.Windows.Forms.ComboBox();
            this.lblLocation = new System.Windows.Forms.Label();
            this.cbLocation = new System.Windows.Forms.ComboBox();
            this.chkSync = new System.Windows.Forms.CheckBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblUser
            // 
            this.lblUser.AutoEllipsis = true;
            this.lblUser.Font = new System.Drawing.Font(this.Font, System.Drawing.FontStyle.Bold);
            this.lblUser.Location = new System.Drawing.Point(8, 8);
            this.lblUser.Name = "lblUser";
            this.lblUser.Size = new System.Drawing.Size(300, 18);
            // 
            // rbPresent
            // 
            this.rbPresent.AutoSize = true;
            this.rbPresent.Location = new System.Drawing.Point(12, 32);
            this.rbPresent.Name = "rbPresent";
            this.rbPresent.TabIndex = 0;
            this.rbPresent.Text = "&Present";
            // 
            // rbNotPresent
            // 
            this.rbNotPresent.AutoSize = true;
            this.rbNotPresent.Location = new System.Drawing.Point(120, 32);
            this.rbNotPresent.Name = "rbNotPresent";
            this.rbNotPresent.TabIndex = 1;
            this.rbNotPresent.Text = "&Not present";
            // 
            // lblGroup
            // 
            this.lblGroup.AutoSize = true;
            this.lblGroup.Location = new System.Drawing.Point(9, 65);
            this.lblGroup.Name = "lblGroup";
            this.lblGroup.Text = "&Group:";
            // 
            // cbGroup
            // 
            this.cbGroup.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbGroup.FormattingEnabled = true;
            this.cbGroup.Location = new System.Drawing.Point(80, 62);
            this.cbGroup.Name = "cbGroup";
            this.cbGroup.Size = new System.Drawing.Size(228, 21);
            this.cbGroup.TabIndex = 2;
            this.cbGroup.Format += new System.Windows.Forms.ListControlConvertEventHandler(this.Item_Format);
            this.cbGroup.SelectedIndexChanged += new System.EventHandler(this.cbGroup_SelectedIndexChanged);
            // 
            // lblLocation
            // 
            this.lblLocation.AutoSize = true;
            this.lblLocation.Location = new System.Drawing.Point(9, 93);
            this.lblLocation.Name = "lblLocation";
            this.lblLocation.Text = "&Location:";
            // 
            // cbLocation
            // 
            this.cbLocation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbLocation.FormattingEnabled = true;
            this.cbLocation.Location = new System.Drawing.Point(80, 90);
            this.cbLocation.Name = "cbLocation";
            this.cbLocation.Size = new System.Drawing.Size(228, 21);
            this.cbLocation.TabIndex = 3;
            this.cbLocation.Format += new System.Windows.Forms.ListControlConvertEventHandler(this.Item_Format);
            // 
            // chkSync
            // 
            this.chkSync.AutoSize = true;
            this.chkSync.Location = new System.Drawing.Point(12, 120);
            this.chkSync.Name = "chkSync";
            this.chkSync.TabIndex = 4;
            this.chkSync.Text = "&Keep group and location together";
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(152, 150);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 5;
            this.btnOK.Text = "&OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(233, 150);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 6;
            this.btnCancel.Text = "Cancel";
            // 
            // UpdatePresentStatus
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(318, 182);
            this.Controls.Add(this.lblUser);
            this.Controls.Add(this.rbPresent);
            this.Controls.Add(this.rbNotPresent);
            this.Controls.Add(this.lblGroup);
            this.Controls.Add(this.cbGroup);
            this.Controls.Add(this.lblLocation);
            this.Controls.Add(this.cbLocation);
            this.Controls.Add(this.chkSync);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "UpdatePresentStatus";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Update Present Status";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
