/*
 * Displays a log in a read-only rich text box, colouring each line by the first schema word it
 * contains, and offers refresh, an errors-only filter, find, print, save, e-mail and clear. Text
 * arrives through LogText, set either by the owner's LogTextReloaded handler or by OpenFile. The
 * setter goes to ShowLog, which either filters on a BackgroundWorker or shows the whole text. Both
 * routes end in ShowText, which repaints, resets the find position and updates the buttons.
 * externalFileName decides whether Refresh rereads the file or raises the event again, and Init
 * clears it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using GlobalLibrary;
using HelperLibrary;

namespace CydeDor
{
    /// <summary>
    /// Shows a log: the session's own (LogTextReloaded asks the owner for it, which sets LogText)
    /// or a log file opened from disk. Lines are coloured by the schema (errors, events and, with
    /// IncludeSQLSchema, SQL calls); the filter shows only the error lines. The tool strip finds,
    /// prints, saves, e-mails and clears the log. LogViewerFormEx adds the product's own parts.
    /// </summary>
    public class LogViewerForm : Form
    {
        #region Fields

        /// <summary>
        /// Always holds the full, unfiltered log; filtering only changes what tbLog shows, so save,
        /// e-mail and unfiltering all work from this.
        /// </summary>
        private StringBuilder logText = new StringBuilder();
        /// <summary>
        /// Path of the file shown from disk, or null while the session's log is shown; set by
        /// OpenFile, cleared by Init.
        /// </summary>
        private string externalFileName;
        /// <summary>
        /// Ordered word and colour rules; LineColor returns the colour of the first rule whose word
        /// occurs in a line, so earlier entries win.
        /// </summary>
        private readonly List<KeyValuePair<string, Color>> schema = new List<KeyValuePair<string, Color>>();
        /// <summary>
        /// Character index in tbLog where the next search starts; ShowText resets it to 0 whenever
        /// the text changes.
        /// </summary>
        private int findPosition;
        /// <summary>
        /// Snapshot of the shown text split into lines when printing starts, with printLine as the
        /// next one to draw; PrintPage carries on from there page after page.
        /// </summary>
        private string[] printLines;
        private int printLine;

        private System.ComponentModel.IContainer components = null;
        private ToolStrip toolStrip;
        protected ToolStripButton toolStripButtonClose;
        protected ToolStripButton toolStripButtonRefresh;
        protected ToolStripButton toolStripButtonFilterLog;
        protected ToolStripButton toolStripButtonOpen;
        protected ToolStripButton toolStripButtonSaveAs;
        protected ToolStripButton toolStripButtonSendEmail;
        protected ToolStripButton toolStripButtonPrint;
        protected ToolStripButton toolStripButtonDelete;
        private Panel pnlFind;
        private Label lblFind;
        private TextBox tbFind;
        protected ToolStripButton toolStripButtonFind;
        protected RichTextBox tbLog;
        private BackgroundWorker bwFilterLog;
        private PrintDocument printDocument;

        #endregion

        #region Constructor

        public LogViewerForm()
        {
            InitializeComponent();
            // Set after InitializeComponent and read only by LoadSchema, so a change made after
            // Init takes effect once LoadSchema runs again.
            IncludeSQLSchema = true;
        }

        #endregion

        #region Events and properties

        /// <summary>
        /// Raised when the session's log is wanted again (Init, Refresh); the handler sets LogText.
        /// </summary>
        public event EventHandler LogTextReloaded;

        /// <summary>
        /// Colour the stored procedure calls too.
        /// </summary>
        public bool IncludeSQLSchema { get; set; }

        /// <summary>
        /// The log shown; setting it shows it (filtered when the filter is on).
        /// </summary>
        public StringBuilder LogText
        {
            get { return logText; }
            set
            {
                // A null value becomes an empty log, so later ToString and Split calls always have
                // a string to work on.
                logText = value ?? new StringBuilder();
                // The owner's handler may set the log from another thread; BeginInvoke queues the
                // display on the UI thread without waiting, and the field is already replaced for
                // ShowLog to read.
                if (InvokeRequired)
                {
                    BeginInvoke(new MethodInvoker(ShowLog));
                }
                else
                {
                    ShowLog();
                }
            }
        }

        /// <summary>
        /// The name the log is saved under by default.
        /// </summary>
        protected virtual string DefaultLogFilename
        {
            get { return "Session"; }
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Loads the colouring schema and asks for the session's log.
        /// </summary>
        public void Init()
        {
            // The schema is loaded before the log is requested, so the first display is already
            // coloured; clearing externalFileName makes Refresh ask the owner again rather than
            // reread a file.
            LoadSchema();
            externalFileName = null;
            ReloadLog();
        }

        /// <summary>
        /// The words that colour a line, in order of precedence.
        /// </summary>
        public virtual void LoadSchema()
        {
            // Cleared first so calling this again, for example after changing IncludeSQLSchema,
            // leaves no duplicate or stale rules.
            schema.Clear();
            schema.Add(new KeyValuePair<string, Color>("Exception", Color.Red));
            schema.Add(new KeyValuePair<string, Color>("Error", Color.Red));
            schema.Add(new KeyValuePair<string, Color>("Warning", Color.DarkOrange));
            schema.Add(new KeyValuePair<string, Color>("[Events]", Color.Blue));
            schema.Add(new KeyValuePair<string, Color>("*****", Color.Blue));
            if (IncludeSQLSchema)
            {
                // Matching is ordinal and case-sensitive, hence both spellings. A line such as
                // 'EXEC p -- Error' still turns red, because the Error rule comes earlier.
                schema.Add(new KeyValuePair<string, Color>("Exec ", Color.DarkGreen));
                schema.Add(new KeyValuePair<string, Color>("EXEC ", Color.DarkGreen));
            }
        }

        #endregion

        #region Protected methods

        /// <summary>
        /// True while a file from disk is shown instead of the session's log.
        /// </summary>
        protected bool IsExternalLogfile()
        {
            return externalFileName != null;
        }

        protected virtual void HandleControls()
        {
            // These depend on what is displayed, so with the filter on and no error lines they are
            // disabled even when the full log is not empty.
            bool hasText = tbLog.TextLength > 0;
            toolStripButtonSaveAs.Enabled = toolStripButtonPrint.Enabled = toolStripButtonFind.Enabled = hasText;
            toolStripButtonSendEmail.Enabled = hasText;
            // Clearing is offered only for the session's log, never for a file opened from disk.
            toolStripButtonDelete.Enabled = !IsExternalLogfile();
            Text = IsExternalLogfile() ? "Log Viewer - " + Path.GetFileName(externalFileName) : "Log Viewer";
        }

        /// <summary>
        /// Shows only the lines the schema marks as errors (on a background thread).
        /// </summary>
        protected void RunBwFilterLog()
        {
            // The button is checked before the worker starts, so ShowLog keeps filtering later
            // updates; while a run is already going, no second one starts.
            toolStripButtonFilterLog.Checked = true;
            if (!bwFilterLog.IsBusy)
            {
                UseWaitCursor = true;
                // The worker gets a string copy of the log, so it never reads logText while the UI
                // thread may replace it.
                bwFilterLog.RunWorkerAsync(logText.ToString());
            }
        }

        /// <summary>
        /// Shows the whole log again.
        /// </summary>
        protected void RefreshText()
        {
            ShowText(logText.ToString());
        }

        protected virtual void LogViewerForm_Load(object sender, EventArgs e)
        {
            // Hidden here, so ShowLog takes the unfiltered route unless a subclass makes the
            // button visible again.
            toolStripButtonFilterLog.Visible = false;
            HandleControls();
        }

        /// <summary>
        /// KeyPreview is on, so these shortcuts reach the form whichever control has focus. F5
        /// refreshes, Ctrl+F moves to the find box, F3 finds the next match and Escape closes; any
        /// other key returns early so it is not marked handled.
        /// </summary>
        protected virtual void LogViewerForm_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F5)
            {
                toolStripButtonRefresh_Click(sender, e);
            }
            else if (e.KeyCode == Keys.F && e.Control)
            {
                tbFind.Focus();
            }
            else if (e.KeyCode == Keys.F3)
            {
                toolStripButtonFind_Click(sender, e);
            }
            else if (e.KeyCode == Keys.Escape)
            {
                Close();
            }
            else
            {
                return;
            }
            e.Handled = true;
        }

        protected void toolStripButtonRefresh_Click(object sender, EventArgs e)
        {
            // A file from disk is read again from disk, while the session's log is requested again
            // from the owner through LogTextReloaded.
            if (IsExternalLogfile())
            {
                OpenFile(externalFileName);
            }
            else
            {
                ReloadLog();
            }
        }

        protected virtual void toolStripButtonSaveAs_Click(object sender, EventArgs e)
        {
            using (SaveFileDialog dialog = new SaveFileDialog())
            {
                dialog.DefaultExt = ".log";
                dialog.Filter = "Log Files (*.log)|*.log|All Files (*.*)|*.*";
                dialog.FileName = DefaultLogFilename;
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    // Writes logText, the whole log, even while only the error lines are shown.
                    File.WriteAllText(dialog.FileName, logText.ToString());
                }
            }
        }

        /// <summary>
        /// Sends the log to the help desk as a file beside the mail.
        /// </summary>
        protected virtual void toolStripButtonSendEmail_Click(object sender, EventArgs e)
        {
            try
            {
                // The file goes to the temporary folder as DefaultLogFilename plus .log, replacing
                // any earlier one of that name, and is then attached to the mail to the support
                // address.
                string fileName = Path.Combine(Path.GetTempPath(), DefaultLogFilename + ".log");
                File.WriteAllText(fileName, logText.ToString());
                EIOBoardData.Actions.SendEmail(Global.EmailSupport, "Log: " + DefaultLogFilename, "Log file is attached", fileName);
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex);
            }
        }

        /// <summary>
        /// Clears what is shown; LogViewerFormEx also deletes the files.
        /// </summary>
        protected virtual void toolStripButtonDelete_Click(object sender, EventArgs e)
        {
            // A new builder rather than Clear, so a builder the owner passed in through LogText is
            // left untouched.
            logText = new StringBuilder();
            ShowText(string.Empty);
        }

        protected virtual void tbLog_LinkClicked(object sender, LinkClickedEventArgs e)
        {
            // tbLog has DetectUrls on, so the clicked text is an address that is handed to the
            // system to open.
            Process.Start(e.LinkText);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Private methods

        private void ReloadLog()
        {
            // Without a handler nothing happens and the current text stays.
            if (LogTextReloaded != null)
            {
                LogTextReloaded(this, EventArgs.Empty);
            }
        }

        private void ShowLog()
        {
            // Available is the button's own setting, also while the window is hidden.
            if (toolStripButtonFilterLog.Available && toolStripButtonFilterLog.Checked)
            {
                RunBwFilterLog();
            }
            else
            {
                RefreshText();
            }
        }

        /// <summary>
        /// Shows the text scrolled to its end, each line in its schema colour (logs of up to
        /// 2 MB; larger ones stay plain to keep the window responsive).
        /// </summary>
        private void ShowText(string text)
        {
            tbLog.SuspendLayout();
            tbLog.Clear();
            tbLog.Text = text;
            // Colouring is skipped for texts over 2 * 1024 * 1024 = 2,097,152 characters and while
            // the schema is empty, that is before Init or LoadSchema has run.
            if (text.Length <= 2 * 1024 * 1024 && schema.Count > 0)
            {
                // start tracks each line's offset in tbLog: the line's length plus one for the
                // newline Split removed. For 'ab\nError' the second line starts at 3 and
                // characters 3 to 7 turn red.
                int start = 0;
                foreach (string line in text.Split('\n'))
                {
                    Color? color = LineColor(line);
                    if (color.HasValue)
                    {
                        tbLog.Select(start, line.Length);
                        tbLog.SelectionColor = color.Value;
                    }
                    start += line.Length + 1;
                }
            }
            // Leaves the caret at the end so the newest entries are in view; this also replaces
            // the last colouring selection.
            tbLog.SelectionStart = tbLog.TextLength;
            tbLog.ScrollToCaret();
            tbLog.ResumeLayout();
            // The text has changed, so a search starts again from the top.
            findPosition = 0;
            HandleControls();
        }

        private Color? LineColor(string line)
        {
            foreach (KeyValuePair<string, Color> rule in schema)
            {
                // Returns at the first match, so the schema's order is the precedence: 'Warning:
                // Exception' is red, not orange.
                if (line.IndexOf(rule.Key, StringComparison.Ordinal) >= 0)
                {
                    return rule.Value;
                }
            }
            return null;
        }

        private void OpenFile(string fileName)
        {
            // The log may be open for writing, so it is read shared.
            using (FileStream stream = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            using (StreamReader reader = new StreamReader(stream))
            {
                // Set before LogText so HandleControls, run by the display, already sees the file,
                // shows its name in the title and disables Delete.
                externalFileName = fileName;
                LogText = new StringBuilder(reader.ReadToEnd());
            }
        }

        /// <summary>
        /// Runs on the worker thread and keeps only lines whose colour is red, which with the
        /// default schema are those containing 'Exception' or 'Error'; each kept line gets its
        /// newline back.
        /// </summary>
        private void bwFilterLog_DoWork(object sender, DoWorkEventArgs e)
        {
            StringBuilder result = new StringBuilder();
            foreach (string line in ((string)e.Argument).Split('\n'))
            {
                Color? color = LineColor(line);
                if (color.HasValue && color.Value == Color.Red)
                {
                    result.Append(line).Append('\n');
                }
            }
            e.Result = result.ToString();
        }

        private void bwFilterLog_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            UseWaitCursor = false;
            // The form may have closed while the worker ran, leaving nothing to show the result
            // in.
            if (IsDisposed)
            {
                return;
            }
            // A failure in the filter is reported and the current display is left as it was.
            if (e.Error != null)
            {
                AdvMessageBoxExt.Show(e.Error);
                return;
            }
            ShowText((string)e.Result);
        }

        private void toolStripButtonClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void toolStripButtonFilterLog_Click(object sender, EventArgs e)
        {
            // The button works as a toggle: unchecking shows the whole log again at once, checking
            // starts a filter run.
            if (toolStripButtonFilterLog.Checked)
            {
                toolStripButtonFilterLog.Checked = false;
                RefreshText();
            }
            else
            {
                RunBwFilterLog();
            }
        }

        private void toolStripButtonOpen_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                dialog.Filter = "Log Files (*.log)|*.log|All Files (*.*)|*.*";
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    try
                    {
                        // A missing or unreadable file is reported in a message box and the
                        // current display stays.
                        OpenFile(dialog.FileName);
                    }
                    catch (Exception ex)
                    {
                        AdvMessageBoxExt.Show(ex);
                    }
                }
            }
        }

        /// <summary>
        /// Finds the next occurrence of the text typed, from the last one found, wrapping round.
        /// </summary>
        private void toolStripButtonFind_Click(object sender, EventArgs e)
        {
            string find = tbFind.Text;
            if (find.Length == 0)
            {
                tbFind.Focus();
                return;
            }
            // Searches from just after the last match; when that finds nothing and the search did
            // not start at 0, it tries once more from the top. With 'abcab' and 'ab' the matches
            // come at 0, then 3, then wrap to 0.
            int index = tbLog.Find(find, findPosition, RichTextBoxFinds.None);
            if (index < 0 && findPosition > 0)
            {
                index = tbLog.Find(find, 0, RichTextBoxFinds.None);
            }
            if (index < 0)
            {
                AdvMessageBoxExt.Show(string.Format("'{0}' is not found.", find), "Log Viewer");
                // Reset so the next attempt searches from the top.
                findPosition = 0;
                return;
            }
            findPosition = index + find.Length;
            // Selected here: Mono's Find does not select what it found.
            tbLog.Select(index, find.Length);
            tbLog.ScrollToCaret();
            tbLog.Focus();
        }

        private void tbFind_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                toolStripButtonFind_Click(sender, e);
                // SuppressKeyPress keeps the text box from handling Enter itself once the search
                // has run.
                e.Handled = e.SuppressKeyPress = true;
            }
        }

        private void toolStripButtonPrint_Click(object sender, EventArgs e)
        {
            using (PrintDialog dialog = new PrintDialog())
            {
                dialog.Document = printDocument;
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    // Prints what is shown at this moment, filtered or not.
                    printLines = tbLog.Text.Split('\n');
                    printLine = 0;
                    printDocument.Print();
                }
            }
        }

        private void printDocument_PrintPage(object sender, PrintPageEventArgs e)
        {
            using (Font font = new Font(FontFamily.GenericMonospace, 8F))
            {
                float y = e.MarginBounds.Top;
                float height = font.GetHeight(e.Graphics);
                while (printLine < printLines.Length && y + height <= e.MarginBounds.Bottom)
                {
                    // The carriage return of a CRLF ending is removed, since the split was on the
                    // newline alone.
                    e.Graphics.DrawString(printLines[printLine].TrimEnd('\r'), font, Brushes.Black, e.MarginBounds.Left, y);
                    y += height;
                    printLine++;
                }
            }
            e.HasMorePages = printLine < printLines.Length;
        }

        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// KeyPreview lets the form see keys before the focused control; tbLog is added before
        /// pnlFind and toolStrip so those two docked edges are laid out first and the log fills the
        /// rest.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.toolStrip = new System.Windows.Forms.ToolStrip();
            this.toolStripButtonClose = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonRefresh = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonFilterLog = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonOpen = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonSaveAs = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonSendEmail = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonPrint = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonDelete = new System.Windows.Forms.ToolStripButton();
            this.pnlFind = new System.Windows.Forms.Panel();
            this.lblFind = new System.Windows.Forms.Label();
            this.tbFind = new System.Windows.Forms.TextBox();
            this.toolStripButtonFind = new System.Windows.Forms.ToolStripButton();
            this.tbLog = new System.Windows.Forms.RichTextBox();
            this.bwFilterLog = new System.ComponentModel.BackgroundWorker();
            this.printDocument = new System.Drawing.Printing.PrintDocument();
            this.toolStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStrip
            // 
            this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.toolStripButtonClose, this.toolStripButtonRefresh, this.toolStripButtonFilterLog, this.toolStripButtonOpen,
                this.toolStripButtonSaveAs, this.toolStripButtonSendEmail, this.toolStripButtonPrint, this.toolStripButtonDelete,
                this.toolStripButtonFind });
            this.toolStrip.Name = "toolStrip";
            this.toolStripButtonClose.Text = "Close";
            this.toolStripButtonClose.Click += new System.EventHandler(this.toolStripButtonClose_Click);
            this.toolStripButtonRefresh.Text = "Refresh";
            this.toolStripButtonRefresh.Click += new System.EventHandler(this.toolStripButtonRefresh_Click);
            this.toolStripButtonFilterLog.Text = "Errors only";
            this.toolStripButtonFilterLog.Click += new System.EventHandler(this.toolStripButtonFilterLog_Click);
            this.toolStripButtonOpen.Text = "Open";
            this.toolStripButtonOpen.Click += new System.EventHandler(this.toolStripButtonOpen_Click);
            this.toolStripButtonSaveAs.Text = "Save As";
            this.toolStripButtonSaveAs.Click += new System.EventHandler(this.toolStripButtonSaveAs_Click);
            this.toolStripButtonSendEmail.Text = "E-mail";
            this.toolStripButtonSendEmail.Click += new System.EventHandler(this.toolStripButtonSendEmail_Click);
            this.toolStripButtonPrint.Text = "Print";
            this.toolStripButtonPrint.Click += new System.EventHandler(this.toolStripButtonPrint_Click);
            this.toolStripButtonDelete.Text = "Delete";
            this.toolStripButtonDelete.Click += new System.EventHandler(this.toolStripButtonDelete_Click);
            this.toolStripButtonFind.Text = "Find";
            this.toolStripButtonFind.Click += new System.EventHandler(this.toolStripButtonFind_Click);
            // 
            // pnlFind
            // 
            this.pnlFind.Controls.Add(this.lblFind);
            this.pnlFind.Controls.Add(this.tbFind);
            this.pnlFind.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlFind.Name = "pnlFind";
            this.pnlFind.Size = new System.Drawing.Size(753, 26);
            this.lblFind.AutoSize = true;
            this.lblFind.Location = new System.Drawing.Point(4, 6);
            this.lblFind.Name = "lblFind";
            this.lblFind.Text = "Fi&nd:";
            this.tbFind.Location = new System.Drawing.Point(44, 3);
            this.tbFind.Name = "tbFind";
            this.tbFind.Size = new System.Drawing.Size(220, 20);
            this.tbFind.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbFind_KeyDown);
            // 
            // tbLog
            // 
            this.tbLog.DetectUrls = true;
            this.tbLog.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbLog.Font = new System.Drawing.Font(System.Drawing.FontFamily.GenericMonospace, 8.25F);
            this.tbLog.HideSelection = false;
            this.tbLog.Name = "tbLog";
            this.tbLog.ReadOnly = true;
            this.tbLog.WordWrap = false;
            this.tbLog.LinkClicked += new System.Windows.Forms.LinkClickedEventHandler(this.tbLog_LinkClicked);
            // 
            // bwFilterLog
            // 
            this.bwFilterLog.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bwFilterLog_DoWork);
            this.bwFilterLog.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bwFilterLog_RunWorkerCompleted);
            // 
            // printDocument
            // 
            this.printDocument.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.printDocument_PrintPage);
            // 
            // LogViewerForm
            // 
            this.ClientSize = new System.Drawing.Size(753, 394);
            this.Controls.Add(this.tbLog);
            this.Controls.Add(this.pnlFind);
            this.Controls.Add(this.toolStrip);
            this.KeyPreview = true;
            this.Name = "LogViewerForm";
            this.Text = "Log Viewer";
            this.Load += new System.EventHandler(this.LogViewerForm_Load);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.LogViewerForm_KeyUp);
            this.toolStrip.ResumeLayout(false);
            this.toolStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
