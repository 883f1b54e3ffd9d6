/*
 * Shows one contact's details: name, contact and home fields, custom column values, signature
 * state, picture and a status menu. Assigning SelectedUser drives everything: the first assignment
 * builds the status menu, and every assignment runs LoadData, which fills the fields, checks the
 * current status item and starts a background download of the picture. LoadData and the picture
 * worker share the path and loadAgain fields, so a new picture requested during a download is
 * picked up by the running worker instead of a second run. Status changes raised elsewhere arrive
 * through a data-changed event and are posted to the UI thread to re-check the menu. The edit
 * button reloads the contact from the server and assigns it back through SelectedUser.
 */
using CydeDor;
using CydeDor.BasicData;
using CydeDor.DataAccess;
using EBLP;
using CydeDor.Notes;
using CydeDor.Properties;
using GlobalLibrary;
using HelperLibrary;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using CydeDor.UserControls.Administration;

namespace CydeDor.ContactDetails
{
    public class MyInfoUC : UserControl
    {
        #region Private Fields

        /// <summary>
        /// The contact being shown. It stays null until the first non-null assignment through
        /// SelectedUser, and the note, edit, status-button and signature handlers return early
        /// while it is null.
        /// </summary>
        private UserInfo selectedUser;
        /// <summary>
        /// LoadData sets this on the UI thread when a new picture path arrives during a download,
        /// and DoWork reads and clears it on the worker thread to decide whether to download again.
        /// </summary>
        private bool loadAgain;
        /// <summary>
        /// The picture location last requested. LoadData compares against it to skip a repeat
        /// download, DoWork takes the file name from it, and it is null while the contact has no
        /// picture.
        /// </summary>
        private string path;

        #endregion Private Fields

        #region Public Properties

        /// <summary>
        /// Null assignments are ignored, so the last shown contact stays. The status menu is built
        /// once, on the first assignment, and every assignment reloads all fields.
        /// </summary>
        public UserInfo SelectedUser
        {
            get { return selectedUser; }
            set
            {
                // In the designer the setter does nothing, so no data access runs while the
                // control is being designed.
                if (DesignMode || value == null) return;
                selectedUser = value;

                if (toolStripSplitButtonStatus.DropDownItems.Count == 0)
                {
                    FillDropDown();
                }
                // LoadData runs after the menu is filled, so RefreshSelectedStatus inside it finds
                // items to check.
                LoadData();
            }
        }

        #endregion Public Properties

        #region Private Methods

        /// <summary>
        /// Each item's Tag carries the status id that StatusItem_Click converts back to an int. A
        /// null list leaves the menu empty, so the next SelectedUser assignment tries again.
        /// </summary>
        private void FillDropDown()
        {
            toolStripSplitButtonStatus.Image = ResourcesEx.Status32;
            List<CydeDor.BasicData.BDStatus> statusList = DAStatus.FilterList();
            if (statusList != null)
            {
                foreach (CydeDor.BasicData.BDStatus status in statusList)
                {
                    EIOBoard.ToolStripRadioButtonMenuItem aRadBtn = new EIOBoard.ToolStripRadioButtonMenuItem();
                    // Clicking an item does not toggle its check mark. Check state is set only by
                    // RefreshSelectedStatus, so the menu shows the stored status rather than the
                    // last click.
                    aRadBtn.CheckOnClick = false;
                    aRadBtn.Text = status.Status;
                    aRadBtn.Tag = status.StatusSys;
                    // Each item's radio mark takes the colour defined for that status.
                    aRadBtn.RadioButtonBackColor = status.ColorCode;
                    aRadBtn.Click += new System.EventHandler(StatusItem_Click);
                    toolStripSplitButtonStatus.DropDownItems.Add(aRadBtn);
                }
            }
        }

        public MyInfoUC()
        {
            InitializeComponent();
            // Outside the designer and only when settings exist, the control subscribes to status
            // changes so the menu check follows updates made elsewhere.
            if (DesignMode || EIOBoardData.DASettings == null)
                return;
            // The handler is attached to a shared data object, so this control is called whenever
            // the current-status data changes anywhere in the application.
            DACurrentStatus.CurrentObject.DataChanged += new DelegateBDChanged(DACurrentStatus_DataChanged);
        }

        void DACurrentStatus_DataChanged(Type type)
        {
            try
            {
                // A disposed control has no handle to post to, so the event is ignored instead of
                // reaching BeginInvoke.
                if (IsDisposed) return;
                // The data-changed event may be raised off the UI thread, so the refresh is posted
                // to the control's thread. BeginInvoke throws if the handle is gone, and that is
                // caught and traced.
                BeginInvoke(new MethodInvoker(RefreshSelectedStatus));
            }
            catch (Exception ex)
            {
                Trace.WriteLine(AdvMessageBox.PrintExceptionRec(ex));
            }
        }

        /// <summary>
        /// Walks up the parents to the first one with a real colour, skipping Transparent and the
        /// default Control colour. If none is found, the control's own BackColor is used.
        /// </summary>
        private Color GetBackColorForControl(Control ctrl)
        {
            // The search starts at the parent, not at ctrl itself. For example, if the parent is
            // Transparent and the grandparent is White, White is returned; if every ancestor is
            // Transparent or the Control colour, ctrl.BackColor is returned.
            Control parent = ctrl.Parent;
            while (parent != null)
            {
                if (parent.BackColor != Color.Transparent
                    && parent.BackColor != SystemColors.Control)
                    return parent.BackColor;
                else
                    parent = parent.Parent;
            }
            return ctrl.BackColor;
        }

        private void StatusItem_Click(object sender, EventArgs e)
        {
            try
            {
                // Menu items exist only after SelectedUser has been given a non-null contact, so
                // selectedUser is set whenever this handler can run.
                int? contactSys = selectedUser.ContactSys;
                bool isPush = false;
                bool changeStatus = false;
                // The Tag holds the StatusSys set in FillDropDown.
                int statusSys = Convert.ToInt32((sender as EIOBoard.ToolStripRadioButtonMenuItem).Tag.ToString());
                bool? manually = true;
                // Only the contact, the chosen status and the manual flag carry values from this
                // control; the other arguments are fixed. The check marks are not changed here;
                // RefreshSelectedStatus updates them on the next LoadData or data-changed event.
                EIOBoardData.SetStatusOrShowForm(contactSys, isPush, changeStatus, statusSys, null, null, null, false, false, null, null, null, null, manually);
            }
            catch (Exception x)
            {
                // Any failure, including a Tag that does not convert to an int, is shown to the
                // user rather than thrown.
                AdvMessageBoxExt.Show(x);
            }
        }

        private void LoadData()
        {
            // The status is refreshed first because it may copy StatusSys and Status from the user
            // record into selectedUser.
            RefreshSelectedStatus();
            textBoxTitle.Text = selectedUser.Position;
            textBoxPhone.Text = selectedUser.Phone;
            textBoxExt.Text = selectedUser.Ext;
            textBoxFax.Text = selectedUser.Fax;
            textBoxPager.Text = selectedUser.Pager;
            textBoxCell.Text = selectedUser.Cell;
            textBoxMSNName.Text = selectedUser.MSNAccountName;
            textBoxAIMName.Text = selectedUser.AIMAccountName;
            // A missing birth date shows as an empty box rather than a default date.
            textBoxDOB.Text = selectedUser.DOB.HasValue ? selectedUser.DOB.Value.ToShortDateString() : "";

            labelFullName.Text = selectedUser.GetFullName();
            textBoxEmail.Text = selectedUser.EmailAddress;

            // The user record is looked up only for its UserType. A contact with no user record is
            // treated like any non-kiosk user.
            UserInfo user = CydeDor.DataAccess.DAUser.CurrentObject.FindByUserSys(selectedUser.UserSys);

            // Kiosk users never show signature controls. Everyone else gets "Yes" and the view
            // button only when a signature id above 0 exists.
            if (user != null && user.UserType == UserTypes.Kiosk)
            {
                lblSignatureValue.Visible = false;
                lblSignatureText.Visible = false;
                btnShowSignature.Visible = false;
            }
            else
            {
                if (selectedUser.SignatureSys > 0)
                {
                    lblSignatureValue.Text = "Yes";
                    btnShowSignature.Visible = true;
                }
                else
                {
                    lblSignatureValue.Text = "No";
                    btnShowSignature.Visible = false;
                }
            }
            // The custom column control receives the same contact, so its values change together
            // with the fields above.
            customColumnsUC.ShowValuesContactMode(selectedUser, false);

            if (string.IsNullOrEmpty(selectedUser.ContactPictureLocation))
            {
                labelNoImage.Visible = true;
                labelNoImage.Dock = DockStyle.Fill;
                labelNoImage.BringToFront();
                // Clearing path makes a later return to a contact with a picture download it
                // again. For example, contact A with picture x, then B with none, then A: path is
                // null, which differs from x, so x is fetched again.
                path = null;
            }
            else if (path != selectedUser.ContactPictureLocation)
            {
                // The loading image stays until the completed handler replaces it or an error
                // leaves it in place. When the new path equals the stored one, this branch is
                // skipped and the current image is kept.
                pictureBoxContactPicture.Image = ResourcesEx.loading;
                pictureBoxContactPicture.SizeMode = PictureBoxSizeMode.CenterImage;
                labelNoImage.Visible = false;
                path = selectedUser.ContactPictureLocation;
                // A BackgroundWorker cannot be started while it is busy. Setting the flag makes
                // the running loop pick up the new path instead.
                if (backgroundWorkerLoadPicture.IsBusy)
                {
                    loadAgain = true;
                }
                else
                {
                    // The worker reads path when it starts, so path is assigned above before
                    // RunWorkerAsync.
                    backgroundWorkerLoadPicture.RunWorkerAsync();
                }
            }
            // Home details appear only when the contact shares them or the contact is the
            // logged-in user.
            if (selectedUser.ShowHomeInfo || selectedUser.ContactSys == EIOBoardData.DABoard.CurrentUser.ContactSys)
            {
                textBoxAddress.Text = selectedUser.HomeAddress;
                textBoxCity.Text = selectedUser.HomeCity;
                textBoxState.Text = selectedUser.HomeState;
                textBoxZip.Text = selectedUser.HomeZip;
                textBoxHomePhone.Text = selectedUser.HomePhone;
                textBoxHomeFax.Text = selectedUser.HomeFax;
                textBoxHomeEmail.Text = selectedUser.HomeEMail;

                groupBoxHomeInfo.Visible = true;
                // The contact box fills the space left above the home box, less a 10 px gap. For
                // example, 541 - 36 - 216 - 10 = 279.
                groupBoxContactInfo.Height = this.Height - groupBoxContactInfo.Top - groupBoxHomeInfo.Height - 10;
            }
            else
            {
                groupBoxHomeInfo.Visible = false;
                // Without home info, the contact box is matched to the picture box height.
                groupBoxContactInfo.Height = groupBoxContactPicture.Height;
            }
        }

        private void RefreshSelectedStatus()
        {
            // A status change can be raised before any contact has been assigned, so there is
            // nothing to refresh yet.
            if (selectedUser == null) return;
            // A StatusSys of 0 means no status is loaded yet. It is copied from the user record,
            // and the status strip is hidden when no user record is found.
            if (selectedUser.StatusSys == 0)
            {
                // The values found are written into the shown contact object itself, so later
                // refreshes skip this lookup.
                UserInfo user = DAUser.CurrentObject.FindByUserSys(selectedUser.UserSys);
                if (user != null)
                {
                    selectedUser.StatusSys = user.StatusSys;
                    selectedUser.Status = user.Status;
                    toolStrip.Visible = true;
                }
                else toolStrip.Visible = false;
            }
            // Tags hold StatusSys values and are compared as strings, so exactly the item matching
            // the current status is checked. If none matches, all are unchecked and the button
            // text keeps its previous value.
            for (int i = 0; i < toolStripSplitButtonStatus.DropDownItems.Count; i++)
            {
                // The cast assumes every item was added by FillDropDown, which adds only this item
                // type.
                EIOBoard.ToolStripRadioButtonMenuItem item = toolStripSplitButtonStatus.DropDownItems[i] as EIOBoard.ToolStripRadioButtonMenuItem;
                // For example, a Tag of 3 and a StatusSys of 3 both give "3", so that item is
                // checked and the button reads "Status: " followed by its text.
                if (item.Tag.ToString() == selectedUser.StatusSys.ToString())
                {
                    item.Checked = true;
                    toolStripSplitButtonStatus.Text = "Status: " + item.Text;
                }
                else item.Checked = false;
            }
        }

        /// <summary>
        /// Runs on a worker thread, so it touches no controls and passes the picture back only
        /// through e.Result.
        /// </summary>
        private void backgroundWorkerLoadPicture_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            // Nothing is downloaded unless the user is logged in or the session has lost its
            // connection. In that case e.Result stays null, and the completed handler shows "no
            // image" or the license link.
            if (!EIOBoardData.IsLoggedIn() &&
                EIOBoardData.SessionStatus != ApplicationSessionStatus.ConnectionLost)
                return;
            loadAgain = true;
            // Starts true so the loop runs at least once. LoadData sets it again when a new
            // picture path arrives while the worker is busy, so the loop downloads again with the
            // newer path instead of starting a second run.
            while (loadAgain)
            {
                loadAgain = false;
                // Without the Pictures add-on, the loop runs once with no download and e.Result
                // stays null, which leads the completed handler to the license link.
                if (EIOBoardData.IsAddonLicensed(EBApplicationAddons.Pictures))
                {
                    // Only the last segment of the path is passed, so "pics/a/b.jpg" becomes
                    // "b.jpg". Each pass overwrites e.Result, so the completed handler sees only
                    // the last download.
                    e.Result = EIOBoardData.DABoard.DownloadPicture(path.Split('/')[path.Split('/').Length - 1]);
                }
            }
        }

        /// <summary>
        /// Shows the downloaded picture, a "no image" label or the license link, depending on the
        /// result and the license.
        /// </summary>
        private void backgroundWorkerLoadPicture_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            // Control updates below must run on the UI thread, so the handler re-enters itself
            // there when needed.
            if (InvokeRequired)
            {
                // The same arguments are passed back in, so the second call runs the remaining
                // steps on the UI thread.
                Invoke(new MethodInvoker(() =>
                {
                    backgroundWorkerLoadPicture_RunWorkerCompleted(sender, e);
                }));
                return;
            }

            // A download failure is reported, and the picture box keeps the loading image.
            if (e.Error != null)
            {
                AdvMessageBoxExt.Show(e.Error);
                return;
            }
            try
            {
                if (InvokeRequired)
                {
                    Invoke(new MethodInvoker(() =>
                    {
                        backgroundWorkerLoadPicture_RunWorkerCompleted(selectedUser, e);
                    }));
                    return;
                }
                else if (e.Result != null)
                {
                    pictureBoxContactPicture.SizeMode = PictureBoxSizeMode.Zoom;
                    // A result that is not an Image becomes null after the cast, which leaves the
                    // picture box empty.
                    pictureBoxContactPicture.Image = e.Result as Image;
                }
                else
                {
                    // A null result with the add-on licensed means no picture was returned.
                    // Without the license, both the picture and the "no image" label are hidden
                    // behind the license link.
                    if (EIOBoardData.IsAddonLicensed(EBApplicationAddons.Pictures))
                    {
                        // Filling the group box and bringing the label forward covers the loading
                        // image still in the picture box.
                        labelNoImage.Visible = true;
                        labelNoImage.Dock = DockStyle.Fill;
                        labelNoImage.BringToFront();
                    }
                    else
                    {
                        pictureBoxContactPicture.Visible = labelNoImage.Visible = false;
                        linkLabelLicense.Visible = true;
                        linkLabelLicense.BringToFront();
                    }
                }
            }
            catch (Exception x)
            {
                AdvMessageBoxExt.Show(x);
            }
        }

        private void buttonLeaveNote_Click(object sender, System.EventArgs e)
        {
            // Actions are ignored until a contact has been assigned.
            if (selectedUser == null)
            {
                return;
            }
            // The note form gets the shown contact.
            SendNoteForm.ShowForm(selectedUser);
        }

        /// <summary>
        /// ButtonClick fires for the main part of the split button only; choosing from the
        /// drop-down arrow goes to StatusItem_Click instead.
        /// </summary>
        private void toolStripSplitButtonStatus_ButtonClick(object sender, EventArgs e)
        {
            if (selectedUser == null)
            {
                return;
            }
            // The shown contact is passed whole, so the status chosen there applies to this
            // contact.
            EIOBoardData.OtherStatus(selectedUser);
        }

        private void buttonEditInfo_Click(object sender, System.EventArgs e)
        {
            if (selectedUser == null)
            {
                return;
            }

            // After a successful edit, the contact is reloaded from the server and reassigned
            // through SelectedUser so every field refreshes. The first row of the first table is
            // taken. The dialer list is refreshed when that form exists.
            if (MyInfoForm.ShowForm(selectedUser) == DialogResult.OK)
            {
                // Both clauses are built from the current contact before it is replaced below.
                ArrayList<Item> clauses = new ArrayList<Item>();
                clauses.Add(new Item("ContactSys", selectedUser.ContactSys));
                // The UserSys clause makes the query return the user's fields along with the
                // contact's.
                clauses.Add(new Item("UserSys", selectedUser.UserSys)); // add this clause to return users info
                DataSet dsContact = EIOBoardData.DABoard.GetContactInformation(clauses);
                // Index [0] on the first table expects the query to return at least one row.
                // Assigning through the property, not the field, reruns LoadData and may start a
                // new picture download.
                SelectedUser = UserInfo.UserInfoFactory(dsContact.Tables[0])[0];
                if (EIOBoardData.DialerForm != null)
                    EIOBoardData.DialerForm.UpdateContactList();
            }
        }

        private void MyInfoUC_Load(object sender, System.EventArgs e)
        {
            try
            {
                // The colour pass and license check need application settings, which are absent in
                // the designer or before settings load.
                if (DesignMode || EIOBoardData.DASettings == null)
                    return;
                // Read-only text boxes take the surrounding colour so they read as labels rather
                // than input fields.
                Color backColor = GetBackColorForControl(this);
                // Only the direct children of the two group boxes are recoloured; text boxes
                // elsewhere keep their colours.
                foreach (Control ctrl in groupBoxContactInfo.Controls)
                {
                    if (ctrl is TextBox)
                    {
                        ctrl.BackColor = backColor;
                    }
                }
                foreach (Control ctrl in groupBoxHomeInfo.Controls)
                {
                    if (ctrl is TextBox)
                    {
                        ctrl.BackColor = backColor;
                    }
                }

                // The link starts visible only without the Pictures add-on. The completed handler
                // can also show it later when a download returns nothing.
                linkLabelLicense.Visible = !EIOBoardData.IsAddonLicensed(EBApplicationAddons.Pictures);
                linkLabelLicense.Text = "Sorry, this feature is not licensed, please contact sales.";
            }
            catch (Exception x)
            {
                AdvMessageBoxExt.Show(x);
            }
        }

        private void linkLabelLicense_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                // Process.Start with a web address hands it to the system's default handler, and
                // any failure to start is shown to the user.
                Process.Start("https://www.vendor.example/contact/");
            }
            catch (Exception x)
            {
                AdvMessageBoxExt.Show(x);
            }
        }

        private void btnShowSignature_Click(object sender, EventArgs e)
        {
            if (selectedUser == null)
            {
                return;
            }
            // The signature form gets the shown contact. The button is visible only when LoadData
            // found a signature id above 0 for a non-kiosk user.
            MySignatureForm.ShowForm(selectedUser);
        }
        #endregion Private Methods

        #region Component Designer generated code

        /// <summary>
        /// Dispose releases this container when it is not null.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.PictureBox pictureBoxContactPicture;
        private System.Windows.Forms.Label labelFullName;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TextBox textBoxCell;
        private System.Windows.Forms.TextBox textBoxPager;
        private System.Windows.Forms.TextBox textBoxFax;
        private System.Windows.Forms.TextBox textBoxExt;
        private System.Windows.Forms.TextBox textBoxPhone;
        private System.Windows.Forms.TextBox textBoxTitle;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.TextBox textBoxAIMName;
        private System.Windows.Forms.TextBox textBoxMSNName;
        private System.Windows.Forms.GroupBox groupBoxContactInfo;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.TextBox textBoxZip;
        private System.Windows.Forms.TextBox textBoxCity;
        private System.Windows.Forms.TextBox textBoxHomeFax;
        private System.Windows.Forms.TextBox textBoxAddress;
        private System.Windows.Forms.TextBox textBoxHomePhone;
        private System.Windows.Forms.TextBox textBoxState;
        private System.Windows.Forms.TextBox textBoxHomeEmail;
        private System.Windows.Forms.GroupBox groupBoxHomeInfo;
        private System.Windows.Forms.GroupBox groupBoxContactPicture;
        private System.Windows.Forms.Button buttonLeaveNote;
        private System.ComponentModel.BackgroundWorker backgroundWorkerLoadPicture;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox textBoxEmail;
        public System.Windows.Forms.Button buttonEditInfo;
        private System.Windows.Forms.ToolStripSplitButton toolStripSplitButtonStatus;
        public System.Windows.Forms.ToolStrip toolStrip;
        private System.Windows.Forms.Label labelNoImage;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox textBoxDOB;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.LinkLabel linkLabelLicense;
        private CustomColumnsUC customColumnsUC;
        public System.Windows.Forms.Button btnShowSignature;
        private System.Windows.Forms.Label lblSignatureValue;
        private System.Windows.Forms.Label lblSignatureText;

        /// <summary>
        /// When disposing is false, only the base class cleanup runs, and the container is left
        /// alone.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets the default layout that LoadData resizes at run time: the control and panel1 are
        /// 521 by 541, the contact box sits at top 36 and the home box is 216 high. Layout is
        /// suspended on each container while children are added and resumed at the end, so the
        /// layout runs once.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelFullName = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.textBoxCell = new System.Windows.Forms.TextBox();
            this.textBoxPager = new System.Windows.Forms.TextBox();
            this.textBoxFax = new System.Windows.Forms.TextBox();
            this.textBoxExt = new System.Windows.Forms.TextBox();
            this.textBoxPhone = new System.Windows.Forms.TextBox();
            this.textBoxTitle = new System.Windows.Forms.TextBox();
            this.label18 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.textBoxAIMName = new System.Windows.Forms.TextBox();
            this.textBoxMSNName = new System.Windows.Forms.TextBox();
            this.groupBoxContactInfo = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.textBoxDOB = new System.Windows.Forms.TextBox();
            this.textBoxEmail = new System.Windows.Forms.TextBox();
            this.label24 = new System.Windows.Forms.Label();
            this.label23 = new System.Windows.Forms.Label();
            this.label22 = new System.Windows.Forms.Label();
            this.label25 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.label26 = new System.Windows.Forms.Label();
            this.label27 = new System.Windows.Forms.Label();
            this.textBoxZip = new System.Windows.Forms.TextBox();
            this.textBoxCity = new System.Windows.Forms.TextBox();
            this.textBoxHomeFax = new System.Windows.Forms.TextBox();
            this.textBoxAddress = new System.Windows.Forms.TextBox();
            this.textBoxHomePhone = new System.Windows.Forms.TextBox();
            this.textBoxState = new System.Windows.Forms.TextBox();
            this.textBoxHomeEmail = new System.Windows.Forms.TextBox();
            this.groupBoxHomeInfo = new System.Windows.Forms.GroupBox();
            this.groupBoxContactPicture = new System.Windows.Forms.GroupBox();
            this.linkLabelLicense = new System.Windows.Forms.LinkLabel();
            this.labelNoImage = new System.Windows.Forms.Label();
            this.pictureBoxContactPicture = new System.Windows.Forms.PictureBox();
            this.buttonLeaveNote = new System.Windows.Forms.Button();
            this.backgroundWorkerLoadPicture = new System.ComponentModel.BackgroundWorker();
            this.buttonEditInfo = new System.Windows.Forms.Button();
            this.toolStrip = new System.Windows.Forms.ToolStrip();
            this.toolStripSplitButtonStatus = new System.Windows.Forms.ToolStripSplitButton();
            this.panel1 = new System.Windows.Forms.Panel();
            this.customColumnsUC = new CydeDor.UserControls.Administration.CustomColumnsUC();
            this.lblSignatureText = new System.Windows.Forms.Label();
            this.lblSignatureValue = new System.Windows.Forms.Label();
            this.btnShowSignature = new System.Windows.Forms.Button();
            this.groupBoxContactInfo.SuspendLayout();
            this.groupBoxHomeInfo.SuspendLayout();
            this.groupBoxContactPicture.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxContactPicture)).BeginInit();
            this.toolStrip.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelFullName
            // 
            this.labelFullName.AutoSize = true;
            this.labelFullName.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelFullName.Location = new System.Drawing.Point(7, 8);
            this.labelFullName.Name = "labelFullName";
            this.labelFullName.Size = new System.Drawing.Size(89, 20);
            this.labelFullName.TabIndex = 0;
            this.labelFullName.Text = "Full Name";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(10, 154);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(27, 13);
            this.label15.TabIndex = 10;
            this.label15.Text = "Cell:";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(10, 128);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(38, 13);
            this.label14.TabIndex = 8;
            this.label14.Text = "Pager:";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(10, 102);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(27, 13);
            this.label13.TabIndex = 6;
            this.label13.Text = "Fax:";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(10, 76);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(25, 13);
            this.label12.TabIndex = 4;
            this.label12.Text = "Ext:";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(10, 50);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(41, 13);
            this.label11.TabIndex = 2;
            this.label11.Text = "Phone:";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(10, 24);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(30, 13);
            this.label10.TabIndex = 0;
            this.label10.Text = "Title:";
            // 
            // textBoxCell
            // 
            this.textBoxCell.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBoxCell.Location = new System.Drawing.Point(72, 154);
            this.textBoxCell.Name = "textBoxCell";
            this.textBoxCell.ReadOnly = true;
            this.textBoxCell.Size = new System.Drawing.Size(149, 13);
            this.textBoxCell.TabIndex = 11;
            // 
            // textBoxPager
            // 
            this.textBoxPager.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBoxPager.Location = new System.Drawing.Point(72, 128);
            this.textBoxPager.Name = "textBoxPager";
            this.textBoxPager.ReadOnly = true;
            this.textBoxPager.Size = new System.Drawing.Size(149, 13);
            this.textBoxPager.TabIndex = 9;
            // 
            // textBoxFax
            // 
            this.textBoxFax.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBoxFax.Location = new System.Drawing.Point(72, 102);
            this.textBoxFax.Name = "textBoxFax";
            this.textBoxFax.ReadOnly = true;
            this.textBoxFax.Size = new System.Drawing.Size(149, 13);
            this.textBoxFax.TabIndex = 7;
            // 
            // textBoxExt
            // 
            this.textBoxExt.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBoxExt.Location = new System.Drawing.Point(72, 76);
            this.textBoxExt.Name = "textBoxExt";
            this.textBoxExt.ReadOnly = true;
            this.textBoxExt.Size = new System.Drawing.Size(149, 13);
            this.textBoxExt.TabIndex = 5;
            // 
            // textBoxPhone
            // 
            this.textBoxPhone.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBoxPhone.Location = new System.Drawing.Point(72, 50);
            this.textBoxPhone.Name = "textBoxPhone";
            this.textBoxPhone.ReadOnly = true;
            this.textBoxPhone.Size = new System.Drawing.Size(149, 13);
            this.textBoxPhone.TabIndex = 3;
            // 
            // textBoxTitle
            // 
            this.textBoxTitle.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBoxTitle.Location = new System.Drawing.Point(72, 24);
            this.textBoxTitle.Name = "textBoxTitle";
            this.textBoxTitle.ReadOnly = true;
            this.textBoxTitle.Size = new System.Drawing.Size(149, 13);
            this.textBoxTitle.TabIndex = 1;
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(10, 230);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(60, 13);
            this.label18.TabIndex = 14;
            this.label18.Text = "AIM Name:";
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(10, 204);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(65, 13);
            this.label17.TabIndex = 12;
            this.label17.Text = "MSN Name:";
            // 
            // textBoxAIMName
            // 
            this.textBoxAIMName.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBoxAIMName.Location = new System.Drawing.Point(72, 230);
            this.textBoxAIMName.Name = "textBoxAIMName";
            this.textBoxAIMName.ReadOnly = true;
            this.textBoxAIMName.Size = new System.Drawing.Size(149, 13);
            this.textBoxAIMName.TabIndex = 15;
            // 
            // textBoxMSNName
            // 
            this.textBoxMSNName.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBoxMSNName.Location = new System.Drawing.Point(72, 204);
            this.textBoxMSNName.Name = "textBoxMSNName";
            this.textBoxMSNName.ReadOnly = true;
            this.textBoxMSNName.Size = new System.Drawing.Size(149, 13);
            this.textBoxMSNName.TabIndex = 13;
            // 
            // groupBoxContactInfo
            // 
            this.groupBoxContactInfo.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.groupBoxContactInfo.Controls.Add(this.label10);
            this.groupBoxContactInfo.Controls.Add(this.textBoxTitle);
            this.groupBoxContactInfo.Controls.Add(this.label1);
            this.groupBoxContactInfo.Controls.Add(this.label2);
            this.groupBoxContactInfo.Controls.Add(this.label18);
            this.groupBoxContactInfo.Controls.Add(this.textBoxPhone);
            this.groupBoxContactInfo.Controls.Add(this.label17);
            this.groupBoxContactInfo.Controls.Add(this.textBoxExt);
            this.groupBoxContactInfo.Controls.Add(this.textBoxDOB);
            this.groupBoxContactInfo.Controls.Add(this.textBoxEmail);
            this.groupBoxContactInfo.Controls.Add(this.textBoxAIMName);
            this.groupBoxContactInfo.Controls.Add(this.textBoxFax);
            this.groupBoxContactInfo.Controls.Add(this.textBoxMSNName);
            this.groupBoxContactInfo.Controls.Add(this.textBoxPager);
            this.groupBoxContactInfo.Controls.Add(this.label15);
            this.groupBoxContactInfo.Controls.Add(this.textBoxCell);
            this.groupBoxContactInfo.Controls.Add(this.label14);
            this.groupBoxContactInfo.Controls.Add(this.label11);
            this.groupBoxContactInfo.Controls.Add(this.label13);
            this.groupBoxContactInfo.Controls.Add(this.label12);
            this.groupBoxContactInfo.Location = new System.Drawing.Point(262, 36);
            this.groupBoxContactInfo.Name = "groupBoxContactInfo";
            this.groupBoxContactInfo.Size = new System.Drawing.Size(250, 275);
            this.groupBoxContactInfo.TabIndex = 5;
            this.groupBoxContactInfo.TabStop = false;
            this.groupBoxContactInfo.Text = "Contact Info";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(10, 180);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(35, 13);
            this.label1.TabIndex = 16;
            this.label1.Text = "Email:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(10, 254);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(33, 13);
            this.label2.TabIndex = 14;
            this.label2.Text = "DOB:";
            // 
            // textBoxDOB
            // 
            this.textBoxDOB.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBoxDOB.Location = new System.Drawing.Point(77, 254);
            this.textBoxDOB.Name = "textBoxDOB";
            this.textBoxDOB.ReadOnly = true;
            this.textBoxDOB.Size = new System.Drawing.Size(149, 13);
            this.textBoxDOB.TabIndex = 15;
            // 
            // textBoxEmail
            // 
            this.textBoxEmail.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBoxEmail.Location = new System.Drawing.Point(72, 180);
            this.textBoxEmail.Name = "textBoxEmail";
            this.textBoxEmail.ReadOnly = true;
            this.textBoxEmail.Size = new System.Drawing.Size(149, 13);
            this.textBoxEmail.TabIndex = 17;
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Location = new System.Drawing.Point(10, 107);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(25, 13);
            this.label24.TabIndex = 6;
            this.label24.Text = "Zip:";
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Location = new System.Drawing.Point(10, 81);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(35, 13);
            this.label23.TabIndex = 4;
            this.label23.Text = "State:";
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(10, 55);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(27, 13);
            this.label22.TabIndex = 2;
            this.label22.Text = "City:";
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.Location = new System.Drawing.Point(10, 185);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(35, 13);
            this.label25.TabIndex = 12;
            this.label25.Text = "Email:";
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(10, 29);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(48, 13);
            this.label16.TabIndex = 0;
            this.label16.Text = "Address:";
            // 
            // label26
            // 
            this.label26.AutoSize = true;
            this.label26.Location = new System.Drawing.Point(10, 159);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(27, 13);
            this.label26.TabIndex = 10;
            this.label26.Text = "Fax:";
            // 
            // label27
            // 
            this.label27.AutoSize = true;
            this.label27.Location = new System.Drawing.Point(10, 133);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(41, 13);
            this.label27.TabIndex = 8;
            this.label27.Text = "Phone:";
            // 
            // textBoxZip
            // 
            this.textBoxZip.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBoxZip.Location = new System.Drawing.Point(72, 107);
            this.textBoxZip.Name = "textBoxZip";
            this.textBoxZip.ReadOnly = true;
            this.textBoxZip.Size = new System.Drawing.Size(149, 13);
            this.textBoxZip.TabIndex = 7;
            // 
            // textBoxCity
            // 
            this.textBoxCity.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBoxCity.Location = new System.Drawing.Point(72, 55);
            this.textBoxCity.Name = "textBoxCity";
            this.textBoxCity.ReadOnly = true;
            this.textBoxCity.Size = new System.Drawing.Size(149, 13);
            this.textBoxCity.TabIndex = 3;
            // 
            // textBoxHomeFax
            // 
            this.textBoxHomeFax.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBoxHomeFax.Location = new System.Drawing.Point(72, 159);
            this.textBoxHomeFax.Name = "textBoxHomeFax";
            this.textBoxHomeFax.ReadOnly = true;
            this.textBoxHomeFax.Size = new System.Drawing.Size(149, 13);
            this.textBoxHomeFax.TabIndex = 11;
            // 
            // textBoxAddress
            // 
            this.textBoxAddress.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBoxAddress.Location = new System.Drawing.Point(72, 29);
            this.textBoxAddress.Name = "textBoxAddress";
            this.textBoxAddress.ReadOnly = true;
            this.textBoxAddress.Size = new System.Drawing.Size(149, 13);
            this.textBoxAddress.TabIndex = 1;
            // 
            // textBoxHomePhone
            // 
            this.textBoxHomePhone.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBoxHomePhone.Location = new System.Drawing.Point(72, 133);
            this.textBoxHomePhone.Name = "textBoxHomePhone";
            this.textBoxHomePhone.ReadOnly = true;
            this.textBoxHomePhone.Size = new System.Drawing.Size(149, 13);
            this.textBoxHomePhone.TabIndex = 9;
            // 
            // textBoxState
            // 
            this.textBoxState.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBoxState.Location = new System.Drawing.Point(72, 81);
            this.textBoxState.Name = "textBoxState";
            this.textBoxState.ReadOnly = true;
            this.textBoxState.Size = new System.Drawing.Size(149, 13);
            this.textBoxState.TabIndex = 5;
            // 
            // textBoxHomeEmail
            // 
            this.textBoxHomeEmail.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBoxHomeEmail.Location = new System.Drawing.Point(72, 185);
            this.textBoxHomeEmail.Name = "textBoxHomeEmail";
            this.textBoxHomeEmail.ReadOnly = true;
            this.textBoxHomeEmail.Size = new System.Drawing.Size(149, 13);
            this.textBoxHomeEmail.TabIndex = 13;
            // 
            // groupBoxHomeInfo
            // 
            this.groupBoxHomeInfo.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.groupBoxHomeInfo.Controls.Add(this.textBoxHomeEmail);
            this.groupBoxHomeInfo.Controls.Add(this.textBoxState);
            this.groupBoxHomeInfo.Controls.Add(this.textBoxHomePhone);
            this.groupBoxHomeInfo.Controls.Add(this.textBoxAddress);
            this.groupBoxHomeInfo.Controls.Add(this.textBoxHomeFax);
            this.groupBoxHomeInfo.Controls.Add(this.textBoxCity);
            this.groupBoxHomeInfo.Controls.Add(this.textBoxZip);
            this.groupBoxHomeInfo.Controls.Add(this.label27);
            this.groupBoxHomeInfo.Controls.Add(this.label26);
            this.groupBoxHomeInfo.Controls.Add(this.label16);
            this.groupBoxHomeInfo.Controls.Add(this.label25);
            this.groupBoxHomeInfo.Controls.Add(this.label22);
            this.groupBoxHomeInfo.Controls.Add(this.label23);
            this.groupBoxHomeInfo.Controls.Add(this.label24);
            this.groupBoxHomeInfo.Location = new System.Drawing.Point(262, 316);
            this.groupBoxHomeInfo.Name = "groupBoxHomeInfo";
            this.groupBoxHomeInfo.Size = new System.Drawing.Size(250, 216);
            this.groupBoxHomeInfo.TabIndex = 6;
            this.groupBoxHomeInfo.TabStop = false;
            this.groupBoxHomeInfo.Text = "Home Info";
            // 
            // groupBoxContactPicture
            // 
            this.groupBoxContactPicture.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.groupBoxContactPicture.Controls.Add(this.linkLabelLicense);
            this.groupBoxContactPicture.Controls.Add(this.labelNoImage);
            this.groupBoxContactPicture.Controls.Add(this.pictureBoxContactPicture);
            this.groupBoxContactPicture.Location = new System.Drawing.Point(11, 31);
            this.groupBoxContactPicture.Name = "groupBoxContactPicture";
            this.groupBoxContactPicture.Size = new System.Drawing.Size(248, 420);
            this.groupBoxContactPicture.TabIndex = 4;
            this.groupBoxContactPicture.TabStop = false;
            this.groupBoxContactPicture.Text = "Contact Picture";
            // 
            // linkLabelLicense
            // 
            this.linkLabelLicense.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.linkLabelLicense.BackColor = System.Drawing.Color.FromArgb(255, 192, 192);
            this.linkLabelLicense.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.linkLabelLicense.LinkColor = System.Drawing.Color.Maroon;
            this.linkLabelLicense.Location = new System.Drawing.Point(33, 115);
            this.linkLabelLicense.Name = "linkLabelLicense";
            this.linkLabelLicense.Size = new System.Drawing.Size(183, 36);
            this.linkLabelLicense.TabIndex = 5;
            this.linkLabelLicense.TabStop = true;
            this.linkLabelLicense.Text = "Sorry, this feature is not licensed, please contact sales.";
            this.linkLabelLicense.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelLicense_LinkClicked);
            // 
            // labelNoImage
            // 
            this.labelNoImage.Location = new System.Drawing.Point(73, 190);
            this.labelNoImage.Name = "labelNoImage";
            this.labelNoImage.Size = new System.Drawing.Size(100, 24);
            this.labelNoImage.TabIndex = 1;
            this.labelNoImage.Text = "No Image Available";
            this.labelNoImage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelNoImage.Visible = false;
            // 
            // pictureBoxContactPicture
            // 
            this.pictureBoxContactPicture.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pictureBoxContactPicture.Image = Resources.loading;
            this.pictureBoxContactPicture.Location = new System.Drawing.Point(3, 16);
            this.pictureBoxContactPicture.Name = "pictureBoxContactPicture";
            this.pictureBoxContactPicture.Size = new System.Drawing.Size(242, 401);
            this.pictureBoxContactPicture.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureBoxContactPicture.TabIndex = 0;
            this.pictureBoxContactPicture.TabStop = false;
            // 
            // buttonLeaveNote
            // 
            this.buttonLeaveNote.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.buttonLeaveNote.Image = Resources.SendNote16;
            this.buttonLeaveNote.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonLeaveNote.Location = new System.Drawing.Point(420, 8);
            this.buttonLeaveNote.Name = "buttonLeaveNote";
            this.buttonLeaveNote.Size = new System.Drawing.Size(89, 24);
            this.buttonLeaveNote.TabIndex = 2;
            this.buttonLeaveNote.Text = "   Leave Note";
            this.buttonLeaveNote.UseVisualStyleBackColor = true;
            this.buttonLeaveNote.Click += new System.EventHandler(this.buttonLeaveNote_Click);
            // 
            // backgroundWorkerLoadPicture
            // 
            this.backgroundWorkerLoadPicture.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorkerLoadPicture_DoWork);
            this.backgroundWorkerLoadPicture.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorkerLoadPicture_RunWorkerCompleted);
            // 
            // buttonEditInfo
            // 
            this.buttonEditInfo.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.buttonEditInfo.Image = Resources.ContactInfoAlt16;
            this.buttonEditInfo.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonEditInfo.Location = new System.Drawing.Point(325, 8);
            this.buttonEditInfo.Name = "buttonEditInfo";
            this.buttonEditInfo.Size = new System.Drawing.Size(89, 24);
            this.buttonEditInfo.TabIndex = 1;
            this.buttonEditInfo.Text = "Edit Info";
            this.buttonEditInfo.UseVisualStyleBackColor = true;
            this.buttonEditInfo.Click += new System.EventHandler(this.buttonEditInfo_Click);
            // 
            // toolStrip
            // 
            this.toolStrip.AllowMerge = false;
            this.toolStrip.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.toolStrip.AutoSize = false;
            this.toolStrip.CanOverflow = false;
            this.toolStrip.Dock = System.Windows.Forms.DockStyle.None;
            this.toolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripSplitButtonStatus});
            this.toolStrip.Location = new System.Drawing.Point(14, 483);
            this.toolStrip.Name = "toolStrip";
            this.toolStrip.Size = new System.Drawing.Size(242, 49);
            this.toolStrip.TabIndex = 0;
            this.toolStrip.Text = "toolStrip1";
            // 
            // toolStripSplitButtonStatus
            // 
            this.toolStripSplitButtonStatus.Image = Resources.Status32;
            this.toolStripSplitButtonStatus.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripSplitButtonStatus.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripSplitButtonStatus.Name = "toolStripSplitButtonStatus";
            this.toolStripSplitButtonStatus.Size = new System.Drawing.Size(87, 46);
            this.toolStripSplitButtonStatus.Text = "Status";
            this.toolStripSplitButtonStatus.ButtonClick += new System.EventHandler(this.toolStripSplitButtonStatus_ButtonClick);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnShowSignature);
            this.panel1.Controls.Add(this.lblSignatureValue);
            this.panel1.Controls.Add(this.lblSignatureText);
            this.panel1.Controls.Add(this.customColumnsUC);
            this.panel1.Controls.Add(this.toolStrip);
            this.panel1.Controls.Add(this.labelFullName);
            this.panel1.Controls.Add(this.buttonEditInfo);
            this.panel1.Controls.Add(this.groupBoxHomeInfo);
            this.panel1.Controls.Add(this.buttonLeaveNote);
            this.panel1.Controls.Add(this.groupBoxContactInfo);
            this.panel1.Controls.Add(this.groupBoxContactPicture);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Padding = new System.Windows.Forms.Padding(3);
            this.panel1.Size = new System.Drawing.Size(521, 541);
            this.panel1.TabIndex = 7;
            // 
            // customColumnsUC
            // 
            this.customColumnsUC.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.customColumnsUC.CustomTitle = null;
            this.customColumnsUC.FilterSys = null;
            this.customColumnsUC.Location = new System.Drawing.Point(262, 31);
            this.customColumnsUC.Name = "customColumnsUC";
            this.customColumnsUC.OrganizationSys = -1;
            this.customColumnsUC.Size = new System.Drawing.Size(250, 501);
            this.customColumnsUC.TabIndex = 7;
            this.customColumnsUC.ValuesChanged = false;
            // 
            // lblSignatureText
            // 
            this.lblSignatureText.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.lblSignatureText.AutoSize = true;
            this.lblSignatureText.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSignatureText.Location = new System.Drawing.Point(38, 455);
            this.lblSignatureText.Name = "lblSignatureText";
            this.lblSignatureText.Size = new System.Drawing.Size(121, 18);
            this.lblSignatureText.TabIndex = 8;
            this.lblSignatureText.Text = "Signature on file: ";
            // 
            // lblSignatureValue
            // 
            this.lblSignatureValue.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.lblSignatureValue.AutoSize = true;
            this.lblSignatureValue.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSignatureValue.Location = new System.Drawing.Point(153, 455);
            this.lblSignatureValue.Name = "lblSignatureValue";
            this.lblSignatureValue.Size = new System.Drawing.Size(33, 18);
            this.lblSignatureValue.TabIndex = 9;
            this.lblSignatureValue.Text = "Yes";
            // 
            // btnShowSignature
            // 
            this.btnShowSignature.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.btnShowSignature.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnShowSignature.Location = new System.Drawing.Point(193, 454);
            this.btnShowSignature.Name = "btnShowSignature";
            this.btnShowSignature.Size = new System.Drawing.Size(31, 24);
            this.btnShowSignature.TabIndex = 10;
            this.btnShowSignature.Text = "...";
            this.btnShowSignature.UseVisualStyleBackColor = true;
            this.btnShowSignature.Click += new System.EventHandler(this.btnShowSignature_Click);
            // 
            // MyInfoUC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel1);
            this.Name = "MyInfoUC";
            this.Size = new System.Drawing.Size(521, 541);
            this.Load += new System.EventHandler(this.MyInfoUC_Load);
            this.groupBoxContactInfo.ResumeLayout(false);
            this.groupBoxContactInfo.PerformLayout();
            this.groupBoxHomeInfo.ResumeLayout(false);
            this.groupBoxHomeInfo.PerformLayout();
            this.groupBoxContactPicture.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxContactPicture)).EndInit();
            this.toolStrip.ResumeLayout(false);
            this.toolStrip.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion Component Designer generated code
    }
}
