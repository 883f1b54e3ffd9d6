/*
 * Lists the people from DAUser.CurrentObject.List in a check-box tree grouped by location and
 * keeps the ticked ones in selectedUsers, keyed by KeyOf. Loading runs on a BackgroundWorker:
 * FillTree hands the current mode to bgwFill_DoWork, which filters with IsListed and sorts by name
 * off the UI thread. bgwFill_RunWorkerCompleted stores that list in users, and ShowUsers builds
 * the tree from it; the Find box rebuilds the tree on each keystroke without loading again. Every
 * piece of code that sets Checked itself raises the shared filling flag, so tvUsers_AfterCheck
 * does not take those changes for user clicks. A Mode change starts a load only after Init, or
 * OnLoad when logged in, has run.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using CydeDor.DataAccess;
using HelperLibrary;

namespace CydeDor.UserControls
{
    /// <summary>
    /// The people of the organisation as a tree of locations with a check box per person. The mode
    /// decides who is listed (chat: people signed into chat; SMS: people with a cell phone and a
    /// carrier; pager: people with a pager number); the ticked people are SelectedUsers, keyed by
    /// UserSys (ContactSys for a contact without a user account).
    /// </summary>
    public class MultipleUsersUC : UserControl
    {
        private TextBox txtFilter;
        private Label lblFilter;
        private TreeView tvUsers;
        private Label lblSelected;
        private BackgroundWorker bgwFill;

        /// <summary>
        /// Starts as None, so until a mode is set IsListed takes its default branch: everyone, plus
        /// the logged-in user when showMyself is true.
        /// </summary>
        private MultipleUsersFormMode mode = MultipleUsersFormMode.None;
        /// <summary>
        /// Kept in key order through BinaryAdd, which the BinarySearch calls here depend on.
        /// </summary>
        private MapArrayList<int, UserInfo> selectedUsers = new MapArrayList<int, UserInfo>();
        /// <summary>
        /// The last list the worker returned, before the Find filter; ShowUsers reads it on every
        /// rebuild.
        /// </summary>
        private List<UserInfo> users = new List<UserInfo>();
        private bool allowCheckBoxEdit = true;
        private bool showMyself = true;
        /// <summary>
        /// True while code, not the user, changes check boxes. BeforeCheck then lets changes
        /// through even when read-only, and AfterCheck ignores them.
        /// </summary>
        private bool filling;

        /// <summary>Raised when a person is ticked (Tag true) or unticked (Tag false).</summary>
        public event EventHandler<EventArgs<UserInfo, bool>> EventUserSelectionChanged;
        /// <summary>Raised when the tree has been filled; Tag false means nobody could be listed.</summary>
        public event EventHandler<EventArgs<bool>> FillTreeFinished;
        /// <summary>Raised when Mode changes.</summary>
        public event EventHandler<EventArgs<MultipleUsersFormMode>> ModeChanged;
        /// <summary>Raised when the control starts (Tag true) or stops (Tag false) loading.</summary>
        public event EventHandler<EventArgs<bool>> UseWaitCursorChanged;

        public MultipleUsersUC()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Who is listed and what the selection is for.
        /// </summary>
        public MultipleUsersFormMode Mode
        {
            get { return this.mode; }
            set
            {
                // Setting the same mode again neither raises ModeChanged nor reloads.
                if (this.mode == value)
                    return;
                this.mode = value;
                if (this.ModeChanged != null)
                    this.ModeChanged(this, new EventArgs<MultipleUsersFormMode>(value));
                // Before Init the new mode is only stored, and Init's first load uses it.
                if (this.IsInitialized)
                    this.FillTree();
            }
        }

        /// <summary>
        /// Whether the check boxes can be changed; when false the selection is shown read-only.
        /// </summary>
        public bool AllowCheckBoxEdit
        {
            get { return this.allowCheckBoxEdit; }
            set { this.allowCheckBoxEdit = value; }
        }

        /// <summary>
        /// Whether the logged-in user is listed too (never in chat mode).
        /// </summary>
        public bool ShowMyself
        {
            get { return this.showMyself; }
            set { this.showMyself = value; }
        }

        /// <summary>
        /// The ticked people keyed by UserSys, or by ContactSys when UserSys is 0. Setting it does
        /// not tick the tree: RefreshSelectedUsers does.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public MapArrayList<int, UserInfo> SelectedUsers
        {
            get { return this.selectedUsers; }
            set
            {
                // Null becomes an empty list, so later BinarySearch and Count calls have a list to
                // work on.
                this.selectedUsers = value ?? new MapArrayList<int, UserInfo>();
                this.RefreshSelectedUsers();
            }
        }

        /// <summary>True once Init has run.</summary>
        [Browsable(false)]
        public bool IsInitialized { get; private set; }

        /// <summary>True while the people are being loaded.</summary>
        [Browsable(false)]
        public bool IsBusy
        {
            get { return this.bgwFill.IsBusy; }
        }

        /// <summary>
        /// Stops a load under way; its result is dropped.
        /// </summary>
        public void CancelAsync()
        {
            // This only requests a stop; bgwFill_DoWork checks the request before each person it
            // looks at.
            if (this.bgwFill.IsBusy)
                this.bgwFill.CancelAsync();
        }

        /// <summary>
        /// Loads the people once.
        /// </summary>
        public void Init()
        {
            if (this.IsInitialized)
                return;
            // Set before FillTree, so a later call, from OnLoad or from a host, returns at once.
            this.IsInitialized = true;
            this.FillTree();
        }

        /// <summary>
        /// Ticks the people of SelectedUsers and unticks everyone else.
        /// </summary>
        public void RefreshSelectedUsers()
        {
            this.filling = true;
            try
            {
                foreach (TreeNode group in this.tvUsers.Nodes)
                {
                    foreach (TreeNode node in group.Nodes)
                    {
                        UserInfo user = (UserInfo)node.Tag;
                        node.Checked = this.selectedUsers.BinarySearch(KeyOf(user)) >= 0;
                    }
                    // AllChecked returns true for a location with no people, so the Count check
                    // keeps such a location unticked.
                    group.Checked = group.Nodes.Count > 0 && AllChecked(group);
                }
            }
            finally
            {
                this.filling = false;
            }
            this.ShowSelectedCount();
        }

        /// <summary>
        /// The key a person has in SelectedUsers.
        /// </summary>
        public static int KeyOf(UserInfo user)
        {
            // A contact without an account has UserSys 0. With UserSys 0 and ContactSys 57 the key
            // is 57; with UserSys 12 the key is 12.
            return user.UserSys == 0 ? user.ContactSys : user.UserSys;
        }

        /// <summary>
        /// Whether a person is listed in the given mode.
        /// </summary>
        public static bool IsListed(UserInfo user, MultipleUsersFormMode mode, bool showMyself, int myContactSys)
        {
            // Whether an entry is the logged-in user is decided by ContactSys, not UserSys.
            bool isMe = user.ContactSys == myContactSys;
            switch (mode)
            {
                case MultipleUsersFormMode.Chat:
                    // Chat always leaves the user out, whatever showMyself is, and lists only
                    // people with ChatOnline.
                    return !isMe && user.ChatOnline;
                case MultipleUsersFormMode.SMS:
                    // A cell number without a carrier is not enough: with MobileCarrierSys 0 the
                    // person is left out.
                    return (showMyself || !isMe) && !string.IsNullOrEmpty(user.Cell) && user.MobileCarrierSys > 0;
                case MultipleUsersFormMode.Pager:
                    return (showMyself || !isMe) && !string.IsNullOrEmpty(user.Pager);
                case MultipleUsersFormMode.Notification:
                    return !isMe;
                default:
                    // None, Status, Note and ResourceWizard land here and list everyone, honouring
                    // showMyself.
                    return showMyself || !isMe;
            }
        }

        private void FillTree()
        {
            // A call that comes while a load is running starts no second load and is not queued.
            if (this.DesignMode || this.bgwFill.IsBusy)
                return;
            this.SetWaitCursor(true);
            // The mode goes in as the argument, so the worker filters with the mode of this
            // moment.
            this.bgwFill.RunWorkerAsync(this.mode);
        }

        private void bgwFill_DoWork(object sender, DoWorkEventArgs e)
        {
            MultipleUsersFormMode fillMode = (MultipleUsersFormMode)e.Argument;
            // Read on the worker thread; it is 0 when no board or no current user is available.
            int myContactSys = EIOBoardData.DABoard != null && EIOBoardData.DABoard.CurrentUser != null ? EIOBoardData.DABoard.CurrentUser.ContactSys : 0;
            List<UserInfo> list = new List<UserInfo>();
            if (DAUser.CurrentObject.List != null)
            {
                foreach (UserInfo user in DAUser.CurrentObject.List)
                {
                    // Setting e.Cancel makes RunWorkerCompleted see Cancelled and drop the partial
                    // list.
                    if (this.bgwFill.CancellationPending)
                    {
                        e.Cancel = true;
                        return;
                    }
                    if (IsListed(user, fillMode, this.showMyself, myContactSys))
                        list.Add(user);
                }
            }
            // Sorting here means ShowUsers adds people in order, so each location's children come
            // out alphabetical without another sort.
            list.Sort((a, b) => string.Compare(a.GetLastNameFirstName(), b.GetLastNameFirstName(), StringComparison.CurrentCultureIgnoreCase));
            e.Result = list;
        }

        private void bgwFill_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Turned off before the early returns, so a cancelled or failed load does not leave
            // the wait cursor on.
            this.SetWaitCursor(false);
            // A cancelled load leaves users and the tree as they were.
            if (this.IsDisposed || e.Cancelled)
                return;
            if (e.Error != null)
            {
                AdvMessageBoxExt.Show(e.Error);
                return;
            }
            this.users = (List<UserInfo>)e.Result;
            this.ShowUsers();
            if (this.FillTreeFinished != null)
                this.FillTreeFinished(this, new EventArgs<bool>(this.users.Count > 0));
        }

        /// <summary>
        /// Lays the loaded people out by location, keeping only those matching the filter text.
        /// </summary>
        private void ShowUsers()
        {
            // The filter is a case-insensitive substring match on the last-name-first name.
            string filter = this.txtFilter.Text.Trim();
            this.filling = true;
            this.tvUsers.BeginUpdate();
            try
            {
                this.tvUsers.Nodes.Clear();
                // Sorted by location name, ignoring case, so locations appear alphabetically.
                SortedDictionary<string, TreeNode> groups = new SortedDictionary<string, TreeNode>(StringComparer.CurrentCultureIgnoreCase);
                foreach (UserInfo user in this.users)
                {
                    string name = user.GetLastNameFirstName();
                    if (filter.Length > 0 && name.IndexOf(filter, StringComparison.CurrentCultureIgnoreCase) < 0)
                        continue;
                    // People with an empty or null location are grouped under one placeholder
                    // location.
                    string location = string.IsNullOrEmpty(user.LocationName) ? "(No location)" : user.LocationName;
                    TreeNode group;
                    if (!groups.TryGetValue(location, out group))
                    {
                        group = new TreeNode(location);
                        groups.Add(location, group);
                    }
                    TreeNode node = new TreeNode(name);
                    node.Tag = user;
                    node.ToolTipText = user.Position;
                    // selectedUsers is not cleared here, so ticks survive filtering and reloads.
                    // People hidden by the filter stay selected.
                    node.Checked = this.selectedUsers.BinarySearch(KeyOf(user)) >= 0;
                    group.Nodes.Add(node);
                }
                foreach (TreeNode group in groups.Values)
                {
                    // A location is ticked only when every person shown under it is ticked.
                    group.Checked = AllChecked(group);
                    this.tvUsers.Nodes.Add(group);
                }
                this.tvUsers.ExpandAll();
            }
            finally
            {
                this.tvUsers.EndUpdate();
                this.filling = false;
            }
            this.ShowSelectedCount();
        }

        private static bool AllChecked(TreeNode group)
        {
            foreach (TreeNode node in group.Nodes)
                if (!node.Checked)
                    return false;
            return true;
        }

        private void tvUsers_BeforeCheck(object sender, TreeViewCancelEventArgs e)
        {
            // The check is cancelled only for user changes while AllowCheckBoxEdit is false.
            if (!this.filling && !this.allowCheckBoxEdit)
                e.Cancel = true;
        }

        private void tvUsers_AfterCheck(object sender, TreeViewEventArgs e)
        {
            if (this.filling)
                return;
            // Setting Checked below raises AfterCheck again, and the flag makes those nested calls
            // return at once.
            this.filling = true;
            try
            {
                UserInfo user = e.Node.Tag as UserInfo;
                // Only people carry a UserInfo in Tag, so a null Tag marks a location node.
                if (user == null)
                {
                    // A location ticks or unticks everybody in it.
                    foreach (TreeNode node in e.Node.Nodes)
                    {
                        // Only the people now shown under the location change; people hidden by
                        // the filter keep their selection.
                        node.Checked = e.Node.Checked;
                        this.Select((UserInfo)node.Tag, e.Node.Checked);
                    }
                }
                else
                {
                    this.Select(user, e.Node.Checked);
                    // The location's tick follows its people: ticked only when all of them are.
                    e.Node.Parent.Checked = AllChecked(e.Node.Parent);
                }
            }
            finally
            {
                this.filling = false;
            }
            this.ShowSelectedCount();
        }

        private void Select(UserInfo user, bool selected)
        {
            // Searched once, and the index is used for the removal.
            int index = this.selectedUsers.BinarySearch(KeyOf(user));
            if (selected && index < 0)
                this.selectedUsers.BinaryAdd(KeyOf(user), user);
            else if (!selected && index >= 0)
                this.selectedUsers.RemoveAt(index);
            else
                return;
            // Reached only when the selection really changed, so ticking a person who was already
            // selected raises no event.
            if (this.EventUserSelectionChanged != null)
                this.EventUserSelectionChanged(this, new EventArgs<UserInfo, bool>(user, selected));
        }

        private void ShowSelectedCount()
        {
            // The count covers all of selectedUsers, including people the filter hides or the
            // current mode does not list.
            this.lblSelected.Text = string.Format("{0} selected", this.selectedUsers.Count);
        }

        private void SetWaitCursor(bool on)
        {
            this.UseWaitCursor = on;
            // Lets a host mirror the busy state, for example on its own form.
            if (this.UseWaitCursorChanged != null)
                this.UseWaitCursorChanged(this, new EventArgs<bool>(on));
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // A host that never calls Init (the calendar manager) still gets its people listed; Init
            // runs once, so a host calling it later changes nothing.
            if (!this.DesignMode && EIOBoardData.DASettings != null && EIOBoardData.IsLoggedIn())
                this.Init();
        }

        protected override void Dispose(bool disposing)
        {
            // Requests a stop of a running load; RunWorkerCompleted then returns early on
            // IsDisposed or Cancelled.
            if (disposing)
                this.CancelAsync();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.lblFilter = new Label();
            this.txtFilter = new TextBox();
            this.tvUsers = new TreeView();
            this.lblSelected = new Label();
            this.bgwFill = new BackgroundWorker();
            this.SuspendLayout();
            //
            // lblFilter
            //
            this.lblFilter.AutoSize = true;
            this.lblFilter.Location = new Point(0, 6);
            this.lblFilter.Name = "lblFilter";
            this.lblFilter.Text = "&Find:";
            //
            // txtFilter
            //
            this.txtFilter.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.txtFilter.Location = new Point(40, 3);
            this.txtFilter.Name = "txtFilter";
            this.txtFilter.Size = new Size(360, 20);
            this.txtFilter.TabIndex = 0;
            this.txtFilter.TextChanged += (s, e) => this.ShowUsers();
            //
            // tvUsers
            //
            this.tvUsers.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.tvUsers.CheckBoxes = true;
            this.tvUsers.HideSelection = false;
            this.tvUsers.Location = new Point(0, 29);
            this.tvUsers.Name = "tvUsers";
            this.tvUsers.ShowNodeToolTips = true;
            this.tvUsers.Size = new Size(400, 400);
            this.tvUsers.TabIndex = 1;
            this.tvUsers.BeforeCheck += this.tvUsers_BeforeCheck;
            this.tvUsers.AfterCheck += this.tvUsers_AfterCheck;
            //
            // lblSelected
            //
            this.lblSelected.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.lblSelected.AutoSize = true;
            this.lblSelected.Location = new Point(0, 434);
            this.lblSelected.Name = "lblSelected";
            this.lblSelected.Text = "0 selected";
            //
            // bgwFill
            //
            this.bgwFill.WorkerSupportsCancellation = true;
            this.bgwFill.DoWork += this.bgwFill_DoWork;
            this.bgwFill.RunWorkerCompleted += this.bgwFill_RunWorkerCompleted;
            //
            // MultipleUsersUC
            //
            this.Controls.Add(this.lblFilter);
            this.Controls.Add(this.txtFilter);
            this.Controls.Add(this.tvUsers);
            this.Controls.Add(this.lblSelected);
            this.Name = "MultipleUsersUC";
            this.Size = new Size(400, 450);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
