/*
 * Shows a user's signature image in a modal dialog. Load sets the name and the clear button, then
 * starts a background worker that downloads the image. The worker's completion handler replaces
 * the loading picture with the image, or with a "No Image Available" label when there is none.
 * Users who pass the management security check can also delete the stored signature.
 */
using System;
using System.Windows.Forms;
using CydeDor;
using GlobalLibrary;
using System.Drawing;

namespace CydeDor.ContactDetails
{
    public partial class MySignatureForm : Form
    {
        private UserInfo selectedUser;

        /// <summary>
        /// Blocks until the dialog closes, returns its DialogResult, and disposes the form in
        /// finally even if showing it throws.
        /// </summary>
        public static DialogResult ShowForm(UserInfo user)
        {
            MySignatureForm frmMy = null;
            try
            {
                frmMy = new MySignatureForm(user);
                frmMy.ShowDialog();
                return frmMy.DialogResult;
            }
            finally
            {
                if (frmMy != null)
                {
                    frmMy.Dispose();
                    frmMy = null;
                }
            }
        }

        public MySignatureForm()
        {
            InitializeComponent();
            this.Icon = Properties.ResourcesEx.ContactInfo;
        }

        /// <summary>
        /// Load reads the user's name and the worker reads its SignatureSys, so a non-null user
        /// must be supplied here.
        /// </summary>
        public MySignatureForm(UserInfo user) :
            this()
        {
            selectedUser = user;
        }

        private void MySignatureForm_Load(object sender, EventArgs e)
        {
            try
            {
                // The clear button is shown and enabled only for users who pass the management
                // security check.
                if (EIOBoardData.DABoard.CheckSecurityObject(SecurityObject.EIOBoard_Management, null, null))
                {
                    btnClear.Enabled = true;
                    btnClear.Visible = true;
                }
                else
                {
                    btnClear.Enabled = false;
                    btnClear.Visible = false;
                }

                labelFullName.Text = selectedUser.GetFullName();

                bwLoad.RunWorkerAsync();
            }
            catch (Exception exp)
            {
                AdvMessageBoxExt.Show(exp);
            }
        }

        private void btnHelp_Click(object sender, EventArgs e)
        {
            try
            {
                EIOBoardData.OpenHelp("Contact_Details.htm#EditContactInfo");
            }
            catch (Exception exc)
            {
                AdvMessageBoxExt.Show(exc);
            }
        }

        private void MySignatureForm_KeyUp(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.Handled == true)
                    return;

                if (e.KeyCode == Keys.F1)
                    btnHelp_Click(sender, e);
                else
                    return;

                e.Handled = true;
            }
            catch (Exception exc)
            {
                AdvMessageBoxExt.Show(exc);
            }
        }

        /// <summary>
        /// Runs on a worker thread. When not logged in and the session is not in the
        /// connection-lost state, it returns without a result, which the completion handler treats
        /// as no image. The file name is the signature number plus ".jpg"; for example, 57 gives
        /// "57.jpg".
        /// </summary>
        private void bwLoad_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            if (bwLoad.CancellationPending == true)
            {
                e.Cancel = true;
                return;
            }

            if (EIOBoardData.IsLoggedIn() == false && EIOBoardData.SessionStatus != ApplicationSessionStatus.ConnectionLost)
                return;
            e.Result = EIOBoardData.DABoard.DownloadPicture(selectedUser.SignatureSys.ToString() + ".jpg");
        }

        /// <summary>
        /// When called off the UI thread, it re-runs itself there through Invoke. An error shows a
        /// message. A result switches the box from the centered loading picture to Zoom so the
        /// signature scales to fit. With no result, the label fills the form in front of the
        /// picture.
        /// </summary>
        private void bwLoad_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            try
            {
                if (this.InvokeRequired == true)
                {
                    this.Invoke(new System.Windows.Forms.MethodInvoker(
                                    delegate { bwLoad_RunWorkerCompleted(selectedUser, e); }));
                }
                else
                {
                    if (e.Error != null)
                    {
                        AdvMessageBoxExt.Show(e.Error);
                        return;
                    }
                    if (e.Result != null)
                    {
                        pictureBoxContactPicture.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
                        pictureBoxContactPicture.Image = e.Result as System.Drawing.Image;
                    }
                    else
                    {
                        labelNoImage.Visible = true;
                        labelNoImage.Dock = DockStyle.Fill;
                        labelNoImage.BringToFront();
                    }
                }
            }
            catch (System.Exception exp)
            {
                AdvMessageBoxExt.Show(exp);
            }
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            try
            {
                DialogResult = System.Windows.Forms.DialogResult.Cancel;
                this.Close();
            }
            catch (Exception exc)
            {
                AdvMessageBoxExt.Show(exc);
            }
        }
        private void btnClear_Click(object sender, EventArgs e)
        {
            try
            {
                if (EIOBoardData.IsLoggedIn() == false && EIOBoardData.SessionStatus != ApplicationSessionStatus.ConnectionLost)
                    return;

                // Only a positive signature number is deleted; after the delete, the label covers
                // the image still held by the picture box.
                if (selectedUser.SignatureSys > 0)
                {
                    EIOBoardData.DABoard.DeletePicture(selectedUser.SignatureSys, selectedUser.UserSys,
                                                       selectedUser.SignatureSys.ToString() + ".jpg", ContactPictureType.Signature);

                    labelNoImage.Visible = true;
                    labelNoImage.Dock = DockStyle.Fill;
                    labelNoImage.BringToFront();
                }
            }
            catch (Exception exp)
            {
                AdvMessageBoxExt.Show(exp);
            }
        }
    }
}
