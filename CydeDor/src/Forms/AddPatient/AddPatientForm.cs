/*
 * Runs a four-page wizard in one window, where the pages are user controls stacked in a panel with
 * only one visible, and they share state through the form's public properties. The search page
 * stores the names and date of birth, and the form searches the cached user list into
 * SearchResult. A chosen patient goes into SelectedPatient. ShowNextPage sends a patient without a
 * ContactSys to the details page and any other patient straight to the visit page. StoreNewPatient
 * inserts the new patient and keeps it in storedPatient, so going back and forward again reuses it
 * instead of inserting it twice.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using CydeDor.DataAccess;
using GlobalLibrary;
using HelperLibrary;

namespace CydeDor.Forms.AddPatient
{
    /// <summary>
    /// The add-patient wizard: search the patient by name and date of birth, pick one of the
    /// patients found or create a new one (whose details are confirmed and stored), then enter
    /// the visit (status, group, location, comment) and finish.
    /// </summary>
    public class AddPatientForm : Form
    {
        /// <summary>
        /// Every page, in the order built; ShowPage makes only one of them visible.
        /// </summary>
        private readonly List<AddPatientBaseUC> pages = new List<AddPatientBaseUC>();
        private readonly Panel pnlPages;
        private readonly SearchPage searchPage;
        private readonly EditPage editPage;
        private readonly AddPatientSearchResultUC searchResultPage;
        private readonly AddPatientChangeStatusUC changeStatusPage;
        /// <summary>
        /// The page on view, from which ShowNextPage and ShowPreviousPage choose where to go; it is
        /// null until Load shows the search page.
        /// </summary>
        private AddPatientBaseUC currentPage;
        /// <summary>
        /// The patient StoreNewPatient last inserted in this wizard, kept so that returning to the
        /// results and going on again does not insert the same patient a second time; null until
        /// then.
        /// </summary>
        private UserInfo storedPatient;

        public AddPatientForm()
        {
            this.Text = "Add Patient";
            this.ClientSize = new Size(860, 540);
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Icon = Properties.ResourcesEx.Schedule;
            this.pnlPages = new Panel { Dock = DockStyle.Fill };
            this.Controls.Add(this.pnlPages);

            this.searchPage = new SearchPage();
            this.searchResultPage = new AddPatientSearchResultUC();
            this.editPage = new EditPage();
            this.changeStatusPage = new AddPatientChangeStatusUC();
            // All four start hidden and fill the panel, so showing a page only means changing
            // Visible.
            foreach (AddPatientBaseUC page in new AddPatientBaseUC[] { this.searchPage, this.searchResultPage, this.editPage, this.changeStatusPage })
            {
                page.Dock = DockStyle.Fill;
                page.Visible = false;
                this.pages.Add(page);
                this.pnlPages.Controls.Add(page);
            }
            // The first page is shown on Load, once the window exists, so the page's show handler
            // (the search page focuses its last-name box) acts on a created window.
            this.Load += (s, e) => this.ShowPage(this.searchPage, true);
        }

        #region What the pages share

        public string LastName { get; set; }
        public string FirstName { get; set; }
        public DateTime? DOB { get; set; }

        /// <summary>The patients the search found, best matches first.</summary>
        public BindingListEx<UserInfo> SearchResult { get; private set; }

        /// <summary>The patient the visit is for (a new one until it is stored).</summary>
        public UserInfo SelectedPatient { get; set; }

        /// <summary>The filter the visit page lists its groups, locations and statuses by.</summary>
        public int? SelectedFilter { get; set; }

        /// <summary>Whether the patient was created by this wizard.</summary>
        public bool IsNewPatient { get; private set; }

        /// <summary>Fills a new patient with the details searched for.</summary>
        public void FillNewPatientObj(ref UserInfo user)
        {
            // A null user is replaced by a new object, which is why the parameter is ref: the
            // caller gets that object back.
            if (user == null)
                user = new UserInfo();
            // Names are trimmed but a null name stays null; the date of birth is copied as given,
            // while the type and organisation always come from the patient type and the signed-in
            // user.
            user.LastName = this.LastName != null ? this.LastName.Trim() : null;
            user.FirstName = this.FirstName != null ? this.FirstName.Trim() : null;
            user.DOB = this.DOB;
            user.UserTypeSys = (int)UserTypes.Patient;
            user.OrganizationSys = EIOBoardData.DABoard.CurrentUser.OrganizationSys;
        }

        #endregion

        #region Paging

        public bool IsFirstPage(AddPatientBaseUC page)
        {
            return page == this.searchPage;
        }

        /// <summary>
        /// The page after the current one: search → results → (new patient: details) → visit;
        /// Next on the visit page closes the wizard.
        /// </summary>
        public void ShowNextPage()
        {
            // The search runs before the results page is shown, so that page finds SearchResult
            // already filled.
            if (this.currentPage == this.searchPage)
            {
                this.SearchPatients();
                this.ShowPage(this.searchResultPage, true);
            }
            else if (this.currentPage == this.searchResultPage)
            {
                // Back from the visit after the new patient was stored, the same details give the
                // stored patient again rather than a second one.
                UserInfo patient = this.SelectedPatient;
                // A selection with no ContactSys that matches the stored patient is swapped for
                // it: e.g. stored Smith/Ann born on some date, then "smith"/"ann" with that same
                // date is selected again, so it goes on as the stored patient; first names compare
                // null as empty, and the dates must be equal, both null counting as equal.
                if (patient != null && patient.ContactSys <= 0 && this.storedPatient != null
                    && string.Equals(patient.LastName, this.storedPatient.LastName, StringComparison.CurrentCultureIgnoreCase)
                    && string.Equals(patient.FirstName ?? string.Empty, this.storedPatient.FirstName ?? string.Empty, StringComparison.CurrentCultureIgnoreCase)
                    && patient.DOB == this.storedPatient.DOB)
                {
                    this.SelectedPatient = this.storedPatient;
                }
                // A patient whose ContactSys is zero or below is not stored yet and goes to the
                // details page; a stored patient, or no selection at all, goes straight to the
                // visit page.
                bool toStore = this.SelectedPatient != null && this.SelectedPatient.ContactSys <= 0;
                // IsNewPatient stays true for the patient this wizard stored, even though it no
                // longer needs storing.
                this.IsNewPatient = toStore || (this.SelectedPatient != null && this.SelectedPatient == this.storedPatient);
                this.ShowPage(toStore ? (AddPatientBaseUC)this.editPage : this.changeStatusPage, true);
            }
            else if (this.currentPage == this.editPage)
            {
                this.ShowPage(this.changeStatusPage, true);
            }
            else
            {
                // Any other page, the visit page included, is the last: the form closes with OK.
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
        }

        public void ShowPreviousPage()
        {
            // The details and visit pages both go back to the results; on the search page there is
            // no page before, so nothing happens.
            if (this.currentPage == this.changeStatusPage)
                this.ShowPage(this.searchResultPage, false);
            else if (this.currentPage == this.editPage)
                this.ShowPage(this.searchResultPage, false);
            else if (this.currentPage == this.searchResultPage)
                this.ShowPage(this.searchPage, false);
        }

        private void ShowPage(AddPatientBaseUC page, bool isNext)
        {
            // Exactly one page ends up visible, and currentPage is set before the page's show
            // handler runs, so the handler and anything it calls see that page as current.
            foreach (AddPatientBaseUC other in this.pages)
                other.Visible = other == page;
            this.currentPage = page;
            // isNext tells the page whether it was reached going forward or back.
            page.OnShowUserControl(this, new ShowPageEventArgs(isNext));
        }

        #endregion

        /// <summary>
        /// The organisation's patients whose last name begins as entered and who were born on the
        /// date given; those whose last and first names are as entered first, marked the best match.
        /// </summary>
        private void SearchPatients()
        {
            // The shared user list is loaded only when empty, so a search normally reads the
            // cached list.
            if (DAUser.CurrentObject.List.Count == 0)
                DAUser.CurrentObject.Reload(EIOBoardData.DABoard);

            string last = (this.LastName ?? string.Empty).Trim();
            string first = (this.FirstName ?? string.Empty).Trim();
            // The query is deferred and runs twice, once in the loop below and once for the
            // ordering, both over the same list. A blank last name would match every patient; with
            // no date of birth entered any date, or none, matches, otherwise only the same
            // calendar date.
            IEnumerable<UserInfo> found = DAUser.CurrentObject.List.Where(u =>
                u.UserTypeSys == (int)UserTypes.Patient
                && (u.LastName ?? string.Empty).StartsWith(last, StringComparison.CurrentCultureIgnoreCase)
                && (!this.DOB.HasValue || (u.DOB.HasValue && u.DOB.Value.Date == this.DOB.Value.Date)));
            // Best match means exact last and first names ignoring case, a missing first name
            // counting as empty; the flag is set on the shared UserInfo objects themselves.
            // Searching "Sm"/"Ann" marks Smith Ann, while Smith Bob and Smythe Ann only match the
            // prefix.
            foreach (UserInfo user in found)
                user.IsBestMatch = string.Equals(user.LastName, last, StringComparison.CurrentCultureIgnoreCase) && string.Equals(user.FirstName ?? string.Empty, first, StringComparison.CurrentCultureIgnoreCase);
            // OrderByDescending puts true before false, so best matches lead, each group by last
            // then first name: Smith Ann, then Smith Bob, then Smythe Ann.
            List<UserInfo> ordered = found.OrderByDescending(u => u.IsBestMatch).ThenBy(u => u.LastName).ThenBy(u => u.FirstName).ToList();

            BindingListEx<UserInfo> result = new BindingListEx<UserInfo>();
            foreach (UserInfo user in ordered)
                result.Add(user);
            this.SearchResult = result;
            // A selection this search did not find is dropped, so afterwards SelectedPatient is
            // either null or one of the results.
            if (this.SelectedPatient != null && !ordered.Contains(this.SelectedPatient))
                this.SelectedPatient = null;
        }

        /// <summary>
        /// Stores the new patient with the details confirmed; it then has its ContactSys.
        /// </summary>
        private void StoreNewPatient(string phone, string cell, string medicalRecordNumber)
        {
            // Expects SelectedPatient to be set; the details page calls this only for a patient
            // whose ContactSys is zero or below.
            UserInfo patient = this.SelectedPatient;
            ArrayList<Item> items = new ArrayList<Item>();
            // ContactSys is sent as null, and the new key is read back from the first row of the
            // first table returned.
            items.Add(new Item("ContactSys", null));
            items.Add(new Item("OrganizationSys", EIOBoardData.DABoard.CurrentUser.OrganizationSys));
            items.Add(new Item("FirstName", patient.FirstName));
            items.Add(new Item("LastName", patient.LastName));
            items.Add(new Item("DOB", patient.DOB));
            items.Add(new Item("Phone", phone));
            items.Add(new Item("Cell", cell));
            items.Add(new Item("MedicalRecordNumber", medicalRecordNumber));
            items.Add(new Item("UserTypeSys", (int)UserTypes.Patient));
            items.Add(new Item("IsContact", true));
            items.Add(new Item("UpdatedByUserSys", EIOBoardData.DABoard.CurrentUser.UserSys));
            DataSet ds = EIOBoardData.DABoard.InsertUpdateUser(items);
            // With no row back the patient keeps its old ContactSys, and the exception is shown by
            // the details page, which then stays open.
            if (ds == null || ds.Tables.Count == 0 || ds.Tables[0].Rows.Count == 0)
                throw new InvalidOperationException("The patient was not stored.");
            patient.ContactSys = Convert.ToInt32(ds.Tables[0].Rows[0]["ContactSys"]);
            patient.Phone = phone;
            patient.Cell = cell;
            patient.MedicalRecordNumber = medicalRecordNumber;
            // The cached list is reloaded to take in the new patient, and the list's own object
            // for it replaces SelectedPatient so later searches return that same instance; if it
            // is not found, the wizard's object is kept. Either way it becomes storedPatient for
            // ShowNextPage's check.
            DAUser.CurrentObject.Reload(EIOBoardData.DABoard);
            UserInfo stored = DAUser.CurrentObject.FindByContactSys(patient.ContactSys);
            if (stored != null)
                this.SelectedPatient = stored;
            this.storedPatient = this.SelectedPatient;
        }

        /// <summary>
        /// The first page: the patient's last name (required), first name and date of birth.
        /// </summary>
        private class SearchPage : AddPatientBaseUC
        {
            private readonly TextBox tbLastName = new TextBox { Name = "tbLastName", Width = 250 };
            private readonly TextBox tbFirstName = new TextBox { Name = "tbFirstName", Width = 250 };
            /// <summary>
            /// The check box starts cleared: the date of birth is optional and is used only when
            /// checked.
            /// </summary>
            private readonly DateTimePicker dtpDOB = new DateTimePicker { Name = "dtpDOB", Format = DateTimePickerFormat.Short, ShowCheckBox = true, Checked = false, Width = 150 };

            public SearchPage()
            {
                this.lblHelpTitle.Text = "FIND PATIENT";
                this.tbHelpMessage.Text = "Enter the patient's last name, and the first name and date of birth when known.";
                this.Controls.Add(Fields(new[] { "Last name:", "First name:", "Date of birth:" }, new Control[] { this.tbLastName, this.tbFirstName, this.dtpDOB }));
            }

            public override void OnShowUserControl(object sender, ShowPageEventArgs e)
            {
                base.OnShowUserControl(sender, e);
                // Focus returns to the last name each time the page is shown, forward or back.
                this.tbLastName.Focus();
            }

            public override void btnNext_Click(object sender, EventArgs e)
            {
                // The last name is required; without it the page stays and the form's fields are
                // left as they were.
                if (this.tbLastName.Text.Trim().Length == 0)
                {
                    AdvMessageBoxExt.Show("Please enter the patient's last name.", "Workplace Info", AdvMessageBoxIcon.Exclamation);
                    this.tbLastName.Focus();
                    return;
                }
                // The form's fields are set before the base handler runs, since SearchPatients
                // reads them; the date is cut to its date part, and an unchecked picker gives
                // null.
                AddPatientForm form = this.ParentFormAddPatient;
                form.LastName = this.tbLastName.Text.Trim();
                form.FirstName = this.tbFirstName.Text.Trim();
                form.DOB = this.dtpDOB.Checked ? this.dtpDOB.Value.Date : (DateTime?)null;
                base.btnNext_Click(sender, e);
            }
        }

        /// <summary>
        /// For a new patient: the details to store with it; Next stores the patient.
        /// </summary>
        private class EditPage : AddPatientBaseUC
        {
            private readonly Label lblPatient = new Label { Name = "lblPatient", AutoSize = true };
            private readonly TextBox tbPhone = new TextBox { Name = "tbPhone", Width = 200 };
            private readonly TextBox tbCell = new TextBox { Name = "tbCell", Width = 200 };
            private readonly TextBox tbMedicalRecordNumber = new TextBox { Name = "tbMedicalRecordNumber", Width = 200 };

            public EditPage()
            {
                this.lblHelpTitle.Text = "NEW PATIENT";
                this.tbHelpMessage.Text = "Check the new patient's details; NEXT stores the patient.";
                this.Controls.Add(Fields(new[] { "Patient:", "Phone:", "Cell:", "Medical record #:" }, new Control[] { this.lblPatient, this.tbPhone, this.tbCell, this.tbMedicalRecordNumber }));
            }

            public override void OnShowUserControl(object sender, ShowPageEventArgs e)
            {
                base.OnShowUserControl(sender, e);
                // The label is rebuilt at every showing for whichever patient is selected then:
                // GetLastNameFirstName, followed by ", " and the short date of birth when there is
                // one.
                UserInfo patient = this.ParentFormAddPatient.SelectedPatient;
                this.lblPatient.Text = patient == null ? string.Empty
                    : patient.GetLastNameFirstName() + (patient.DOB.HasValue ? ", " + patient.DOB.Value.ToShortDateString() : string.Empty);
            }

            public override void btnNext_Click(object sender, EventArgs e)
            {
                try
                {
                    AddPatientForm form = this.ParentFormAddPatient;
                    // Only an unstored patient is inserted, so passing this page again with a
                    // stored one inserts nothing; phone, cell and record number are trimmed first.
                    if (form.SelectedPatient != null && form.SelectedPatient.ContactSys <= 0)
                        form.StoreNewPatient(this.tbPhone.Text.Trim(), this.tbCell.Text.Trim(), this.tbMedicalRecordNumber.Text.Trim());
                    base.btnNext_Click(sender, e);
                }
                catch (Exception ex)
                {
                    // Any failure, the store's included, is shown and the base handler is skipped,
                    // so the page stays and Next can be pressed again.
                    AdvMessageBoxExt.Show(ex);
                }
            }
        }

        /// <summary>
        /// Builds a two-column table, one row per label: the label first, then the control at the
        /// same index. controls needs at least as many entries as labels, and any extra controls
        /// are never added.
        /// </summary>
        private static TableLayoutPanel Fields(string[] labels, Control[] controls)
        {
            TableLayoutPanel table = new TableLayoutPanel { Location = new Point(15, 70), AutoSize = true, ColumnCount = 2 };
            for (int i = 0; i < labels.Length; i++)
            {
                table.RowStyles.Add(new RowStyle(SizeType.AutoSize));
                table.Controls.Add(new Label { Text = labels[i], AutoSize = true, Anchor = AnchorStyles.Left });
                table.Controls.Add(controls[i]);
            }
            return table;
        }
    }
}
