/*
 * Shows a modal dialog in which a contact's pictures appear as a single row of square
 * ContactImageUC tiles, so the user can choose which picture the contact uses, upload a new one or
 * delete one. ShowForm creates and shows the form, and Load starts bwLoadData. Its DoWork fetches
 * the library list and the images on a worker thread, and RunWorkerCompleted fills the drop-down,
 * rebuilds the tiles and fixes the layout on the UI thread. selectedImagesLibrarySys is the shared
 * state that steers each load, and reloadData lets a change made during a load queue one more
 * pass. While a library is selected the tiles are select-only and the Add Image button is hidden.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CydeDor.BasicData;
using CydeDor.Properties;
using CydeDor.UserControls.Administration;
using EventArgs = System.EventArgs;

namespace CydeDor.Forms.Administration
{
    public class ContactImagesForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// These ids are set only by ShowForm, after the constructor has run, and are passed to the
        /// data calls that load, select, add and delete pictures.
        /// </summary>
        private int contactSys;
        private int organizationSys;
        private int userSys;
        /// <summary>
        /// Set by RunBWLoadData when the worker is already busy. DoWork clears it at the start of
        /// each pass and loops while it is true, so the newest selection is loaded before the
        /// worker completes.
        /// </summary>
        private bool reloadData;
        /// <summary>
        /// True while FillImagesLibraryDropDown changes DataSource and SelectedItem, so the
        /// SelectedIndexChanged those changes raise does not start a reload.
        /// </summary>
        private bool isUpdatingImagesLibraryDropDown;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel;
        private System.Windows.Forms.OpenFileDialog openFileDialog;
        private System.Windows.Forms.Button buttonAddPicture;
        private System.Windows.Forms.Button buttonClose;
        private System.Windows.Forms.Button btnHelp;
        private System.Windows.Forms.Label labelHint;
        private System.ComponentModel.BackgroundWorker bwLoadData;
        private System.Windows.Forms.Label lblImagesLibraries;
        private System.Windows.Forms.ComboBox cmbImagesLibrary;

        /// <summary>
        /// Kept in the same order as flowLayoutPanel.Controls, newest first, because
        /// AddContactImageUC inserts at index 0 in both.
        /// </summary>
        private List<ContactImageUC> imageUCList = new List<ContactImageUC>();
        /// <summary>
        /// Both lists are replaced on the worker thread in DoWork and read on the UI thread once
        /// the worker has completed.
        /// </summary>
        private List<BDImagesLibraries> imagesLibraries = new List<BDImagesLibraries>();
        private List<BDImages> images = new List<BDImages>();

        /// <summary>
        /// -1 means the first load has not yet picked a source, 0 means the contact's own pictures,
        /// and a positive value is the id of the library to load.
        /// </summary>
        private int selectedImagesLibrarySys = -1;

        /// <summary>
        /// The object initializer runs after the private constructor, so HandleControls in the
        /// constructor sees empty lists. ShowDialog blocks until the dialog is closed.
        /// </summary>
        public static void ShowForm(string fullName, int contactSys, int userSys, int organizationSys)
        {
            new ContactImagesForm
            {
                contactSys = contactSys,
                userSys = userSys,
                Text = fullName + " Pictures",
                organizationSys = organizationSys
            }.ShowDialog();
        }

        private ContactImagesForm()
        {
            InitializeComponent();

            Icon = Properties.ResourcesEx.Person;
            HandleControls();
        }

        /// <summary>
        /// The label and drop-down appear only when there is more than one entry, meaning at least
        /// one real library besides the own-pictures entry. In the constructor the lists are empty,
        /// so the panel moves to y=0 and with Help at top 343 its height becomes 343 - 0 - 8 = 335.
        /// </summary>
        private void HandleControls()
        {
            lblImagesLibraries.Visible = cmbImagesLibrary.Visible = imagesLibraries.Count > 1;

            var locationY = imagesLibraries.Count > 1 ? 40 : 0;
            if (flowLayoutPanel.Location.Y != locationY)
            {
                flowLayoutPanel.Location = new Point(0, locationY);
            }

            // The height fills the space down to 8 pixels above the Help button. With the panel at
            // y=40 that gives 343 - 40 - 8 = 295.
            var height = btnHelp.Top - flowLayoutPanel.Location.Y - 8;
            if (flowLayoutPanel.Height != height)
            {
                flowLayoutPanel.Height = height;
            }

            // Adding is offered only for the contact's own pictures, not inside a library.
            buttonAddPicture.Visible = !IsImagesLibrarySelected;

            FixNoPictures();
        }

        private void FillImagesLibraryDropDown()
        {
            var selectedImg = cmbImagesLibrary.SelectedItem as BDImages;
            cmbImagesLibrary.SuspendLayout();
            isUpdatingImagesLibraryDropDown = true;
            try
            {
                // The selection is restored from selectedImagesLibrarySys, which the first DoWork
                // pass sets. If nothing matches, the code falls back to the first entry whenever
                // the list is not empty.
                cmbImagesLibrary.DataSource = imagesLibraries;
                cmbImagesLibrary.SelectedItem = imagesLibraries.FirstOrDefault(x => x.ImagesLibrarySys == selectedImagesLibrarySys);

                if (selectedImg != null)
                {
                    cmbImagesLibrary.SelectedItem = imagesLibraries.FirstOrDefault(x => x.ImagesLibrarySys == selectedImg.ImagesLibrarySys);
                }

                if (cmbImagesLibrary.SelectedIndex < 0 && imagesLibraries.Count > 0)
                {
                    cmbImagesLibrary.SelectedIndex = 0;
                }
            }
            finally
            {
                cmbImagesLibrary.ResumeLayout();
                isUpdatingImagesLibraryDropDown = false;
            }

            // The id is copied back only for entries after index 0. The own-pictures entry leaves
            // selectedImagesLibrarySys as the worker set it.
            if (cmbImagesLibrary.SelectedIndex > 0)
            {
                selectedImagesLibrarySys = ((BDImagesLibraries)cmbImagesLibrary.SelectedItem).ImagesLibrarySys;
            }
        }

        /// <summary>
        /// False for the own-pictures entry, for an id of zero or less and for an empty drop-down.
        /// It chooses the tile mode and whether Add Image is shown.
        /// </summary>
        private bool IsImagesLibrarySelected =>
            cmbImagesLibrary.SelectedItem is BDImagesLibraries selectedImagesLibrary &&
            selectedImagesLibrary.ImagesLibrarySys > 0;

        /// <summary>
        /// Rebuilds every tile from images. Each tile is inserted at the front, so the last element
        /// of images ends up shown first. Layout is suspended once for the whole batch, which is
        /// why AddContactImageUC gets false.
        /// </summary>
        private void LoadImageUCList()
        {
            ClearImageUCList();

            flowLayoutPanel.SuspendLayout();
            try
            {
                foreach (var bdImage in images)
                {
                    var img = new ContactImageUC(IsImagesLibrarySelected ? GlobalLibrary.PictureControlMode.SelectOnly : GlobalLibrary.PictureControlMode.SetAndDelete, bdImage);
                    AddContactImageUC(img, false);
                }
            }
            finally
            {
                flowLayoutPanel.ResumeLayout();
            }

            FixNoPictures();
        }

        private void ClearImageUCList()
        {
            // The tiles are detached from the panel before they are disposed and the list is
            // emptied.
            flowLayoutPanel.Controls.Clear();

            foreach (var contactImageUC in imageUCList)
            {
                contactImageUC.Dispose();
            }

            imageUCList.Clear();
        }

        private void bwLoadData_DoWork(object sender, DoWorkEventArgs e)
        {
            // Nothing is loaded when the user is logged out, unless the session status is
            // ConnectionLost.
            if (!EIOBoardData.IsLoggedIn() && EIOBoardData.SessionStatus != ApplicationSessionStatus.ConnectionLost)
            {
                return;
            }

            do
            {
                reloadData = false;

                // This is the first load. It fetches the libraries and puts an entry in front that
                // carries only a name, worded by whether the contact is the current user. A
                // library flagged Selected becomes the source and its in-use images are loaded.
                // Otherwise the source becomes 0 and the contact's own pictures are loaded.
                if (selectedImagesLibrarySys < 0)
                {
                    imagesLibraries = HelperLibrary.DataSetEx.ToList<BDImagesLibraries>(EIOBoardData.DABoard.GetImagesLibraries(null, organizationSys, contactSys));
                    imagesLibraries.Insert(0, new BDImagesLibraries { ImagesLibraryName = contactSys == EIOBoardData.DABoard.CurrentUser.ContactSys ? "My Pictures" : "User's Pictures" });

                    var selectedImagesLibrary = imagesLibraries.FirstOrDefault(x => x.Selected);
                    if (selectedImagesLibrary != null)
                    {
                        selectedImagesLibrarySys = selectedImagesLibrary.ImagesLibrarySys;

                        images = HelperLibrary.DataSetEx.ToList<BDImages>(EIOBoardData.DABoard.GetImages(imagesLibrarySys: selectedImagesLibrary.ImagesLibrarySys,
                            inUse: true,
                            orderByInUse: false,
                            contactSys: contactSys));
                    }
                    else
                    {
                        selectedImagesLibrarySys = 0;
                        images = HelperLibrary.DataSetEx.ToList<BDImages>(EIOBoardData.DABoard.GetPictures(contactSys, userSys));
                    }
                }
                else if (selectedImagesLibrarySys > 0)
                {
                    images = HelperLibrary.DataSetEx.ToList<BDImages>(EIOBoardData.DABoard.GetImages(inUse: true,
                        imagesLibrarySys: selectedImagesLibrarySys,
                        contactSys: contactSys));
                }
                else
                {
                    images = HelperLibrary.DataSetEx.ToList<BDImages>(EIOBoardData.DABoard.GetPictures(contactSys, userSys));
                }
            }
            while (reloadData);
        }

        private void bwLoadData_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                // 'NOTE': DO NOT SET 'UseWaitCursor = false' HERE.
                // The backgroundworker other instance may be still running.
                if (e.Cancelled || IsDisposed) return;

                // The completion handler can be reached off the UI thread, so it re-enters itself
                // through Invoke before it touches any control.
                if (InvokeRequired)
                {
                    Invoke((MethodInvoker)(() => bwLoadData_RunWorkerCompleted(sender, e)));
                    return;
                }
                UseWaitCursor = false;
                if (e.Error != null)
                {
                    AdvMessageBoxExt.Show(e.Error);
                }
                else
                {
                    // The drop-down is bound only on the first completion, while it still has no
                    // items. Later reloads keep the bound list and the user's selection.
                    if (cmbImagesLibrary.Items.Count == 0)
                    {
                        FillImagesLibraryDropDown();
                    }

                    LoadImageUCList();
                    HandleControls();
                }
            }
            catch (System.Exception ex)
            {
                AdvMessageBoxExt.Show(ex);
            }
        }

        /// <summary>
        /// Each tile is made square to the panel height minus 10, for example 295 gives 285 x 285.
        /// SetChildIndex 0 puts the tile first in the row. Single additions let this method suspend
        /// layout, and batch callers pass false because they suspend it themselves.
        /// </summary>
        private void AddContactImageUC(ContactImageUC contactImageUC, bool suspendAndResumeLayout = true)
        {
            if (suspendAndResumeLayout)
            {
                flowLayoutPanel.SuspendLayout();
            }
            try
            {
                contactImageUC.Height = flowLayoutPanel.Height - 10;
                contactImageUC.Width = contactImageUC.Height;
                contactImageUC.EventDeletePicture += contactImageUC_EventDeletePicture;
                contactImageUC.EventSelectPicture += contactImageUC_EventSelectPicture;
                imageUCList.Insert(0, contactImageUC);
                flowLayoutPanel.Controls.Add(contactImageUC);
                flowLayoutPanel.Controls.SetChildIndex(contactImageUC, 0);
            }
            finally
            {
                if (suspendAndResumeLayout)
                {
                    flowLayoutPanel.ResumeLayout();
                }
            }
        }

        private void contactImageUC_EventSelectPicture(object sender, HelperLibrary.EventArgs<BDImages> e)
        {
            try
            {
                // The choice is saved first. If UpdatePicture throws, no tile is changed and the
                // error is shown.
                EIOBoardData.DABoard.UpdatePicture(contactSys, userSys, e.Tag.ImageSys);
                foreach (ContactImageUC contactImageUC in imageUCList)
                {
                    if (contactImageUC != sender as ContactImageUC)
                        contactImageUC.IsSelected = false;
                }

                // In a library the in-use flags are read again. Only tiles whose ImageSys is found
                // in the result get the new InUse value, and the others keep theirs.
                if (IsImagesLibrarySelected)
                {
                    // This gets reloaded only to read the 'InUse' status.
                    var inUseImages = HelperLibrary.DataSetEx.ToList<BDImages>(EIOBoardData.DABoard.GetImages(inUse: true, imagesLibrarySys: ((BDImagesLibraries)cmbImagesLibrary.SelectedItem).ImagesLibrarySys, contactSys: contactSys));
                    foreach (ContactImageUC contactImageUC in imageUCList)
                    {
                        var bdImage = inUseImages.FirstOrDefault(x => x.ImageSys == contactImageUC.BdImage.ImageSys);
                        if (bdImage != null)
                        {
                            contactImageUC.BdImage.InUse = bdImage.InUse;
                            contactImageUC.UpdateInUseStatus();
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                AdvMessageBoxExt.Show(ex);
            }
        }

        private void contactImageUC_EventDeletePicture(object sender, HelperLibrary.EventArgs<BDImages> e)
        {
            try
            {
                // The server-side delete runs first, so the tile is removed from the panel and the
                // list only if it succeeds. FixNoPictures then shows the hint if that was the last
                // tile.
                EIOBoardData.DABoard.DeletePicture(e.Tag.ImageSys, userSys, e.Tag.FileName);
                flowLayoutPanel.Controls.Remove(sender as ContactImageUC);
                imageUCList.Remove(sender as ContactImageUC);
                FixNoPictures();
            }
            catch (System.Exception x)
            {
                AdvMessageBoxExt.Show(new HelperLibrary.PException("Error, Cannot Delete Picture", x), "Delete Error", HelperLibrary.AdvMessageBoxIcon.Error);
            }
        }

        private void ContactImagesForm_Load(object sender, EventArgs e)
        {
            try
            {
                RunBWLoadData();
            }
            catch (System.Exception x)
            {
                AdvMessageBoxExt.Show(x);
            }
        }

        private void buttonAddPicture_Click(object sender, EventArgs e)
        {
            try
            {
                if (openFileDialog.ShowDialog() == DialogResult.OK)
                {
                    UseWaitCursor = true;
                    System.Windows.Forms.Application.DoEvents();
                    byte[] buffer = null;
                    BinaryReader br = null;
                    try
                    {
                        // The whole file is read into buffer. Image.FromStream checks that the
                        // bytes decode as an image, and a read or decode failure ends in the
                        // generic file error.
                        br = new BinaryReader(new FileStream(openFileDialog.FileName, FileMode.Open, FileAccess.Read));
                        buffer = new byte[new FileInfo(openFileDialog.FileName).Length];
                        br.Read(buffer, 0, buffer.Length);
                        br.Close();
                        Image img = Image.FromStream(new MemoryStream(buffer));
                        // The limit is 1024 * 1024 = 1,048,576 bytes. A file of exactly that size
                        // passes, and one byte more is rejected.
                        if (buffer.Length > 1024 * 1024)
                        {
                            AdvMessageBoxExt.Show("Error, image size must be less than 1MB", "File Error", HelperLibrary.AdvMessageBoxIcon.Error);
                            return;
                        }
                    }
                    catch
                    {
                        AdvMessageBoxExt.Show("Error, invalid image or file cannot be accessed.", "File Error", HelperLibrary.AdvMessageBoxIcon.Error);
                        return;
                    }
                    finally
                    {
                        if (br != null)
                            br.Close();
                    }

                    // The extension is the text after the last dot, so "photo.small.png" gives
                    // ".png". A name with no dot gives "." plus the whole name, so "photo" gives
                    // ".photo".
                    var safeFileNameWords = openFileDialog.SafeFileName.Split('.');
                    string extension = '.' + safeFileNameWords[safeFileNameWords.Length - 1];
                    // AddPicture creates the record, and its first row carries the new ImageSys.
                    // The upload is stored as ImageSys plus extension, so 57 with ".png" becomes
                    // "57.png". If ds is null, nothing more happens.
                    DataSet ds = EIOBoardData.DABoard.AddPicture(contactSys, userSys, openFileDialog.SafeFileName, extension);

                    if (ds != null)
                    {
                        if (EIOBoardData.DABoard.UploadPicture(buffer, ds.Tables[0].Rows[0]["ImageSys"]?.ToString() + extension))
                        {
                            // All existing tiles are deselected because the new picture is fetched
                            // back, marked Selected and added at the front.
                            for (int i = 0; i < imageUCList.Count; i++)
                            {
                                imageUCList[i].IsSelected = false;
                            }
                            var bdImage = HelperLibrary.DataSetEx.ToList<BDImages>(EIOBoardData.DABoard.GetImages(Convert.ToInt32(ds.Tables[0].Rows[0]["ImageSys"]), contactSys: contactSys)).FirstOrDefault();
                            bdImage.Selected = true;
                            var img = new ContactImageUC(IsImagesLibrarySelected ? GlobalLibrary.PictureControlMode.SelectOnly : GlobalLibrary.PictureControlMode.SetAndDelete, bdImage);
                            AddContactImageUC(img);
                            FixNoPictures();
                        }
                        else
                        {
                            // If the upload fails, the record that was just created is deleted
                            // again.
                            EIOBoardData.DABoard.DeletePicture(Convert.ToInt32(ds.Tables[0].Rows[0]["ImageSys"].ToString()), userSys);
                            AdvMessageBoxExt.Show("Error, Cannot add image.", "Image Error", HelperLibrary.AdvMessageBoxIcon.Error);
                        }
                    }
                }
            }
            catch (System.Exception x)
            {
                AdvMessageBoxExt.Show(x);
            }
            finally
            {
                // This runs on every exit, including the early returns after a size or read error,
                // so the wait cursor is always cleared.
                UseWaitCursor = false;
            }
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// The panel is anchored on all sides, so its height follows the form. The tiles are
        /// resized here to stay square at panel height minus 10.
        /// </summary>
        private void ContactImagesForm_Resize(object sender, EventArgs e)
        {
            flowLayoutPanel.SuspendLayout();
            foreach (ContactImageUC contactImageUC in imageUCList)
            {
                contactImageUC.Height = flowLayoutPanel.Height - 10;
                contactImageUC.Width = contactImageUC.Height;
            }
            flowLayoutPanel.ResumeLayout();
            flowLayoutPanel.Refresh();
            this.Refresh();
        }

        /// <summary>
        /// The hint shows whenever the panel holds no tiles and is brought in front of the panel it
        /// overlaps. Visible is checked first so the property is only changed when the state flips.
        /// </summary>
        private void FixNoPictures()
        {
            if (flowLayoutPanel.Controls.Count == 0)
            {
                if (!labelHint.Visible)
                {
                    labelHint.Visible = true;
                    labelHint.BringToFront();
                }
            }
            else
            {
                if (labelHint.Visible)
                    labelHint.Visible = false;
            }
        }

        private void btnHelp_Click(object sender, EventArgs e)
        {
            try
            {
                EIOBoardData.OpenHelp("Users.htm#Pictures");
            }
            catch (System.Exception x)
            {
                AdvMessageBoxExt.Show(x);
            }
        }

        /// <summary>
        /// KeyPreview lets the form see keys before its child controls. F1 opens help and Insert
        /// adds a picture. Handled is set only for those two keys.
        /// </summary>
        private void ContactImagesForm_KeyUp(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.Handled) return;

                if (e.KeyCode == Keys.F1)
                    btnHelp_Click(sender, e);
                else if (e.KeyCode == Keys.Insert)
                {
                    // Insert only adds a picture when the Add Image button is enabled and shown;
                    // otherwise the key is left unhandled.
                    if (buttonAddPicture.Enabled && buttonAddPicture.Visible)
                    {
                        buttonAddPicture_Click(sender, e);
                    }
                    else
                    {
                        return;
                    }
                }
                else
                    return;

                e.Handled = true;
            }
            catch (System.Exception x)
            {
                AdvMessageBoxExt.Show(x);
            }
        }

        private void cmbImagesLibrary_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Changes made by FillImagesLibraryDropDown are ignored here.
                if (isUpdatingImagesLibraryDropDown) return;

                var oldImagesLibrarySys = selectedImagesLibrarySys;
                selectedImagesLibrarySys = cmbImagesLibrary.SelectedItem is BDImagesLibraries selectedImagesLibrary
                    ? selectedImagesLibrary.ImagesLibrarySys : -1;

                // A reload starts only if a source had already been chosen (old id of 0 or more)
                // and the id changed. If SelectedItem is null, the id becomes -1, and a later
                // change away from -1 does not reload here.
                var selectedImagesLibraryChanged = oldImagesLibrarySys >= 0 && selectedImagesLibrarySys != oldImagesLibrarySys;
                if (selectedImagesLibraryChanged)
                {
                    RunBWLoadData();
                }
            }
            catch (System.Exception x)
            {
                AdvMessageBoxExt.Show(x);
            }
        }

        private void RunBWLoadData()
        {
            if (!bwLoadData.IsBusy)
            {
                // The wait cursor stays on until RunWorkerCompleted clears it. The cancelled and
                // disposed paths there leave it on.
                bwLoadData.RunWorkerAsync();
                UseWaitCursor = true;
            }
            else
            {
                // Cannot call RunWorkerAsync while IsBusy = true.
                // Just plan for another reload for when the worker completes.
                reloadData = true;
            }
        }

        /// <summary>
        /// Disposes the designer's components container, and the base Form disposes the child
        /// controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The panel has WrapContents false and AutoScroll, so the tiles form one horizontally
        /// scrolling row. Its designer position at y=40 is replaced by HandleControls. CancelButton
        /// is Close, so Esc closes the dialog.
        /// </summary>
        private void InitializeComponent()
        {
            flowLayoutPanel = new FlowLayoutPanel();
            openFileDialog = new OpenFileDialog();
            buttonAddPicture = new Button();
            buttonClose = new Button();
            btnHelp = new Button();
            labelHint = new Label();
            bwLoadData = new BackgroundWorker();
            lblImagesLibraries = new Label();
            cmbImagesLibrary = new ComboBox();
            SuspendLayout();
            // 
            // flowLayoutPanel
            // 
            flowLayoutPanel.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            flowLayoutPanel.AutoScroll = true;
            flowLayoutPanel.Location = new Point(0, 40);
            flowLayoutPanel.Name = "flowLayoutPanel";
            flowLayoutPanel.Size = new Size(286, 297);
            flowLayoutPanel.TabIndex = 2;
            flowLayoutPanel.WrapContents = false;
            // 
            // openFileDialog
            // 
            openFileDialog.Filter = "All Image Files | *.*";
            // 
            // buttonAddPicture
            // 
            buttonAddPicture.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            buttonAddPicture.Image = Properties.Resources.Img16;
            buttonAddPicture.ImageAlign = ContentAlignment.MiddleLeft;
            buttonAddPicture.Location = new Point(104, 343);
            buttonAddPicture.Name = "buttonAddPicture";
            buttonAddPicture.Size = new Size(85, 24);
            buttonAddPicture.TabIndex = 5;
            buttonAddPicture.Text = "Add Image";
            buttonAddPicture.TextAlign = ContentAlignment.MiddleRight;
            buttonAddPicture.UseVisualStyleBackColor = true;
            buttonAddPicture.Click += buttonAddPicture_Click;
            // 
            // buttonClose
            // 
            buttonClose.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            buttonClose.DialogResult = DialogResult.Cancel;
            buttonClose.Image = Properties.Resources.CloseAlt16;
            buttonClose.ImageAlign = ContentAlignment.MiddleLeft;
            buttonClose.Location = new Point(195, 343);
            buttonClose.Name = "buttonClose";
            buttonClose.Size = new Size(80, 24);
            buttonClose.TabIndex = 6;
            buttonClose.Text = "Close";
            buttonClose.UseVisualStyleBackColor = true;
            buttonClose.Click += buttonClose_Click;
            // 
            // btnHelp
            // 
            btnHelp.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            btnHelp.Image = Properties.Resources.Help16;
            btnHelp.ImageAlign = ContentAlignment.MiddleLeft;
            btnHelp.Location = new Point(6, 343);
            btnHelp.Name = "btnHelp";
            btnHelp.Size = new Size(80, 24);
            btnHelp.TabIndex = 4;
            btnHelp.Text = "&Help";
            btnHelp.UseVisualStyleBackColor = true;
            btnHelp.Click += btnHelp_Click;
            // 
            // labelHint
            // 
            labelHint.Anchor = AnchorStyles.None;
            labelHint.AutoSize = true;
            labelHint.Location = new Point(61, 174);
            labelHint.Name = "labelHint";
            labelHint.Size = new Size(164, 26);
            labelHint.TabIndex = 3;
            labelHint.Text = "Please click Add Image below \r\nto add an image for this contact.";
            labelHint.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // bwLoadData
            // 
            bwLoadData.WorkerSupportsCancellation = true;
            bwLoadData.DoWork += bwLoadData_DoWork;
            bwLoadData.RunWorkerCompleted += bwLoadData_RunWorkerCompleted;
            // 
            // lblImagesLibraries
            // 
            lblImagesLibraries.AutoSize = true;
            lblImagesLibraries.Location = new Point(6, 13);
            lblImagesLibraries.Name = "lblImagesLibraries";
            lblImagesLibraries.Size = new Size(82, 13);
            lblImagesLibraries.TabIndex = 0;
            lblImagesLibraries.Text = "Images Library:";
            // 
            // cmbImagesLibrary
            // 
            cmbImagesLibrary.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbImagesLibrary.FormattingEnabled = true;
            cmbImagesLibrary.Location = new Point(94, 10);
            cmbImagesLibrary.Name = "cmbImagesLibrary";
            cmbImagesLibrary.Size = new Size(181, 21);
            cmbImagesLibrary.TabIndex = 1;
            cmbImagesLibrary.SelectedIndexChanged += cmbImagesLibrary_SelectedIndexChanged;
            // 
            // ContactImagesForm
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = buttonClose;
            ClientSize = new Size(287, 375);
            Controls.Add(cmbImagesLibrary);
            Controls.Add(lblImagesLibraries);
            Controls.Add(labelHint);
            Controls.Add(btnHelp);
            Controls.Add(buttonClose);
            Controls.Add(buttonAddPicture);
            Controls.Add(flowLayoutPanel);
            KeyPreview = true;
            MinimumSize = new Size(295, 363);
            Name = "ContactImagesForm";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Images Form";
            Load += ContactImagesForm_Load;
            KeyUp += ContactImagesForm_KeyUp;
            Resize += ContactImagesForm_Resize;
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
