/*
 * Shows a modal dialog for viewing, downloading, uploading and deleting the one file attached to a
 * custom column, identified by the column's FileSys key. ShowForm creates the form with the column
 * set. Load starts a background worker that fetches the file's bytes and metadata through DABoard
 * into the shared file field, and the completion handler then shows the file name and refreshes
 * the buttons. Upload and delete change FileSys both on the server and in memory. Upload then
 * reloads through the worker, while delete clears the field and display directly.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CydeDor.BasicData;
using HelperLibrary;
using EvtaRioData = CydeDor.EIOBoardData;

namespace CydeDor.Forms.Administration
{
    public partial class CustomColumnFileManagerForm : Form
    {
        /// <summary>
        /// The column being managed; a FileSys above zero means a file is attached and drives
        /// loading and button states.
        /// </summary>
        private BDCustomColumns customColumn;
        /// <summary>
        /// Last loaded file record, written on the worker thread and read on the UI thread after
        /// completion; null when no file is attached or none was found.
        /// </summary>
        private BDFiles file;

        /// <summary>
        /// The column object is changed in place, so the caller sees the new FileSys after the
        /// dialog closes.
        /// </summary>
        public static void ShowForm(BDCustomColumns customColumn)
        {
            CustomColumnFileManagerForm form = new CustomColumnFileManagerForm() { customColumn = customColumn };
            form.ShowDialog();
        }

        /// <summary>
        /// Hides the base property so that setting it also sets Cursor directly, making the wait
        /// cursor appear on the form at once.
        /// </summary>
        public new bool UseWaitCursor
        {
            get => base.UseWaitCursor;
            set
            {
                base.UseWaitCursor = value;
                Cursor = value ? Cursors.WaitCursor : Cursors.Default;
            }
        }

        /// <summary>
        /// Private so instances come only from ShowForm, which sets customColumn before Load reads
        /// it.
        /// </summary>
        private CustomColumnFileManagerForm()
        {
            InitializeComponent();
            Icon = Properties.ResourcesEx.SelectedColumn;
            btnDownload.Image = Properties.ResourcesEx.DownArrow16;
            btnUpload.Image = Properties.ResourcesEx.UpArrow16;
            btnDeleteFile.Image = Properties.ResourcesEx.DocDel16;
            sfdDownload.Title = "Download File";
            ofdUpload.Title = "Upload File";
            sfdDownload.Filter = ofdUpload.Filter = "PDF/TIFF files (*.pdf;*.tiff)|*.pdf;*.tif;*.tiff";
            sfdDownload.FilterIndex = ofdUpload.FilterIndex = 1;
        }

        private void CustomColumnFileManagerForm_Load(object sender, EventArgs e)
        {
            try
            {
                groupBox1.Text = $"Manage '{customColumn.ColumnName}' Field's File";
                // Loading runs asynchronously, so HandleControls sets the buttons from FileSys
                // before the file record arrives.
                RunBWLoadData();
                HandleControls();
            }
            catch (Exception ex) { AdvMessageBoxExt.Show(ex); }
        }

        private void HandleControls()
        {
            // Download and delete need an attached file; upload is never disabled here.
            btnDownload.Enabled = btnDeleteFile.Enabled = customColumn.FileSys > 0;
        }

        private void btnDownload_Click(object sender, EventArgs e)
        {
            try
            {
                // Nothing to save until the worker has set FileData, which it skips when the
                // download failed.
                if (file == null || file.FileData == null) return;
                if (!string.IsNullOrWhiteSpace(file.OriginalFileName)) sfdDownload.FileName = file.OriginalFileName;
                // FileMode.Create overwrites any existing file at the chosen path.
                if (sfdDownload.ShowDialog() == DialogResult.OK) using (FileStream fs = new FileStream(sfdDownload.FileName, FileMode.Create)) fs.Write(file.FileData, 0, file.FileData.Length);
            }
            catch (Exception ex) { AdvMessageBoxExt.Show(ex); }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            try
            {
                Close();
            }
            catch (Exception ex) { AdvMessageBoxExt.Show(ex); }
        }

        private void CustomColumnFileManagerForm_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Skips keys that another handler already consumed.
                if (e.Handled) return;
                if (e.KeyCode == Keys.Escape) Close();
                else if (e.KeyCode == Keys.Return && btnUpload.Enabled && btnUpload.Visible) btnUpload_Click(sender, e);
                else if (e.KeyCode == Keys.Escape && btnClose.Enabled && btnClose.Visible) btnClose_Click(sender, e);
                else return;
                // Reached only when a branch ran; unmatched keys return earlier and stay
                // unhandled.
                e.Handled = true;
            }
            catch (Exception ex) { AdvMessageBoxExt.Show(ex); }
        }

        private void btnHelp_Click(object sender, EventArgs e)
        {
            try
            {
                EvtaRioData.OpenHelp("Administrator.htm");
            }
            catch (Exception ex) { AdvMessageBoxExt.Show(ex); }
        }

        private void CustomColumnFileManagerForm_KeyUp(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.Handled) return;
                // The Insert and Delete shortcuts check the same Enabled and Visible state as the
                // buttons, so a disabled action cannot run from the keyboard.
                if (e.KeyCode == Keys.F1) btnHelp_Click(sender, e);
                else if (e.KeyCode == Keys.Insert && btnUpload.Enabled && btnUpload.Visible) btnUpload_Click(sender, e);
                else if (e.KeyCode == Keys.Delete && btnDeleteFile.Enabled && btnDeleteFile.Visible) btnDeleteFile_Click(sender, e);
                else return;
                e.Handled = true;
            }
            catch (Exception ex) { AdvMessageBoxExt.Show(ex); }
        }

        /// <summary>
        /// Set whenever a reload is requested. The worker loop repeats while it is true, so
        /// requests made during a running load become one more pass instead of a second worker.
        /// </summary>
        private bool reRunBWLoadData = false;

        /// <summary>
        /// An idle worker is started; a busy one only gets the flag. Example: an upload during a
        /// load sets the flag, and the running loop makes another pass using the new FileSys.
        /// </summary>
        private void RunBWLoadData()
        {
            if (!bwLoadData.IsBusy)
            {
                bwLoadData.RunWorkerAsync();
                UseWaitCursor = true;
            }
            reRunBWLoadData = true;
        }

        private void bwLoadData_DoWork(object sender, DoWorkEventArgs e)
        {
            // Skips loading when there is no login, unless the session status is ConnectionLost.
            if (!EvtaRioData.IsLoggedIn() && EvtaRioData.SessionStatus != ApplicationSessionStatus.ConnectionLost) return;
            byte[] data = null;
            bool fileDataNull;

            reRunBWLoadData = true;
            while (reRunBWLoadData)
            {
                reRunBWLoadData = false;
                if (bwLoadData.CancellationPending)
                {
                    e.Cancel = true;
                    return;
                }
                if (customColumn != null && customColumn.FileSys > 0)
                {
                    data = null;
                    fileDataNull = false;
                    try
                    {
                        // Bytes are downloaded separately from the metadata. A failure is traced
                        // and sets fileDataNull, which is then passed to GetFiles.
                        data = EvtaRioData.DABoard.DownloadFile(customColumn.FileSys);
                    }
                    catch (Exception ex)
                    {
                        System.Diagnostics.Trace.WriteLine(HelperLibrary.ExceptionEx.ToStringRecursive(ex));
                        fileDataNull = true;
                    }
                    // The first returned row becomes the file record, and the downloaded bytes are
                    // attached only if the download succeeded.
                    using (var ds = EvtaRioData.DABoard.GetFiles(customColumn.FileSys, true, fileDataNull))
                    {
                        file = ds.ToList<BDFiles>().FirstOrDefault();
                        if (file != null && !fileDataNull) file.FileData = data;
                    }
                }
                else
                {
                    // No file is attached, so any earlier record is dropped.
                    file = null;
                }
            }
            data = null;

            if (bwLoadData.CancellationPending)
            {
                e.Cancel = true;
                return;
            }
        }
        private void bwLoadData_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                // The form may already be closed and disposed when the worker finishes.
                if (IsDisposed) return;
                // Re-posts to the UI thread and returns; the re-entered call does the work.
                if (InvokeRequired)
                {
                    BeginInvoke(new RunWorkerCompletedEventHandler(bwLoadData_RunWorkerCompleted), sender, e);
                    return;
                }

                UseWaitCursor = false;
                // On error the message is shown and the display is left unchanged; cancelled runs
                // also skip the refresh.
                if (e.Error != null)
                {
                    AdvMessageBoxExt.Show(e.Error);
                    return;
                }
                else if (!e.Cancelled)
                {
                    OnDataLoaded();
                }
            }
            catch (Exception ex) { AdvMessageBoxExt.Show(ex); }
        }
        private void OnDataLoaded()
        {
            // Shows empty text when no record was found.
            txtCurrentFileName.Text = file?.OriginalFileName ?? "";
            HandleControls();
        }

        private void CustomColumnFileManagerForm_FormClosing(object sender, FormClosingEventArgs e)
        {
        }
        private void CustomColumnFileManagerForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                file = null;
                Dispose();
            }
            catch (Exception ex) { AdvMessageBoxExt.Show(ex); }
        }

        #region File Handlers

        /// <summary>
        /// Reads a whole file into memory and rejects anything over 1,048,576 bytes; for example, a
        /// 1,048,577-byte file throws ArgumentException before it is opened.
        /// </summary>
        private byte[] LoadFile(string filename)
        {
            byte[] buffer;
            FileInfo info = new FileInfo(filename);
            if (info.Length > 1048576L)
                throw new ArgumentException($"The file '{Path.GetFileName(filename)}' size cannot exceed 1 MB.");
            using (BinaryReader br = new BinaryReader(new FileStream(filename, FileMode.Open, FileAccess.Read)))
            {
                buffer = new byte[info.Length];
                br.Read(buffer, 0, buffer.Length);
            }
            return buffer;
        }

        private void btnUpload_Click(object sender, EventArgs e)
        {
            byte[] buffer = null;
            DataSet ds = null;
            try
            {
                if (ofdUpload.ShowDialog() == DialogResult.OK)
                {
                    buffer = LoadFile(ofdUpload.FileName);
                    // Sends only the file name, without its path, together with the bytes; the
                    // returned data set carries the new FileSys.
                    ds = EvtaRioData.DABoard.UpdateCustomColumnFile(customColumn.CustomColumnSys, Path.GetFileName(ofdUpload.FileName), buffer, null, true);
                    // If a table, row or FileSys column is missing, FileSys is set to 0, meaning
                    // no file.
                    if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0 && ds.Tables[0].Columns.Contains("FileSys"))
                    {
                        customColumn.FileSys = ds.Tables[0].Rows[0].Field<int>("FileSys");
                    }
                    else customColumn.FileSys = 0;
                    // Reloads the record for the new FileSys, while HandleControls sets the
                    // buttons now, before the load ends.
                    RunBWLoadData();
                    HandleControls();
                }
            }
            catch (Exception ex) { AdvMessageBoxExt.Show(ex); }
            finally
            {
                buffer = null;
                if (ds != null)
                {
                    ds.Dispose();
                    ds = null;
                }
            }
        }

        private void btnDeleteFile_Click(object sender, EventArgs e)
        {
            try
            {
                if (customColumn.FileSys <= 0) return;

                if (MessageBox.Show("Are you sure you want to delete \"" + txtCurrentFileName.Text.Trim() + "\"?", "Confirm Deletion", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes) return;

                // Removes the stored file, then the column's link to it; the form state is then
                // cleared locally with no reload.
                EvtaRioData.DABoard.DeleteFile(customColumn.FileSys);
                EvtaRioData.DABoard.DeleteCustomColumnFile(customColumn.CustomColumnSys);

                file = null;
                customColumn.FileSys = 0;
                OnDataLoaded();
            }
            catch (Exception ex) { AdvMessageBoxExt.Show(ex); }
        }

        #endregion File Handlers
    }
}
