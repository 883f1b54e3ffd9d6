/*
 * Lets an administrator manage the security groups of one organization and the security rights
 * each group holds. A background worker fetches the groups, the group-to-right assignments, the
 * rights and their folders in a single call, and the completion handler builds a list of groups
 * and a tree of rights from that result. Selecting a group checks the tree nodes found in the
 * cached assignments. Two independent modes, one for the group list and one for the rights tree,
 * let the user rename, add or delete groups, or edit and save the checked rights. HandleControls
 * must run after every mode change, because it sets which controls are usable.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using CydeDor.Properties;
using CydeDor.UserControls.Administration;
using HelperLibrary;
using HelperLibrary.TreeList;

namespace CydeDor.Forms.Administration.AdministrationUC
{
    public partial class SecurityGroupsUC : UserControl, IAdministrationTab
    {
        /// <summary>
        /// Group whose Administrator right is forced on while its rights are edited, in
        /// ValidateAndCorrectSelectedSecurityObjects.
        /// </summary>
        private const int AdministratorGroupSys = 10000000;
        /// <summary>
        /// Group hidden from users without the intranet check made in
        /// bwLoadData_RunWorkerCompleted; its ViewCloningCriteria right is forced on while its
        /// rights are edited.
        /// </summary>
        private const int ClientAdministratorGroupSys = 10000006;
        /// <summary>
        /// Users of this organization who also pass the ViewCloningCriteria check may edit the
        /// rights of system groups, as decided in HandleControls.
        /// </summary>
        private const int OwnerOrganizationSys = 1012;

        /// <summary>
        /// Set to false after the first tree build, so column widths are fitted to content only
        /// once and later user resizing survives reloads.
        /// </summary>
        private bool isFirstLoad = true;
        /// <summary>
        /// -1 means no organization has been chosen yet; the OrganizationSys setter ignores it as a
        /// new value.
        /// </summary>
        private int organizationSys = -1;
        private EditingMode editingModeGroups = EditingMode.Normal;
        private EditingMode editingModeObjects = EditingMode.Normal;
        /// <summary>
        /// Cached group-to-right assignment table, taken from the second DataSet of the load
        /// result. It is read when a group is selected and rewritten locally when rights are saved.
        /// </summary>
        private DataSet GroupsObjects = null;
        /// <summary>
        /// Shared between the UI thread and the worker: setting it while a load runs makes the
        /// worker loop fetch again, or makes the completion handler start a new run.
        /// </summary>
        private bool loadGroupsAgain;
        /// <summary>
        /// Maps each SecurityObjectSys to its tree node, so assignment rows can check nodes
        /// directly; folder nodes are not included.
        /// </summary>
        private Dictionary<int, Node> securityObjectsNodes = new Dictionary<int, Node>();

        #region Constructor
        /// <summary>
        /// The tree columns are added here rather than on load, so they exist before the first data
        /// arrives.
        /// </summary>
        public SecurityGroupsUC()
        {
            InitializeComponent();
            AddHeaders();
        }
        #endregion

        #region Public Properties
        public int OrganizationSys
        {
            get
            {
                return organizationSys;
            }
            // A new value triggers a reload only once the control is visible or an organization
            // has already been set. For example, when the value 5 is assigned to a hidden, fresh
            // control, it is only stored, and the Load event's InitiateData later fetches
            // organization 5.
            set
            {
                if (value == -1 || value == organizationSys)
                {
                    return;
                }
                if (Visible || organizationSys != -1)
                {
                    organizationSys = value;
                    InitiateData();
                }
                else
                {
                    organizationSys = value;
                }
            }
        }

        /// <summary>
        /// Starts a reload for the current organization and drops any unsaved group or rights edit.
        /// If a load is already running, no second worker is started; the flag is set so the
        /// running load repeats with the new organization.
        /// </summary>
        private void InitiateData()
        {
            if (bwLoadData.IsBusy)
            {
                loadGroupsAgain = true;
            }
            else
            {
                bwLoadData.RunWorkerAsync(true);
                UseWaitCursor = true;
            }

            editingModeGroups = EditingMode.Normal;
            editingModeObjects = EditingMode.Normal;
            HandleControls();
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// True while a group is being added or renamed, or rights are being edited.
        /// </summary>
        public bool IsEditing
        {
            get
            {
                return editingModeGroups != EditingMode.Normal || editingModeObjects != EditingMode.Normal;
            }
        }
        #endregion

        #region Private methods
        /// <summary>
        /// The button images are set at runtime. Loading is skipped in the designer and when no
        /// data settings exist.
        /// </summary>
        private void SecurityGroupsUC_Load(object sender, EventArgs e)
        {
            try
            {
                buttonGroupDelete.Image = ResourcesEx.DocDel16;
                buttonGroupNew.Image = ResourcesEx.DocAdd16;
                buttonCancel.Image = ResourcesEx.Close16;
                buttonEdit.Image = ResourcesEx.Edit16;

                if (DesignMode || EIOBoardData.DASettings == null)
                {
                    return;
                }

                InitiateData();
            }
            catch (Exception ex)
            {
                ex.Show();
            }
        }

        /// <summary>
        /// Name and Description columns share the spare width 30 to 70 through their auto-size
        /// ratios, and neither shrinks below 100 pixels.
        /// </summary>
        public void AddHeaders()
        {
            tlvSecuirtyRights.BeginInit();
            TreeListColumn columName = new TreeListColumn("Name");
            TreeListColumn columnDescription = new TreeListColumn("Description");
            columName.Caption = "Name";
            columName.MinWidth = 100;
            columName.AutoSizeRatio = 30;
            columName.Width = 300;
            columnDescription.Caption = "Description";
            columnDescription.MinWidth = 100;
            columnDescription.AutoSizeRatio = 70;
            columnDescription.Width = 800;
            tlvSecuirtyRights.Columns.AddRange(new TreeListColumn[] { columName, columnDescription });
            tlvSecuirtyRights.EndInit();
        }

        /// <summary>
        /// The worker gets nothing when the user is neither logged in nor in a lost-connection
        /// state, so no fetch happens. Otherwise it fetches once and repeats while InitiateData
        /// sets the flag during a fetch, so e.Result always holds the newest fetch. The boolean
        /// argument is passed through to the data call unchanged.
        /// </summary>
        private void bwLoadData_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            if (!EIOBoardData.IsLoggedIn() && EIOBoardData.SessionStatus != ApplicationSessionStatus.ConnectionLost)
            {
                return;
            }
            loadGroupsAgain = true;
            while (loadGroupsAgain)
            {
                loadGroupsAgain = false;

                e.Result = EIOBoardData.DABoard.GetAllAtOnceGroupsAdministrations(OrganizationSys, (bool)(e.Argument));
            }
        }

        /// <summary>
        /// Works on the UI thread only, since it binds controls: a call from another thread is
        /// re-posted through BeginInvoke, and a disposed control or one without a handle is left
        /// alone.
        /// </summary>
        private void bwLoadData_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {

            try
            {
                if (IsDisposed || !IsHandleCreated)
                {
                    return;
                }
                if (InvokeRequired)
                {
                    BeginInvoke((Action< object, System.ComponentModel.RunWorkerCompletedEventArgs>)bwLoadData_RunWorkerCompleted, new object[] { sender, e });
                    return;
                }
                // A reload requested after the worker's last loop check is started here.
                if (loadGroupsAgain)
                {
                    loadGroupsAgain = false;
                    bwLoadData.RunWorkerAsync(true);
                    return;
                }
                // The wait cursor is cleared only here, after any queued restart, so it stays on
                // until the final load completes or fails.
                UseWaitCursor = false;
                if (e.Error != null)
                {
                    e.Error.Show();
                    return;
                }

                // Layout and painting of the tree are held until the finally block, so the clear
                // and rebuild below show as one change.
                tlvSecuirtyRights.SuspendLayout();
                tlvSecuirtyRights.BeginUpdate();
                try
                {
                    bool intranet;
                    // The result is expected in this order: index 0 is the groups, 1 the
                    // group-to-right assignments, 2 the rights and 3 the rights folders.
                    var data = (DataSet[])e.Result;
                    var securityGroupsDataSet = data[0];
                    GroupsObjects = data[1];

                    // Users who fail this ViewCloningCriteria check see neither the client
                    // administrator group nor the ViewCloningCriteria right.
                    intranet = EIOBoardData.DABoard.CheckSecurityObject(GlobalLibrary.SecurityObject.ViewCloningCriteria, EIOBoardData.DABoard.CurrentUser.Intranet, OrganizationSys);
                    if (securityGroupsDataSet != null && securityGroupsDataSet.Tables.Count > 0)
                    {
                        for (int i = 0; i < securityGroupsDataSet.Tables[0].Rows.Count; i++)
                        {
                            if (!intranet)
                            {
                                if (Convert.ToInt32(securityGroupsDataSet.Tables[0].Rows[i]["SecurityGroupSys"]) == ClientAdministratorGroupSys)
                                {
                                    // Stepping i back after RemoveAt makes the row that slid into
                                    // position i be checked next, so adjacent matches are not
                                    // skipped.
                                    securityGroupsDataSet.Tables[0].Rows.RemoveAt(i);
                                    i--;
                                }
                            }
                        }
                    }

                    // The list binds the group table directly, so rows added or removed later in
                    // that table show up in the list at once.
                    listBoxSecurityGroups.DataSource = securityGroupsDataSet.Tables[0];
                    listBoxSecurityGroups.DisplayMember = "SecurityGroup";
                    listBoxSecurityGroups.ValueMember = "SecurityGroupSys";
                    // The tree is rebuilt only when the rights and folders were returned. Folders
                    // must be built before rights, because each right is attached to its folder
                    // node through the dictionary BuildTree returns.
                    if (data.Length > 2)
                    {
                        if (data[2] != null && data[2].Tables.Count > 0)
                        {
                            for (int i = 0; i < data[2].Tables[0].Rows.Count; i++)
                            {
                                if (!intranet)
                                {
                                    if (Convert.ToInt32(data[2].Tables[0].Rows[i]["SecurityObjectSys"]) == (int)GlobalLibrary.SecurityObject.ViewCloningCriteria)
                                    {
                                        data[2].Tables[0].Rows.RemoveAt(i);
                                        i--;
                                    }
                                }
                            }
                        }
                        tlvSecuirtyRights.Nodes.Clear();
                        var folderDictionary = BuildTree(data[3]);
                        securityObjectsNodes.Clear();
                        AddSecurityObjects(folderDictionary, data[2]);
                        tlvSecuirtyRights.ExpandNodes();
                        if (isFirstLoad)
                        {
                            isFirstLoad = false;
                            tlvSecuirtyRights.ResizeColumnToBestWidth(true);
                        }
                    }
                    // Binding does not necessarily raise SelectedIndexChanged, so the checks for
                    // the current selection are applied here against the new assignment table.
                    if (listBoxSecurityGroups.SelectedIndex >= 0)
                    {
                        listBoxSecurityGroups_SelectedIndexChanged(this, EventArgs.Empty);
                    }

                }
                finally
                {
                    tlvSecuirtyRights.EndUpdate();
                    tlvSecuirtyRights.ResumeLayout();
                }
            }
            catch (Exception ex)
            {
                ex.Show();
            }
        }

        /// <summary>
        /// Adds each right as a tri-state checkbox node under its folder and records it in
        /// securityObjectsNodes. A right whose folder was not built is skipped, and a
        /// SecurityObjectSys seen twice makes Dictionary.Add throw. The row is kept in Tag, and
        /// buttonEdit_Click reads the object id back from it.
        /// </summary>
        private void AddSecurityObjects(Dictionary<int, Node> folderDictionary, DataSet dataSet)
        {
            for (int i = 0; i < dataSet.Tables[0].Rows.Count; i++)
            {
                var parentFolderSys = (int)dataSet.Tables[0].Rows[i]["SecurityObjectsFolderSys"];
                if (folderDictionary.ContainsKey(parentFolderSys))
                {
                    Node node = new Node();
                    node.SetData(new Cell(dataSet.Tables[0].Rows[i]["ObjectName"].ToString()), new Cell(dataSet.Tables[0].Rows[i]["Description"].ToString()));
                    node.RowFormat = new TextFormatting();
                    node.Id = (int)dataSet.Tables[0].Rows[i]["SecurityObjectSys"];
                    node.CheckBoxStyle = CheckBoxStyles.ToggleBox;
                    node.CheckBoxType = CheckBoxTypes.TripleState;
                    folderDictionary[parentFolderSys].Nodes.Add(node);
                    node.Tag = dataSet.Tables[0].Rows[i];
                    // Image index 1 is the key image in the image list; folders use index 0.
                    node.ImageId = 1;
                    securityObjectsNodes.Add((int)dataSet.Tables[0].Rows[i]["SecurityObjectSys"], node);
                }
            }
        }

        /// <summary>
        /// Builds the folder nodes in an order where every parent exists before its children,
        /// whatever the row order. A parent id of 0 makes a root node. A row whose parent is not
        /// built yet goes to the back of the queue. The result maps SecurityObjectsFolderSys to the
        /// folder node.
        /// </summary>
        private Dictionary<int, Node> BuildTree(DataSet dataSet)
        {
            Queue<DataRow> rowQueue = new Queue<DataRow>();
            Dictionary<int, Node> folderDictionary = new Dictionary<int, Node>();

            if (dataSet != null && dataSet.Tables.Count > 0)
            {
                for (int i = 0; i < dataSet.Tables[0].Rows.Count; i++)
                {
                    rowQueue.Enqueue(dataSet.Tables[0].Rows[i]);
                }
            }

            // Counts rows re-queued in a row since the last node was built. With rows C under B, B
            // under A, and A at the root, queued as C, B, A: C and B are re-queued (count 2, queue
            // size 3), A is built and the count resets, then C is re-queued once more, and B and C
            // are built.
            int requeued = 0;
            while (rowQueue.Count > 0)
            {
                var row = rowQueue.Dequeue();

                if ((int)row["ParentSecurityObjectFolderSys"] != 0 && !folderDictionary.ContainsKey((int)row["ParentSecurityObjectFolderSys"]))
                {
                    rowQueue.Enqueue(row);
                    // A full pass with nothing built means the remaining parents are not in the set.
                    if (++requeued >= rowQueue.Count)
                    {
                        break;
                    }
                    continue;
                }
                requeued = 0;

                Node node = new Node();
                node.ImageId = 0;
                node.SetData(new Cell(row["Name"].ToString()), new Cell());
                node.Tag = row;
                node.RowFormat = new TextFormatting();
                node.RowFormat.BackColor = System.Drawing.Color.Wheat;
                node.Id = (int)row["SecurityObjectsFolderSys"];
                node.CheckBoxStyle = CheckBoxStyles.ToggleBox;
                node.CheckBoxType = CheckBoxTypes.TripleState;

                // Past the check above, a non-zero parent is always in the dictionary, so
                // parentNode is null only for root folders.
                Node parentNode = (int)row["ParentSecurityObjectFolderSys"] != 0 && folderDictionary.ContainsKey((int)row["ParentSecurityObjectFolderSys"]) ? folderDictionary[(int)row["ParentSecurityObjectFolderSys"]] : null;

                if (parentNode == null)
                {
                    tlvSecuirtyRights.Nodes.Add(node);
                }
                else
                {
                    parentNode.Nodes.Add(node);
                }
                // A duplicate folder id makes Dictionary.Add throw here, after the node has
                // already been attached to the tree.
                folderDictionary.Add((int)row["SecurityObjectsFolderSys"], node);
            }
            return folderDictionary;
        }


        /// <summary>
        /// Reads the status from the first row of the result: a Result of 0 shows the returned
        /// message and yields -1, and callers treat -1 as failure. Otherwise the group id from the
        /// same row is returned.
        /// </summary>
        private int HandleInsertUpdateSecurityGroupDBMessages(DataSet result)
        {
            DataRow lastRow = result.Tables[0].Rows[0];
            if ((int)lastRow["Result"] == 0)
            {
                MessageBox.Show((string)lastRow["Message"], "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return -1;
            }

            return (int)lastRow["SecurityGroupSys"];
        }

        /// <summary>
        /// Acts in two phases: in Normal mode it opens the name box for a new group, and in New
        /// mode, where HandleControls relabels it Add Group, it saves. The new row is built first
        /// but added to the bound table only after the server returns an id, so a failed insert
        /// leaves the list unchanged.
        /// </summary>
        private void buttonGroupNew_Click(object sender, EventArgs e)
        {
            try
            {
                if (editingModeGroups == EditingMode.Normal)
                {
                    editingModeGroups = EditingMode.New;
                    HandleControls();
                    textBoxGroupName.Text = "";
                    textBoxGroupName.Focus();
                }
                else
                {
                    if (textBoxGroupName.Text.Trim().Length == 0)
                    {
                        AdvMessageBoxExt.Show("Security group name cannot be blank.", "Required Field", AdvMessageBoxIcon.Warning);
                        textBoxGroupName.Focus();
                        return;
                    }
                    var securityGroup = ((DataTable)listBoxSecurityGroups.DataSource).NewRow();
                    securityGroup["SecurityGroup"] = textBoxGroupName.Text.Trim();
                    securityGroup["IsSystem"] = false;
                    securityGroup["IsHidden"] = false;
                    securityGroup["OrganizationSys"] = OrganizationSys;
                    // Passing null as the id asks the server for an insert rather than an update.
                    var result = EIOBoardData.DABoard.InsertUpdateSecurityGroup(null, textBoxGroupName.Text.Trim(), OrganizationSys);
                    int securityGroupSys = HandleInsertUpdateSecurityGroupDBMessages(result);
                    if (securityGroupSys == -1)
                    {
                        return;
                    }
                    securityGroup["SecurityGroupSys"] = securityGroupSys;
                    textBoxGroupName.Text = "";
                    ((DataTable)listBoxSecurityGroups.DataSource).Rows.Add(securityGroup);
                    // The row just added is at the end of the table, so selecting the last item
                    // selects it and applies its empty set of rights to the tree.
                    listBoxSecurityGroups.SelectedIndex = listBoxSecurityGroups.Items.Count - 1;
                    editingModeGroups = EditingMode.Normal;
                    HandleControls();
                    EIOBoardData.RaiseSecurityGroupsChanged(this);
                }
            }
            catch (Exception ex)
            {
                ex.Show();
            }
        }

        /// <summary>
        /// Derives control states from the two modes, the group part first and then the rights
        /// part. Because the rights tree becomes editable only in the group-Normal branch, the mode
        /// fields must be set before this is called.
        /// </summary>
        private void HandleControls()
        {
            switch (editingModeGroups)
            {
                case EditingMode.New:
                    listBoxSecurityGroups.Enabled = false;
                    textBoxGroupName.Enabled = true;
                    buttonEdit.Enabled = buttonCancel.Enabled = tlvSecuirtyRights.AllowCheckBoxEdit = false;
                    // In New mode the Delete button becomes Cancel, which buttonGroupDelete_Click
                    // handles by leaving New or Edit mode without deleting.
                    buttonGroupNew.Text = "   &Add Group";
                    buttonGroupNew.Enabled = true;
                    buttonGroupEdit.Text = "   &Edit";
                    buttonGroupEdit.Enabled = false;
                    buttonGroupDelete.Image = ResourcesEx.Close16;
                    buttonGroupDelete.Text = "    &Cancel";
                    buttonGroupDelete.Enabled = true;
                    break;
                case EditingMode.Edit:
                    listBoxSecurityGroups.Enabled = false;
                    textBoxGroupName.Enabled = true;
                    buttonEdit.Enabled = buttonCancel.Enabled = tlvSecuirtyRights.AllowCheckBoxEdit = false;
                    buttonGroupNew.Enabled = false;
                    buttonGroupEdit.Text = "   &Update";
                    buttonGroupEdit.Enabled = true;
                    buttonGroupDelete.Image = ResourcesEx.Close16;
                    buttonGroupDelete.Text = "    &Cancel";
                    buttonGroupDelete.Enabled = true;
                    break;
                case EditingMode.Normal:
                    listBoxSecurityGroups.Enabled = true;
                    textBoxGroupName.Enabled = false;
                    buttonEdit.Enabled = buttonCancel.Enabled = true;
                    tlvSecuirtyRights.AllowCheckBoxEdit = editingModeObjects == EditingMode.Edit;
                    buttonGroupNew.Enabled = true;
                    buttonGroupNew.Text = "   &New Group";
                    buttonGroupEdit.Text = "   &Edit";
                    buttonGroupEdit.Enabled = true;
                    buttonGroupDelete.Image = ResourcesEx.DocDel16;
                    buttonGroupDelete.Text = "    &Delete Group";
                    // System groups cannot be renamed or deleted; the IsSystem flag of the
                    // selected row decides.
                    if (listBoxSecurityGroups.SelectedItem != null && ((bool)((DataRowView)listBoxSecurityGroups.SelectedItem).Row["IsSystem"]))
                    {
                        buttonGroupEdit.Enabled = buttonGroupDelete.Enabled = false;
                    }
                    else
                    {
                        buttonGroupEdit.Enabled = buttonGroupDelete.Enabled = true;
                    }
                    break;
            }

            switch (editingModeObjects)
            {
                case EditingMode.Normal:
                    groupBoxSecurityGroups.Enabled = true;
                    buttonEdit.Text = "    &Edit";
                    // The rights Edit button shows for a non-system group, or for a system group
                    // when the user passes the ViewCloningCriteria check and is either intranet or
                    // belongs to OwnerOrganizationSys.
                    if (listBoxSecurityGroups.SelectedItem != null &&
                        ((!((DataRowView)listBoxSecurityGroups.SelectedItem).Row["IsSystem"].ToBoolean()) ||
                        (((DataRowView)listBoxSecurityGroups.SelectedItem).Row["IsSystem"].ToBoolean()) &&
                        (EIOBoardData.DABoard.CheckSecurityObject(GlobalLibrary.SecurityObject.ViewCloningCriteria) &&
                        (EIOBoardData.DABoard.CurrentUser.Intranet || EIOBoardData.DABoard.CurrentUser.OrganizationSys == OwnerOrganizationSys))))
                    {
                        buttonEdit.Visible = true;
                    }
                    else
                    {
                        buttonEdit.Visible = false;
                    }
                    buttonCancel.Visible = false;
                    break;
                case EditingMode.Edit:
                    // The whole group box is disabled while rights are edited, so the selected
                    // group cannot change before Update or Cancel.
                    groupBoxSecurityGroups.Enabled = false;
                    buttonEdit.Text = "    &Update";
                    buttonEdit.Visible = true;
                    buttonCancel.Visible = true;
                    break;
            }
        }

        /// <summary>
        /// Rebuilds the tree checks from the cache: every right is first unchecked, then each
        /// assignment row for the selected group checks its node. Assignments for rights not in the
        /// tree, for example the hidden ViewCloningCriteria right, are skipped. Nothing happens
        /// when no group is selected.
        /// </summary>
        private void listBoxSecurityGroups_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (listBoxSecurityGroups.SelectedItem == null)
                {
                    return;
                }
                foreach (var node in securityObjectsNodes.Values)
                {
                    node.ChangeCheckBoxToNext(TreeListViewAction.ByMouse, CheckState.Unchecked);
                }
                int securityGroupSys = (int)((DataRowView)listBoxSecurityGroups.SelectedItem).Row["SecurityGroupSys"];
                foreach (var x in from x in GroupsObjects.Tables[0].Rows.OfType<DataRow>() where x.Field<int>("SecurityGroupSys") == securityGroupSys select x)
                {
                    int securityObjectSys = x.Field<int>("SecurityObjectSys");
                    if (securityObjectsNodes.ContainsKey(securityObjectSys))
                    {
                        securityObjectsNodes[securityObjectSys].ChangeCheckBoxToNext(TreeListViewAction.ByMouse, CheckState.Checked);
                    }
                }
                HandleControls();
            }
            catch (Exception ex)
            {
                ex.Show();
            }
        }

        /// <summary>
        /// Acts in two phases like the New button: in Normal mode it copies the selected group's
        /// display text into the name box, and in Edit mode, labelled Update, it saves. The local
        /// row is renamed only after the server reports success.
        /// </summary>
        private void buttonGroupEdit_Click(object sender, EventArgs e)
        {
            try
            {
                if (editingModeGroups == EditingMode.Normal)
                {
                    editingModeGroups = EditingMode.Edit;
                    HandleControls();
                    textBoxGroupName.Text = listBoxSecurityGroups.Text;
                    textBoxGroupName.Focus();
                }
                else
                {
                    if (textBoxGroupName.Text.Trim().Length == 0)
                    {
                        AdvMessageBoxExt.Show("Security group name cannot be blank.", "Required Field", AdvMessageBoxIcon.Warning);
                        textBoxGroupName.Focus();
                        return;
                    }
                    var securityGroup = ((DataRowView)listBoxSecurityGroups.SelectedItem).Row;
                    if (securityGroup == null)
                    {
                        return;
                    }
                    int securityGroupSys = (int)securityGroup["SecurityGroupSys"];
                    var result = EIOBoardData.DABoard.InsertUpdateSecurityGroup(securityGroupSys, textBoxGroupName.Text.Trim(), OrganizationSys);
                    int sucessfullyUpdate = HandleInsertUpdateSecurityGroupDBMessages(result);
                    if (sucessfullyUpdate == -1)
                    {
                        return;
                    }

                    securityGroup["SecurityGroup"] = textBoxGroupName.Text.Trim();
                    editingModeGroups = EditingMode.Normal;
                    HandleControls();
                    EIOBoardData.RaiseSecurityGroupsChanged(this);
                    textBoxGroupName.Text = "";
                }
            }
            catch (Exception ex)
            {
                ex.Show();
            }
        }

        /// <summary>
        /// In Normal mode it deletes the selected group after a Yes answer; the dialog defaults to
        /// No. In New or Edit mode the button is labelled Cancel, clears the name box and returns
        /// to Normal.
        /// </summary>
        private void buttonGroupDelete_Click(object sender, EventArgs e)
        {
            try
            {
                if (editingModeGroups == EditingMode.Normal)
                {
                    if (listBoxSecurityGroups.SelectedItem == null)
                    {
                        return;
                    }
                    if (MessageBox.Show("Are you sure you want to delete this security group?", "Warning", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) == DialogResult.No)
                    {
                        return;
                    }
                    var row = ((DataRowView)listBoxSecurityGroups.SelectedItem).Row;
                    int securityGroupSys = (int)row["SecurityGroupSys"];
                    // The server delete comes first; the bound row is removed only if that call
                    // returns without throwing.
                    EIOBoardData.DABoard.DeleteSecurityGroup(securityGroupSys);
                    ((DataTable)listBoxSecurityGroups.DataSource).Rows.Remove(row);
                    listBoxSecurityGroups_SelectedIndexChanged(this, EventArgs.Empty);
                    EIOBoardData.RaiseSecurityGroupsChanged(this);
                }
                else
                {
                    textBoxGroupName.Text = "";
                    editingModeGroups = EditingMode.Normal;
                    HandleControls();
                }
            }
            catch (Exception ex)
            {
                ex.Show();
            }
        }

        private void tlvSecuirtyRights_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            try
            {
                if (editingModeObjects == EditingMode.Normal)
                {
                    e.NewValue = e.CurrentValue;
                }
            }
            catch (Exception ex)
            {
                ex.Show();
            }
        }

        /// <summary>
        /// Acts in two phases: in Normal mode it opens the rights for editing, and in Edit mode,
        /// labelled Update, it saves. Saving first re-checks the required administrator rights,
        /// then replaces all of the group's cached assignment rows with one row per checked right
        /// node, and sends the same ids to the server.
        /// </summary>
        private void buttonEdit_Click(object sender, EventArgs e)
        {
            try
            {
                if (editingModeObjects == EditingMode.Normal)
                {
                    editingModeObjects = EditingMode.Edit;
                    HandleControls();
                    tlvSecuirtyRights.Focus();
                }
                else
                {
                    ValidateAndCorrectSelectedSecurityObjects();
                    var securityGroup = ((DataRowView)listBoxSecurityGroups.SelectedItem).Row;
                    if (securityGroup == null)
                    {
                        return;
                    }
                    int securityGroupSys = (int)securityGroup["SecurityGroupSys"];
                    var toUpdateSecurityObjects = new List<int>();
                    for (int i = 0; i < GroupsObjects.Tables[0].Rows.Count; i++)
                    {
                        var row = GroupsObjects.Tables[0].Rows[i];
                        if ((int)row["SecurityGroupSys"] == securityGroupSys)
                        {
                            // Stepping i back after removing the row keeps the row that moved into
                            // position i from being skipped.
                            GroupsObjects.Tables[0].Rows.Remove(row);
                            i--;
                        }
                    }

                    foreach (var node in securityObjectsNodes.Values)
                    {
                        if (node.Checked)
                        {
                            var securityObjectSys = (int)((DataRow)node.Tag)["SecurityObjectSys"];
                            toUpdateSecurityObjects.Add(securityObjectSys);
                            var newSecurityGroupObject = GroupsObjects.Tables[0].NewRow();
                            newSecurityGroupObject["SecurityGroupSys"] = securityGroupSys;
                            newSecurityGroupObject["SecurityObjectSys"] = securityObjectSys;
                            newSecurityGroupObject["CurrentValue"] = true;
                            GroupsObjects.Tables[0].Rows.Add(newSecurityGroupObject);
                        }
                    }
                    EIOBoardData.DABoard.UpdateSecurityGroupObjects(securityGroupSys, toUpdateSecurityObjects);
                    editingModeObjects = EditingMode.Normal;
                    HandleControls();
                }
            }
            catch (Exception ex)
            {
                ex.Show();
            }
        }

        /// <summary>
        /// Leaves rights editing and replays the selection handler, so the tree checks are restored
        /// from the cache and the unsaved changes are dropped.
        /// </summary>
        private void buttonCancel_Click(object sender, EventArgs e)
        {
            try
            {
                editingModeObjects = EditingMode.Normal;
                HandleControls();
                listBoxSecurityGroups_SelectedIndexChanged(sender, e);
            }
            catch (Exception ex)
            {
                ex.Show();
            }
        }

        /// <summary>
        /// The correction is queued through BeginInvoke, so it runs after this check event has
        /// returned rather than changing check states inside it.
        /// </summary>
        private void tlvSecuirtyRights_NodeCheckStateChanged(object sender, NodeEventArgs e)
        {
            try
            {
                BeginInvoke((MethodInvoker)ValidateAndCorrectSelectedSecurityObjects);
            }
            catch (Exception ex)
            {
                ex.Show();
            }
        }

        /// <summary>
        /// Keeps the rights that the administrator groups must always hold checked.
        /// </summary>
        private void ValidateAndCorrectSelectedSecurityObjects()
        {
            // Outside rights editing there is nothing to correct, since the tree is not editable
            // then.
            if (editingModeObjects != EditingMode.Edit || listBoxSecurityGroups.SelectedItem == null)
            {
                return;
            }

            var securityGroup = ((DataRowView)listBoxSecurityGroups.SelectedItem).Row;
            if (securityGroup == null)
            {
                return;
            }

            int securityGroupSys = (int)securityGroup["SecurityGroupSys"];

            foreach (var node in securityObjectsNodes.Values)
            {
                int securityObjectSys = (int)((DataRow)node.Tag)["SecurityObjectSys"];

                if (node.CheckState != CheckState.Checked)
                {
                    // Exactly two pairs are enforced: the ViewCloningCriteria right for the client
                    // administrator group and the Administrator right for the administrator group.
                    // Unchecking either is reverted to checked.
                    if (securityGroupSys == ClientAdministratorGroupSys && securityObjectSys == (int)GlobalLibrary.SecurityObject.ViewCloningCriteria ||
                        securityGroupSys == AdministratorGroupSys && securityObjectSys == (int)GlobalLibrary.SecurityObject.Administrator)
                    {
                        node.ChangeCheckBoxToNext(TreeListViewAction.ByMouse, CheckState.Checked);
                        continue;
                    }
                }
            }
        }

        /// <summary>
        /// The name box is enabled only in New or Edit mode, so Enter saves through whichever of
        /// Add Group or Update is enabled, and Escape reaches the Delete button only while it acts
        /// as Cancel, never as a real delete.
        /// </summary>
        private void textBoxGroupName_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.Handled)
                {
                    return;
                }
                if (textBoxGroupName.Enabled && textBoxGroupName.Visible)
                {
                    if (e.KeyCode == Keys.Return)
                    {
                        if (buttonGroupNew.Enabled && buttonGroupNew.Visible)
                        {
                            buttonGroupNew_Click(this, EventArgs.Empty);
                            e.Handled = true;
                        }
                        else if (buttonGroupEdit.Enabled && buttonGroupEdit.Visible)
                        {
                            buttonGroupEdit_Click(this, EventArgs.Empty);
                            e.Handled = true;
                        }
                    }
                    else if (e.KeyCode == Keys.Escape)
                    {
                        if (buttonGroupDelete.Enabled && buttonGroupDelete.Visible)
                        {
                            buttonGroupDelete_Click(this, EventArgs.Empty);
                            e.Handled = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ex.Show();
            }
        }

        /// <summary>
        /// Escape cancels rights editing; the Cancel button is visible only in rights Edit mode.
        /// </summary>
        private void tlvSecuirtyRights_KeyUp(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.Handled)
                {
                    return;
                }

                if (e.KeyCode == Keys.Escape && buttonCancel.Enabled && buttonCancel.Visible)
                {
                    buttonCancel_Click(this, EventArgs.Empty);
                    e.Handled = true;
                }
            }
            catch (Exception ex)
            {
                ex.Show();
            }
        }

        /// <summary>
        /// The Delete key follows the button's state, so system groups, whose Delete button is
        /// disabled, cannot be deleted from the keyboard.
        /// </summary>
        private void listBoxSecurityGroups_KeyUp(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.Handled)
                {
                    return;
                }
                if (e.KeyCode == Keys.Delete)
                {
                    if (buttonGroupDelete.Enabled && buttonGroupDelete.Visible)
                    {
                        buttonGroupDelete_Click(this, EventArgs.Empty);
                        e.Handled = true;
                    }
                }
            }
            catch (Exception ex)
            {
                ex.Show();
            }
        }

        /// <summary>
        /// A double-click starts renaming only when neither mode is active and the selected group
        /// is not a system group.
        /// </summary>
        private void listBoxSecurityGroups_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            try
            {
                if (editingModeGroups == EditingMode.Normal && editingModeObjects == EditingMode.Normal)
                {
                    if (listBoxSecurityGroups.SelectedIndex >= 0)
                    {
                        if (listBoxSecurityGroups.Enabled && buttonGroupEdit.Enabled && buttonGroupEdit.Visible)
                        {
                            buttonGroupEdit_Click(this, EventArgs.Empty);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ex.Show();
            }
        }
        #endregion
    }
}
