/*
 * Shows, as a two-level checkbox tree, the timecards of a comma-separated set of contacts, and
 * lets the user view, print or delete the checked ones. RefreshData starts bgwContactLastTimeCard,
 * which fetches each contact's latest timecard off the UI thread; CreateTreeGroups then builds one
 * row per contact with a "Loading..." child tagged -1. Checking that placeholder, or Select All,
 * fetches up to 10 older timecards into the shared getContactTimecards DataSet, and AppendChildren
 * turns them into child rows. Checked TimeCardSys values become a "-1,..." string for
 * TimeCardDetailForm or a list for the delete worker. In Create mode the date pickers are filled
 * in from the first contact's last timecard, as the period that follows it.
 */
using CydeDor;
using CydeDor.Properties;
using GlobalLibrary;
using HelperLibrary;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
namespace CydeDor
{
    /// <summary>
    /// This is a user control for create and review time cards.
    /// </summary>
    public class ReviewTimeCardsUC : UserControl
    {
        /// <summary>
        /// Not used inside this control; btnView_Click and btnPrint_Click hand it on to
        /// TimeCardDetailForm unchanged.
        /// </summary>
        private DataRow templateRow;   //When time card is printed and the template is displayed

        public DataRow TemplateRow
        {
            get { return templateRow; }
            set { templateRow = value; }
        }

        /// <summary>
        /// Result of GetContactsLastTimeCard. CreateTreeGroups reads it on the UI thread, so the
        /// worker must finish filling it first.
        /// </summary>
        private DataSet getContactLastTimecard;
        /// <summary>
        /// Holds only the reply from the last TimeCardDelete call; each call in the loop overwrites
        /// it and nothing in this control reads it.
        /// </summary>
        private DataSet deleteTimeCard;
        /// <summary>
        /// Shared buffer between GetContactTimeCards, which fills it on a worker thread, and
        /// AppendChildren, which reads it. Every fetch must complete before the matching
        /// AppendChildren call, because the next fetch replaces it.
        /// </summary>
        private DataSet getContactTimecards;

        private CreateReviewMode _ucCreateReviewMode;
        /// <summary>
        /// The viewing mode.  Create = Create Time Card or Review = Review Time cards.
        /// </summary>
        public CreateReviewMode FormMode
        {
            get { return _ucCreateReviewMode; }
            set { _ucCreateReviewMode = value; }
        }

        private string _selectedContacts;
        /// <summary>
        /// Starts true so the first RefreshDataIfNeeded call always loads data. The
        /// SelectedContacts setter sets it again only when the value really changes.
        /// </summary>
        private bool needRefresh = true;
        /// <summary>
        /// A comma delimited list of people contacts are currently viewing.
        /// </summary>
        public string SelectedContacts
        {
            get { return _selectedContacts; }
            set
            {
                // Assigning the same string again leaves needRefresh alone, so an unchanged
                // selection does not trigger another download.
                if (_selectedContacts == value)
                    return;

                needRefresh = true;
                _selectedContacts = value;
            }
        }

        /// <summary>
        /// Use to determine if date range is being set by getContactsLastTimeCard. This value is to help prevent
        /// any further date range changes.
        /// </summary>
        private bool loadDateRange;
        /// <summary>
        /// Helps to determine if date range has been setup by resuable function GetContactTimeCard.
        /// </summary>
        private DateTime fromDate;
        /// <summary>
        /// Helps determine date range has been setup by reusable function GetContacTimeCard.
        /// </summary>
        private DateTime endDate;
        /// <summary>
        /// Cached by GetSelectedTimecards and read right after it by btnView_Click and
        /// btnPrint_Click.
        /// </summary>
        private string selectedTimeCards;
        /// <summary>
        /// True from the Select All click until its worker completes. It stops
        /// tlvReviewTimecard_ItemChecked from starting bgwTimeCards for each placeholder the worker
        /// checks, because that worker loads the children itself.
        /// </summary>
        private bool selectAll;
        /// <summary>
        /// Only the date part of the picker, so a time of day picked up from DateTime.Now or from a
        /// timecard never reaches callers.
        /// </summary>
        public DateTime TimecardStartDate
        {
            get { return dtStartDate.Value.Date; }
        }
        public DateTime TimecardEndDate
        {
            get { return dtEndDate.Value.Date; }
        }
        /// <summary>
        /// Snapshot of the end picker taken in Load or by the Show button, not the live picker. It
        /// is what GetContactTimeCards sends in Review mode.
        /// </summary>
        public DateTime ToDate
        {
            get { return endDate; }
        }
        /// <summary>
        /// Snapshot of the start picker, set at the same two moments as ToDate.
        /// </summary>
        public DateTime FromDate
        {
            get { return fromDate; }
        }

        public string SelectedTimeCards
        {
            get { return selectedTimeCards; }
            set { selectedTimeCards = value; }
        }
        /// <summary>
        /// Constructor to create a new time card.
        /// </summary>
        public ReviewTimeCardsUC()
        {
            // The image list order is a rule: index 0 (calendar clock) is used by timecard rows
            // and index 1 (find people) by contact rows in CreateTreeGroups and AppendChildren.
            InitializeComponent();
            // The designer and a session with no settings get the bare layout only.
            if (DesignMode || EIOBoardData.DASettings == null)
                return;
            btnView.Image = ResourcesEx.CalendarClock16;
            ilContactImage.Images.Add(ResourcesEx.CalendarClock16);
            ilContactImage.Images.Add(ResourcesEx.FindPeople16);
            // Hands the child controls and the shortcut handler to EIOBoardData.SubscribeEvent.
            EIOBoardData.SubscribeEvent(Controls, ReviewTimeCardsUC_KeyUp, true);
        }
        /// <summary>
        /// Lets a host call this on every show without reloading each time; only a new contact list
        /// since the last call causes a reload.
        /// </summary>
        public void RefreshDataIfNeeded()
        {
            if (needRefresh)
                RefreshData();
            // The flag is cleared after any call, including one where RefreshData stopped at its
            // login check.
            needRefresh = false;
        }

        /// <summary>
        /// Download the required data.
        /// </summary>
        public void RefreshData()
        {
            // The status text is set before the login check, so it is shown even when the method
            // stops there.
            EIOBoardData.ManagerThread.StatusMessage = "Downloading timecards data ...";
            if (!EIOBoardData.IsLoggedIn())
            {
                AdvMessageBoxExt.Show("You must log on first.");

                return;
            }
            // In Create mode the date range comes from the last timecard, so the Show button,
            // which rereads the pickers, is hidden.
            if (FormMode == CreateReviewMode.Create)
                btnShow.Visible = false;
            // The tree is emptied at once; it is rebuilt only when bgwContactLastTimeCard
            // completes.
            tlvReviewTimecard.Items.Clear();
            // A refresh requested while a load is running is dropped rather than queued, because
            // RunWorkerAsync on a busy worker throws.
            if (!bgwContactLastTimeCard.IsBusy)
                bgwContactLastTimeCard.RunWorkerAsync();

        }

        /// <summary>
        /// Initialization of controls.
        /// </summary> 
        private void ReviewTimeCardsUC_Load(object sender, EventArgs e)
        {
            if (DesignMode || EIOBoardData.DASettings == null)
                return;

            // Review mode opens on the month ending today; for example, today the 15th of March
            // gives the 15th of February to the 15th of March.
            if (FormMode == CreateReviewMode.Review)
            {
                dtEndDate.Value = DateTime.Today;
                dtStartDate.Value = dtEndDate.Value.AddMonths(-1);
            }

            // Delete stays usable when either the own-card or the other-card delete permission is
            // granted; what may actually be deleted is left to the service call.
            btnDelete.Enabled = EIOBoardData.DABoard.CheckSecurityObject(SecurityObject.TimeCardDeleteOther)
             || EIOBoardData.DABoard.CheckSecurityObject(SecurityObject.TimeCardDeleteOwn);
            if (FormMode == CreateReviewMode.Create)
            {
                lblReviewTimecards.Text = "Pay Period";
                lblDescription.Text = "Most recent 10 timecards per contact are" +
                                    "\ndisplayed to help you chose your pay period.";
            }
            // These snapshots are what GetContactTimeCards sends in Review mode until the Show
            // button takes new ones.
            fromDate = dtStartDate.Value;
            endDate = dtEndDate.Value;
        }

        /// <summary>
        /// Gets the last timecard for each contact
        /// </summary>
        public void GetContactsLastTimeCard()
        {
            // An empty or null contact list leaves the previous DataSet in place and makes no
            // service call.
            if (SelectedContacts == null || SelectedContacts.Length == 0)
                return;
            
            ArrayList<Item> parameters = new ArrayList<Item>();
            parameters.Add(new Item("OrganizationSys", EIOBoardData.DABoard.CurrentUser.OrganizationSys));
            parameters.Add(new Item("StrContactSys", SelectedContacts));
            
            getContactLastTimecard = EIOBoardData.DABoard.GetContactLastTimeCard(parameters);
            if (getContactLastTimecard == null)
                return;

            // Adds a computed column OrderedFirstLastName that CreateTreeGroups uses as the
            // display name. With last-name ordering a row shows "LastName, FirstName", otherwise
            // "FirstName LastName". When only one name column exists, that column is used alone.
            // When neither exists, no column is added and CreateTreeGroups shows no rows at all.
            if (getContactLastTimecard.Tables[0].Columns.Contains("LastName") &&
                    getContactLastTimecard.Tables[0].Columns.Contains("FirstName"))
            {
                if (CydeDor.DataAccess.DACompanySettings.Settings.SortOrder == NameOrder.LastName)
                    getContactLastTimecard.Tables[0].Columns.Add(new DataColumn("OrderedFirstLastName", (typeof(string)),
                             "LastName+', '+FirstName"));
                else
                    getContactLastTimecard.Tables[0].Columns.Add(new DataColumn("OrderedFirstLastName", (typeof(string)),
                             "FirstName+' '+LastName"));
            }
            else if (getContactLastTimecard.Tables[0].Columns.Contains("LastName"))
                getContactLastTimecard.Tables[0].Columns.Add(new DataColumn("OrderedFirstLastName", (typeof(string)),
                             "LastName"));
            else if (getContactLastTimecard.Tables[0].Columns.Contains("FirstName"))
                getContactLastTimecard.Tables[0].Columns.Add(new DataColumn("OrderedFirstLastName", (typeof(string)),
                             "FirstName"));
        }

        /// <summary>
        /// Subroutine to help create the tree groups
        /// </summary>
        private void CreateTreeGroups()
        {
            // Reset so that, in Create mode, the first contact row that has a timecard sets the
            // date pickers and later rows do not.
            loadDateRange = false;
            if (getContactLastTimecard == null || getContactLastTimecard.Tables[0].Rows.Count == 0)
                    AdvMessageBoxExt.Show("\nNone of selected contact(s) has timecard.", "Workplace Info", AdvMessageBoxIcon.Information);
            // The message above does not stop the method; an empty table simply runs no loop
            // passes.
            if (SelectedContacts != null && getContactLastTimecard != null)
            {
                for (int i = 0; i < getContactLastTimecard.Tables[0].Rows.Count; i++)
                {

                    // Rows are added only when GetContactsLastTimeCard could build the
                    // display-name column.
                    if (getContactLastTimecard.Tables[0].Columns.Contains("OrderedFirstLastName"))
                    {
                        TreeListViewItem contactItem = new TreeListViewItem();
                        // Index 1 is the people icon added second in the constructor.
                        contactItem.ImageIndex = 1;
                        // A contact with no timecard gets a text-only row with a null Tag.
                        // tlvReviewTimecard_ItemChecked relies on that null Tag to keep such rows
                        // from being checked.
                        if (!(getContactLastTimecard.Tables[0].Columns.Contains("TimeCardSys")) ||
                           getContactLastTimecard.Tables[0].Rows[i]["TimeCardSys"] == null ||
                           getContactLastTimecard.Tables[0].Rows[i]["TimeCardSys"] is DBNull)
                        {
                            contactItem.Text = Convert.ToString(getContactLastTimecard.Tables[0].Rows[i]["OrderedFirstLastName"]) +
                                " has no previous timecards";
                        }
                        else
                        {

                            // This local endDate hides the endDate field; the field used by
                            // GetContactTimeCards is not changed here.
                            DateTime endDate = Convert.ToDateTime(getContactLastTimecard.Tables[0].Rows[i]["EndDate"]);

                            DateTime startDate = Convert.ToDateTime(getContactLastTimecard.Tables[0].Rows[i]["StartDate"]);
                            // The contact row's Tag holds ContactSys. bgwTimeCards_DoWork and the
                            // Select All worker read it back to fetch the contact's other
                            // timecards.
                            contactItem.Tag = getContactLastTimecard.Tables[0].Rows[i]["ContactSys"];
                            contactItem.Text = Convert.ToString(getContactLastTimecard.Tables[0].Rows[i]["OrderedFirstLastName"]) +
                                            "'s Last Timecard  - " + startDate.ToString(Global.DateEBFormat);
                            // This becomes SubItems[1]. Its Tag holds the last TimeCardSys, which
                            // btnDelete_Click, GetSelectedTimecards and AppendChildren read when
                            // the contact row itself stands for that timecard.
                            TreeListViewItem.ListViewSubItem itemEndDate = new TreeListViewItem.ListViewSubItem(contactItem,
                                                       endDate.ToString(Global.DateEBFormat));
                            itemEndDate.Tag = getContactLastTimecard.Tables[0].Rows[i]["TimeCardSys"];
                            TreeListViewItem.ListViewSubItem itemDateCreated = new TreeListViewItem.ListViewSubItem(contactItem,
                                                       Convert.ToDateTime(getContactLastTimecard.Tables[0].Rows[i]["DateCreated"])
                                                       .ToString(Global.DateEBFormat));
                            TreeListViewItem.ListViewSubItem itemCreatedBy = new TreeListViewItem.ListViewSubItem(contactItem,
                                                getContactLastTimecard.Tables[0].Rows[i]["CreatedByName"].ToString());
                            // Proposes the next pay period with the same length as the last one.
                            // For example, a last timecard from the 1st to the 14th gives a start
                            // of the 15th and an end of the 15th plus 13 days, the 28th.
                            if (FormMode == CreateReviewMode.Create && !loadDateRange)
                            {
                                loadDateRange = true;
                                 dtStartDate.Value = endDate.AddDays(1);
                                dtEndDate.Value = dtStartDate.Value + (endDate - startDate);
                            }
                            contactItem.SubItems.Add(itemEndDate);
                            contactItem.SubItems.Add(itemDateCreated);
                            contactItem.SubItems.Add(itemCreatedBy);
                            // Placeholder child with the calendar icon and Tag -1. Checking it is
                            // what starts loading the contact's real timecards, and the Select All
                            // worker uses its -1 Tag to tell that nothing has been loaded yet.
                            TreeListViewItem dummyTimeCard = new TreeListViewItem("Loading...", 0);
                            contactItem.Items.Add(dummyTimeCard);
                            dummyTimeCard.Tag = -1;
                        }
                        tlvReviewTimecard.Items.Add(contactItem);
                    }
                }
            }
        }

        /// <summary>
        /// Subroutine to HELP get the time cards for selected contact.
        /// </summary>
        public void GetContactTimeCards(int ContactSys)
        {
            ArrayList<Item> listParams = new ArrayList<Item>();
            listParams.Add(new Item("OrganizationSys", EIOBoardData.DABoard.CurrentUser.OrganizationSys));
            listParams.Add(new Item("ContactSys", ContactSys));
            listParams.Add(new Item("TimeCardSys", -1));
            
            // Review mode filters by the snapshot range from Load or the Show button. Create mode
            // sends null dates, so the service is asked for the latest records without a range.
            if (FormMode == CreateReviewMode.Review)
            {
                listParams.Add(new Item("StartDate", fromDate));
                listParams.Add(new Item("EndDate", endDate));
            }
            else if (FormMode == CreateReviewMode.Create)
            {
                listParams.Add(new Item("StartDate", DBNull.Value));
                listParams.Add(new Item("EndDate", DBNull.Value));
            }
            // Caps each contact at 10 timecards, matching the text of lblDescription.
            listParams.Add(new Item("MaxRecord", 10));
            getContactTimecards = EIOBoardData.DABoard.GetTimeCards(listParams);
        }

        /// <summary>
        /// A function to help validate dates.
        /// </summary>
        public bool ValidateDate()
        {
            if (dtStartDate.Value.Date > dtEndDate.Value.Date)
            {
                AdvMessageBoxExt.Show("Please select valid date.", "Workplace Error", AdvMessageBoxIcon.Error);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Special validation to validate user control.
        /// </summary>
        public bool ValidateUserControl()
        {
            // Create mode needs no checked timecard, so it always passes.
            if (FormMode == CreateReviewMode.Create)
                return true;
            // Review mode passes as soon as any contact row or child row is checked, and shows a
            // message only when none is.
            for (int i = 0; i < tlvReviewTimecard.Items.Count; i++)
            {
                if (tlvReviewTimecard.Items[i].Checked)
                    return true;
                for (int j = 0; j < tlvReviewTimecard.Items[i].Items.Count; j++)
                {
                    if (tlvReviewTimecard.Items[i].Items[j].Checked)
                        return true;
                }

            }
            AdvMessageBoxExt.Show("\nPlease select a timecard.", "Workplace Info", AdvMessageBoxIcon.Information);
            return false;
        }

        /// <summary>
        /// An event to keep track of the status of check boxes.  Using selectAll to reduce event been called in check all.
        /// </summary>
        private void tlvReviewTimecard_ItemChecked(object sender, ItemCheckedEventArgs e)
        {
            try
            {
                // The cast assumes every item in this list is a TreeListViewItem, which holds for
                // the items built in this control.
                TreeListViewItem tlvItem = (TreeListViewItem)e.Item;
            // A contact with no timecards has a null Tag; checking it is undone at once so it can
            // never be collected for view, print or delete.
            if (tlvItem.Level == 0 && tlvItem.Tag == null && tlvItem.Checked)
                    tlvItem.Checked = false;
            // Only the "Loading..." placeholder has Tag -1. Checking it starts bgwTimeCards with
            // the contact row, unless Select All is running and loads the children itself. A
            // second start while the worker is busy throws and ends in the catch below, which
            // re-enables the control.
            if (!selectAll && tlvItem.Level == 1 && tlvItem.Tag.Equals(-1))
            {
                    HandleControls(true);
                    bgwTimeCards.RunWorkerAsync(tlvItem.Parent);
                }
            }

            catch (Exception exception)
            {
                HandleControls(false);
                AdvMessageBoxExt.Show(exception);
            }
        }

        /// <summary>
        /// Disables the whole control and shows the wait cursor while a worker runs, so the tree
        /// cannot change under it. Passing false undoes both.
        /// </summary>
        private void HandleControls(bool IsBusy)
        {
            if (IsBusy)
            {
                this.Enabled = false;
                this.UseWaitCursor = true;
            }
            else
            {
                this.Enabled = true;
                this.UseWaitCursor = false;
            }
        }
        /// <summary>
        /// An event to permanently delete timeCards <see cref="GetContactTimeCards"/> data from data.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            try
            {
                HandleControls(true);
                List<int> getTimeCardSys = new List<int>();
                // A checked contact row contributes the TimeCardSys of its last timecard from
                // SubItems[1]; checked child rows contribute their own Tag.
                for (int i = 0; i < tlvReviewTimecard.Items.Count; i++)
                {
                    if (tlvReviewTimecard.Items[i].Checked)
                    {
                        int timeCardSys = Convert.ToInt32(tlvReviewTimecard.Items[i].SubItems[1].Tag);
                        getTimeCardSys.Add(timeCardSys);
                    }
                    for (int j = 0; j < tlvReviewTimecard.Items[i].Items.Count; j++)
                    {
                        if (tlvReviewTimecard.Items[i].Items[j].Checked)
                        {
                            int timeCardSys = Convert.ToInt32(tlvReviewTimecard.Items[i].Items[j].Tag);
                            getTimeCardSys.Add(timeCardSys);
                        }
                    }
                }
                if (getTimeCardSys.Count == 0)
                {
                    AdvMessageBoxExt.Show("\nPlease select a timecard.", "Workplace Error", AdvMessageBoxIcon.Error);
                    return;
                }
                // No is the default button, so pressing Enter does not delete.
                if (MessageBox.Show("Are you sure you want to delete all selected time cards?", "Workplace Question", MessageBoxButtons.YesNo,
                                MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
                    return;
                // The deletion runs in the background; the finally below re-enables the control as
                // soon as the worker has been started.
                bgwDeleteTimeCards.RunWorkerAsync(getTimeCardSys);

            }
            catch (Exception exception)
            {
                AdvMessageBoxExt.Show(exception);
            }
            finally
            {
                HandleControls(false);
            }
        }

        private void bgwContactLastTimeCard_DoWork(object sender, DoWorkEventArgs e)
        {
            // Runs the fetch when logged in or when the session only reports a lost connection;
            // otherwise it returns without setting Cancel, and the completed handler still builds
            // the tree from whatever DataSet is already held.
            if (!EIOBoardData.IsLoggedIn() && EIOBoardData.SessionStatus != ApplicationSessionStatus.ConnectionLost)
                return;

            try
            {
                GetContactsLastTimeCard();
            }
            catch (Exception exception)
            {
                AdvMessageBoxExt.Show(exception);
                // Cancel tells the completed handler to skip building the tree.
                e.Cancel = true;
            }
        }

        private void bgwContactLastTimeCard_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {

                //If not handled or disposed of, breaks designer.
                if (e.Cancelled || !this.IsHandleCreated || this.IsDisposed)
                    return;

                // When raised off the UI thread, the handler reposts itself to the UI thread and
                // returns at once.
                if (this.InvokeRequired)
                {
                    BeginInvoke(new MethodInvoker(() => { bgwContactLastTimeCard_RunWorkerCompleted(sender, e); }));

                    return;
                }

                // The tree is built only here on the UI thread, after GetContactsLastTimeCard has
                // finished with the shared DataSet.
                CreateTreeGroups();
            }
            catch (Exception exception)
            {
                AdvMessageBoxExt.Show(exception);
            }
            finally
            {
                HandleControls(false);
            }
        }


        /// <summary>
        /// An event to refresh all controls when button show is clicked based on user input.
        /// </summary>
        private void btnShow_Click(object sender, EventArgs e)
        {
            // Compares full date and time values, unlike ValidateDate.
            if (dtStartDate.Value > dtEndDate.Value)
            {
                AdvMessageBoxExt.Show("Please select valid date.");
                return;
            }
            // Takes the snapshots that GetContactTimeCards sends in Review mode; children loaded
            // later use these dates until the next Show.
            fromDate = dtStartDate.Value;
            endDate = dtEndDate.Value;
            tlvReviewTimecard.Items.Clear();

            RefreshData();
        }

        /// <summary>
        /// Button one week for contact date.
        /// </summary>
        private void btnOneWeek_Click(object sender, EventArgs e)
        {
            // Six days gives a seven-day inclusive range; for example, a start on Monday the 1st
            // gives an end on Sunday the 7th.
            dtEndDate.Value = dtStartDate.Value.AddDays(6);
        }

        /// <summary>
        /// Button two week for contact date
        /// </summary>
        private void btnTwoWeek_Click(object sender, EventArgs e)
        {
            // Thirteen days gives a fourteen-day inclusive range, the 1st to the 14th for a start
            // on the 1st.
            dtEndDate.Value = dtStartDate.Value.AddDays(13);
        }
 
        /// <summary>
        /// A function that returns the selected timecards as a comma delimited string.
        /// </summary>
        public string GetSelectedTimecards()
        {
            // Starting with "-1" means the string is never empty. With nothing checked it stays
            // "-1" (length 2), which callers test for. A checked contact row whose last timecard
            // is 57 plus a checked child 42 gives "-1,57,42".
            StringBuilder builder = new StringBuilder("-1");
            
            for (int i = 0; i < tlvReviewTimecard.Items.Count; i++)
            {
                if (tlvReviewTimecard.Items[i].Checked)
                {
                    builder.Append(',');
                    builder.Append(tlvReviewTimecard.Items[i].SubItems[1].Tag);
                }
                for (int j = 0; j < tlvReviewTimecard.Items[i].Items.Count; j++)
                {
                    if (tlvReviewTimecard.Items[i].Items[j].Checked)
                    {
                        builder.Append(',');
                        builder.Append(tlvReviewTimecard.Items[i].Items[j].Tag);
                    }
                }
            }
            SelectedTimeCards = builder.ToString();
            return selectedTimeCards;
        }

        /// <summary>
        /// A button for Form TimeCardDetail form load data.
        /// </summary>
        private void btnView_Click(object sender, EventArgs e)
        {
            try
            {
                GetSelectedTimecards();
                // Length 2 is exactly the bare "-1" seed, meaning nothing was checked.
                if (selectedTimeCards.Length == 2)
                {
                    AdvMessageBoxExt.Show("\nPlease select a timecard.", "Workplace Error", AdvMessageBoxIcon.Error);
                    return;
                }
                if (selectedTimeCards.Length != 2)
                {
                    // The detail form opens modeless, so several can be open at once.
                    TimeCardDetailForm frm = new TimeCardDetailForm();
                    frm.TimeCardSys = SelectedTimeCards;
                    frm.TemplateRow = this.TemplateRow;
                    frm.Show();

                }
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex, "Error in Deleting TimeCard.");
            }
        }

        /// <summary>
        /// A button for form TimeCardDetailForm class print load. Use <see cref="GetSelectedTimecards"/>
        /// </summary>
        private void btnPrint_Click(object sender, EventArgs e)
        {
            try
            {
                GetSelectedTimecards();
                if (selectedTimeCards.Length == 2)
                {
                    AdvMessageBoxExt.Show("\nPlease select a timecard.", "Workplace Error", AdvMessageBoxIcon.Error);
                    return;
                }
                // The form is built with true and only LoadData is called; it is never shown from
                // here.
                TimeCardDetailForm frm = new TimeCardDetailForm(true);
                // Builds the same string a second time; the selection has not changed since the
                // check above.
                frm.TimeCardSys = GetSelectedTimecards();
                frm.TemplateRow = this.TemplateRow;
                frm.LoadData();
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex, "Error in Deleting TimeCard.");
            }
        }

        private void bgwTimeCards_DoWork(object sender, DoWorkEventArgs e)
        {
            if (!EIOBoardData.IsLoggedIn() && EIOBoardData.SessionStatus != ApplicationSessionStatus.ConnectionLost)
                return;

            try
            {
                // Reads the contact row's Tag through Invoke because a tree item must be read on
                // the UI thread.
                int ContactSys = Convert.ToInt32(Invoke(new InterfaceInvoker(() =>
                (((TreeListViewItem)e.Argument).Tag))));

                GetContactTimeCards(ContactSys);
                // The contact row travels back through e.Result so the completed handler knows
                // which row to fill.
                e.Result = e.Argument;

            }
            catch (Exception exception)
            {
                AdvMessageBoxExt.Show(exception, "Error in loading contact timeCard.");
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Delegate to syncrhonize child items.
        /// </summary>
        private void AppendChildren(int index)
        {
            tlvReviewTimecard.Items[index].Items.Clear();
            AppendChildren(tlvReviewTimecard.Items[index]);
        }
        /// <summary>
        /// A reusable subroutine to set the child items of the parent.
        /// </summary>
    
     private void AppendChildren(TreeListViewItem parent)
        {
            if (getContactTimecards != null)
            {
                for (int i = 0; i < getContactTimecards.Tables[0].Rows.Count; i++)
                {
                    object timeCardSys = getContactTimecards.Tables[0].Rows[i]["TimeCardSys"];
                    // Skips the timecard already shown by the contact row itself, whose id sits in
                    // SubItems[1].Tag. Out of 10 fetched rows, a match leaves 9 children.
                    if (!(parent.SubItems[1].Tag.Equals(timeCardSys)))
                    {
                        TreeListViewItem item = new TreeListViewItem(Convert.ToDateTime(getContactTimecards.Tables[0].Rows[i]["StartDate"])
                            .ToString(Global.DateEBFormat));
                        // Each child's Tag holds its TimeCardSys, which GetSelectedTimecards and
                        // btnDelete_Click collect.
                        item.Tag = timeCardSys;
                        item.ImageIndex = 0;
                        parent.Items.Add(item);
                        TreeListViewItem.ListViewSubItem itemEndDate = new TreeListViewItem.ListViewSubItem(
                                                                     parent,
                                                                         Convert.ToDateTime(getContactTimecards.Tables[0]
                                                                         .Rows[i]["EndDate"]).ToString(Global.DateEBFormat));

                        TreeListViewItem.ListViewSubItem itemCreatedDate = new TreeListViewItem.ListViewSubItem(
                                                                     parent, Convert.ToDateTime(
                                                                        getContactTimecards.Tables[0]
                                                                        .Rows[i]["DateCreated"])
                                                                        .ToString(Global.DateEBFormat));

                        TreeListViewItem.ListViewSubItem itemCreatedBy = new TreeListViewItem.ListViewSubItem(
                                                                  parent,
                                                                       getContactTimecards.Tables[0].Rows[i]["CreatedByName"].ToString());

                        item.SubItems.Add(itemEndDate);
                        item.SubItems.Add(itemCreatedDate);
                        item.SubItems.Add(itemCreatedBy);

                    }
                }
            }
        }

        /// <summary>
        /// The handle check comes first, so a worker that ends after the control is gone does no UI
        /// work.
        /// </summary>
        private void bgwTimeCards_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            //If done after form is closed, it breaks the tlvReviewtimeCards.items[0].Remove();
            if (!this.IsHandleCreated || this.IsDisposed)
                    return;
            try
            {
                // Reposts to the UI thread and returns; the finally below is guarded so only the
                // reposted call re-enables the control.
                if (this.InvokeRequired)
                {
                    BeginInvoke(new MethodInvoker(() => { bgwTimeCards_RunWorkerCompleted(sender, e); }));

                    return;
                }
                // A failed fetch keeps the "Loading..." placeholder, so checking it again retries.
                if (e.Cancelled)
                    return;
                TreeListViewItem parentItem = (TreeListViewItem)e.Result;
                // Removes the placeholder before adding the real rows, so the -1 Tag is gone once
                // loading succeeds.
                parentItem.Items.Clear();
                AppendChildren(parentItem);
                parentItem.Focused = true;
            }
            catch (Exception exception)
            {
               AdvMessageBoxExt.Show(exception);
            }
            finally
            {
                //Standard .Net code some times invoke is requried and some times not.
                //This code has many side effects depending on time waiting for web service.
               if (!this.InvokeRequired)
                {
                    HandleControls(false);
                    tlvReviewTimecard.Focus();
                }
            }
        }

        private void bgwDeleteTimeCards_DoWork(object sender, DoWorkEventArgs e)
        {
            if (!EIOBoardData.IsLoggedIn() && EIOBoardData.SessionStatus != ApplicationSessionStatus.ConnectionLost)
                return;

            // The list built by btnDelete_Click; the ids are deleted one at a time, in the order
            // they were collected.
            List<int> lstTimecardSys = (List<int>)e.Argument;

            try
            {
                for (int i = 0; i < lstTimecardSys.Count; i++)
                {
                    int timeCardSys = lstTimecardSys[i];
                    ArrayList<Item> parameters = new ArrayList<Item>();
                    parameters.Add(new Item("lngTimeCardSys", timeCardSys));
                    parameters.Add(new Item("lngUserSys", EIOBoardData.DABoard.CurrentUser.UserSys));

                    // One service call per timecard. An exception stops the loop, so ids after the
                    // failing one are not attempted, and the ones before stay deleted.
                    deleteTimeCard = EIOBoardData.DABoard.TimeCardDelete(parameters);
                     
                }
                
            }
            catch (Exception exception)
            {
                AdvMessageBoxExt.Show(exception, "Error in Deleting TimeCard.");
                // Cancel makes the completed handler skip the refresh.
                e.Cancel = true;
            }
        }

        private void bgwDeleteTimeCards_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            //If done after form is closed, it breaks the tlvReviewtimeCards.items[0].Remove();
            if (e.Cancelled || !this.IsHandleCreated || this.IsDisposed)
                    return;
            try
            {
                if (this.InvokeRequired)
                {
                    BeginInvoke(new MethodInvoker(() => { bgwDeleteTimeCards_RunWorkerCompleted(sender, e); }));

                    return;
                }
                // Rebuilds the whole tree from the service so deleted timecards disappear; the
                // placeholders of every contact are recreated.
                RefreshData();
            }
            catch (Exception exception)
            {
                AdvMessageBoxExt.Show(exception);
            }
            finally
            {
                if (!this.InvokeRequired)
                    HandleControls(false);
            }
        }

        /// <summary>
        /// Delegate to get the values (int) tag of item data to be passed in the Treelsit View Item.
        /// </summary>
        private object GetTagofParentItem(int index)
        {
            return tlvReviewTimecard.Items[index].Tag;
        }

        /// <summary>
        /// Delegate to get the value (int) tag of the child item object to be passed in the Treelist view item.
        /// </summary>
        private object GetTagofItemChild(int index)
        {
            if (tlvReviewTimecard.Items[index].Items.Count > 0)
                return tlvReviewTimecard.Items[index].Items[0].Tag;
            return null;
        }

        /// <summary>
        /// Get total items level 0 parent.
        /// </summary>
        private int GetTreeListViewItemsCount()
        {
            return tlvReviewTimecard.Items.Count;
        }

        /// <summary>
        /// Get level 1 children.
        /// </summary>
        private object GetTreeListViewItemsCountLevel1(int parent)
        {
            return tlvReviewTimecard.Items[parent].Items.Count;
        }
        /// <summary>
        /// Check the parent of child tree item.
        /// </summary>
        private void CheckTreeItem(int parentLevel, int? childLevel)
        {
            if (childLevel == null)
                tlvReviewTimecard.Items[parentLevel].Checked = true; //Set parent to be checked >=> 0.
            else
                tlvReviewTimecard.Items[parentLevel].Items[childLevel.Value].Checked = true;
        }

        /// <summary>
        /// A background worker to dispatch delegation of multiple Invoke commands.
        /// </summary>
        private void backgroundWorkerGetAllTimecards_DoWork(object sender, DoWorkEventArgs e)
        {
            if (!EIOBoardData.IsLoggedIn() && EIOBoardData.SessionStatus != ApplicationSessionStatus.ConnectionLost)
                return;

            // The row count is read once; the loop assumes the tree is not rebuilt while it runs,
            // which the disabled control keeps users from doing.
            int parentCount = (int)this.Invoke(new ReturnsIntValue(GetTreeListViewItemsCount));
            for (int i = 0; i < parentCount; i++)
            {
                //Sets the parent to be checked >=> 0
                this.Invoke(new TakesTwoIntParams(CheckTreeItem), new object[] { i, null});
                //This the contact Sys
                int contact = Convert.ToInt32(this.Invoke(new TakesOneIntParam(GetTagofParentItem), new object[] { i }));
                
                // A contact without timecards has no children, so tag is null and no fetch
                // happens. Its Tag is null too, which Convert.ToInt32 turns into 0 above without
                // error. Its checked state is undone by the ItemChecked handler.
                object tag = this.Invoke(new TakesOneIntParam(GetTagofItemChild), new object[] { i });
                //This is time card sys. If it is -1 means no child data and will get new contact time cards.  If 
                //it is > 0 then means the time card sys is already there and there is no need to download the data again.
                if (tag != null && Convert.ToInt32(tag) == -1)
                {
                    // Fetches here instead of through bgwTimeCards; selectAll stops ItemChecked
                    // from starting that worker for the same rows.
                    GetContactTimeCards(contact);
                    this.Invoke(new TakesOneIntParamReturnVoid(AppendChildren), new object[] {i});

                }
                // Counted after any reload, so the newly loaded children are the ones checked.
                int childrenCount =
                    (int)this.Invoke(new TakesOneIntParam(GetTreeListViewItemsCountLevel1), new object[] { i });
                for (int j = 0; j < childrenCount; j++)
                {
                    this.Invoke(new TakesTwoIntParams(CheckTreeItem), new object[] {i, j});
                }
            }
        }

        /// <summary>
        /// A background worker to dispatch on background thread.
        /// </summary>
        private void backgroundWorkerGetAllTimecards_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            //If not handled or disposed of, breaks designer.
            if (e.Cancelled || !this.IsHandleCreated || this.IsDisposed)
                return;

            try
            {
                // Reposts to the UI thread when needed; the reposted call does the cleanup.
                if (this.InvokeRequired)
                {
                    BeginInvoke(new MethodInvoker(() => { backgroundWorkerGetAllTimecards_RunWorkerCompleted(sender, e); }));

                    return;
                }
                if (e.Error != null)
                    AdvMessageBoxExt.Show(e.Error);
                HandleControls(false);
                // Cleared only after the worker ends, so checks made while it ran did not start
                // further loads.
                selectAll = false;
            }
            catch (Exception exception)
            {
               AdvMessageBoxExt.Show(exception);
            }
        }

        private void btnDeselectAll_Click(object sender, EventArgs e)
        {
            try
            {
                // Unchecks every row at both levels; no data is fetched or removed.
                for (int i = 0; i < tlvReviewTimecard.Items.Count; i++)
                {
                    tlvReviewTimecard.Items[i].Checked = false;
                    for (int j = 0; j < tlvReviewTimecard.Items[i].Items.Count; j++)
                    {
                        tlvReviewTimecard.Items[i].Items[j].Checked = false;
                    }
                }
            }
            catch (Exception exception)
            {
                AdvMessageBoxExt.Show(exception);
            }
        }

        /// <summary>
        /// A click button to select all tree items.  Uses a background worker because the functions uses a service call
        /// to receive the information.
        /// </summary>
        private void btnSelectAll_Click(object sender, EventArgs e)
        {
            try
            {
                // Set before the worker starts so the ItemChecked events it triggers see it.
                selectAll = true;
                HandleControls(true);
                // A second click while the worker runs does nothing more, but the control has
                // already been disabled again by HandleControls above.
                if (!backgroundWorkerGetAllTimecards.IsBusy)
                    backgroundWorkerGetAllTimecards.RunWorkerAsync();

            }
            catch (Exception exception)
            {
                AdvMessageBoxExt.Show(exception);
            }
        }

        /// <summary>
        /// Process key table and keyboard shortcuts.
        /// </summary>
        private void ReviewTimeCardsUC_KeyUp(object sender, KeyEventArgs e)
        {
            try
            {
                // Stops a key that some other handler has already handled from firing a button a
                // second time.
                if (e.Handled)
                    return;
                // Ctrl+P prints, F5 reloads and Delete deletes, each only while its button is both
                // enabled and visible; so F5 does nothing in Create mode, where Show is hidden.
                if (e.KeyCode == Keys.P && e.Control && btnPrint.Enabled && btnPrint.Visible)
                    btnPrint_Click(sender, e);
                else if (e.KeyCode == Keys.F5 && btnShow.Enabled && btnShow.Visible)
                    btnShow_Click(sender, e);
                else if (e.KeyCode == Keys.Delete && btnDelete.Enabled && btnDelete.Visible)
                   btnDelete_Click(sender, e);
                else 
                return;
                // Reached only for a shortcut that ran; other keys return above with Handled
                // unchanged.
                e.Handled = true;
              }
            catch (Exception exception)
            {
                AdvMessageBoxExt.Show(exception);
            }
        }

        /// <summary>
        /// Does nothing; the designer wires it to the label's Click event.
        /// </summary>
        private void lblDescription_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Delegate signatures for the helper methods the Select All worker calls through Invoke.
        /// TakesOneIntParam returns object so one type serves both tag reads and the child count.
        /// </summary>
        private delegate int ReturnsIntValue();
        private delegate object TakesOneIntParam(int index);
        private delegate void TakesOneIntParamReturnVoid(int index);
        private delegate void TakesTwoIntParams(int parentLevel, int? childLevel);

        #region Component Designer generated code

        private IContainer components;
        private Panel flowLayoutPanel1;
        private Label lblRange;
        private Button btnOneWeek;
        private Button btnTwoWeek;
        private DateTimePicker dtStartDate;
        private Label lblTo;
        private DateTimePicker dtEndDate;
        private Button btnShow;
        /// <summary>
        /// Column order is a rule: column 0 holds the row text, and SubItems 1 to 3 are end date,
        /// create date and created by. SubItems[1].Tag of a contact row carries its last
        /// TimeCardSys.
        /// </summary>
        private TreeListView tlvReviewTimecard;
        private Label lblReviewTimecards;
        private Button btnDelete;
        private Button btnView;
        private Button btnPrint;
        private ColumnHeader tlvColContactname;
        private ColumnHeader tlvColEnddate;
        private ColumnHeader tlvColCreatedDate;
        private ColumnHeader tlvColCreatedBy;
        private ImageList ilContactImage;
        private Panel pnlReviewMode;
        private BackgroundWorker bgwTimeCards;
        private BackgroundWorker bgwDeleteTimeCards;
        private Label lblDescription;
        private FlowLayoutPanel flowLayoutPanel2;
        private BackgroundWorker backgroundWorkerGetAllTimecards;
        private Button btnSelectAll;
        private Button btnDeselectAll;
        /// <summary>
        /// Internal, so other code in the assembly can reach this worker, for example to check
        /// IsBusy.
        /// </summary>
        internal BackgroundWorker bgwContactLastTimeCard;
        private Panel panel1;

        /// <summary>
        /// Disposes the designer's component container, which owns ilContactImage, before the base
        /// disposal.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds and lays out the child controls and wires every event handler used above,
        /// including the four workers' DoWork and RunWorkerCompleted pairs.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            TreeListViewItemCollection.TreeListViewItemCollectionComparer treeListViewItemCollectionComparer1 = new TreeListViewItemCollection.TreeListViewItemCollectionComparer();
            this.flowLayoutPanel1 = new Panel();
            this.tlvReviewTimecard = new TreeListView();
            this.tlvColContactname = new ColumnHeader();
            this.tlvColEnddate = new ColumnHeader();
            this.tlvColCreatedDate = new ColumnHeader();
            this.tlvColCreatedBy = new ColumnHeader();
            this.ilContactImage = new ImageList(this.components);
            this.pnlReviewMode = new Panel();
            this.flowLayoutPanel2 = new FlowLayoutPanel();
            this.btnShow = new Button();
            this.btnOneWeek = new Button();
            this.btnTwoWeek = new Button();
            this.dtEndDate = new DateTimePicker();
            this.lblTo = new Label();
            this.dtStartDate = new DateTimePicker();
            this.lblRange = new Label();
            this.lblReviewTimecards = new Label();
            this.btnDelete = new Button();
            this.btnView = new Button();
            this.btnPrint = new Button();
            this.bgwContactLastTimeCard = new BackgroundWorker();
            this.bgwTimeCards = new BackgroundWorker();
            this.bgwDeleteTimeCards = new BackgroundWorker();
            this.lblDescription = new Label();
            this.backgroundWorkerGetAllTimecards = new BackgroundWorker();
            this.btnSelectAll = new Button();
            this.btnDeselectAll = new Button();
            this.panel1 = new Panel();
            this.flowLayoutPanel1.SuspendLayout();
            this.pnlReviewMode.SuspendLayout();
            this.flowLayoutPanel2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.flowLayoutPanel1.Controls.Add(this.tlvReviewTimecard);
            this.flowLayoutPanel1.Controls.Add(this.pnlReviewMode);
            this.flowLayoutPanel1.Location = new Point(6, 48);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new Size(679, 336);
            this.flowLayoutPanel1.TabIndex = 3;
            // 
            // tlvReviewTimecard
            // 
            this.tlvReviewTimecard.AutoArrange = false;
            this.tlvReviewTimecard.CheckBoxes = CheckBoxesTypes.Simple;
            this.tlvReviewTimecard.Columns.AddRange(new ColumnHeader[] {
                this.tlvColContactname,
                this.tlvColEnddate,
                this.tlvColCreatedDate,
                this.tlvColCreatedBy});
            treeListViewItemCollectionComparer1.Column = 0;
            treeListViewItemCollectionComparer1.SortOrder = SortOrder.None;
            this.tlvReviewTimecard.Comparer = treeListViewItemCollectionComparer1;
            this.tlvReviewTimecard.Dock = DockStyle.Fill;
            this.tlvReviewTimecard.HeaderStyle = ColumnHeaderStyle.Nonclickable;
            this.tlvReviewTimecard.Location = new Point(0, 32);
            this.tlvReviewTimecard.MultiSelect = false;
            this.tlvReviewTimecard.Name = "tlvReviewTimecard";
            this.tlvReviewTimecard.Size = new Size(679, 304);
            this.tlvReviewTimecard.SmallImageList = this.ilContactImage;
            this.tlvReviewTimecard.SortColumn = 0;
            this.tlvReviewTimecard.Sorting = SortOrder.None;
            this.tlvReviewTimecard.TabIndex = 1;
            this.tlvReviewTimecard.UseCompatibleStateImageBehavior = false;
            this.tlvReviewTimecard.UseStylishHeader = true;
            this.tlvReviewTimecard.ItemChecked += new ItemCheckedEventHandler(this.tlvReviewTimecard_ItemChecked);
            // 
            // tlvColContactname
            // 
            this.tlvColContactname.Text = "Contact Name - Start Date";
            this.tlvColContactname.Width = 300;
            // 
            // tlvColEnddate
            // 
            this.tlvColEnddate.Text = "End Date";
            this.tlvColEnddate.Width = 100;
            // 
            // tlvColCreatedDate
            // 
            this.tlvColCreatedDate.Text = "Create Date";
            this.tlvColCreatedDate.Width = 100;
            // 
            // tlvColCreatedBy
            // 
            this.tlvColCreatedBy.Text = "Created By";
            this.tlvColCreatedBy.Width = 150;
            // 
            // ilContactImage
            // 
            this.ilContactImage.ColorDepth = ColorDepth.Depth32Bit;
            this.ilContactImage.ImageSize = new Size(16, 16);
            this.ilContactImage.TransparentColor = Color.Transparent;
            // 
            // pnlReviewMode
            // 
            this.pnlReviewMode.Controls.Add(this.flowLayoutPanel2);
            this.pnlReviewMode.Controls.Add(this.dtEndDate);
            this.pnlReviewMode.Controls.Add(this.dtStartDate);
            this.pnlReviewMode.Controls.Add(this.lblTo);
            this.pnlReviewMode.Controls.Add(this.lblRange);
            this.pnlReviewMode.Dock = DockStyle.Top;
            this.pnlReviewMode.Location = new Point(0, 0);
            this.pnlReviewMode.Name = "pnlReviewMode";
            this.pnlReviewMode.Size = new Size(679, 32);
            this.pnlReviewMode.TabIndex = 0;
            // 
            // flowLayoutPanel2
            // 
            this.flowLayoutPanel2.Controls.Add(this.btnShow);
            this.flowLayoutPanel2.Controls.Add(this.btnOneWeek);
            this.flowLayoutPanel2.Controls.Add(this.btnTwoWeek);
            this.flowLayoutPanel2.Location = new Point(309, 4);
            this.flowLayoutPanel2.Name = "flowLayoutPanel2";
            this.flowLayoutPanel2.Size = new Size(268, 25);
            this.flowLayoutPanel2.TabIndex = 4;
            // 
            // btnShow
            // 
            this.btnShow.Image = Resources.RefreshAlt16;
            this.btnShow.ImageAlign = ContentAlignment.MiddleLeft;
            this.btnShow.Location = new Point(3, 3);
            this.btnShow.Name = "btnShow";
            this.btnShow.Size = new Size(80, 24);
            this.btnShow.TabIndex = 0;
            this.btnShow.Text = "Show";
            this.btnShow.UseVisualStyleBackColor = true;
            this.btnShow.Click += new EventHandler(this.btnShow_Click);
            // 
            // btnOneWeek
            // 
            this.btnOneWeek.Location = new Point(89, 3);
            this.btnOneWeek.Name = "btnOneWeek";
            this.btnOneWeek.Size = new Size(80, 24);
            this.btnOneWeek.TabIndex = 1;
            this.btnOneWeek.Text = "One Week";
            this.btnOneWeek.UseVisualStyleBackColor = true;
            this.btnOneWeek.Click += new EventHandler(this.btnOneWeek_Click);
            // 
            // btnTwoWeek
            // 
            this.btnTwoWeek.Location = new Point(175, 3);
            this.btnTwoWeek.Name = "btnTwoWeek";
            this.btnTwoWeek.Size = new Size(80, 24);
            this.btnTwoWeek.TabIndex = 2;
            this.btnTwoWeek.Text = "Two Weeks";
            this.btnTwoWeek.UseVisualStyleBackColor = true;
            this.btnTwoWeek.Click += new EventHandler(this.btnTwoWeek_Click);
            // 
            // dtEndDate
            // 
            this.dtEndDate.Format = DateTimePickerFormat.Short;
            this.dtEndDate.Location = new Point(203, 8);
            this.dtEndDate.MaxDate = new DateTime(2079, 6, 6, 0, 0, 0, 0);
            this.dtEndDate.MinDate = new DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.dtEndDate.Name = "dtEndDate";
            this.dtEndDate.Size = new Size(100, 20);
            this.dtEndDate.TabIndex = 3;
            // 
            // lblTo
            // 
            this.lblTo.AutoSize = true;
            this.lblTo.Location = new Point(174, 12);
            this.lblTo.Name = "lblTo";
            this.lblTo.Size = new Size(23, 13);
            this.lblTo.TabIndex = 2;
            this.lblTo.Text = "To:";
            // 
            // dtStartDate
            // 
            this.dtStartDate.Format = DateTimePickerFormat.Short;
            this.dtStartDate.Location = new Point(57, 8);
            this.dtStartDate.MaxDate = new DateTime(2079, 6, 6, 0, 0, 0, 0);
            this.dtStartDate.MinDate = new DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.dtStartDate.Name = "dtStartDate";
            this.dtStartDate.Size = new Size(100, 20);
            this.dtStartDate.TabIndex = 1;
            // 
            // lblRange
            // 
            this.lblRange.AutoSize = true;
            this.lblRange.Location = new Point(3, 12);
            this.lblRange.Name = "lblRange";
            this.lblRange.Size = new Size(48, 13);
            this.lblRange.TabIndex = 0;
            this.lblRange.Text = "  Range:";
            // 
            // lblReviewTimecards
            // 
            this.lblReviewTimecards.Anchor = AnchorStyles.Top;
            this.lblReviewTimecards.Font = new Font("Tahoma", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lblReviewTimecards.Location = new Point(178, 11);
            this.lblReviewTimecards.Name = "lblReviewTimecards";
            this.lblReviewTimecards.Size = new Size(337, 34);
            this.lblReviewTimecards.TabIndex = 1;
            this.lblReviewTimecards.Text = "Review Timecards";
            this.lblReviewTimecards.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // btnDelete
            // 
            this.btnDelete.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnDelete.Image = Resources.Close16;
            this.btnDelete.ImageAlign = ContentAlignment.MiddleLeft;
            this.btnDelete.Location = new Point(605, 389);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new Size(80, 24);
            this.btnDelete.TabIndex = 8;
            this.btnDelete.Text = "Delete";
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new EventHandler(this.btnDelete_Click);
            // 
            // btnView
            // 
            this.btnView.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnView.ImageAlign = ContentAlignment.MiddleLeft;
            this.btnView.Location = new Point(519, 389);
            this.btnView.Name = "btnView";
            this.btnView.Size = new Size(80, 24);
            this.btnView.TabIndex = 7;
            this.btnView.Text = "View";
            this.btnView.UseVisualStyleBackColor = true;
            this.btnView.Click += new EventHandler(this.btnView_Click);
            // 
            // btnPrint
            // 
            this.btnPrint.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnPrint.Image = Resources.Printer16;
            this.btnPrint.ImageAlign = ContentAlignment.MiddleLeft;
            this.btnPrint.Location = new Point(433, 389);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new Size(80, 24);
            this.btnPrint.TabIndex = 6;
            this.btnPrint.Text = "Print";
            this.btnPrint.UseVisualStyleBackColor = true;
            this.btnPrint.Click += new EventHandler(this.btnPrint_Click);
            // 
            // bgwContactLastTimeCard
            // 
            this.bgwContactLastTimeCard.WorkerSupportsCancellation = true;
            this.bgwContactLastTimeCard.DoWork += new DoWorkEventHandler(this.bgwContactLastTimeCard_DoWork);
            this.bgwContactLastTimeCard.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.bgwContactLastTimeCard_RunWorkerCompleted);
            // 
            // bgwTimeCards
            // 
            this.bgwTimeCards.WorkerSupportsCancellation = true;
            this.bgwTimeCards.DoWork += new DoWorkEventHandler(this.bgwTimeCards_DoWork);
            this.bgwTimeCards.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.bgwTimeCards_RunWorkerCompleted);
            // 
            // bgwDeleteTimeCards
            // 
            this.bgwDeleteTimeCards.WorkerSupportsCancellation = true;
            this.bgwDeleteTimeCards.DoWork += new DoWorkEventHandler(this.bgwDeleteTimeCards_DoWork);
            this.bgwDeleteTimeCards.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.bgwDeleteTimeCards_RunWorkerCompleted);
            // 
            // lblDescription
            // 
            this.lblDescription.AutoSize = true;
            this.lblDescription.Location = new Point(13, 11);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Size = new Size(143, 26);
            this.lblDescription.TabIndex = 0;
            this.lblDescription.Text = "Timecard results are limited \r\nto 10 timecards per contact.\r\n";
            this.lblDescription.Click += new EventHandler(this.lblDescription_Click);
            // 
            // backgroundWorkerGetAllTimecards
            // 
            this.backgroundWorkerGetAllTimecards.WorkerSupportsCancellation = true;
            this.backgroundWorkerGetAllTimecards.DoWork += new DoWorkEventHandler(this.backgroundWorkerGetAllTimecards_DoWork);
            this.backgroundWorkerGetAllTimecards.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.backgroundWorkerGetAllTimecards_RunWorkerCompleted);
            // 
            // btnSelectAll
            // 
            this.btnSelectAll.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.btnSelectAll.Image = Resources.SelectAll16;
            this.btnSelectAll.ImageAlign = ContentAlignment.MiddleLeft;
            this.btnSelectAll.Location = new Point(6, 389);
            this.btnSelectAll.Name = "btnSelectAll";
            this.btnSelectAll.Size = new Size(92, 24);
            this.btnSelectAll.TabIndex = 4;
            this.btnSelectAll.Text = "  &Select All";
            this.btnSelectAll.UseVisualStyleBackColor = true;
            this.btnSelectAll.Click += new EventHandler(this.btnSelectAll_Click);
            // 
            // btnDeselectAll
            // 
            this.btnDeselectAll.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.btnDeselectAll.Image = Resources.DeselectAll16;
            this.btnDeselectAll.ImageAlign = ContentAlignment.MiddleLeft;
            this.btnDeselectAll.Location = new Point(104, 389);
            this.btnDeselectAll.Name = "btnDeselectAll";
            this.btnDeselectAll.Size = new Size(92, 24);
            this.btnDeselectAll.TabIndex = 5;
            this.btnDeselectAll.Text = "    &Deselect All";
            this.btnDeselectAll.UseVisualStyleBackColor = true;
            this.btnDeselectAll.Click += new EventHandler(this.btnDeselectAll_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnSelectAll);
            this.panel1.Controls.Add(this.lblDescription);
            this.panel1.Controls.Add(this.btnDeselectAll);
            this.panel1.Controls.Add(this.flowLayoutPanel1);
            this.panel1.Controls.Add(this.btnPrint);
            this.panel1.Controls.Add(this.lblReviewTimecards);
            this.panel1.Controls.Add(this.btnView);
            this.panel1.Controls.Add(this.btnDelete);
            this.panel1.Dock = DockStyle.Fill;
            this.panel1.Location = new Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Padding = new Padding(3);
            this.panel1.Size = new Size(692, 420);
            this.panel1.TabIndex = 9;
            // 
            // ReviewTimeCardsUC
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.panel1);
            this.Name = "ReviewTimeCardsUC";
            this.Size = new Size(692, 420);
            this.Load += new EventHandler(this.ReviewTimeCardsUC_Load);
            this.KeyUp += new KeyEventHandler(this.ReviewTimeCardsUC_KeyUp);
            this.flowLayoutPanel1.ResumeLayout(false);
            this.pnlReviewMode.ResumeLayout(false);
            this.pnlReviewMode.PerformLayout();
            this.flowLayoutPanel2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
