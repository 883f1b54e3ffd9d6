/*
 * Builds a comment thread from an array of note rows. The first row is the parent post and the
 * rest are replies, with a "show more" link when there are more than two replies, and a text box
 * at the end for posting a new reply. Each post becomes a two-column TableLayoutPanel added to
 * tblPanelMain, holding the author's picture and a panel with name, date, text and, for the author
 * or an administrator, a Delete link. The lists filled while building are used later: the Resize
 * handler sizes the text labels, the Paint handler draws the grey speech-bubble backgrounds, and
 * the show-more link reveals the collapsed replies. Posting, deleting and expanding raise
 * NotesChanged after the change.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using static CydeDor.EIOBoardData;
using GlobalLibrary;
using HelperLibrary;
using CydeDor;

namespace CydeDor.Forms.CompanyNotes
{
	public partial class CompanyNotesUC : UserControl
    {
		/// <summary>
		/// The session's data layer; its calls in this class go to EIOBoardData.DABoard, not to the DABoard type.
		/// </summary>
		private static DABoard DABoard { get { return EIOBoardData.DABoard; } }

        #region Fields

        /// <summary>
        /// Pictures keyed by contact id; the key -1 holds the fallback image used when a contact
        /// has none. The constructor replaces both dictionaries with the caller's instances, so no
        /// copies are made.
        /// </summary>
        Dictionary<int, Bitmap> contactPicturesWithGreenFrame = new Dictionary<int, Bitmap>();
        Dictionary<int, Bitmap> contactPicturesWithGrayFrame = new Dictionary<int, Bitmap>();

        /// <summary>
        /// Rows being shown; index 0 is the parent note. Stays null when the parameterless
        /// constructor is used.
        /// </summary>
        DataRow[] drNotes;
        /// <summary>
        /// NoteSys of the first row, sent as ParentNoteSys for every new post. It stays 0 when
        /// there are no rows.
        /// </summary>
        int parentNoteSys;
        /// <summary>
        /// When false, AddPicture returns null, so no picture column is filled and Paint draws no
        /// arrow.
        /// </summary>
        bool showPictures;

        /// <summary>
        /// Comment labels have AutoSize off, so their heights are set only by
        /// CompanyNotesUC_Resize.
        /// </summary>
        List<Label> resizeLabels = new List<Label>();
        /// <summary>
        /// Row panels collapsed behind the "show more" link and made visible by its click handler.
        /// </summary>
        List<Control> hiddenCtrls = new List<Control>();
        List<Control> pnlImages = new List<Control>();
        /// <summary>
        /// The right-hand panel of every post and of the new-post box; Paint draws a rounded
        /// background behind each one that is visible.
        /// </summary>
        List<Control> pnlComments = new List<Control>();

        #endregion

		#region Constructors and Destructors

        /// <summary>
        /// Builds only the designer layout. No notes and no post box are added.
        /// </summary>
        public CompanyNotesUC()
        {
            InitializeComponent();
        }

		/// <summary>
		/// Layout of tblPanelMain is suspended while every row is added, so it is laid out once
		/// when ResumeLayout runs rather than after each control.
		/// </summary>
		public CompanyNotesUC(DataRow[] notes, Dictionary<int, Bitmap> picturesGreenFrame, Dictionary<int, Bitmap> picturesGrayFrame, bool displayPictures)
            : this()
        {
            drNotes = notes;
            contactPicturesWithGreenFrame = picturesGreenFrame;
            contactPicturesWithGrayFrame = picturesGrayFrame;
            showPictures = displayPictures;

            tblPanelMain.SuspendLayout();
            try
            {
                LoadNotesData();
            }
            finally
            {
                tblPanelMain.ResumeLayout();
            }
        }

        #endregion

        #region Events

        /// <summary>
        /// Raised after replies are revealed, a post is added or a post is deleted, so the host can
        /// resize or reload around this control.
        /// </summary>
        public event EventHandler NotesChanged;
        protected virtual void OnNotesChanged()
        {
            if (NotesChanged != null)
            {
                NotesChanged(this, EventArgs.Empty);
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Adds controls in this order: parent post, optional link, replies, post box. Replies are
        /// added in array order. With more than three rows, only the last two replies start
        /// visible. For 5 rows, indexes 1 and 2 are hidden (index &lt;= 2), 3 and 4 are shown, and
        /// the link reads "Show 2 more posts".
        /// </summary>
        void LoadNotesData()
        {
            if (drNotes != null)
            {
                for (int index = 0; index < drNotes.Length; index++)
                {
                    if (index == 0)
                    {
                        AddNotes(drNotes[index], true, false);
                        // Every reply typed into the post box is attached to this first row's
                        // NoteSys.
                        parentNoteSys = Convert.ToInt32(drNotes[index]["NoteSys"]);

                        // The link is added before any reply, so it sits between the parent post
                        // and the replies.
                        if (drNotes.Length > 3)
                        {
                            //add a "show more notes" link
                            LinkLabel linkExtraNotes = new LinkLabel{Text = "Show " + (drNotes.Length - 3).ToString() + " more posts", AutoSize = true};
							linkExtraNotes.Click += lnkShowMoreNotes_Click;
                            tblPanelMain.Controls.Add(linkExtraNotes);
                        }
                    }
                    else
                    {
                        bool hidden = false;
                        // The same count, Length - 3, as the link text, so the link promises
                        // exactly the number of replies hidden here.
                        if (drNotes.Length > 3 && (index <= (drNotes.Length - 3)))
                            hidden = true;

                        AddNotes(drNotes[index], false, hidden);
                    }
                }
            }

            //create post control
            AddPost();
        }

        /// <summary>
        /// Reveals every collapsed reply, then hides the link itself. LinkLabel derives from Label,
        /// so the cast works. hiddenCtrls is not cleared, but the link can't be clicked again once
        /// hidden.
        /// </summary>
        private void lnkShowMoreNotes_Click(object sender, EventArgs e)
        {
            try
            {
                tblPanelMain.SuspendLayout();
                try
                {
                    foreach (Control ctrl in hiddenCtrls)
                    {
                        ctrl.Visible = true;
                    }

                    //hide the show more notes link
                    (sender as Label).Visible = false;
                }
                finally
                {
                    tblPanelMain.ResumeLayout();
                }

                // Raised after ResumeLayout so the host sees the new, taller size.
                OnNotesChanged();
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex);
            }
        }

        /// <summary>
        /// Builds the new-post row for the current user. It uses the grey-framed picture, 50 px of
        /// left indent like a reply, and a fixed 60 px high panel whose text box takes the space
        /// below the name.
        /// </summary>
        void AddPost()
        {
			TableLayoutPanel tblPanelComment = new TableLayoutPanel();
			Panel pnlRight = new Panel();
			Panel pnlTitle = new Panel();
			Label lblName = new Label();
			TextBox txtNote = new TextBox();

            tblPanelComment.SuspendLayout();
            pnlRight.SuspendLayout();
            pnlTitle.SuspendLayout();
            try
            {
                // Uses the current user's contact id, with parent false, so the box gets the 64 px
                // grey-framed picture of a reply.
                Control pic = AddPicture(EIOBoardData.DABoard.CurrentUser.ContactSys, false);
                if (pic != null)
                {
                    tblPanelComment.Controls.Add(pic, 0, 0);
                }

                pnlTitle.Controls.Add(lblName);

                pnlTitle.Dock = DockStyle.Top;
                pnlTitle.Margin = new Padding(0);
                pnlTitle.Height = 25;

                lblName.AutoSize = true;
                lblName.Font = new Font("Calibri", 11.75f, FontStyle.Bold, GraphicsUnit.Point);
                lblName.Padding = new Padding(0, 2, 0, 0);
                lblName.Text = EIOBoardData.DABoard.CurrentUser.FirstName + " " + EIOBoardData.DABoard.CurrentUser.LastName;

                tblPanelComment.AutoSize = true;
                tblPanelComment.Padding = new Padding(50, 0, 0, 0);
                tblPanelComment.ColumnCount = 2;
                tblPanelComment.ColumnStyles.Add(new ColumnStyle());
                tblPanelComment.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
                tblPanelComment.RowCount = 1;
                tblPanelComment.RowStyles.Add(new RowStyle());
                tblPanelComment.AutoSizeMode = AutoSizeMode.GrowAndShrink;
                tblPanelComment.Dock = DockStyle.Fill;

                //txtbox setup
                txtNote.Text = "Write a post...";
				// Enter in this box submits the post. Enter and Leave add and clear the
				// placeholder text.
				txtNote.KeyPress += txtNote_KeyPress;
                txtNote.Margin = new Padding(0, 5, 0, 0);
				txtNote.Enter += txtNote_Enter;
				txtNote.Leave += txtNote_Leave;

                pnlRight.Dock = DockStyle.Fill;
                pnlRight.Margin = new Padding(0, 5, 0, 5);
                pnlRight.Padding = new Padding(25, 0, 20, 0);
                // This panel is not auto-sized, unlike the panels of posted notes, so its bubble
                // keeps a fixed height.
                pnlRight.Height = 60;
                pnlRight.Controls.Add(pnlTitle);
                pnlRight.Controls.Add(txtNote);
                // BringToFront makes the text box the last docked control, so with Dock Fill it
                // takes only the space left below the Top-docked title panel.
                txtNote.BringToFront();

                txtNote.Dock = DockStyle.Fill;

                tblPanelComment.Controls.Add(pnlRight, 1, 0);

                tblPanelMain.Controls.Add(tblPanelComment);
                // Registered so Paint draws a bubble behind the post box too.
                pnlComments.Add(pnlRight);
            }
            finally
            {
                pnlTitle.ResumeLayout();
                pnlRight.ResumeLayout();
                tblPanelComment.ResumeLayout();
            }
        }

		/// <summary>
		/// Puts the placeholder back when the box is left empty.
		/// </summary>
		private void txtNote_Leave(object sender, EventArgs e)
		{
            try
            {
                TextBox txt = sender as TextBox;
				if (txt.Text == "")
				{
					txt.Text = "Write a post...";
				}
			}
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex);
            }
        }

        /// <summary>
        /// Clears the box on focus only when it still holds the exact placeholder, so text the user
        /// typed is kept.
        /// </summary>
        private void txtNote_Enter(object sender, EventArgs e)
		{
            try
            {
                TextBox txt = sender as TextBox;
				if (txt.Text == "Write a post...")
				{
					txt.Text = "";
				}
			}
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex);
            }
        }

        /// <summary>
        /// Only Enter ('\r') acts. The note is saved through AddContactNote, then shown locally as
        /// a new reply without reloading. The finally block resets the wait cursor on every path,
        /// including the early return for empty text.
        /// </summary>
        private void txtNote_KeyPress(object sender, KeyPressEventArgs e)
        {
            TextBox txt = null;
            try
            {
                if (e.KeyChar == '\r')
                {
                    txt = sender as TextBox;
                    UseWaitCursor = true;

                    if (txt.Text.Trim() == string.Empty)
                    {
                        AdvMessageBoxExt.Show("Please insert a note.", "Post Note Error", AdvMessageBoxIcon.Error);
                        return;
                    }

                    // Text is trimmed before saving. PrivateNote 0 and ParentNoteSys place the
                    // note as a public reply to the thread's first row.
                    ArrayList<Item> items = new ArrayList<Item>();
                    items.Add(new Item("NoteText", txt.Text.Trim()));
                    items.Add(new Item("OrganizationSys", EIOBoardData.DABoard.CurrentUser.OrganizationSys));
                    items.Add(new Item("UserSys", EIOBoardData.DABoard.CurrentUser.UserSys));
                    items.Add(new Item("EnteredByContactSys", EIOBoardData.DABoard.CurrentUser.ContactSys));
                    items.Add(new Item("PrivateNote", 0));
                    items.Add(new Item("ParentNoteSys", parentNoteSys));

                    // The new NoteSys is read from the first cell of the first returned row. It
                    // stays 0 if the result is null or has no tables or rows.
                    DataSet dsRet = EIOBoardData.DABoard.AddContactNote(items);

                    int noteSys = 0;
                    if ((dsRet != null) && (dsRet.Tables.Count > 0) && (dsRet.Tables[0].Rows.Count > 0))
                    {
                        noteSys = Convert.ToInt32(dsRet.Tables[0].Rows[0][0]);
                    }

                    // With no rows there is no table to copy a row layout from, so the note is
                    // saved but not shown here; only NotesChanged is raised.
                    if (drNotes != null && drNotes.Length > 0)
                    {
                        // NewRow gives a detached row with the table's columns. It is used only to
                        // feed AddNotes and is not added to the table.
                        DataRow drNote = drNotes[0].Table.NewRow();

                        drNote["NoteSys"] = noteSys;
                        drNote["NoteText"] = txt.Text;
                        drNote["DateEntered"] = DateTime.Now;
                        drNote["EnteredByName"] = EIOBoardData.DABoard.CurrentUser.FirstName + " " + EIOBoardData.DABoard.CurrentUser.LastName;
                        drNote["EnteredByContactSys"] = EIOBoardData.DABoard.CurrentUser.ContactSys;

                        // AddNotes appends the reply after the post box. The SetChildIndex line
                        // then moves it one slot earlier so the box stays last. With parent, two
                        // replies and the box (4 controls), the new reply lands at index 4 and
                        // moves to 3, and the box becomes 4.
                        AddNotes(drNote, false, false);

                        //have to set child position as noted in MS: http://support.microsoft.com/default.aspx?scid=kb%3Ben-us%3B821612#_Toc193444660
                        tblPanelMain.Controls.SetChildIndex(tblPanelMain.Controls[tblPanelMain.Controls.Count - 1], tblPanelMain.Controls.Count - 2);
                    }

                    txt.Text = string.Empty;
                    OnNotesChanged();
                }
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

        /// <summary>
        /// Returns null when pictures are off. Callers add a picture to column 0 only when one is
        /// returned.
        /// </summary>
        Control AddPicture(int contactSys, bool parent)
        {
            Control rtn = null;

            if (showPictures)
            {
                Bitmap bmap = null;

                var pictureBox = new PictureBox();

                //put the picture in a PictureBox
                pictureBox.SizeMode = PictureBoxSizeMode.Zoom;
                pictureBox.Anchor = AnchorStyles.Top;
                pictureBox.Margin = new Padding(5);

                //see if this contact has a non-null picture
                if (parent)
                {
                    pictureBox.Size = new System.Drawing.Size(80, 80);
                    // The parent post uses the 80 px green-framed set. A missing or null entry
                    // falls back to key -1, which must exist or the indexer throws.
                    if (contactPicturesWithGreenFrame.ContainsKey(contactSys) && contactPicturesWithGreenFrame[contactSys] != null)
                        bmap = contactPicturesWithGreenFrame[contactSys];
                    else
                        bmap = contactPicturesWithGreenFrame[-1];

                    pictureBox.Image = bmap;
                }
                else
                {
                    pictureBox.Size = new System.Drawing.Size(64, 64);
                    // Replies and the post box use the 64 px grey-framed set, with the same -1
                    // fallback.
                    if (contactPicturesWithGrayFrame.ContainsKey(contactSys) && contactPicturesWithGrayFrame[contactSys] != null)
                        bmap = contactPicturesWithGrayFrame[contactSys];
                    else
                        bmap = contactPicturesWithGrayFrame[-1];

                    pictureBox.Image = bmap;

                }

                rtn = pictureBox;
            }

            return rtn;
        }

        /// <summary>
        /// Builds one post row and appends it to tblPanelMain. Column 0 holds the picture and
        /// column 1 holds pnlRight, which contains a Top-docked title (Delete link, name on the
        /// left, date on the right) and the comment label below it. parent selects larger fonts and
        /// no indent. hidden collapses the row behind the show-more link.
        /// </summary>
        void AddNotes(DataRow noteData, bool parent, bool hidden)
        {
			TableLayoutPanel tblPanelComment = new TableLayoutPanel();
			Panel pnlRight = new Panel();
			Panel pnlTitle = new Panel();
			Label lblDate = new Label();
			Label lblName = new Label();
			Label lblComment = new Label();
			LinkLabel lnkDelete = null;

            tblPanelComment.SuspendLayout();
            pnlRight.SuspendLayout();
            pnlTitle.SuspendLayout();
            lblDate.SuspendLayout();
            lblName.SuspendLayout();
            lblComment.SuspendLayout();
            try
            {
                int contactSys = Convert.ToInt32(noteData["EnteredByContactSys"]);
                Control pic = AddPicture(contactSys, parent);
                if (pic != null)
                {
                    tblPanelComment.Controls.Add(pic, 0, 0);
                }

                // Delete is offered only on the current user's own posts, or on any post when the
                // user passes the Administration check.
                if ((contactSys == EIOBoardData.DABoard.CurrentUser.ContactSys)
                    || (EIOBoardData.DABoard.CheckSecurityObject(SecurityObject.Administration) == true))
                {
                    lnkDelete = new LinkLabel();
                    lnkDelete.SuspendLayout();
                    lnkDelete.Text = "Delete";
                    // The link carries its note's NoteSys in Name and its row panel in Tag.
                    // lnkDelete_Click reads both back.
                    lnkDelete.Name = noteData["NoteSys"].ToString();
                    lnkDelete.Tag = tblPanelComment;
                    lnkDelete.Click += lnkDelete_Click;
                    lnkDelete.Dock = DockStyle.Left;
                    lnkDelete.AutoSize = true;
                    pnlTitle.Controls.Add(lnkDelete);

                    if (parent == true)
                    {
                        lnkDelete.Padding = new Padding(0, 12, 0, 0);
                    }
                    else
                    {
                        lnkDelete.Padding = new Padding(0, 8, 0, 0);
                    }
                }

                if (parent == true)
                {
                    pnlTitle.Height = 30;
                    lblName.Font = new Font("Calibri", 13.75f, FontStyle.Bold, GraphicsUnit.Point);
                    lblComment.Font = new Font("Calibri", 11.75f, FontStyle.Regular, GraphicsUnit.Point);
                    lblDate.Padding = new Padding(0, 12, 0, 0);
                }
                else
                {
                    // Replies are indented 50 px. Paint relies on this indent to pick the lighter
                    // bubble color.
                    tblPanelComment.Padding = new Padding(50, 0, 0, 0);
                    pnlTitle.Height = 24;
                    lblName.Font = new Font("Calibri", 11.75f, FontStyle.Bold, GraphicsUnit.Point);
                    lblComment.Font = new Font("Calibri", 9.75f, FontStyle.Regular, GraphicsUnit.Point);
                    lblDate.Padding = new Padding(0, 8, 0, 0);
                }

                tblPanelComment.AutoSize = true;
                tblPanelComment.ColumnCount = 2;
                tblPanelComment.ColumnStyles.Add(new ColumnStyle());
                tblPanelComment.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
                tblPanelComment.RowCount = 1;
                tblPanelComment.RowStyles.Add(new RowStyle());
                tblPanelComment.AutoSizeMode = AutoSizeMode.GrowAndShrink;
                tblPanelComment.Dock = DockStyle.Fill;
                // The row remembers whether it is the parent. Deleting the parent hides the whole
                // control instead of one row.
                tblPanelComment.Tag = parent;

                lblDate.Dock = DockStyle.Right;
                lblDate.AutoSize = true;

                DateTime dt = Convert.ToDateTime(noteData["DateEntered"]);
                lblDate.Text = UserInfo.GetDate(dt, Global.DateEBFormat) + " at " + UserInfo.GetTime(dt, Global.TimeEBFormat);

                lblName.AutoSize = true;
                lblName.Padding = new Padding(0, 5, 0, 0);
                lblName.Dock = DockStyle.Left;
                lblName.Text = noteData["EnteredByName"].ToString();

                pnlTitle.Controls.Add(lblDate);
                pnlTitle.Controls.Add(lblName);
                pnlTitle.Dock = DockStyle.Top;
                pnlTitle.Padding = new Padding(0);

                lblComment.AutoSize = false;
                lblComment.Text = noteData["NoteText"].ToString();
                lblComment.Padding = new Padding(0, 5, 0, 0);
                // AutoSize is off, so the label's height comes only from the Resize handler
                // measuring its wrapped text.
                resizeLabels.Add(lblComment);

                pnlRight.Dock = DockStyle.Fill;
                pnlRight.Margin = new Padding(0, 5, 0, 5);
                pnlRight.Padding = new Padding(25, 0, 20, 0);
                pnlRight.AutoSize = true;
                pnlRight.AutoSizeMode = AutoSizeMode.GrowAndShrink;
                pnlRight.Controls.Add(pnlTitle);
                pnlRight.Controls.Add(lblComment);
                // BringToFront makes the label docked after the title panel, so it sits below the
                // title rather than above it.
                lblComment.BringToFront();

                lblComment.Dock = DockStyle.Top;
                // This padding replaces the one set above. Its 40 px horizontal total is what the
                // Resize handler subtracts when measuring the wrapping width.
                lblComment.Padding = new Padding(0, 0, 40, 10);
				lblComment.MouseClick += lblComment_MouseClick;

                tblPanelComment.Controls.Add(pnlRight, 1, 0);

                tblPanelMain.Controls.Add(tblPanelComment);
                pnlComments.Add(pnlRight);

                //hide posts that have a "show more" link
                if (hidden)
                {
                    // Hidden rows are still added to tblPanelMain, so the show-more link can
                    // reveal them in place.
                    tblPanelComment.Visible = false;
                    hiddenCtrls.Add(tblPanelComment);
                }
            }
            finally
            {
                if (lnkDelete != null)
                {
                    lnkDelete.ResumeLayout();
                }
                lblDate.ResumeLayout();
                lblName.ResumeLayout();
                lblComment.ResumeLayout();
                pnlTitle.ResumeLayout();
                pnlRight.ResumeLayout();
                tblPanelComment.ResumeLayout();
            }
        }

		/// <summary>
		/// A right click shows the copy menu at the cursor. The label is stored in the menu's Tag
		/// for copyToolStripMenuItem_Click to read.
		/// </summary>
		private void lblComment_MouseClick(object sender, MouseEventArgs e)
		{
            try
            {
                Label comment = (Label)(sender);
				if (e.Button == MouseButtons.Right)
				{
					comment.ContextMenuStrip = contextMenuStrip1;
					contextMenuStrip1.Tag = comment;
					contextMenuStrip1.Show(comment.PointToScreen(e.Location));
				}
			}
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex);
            }
        }

        void lnkDelete_Click(object sender, EventArgs e)
        {
            try
            {
                if (MessageBox.Show("Are you sure you want to permanently delete this post?", "Confirm Deletion",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                {
                    // Deletes the note by the NoteSys kept in the link's Name, as the current
                    // user. If DeleteNode throws, nothing is hidden and the error is shown.
                    LinkLabel lnkDeleteClicked = sender as LinkLabel;

                    //try to delete the note
                    DABoard.DeleteNode(Convert.ToInt32(lnkDeleteClicked.Name), DABoard.CurrentUser.UserSys);

                    //hide this post and the delete link
                    Control comment = lnkDeleteClicked.Tag as Control;

                    // The row's Tag holds the parent flag. Removing the parent hides the entire
                    // thread. Control.Visible reports false when an ancestor is hidden, so Paint
                    // also skips bubbles inside a hidden row.
                    if (Convert.ToBoolean(comment.Tag) == true)
                        this.Visible = false;
                    else
                        comment.Visible = false;

                    OnNotesChanged();
                }
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex);
            }
        }

        /// <summary>
        /// Recomputes every comment label's height for its current width. Each height is the
        /// measured wrapped-text height rounded up, plus 10 px. For example, a measured 31.2
        /// becomes 32 + 10 = 42. Layout of tblPanelMain is held until all labels are done.
        /// </summary>
        void CompanyNotesUC_Resize(object sender, EventArgs e)
        {
            try
            {
                tblPanelMain.SuspendLayout();
                try
                {
                    foreach (Label lbl in resizeLabels)
                    {
                        lbl.SuspendLayout();
                        try
                        {
                            using (Graphics graphics = CreateGraphics())
                            {
                                // The text is measured at the label's own width minus its
                                // horizontal padding, which is where the label wraps it.
                                var size = graphics.MeasureString(lbl.Text, lbl.Font, lbl.ClientSize.Width - lbl.Padding.Horizontal);
                                lbl.Height = (int)Math.Ceiling(size.Height) + 10;
                            }
                        }
                        finally
                        {
                            lbl.ResumeLayout();
                        }
                    }
                }
                finally
                {
                    tblPanelMain.ResumeLayout();
                }
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex);
            }
        }

        /// <summary>
        /// Draws a rounded background, plus an arrow toward the picture when pictures are shown,
        /// behind every visible panel in pnlComments. Each panel's origin is mapped from its own
        /// coordinates into this control's coordinates.
        /// </summary>
        private void CompanyNotesUC_Paint(object sender, PaintEventArgs e)
        {
            try
            {
                //paint the comment panels
                foreach (Control cmt in pnlComments)
                {
                    if (cmt.Visible == true)
                    {
                        Point pointZero = new Point(5, 5);
                        // X is relative to the row's table. With pictures shown, the parent's
                        // panel starts at about 90 (80 px picture plus 5 px margins on each side),
                        // while replies and the post box start further right by their 50 px
                        // indent, so they get the lighter 245 grey.
                        Color cmtColor = Color.FromArgb(255, 236, 236, 236);

                        //reply panels are indented, so they get a lighter color
                        if (cmt.Location.X > 90)
                            cmtColor = Color.FromArgb(255, 245, 245, 245);

                        // Maps the panel's point (5,5) to this control's coordinates; the
                        // rectangle below subtracts 5 again to get the panel's top-left corner.
                        Point p = this.PointToClient(cmt.PointToScreen(pointZero));

                        RectangleF a = new RectangleF(p.X - 5, p.Y - 5, (float)cmt.ClientSize.Width, (float)cmt.ClientSize.Height);
                        RectangleF b = a;

                        // Skips panels too narrow for the bubble, which is drawn 20 px narrower
                        // than the panel, or with no height.
                        if (!(b.Width - 20 <= 0) && !(b.Height <= 0))
                        {
                            // Only panels that overlap the invalidated area are drawn.
                            if (e.ClipRectangle.IntersectsWith(new System.Drawing.Rectangle((int)a.X, (int)a.Y, (int)a.Width, (int)a.Height)))
                            {
                                using (Brush brush = new SolidBrush(cmtColor))
                                {
                                    //draw the little triangle pointing at the profile picture, unless no picture is shown
                                    if (showPictures == true)
                                    {
                                        // The triangle's tip is 5 px left of the panel at y+35,
                                        // and its base lies on the bubble's left edge at x+20, so
                                        // it points back toward the picture column.
                                        PointF[] arrow = { new PointF(b.X - 5, b.Y + 35), new PointF(b.X + 20, b.Y), new PointF(b.X + 20, b.Y + 25) };
                                        e.Graphics.FillPolygon(brush, arrow);
                                    }

                                    // The bubble starts 15 px into the panel's 25 px left padding,
                                    // so its rounded edge frames the text. It is 20 px narrower
                                    // than the panel, with corner radius 8.
                                    ExtendedGraphics.FillRoundRectangle(e.Graphics, brush, b.X + 15, b.Y, b.Width - 20, b.Height, 8);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are only traced here, since a dialog shown from a paint handler would
                // appear again on each repaint.
                System.Diagnostics.Trace.WriteLine(ex.ToStringRecursive());
            }
        }

        /// <summary>
        /// Copies the text of the label stored in the menu's Tag by the right-click handler.
        /// </summary>
        private void copyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                Clipboard.SetText((contextMenuStrip1.Tag as Label).Text);
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex);
            }
        }

        #endregion
    }
}
