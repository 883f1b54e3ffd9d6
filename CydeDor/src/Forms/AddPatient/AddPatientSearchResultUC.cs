/*
 * Shows the patients found by an earlier search and lets the user pick one or choose to create a
 * new patient, then hands that choice to the parent wizard form. OnShowUserControl fills the grid
 * from ParentFormAddPatient.SearchResult, restores any earlier choice and builds the label that
 * shows the entered data. gridViewUsers_FocusedRowChanged keeps selectedPatient in step with the
 * focused grid row. btnNext_Click writes selectedPatient, or newUser when it is null, into
 * ParentFormAddPatient.SelectedPatient. The new-patient button and a double-click on a data row
 * both end in btnNext_Click.
 */
using System;
using System.Text;
using System.Windows.Forms;
using CydeDor;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using HelperLibrary;
using DevExpress.XtraGrid.Columns;
using System.Drawing;


namespace CydeDor.Forms.AddPatient
{
    public partial class AddPatientSearchResultUC : AddPatientBaseUC
    {
        /// <summary>
        /// The chosen search result; null means no existing patient is chosen, so Next sends
        /// newUser instead.
        /// </summary>
        private UserInfo selectedPatient = null;
        /// <summary>
        /// Refilled from the parent's entered data by FillNewPatientObj on each forward visit.
        /// </summary>
        private UserInfo newUser = new UserInfo();

        public AddPatientSearchResultUC()
            : base()
        {
            InitializeComponent();
        }

        /// <summary>
        /// e.IsNext true means the page is reached going forward, so the list is rebuilt; otherwise
        /// the list is only refreshed and the parent's chosen patient is refocused.
        /// </summary>
        public override void OnShowUserControl(object sender, ShowPageEventArgs e)
        {
            try
            {
                if (this.ParentFormAddPatient != null)
                {
                    if (e.IsNext)
                    {
                        // The parent's earlier choice is read before the rebind so it can replace
                        // whatever row focus FillUsersList sets.
                        UserInfo previousPatient = ParentFormAddPatient.SelectedPatient;
                        FillUsersList(ParentFormAddPatient.SearchResult);
                        if (previousPatient != null)
                            this.selectedPatient = previousPatient;
                        if (this.selectedPatient != null && ParentFormAddPatient.SearchResult != null)
                        {
                            // IndexOf gives a position in the source list; GetRowHandle maps it to
                            // the row showing that item in the sorted, grouped view.
                            int index = ParentFormAddPatient.SearchResult.IndexOf(this.selectedPatient);
                            if (index >= 0)
                            {
                                this.gridViewUsers.FocusedRowHandle = this.gridViewUsers.GetRowHandle(index);
                            }
                            else
                            {
                                // The earlier choice is not among the new results, so it is
                                // dropped and Next would send newUser.
                                this.gridViewUsers.ClearSelection();
                                this.selectedPatient = null;
                            }
                        }

                        // Passed by ref so the parent can fill or replace newUser.
                        ParentFormAddPatient.FillNewPatientObj(ref newUser);
                        ShowingEnteredUser();
                    }
                }

                if (!e.IsNext)
                {
                    gridViewUsers.RefreshData();
                    // Only an existing record (UserSys above zero) is searched for, matched by
                    // UserSys rather than by reference.
                    if (ParentFormAddPatient != null &&
                        ParentFormAddPatient.SelectedPatient != null &&
                        ParentFormAddPatient.SelectedPatient.UserSys > 0 &&
                        ParentFormAddPatient.SearchResult != null)
                    {
                        for (int i = 0; i < ParentFormAddPatient.SearchResult.Count; i++)
                        {
                            if (ParentFormAddPatient.SearchResult[i].UserSys == ParentFormAddPatient.SelectedPatient.UserSys)
                            {
                                int rowHandle = gridViewUsers.GetRowHandle(i);
                                // The view is grouped (GroupCount 1), so the row's group is
                                // expanded first or the row could not be shown.
                                gridViewUsers.ExpandGroupRow(gridViewUsers.GetParentRowHandle(rowHandle));
                                gridViewUsers.MakeRowVisible(rowHandle, true);

                                gridViewUsers.FocusedRowHandle = rowHandle;
                                break;
                            }
                        }
                    }

                    // Keyboard focus starts on the new-patient button when nothing is chosen,
                    // otherwise on Next.
                    if (this.selectedPatient == null)
                    {
                        this.btnNewPatient.Focus();
                        this.btnNewPatient.Select();
                    }
                    else
                    {
                        this.btnNext.Focus();
                        this.btnNext.Select();
                    }
                }

                // The base handler runs after both the forward and backward paths.
                base.OnShowUserControl(sender, e);
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex);
            }
        }

        /// <summary>
        /// A null list leaves the grid empty; EndUpdate and ResumeLayout sit in finally so the grid
        /// resumes drawing even if binding throws.
        /// </summary>
        private void FillUsersList(BindingListEx<UserInfo> users)
        {
            this.gridListView.BeginUpdate();
            this.gridListView.SuspendLayout();
            try
            {
                this.gridListView.DataSource = null;
                if (users != null)
                    this.gridListView.DataSource = users;
                this.gridViewUsers.ExpandAllGroups();
                this.gridViewUsers.BestFitColumns();
            }
            finally
            {
                this.gridListView.EndUpdate();
                this.gridListView.ResumeLayout();
            }

            // Index 0 refers to the source list, not the sorted view. The row focused is the one
            // showing that item.
            if (users != null && users.Count > 0 && users[0].IsBestMatch)
            {
                this.gridViewUsers.FocusedRowHandle = this.gridViewUsers.GetRowHandle(0);
            }
            else
            {
                // With no best match at the head of the source list, nothing is preselected and
                // the user must pick a row or create a new patient.
                this.gridViewUsers.ClearSelection();
            }
        }

        /// <summary>
        /// The first visible column has its cell button removed; the focused row is painted in the
        /// highlight colours while the grid has focus and in ControlDark otherwise, matching the
        /// view's HideSelectionRow look.
        /// </summary>
        private void gridViewUsers_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
        {
            try
            {
                GridCellInfo Cell = e.Cell as GridCellInfo;
                if (e.Column.VisibleIndex == 0 && Cell != null)
                {
                    (e.Cell as GridCellInfo).CellButtonRect = Rectangle.Empty;
                }
                if ((e.Column.VisibleIndex >= 0) &&
                    (Cell != null) &&
                    (this.gridViewUsers.FocusedRowHandle == Cell.RowHandle))
                {
                    if (this.gridListView.Focused)
                    {
                        Cell.Appearance.BackColor = System.Drawing.SystemColors.Highlight;
                        Cell.Appearance.ForeColor = System.Drawing.SystemColors.HighlightText;
                    }
                    else
                    {
                        Cell.Appearance.BackColor = SystemColors.ControlDark;
                    }
                }
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex);
            }
        }

        private void gridViewUsers_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            try
            {
                // Negative handles mean a group row or no row, so focusing a group header never
                // counts as choosing a patient.
                if (e.FocusedRowHandle >= 0)
                {
                    this.selectedPatient = gridViewUsers.GetRow(e.FocusedRowHandle) as UserInfo;
                }
                else
                {
                    this.selectedPatient = null;
                }
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex);
            }
        }

        /// <summary>
        /// Joins only the non-blank trimmed parts with ", "; for example last name " Lee ", a blank
        /// first name and a DOB give "Lee, " followed by the short date. With no parent form the
        /// label is emptied.
        /// </summary>
        private void ShowingEnteredUser()
        {
            StringBuilder sbCurrentPatient = new StringBuilder();
            if (ParentFormAddPatient != null)
            {
                if (ParentFormAddPatient.LastName != null && ParentFormAddPatient.LastName.Trim().Length != 0)
                {
                    sbCurrentPatient.Append(ParentFormAddPatient.LastName.Trim());
                }
                if (ParentFormAddPatient.FirstName != null && ParentFormAddPatient.FirstName.Trim().Length != 0)
                {
                    if (sbCurrentPatient.Length > 0)
                        sbCurrentPatient.Append(", ");
                    sbCurrentPatient.Append(ParentFormAddPatient.FirstName.Trim());
                }
                if (ParentFormAddPatient.DOB != null && ParentFormAddPatient.DOB.HasValue)
                {
                    if (sbCurrentPatient.Length > 0)
                        sbCurrentPatient.Append(", ");
                    sbCurrentPatient.Append(ParentFormAddPatient.DOB.Value.ToShortDateString());
                }
            }

            this.lblCurrentPatient.Text = sbCurrentPatient.ToString();
        }

        private void btnNewPatient_Click(object sender, EventArgs e)
        {
            try
            {
                // Moving focus to -1 raises FocusedRowChanged when the focus actually changes,
                // which nulls selectedPatient so Next sends newUser.
                gridViewUsers.FocusedRowHandle = -1;
                btnNext_Click(this, EventArgs.Empty);
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex);
            }
        }

        public override void btnNext_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.ParentFormAddPatient != null)
                {
                    // A null selectedPatient means the user is creating a new patient from the
                    // entered data.
                    this.ParentFormAddPatient.SelectedPatient = this.selectedPatient != null ? this.selectedPatient : newUser;
                }

                base.btnNext_Click(sender, e);
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex);
            }
        }

        private void gridViewUsers_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                MouseEventArgs ea = e as MouseEventArgs;
                if (ea != null)
                {
                    // Only a double-click that lands on a data row (handle 0 or above) acts as
                    // Next; group rows, headers and empty space are ignored.
                    DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitInfo hitInfo = gridViewUsers.CalcHitInfo(ea.Location);
                    if (hitInfo != null && hitInfo.RowHandle >= 0)
                    {
                        btnNext_Click(this, e);
                    }
                }
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex);
            }
        }
    }
}
