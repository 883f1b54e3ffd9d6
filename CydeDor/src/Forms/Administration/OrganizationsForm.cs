/*
 * Modal dialog for listing organizations and adding, renaming or deleting them. A mode field
 * (Normal, New, Edit) decides what the Add, Edit and Delete buttons do: the first click switches
 * mode, the second click saves, and Delete acts as Cancel outside Normal. Every change goes
 * through the data access board. LoadOrganizations then reloads the cached data set, refills the
 * list box and reselects a row by a remembered id or name, and RefreshButtonState reapplies the
 * mode's enables and captions. Keyboard handlers route Escape, Return, Insert, Delete and F1 into
 * the same button handlers.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using HelperLibrary;
using CydeDor;
using GlobalLibrary;
using CydeDor.BasicData;
using CydeDor.DataAccess;

#region using DevExpress
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;

#endregion

namespace CydeDor.Forms.Administration
{
    /// <summary>
    /// ShowForm keeps one instance in a static field and shows it modally. The public constructor
    /// only builds the controls and sets button images.
    /// </summary>
    public class OrganizationsForm : Form
    {
        #region Local Variables

        /// <summary>
        /// Every handler branches on this mode and RefreshButtonState reads it, so each change to
        /// it is followed by a RefreshButtonState call to keep the buttons in step.
        /// </summary>
        private UserControls.Administration.EditingMode formState = UserControls.Administration.EditingMode.Normal;

        /// <summary>
        /// Table behind the list, replaced on every LoadOrganizations call; after the first load it
        /// is never null, at worst an empty table.
        /// </summary>
        private DataTable dtOrganizations;

        /// <summary>
        /// Set by ShowForm before each showing.
        /// </summary>
        private int organizationSys;
        /// <summary>
        /// Id of the row to select after the next load. It is compared against the OrganizationSys
        /// column, so -1 or an id not in the data selects no row by id.
        /// </summary>
        private int selectedOrganizationSys;
        /// <summary>
        /// Name used once to select a freshly inserted row; LoadOrganizations resets it to null
        /// after each load.
        /// </summary>
        private string selectedOrganizationName;

        #endregion

        #region Static Reference to Dialog

        /// <summary>
        /// Single shared instance, null until the first ShowForm call.
        /// </summary>
        private static OrganizationsForm organizationsForm;
        /// <summary>
        /// create a static dialog form only when user select it from menu
        /// </summary>
        public static void ShowForm(int organizationSys, int selectedOrganizationSys)
        {
            // The dialog is reused across calls and rebuilt only after it has been disposed. Both
            // ids are set again before every ShowDialog, so old values never carry over.
            if (organizationsForm == null || organizationsForm.IsDisposed)
            {
                organizationsForm = new OrganizationsForm();
            }
            organizationsForm.organizationSys = organizationSys;
            organizationsForm.selectedOrganizationSys = selectedOrganizationSys;
            // ShowDialog blocks until the dialog closes, so ShowForm returns only after the user
            // is done with the form.
            organizationsForm.ShowDialog();
           
        }
        
        #endregion

        #region Constructors

        /// <summary>
        /// Add and Delete get their images here; the Edit image assigned in InitializeComponent is
        /// replaced with Doc16 on the first Normal-mode refresh.
        /// </summary>
        public OrganizationsForm()
        {
            InitializeComponent();
            this.Icon = Properties.ResourcesEx.World;

            this.buttonAdd.Image = Properties.ResourcesEx.DocAdd16;
            this.buttonDelete.Image = Properties.ResourcesEx.DocDel16;
        }

        #endregion

        #region Event Handlers

        private void OrganizationsForm_Load(object sender, EventArgs e)
        {
            try
            {
                // Forces view mode before the first listing. refreshCache is false, so the list is
                // built from whatever the shared cache already holds.
                formState = UserControls.Administration.EditingMode.Normal;
                LoadOrganizations(false);
                RefreshButtonState();
            }
            catch (Exception ex) { AdvMessageBoxExt.Show(ex); }
        }
        
        /// <summary>
        /// Add works in two steps. In Normal mode it only switches to New, which clears and enables
        /// the text box; in New mode it validates and saves. The list is disabled in New mode, so
        /// the duplicate loop sees the list as it was when Add was first clicked.
        /// </summary>
        private void buttonAdd_Click(object sender, EventArgs e)
        {
            try
            {
                if (formState == UserControls.Administration.EditingMode.Normal)
                {
                    formState = UserControls.Administration.EditingMode.New;
                        RefreshButtonState();
                }
                else//Save
                {
                    // Rejects a blank or spaces-only name, for example "   " trims to length 0,
                    // and stays in New mode so the user can retype.
                    if (textBoxOrganizationName.Text.Trim().Length == 0)
                    {
                        AdvMessageBoxExt.Show("You must enter a name", "Insert Error", AdvMessageBoxIcon.Warning);
                        this.textBoxOrganizationName.Focus();
                        return;
                    }

                    for (int i = 0; i < listBoxOrganizations.Items.Count; i++)
                    {
                        // The duplicate check only compares against names already in the list box,
                        // ignoring case and surrounding spaces. For example, " Acme " matches
                        // "acme".
                        if (textBoxOrganizationName.Text.Trim().ToLower() == listBoxOrganizations.Items[i].ToString().ToLower().Trim())
                        {
                            AdvMessageBoxExt.Show("Organization name already exists.", "Insert Error", AdvMessageBoxIcon.Warning);
                            textBoxOrganizationName.Focus();
                            return;
                        }
                    }

                    // Only the name comes from the form. The other named values are passed as null
                    // or as fixed flags, and Intranet is copied from the current user.
                    ArrayList<Item> parameters = new ArrayList<Item>();
                    parameters.Add(new Item("strCompanyName", textBoxOrganizationName.Text.Trim()));
                    parameters.Add(new Item("strCompanyDescription", null));
                    parameters.Add(new Item("intMaxUsers", null));
                    parameters.Add(new Item("strExpirationDate", null));
                    parameters.Add(new Item("strFirstName", null));
                    parameters.Add(new Item("strLastName", null));
                    parameters.Add(new Item("strEmailAddress", null));
                    parameters.Add(new Item("strUserName", null));
                    parameters.Add(new Item("strPassword", null));
                    parameters.Add(new Item("Intranet", EIOBoardData.DABoard.CurrentUser.Intranet));
                    parameters.Add(new Item("DontAddToSytariaCustomers", true));
                    parameters.Add(new Item("CreateLocal", true));
                    parameters.Add(new Item("AddUser", false));
                    parameters.Add(new Item("AddDefaultNoteOptions", true));

                    // If this call throws, the catch shows the error and the form stays in New
                    // mode with the typed name intact.
                    EIOBoardData.DABoard.AdminInsertOrganization(parameters);

                    // The new row's id is not known here, so -1 (which matches no row) forces
                    // LoadOrganizations to find the new row by name.
                    this.selectedOrganizationSys = -1;
                    // The trimmed name matches what was sent, so the reload can find the new row
                    // by exact name.
                    this.selectedOrganizationName = textBoxOrganizationName.Text.Trim();
                    LoadOrganizations(true);

                    formState = UserControls.Administration.EditingMode.Normal;
                    RefreshButtonState();
                }
                
            }
            catch (Exception ex) { AdvMessageBoxExt.Show(ex); }
            
        }

        /// <summary>
        /// Follows the same two-step pattern as Add. In Normal mode it switches to Edit and leaves
        /// the selected name in the text box to be changed; in Edit mode it validates and sends the
        /// update for the id in the selected item's Tag.
        /// </summary>
        private void buttonEdit_Click(object sender, EventArgs e)
        {
            try
            {
                if (formState == UserControls.Administration.EditingMode.Normal)
                {
                    formState = UserControls.Administration.EditingMode.Edit;

                    RefreshButtonState();
                }
                else //Update Call
                {
                    // Same blank-name guard as Add; on failure the form stays in Edit mode.
                    if (textBoxOrganizationName.Text.Trim().Length == 0)
                    {
                        AdvMessageBoxExt.Show("You must enter a name", "Insert Error", AdvMessageBoxIcon.Warning);
                        this.textBoxOrganizationName.Focus();
                        return;
                    }
                    for (int i = 0; i < listBoxOrganizations.Items.Count; i++)
                    {
                        // Skips the row being edited, so saving a name unchanged or changed only
                        // in case is not reported as a duplicate.
                        if (i != listBoxOrganizations.SelectedIndex)
                        {
                            if (textBoxOrganizationName.Text.Trim().ToLower() == listBoxOrganizations.Items[i].ToString().ToLower().Trim())
                            {
                                AdvMessageBoxExt.Show("Organization name already exists.", "Insert Error", AdvMessageBoxIcon.Warning);
                                textBoxOrganizationName.Focus();
                                return;
                            }
                        }
                    }

                    // The text is saved without trimming, unlike the insert path and the duplicate
                    // check. Leading or trailing spaces are stored as typed.
                    EIOBoardData.DABoard.AdminUpdateOrganization(int.Parse(((Item)this.listBoxOrganizations.SelectedItem).Tag.ToString()), textBoxOrganizationName.Text);
                    // Remembers the edited row's id before the reload, because LoadOrganizations
                    // clears the list and would otherwise lose the selection.
                    selectedOrganizationSys = int.Parse(((Item)this.listBoxOrganizations.SelectedItem).Tag.ToString());
                    // The reload reselects the edited row by id, and the selection change then
                    // refills the name box from the reloaded item.
                    LoadOrganizations(true);

                    formState = UserControls.Administration.EditingMode.Normal;
                    RefreshButtonState();
                }
                
            }
            catch (Exception ex) { AdvMessageBoxExt.Show(ex); }
        }

        /// <summary>
        /// In Normal mode this deletes the selected row after confirmation. In New or Edit mode it
        /// is the Cancel button and only returns to Normal, dropping the typed text.
        /// </summary>
        private void buttonDelete_Click(object sender, EventArgs e)
        {
            try
            {
                // A Normal-mode refresh disables this button when nothing is selected, and the
                // Delete-key path checks Enabled, so SelectedItem is set on this branch.
                if (formState == UserControls.Administration.EditingMode.Normal)
                {
                    if (MessageBox.Show("Are you sure you want to delete \"" + this.listBoxOrganizations.SelectedItem + "\"?",
                        "Confirm Delete."
                        , MessageBoxButtons.YesNo
                        , MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        // Both delete guards run only after the user confirms with Yes. They
                        // compare the Tag and the user's ids as strings.
                        if (((Item)listBoxOrganizations.SelectedItem).Tag.ToString() == EIOBoardData.DABoard.CurrentUser.OrganizationSys.ToString())
                        {
                            AdvMessageBoxExt.Show("You cannot delete your own Organization.", "Delete Error", AdvMessageBoxIcon.Warning);
                            return;
                        }
                        if (((Item)listBoxOrganizations.SelectedItem).Tag.ToString() == EIOBoardData.DABoard.CurrentUser.PrimaryOrganizationSys.ToString())
                        {
                            AdvMessageBoxExt.Show("You cannot delete Primary Organization.", "Delete Error", AdvMessageBoxIcon.Warning);
                            return;
                        }
                        // The id is parsed from the Tag text; a non-numeric Tag throws, and the
                        // catch shows the error.
                        EIOBoardData.DABoard.AdminDeleteOrganization(int.Parse(((Item)this.listBoxOrganizations.SelectedItem).Tag.ToString()));
                        // The reload reselects by the stored selectedOrganizationSys, which this
                        // path does not update. That may be a different row from the one just
                        // deleted, or no row at all.
                        LoadOrganizations(true);
                        RefreshButtonState();
                    }
                }
                else
                {
                    // Cancel: the Normal-mode refresh refills the text box from the item that is
                    // still selected, or clears it if none is.
                    formState = UserControls.Administration.EditingMode.Normal;
                    RefreshButtonState();
                }
            }
            catch (Exception ex) { AdvMessageBoxExt.Show(ex); }
        }
        
        /// <summary>
        /// Fires on user clicks and also when LoadOrganizations sets SelectedIndex, so the name box
        /// and the Edit and Delete enables follow the selection.
        /// </summary>
        private void listBoxContactTypes_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                RefreshButtonState();
            }
            catch (Exception ex) { AdvMessageBoxExt.Show(ex); }
        }
        
        /// <summary>
        /// Only Escape is handled on KeyDown; F1, Insert and Delete are handled in the KeyUp
        /// handler below.
        /// </summary>
        private void OrganizationsForm_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Handled)
                return;

            if (e.KeyCode == Keys.Escape)
            {
                // Escape closes the form only in Normal mode. While adding or editing, it runs
                // Cancel through the delete button instead. KeyPreview lets the form see the key
                // before any control does.
                if (formState == UserControls.Administration.EditingMode.Normal)
                    this.Close();
                else // while editing a record
                    buttonDelete.PerformClick();
            }
        }
        
        /// <summary>
        /// Return submits the pending change: Update in Edit mode, Save in New mode. In Normal mode
        /// the text box is disabled, so it gets no keys.
        /// </summary>
        private void textBoxOrganizationName_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Handled)
                return;

            if (e.KeyCode == Keys.Return)
            {
                if (formState == UserControls.Administration.EditingMode.Edit)
                    buttonEdit.PerformClick();
                else if (formState == UserControls.Administration.EditingMode.New)
                    buttonAdd.PerformClick();

                // Marks Return as handled so the form's own key handlers skip it and it is not
                // processed twice.
                e.Handled = true;
            }

        }

        /// <summary>
        /// Opens the named help topic; any failure is shown in a message box instead of being
        /// thrown.
        /// </summary>
        private void btnHelp_Click(object sender, EventArgs e)
        {
            try
            {
                EIOBoardData.OpenHelp("Organizations.htm");
            }
            catch (Exception ex) { AdvMessageBoxExt.Show(ex); }
        }

        /// <summary>
        /// Insert and Delete act only in Normal mode and only when their button is enabled.
        /// Pressing Delete while typing in New or Edit mode therefore never deletes a record.
        /// </summary>
        private void OrganizationsForm_KeyUp(object sender, KeyEventArgs e)
        {


            try
            {
                if (e.Handled)
                    return;

                if (e.KeyCode == Keys.F1)
                    btnHelp_Click(sender, e);
                else if (e.KeyCode == Keys.Insert && buttonAdd.Enabled && formState == UserControls.Administration.EditingMode.Normal)
                {
                    buttonAdd_Click(sender, e);
                }
                else if (e.KeyCode == Keys.Delete && buttonDelete.Enabled && formState == UserControls.Administration.EditingMode.Normal)
                {
                    buttonDelete_Click(sender, e);
                }
                else
                    return;

                // Reached only when one of the keys above was acted on. Any other key returns
                // early and is left unhandled.
                e.Handled = true;
            }
            catch (Exception ex) { AdvMessageBoxExt.Show(ex); }
        }
        /// <summary>
        /// btnClose also carries DialogResult Cancel, and RefreshButtonState disables it in New and
        /// Edit mode.
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        #endregion

        #region implemented Methods

        /// <summary>
        /// Rebuilds the list box from the first table of the shared organization data set and
        /// restores a selection. refreshCache decides whether the data is reloaded first.
        /// </summary>
        private void LoadOrganizations(bool refreshCache)
        {
            // True after any insert, update or delete so the shared cached data is reloaded. The
            // first load on open uses the cache as it is.
            if (refreshCache)
                DAOrganization.CurrentObject.Reload(EIOBoardData.DABoard);

            // Reads the cached set, after the reload above when one ran.
            DataSet dataSet = DAOrganization.CurrentObject.DataSet;
            // With no data set or no tables, an empty table is used, so the list shows empty
            // instead of throwing.
            if (dataSet != null && dataSet.Tables.Count>0)
                dtOrganizations = dataSet.Tables[0];
            else
                dtOrganizations = new DataTable();

            // Clearing drops the current selection; the loop below restores one only from the
            // remembered id or name.
            listBoxOrganizations.Items.Clear();

            // Each item is built from the Name and OrganizationSys columns; the handlers later
            // read the id back from its Tag.
            foreach (DataRow row in dtOrganizations.Rows)
            {
                    listBoxOrganizations.Items.Add(new Item(row["Name"], row["OrganizationSys"]));

                    // A row is selected if it matches either the remembered id or the remembered
                    // name. After an insert the new id is unknown, so the id is set to -1 and the
                    // row is found by name. The name comparison is exact and case-sensitive, even
                    // though the duplicate check ignores case.
                    if (row["OrganizationSys"].ToString() == selectedOrganizationSys.ToString() || row["Name"].ToString() == selectedOrganizationName)
                    {
                        // Items.Count - 1 is the index of the item just added. If several rows
                        // match, each one overrides the last, so the last match wins. For example,
                        // with ids 3, 5 and 7 and a remembered id of 5, index 1 is selected.
                        // Setting SelectedIndex fires the list's change handler, which refreshes
                        // the buttons during the load.
                        listBoxOrganizations.SelectedIndex = listBoxOrganizations.Items.Count - 1;
                    }
            }

            // The name is cleared after each load so it only picks the row once, right after an
            // insert. Later reloads select by id alone.
            this.selectedOrganizationName = null;
        }

        

        /// <summary>
        /// Sets which controls are enabled and what the buttons show for the current mode. The list
        /// and Close are locked while a name is being typed, so the selection cannot change
        /// mid-edit.
        /// </summary>
        private void RefreshButtonState()
        {
            // There is no default case, so a mode other than these three leaves all controls
            // unchanged.
            switch (formState)
            {
                #region Normal
                case UserControls.Administration.EditingMode.Normal:
                    #region Enables & Values
                    listBoxOrganizations.Enabled = true;
                    textBoxOrganizationName.Enabled = false;

                    buttonAdd.Enabled = true;
                    // With nothing selected, Edit and Delete stay off, since both handlers cast
                    // SelectedItem and read its Tag.
                    if (listBoxOrganizations.SelectedItem == null)
                    {
                        buttonEdit.Enabled = false;
                        buttonDelete.Enabled = false;
                        textBoxOrganizationName.Text = string.Empty;
                    }
                    else
                    {
                        buttonEdit.Enabled = true;
                        buttonDelete.Enabled = true;
                        // Normal mode always shows the selected item's text, so switching to Edit
                        // starts from the current name.
                        textBoxOrganizationName.Text = listBoxOrganizations.SelectedItem.ToString();
                    }

                    buttonAdd.Text = "&Add";
                    buttonAdd.Image = Properties.ResourcesEx.DocAdd16;
                    buttonEdit.Text = "&Edit";
                    buttonEdit.Image = Properties.ResourcesEx.Doc16;
                    buttonDelete.Text = "&Delete";
                    buttonDelete.Image = Properties.ResourcesEx.DocDel16;
                    this.btnClose.Enabled = true;

                    #endregion

                    break;
                #endregion

                #region New
                case UserControls.Administration.EditingMode.New:
                    #region Enables & Values
                    listBoxOrganizations.Enabled = false;
                    textBoxOrganizationName.Enabled = true;

                    // Add stays enabled as Save and Delete as Cancel; Edit is disabled so the
                    // update path cannot run while inserting.
                    buttonAdd.Enabled = true;
                    buttonEdit.Enabled = false;
                    buttonDelete.Enabled = true;

                    // New mode always starts from an empty name, dropping the text shown for the
                    // previous selection.
                    textBoxOrganizationName.Text = "";

                    buttonAdd.Text = "&Save";
                    buttonAdd.Image = Properties.ResourcesEx.FloppyDisk16;
                    buttonEdit.Text = "&Edit";
                    buttonEdit.Image = Properties.ResourcesEx.Doc16;
                    buttonDelete.Text = "    &Cancel";
                    buttonDelete.Image = Properties.ResourcesEx.Close16;
                    textBoxOrganizationName.Focus();
                    this.btnClose.Enabled = false;
                    #endregion

                    break;
                #endregion

                #region Edit
                case UserControls.Administration.EditingMode.Edit:
                    #region Enables & Values
                    listBoxOrganizations.Enabled = false;
                    textBoxOrganizationName.Enabled = true;

                    // Add is disabled in Edit mode and Edit becomes Update. Unlike New mode, the
                    // text box is not cleared, so it keeps the name shown in Normal mode.
                    buttonAdd.Enabled = false;
                    buttonEdit.Enabled = true;
                    buttonDelete.Enabled = true;

                    buttonAdd.Text = "&Add";
                    buttonAdd.Image = Properties.ResourcesEx.DocAdd16;
                    buttonEdit.Text = "&Update";
                    buttonEdit.Image = Properties.ResourcesEx.FloppyDisk16;
                    buttonDelete.Text = "    &Cancel";
                    buttonDelete.Image = Properties.ResourcesEx.Close16;
                    textBoxOrganizationName.Focus();
                    this.btnClose.Enabled = false;
                    #endregion

                    break;
                #endregion
            }

        }
        
      

       
        #endregion

        #region Windows Form Designer generated code
        /// <summary>
        /// Designer layout. It wires each button's Click event, the list's SelectedIndexChanged,
        /// the text box's KeyDown, and the form's Load, KeyDown and KeyUp events to the handlers
        /// above.
        /// </summary>
        private void InitializeComponent()
        {
            this.listBoxOrganizations = new System.Windows.Forms.ListBox();
            this.textBoxOrganizationName = new System.Windows.Forms.TextBox();
            this.buttonAdd = new System.Windows.Forms.Button();
            this.buttonEdit = new System.Windows.Forms.Button();
            this.buttonDelete = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.btnHelp = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.SuspendLayout();
            //
            // listBoxOrganizations
            //
            this.listBoxOrganizations.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.listBoxOrganizations.FormattingEnabled = true;
            this.listBoxOrganizations.Location = new System.Drawing.Point(17, 22);
            this.listBoxOrganizations.Name = "listBoxOrganizations";
            this.listBoxOrganizations.Size = new System.Drawing.Size(404, 173);
            this.listBoxOrganizations.TabIndex = 1;
            this.listBoxOrganizations.SelectedIndexChanged += new System.EventHandler(this.listBoxContactTypes_SelectedIndexChanged);
            //
            // textBoxOrganizationName
            //
            this.textBoxOrganizationName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxOrganizationName.Location = new System.Drawing.Point(123, 204);
            this.textBoxOrganizationName.Name = "textBoxOrganizationName";
            this.textBoxOrganizationName.Size = new System.Drawing.Size(298, 20);
            this.textBoxOrganizationName.TabIndex = 3;
            this.textBoxOrganizationName.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxOrganizationName_KeyDown);
            //
            // buttonAdd
            //
            this.buttonAdd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom)));
            this.buttonAdd.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonAdd.Location = new System.Drawing.Point(98, 230);
            this.buttonAdd.Name = "buttonAdd";
            this.buttonAdd.Size = new System.Drawing.Size(80, 24);
            this.buttonAdd.TabIndex = 5;
            this.buttonAdd.Text = "&Add";
            this.buttonAdd.UseVisualStyleBackColor = true;
            this.buttonAdd.Click += new System.EventHandler(this.buttonAdd_Click);
            // 
            // buttonEdit
            // 
            this.buttonEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom)));
            this.buttonEdit.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonEdit.Image = global::CydeDor.Properties.Resources.Edit16;
            this.buttonEdit.Location = new System.Drawing.Point(179, 230);
            this.buttonEdit.Name = "buttonEdit";
            this.buttonEdit.Size = new System.Drawing.Size(80, 24);
            this.buttonEdit.TabIndex = 6;
            this.buttonEdit.Text = "&Edit";
            this.buttonEdit.UseVisualStyleBackColor = true;
            this.buttonEdit.Click += new System.EventHandler(this.buttonEdit_Click);
            // 
            // buttonDelete
            // 
            this.buttonDelete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom)));
            this.buttonDelete.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonDelete.Location = new System.Drawing.Point(260, 230);
            this.buttonDelete.Name = "buttonDelete";
            this.buttonDelete.Size = new System.Drawing.Size(80, 24);
            this.buttonDelete.TabIndex = 7;
            this.buttonDelete.Text = "&Delete";
            this.buttonDelete.UseVisualStyleBackColor = true;
            this.buttonDelete.Click += new System.EventHandler(this.buttonDelete_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(17, 4);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(92, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Organizations List";
            // 
            // label2
            // 
            this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(17, 208);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(102, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "Organization Name:";
            // 
            // btnHelp
            // 
            this.btnHelp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnHelp.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnHelp.Image = global::CydeDor.Properties.Resources.Help16;
            this.btnHelp.Location = new System.Drawing.Point(17, 230);
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.Size = new System.Drawing.Size(80, 24);
            this.btnHelp.TabIndex = 4;
            this.btnHelp.Text = "&Help";
            this.btnHelp.UseVisualStyleBackColor = true;
            this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnClose.Image = global::CydeDor.Properties.Resources.CloseAlt16;
            this.btnClose.Location = new System.Drawing.Point(341, 230);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(80, 24);
            this.btnClose.TabIndex = 9;
            this.btnClose.Text = "  &Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // OrganizationsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(439, 270);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnHelp);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.buttonDelete);
            this.Controls.Add(this.buttonEdit);
            this.Controls.Add(this.buttonAdd);
            this.Controls.Add(this.textBoxOrganizationName);
            this.Controls.Add(this.listBoxOrganizations);
            this.KeyPreview = true;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(447, 304);
            this.Name = "OrganizationsForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Edit Organizations";
            this.Load += new System.EventHandler(this.OrganizationsForm_Load);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.OrganizationsForm_KeyUp);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OrganizationsForm_KeyDown);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Button btnClose;
        /// <summary>
        /// Designer component container; it is disposed in Dispose only when it is not null.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Releases the component container only on explicit disposal, then lets the base form
        /// dispose its controls. After this, ShowForm sees IsDisposed and builds a new instance.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private System.Windows.Forms.ListBox listBoxOrganizations;
        private System.Windows.Forms.TextBox textBoxOrganizationName;
        private System.Windows.Forms.Button buttonAdd;
        private System.Windows.Forms.Button buttonEdit;
        private System.Windows.Forms.Button buttonDelete;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button btnHelp;
        #endregion


    }
}
