/*
 * Shows the availability status history of one resource over a chosen date range in a read-only
 * grid that can be printed or exported to CSV. The caller sets ResourceSys (and optionally
 * ResourceName) before the form loads, because Load sets the default range and starts the first
 * fetch. RunBWLoadData copies the picker dates into fields, and a BackgroundWorker reads those
 * fields and fetches the list from EIOBoardData.DABoard. The completed handler binds the result to
 * the grid, and CellFormatting colours the availability cells from each bound record. fromDate,
 * toDate and the rerun flag are shared between the UI thread, which writes them, and the worker
 * thread, which reads them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using CydeDor;
using CydeDor.BasicData;
using HelperLibrary;
using System.Linq;
using GlobalLibrary;
using CydeDor.Properties;

namespace CydeDor.Forms.Calendar_Resources
{
    public class ResourceStatusHistoryForm : Form
    {
        /// <summary>
        /// Inclusive start of the loaded range, always at midnight. It is written on the UI thread
        /// and read by the worker.
        /// </summary>
        private DateTime fromDate;
        /// <summary>
        /// Exclusive end of the loaded range, which is midnight of the day after the chosen end
        /// date.
        /// </summary>
        private DateTime toDate;
        /// <summary>
        /// Set on the UI thread when a load is requested while the worker is busy. The worker
        /// clears it at the start of each pass and checks it to decide whether to fetch again.
        /// </summary>
        private bool reRunBWLoadData;

        private IContainer components;
        private Button btnShow;
        private AdvDataGridView dgvHistory;
        private DateTimePicker dateTimePickerFromDate;
        private DateTimePicker dateTimePickerToDate;
        private Label labelFromDate;
        private Label labelToDate;
        private Button btnHelp;
        private Button btnClose;
        private BackgroundWorker bwLoadData;
        private DataGridViewTextBoxColumn colTimeStamp;
        private DataGridViewTextBoxColumn colAvailability;
        private DataGridViewTextBoxColumn colDateReturning;
        private DataGridViewTextBoxColumn colSetByEvent;
        private DataGridViewTextBoxColumn colUpdateByUser;
        private DataGridViewTextBoxColumn colComment;
        private Button btnPrint;
        private PrintDialog printDialog;
        private Button btnExport;

        /// <summary>
        /// Must be greater than zero, or RunBWLoadData returns without loading anything.
        /// </summary>
        public int ResourceSys { get; set; }
        /// <summary>
        /// Read only in the Load handler, so it must be set before the form is shown to change the
        /// caption.
        /// </summary>
        public string ResourceName { get; set; }

        /// <summary>
        /// Create an instance of ResourceStatusHistoryForm class
        /// </summary>
        public ResourceStatusHistoryForm()
        {
            InitializeComponent();
        }

        private void btnHelp_Click(object sender, EventArgs e)
        {
            try
            {
                // Any failure while opening the help page is shown in a message box and does not
                // close the form.
                EIOBoardData.OpenHelp("Intro.htm");
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex);
            }
        }

        private void ResourceStatusHistoryForm_KeyUp(object sender, KeyEventArgs e)
        {
            try
            {
                // Keys already handled by a child control are left alone. Only F1 and Ctrl+P are
                // marked as handled.
                if (e.Handled) return;
                // These keys reach the form even when a child control has focus, because
                // KeyPreview is set in InitializeComponent.
                if (e.KeyCode == Keys.F1)
                    this.btnHelp_Click(sender, e);
                else if (e.KeyCode == Keys.P && e.Control)
                    this.btnPrint_Click(sender, e);
                else return;
                e.Handled = true;
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex);
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            try
            {
                // Escape ends up here too, because this button is the form's CancelButton.
                this.Close();
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex);
            }
        }

        private void ResourceStatusHistoryForm_Load(object sender, EventArgs e)
        {
            try
            {
                this.Icon = ResourcesEx.CallHistory;
                // Only the designer columns are shown. Each one binds to a record property through
                // its DataPropertyName.
                this.dgvHistory.AutoGenerateColumns = false;
                this.dgvHistory.DefaultCellStyle.BackColor = Global.BoardGridFirstColor;
                this.dgvHistory.AlternatingRowsDefaultCellStyle.BackColor = EIOBoardData.DASettings.AlternateRowColor;

                // The default range is the last seven days up to and including today.
                this.dateTimePickerFromDate.Value = DateTime.Now.Date.AddDays(-7);

                // Today's date at midnight. RunBWLoadData adds a day to it, so today's entries are
                // included.
                this.dateTimePickerToDate.Value = DateTime.Now.Date;

                if (!string.IsNullOrWhiteSpace(this.ResourceName))
                {
                    // The resource name is appended to the designer caption. Print and export
                    // titles reuse this text.
                    this.Text = this.Text + " - " + this.ResourceName;
                }

                // The first load is skipped silently if the user is not logged in or ResourceSys
                // is not set.
                this.RunBWLoadData();
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex);
            }
        }

        private void btnShow_Click(object sender, EventArgs e)
        {
            try
            {
                // The pickers are read again on each click. If a load is already running, the new
                // range is fetched in a further pass of the same worker run.
                RunBWLoadData();
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex);
            }
        }

        /// <summary>
        /// Run the BW to load the data or signal to rerun after finish current BW context.
        /// </summary>
        public void RunBWLoadData()
        {
            //Validate:
            if (!EIOBoardData.IsLoggedIn() || this.IsDisposed || this.ResourceSys <= 0)
                return;

            // The pickers and the worker are only touched on the UI thread, so calls from other
            // threads are re-queued there.
            if (this.InvokeRequired)
            {
                // BeginInvoke returns at once, so the caller never waits for the load to be queued
                // or started.
                this.BeginInvoke(new MethodInvoker(RunBWLoadData));
                return;
            }

            //get date from
            this.fromDate = this.dateTimePickerFromDate.Value.Date;
            // One day is added so the range is end-exclusive and still covers the whole chosen end
            // day. For example, choosing 1 to 7 March gives fromDate 1 March 00:00 and toDate 8
            // March 00:00.
            this.toDate = this.dateTimePickerToDate.Value.Date.AddDays(1);

            //Check context:
            if (this.bwLoadData.IsBusy)
            {
                // While a load is running, a new request only sets this flag and returns. The
                // latest picker values are already stored in fromDate and toDate for the pending
                // run.
                this.reRunBWLoadData = true;
                return;
            }

            //Run
            this.bwLoadData.RunWorkerAsync();
            // The wait cursor is set only when a run actually starts. It is cleared again in the
            // completed handler before any error is shown.
            this.UseWaitCursor = true;
        }


        /// <summary>
        /// Runs on a worker thread, so it uses only the stored fields and never the pickers or
        /// other controls.
        /// </summary>
        private void bwLoadData_DoWork(object sender, DoWorkEventArgs e)
        {
            // A lost connection still lets the work run even though IsLoggedIn reports false. Any
            // other logged-out state ends the work at once.
            if (!EIOBoardData.IsLoggedIn() && EIOBoardData.SessionStatus != ApplicationSessionStatus.ConnectionLost)
                return;

            do
            {
                // The flag is cleared at the start of each pass. A request that arrives during the
                // pass sets it again and causes another pass, unless cancellation is pending.
                this.reRunBWLoadData = false;
                // Each pass overwrites e.Result, so only the last fetched list reaches the grid.
                // For example, if Show is clicked during the first pass, the flag forces a second
                // pass with the new dates and the first list is discarded.
                e.Result = EIOBoardData.DABoard.GetResourceStatusHistory(this.ResourceSys, this.fromDate, this.toDate);
            }
            while (!bwLoadData.CancellationPending && !bwLoadData.CancellationPending && this.reRunBWLoadData);

            if (bwLoadData.CancellationPending)
            {
                // Setting Cancel makes e.Cancelled true in the completed handler, which then
                // leaves the grid unchanged.
                e.Cancel = true;
                return;
            }
        }

        private void bwLoadData_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                // A cancelled run or a disposed form leaves the grid as it was.
                if (this.IsDisposed || e.Cancelled)
                    return;

                if (this.InvokeRequired)
                {
                    // The same event args are marshalled to the UI thread so that the handler runs
                    // again there with the same result.
                    this.BeginInvoke(new RunWorkerCompletedEventHandler(bwLoadData_RunWorkerCompleted), new object[] { sender, e });
                    return;
                }

                // The cursor is reset before the error check, so it is also cleared when the fetch
                // threw.
                if (this.UseWaitCursor)
                    this.UseWaitCursor = false;

                // An exception thrown by GetResourceStatusHistory arrives here through e.Error
                // rather than being thrown on the worker thread.
                if (e.Error != null)
                {
                    AdvMessageBoxExt.Show(e.Error);
                    return;
                }

                // If the result is not a List<BDResourceStatusHistory>, the cast yields null and
                // the grid is bound to null, which empties it.
                this.AfterLoadingData(e.Result as List<BDResourceStatusHistory>);
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex);
            }
        }

        /// <summary>
        /// Fill the data to grid
        /// </summary>
        private void AfterLoadingData(List<BDResourceStatusHistory> res)
        {
            // Assigning a new source replaces all existing rows. A null list leaves the grid
            // empty.
            this.dgvHistory.DataSource = res;
        }

        private void dgvHistory_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            try
            {
                // RowIndex is -1 for the header cell, which has no bound record.
                if (e.ColumnIndex == this.colAvailability.Index && e.RowIndex >= 0)
                {
                    // Rows are bound objects because AutoGenerateColumns is off. The colour comes
                    // from the record rather than from the cell value.
                    BDResourceStatusHistory R = this.dgvHistory.Rows[e.RowIndex].DataBoundItem as BDResourceStatusHistory;
                    e.CellStyle.BackColor = R.AvailabilityColor;
                }
            }
            catch (Exception ex)
            {
                // Formatting errors are only traced, because this handler runs for every painted
                // cell and a message box here would repeat on each repaint.
                System.Diagnostics.Trace.WriteLine(ex.ToStringRecursive());
            }
        }

        private void btnPrint_Click(object sender, EventArgs e)
        {
            try
            {
                // The grid's PrintDocument is attached first, so the printer and settings chosen
                // in the dialog apply to the printout.
                this.printDialog.Document = this.dgvHistory.PrintDocument;
                if (this.printDialog.ShowDialog() == DialogResult.OK)
                {
                    // The title shows the picker values as chosen, not the end-exclusive toDate
                    // used for loading.
                    this.dgvHistory.Print(false, PrintPageOrientation.Landscape, $"{this.Text} from {this.dateTimePickerFromDate.Value.ToShortDateString()} to {this.dateTimePickerToDate.Value.ToShortDateString()}", true, true, true, false);
                }
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex);
            }
        }

        private void btnExport_Click(object sender, EventArgs e)
        {
            try
            {
                // Export is skipped when there are no columns or rows, so no empty file dialog
                // appears.
                if (this.dgvHistory.Columns.Count == 0 || this.dgvHistory.Rows.Count == 0)
                    return;
                // The dates use MMddyyyy so the suggested file name has no culture-dependent
                // separators. For example, 7 March 2024 becomes 03072024.
                this.dgvHistory.ExportToCSVAndShowSaveFileDialog("Export", $"{this.Text} from {this.dateTimePickerFromDate.Value:MMddyyyy} to {this.dateTimePickerToDate.Value:MMddyyyy}");
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex);
            }
        }

        /// <summary>
        /// Only managed components are released when disposing is true. The base class then
        /// disposes the form's controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout and wires every event handler. The worker supports cancellation,
        /// KeyPreview routes keys to the form first, and the grid columns bind to the record
        /// properties TimeStamp, Availability, DateReturning, EventName, UpdateByUser and Comment.
        /// </summary>
        private void InitializeComponent()
        {
            AdvDataGridView.CopyDataGridViewCellClass copyDataGridViewCellClass1 = new AdvDataGridView.CopyDataGridViewCellClass();
            this.btnShow = new Button();
            this.dateTimePickerFromDate = new DateTimePicker();
            this.dateTimePickerToDate = new DateTimePicker();
            this.labelFromDate = new Label();
            this.labelToDate = new Label();
            this.btnHelp = new Button();
            this.btnClose = new Button();
            this.bwLoadData = new BackgroundWorker();
            this.btnPrint = new Button();
            this.printDialog = new PrintDialog();
            this.dgvHistory = new AdvDataGridView();
            this.colTimeStamp = new DataGridViewTextBoxColumn();
            this.colAvailability = new DataGridViewTextBoxColumn();
            this.colDateReturning = new DataGridViewTextBoxColumn();
            this.colSetByEvent = new DataGridViewTextBoxColumn();
            this.colUpdateByUser = new DataGridViewTextBoxColumn();
            this.colComment = new DataGridViewTextBoxColumn();
            this.btnExport = new Button();
            ((ISupportInitialize)this.dgvHistory).BeginInit();
            this.SuspendLayout();
            // 
            // btnShow
            // 
            this.btnShow.Image = Resources.RefreshAlt16;
            this.btnShow.ImageAlign = ContentAlignment.MiddleLeft;
            this.btnShow.Location = new Point(384, 13);
            this.btnShow.Name = "btnShow";
            this.btnShow.Size = new Size(75, 24);
            this.btnShow.TabIndex = 4;
            this.btnShow.Text = "  &Show";
            this.btnShow.UseVisualStyleBackColor = true;
            this.btnShow.Click += new EventHandler(this.btnShow_Click);
            // 
            // dateTimePickerFromDate
            // 
            this.dateTimePickerFromDate.Format = DateTimePickerFormat.Short;
            this.dateTimePickerFromDate.Location = new Point(79, 15);
            this.dateTimePickerFromDate.Name = "dateTimePickerFromDate";
            this.dateTimePickerFromDate.Size = new Size(101, 20);
            this.dateTimePickerFromDate.TabIndex = 1;
            // 
            // dateTimePickerToDate
            // 
            this.dateTimePickerToDate.Format = DateTimePickerFormat.Short;
            this.dateTimePickerToDate.Location = new Point(258, 15);
            this.dateTimePickerToDate.Name = "dateTimePickerToDate";
            this.dateTimePickerToDate.Size = new Size(101, 20);
            this.dateTimePickerToDate.TabIndex = 3;
            // 
            // labelFromDate
            // 
            this.labelFromDate.AutoSize = true;
            this.labelFromDate.Location = new Point(12, 18);
            this.labelFromDate.Name = "labelFromDate";
            this.labelFromDate.Size = new Size(61, 13);
            this.labelFromDate.TabIndex = 0;
            this.labelFromDate.Text = "From Date:";
            // 
            // labelToDate
            // 
            this.labelToDate.AutoSize = true;
            this.labelToDate.Location = new Point(202, 18);
            this.labelToDate.Name = "labelToDate";
            this.labelToDate.Size = new Size(49, 13);
            this.labelToDate.TabIndex = 2;
            this.labelToDate.Text = "To Date:";
            // 
            // btnHelp
            // 
            this.btnHelp.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.btnHelp.Image = Resources.Help16;
            this.btnHelp.ImageAlign = ContentAlignment.MiddleLeft;
            this.btnHelp.Location = new Point(12, 526);
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.Size = new Size(80, 24);
            this.btnHelp.TabIndex = 6;
            this.btnHelp.Text = "&Help";
            this.btnHelp.UseVisualStyleBackColor = true;
            this.btnHelp.Click += new EventHandler(this.btnHelp_Click);
            // 
            // btnClose
            // 
            this.btnClose.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnClose.DialogResult = DialogResult.Cancel;
            this.btnClose.Image = Resources.Close16;
            this.btnClose.ImageAlign = ContentAlignment.MiddleLeft;
            this.btnClose.Location = new Point(697, 526);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new Size(75, 24);
            this.btnClose.TabIndex = 7;
            this.btnClose.Text = "   &Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new EventHandler(this.btnClose_Click);
            // 
            // bwLoadData
            // 
            this.bwLoadData.WorkerReportsProgress = true;
            this.bwLoadData.WorkerSupportsCancellation = true;
            this.bwLoadData.DoWork += new DoWorkEventHandler(this.bwLoadData_DoWork);
            this.bwLoadData.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.bwLoadData_RunWorkerCompleted);
            // 
            // btnPrint
            // 
            this.btnPrint.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnPrint.Image = Resources.Printer16;
            this.btnPrint.ImageAlign = ContentAlignment.MiddleLeft;
            this.btnPrint.Location = new Point(616, 526);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new Size(75, 24);
            this.btnPrint.TabIndex = 11;
            this.btnPrint.Text = "&Print";
            this.btnPrint.UseVisualStyleBackColor = true;
            this.btnPrint.Click += new EventHandler(this.btnPrint_Click);
            // 
            // printDialog
            // 
            this.printDialog.UseEXDialog = true;
            // 
            // dgvHistory
            // 
            this.dgvHistory.AllowUserToAddRows = false;
            this.dgvHistory.AllowUserToDeleteRows = false;
            this.dgvHistory.AllowUserToResizeRows = false;
            this.dgvHistory.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.dgvHistory.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvHistory.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvHistory.ColumnIDCaption = null;
            this.dgvHistory.Columns.AddRange(new DataGridViewColumn[] {
                this.colTimeStamp,
                this.colAvailability,
                this.colDateReturning,
                this.colSetByEvent,
                this.colUpdateByUser,
                this.colComment});
            this.dgvHistory.CopyDataGridViewCell = copyDataGridViewCellClass1;
            this.dgvHistory.FitToPageWidth = false;
            this.dgvHistory.IsPrintFooter = true;
            this.dgvHistory.Location = new Point(12, 43);
            this.dgvHistory.Name = "dgvHistory";
            this.dgvHistory.PageOrientation = PrintPageOrientation.Default;
            this.dgvHistory.PrintAllRows = true;
            this.dgvHistory.PrintTitle = "";
            this.dgvHistory.PrintWithDisplayedRowHeight = false;
            this.dgvHistory.ReadOnly = true;
            this.dgvHistory.RowHeadersVisible = false;
            this.dgvHistory.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgvHistory.Size = new Size(760, 477);
            this.dgvHistory.TabIndex = 5;
            this.dgvHistory.CellFormatting += new DataGridViewCellFormattingEventHandler(this.dgvHistory_CellFormatting);
            // 
            // colTimeStamp
            // 
            this.colTimeStamp.DataPropertyName = "TimeStamp";
            this.colTimeStamp.HeaderText = "Timestamp";
            this.colTimeStamp.Name = "colTimeStamp";
            this.colTimeStamp.ReadOnly = true;
            // 
            // colAvailability
            // 
            this.colAvailability.DataPropertyName = "Availability";
            this.colAvailability.HeaderText = "Availability";
            this.colAvailability.Name = "colAvailability";
            this.colAvailability.ReadOnly = true;
            // 
            // colDateReturning
            // 
            this.colDateReturning.DataPropertyName = "DateReturning";
            this.colDateReturning.HeaderText = "Date Returning";
            this.colDateReturning.Name = "colDateReturning";
            this.colDateReturning.ReadOnly = true;
            // 
            // colSetByEvent
            // 
            this.colSetByEvent.DataPropertyName = "EventName";
            this.colSetByEvent.HeaderText = "Set By Event";
            this.colSetByEvent.Name = "colSetByEvent";
            this.colSetByEvent.ReadOnly = true;
            // 
            // colUpdateByUser
            // 
            this.colUpdateByUser.DataPropertyName = "UpdateByUser";
            this.colUpdateByUser.HeaderText = "Update By";
            this.colUpdateByUser.Name = "colUpdateByUser";
            this.colUpdateByUser.ReadOnly = true;
            // 
            // colComment
            // 
            this.colComment.DataPropertyName = "Comment";
            this.colComment.HeaderText = "Comment";
            this.colComment.Name = "colComment";
            this.colComment.ReadOnly = true;
            // 
            // btnExport
            // 
            this.btnExport.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnExport.Image = Resources.FloppyDisk16;
            this.btnExport.ImageAlign = ContentAlignment.MiddleLeft;
            this.btnExport.Location = new Point(535, 526);
            this.btnExport.Name = "btnExport";
            this.btnExport.Size = new Size(75, 24);
            this.btnExport.TabIndex = 12;
            this.btnExport.Text = "  &Export";
            this.btnExport.UseVisualStyleBackColor = true;
            this.btnExport.Click += new EventHandler(this.btnExport_Click);
            // 
            // ResourceStatusHistoryForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.btnClose;
            this.ClientSize = new Size(784, 561);
            this.Controls.Add(this.btnExport);
            this.Controls.Add(this.btnPrint);
            this.Controls.Add(this.btnHelp);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnShow);
            this.Controls.Add(this.dgvHistory);
            this.Controls.Add(this.dateTimePickerFromDate);
            this.Controls.Add(this.dateTimePickerToDate);
            this.Controls.Add(this.labelFromDate);
            this.Controls.Add(this.labelToDate);
            this.KeyPreview = true;
            this.MinimumSize = new Size(640, 480);
            this.Name = "ResourceStatusHistoryForm";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Resource Availability History";
            this.Load += new EventHandler(this.ResourceStatusHistoryForm_Load);
            this.KeyUp += new KeyEventHandler(this.ResourceStatusHistoryForm_KeyUp);
            ((ISupportInitialize)this.dgvHistory).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
