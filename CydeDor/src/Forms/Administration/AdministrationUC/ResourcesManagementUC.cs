/*
 * Lists one organisation's resources as BDResource items and edits the selected one's name in a
 * single text box. Setting OrganizationSys reloads the list. Selecting an item copies its name
 * into the box, and typing while the box has focus marks the tab as editing. Save and Delete write
 * through the data layer, refresh the shared resource lists and reload; Save reselects the key it
 * got back.
 */
using System;
using System.Data;
using System.Windows.Forms;
using CydeDor.BasicData;
using CydeDor.DataAccess;
using CydeDor.UserControls.Administration;
using GlobalLibrary;
using HelperLibrary;

namespace CydeDor.Forms.Administration.AdministrationUC
{
    /// <summary>
    /// The organisation's resources (eb_GetResourceList): New, Save (eb_InsertUpdateResources) and
    /// Delete. The board's Resources view, the resource calendar and the resource wizard read
    /// them again once saved.
    /// </summary>
    public partial class ResourcesManagementUC : UserControl, IAdministrationTab
    {
        private int organizationSys = -1;
        private bool isEditing;

        public ResourcesManagementUC()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The organisation whose resources are listed; setting it reads them.
        /// </summary>
        public int OrganizationSys
        {
            get { return organizationSys; }
            set
            {
                organizationSys = value;
                LoadResources(null);
            }
        }

        /// <summary>
        /// True while the name typed is not saved.
        /// </summary>
        public bool IsEditing
        {
            get { return isEditing; }
        }

        private BDResource SelectedResource
        {
            // Null when nothing is selected; Save reads null as an insert.
            get { return lbResources.SelectedItem as BDResource; }
        }

        /// <summary>
        /// Reads the list and selects the resource with the key given (none: a new one).
        /// </summary>
        private void LoadResources(int? selectResourceSys)
        {
            // Adding and selecting items raises SelectedIndexChanged, which fills the name box
            // from the matched resource.
            lbResources.Items.Clear();
            foreach (BDResource resource in EIOBoardData.DABoard.GetResourceList(organizationSys).ToList<BDResource>())
            {
                lbResources.Items.Add(resource);
                if (resource.ResourceSys == selectResourceSys)
                {
                    lbResources.SelectedItem = resource;
                }
            }
            // When no key is given or none matches, nothing is selected, so the box is emptied for
            // a new resource.
            if (lbResources.SelectedItem == null)
            {
                txtName.Text = string.Empty;
            }
            isEditing = false;
        }

        /// <summary>
        /// The lists the other screens read are read again.
        /// </summary>
        private static void ResourcesChanged()
        {
            // The resource cache is reloaded before this returns; the board cache refresh is
            // started and its result is not awaited here.
            DAResource.CurrentObject.Reload(EIOBoardData.DABoard);
            EIOBoardData.DABoard.RefreshCacheAsync();
        }

        private void lbResources_SelectedIndexChanged(object sender, EventArgs e)
        {
            txtName.Text = SelectedResource != null ? SelectedResource.ResourceName : string.Empty;
            isEditing = false;
        }

        private void txtName_TextChanged(object sender, EventArgs e)
        {
            // Only typing counts: text set by code while focus is elsewhere, such as the copy made
            // on selection, leaves isEditing false.
            isEditing = txtName.Focused;
        }

        private void btnNew_Click(object sender, EventArgs e)
        {
            lbResources.ClearSelected();
            // The box is emptied before it takes focus, so this change does not count as an edit.
            txtName.Text = string.Empty;
            txtName.Focus();
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                // A name that is empty after trimming is refused before any write.
                if (txtName.Text.Trim().Length == 0)
                {
                    AdvMessageBoxExt.Show("\nYou must enter a resource name.", "Workplace Error", AdvMessageBoxIcon.Warning);
                    return;
                }
                int resourceSys = EIOBoardData.DABoard.InsertUpdateResource(SelectedResource != null ? SelectedResource.ResourceSys : (int?)null,
                    organizationSys, txtName.Text.Trim(), true);
                // Runs only after the write returns; an exception skips it and the reload.
                ResourcesChanged();
                LoadResources(resourceSys);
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
                BDResource resource = SelectedResource;
                if (resource == null || MessageBox.Show(this, "Are you sure you want to delete this resource: " + resource.ResourceName + "?",
                    Global.MsgDeleteTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                {
                    return;
                }
                // Sends the stored name with the final flag false, where Save sends true; the list
                // is then reloaded with nothing selected.
                EIOBoardData.DABoard.InsertUpdateResource(resource.ResourceSys, organizationSys, resource.ResourceName, false);
                ResourcesChanged();
                LoadResources(null);
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex, "Workplace Error");
            }
        }
    }
}
