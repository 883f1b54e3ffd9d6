/*
 * Rebuilds the board's filter boxes and group tabs from the data-access lists and saved settings,
 * and provides a helper that strips XML tags from a string. BoardUC_LoadData drives each refresh,
 * loading user types, filters, locations, status types, statuses, group tabs and organizations in
 * a fixed order, because later lists read the selections made by earlier ones. Most loaders clear
 * their box, add a catch-all entry and the current rows, then restore the saved selection from
 * EIOBoardData.DASettings. They fall back to the first entry when nothing matches. For the filter,
 * user type and location boxes, a locked setting disables the box unless the user is an admin.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Data;
using System.ServiceModel;
using System.Linq;
using System.Security.AccessControl;
using System.Security.Principal;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Columns;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraReports.UI;
using DevExpress.XtraBars;
using HelperLibrary;

namespace CydeDor
{
    public partial class BoardUC : AsyncLoadDataUControl
    {
        #region Private Methods
        /// <summary>
        /// Fills the organization-filter box with a "&lt;None&gt;" entry tagged "-1", followed by
        /// each filter in the cached list tagged with its key as a string. The saved filter is
        /// reselected by that tag, and the first entry is chosen if it is gone. Locations, statuses
        /// and groups read this selection.
        /// </summary>
        private void LoadFilters()
        {
            // Layout and redraw are suspended while the items change, and the finally block
            // resumes them even when a lookup throws.
            cbFilter.SuspendLayout();
            cbFilter.BeginUpdate();

            try
            {
                cbFilter.Items.Clear();
                cbFilter.Items.Add(new Item("<None>", (-1).ToString()));

                foreach (CydeDor.BasicData.BDOrganizationFilter organizationFilter in CydeDor.DataAccess.DAOrganizationFilter.CurrentObject.List)
                    cbFilter.Items.Add(new Item(organizationFilter.OrganizationFilterName, organizationFilter.OrganizationFilterSys.ToString()));

                // Tags in this box are strings, so the saved key is converted with ToString to
                // match them.
                cbFilter.SelectedItemTag = EIOBoardData.DASettings.SelectedFilter.ToString();

                if (cbFilter.SelectedIndex < 0 && cbFilter.Items.Count > 0)
                    cbFilter.SelectedIndex = 0;

                // Admins can always change the filter; other users can change it only when the
                // saved filter is not locked.
                cbFilter.Enabled = IsAdmin || !EIOBoardData.DASettings.SelectedFilterLocked;
            }
            finally
            {
                cbFilter.EndUpdate();
                cbFilter.ResumeLayout();
            }
        }

        /// <summary>
        /// Builds the user-type box from GlobalLibrary.UserTypes, using integer tags rather than
        /// string tags. It reads the organization box, which BoardUC_LoadData refills only after
        /// this call, so during a load it sees the organization selection left from the previous
        /// load.
        /// </summary>
        private void LoadUserTypes()
        {
            int selectedOrganizationSys = 0;

            cbUserType.SuspendLayout();
            cbUserType.BeginUpdate();

            try
            {
                // The tag is used only when it is an int. Otherwise the value stays 0, which
                // matches the user's organization only if that key is 0.
                if (cbOrganization.SelectedItemTag is int)
                    selectedOrganizationSys = (int)cbOrganization.SelectedItemTag;

                cbUserType.Items.Clear();

                // A healthcare user viewing their own organization with
                // ShowPatientsOnlyInStatusBoard on gets a single Patient entry and no <All>. Any
                // other saved type then falls back to Patient below.
                if (EIOBoardData.DABoard.CurrentUser.Healthcare.GetValueOrDefault() && CydeDor.DataAccess.DACompanySettings.Settings.ShowPatientsOnlyInStatusBoard && selectedOrganizationSys == EIOBoardData.DABoard.CurrentUser.OrganizationSys)
                    cbUserType.Items.Add(new Item(GlobalLibrary.UserTypes.Patient, Convert.ToInt32(GlobalLibrary.UserTypes.Patient)));
                else
                {
                    cbUserType.Items.Add(new Item("<All>", -1));
                    cbUserType.Items.Add(new Item(GlobalLibrary.UserTypes.Professional, Convert.ToInt32(GlobalLibrary.UserTypes.Professional)));
                    cbUserType.Items.Add(new Item(GlobalLibrary.UserTypes.NonProfessional, Convert.ToInt32(GlobalLibrary.UserTypes.NonProfessional)));

                    // Patient is offered only to healthcare users.
                    if (EIOBoardData.DABoard.CurrentUser.Healthcare.GetValueOrDefault())
                        cbUserType.Items.Add(new Item(GlobalLibrary.UserTypes.Patient, Convert.ToInt32(GlobalLibrary.UserTypes.Patient)));
                }

                cbUserType.SelectedItemTag = EIOBoardData.DASettings.SelectedUserType;

                if (cbUserType.SelectedIndex < 0 && cbUserType.Items.Count > 0)
                    cbUserType.SelectedIndex = 0;

                // The chosen type is written back, so a saved type that is no longer offered is
                // replaced by the fallback. Example: a saved Professional in the patient-only case
                // becomes Patient.
                if (cbUserType.SelectedItemTag != null)
                    EIOBoardData.DASettings.SelectedUserType = Convert.ToInt32(cbUserType.SelectedItemTag);

                cbUserType.Enabled = IsAdmin || !EIOBoardData.DASettings.SelectedUserTypeLocked;
                // The label and box are hidden when the list holds zero or two items, and shown
                // for one item or three or more.
                lblUserType.Visible = cbUserType.Visible = cbUserType.Items.Count > 2 || cbUserType.Items.Count == 1;
            }
            finally
            {
                cbUserType.EndUpdate();
                cbUserType.ResumeLayout();
            }
        }

        /// <summary>
        /// Lists the locations that DALocation.FilterList returns for the selected organization
        /// filter, after an &lt;All&gt; entry tagged "-1". The filter is null when no filter item
        /// is selected. The list is also kept in filteredLocations.
        /// </summary>
        private void LoadLocations()
        {
            cbLocation.SuspendLayout();
            cbLocation.BeginUpdate();

            try
            {
                cbLocation.Items.Clear();
                cbLocation.Items.Add(new Item("<All>", "-1"));

                int? organizationFilterSys = null;
                if (cbFilter.SelectedItemTag != null)
                    organizationFilterSys = Convert.ToInt32(cbFilter.SelectedItemTag);

                List<CydeDor.BasicData.BDLocation> locations = CydeDor.DataAccess.DALocation.FilterList(organizationFilterSys);
                this.filteredLocations = locations;

                foreach (CydeDor.BasicData.BDLocation location in locations)
                    cbLocation.Items.Add(new Item(location.Name, location.Sys.ToString()));

                // A saved location of -2 selects the current user's own location. If that location
                // is not in the filtered list, the fallback below picks <All>.
                if (EIOBoardData.DASettings.SelectedLocation.ToString() == "-2")
                    cbLocation.SelectedItemTag = EIOBoardData.DABoard.CurrentUser.OrganizationLocationSys.ToString();
                else
                    cbLocation.SelectedItemTag = EIOBoardData.DASettings.SelectedLocation.ToString();

                if (cbLocation.SelectedIndex < 0 && cbLocation.Items.Count > 0)
                    cbLocation.SelectedIndex = 0;

                cbLocation.Enabled = IsAdmin || !EIOBoardData.DASettings.SelectedLocationLocked;
            }
            finally
            {
                cbLocation.EndUpdate();
                cbLocation.ResumeLayout();
            }
        }

        /// <summary>
        /// Fills the status-type box from the first table of the cached status-type DataSet, using
        /// StatusTypeName for the text and StatusTypeSys for the tag. Unlike the other loaders, it
        /// does not suspend layout or updates. When the DataSet is missing or has no tables, only
        /// &lt;All&gt; remains and it is selected.
        /// </summary>
        private void LoadStatusTypes()
        {
            cbStatusType.Items.Clear();
            cbStatusType.Items.Add(new Item("<All>", "-1"));

            if (CydeDor.DataAccess.DAStatusType.CurrentObject.DataSet != null && CydeDor.DataAccess.DAStatusType.CurrentObject.DataSet.Tables.Count > 0)
            {
                cbStatusType.Fill(CydeDor.DataAccess.DAStatusType.CurrentObject.DataSet.Tables[0], "StatusTypeName", "StatusTypeSys", null, null);
                cbStatusType.SelectedItemTag = EIOBoardData.DASettings.SelectedStatusTypeSys.ToString();
            }

            if (cbStatusType.SelectedIndex < 0 && cbStatusType.Items.Count > 0)
                cbStatusType.SelectedIndex = 0;
        }

        /// <summary>
        /// Lists statuses narrowed by the current organization filter, location and status-type
        /// selections, so it must run after those three boxes are loaded. Each item carries its
        /// status colour code. A null list leaves only &lt;All&gt;, and the saved status is not
        /// looked up.
        /// </summary>
        private void LoadStatuses()
        {
            cbStatus.SuspendLayout();
            cbStatus.BeginUpdate();

            try
            {
                cbStatus.Items.Clear();
                cbStatus.Items.Add(new Item("<All>", "-1"));

                int? locationSys = null;
                int? statusTypeSys = null;
                int? organizationFilterSys = null;

                // Each criterion stays null when its box has no selection. An <All> entry's tag is
                // passed on as -1 rather than null.
                if (cbFilter.SelectedItemTag != null)
                    organizationFilterSys = Convert.ToInt32(cbFilter.SelectedItemTag);

                if (cbLocation.SelectedItemTag != null)
                    locationSys = Convert.ToInt32(cbLocation.SelectedItemTag);

                if (cbStatusType.SelectedItemTag != null)
                    statusTypeSys = Convert.ToInt32(cbStatusType.SelectedItemTag);

                List<CydeDor.BasicData.BDStatus> statuses = CydeDor.DataAccess.DAStatus.FilterList(organizationFilterSys, locationSys, statusTypeSys);

                if (statuses != null)
                {
                    foreach (CydeDor.BasicData.BDStatus status in statuses)
                        cbStatus.Items.Add(new Item(status.Name, status.StatusSys, status.ColorCode));

                    cbStatus.SelectedItemTag = EIOBoardData.DASettings.SelectedStatusSys;
                }

                if (cbStatus.SelectedIndex < 0 && cbStatus.Items.Count > 0)
                    cbStatus.SelectedIndex = 0;
            }
            finally
            {
                cbStatus.EndUpdate();
                cbStatus.ResumeLayout();
            }
        }

        /// <summary>
        /// Synchronises the board's tab pages with the groups returned for the current organization
        /// filter and location. It shows or hides My Friends according to the company setting,
        /// drops stale group tabs and inserts missing ones in name order. It then reselects the
        /// last selected group.
        /// </summary>
        private void LoadGroups()
        {
            tcBoard.SuspendLayout();

            try
            {
                int? organizationFilterSys = null;

                if (this.cbFilter.SelectedItemTag != null)
                    organizationFilterSys = Convert.ToInt32(this.cbFilter.SelectedItemTag);

                List<CydeDor.BasicData.BDGroup> groups = CydeDor.DataAccess.DAGroup.FilterList(organizationFilterSys);
                this.filteredGroups = groups;

                // The previous selection is captured before any tab changes, and it is restored
                // from this value after the rebuild.
                int? selGroup = lastSelectedGroup;

                // Load My Friends
                if (CydeDor.DataAccess.DACompanySettings.Settings.ShowMyFriends)
                {
                    if (tcBoard.TabPages.Contains(tabPageMyFriends) == false)
                        this.tcBoard.TabPages.Add(tabPageMyFriends);
                }
                else
                {
                    if (tcBoard.TabPages.Contains(tabPageMyFriends) == true)
                        this.tcBoard.TabPages.Remove(tabPageMyFriends);
                }

                {
                    // Delete TabPages that can't be found
                    IEnumerable<string> filteredGroupNames = this.filteredGroups.Cast<CydeDor.BasicData.BDGroup>().Where(x => (this.cbLocation.SelectedItemTag == null) || Convert.ToInt32(this.cbLocation.SelectedItemTag) <= 0 || x.LocationSys <= 0 || Convert.ToInt32(this.cbLocation.SelectedItemTag) == x.LocationSys).Select(x => x.Name);
                    // Tabs are matched to groups by display text and key, so a renamed group's old
                    // tab, or a group tab of an earlier log-in's organization, is dropped here. All
                    // and My Friends are always kept.
                    foreach (TabPage tp in this.tcBoard.TabPages.Cast<TabPage>().Where(x => !filteredGroupNames.Contains(x.Text) || !this.filteredGroups.Any(g => g.GroupSys.ToString() == x.Name)).Where(x => x != tabPageMyFriends && x != tabPageAll))
                        this.tcBoard.TabPages.Remove(tp);
                }
                foreach (CydeDor.BasicData.BDGroup group in groups)
                {
                    // A group is shown when no location is selected, when a non-positive tag such
                    // as <All>'s -1 is selected, when the group has no location (non-positive
                    // LocationSys), or when the keys match. The removal step above uses the same
                    // rule.
                    if ((this.cbLocation.SelectedItemTag == null) || Convert.ToInt32(this.cbLocation.SelectedItemTag) <= 0 || group.LocationSys <= 0 || Convert.ToInt32(this.cbLocation.SelectedItemTag) == group.LocationSys)
                    {
                        // Tabs are keyed by GroupSys as a string, so a tab that already exists
                        // keeps its place.
                        if (this.tcBoard.TabPages.ContainsKey(group.GroupSys.ToString()) == false)
                        {
                            TabPage tpGroup = new TabPage(group.Name);
                            tpGroup.Name = group.GroupSys.ToString();
                            tpGroup.Padding = new Padding(6, 0, 3, 3);
                            tpGroup.Font = new Font("Microsoft Sans Serif", 9, FontStyle.Regular);
                            // The tag holds group.Sys, which the selection restore below compares
                            // with lastSelectedGroup, while the tab's Name holds GroupSys.
                            tpGroup.Tag = group.Sys;

                            // find where to insert
                            bool found = false;
                            // The scan starts at index 1, so the first tab is never displaced.
                            // When My Friends is shown, the scan stops one short of the end. The
                            // new tab goes before the first tab whose text sorts after the group
                            // name. Example: with tabs All, Beta, Delta and My Friends, Charlie
                            // sorts after Beta and before Delta, so it is inserted at index 2.
                            for (int i = 1; i < (CydeDor.DataAccess.DACompanySettings.Settings.ShowMyFriends ? this.tcBoard.TabPages.Count - 1 : this.tcBoard.TabPages.Count); i++)
                            {
                                if (group.Name.CompareTo(this.tcBoard.TabPages[i].Text) < 0)
                                {
                                    this.tcBoard.TabPages.Insert(i, tpGroup);
                                    found = true;
                                    break;
                                }
                            }
                            // No later name was found, so the tab is appended at the end of the
                            // group range, before the last tab when My Friends is shown.
                            if (found == false)
                                this.tcBoard.TabPages.Insert(CydeDor.DataAccess.DACompanySettings.Settings.ShowMyFriends ? this.tcBoard.TabPages.Count - 1 : this.tcBoard.TabPages.Count, tpGroup);
                        }
                    }
                }

                // Convert.ToInt32 turns a null Tag into 0. Because selGroup is nullable, a null
                // value matches no tab and the current selection stays.
                foreach (TabPage tp in this.tcBoard.TabPages)
                {
                    if (Convert.ToInt32(tp.Tag) == selGroup && this.tcBoard.SelectedTab != tp)
                    {
                        this.tcBoard.SelectedTab = tp;
                        break;
                    }
                }

                // Whichever tab ends up selected, including one the tab control picked after
                // removals, becomes the last selected group and is saved to the settings.
                if (this.tcBoard.SelectedTab != null && Convert.ToInt32(this.tcBoard.SelectedTab.Tag) != lastSelectedGroup)
                {
                    lastSelectedGroup = Convert.ToInt32(this.tcBoard.SelectedTab.Tag);
                    EIOBoardData.DASettings.SelectedGroup = lastSelectedGroup;
                }
            }
            finally
            {
                this.tcBoard.ResumeLayout();
            }
        }

        /// <summary>
        /// Lists all organizations after an &lt;All&gt; entry tagged -1, with integer tags, and
        /// highlights the user's own organization in light blue. A saved -2 selects the user's own
        /// organization. Unlike the other loaders, this one has no fallback to the first entry.
        /// </summary>
        private void LoadOrganizations()
        {
            cbOrganization.SuspendLayout();
            cbOrganization.BeginUpdate();

            try
            {
                cbOrganization.Items.Clear();
                cbOrganization.Items.Add(new Item("<All>", -1));

                foreach (CydeDor.BasicData.BDOrganization org in CydeDor.DataAccess.DAOrganization.CurrentObject.List)
                    cbOrganization.Items.Add(new Item(org.Name, org.OrganizationSys, org.OrganizationSys == EIOBoardData.DABoard.CurrentUser.OrganizationSys ? System.Drawing.Color.LightBlue : System.Drawing.SystemColors.Window));

                if (EIOBoardData.DASettings.SelectedOrganization == -2)
                    cbOrganization.SelectedItemTag = EIOBoardData.DABoard.CurrentUser.OrganizationSys;
                else
                    cbOrganization.SelectedItemTag = EIOBoardData.DASettings.SelectedOrganization;
            }
            finally
            {
                cbOrganization.EndUpdate();
                cbOrganization.ResumeLayout();
            }
        }

        /// <summary>
        /// Performs one full refresh of the board's controls and reports the result through
        /// DataStatus. It returns early in the designer or after disposal, and marks the load as
        /// failed when no user is logged in. Any exception is shown to the user and also marks the
        /// load as failed.
        /// </summary>
        private void BoardUC_LoadData()
        {
            try
            {
                if (this.DesignMode == true || this.IsDisposed == true)
                    return;

                this.tbName.Text = string.Empty;
                this.tbExt.Text = string.Empty;

                EIOBoardData.ManagerThread.StatusMessage = "Refreshing View ...";

                if (EIOBoardData.IsLoggedIn() == false)
                {
                    DataStatus = AsyncLoadDataStatus.LoadingFailed;
                    return;
                }

                ShowSearchPane(false);

                // Order matters here. LoadLocations reads the filter selection, LoadStatuses reads
                // the filter, location and status-type selections, and LoadGroups reads the filter
                // and location selections.
                LoadUserTypes();
                LoadFilters();
                LoadLocations();
                LoadStatusTypes();
                LoadStatuses();
                LoadGroups();
                LoadOrganizations();

                // The view index held in memory wins over the saved one, and each is used only if
                // it is below the view tab count; otherwise the first view is chosen. Example:
                // with 3 view tabs, lastSelectView 5 and a saved view of 1, view 1 is selected.
                this.TCView_SelectedView = (lastSelectView < this.tcView.TabPages.Count) ? lastSelectView : (EIOBoardData.DASettings.SelectedView < this.tcView.TabPages.Count) ? EIOBoardData.DASettings.SelectedView : 0;

                // The custom-columns change handler is invoked directly, so the grid's custom
                // columns are applied as part of this refresh.
                DACustomColumns_DataChanged(typeof(CydeDor.DataAccess.DACustomColumns));
                DataStatus = AsyncLoadDataStatus.Loaded;
                EIOBoardData.ManagerThread.AddItemChanged(ThreadManagerItemChanged.Grid);

                EIOBoardData.ManagerThread.StatusMessage = "View Refreshed";
            }
            catch (Exception e)
            {
                AdvMessageBoxExt.Show(e, "Workplace Error");
                // Setting DataStatus can itself throw, so that failure is caught separately and
                // reported wrapped in a general loading message.
                try
                {
                    this.DataStatus = AsyncLoadDataStatus.LoadingFailed;
                }
                catch (Exception ex)
                {
                    AdvMessageBoxExt.Show(new Exception("Error when loading or saving data.  Click 'Details' for more information.", ex), "Workplace Error");
                }
            }
        }

        #region Events

        /// <summary>
        /// On resize, the last grid column's width is recomputed and the SearchPanel flag is OR-ed
        /// into drawingMode, which keeps any other pending drawing flags.
        /// </summary>
        private void BoardUC_SizeChanged(object sender, EventArgs e)
        {
            try
            {
                this.AdjustLastColumnWidth();
                drawingMode |= DrawingModes.SearchPanel;
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex, "Workplace Error");
            }
        }


        /// <summary>
        /// When the control moves, any open header or row context menu is closed; the null checks
        /// cover menus that do not exist yet.
        /// </summary>
        private void BoardUC_LocationChanged(object sender, EventArgs e)
        {
            try
            {
                if (cmsGridHeader != null)
                    cmsGridHeader.Close();
                if (cmsRow != null)
                    cmsRow.Close();
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex, "Workplace Error");
            }
        }
        #endregion
        #endregion

        /// <summary>
        /// Removes the tags of the first element named DeletedNode, matched case-insensitively, and
        /// keeps the content between them. Self-closing elements are removed whole. With All set,
        /// it repeats on the result until a pass finds nothing to remove. Text is returned
        /// unchanged when either string is null or empty, or when the tag or its closing tag cannot
        /// be found.
        /// </summary>
        public static string RemoveXMLNodes(string Text, string DeletedNode, bool All)
        {
            int Start;
            int End;
            int CloseStart;

            if (Text == null || Text.Length == 0 || DeletedNode == null || DeletedNode.Length == 0)
                return Text;

            // The search is for "<" plus the name as a prefix, so attributes after the name still
            // match. A longer name that only starts with it is skipped.
            string openTag = "<" + DeletedNode.ToLower(System.Globalization.CultureInfo.CurrentCulture);
            string lowerText = Text.ToLower(System.Globalization.CultureInfo.CurrentCulture);
            Start = lowerText.IndexOf(openTag);
            // A match at the very end of the text leaves this loop with no '>' after it, so the
            // check below returns Text.
            while (Start >= 0 && Start + openTag.Length < lowerText.Length && !char.IsWhiteSpace(lowerText[Start + openTag.Length]) && lowerText[Start + openTag.Length] != '>' && lowerText[Start + openTag.Length] != '/')
                Start = lowerText.IndexOf(openTag, Start + 1);
            if (Start < 0)
                return Text;

            // End is the first '>' at or after Start. A missing '>' gives -1, which fails the next
            // check.
            End = Text.ToLower(System.Globalization.CultureInfo.CurrentCulture).IndexOf('>', Start);
            if (End <= Start)
                return Text;
            // A '/' just before '>' marks a self-closing element, which is removed from '<' to '>'
            // inclusive.
            if (Text.ToLower(System.Globalization.CultureInfo.CurrentCulture)[End - 1] == '/')
            {
                Text = Text.Remove(Start, End - Start + 1);
                if (All == true)
                    return RemoveXMLNodes(Text, DeletedNode, All);
                return Text;
            }

            // The closing tag must be exactly "</name>" and must come after the opening tag; if
            // there is no match, Text is returned with nothing removed.
            CloseStart = Text.ToLower(System.Globalization.CultureInfo.CurrentCulture).IndexOf("</" + DeletedNode.ToLower(System.Globalization.CultureInfo.CurrentCulture) + ">", End);
            if (CloseStart <= End)
                return Text;
            // The closing tag is removed first because it lies after the opening tag, so Start and
            // End still point at the opening tag. DeletedNode.Length + 3 covers "</" and ">".
            // Example: "<a><b x='1'>hi</b></a>" with "b" gives Start 3, End 11 and CloseStart 14;
            // removing 4 characters at 14 and then 9 at 3 leaves "<a>hi</a>".
            Text = Text.Remove(CloseStart, DeletedNode.Length + 3);
            Text = Text.Remove(Start, End - Start + 1);

            // Each repeated pass searches again from the start of the shortened text.
            if (All == true)
                return RemoveXMLNodes(Text, DeletedNode, All);
            return Text;
        }
    }
}
