/*
 * Shows one person's organisation notes in a list, shows the chosen note with its replies below
 * it, and posts replies. LoadNotes stores the person and calls RefreshNotes. RefreshNotes queries
 * all the organisation's notes and, for the logged-in user, the keys of unread notes, then
 * ShowNotes filters the rows into the list with each DataRow as the item's Tag. Selecting an item
 * builds the thread text from the same table and marks an unread note read. Posting a reply
 * reloads everything through RefreshNotes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using HelperLibrary;

namespace CydeDor
{
    /// <summary>
    /// The notes of the organisation for one person: for the logged-in user the notes others
    /// posted and their replies to the user's notes (unread ones in bold, marked read when opened),
    /// for anyone else the notes that person wrote. A note's replies show under it and a reply can
    /// be posted.
    /// </summary>
    public class ReadNotesUC : UserControl
    {
        private ListView lvNotes;
        private TextBox txtNote;
        private TextBox txtReply;
        private Button btnReply;
        private Button btnRefresh;
        private SplitContainer split;

        private UserInfo user;
        /// <summary>
        /// First table of the last GetContactNotes result, holding notes and replies together; null
        /// until loaded or when no table came back.
        /// </summary>
        private DataTable notes;
        /// <summary>
        /// NoteSys keys unread by the logged-in user, filled only when IsMe; a key is removed on
        /// first opening, so the read call is made once per load.
        /// </summary>
        private readonly HashSet<int> unread = new HashSet<int>();

        public ReadNotesUC()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Loads the notes for the person (see the class summary).
        /// </summary>
        public void LoadNotes(UserInfo user)
        {
            this.user = user;
            this.RefreshNotes();
        }

        /// <summary>
        /// True for a null person or one whose ContactSys equals the logged-in user's; false when a
        /// person is set but no one is logged in.
        /// </summary>
        private bool IsMe
        {
            get { return this.user == null || (EIOBoardData.DABoard.CurrentUser != null && this.user.ContactSys == EIOBoardData.DABoard.CurrentUser.ContactSys); }
        }

        private void RefreshNotes()
        {
            // Nothing is queried in the designer or before login, which also lets ShowNotes use
            // CurrentUser without a null check.
            if (this.DesignMode || EIOBoardData.DABoard == null || EIOBoardData.DABoard.CurrentUser == null)
                return;
            try
            {
                ArrayList<Item> items = new ArrayList<Item>();
                items.Add(new Item("OrganizationSys", EIOBoardData.DABoard.CurrentUser.OrganizationSys));
                items.Add(new Item("StartDateTime", null));
                items.Add(new Item("EndDateTime", null));
                DataSet ds = EIOBoardData.DABoard.GetContactNotes(items);
                this.notes = ds != null && ds.Tables.Count > 0 ? ds.Tables[0] : null;

                this.unread.Clear();
                if (this.IsMe)
                {
                    DataSet dsUnread = EIOBoardData.DABoard.GetContactNotesUnRead();
                    if (dsUnread != null && dsUnread.Tables.Count > 0)
                        foreach (DataRow row in dsUnread.Tables[0].Rows)
                            this.unread.Add(Convert.ToInt32(row["NoteSys"]));
                }
                this.ShowNotes();
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex);
            }
        }

        private void ShowNotes()
        {
            this.lvNotes.BeginUpdate();
            this.lvNotes.Items.Clear();
            this.txtNote.Clear();
            if (this.notes != null)
            {
                int myContactSys = EIOBoardData.DABoard.CurrentUser.ContactSys;
                foreach (DataRow row in this.notes.Rows)
                {
                    // A reply is listed only to the author of its note, as a note of the replier's.
                    if (row["ParentNoteSys"] != DBNull.Value && !(this.IsMe && this.notes.Select("NoteSys = " + row["ParentNoteSys"] + " AND EnteredByContactSys = " + myContactSys).Length > 0))
                        continue;
                    // After the reply filter, the logged-in user's own notes are skipped, leaving
                    // others' notes and replies to the user's notes; for another person only the
                    // rows that person entered stay. user is never null on that branch, because
                    // IsMe is true for a null user.
                    int from = Convert.ToInt32(row["EnteredByContactSys"]);
                    if (this.IsMe ? from == myContactSys : from != this.user.ContactSys)
                        continue;
                    int noteSys = Convert.ToInt32(row["NoteSys"]);
                    ListViewItem item = new ListViewItem(new string[] {
                        Convert.ToDateTime(row["DateEntered"]).ToString("g"), Convert.ToString(row["EnteredByName"]),
                        FirstLine(Convert.ToString(row["NoteText"])) });
                    item.Tag = row;
                    if (this.unread.Contains(noteSys))
                        item.Font = new Font(this.lvNotes.Font, FontStyle.Bold);
                    this.lvNotes.Items.Add(item);
                }
            }
            this.lvNotes.EndUpdate();
        }

        /// <summary>
        /// Cuts at the first CR or LF and marks the cut, so "Call back\r\nabout rota" gives "Call
        /// back ..."; single-line text comes back unchanged.
        /// </summary>
        private static string FirstLine(string text)
        {
            int end = text.IndexOfAny(new char[] { '\r', '\n' });
            return end < 0 ? text : text.Substring(0, end) + " ...";
        }

        private DataRow SelectedNote
        {
            get { return this.lvNotes.SelectedItems.Count == 1 ? this.lvNotes.SelectedItems[0].Tag as DataRow : null; }
        }

        /// <summary>
        /// Shows the chosen note with its replies and marks it read.
        /// </summary>
        private void lvNotes_SelectedIndexChanged(object sender, EventArgs e)
        {
            DataRow note = this.SelectedNote;
            this.btnReply.Enabled = note != null;
            if (note == null)
            {
                this.txtNote.Clear();
                return;
            }
            int noteSys = Convert.ToInt32(note["NoteSys"]);
            System.Text.StringBuilder text = new System.Text.StringBuilder();
            // Author and short date-time head the note text; then every row whose parent is this
            // note follows after a blank line with a "---" header, whoever wrote it.
            text.AppendFormat("{0}, {1:g}:{2}{3}{2}", note["EnteredByName"], note["DateEntered"], Environment.NewLine, note["NoteText"]);
            foreach (DataRow reply in this.notes.Rows)
            {
                if (reply["ParentNoteSys"] != DBNull.Value && Convert.ToInt32(reply["ParentNoteSys"]) == noteSys)
                    text.AppendFormat("{0}--- {1}, {2:g}:{0}{3}{0}", Environment.NewLine, reply["EnteredByName"], reply["DateEntered"], reply["NoteText"]);
            }
            this.txtNote.Text = text.ToString();

            // Remove is true only while the note is still unread, so the font goes back to the
            // list's own and the server is told once. The unread keys are then fetched again for
            // BDBoard.Reload and ToolStripItemClass.RefreshList. Failures are only traced, so the
            // note stays shown.
            if (this.unread.Remove(noteSys))
            {
                this.lvNotes.SelectedItems[0].Font = this.lvNotes.Font;
                try
                {
                    ArrayList<Item> items = new ArrayList<Item>();
                    items.Add(new Item("NoteSys", noteSys));
                    items.Add(new Item("ContactSys", EIOBoardData.DABoard.CurrentUser.ContactSys));
                    EIOBoardData.DABoard.SetNoteRead(items);
                    BDBoard.Reload(EIOBoardData.DABoard.GetContactNotesUnRead());
                    ToolStripItemClass.RefreshList(false);
                }
                catch (Exception exc)
                {
                    Trace.WriteLine(AdvMessageBoxExt.PrintExceptionRec(exc));
                }
            }
        }

        private void btnReply_Click(object sender, EventArgs e)
        {
            DataRow note = this.SelectedNote;
            string text = this.txtReply.Text.Trim();
            if (note == null || text.Length == 0)
                return;
            try
            {
                ArrayList<Item> items = new ArrayList<Item>();
                items.Add(new Item("NoteText", text));
                items.Add(new Item("OrganizationSys", EIOBoardData.DABoard.CurrentUser.OrganizationSys));
                items.Add(new Item("UserSys", EIOBoardData.DABoard.CurrentUser.UserSys));
                items.Add(new Item("EnteredByContactSys", EIOBoardData.DABoard.CurrentUser.ContactSys));
                items.Add(new Item("PrivateNote", 0));
                // The selected note's key as parent makes this a reply, posted as a non-private
                // note by the logged-in user.
                items.Add(new Item("ParentNoteSys", Convert.ToInt32(note["NoteSys"])));
                EIOBoardData.DABoard.AddContactNote(items);
                this.txtReply.Clear();
                // The reload rebuilds the list, which is how the new reply reaches the thread; the
                // current selection is lost.
                this.RefreshNotes();
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex);
            }
        }

        /// <summary>
        /// Builds the layout in code: the list in the upper split panel, and the read-only thread
        /// box with a reply bar docked at the bottom of the lower one. The bar's Resize handler
        /// right-aligns the buttons and stretches the reply box; at width 600, Refresh sits at x
        /// 528, Reply at x 454 and the box is 448 wide, never less than 50.
        /// </summary>
        private void InitializeComponent()
        {
            this.split = new SplitContainer { Dock = DockStyle.Fill, Orientation = Orientation.Horizontal, SplitterDistance = 160 };
            this.lvNotes = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true, MultiSelect = false, HideSelection = false };
            this.lvNotes.Columns.Add("Date", 120);
            this.lvNotes.Columns.Add("From", 140);
            this.lvNotes.Columns.Add("Note", 400);
            this.lvNotes.SelectedIndexChanged += this.lvNotes_SelectedIndexChanged;
            this.txtNote = new TextBox { Dock = DockStyle.Fill, Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Vertical, BackColor = SystemColors.Window };
            Panel pnlReply = new Panel { Dock = DockStyle.Bottom, Height = 30 };
            this.txtReply = new TextBox { Location = new Point(0, 4), Width = 300, Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right };
            this.btnReply = new Button { Text = "&Reply", Enabled = false, Size = new Size(70, 24), Anchor = AnchorStyles.Top | AnchorStyles.Right };
            this.btnReply.Click += this.btnReply_Click;
            this.btnRefresh = new Button { Text = "Re&fresh", Size = new Size(70, 24), Anchor = AnchorStyles.Top | AnchorStyles.Right };
            this.btnRefresh.Click += (s, e) => this.RefreshNotes();
            pnlReply.Controls.AddRange(new Control[] { this.txtReply, this.btnReply, this.btnRefresh });
            pnlReply.Resize += (s, e) =>
            {
                this.btnRefresh.Location = new Point(pnlReply.Width - 72, 2);
                this.btnReply.Location = new Point(pnlReply.Width - 146, 2);
                this.txtReply.Width = Math.Max(50, pnlReply.Width - 152);
            };
            this.split.Panel1.Controls.Add(this.lvNotes);
            this.split.Panel2.Controls.Add(this.txtNote);
            this.split.Panel2.Controls.Add(pnlReply);
            this.Controls.Add(this.split);
            this.Name = "ReadNotesUC";
            this.Size = new Size(600, 400);
        }
    }
}
