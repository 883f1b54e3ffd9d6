/*
 * Shows an organization's posts for a chosen date range and lets the user add a new post. The
 * form's Load event and the Refresh button call LoadNotes, which empties the list panel, shows a
 * loading label and starts the background worker. DoWork reads the date pickers through Invoke,
 * downloads the note rows into dsNoteList and, when pictures are licensed, fills per-contact
 * caches of photos with green and gray frames. RunWorkerCompleted then runs on the UI thread,
 * groups each top-level post with its direct replies and adds one CompanyNotesUC per group to a
 * new table layout. Every note control is handed the same two framed-picture dictionaries. Posting
 * a note inserts a control at the top of the list when one is shown, and otherwise reloads the
 * list.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using CydeDor;
using CydeDor.DataAccess;
using HelperLibrary;
using DevExpress.XtraBars;
using DevExpress.XtraScheduler;
using EBLP;
using System.Collections.Generic;
using CydeDor.Properties;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;

namespace CydeDor.Forms.CompanyNotes
{
    public class CompanyNotesForm : Form
    {
        /// <summary>
        /// Last result of GetContactNotes. The worker writes it and the completed handler and
        /// btnPostNote_Click read it. It stays null until a pass reaches the download. It keeps its
        /// old value when the worker returns early because the user is not logged in.
        /// </summary>
        private DataSet dsNoteList;
        /// <summary>
        /// Photos downloaded at the requested 80 x 80 size, keyed by the contact key from
        /// EnteredByContactSys. Entries are never removed, so they last for the life of the form.
        /// </summary>
        private Dictionary<int, Bitmap> contactPictures = new Dictionary<int, Bitmap>();
        /// <summary>
        /// Copies of the photos drawn inside the green frame, used for top-level posts. Key -1
        /// holds the framed placeholder.
        /// </summary>
        private Dictionary<int, Bitmap> contactPicturesWithGreenFrame = new Dictionary<int, Bitmap>();
        /// <summary>
        /// Copies of the photos drawn inside the gray frame, used for replies. Key -1 holds the
        /// framed placeholder.
        /// </summary>
        private Dictionary<int, Bitmap> contactPicturesWithGrayFrame = new Dictionary<int, Bitmap>();
        /// <summary>
        /// Picture location each cached photo was downloaded from. A row whose location differs
        /// triggers a new download. Entries are added and replaced together with contactPictures.
        /// </summary>
        private Dictionary<int, string> contactPictureFiles = new Dictionary<int, string>();
        /// <summary>
        /// Set on the UI thread by LoadNotes while the worker is busy. Read by the do-while loop in
        /// DoWork to decide whether to run another pass.
        /// </summary>
        private bool reloadNotes;
        /// <summary>
        /// Fixed once in the constructor. When false, DoWork downloads no pictures and the
        /// dictionaries stay empty. It is also passed to each note control.
        /// </summary>
        private bool showPictures;

        #region WinForm Designer Controls
        /// <summary>
        /// Holds designer components such as the tooltip, and is disposed in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button btnPostNote;
        private System.Windows.Forms.DateTimePicker dtToDateRange;
        private System.Windows.Forms.DateTimePicker dtFromDateRange;
        private System.Windows.Forms.Label lblTo;
        private System.Windows.Forms.Label lblRange;
        private System.Windows.Forms.TextBox txtNote;
        private System.ComponentModel.BackgroundWorker bgwLoadCompanyNotes;
        private TableLayoutPanel tblPanelNotes;
        private Panel pnlTop;
        private Panel pnlMain;
        private Panel pnlMainBackground;
        private Panel pnlContent;
        private ToolTip toolTip1;
        private Panel pnlLineSeparator;
        private Button btnRefresh;
        private Button btnHelp;
        private Button btnCancel;
        #endregion
        public CompanyNotesForm()
        {
            InitializeComponent();

            // Double buffering with all painting in WM_PAINT reduces flicker from the rounded
            // rectangle that CompanyNotesForm_Paint draws on every repaint.
            this.SetStyle(
                ControlStyles.OptimizedDoubleBuffer |
                ControlStyles.AllPaintingInWmPaint,
                true);

            this.Icon = Properties.ResourcesEx.Broadcast;
            this.btnPostNote.Image = (Image)Properties.ResourcesEx.RightArrow16;

            // The default range is the last 14 days including today.
            dtFromDateRange.Value = DateTime.Today.AddDays(-13);
            // Both values come from DateTime.Today and so have no time of day. The pickers are not
            // checked against each other here. Only btnRefresh_Click checks the order.
            dtToDateRange.Value = DateTime.Today;

            // Pictures are downloaded and framed only when this add-on check passes at
            // construction. A change in licensing later does not affect an open form.
            showPictures = EIOBoardData.IsAddonLicensed(EBApplicationAddons.EBCore);
            // The form takes the alternate row colour. The white rounded rectangle painted in
            // CompanyNotesForm_Paint stands out against it around the background panel.
            BackColor = EIOBoardData.DASettings.AlternateRowColor;
            pnlMainBackground.BackColor = Color.White;

            // The refresh button's back colour and all its flat-appearance colours match the
            // form's background.
            btnRefresh.BackColor = EIOBoardData.DASettings.AlternateRowColor;
            btnRefresh.FlatAppearance.BorderColor = EIOBoardData.DASettings.AlternateRowColor;
            btnRefresh.FlatAppearance.MouseDownBackColor = EIOBoardData.DASettings.AlternateRowColor;
            btnRefresh.FlatAppearance.MouseOverBackColor = EIOBoardData.DASettings.AlternateRowColor;
        }

        /// <summary>
        /// Read each time the window handle is created, so the extra styles apply to every handle
        /// the form gets.
        /// </summary>
        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;

                // Under Windows XP Composite the background will auto paint.
                cp.ExStyle |= 0x2000000; // WS_EX_COMPOSITED
                cp.ExStyle |= 0x0080000; // WS_EX_LAYERED

                /*
                 * WS_EX_COMPOSITED
                 * Windows XP: Paints all descendants of a window in bottom-to-top painting order using double-buffering.
                 * This cannot be used if the window has a class style of either CS_OWNDC or CS_CLASSDC.
                 */

                return cp;
            }
        }

        /// <summary>
        /// Returning true marks the key as handled, so neither the focused control nor the form's
        /// KeyDown handler receives Escape.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Escape closes the window from anywhere, even when a focused control would otherwise
            // handle the key.
            if (keyData == Keys.Escape)
            {
                this.Close();
                return true;
            }

            return base.ProcessCmdKey(ref msg, keyData);
        }

        #region Helper Methods
        /// <summary>
        /// Must run on the UI thread because it changes pnlMain. It is called from Load, from
        /// Refresh, and from posting when no list table is shown.
        /// </summary>
        private void LoadNotes()
        {
            // The scroll position is reset before the old controls are removed, so the new list
            // starts at the top.
            pnlMain.VerticalScroll.Value = 0;
            // Disposing a child removes it from its parent's collection, so the loop counts down
            // to keep every remaining index valid. This disposes every child of pnlMain, including
            // the designer's table.
            for (int i = pnlMain.Controls.Count - 1; i >= 0; i--)
            {
                pnlMain.Controls[i].Dispose();
            }
            pnlMain.Controls.Clear();
            // This label stays until RunWorkerCompleted clears pnlMain. A worker that returns
            // early because the user is not logged in still ends in that handler, which rebuilds
            // from whatever dsNoteList already held.
            pnlMain.Controls.Add(new Label() { Dock = DockStyle.Fill, AutoSize = false, TextAlign = ContentAlignment.MiddleCenter, Text = "Downloading posts..." });

            // BackgroundWorker throws if RunWorkerAsync is called while busy, so a refresh during
            // a load only raises the flag that makes DoWork loop once more.
            if (bgwLoadCompanyNotes.IsBusy)
            {
                reloadNotes = true;
                return;
            }

            // The wait cursor is turned off in RunWorkerCompleted once the panel is rebuilt or an
            // error is shown.
            UseWaitCursor = true;
            bgwLoadCompanyNotes.RunWorkerAsync();
        }
        #endregion

        #region Events

        private void CompanyNotesForm_Load(object sender, EventArgs e)
        {
            LoadNotes();
        }

        /// <summary>
        /// Runs on a thread-pool thread. Controls are only read through Invoke. An exception thrown
        /// here ends the run and reaches RunWorkerCompleted as e.Error.
        /// </summary>
        private void bgwLoadCompanyNotes_DoWork(object sender, DoWorkEventArgs e)
        {
            // When not logged in, the worker returns without touching dsNoteList, unless the
            // session only lost its connection. In that case it still tries, so the data layer
            // decides what a lost connection yields.
            if (!EIOBoardData.IsLoggedIn() && EIOBoardData.SessionStatus != ApplicationSessionStatus.ConnectionLost)
            {
                return;
            }

            // The loop repeats the whole download while LoadNotes set reloadNotes during a run, so
            // a refresh requested mid-load is served by the same worker instead of starting a
            // second one. reloadNotes is cleared first so a request arriving after this point
            // triggers one more pass.
            do
            {
                reloadNotes = false;
                DateTime endDate, startingDate;

                // The pickers belong to the UI thread, so their values are read through Invoke.
                // Once the handle is gone or the form is disposed, Invoke would fail, and the run
                // is cancelled instead.
                if (IsHandleCreated && !IsDisposed)
                {
                    // Invoke blocks this thread until the UI thread runs the delegate. The
                    // delegate's object result is cast back to DateTime.
                    startingDate = (DateTime)Invoke(new InterfaceInvoker(() =>
                    {
                        return dtFromDateRange.Value.Date;
                    }));
                    // The end bound is the day after the "To" date, so posts entered at any time
                    // on the last chosen day are included. For example, a range of the 1st to the
                    // 14th queries up to midnight starting the 15th.
                    endDate = (DateTime)Invoke(new InterfaceInvoker(() =>
                    {
                        return dtToDateRange.Value.Date.AddDays(1);
                    }));
                }
                else
                {
                    e.Cancel = true;
                    return;
                }

                // Status text is set on the shared manager object before each download pass.
                EIOBoardData.ManagerThread.StatusMessage = "Downloading posts...";

                // The item names are the parameter names GetContactNotes receives: the current
                // user's organization and the two date bounds computed above.
                ArrayList<Item> whereClause = new ArrayList<Item>();
                whereClause.Add(new Item("OrganizationSys", EIOBoardData.DABoard.CurrentUser.OrganizationSys));
                whereClause.Add(new Item("StartDateTime", startingDate));
                whereClause.Add(new Item("EndDateTime", endDate));

                // Each pass replaces dsNoteList, so after a repeated pass only the newest result
                // reaches the completed handler. A null result is checked for here and in the
                // completed handler.
                dsNoteList = EIOBoardData.DABoard.GetContactNotes(whereClause);

                if (showPictures && dsNoteList != null && dsNoteList.Tables.Count > 0)
                {
                    int contactSys;
                    string pictureLocation;
                    bool replyNote;
                    // Only the first table of the result is read, both here and when building the
                    // controls.
                    for (int i = 0; i < dsNoteList.Tables[0].Rows.Count; i++)
                    {
                        // A row is a reply when ParentNoteSys is not null or empty. Replies use
                        // the gray frame and top-level posts the green one.
                        replyNote = !string.IsNullOrEmpty(Convert.ToString(dsNoteList.Tables[0].Rows[i]["ParentNoteSys"]));
                        // A DBNull contact key makes Convert throw, which ends the run and
                        // surfaces as e.Error.
                        contactSys = Convert.ToInt32(dsNoteList.Tables[0].Rows[i]["EnteredByContactSys"]);
                        // Convert.ToString turns DBNull into an empty string. For a contact that
                        // is not cached yet, that means nothing is downloaded and no framed entry
                        // is made.
                        pictureLocation = Convert.ToString(dsNoteList.Tables[0].Rows[i]["EnteredByContactPicture"]);

                        // Pictures are cached per contact across refreshes and downloaded again
                        // only when the stored picture location changes. The server file name is
                        // the text after the last '/' of the location.
                        if (!contactPictures.ContainsKey(contactSys) && !string.IsNullOrEmpty(pictureLocation))
                        {
                            // The file name is the last piece after splitting on '/'. For example,
                            // "pictures/staff/p17.jpg" requests "p17.jpg" at 80 x 80. The returned
                            // image is cast to Bitmap.
                            contactPictures.Add(contactSys, (Bitmap)EIOBoardData.DABoard.DownloadPicture((pictureLocation.Split('/'))[pictureLocation.Split('/').Length - 1], 80, 80));
                            contactPictureFiles.Add(contactSys, pictureLocation);
                        }
                        else if (contactPictures.ContainsKey(contactSys) && contactPictureFiles[contactSys] != pictureLocation)
                        {
                            contactPictures[contactSys] = (Bitmap)EIOBoardData.DABoard.DownloadPicture((pictureLocation.Split('/'))[pictureLocation.Split('/').Length - 1], 80, 80);
                            contactPictureFiles[contactSys] = pictureLocation;
                        }

                        // The framed copies are rebuilt for every row, even when the picture is
                        // unchanged, so a poster with many rows gets framed many times in one
                        // pass.
                        if (contactPictures.ContainsKey(contactSys) && replyNote)
                        {
                            if (contactPicturesWithGrayFrame.ContainsKey(contactSys))
                            {
                                contactPicturesWithGrayFrame[contactSys] = AddPictureFrame(Properties.ResourcesEx.CompanyNoteFrameGray, contactPictures[contactSys]);
                            }
                            else
                            {
                                contactPicturesWithGrayFrame.Add(contactSys, AddPictureFrame(Properties.ResourcesEx.CompanyNoteFrameGray, contactPictures[contactSys]));
                            }
                        }
                        else if (contactPictures.ContainsKey(contactSys) && !replyNote)
                        {
                            if (contactPicturesWithGreenFrame.ContainsKey(contactSys))
                            {
                                contactPicturesWithGreenFrame[contactSys] = AddPictureFrame(Properties.ResourcesEx.CompanyNoteFrameGreen, contactPictures[contactSys]);
                            }
                            else
                            {
                                contactPicturesWithGreenFrame.Add(contactSys, AddPictureFrame(Properties.ResourcesEx.CompanyNoteFrameGreen, contactPictures[contactSys]));
                            }
                        }
                    }

                    // Add Current User Picture to Note Pictures Dict
                    CydeDor.UserInfo cUser = DAUser.CurrentObject.FindByContactSys(EIOBoardData.DABoard.CurrentUser.ContactSys);
                    if (cUser != null)
                    {
                        contactSys = cUser.ContactSys;
                        pictureLocation = cUser.ContactPictureLocation;

                        if (!contactPictures.ContainsKey(contactSys) && !string.IsNullOrEmpty(pictureLocation))
                        {
                            contactPictures.Add(contactSys, (Bitmap)EIOBoardData.DABoard.DownloadPicture((pictureLocation.Split('/'))[pictureLocation.Split('/').Length - 1], 80, 80));
                            contactPictureFiles.Add(contactSys, pictureLocation);
                            // On the first download for the current user both frame colours are
                            // built at once, so either kind of post can show the picture.
                            contactPicturesWithGrayFrame.Add(contactSys, AddPictureFrame(Properties.ResourcesEx.CompanyNoteFrameGray, contactPictures[contactSys]));
                            contactPicturesWithGreenFrame.Add(contactSys, AddPictureFrame(Properties.ResourcesEx.CompanyNoteFrameGreen, contactPictures[contactSys]));
                        }
                        else if (contactPictures.ContainsKey(contactSys) && contactPictureFiles[contactSys] != pictureLocation)
                        {
                            // A changed location for the current user replaces the photo and both
                            // framed copies together, keeping the three dictionaries consistent.
                            contactPictures[contactSys] = (Bitmap)EIOBoardData.DABoard.DownloadPicture((pictureLocation.Split('/'))[pictureLocation.Split('/').Length - 1], 80, 80);
                            contactPictureFiles[contactSys] = pictureLocation;
                            contactPicturesWithGrayFrame[contactSys] = AddPictureFrame(Properties.ResourcesEx.CompanyNoteFrameGray, contactPictures[contactSys]);
                            contactPicturesWithGreenFrame[contactSys] = AddPictureFrame(Properties.ResourcesEx.CompanyNoteFrameGreen, contactPictures[contactSys]);
                        }
                    }

                    // These cover the case where the current user's raw picture was cached by the
                    // row loop under only one frame colour, so both colours exist for a new post.
                    if (!contactPicturesWithGrayFrame.ContainsKey(EIOBoardData.DABoard.CurrentUser.ContactSys) && contactPictures.ContainsKey(EIOBoardData.DABoard.CurrentUser.ContactSys))
                    {
                        contactPicturesWithGrayFrame.Add(EIOBoardData.DABoard.CurrentUser.ContactSys, AddPictureFrame(Properties.ResourcesEx.CompanyNoteFrameGray, contactPictures[EIOBoardData.DABoard.CurrentUser.ContactSys]));
                    }
                    if (!contactPicturesWithGreenFrame.ContainsKey(EIOBoardData.DABoard.CurrentUser.ContactSys) && contactPictures.ContainsKey(EIOBoardData.DABoard.CurrentUser.ContactSys))
                    {
                        contactPicturesWithGreenFrame.Add(EIOBoardData.DABoard.CurrentUser.ContactSys, AddPictureFrame(Properties.ResourcesEx.CompanyNoteFrameGreen, contactPictures[EIOBoardData.DABoard.CurrentUser.ContactSys]));
                    }
                    // Key -1 holds the framed "No Image" placeholder in each colour. Contact keys
                    // from the database are expected never to be -1.
                    if (!contactPicturesWithGrayFrame.ContainsKey(-1))
                    {
                        // A null source makes AddPictureFrame draw the frame with the "No Image"
                        // caption. The placeholders are built once per form because the -1 key is
                        // checked first.
                        contactPicturesWithGrayFrame.Add(-1, AddPictureFrame(Properties.ResourcesEx.CompanyNoteFrameGray, null));
                    }
                    if (!contactPicturesWithGreenFrame.ContainsKey(-1))
                    {
                        contactPicturesWithGreenFrame.Add(-1, AddPictureFrame(Properties.ResourcesEx.CompanyNoteFrameGreen, null));
                    }
                }
            } while (reloadNotes);
        }

        /// <summary>
        /// Returns a new 32-bit ARGB bitmap the size of the frame. The source is scaled to the
        /// frame size and the frame is drawn over it, so the frame's transparent area shows the
        /// photo. A null source gives the frame with a "No Image" caption.
        /// </summary>
        private Bitmap AddPictureFrame(Bitmap frame, Bitmap source)
        {
            if (source != null)
            {
                // The Bitmap(Image, Size) constructor stretches the photo to exactly the frame's
                // size without keeping its aspect ratio. For example, 80 x 80 becomes the frame's
                // width and height. The caller's bitmap is not changed, because a new one is
                // assigned to the parameter.
                source = new Bitmap(source, frame.Size);

                using (Bitmap b = new Bitmap(source.Width, source.Height, PixelFormat.Format32bppArgb))
                {
                    Graphics g = Graphics.FromImage(b);

                    // SourceOver blends the frame using its alpha, so opaque frame pixels cover
                    // the photo and transparent ones let it show.
                    g.CompositingMode = CompositingMode.SourceOver;
                    g.DrawImage(source, 0, 0);
                    g.DrawImage(frame, 0, 0);

                    // The result is cloned because the working bitmap is disposed when the using
                    // block ends.
                    source = (Bitmap)b.Clone();
                }
            }
            else
            {
                //no picture found for the contact.. draw placeholder image
                using (Bitmap b = new Bitmap(frame.Width, frame.Height, PixelFormat.Format32bppArgb))
                {
                    Graphics g = Graphics.FromImage(b);

                    g.CompositingMode = CompositingMode.SourceOver;
                    g.DrawImage(frame, 0, 0);

                    // The caption is drawn in black at a fixed point (8, 30), over the frame that
                    // has no photo behind it.
                    g.DrawString("No Image",
                                new Font("Calibri", 11.75F),
                                Brushes.Black,
                                new PointF(8, 30));

                    source = (Bitmap)b.Clone();
                }
            }

            return source;
        }

        /// <summary>
        /// Runs on the UI thread, but re-invokes itself if it is ever reached from another thread.
        /// A cancelled run or a disposed form leaves the panel as it is.
        /// </summary>
        private void bgwLoadCompanyNotes_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                if (e.Cancelled || IsDisposed)
                {
                    return;
                }
                else if (InvokeRequired)
                {
                    Invoke(new MethodInvoker(() =>
                    {
                        bgwLoadCompanyNotes_RunWorkerCompleted(sender, e);
                    }));

                    return;
                }

                UseWaitCursor = false;
                if (e.Error != null)
                {
                    AdvMessageBoxExt.Show(e.Error);
                }
                else
                {
                    // A new table is built on every completed load, instead of reusing the
                    // designer's tblPanelNotes, so the previous list's layout is not carried over.
                    TableLayoutPanel tlpMainNoteCont = new TableLayoutPanel();
                    // Layout is suspended while the controls are added and resumed in the finally
                    // block, so one layout pass runs even if building a control throws.
                    pnlMain.SuspendLayout();
                    tlpMainNoteCont.SuspendLayout();
                    try
                    {
                        // Only the loading label is removed here. LoadNotes already disposed the
                        // earlier note controls.
                        pnlMain.Controls.Clear();

                        //tableLayoutPanelMain
                        tlpMainNoteCont.AutoSize = true;
                        tlpMainNoteCont.ColumnCount = 1;
                        tlpMainNoteCont.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
                        tlpMainNoteCont.RowCount = 1;
                        tlpMainNoteCont.RowStyles.Add(new RowStyle());
                        tlpMainNoteCont.AutoSizeMode = AutoSizeMode.GrowAndShrink;
                        tlpMainNoteCont.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
                        tlpMainNoteCont.Location = new System.Drawing.Point(0, 0);
                        // Starts 5 pixels narrower than the panel with zero height. AutoSize with
                        // GrowAndShrink then sets the height from the note controls.
                        tlpMainNoteCont.Size = new System.Drawing.Size(pnlMain.Width - 5, 0);

                        if (dsNoteList != null && dsNoteList.Tables.Count > 0)
                        {
                            tblPanelNotes.Controls.Clear();
                            DataTable originalNotes = null;
                            bool notesAreNested = false;
                            // Top-level posts are those with no ParentNoteSys. If that column is
                            // absent, every row is treated as a separate post with no replies.
                            if (dsNoteList.Tables[0].Columns.Contains("ParentNoteSys"))
                            {
                                // The filter stays on the table's DefaultView after this. ToTable
                                // copies only the filtered rows, so originalNotes is a separate
                                // table from the downloaded one.
                                dsNoteList.Tables[0].DefaultView.RowFilter = "ParentNoteSys IS NULL";
                                originalNotes = dsNoteList.Tables[0].DefaultView.ToTable();
                            }
                            else
                            {
                                originalNotes = dsNoteList.Tables[0];
                            }
                            // When every row is top level there are no replies, and the per-post
                            // Select query is skipped.
                            notesAreNested = !(originalNotes.Rows.Count == dsNoteList.Tables[0].Rows.Count);
                            for (int i = 0; i < originalNotes.Rows.Count; i++)
                            {
                                DataRow[] noteRows = null;
                                if (notesAreNested)
                                {
                                    // Each post is grouped with its direct replies, ordered by
                                    // NoteSys, so the parent comes first. This assumes replies get
                                    // larger NoteSys values than their parent.
                                    noteRows = dsNoteList.Tables[0].Select("NoteSys = " + originalNotes.Rows[i]["NoteSys"] + " OR ParentNoteSys = " + originalNotes.Rows[i]["NoteSys"]
                                ,"NoteSys ASC");
                                }
                                else
                                {
                                    noteRows = new DataRow[] { originalNotes.Rows[i] };
                                }
                                
                                // All note controls share the same picture dictionaries. Later
                                // downloads replace entries in them rather than handing each
                                // control its own copy.
                                CompanyNotesUC companyNotesUC = new CompanyNotesUC(noteRows, contactPicturesWithGreenFrame, contactPicturesWithGrayFrame, showPictures);

                                companyNotesUC.SuspendLayout();
                                companyNotesUC.AutoSize = true;
                                companyNotesUC.AutoSizeMode = AutoSizeMode.GrowAndShrink;
                                companyNotesUC.Dock = DockStyle.Fill;
                                // Every control reports changes to the same handler, which
                                // repaints the whole form.
                                companyNotesUC.NotesChanged += new EventHandler(companyNotesUC_NotesChanged);
                                tlpMainNoteCont.Controls.Add(companyNotesUC);
                                companyNotesUC.ResumeLayout();
                            }
                            pnlMain.Controls.Add(tlpMainNoteCont);
                        }
                        else
                        {
                            // This label appears only when dsNoteList is null or has no tables. A
                            // first table with zero rows instead adds an empty note table.
                            pnlMain.Controls.Add(new Label() { Dock = DockStyle.Fill, AutoSize = false, TextAlign = ContentAlignment.MiddleCenter, Text = "No broadcast available." });
                        }
                    }
                    finally
                    {
                        tlpMainNoteCont.ResumeLayout();
                        pnlMain.ResumeLayout();
                    }
                }
                // Focus moves to the list panel after every completed load, including one that
                // ended in an error.
                pnlMain.Focus();
            }
            catch (Exception ex)
            {
                // Errors raised while building the list are shown to the user instead of escaping
                // the event handler.
                AdvMessageBoxExt.Show(ex);
            }
        }

        private void companyNotesUC_NotesChanged(object sender, EventArgs e)
        {
            try
            {
                if (IsDisposed)
                {
                    return;
                }
                else if (InvokeRequired)
                {
                    // BeginInvoke queues the call on the UI thread and returns at once, so the
                    // raising thread does not wait for the repaint.
                    BeginInvoke(new EventHandler(companyNotesUC_NotesChanged), new object[] { sender, e });
                    return;
                }

                // Invalidate(true) repaints the child controls as well as the form's own rounded
                // background.
                this.Invalidate(true);
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex);
            }
        }

        private void btnPostNote_Click(object sender, EventArgs e)
        {
            try
            {
                // The finally block turns the wait cursor off on every path, including the early
                // return for an empty post.
                UseWaitCursor = true;

                // Trim makes a post of only spaces or line breaks count as empty.
                string newNote = txtNote.Text.Trim();

                // The placeholder text counts as empty, so it is never posted as a note.
                if (string.IsNullOrEmpty(newNote) || newNote == "Enter New Post Here")
                {
                    AdvMessageBoxExt.Show("Please insert a post.", "Error", AdvMessageBoxIcon.Warning);
                    txtNote.Focus();
                    return;
                }

                ArrayList<Item> whereClause = new ArrayList<Item>();
                whereClause.Add(new Item("NoteText", newNote));
                whereClause.Add(new Item("OrganizationSys", EIOBoardData.DABoard.CurrentUser.OrganizationSys));
                whereClause.Add(new Item("UserSys", EIOBoardData.DABoard.CurrentUser.UserSys));
                whereClause.Add(new Item("EnteredByContactSys", EIOBoardData.DABoard.CurrentUser.ContactSys));
                // Every post made from this form is sent with PrivateNote set to 0.
                whereClause.Add(new Item("PrivateNote", 0));

                DataSet newNoteDS = EIOBoardData.DABoard.AddContactNote(whereClause);

                int noteSys = 0;
                // The new note's key is read from the first cell of the first returned row. If
                // nothing comes back it stays 0.
                if (newNoteDS != null && newNoteDS.Tables.Count > 0 && newNoteDS.Tables[0].Rows.Count > 0)
                {
                    // For example, a returned first row of [1057, ...] gives noteSys 1057, which
                    // the inserted control receives as its NoteSys.
                    noteSys = Convert.ToInt32(newNoteDS.Tables[0].Rows[0][0]);
                }

                // When a list is already shown, the new post is inserted at the top without
                // reloading. The row is built from the current user's details and is not added to
                // the table, so it only lasts until the next refresh.
                if (dsNoteList != null && dsNoteList.Tables.Count > 0 && pnlMain.Controls.Count > 0 && pnlMain.Controls[0] is TableLayoutPanel)
                {
                    // NewRow creates a detached row with the table's schema. Columns not set here,
                    // such as ParentNoteSys and EnteredByContactPicture, keep their column
                    // defaults.
                    DataRow newRow = dsNoteList.Tables[0].NewRow();
                    newRow["NoteSys"] = noteSys;
                    newRow["NoteText"] = newNote;
                    newRow["DateEntered"] = DateTime.Now;
                    newRow["EnteredByName"] = string.Format("{0} {1}", EIOBoardData.DABoard.CurrentUser.FirstName, EIOBoardData.DABoard.CurrentUser.LastName);
                    newRow["EnteredByContactSys"] = EIOBoardData.DABoard.CurrentUser.ContactSys;

                    // The shared dictionaries already hold the current user's framed pictures if
                    // DoWork cached them, so the new post can show the poster's picture without a
                    // download.
                    CompanyNotesUC companyNotesUC = new CompanyNotesUC(new DataRow[] { newRow }, contactPicturesWithGreenFrame, contactPicturesWithGrayFrame, showPictures);
                    companyNotesUC.AutoSize = true;
                    companyNotesUC.Dock = DockStyle.Fill;
                    companyNotesUC.NotesChanged += new EventHandler(companyNotesUC_NotesChanged);
                    // This cast relies on the check above that the panel's first control is the
                    // note table built after a load. Otherwise the list is reloaded instead.
                    TableLayoutPanel table = pnlMain.Controls[0] as TableLayoutPanel;
                    table.Controls.Add(companyNotesUC);
                    // Moving the new control to child index 0 makes it the first entry in the
                    // table, above the downloaded posts.
                    table.Controls.SetChildIndex(companyNotesUC, 0);
                    pnlMain.Focus();
                    // Resetting the scroll puts the new post in view, and PerformLayout places it
                    // before the box gets focus back.
                    pnlMain.VerticalScroll.Value = 0;
                    pnlMain.PerformLayout();
                    txtNote.Focus();
                }
                else
                {
                    LoadNotes();
                }
                // The box is cleared only when no exception was thrown, so a failed post keeps the
                // typed text.
                txtNote.Text = string.Empty;
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex);
            }
            finally
            {
                UseWaitCursor = false;
            }
        }

        private void txtNote_KeyPress(object sender, KeyPressEventArgs e)
        {
        }

        private void pnlMain_MouseEnter(object sender, EventArgs e)
        {
            try
            {
                // Taking focus on hover pulls it away from the note box, which runs txtNote_Leave
                // and restores the placeholder when the box is empty.
                pnlMain.Focus();
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex);
            }
        }

        private void txtNote_Enter(object sender, EventArgs e)
        {
            try
            {
                // The placeholder is shown only while the box is empty and unfocused. Entering
                // clears it and leaving an empty box restores it.
                if (txtNote.Text == "Enter New Post Here")
                    txtNote.Text = "";
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex);
            }
        }

        private void txtNote_Leave(object sender, EventArgs e)
        {
            try
            {
                // Only an exactly empty box gets the placeholder back. Whitespace is kept and is
                // rejected only when posting.
                if (txtNote.Text == "")
                    txtNote.Text = "Enter New Post Here";
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex);
            }
        }

        private void CompanyNotesForm_Paint(object sender, PaintEventArgs e)
        {
            try
            {
                // The white rounded rectangle is drawn on the form 5 pixels outside the background
                // panel on each side, with a 15-pixel corner radius, so the transparent panel
                // looks rounded.
                RectangleF bounds = new RectangleF(pnlMainBackground.Location.X - 5,
                    pnlMainBackground.Location.Y - 5,
                    pnlMainBackground.ClientSize.Width + 7,
                    pnlMainBackground.ClientSize.Height + 7);

                if (bounds.Width > 0 & bounds.Height > 0)
                {
                    using (Brush b = new SolidBrush(Color.White))
                        ExtendedGraphics.FillRoundRectangle(e.Graphics, b, bounds.X, bounds.Y, bounds.Width, bounds.Height, 15);
                }
            }
            catch (Exception ex)
            {
                // Paint errors are traced instead of shown, because a message box raised during
                // painting would trigger more painting.
                Trace.WriteLine(ex.ToStringRecursive());
            }
        }

        private void CompanyNotesForm_Resize(object sender, EventArgs e)
        {
            try
            {
                // The rounded rectangle depends on the background panel's size, so the form and
                // its children are repainted on every resize. The list is then laid out again.
                this.Invalidate(true);
                pnlMain.PerformLayout();
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex);
            }
        }

        private void btnRefresh_Click(object sender, EventArgs e)
        {
            try
            {
                // The refresh is blocked when the start date is after the end date. Equal dates
                // are allowed and show a single day.
                if (dtFromDateRange.Value > dtToDateRange.Value)
                {
                    AdvMessageBoxExt.Show("Please select valid date.");
                    dtFromDateRange.Focus();
                    return;
                }

                LoadNotes();
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex);
            }
        }

        private void btnHelp_Click(object sender, EventArgs e)
        {
            try
            {
                // Opens a fixed topic and anchor in the help file. Failures are shown under a
                // "Workplace Error" caption.
                EIOBoardData.OpenHelp("Views.htm#" + "TheStandardview");
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex, "Workplace Error");
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                // Setting DialogResult tells a modal caller that the form was cancelled. Close
                // then ends the form whether it was shown modally or not.
                this.DialogResult = DialogResult.Cancel;
                this.Close();
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex);
            }
        }

        private void CompanyNotesForm_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // F1 opens help only while the Help button is usable. Because KeyPreview is on,
                // this works from any focused control.
                if (e.KeyCode == Keys.F1 && btnHelp.Enabled && btnHelp.Visible)
                    btnHelp_Click(sender, e);
                else
                    return;
                // Handled is set only after help was opened. Other keys return above and keep
                // their normal processing.
                e.Handled = true;
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex);
            }
        }
        #endregion

        #region WinForm Designer Methods

        /// <summary>
        /// Only the components container is disposed here. The base call disposes the child
        /// controls.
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
        /// Designer layout: pnlContent sits inside the transparent pnlMainBackground. pnlTop,
        /// docked to the bottom, holds the entry box and buttons, and pnlMain fills the rest and
        /// scrolls. KeyPreview is on so the form's KeyDown sees F1 first. CancelButton is
        /// btnCancel, although ProcessCmdKey handles Escape before it.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.btnPostNote = new System.Windows.Forms.Button();
            this.dtToDateRange = new System.Windows.Forms.DateTimePicker();
            this.dtFromDateRange = new System.Windows.Forms.DateTimePicker();
            this.lblTo = new System.Windows.Forms.Label();
            this.lblRange = new System.Windows.Forms.Label();
            this.txtNote = new System.Windows.Forms.TextBox();
            this.bgwLoadCompanyNotes = new System.ComponentModel.BackgroundWorker();
            this.tblPanelNotes = new System.Windows.Forms.TableLayoutPanel();
            this.pnlTop = new System.Windows.Forms.Panel();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnHelp = new System.Windows.Forms.Button();
            this.pnlLineSeparator = new System.Windows.Forms.Panel();
            this.pnlMain = new System.Windows.Forms.Panel();
            this.pnlMainBackground = new System.Windows.Forms.Panel();
            this.pnlContent = new System.Windows.Forms.Panel();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.btnRefresh = new System.Windows.Forms.Button();
            this.pnlTop.SuspendLayout();
            this.pnlMain.SuspendLayout();
            this.pnlMainBackground.SuspendLayout();
            this.pnlContent.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnPostNote
            // 
            this.btnPostNote.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPostNote.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnPostNote.Location = new System.Drawing.Point(638, 74);
            this.btnPostNote.Name = "btnPostNote";
            this.btnPostNote.Size = new System.Drawing.Size(80, 24);
            this.btnPostNote.TabIndex = 3;
            this.btnPostNote.Text = "&Post";
            this.btnPostNote.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnPostNote.UseVisualStyleBackColor = true;
            this.btnPostNote.Click += new System.EventHandler(this.btnPostNote_Click);
            // 
            // dtToDateRange
            // 
            this.dtToDateRange.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtToDateRange.Location = new System.Drawing.Point(254, 16);
            this.dtToDateRange.MaxDate = new System.DateTime(2079, 6, 6, 0, 0, 0, 0);
            this.dtToDateRange.MinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.dtToDateRange.Name = "dtToDateRange";
            this.dtToDateRange.Size = new System.Drawing.Size(100, 20);
            this.dtToDateRange.TabIndex = 3;
            // 
            // dtFromDateRange
            // 
            this.dtFromDateRange.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtFromDateRange.Location = new System.Drawing.Point(108, 16);
            this.dtFromDateRange.MaxDate = new System.DateTime(2079, 6, 6, 0, 0, 0, 0);
            this.dtFromDateRange.MinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.dtFromDateRange.Name = "dtFromDateRange";
            this.dtFromDateRange.Size = new System.Drawing.Size(100, 20);
            this.dtFromDateRange.TabIndex = 1;
            // 
            // lblTo
            // 
            this.lblTo.AutoSize = true;
            this.lblTo.Location = new System.Drawing.Point(225, 20);
            this.lblTo.Name = "lblTo";
            this.lblTo.Size = new System.Drawing.Size(23, 13);
            this.lblTo.TabIndex = 2;
            this.lblTo.Text = "To:";
            // 
            // lblRange
            // 
            this.lblRange.AutoSize = true;
            this.lblRange.Location = new System.Drawing.Point(33, 20);
            this.lblRange.Name = "lblRange";
            this.lblRange.Size = new System.Drawing.Size(61, 13);
            this.lblRange.TabIndex = 0;
            this.lblRange.Text = "From Date:";
            // 
            // txtNote
            // 
            this.txtNote.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtNote.Location = new System.Drawing.Point(6, 12);
            this.txtNote.Multiline = true;
            this.txtNote.Name = "txtNote";
            this.txtNote.Size = new System.Drawing.Size(793, 56);
            this.txtNote.TabIndex = 1;
            this.txtNote.Text = "Enter New Post Here";
            this.txtNote.Enter += new System.EventHandler(this.txtNote_Enter);
            this.txtNote.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtNote_KeyPress);
            this.txtNote.Leave += new System.EventHandler(this.txtNote_Leave);
            // 
            // bgwLoadCompanyNotes
            // 
            this.bgwLoadCompanyNotes.WorkerSupportsCancellation = true;
            this.bgwLoadCompanyNotes.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgwLoadCompanyNotes_DoWork);
            this.bgwLoadCompanyNotes.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgwLoadCompanyNotes_RunWorkerCompleted);
            // 
            // tblPanelNotes
            // 
            this.tblPanelNotes.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.tblPanelNotes.AutoSize = true;
            this.tblPanelNotes.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tblPanelNotes.ColumnCount = 1;
            this.tblPanelNotes.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblPanelNotes.Location = new System.Drawing.Point(16, 0);
            this.tblPanelNotes.Margin = new System.Windows.Forms.Padding(0);
            this.tblPanelNotes.Name = "tblPanelNotes";
            this.tblPanelNotes.RowCount = 1;
            this.tblPanelNotes.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tblPanelNotes.Size = new System.Drawing.Size(784, 0);
            this.tblPanelNotes.TabIndex = 0;
            // 
            // pnlTop
            // 
            this.pnlTop.Controls.Add(this.btnCancel);
            this.pnlTop.Controls.Add(this.btnHelp);
            this.pnlTop.Controls.Add(this.pnlLineSeparator);
            this.pnlTop.Controls.Add(this.txtNote);
            this.pnlTop.Controls.Add(this.btnPostNote);
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlTop.Location = new System.Drawing.Point(0, 331);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Size = new System.Drawing.Size(812, 105);
            this.pnlTop.TabIndex = 22;
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Image = global::CydeDor.Properties.Resources.Close16;
            this.btnCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnCancel.Location = new System.Drawing.Point(724, 74);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 24);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "&Close";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnHelp
            // 
            this.btnHelp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnHelp.Image = global::CydeDor.Properties.Resources.Help16;
            this.btnHelp.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnHelp.Location = new System.Drawing.Point(6, 74);
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.Size = new System.Drawing.Size(80, 24);
            this.btnHelp.TabIndex = 2;
            this.btnHelp.Text = "&Help";
            this.btnHelp.UseVisualStyleBackColor = true;
            this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
            // 
            // pnlLineSeparator
            // 
            this.pnlLineSeparator.BackColor = System.Drawing.Color.DarkGray;
            this.pnlLineSeparator.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlLineSeparator.Location = new System.Drawing.Point(0, 0);
            this.pnlLineSeparator.Name = "pnlLineSeparator";
            this.pnlLineSeparator.Size = new System.Drawing.Size(812, 1);
            this.pnlLineSeparator.TabIndex = 0;
            // 
            // pnlMain
            // 
            this.pnlMain.AutoScroll = true;
            this.pnlMain.BackColor = System.Drawing.Color.Transparent;
            this.pnlMain.Controls.Add(this.tblPanelNotes);
            this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMain.Location = new System.Drawing.Point(0, 0);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new System.Drawing.Size(812, 331);
            this.pnlMain.TabIndex = 0;
            this.pnlMain.MouseEnter += new System.EventHandler(this.pnlMain_MouseEnter);
            // 
            // pnlMainBackground
            // 
            this.pnlMainBackground.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlMainBackground.BackColor = System.Drawing.Color.Transparent;
            this.pnlMainBackground.Controls.Add(this.pnlContent);
            this.pnlMainBackground.Location = new System.Drawing.Point(25, 54);
            this.pnlMainBackground.Name = "pnlMainBackground";
            this.pnlMainBackground.Size = new System.Drawing.Size(843, 466);
            this.pnlMainBackground.TabIndex = 5;
            // 
            // pnlContent
            // 
            this.pnlContent.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlContent.BackColor = System.Drawing.Color.White;
            this.pnlContent.Controls.Add(this.pnlMain);
            this.pnlContent.Controls.Add(this.pnlTop);
            this.pnlContent.Location = new System.Drawing.Point(13, 9);
            this.pnlContent.Name = "pnlContent";
            this.pnlContent.Size = new System.Drawing.Size(812, 436);
            this.pnlContent.TabIndex = 23;
            // 
            // btnRefresh
            // 
            this.btnRefresh.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnRefresh.BackgroundImage = global::CydeDor.Properties.Resources.RefreshAlt32;
            this.btnRefresh.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnRefresh.Location = new System.Drawing.Point(794, 1);
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Size = new System.Drawing.Size(48, 48);
            this.btnRefresh.TabIndex = 4;
            this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
            // 
            // CompanyNotesForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(892, 532);
            this.Controls.Add(this.btnRefresh);
            this.Controls.Add(this.pnlMainBackground);
            this.Controls.Add(this.dtToDateRange);
            this.Controls.Add(this.dtFromDateRange);
            this.Controls.Add(this.lblRange);
            this.Controls.Add(this.lblTo);
            this.KeyPreview = true;
            this.MinimumSize = new System.Drawing.Size(830, 570);
            this.Name = "CompanyNotesForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Broadcast";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.CompanyNotesForm_Load);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.CompanyNotesForm_Paint);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.CompanyNotesForm_KeyDown);
            this.Resize += new System.EventHandler(this.CompanyNotesForm_Resize);
            this.pnlTop.ResumeLayout(false);
            this.pnlTop.PerformLayout();
            this.pnlMain.ResumeLayout(false);
            this.pnlMain.PerformLayout();
            this.pnlMainBackground.ResumeLayout(false);
            this.pnlContent.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
