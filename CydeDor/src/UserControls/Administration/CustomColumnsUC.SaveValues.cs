/*
 * Saves the custom column values edited in the tree list and handles how users interact with that
 * tree. Each public save method first sets the shared valuesMode and a target key
 * (statusHistorySys, workItemSys or userInfo). It then walks the visible tree into three
 * index-aligned lists: existing value keys, column keys and values in database form. The private
 * SaveColumnValues sends those lists to one DABoard insert/update call chosen by valuesMode.
 * Because both the walk and the dispatch read valuesMode, it must be set before either runs. The
 * rest hides empty category nodes, copies values, opens links or dials numbers on click, opens
 * column management forms, and loads, clears or previews picture values.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using CydeDor;
using CydeDor.BasicData;
using CydeDor.DataAccess;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList.Nodes;
using EBLP;
using CydeDor.Forms;
using CydeDor.Forms.Administration;
using HelperLibrary;
using static CydeDor.EIOBoardData;

namespace CydeDor.UserControls.Administration
{
    public partial class CustomColumnsUC : UserControl, IAdministrationTab
    {
        #region Save Column Values

        /// <summary>
        /// Saves the same edited values for each UserInfo in userInfoList. The tree is walked only
        /// once, before the loop, so every user gets identical lists, including the existing-value
        /// keys found in that single walk. Each pass repoints this.userInfo and saves with refresh
        /// true. An empty array builds the lists but saves nothing. Afterwards this.userInfo holds
        /// the last entry. Setting mode None first sends every save to the contact branch.
        /// </summary>
        public void SaveCurrentStatusColumnValues(params UserInfo[] userInfoList)
        {
            if (this.valuesMode != CustomColumnValues.None)
            {
                this.valuesMode = CustomColumnValues.None;
            }

            ArrayList<int?> statusHistoryColumnValueSysList = new ArrayList<int?>();
            ArrayList<int> customColumnSysList = new ArrayList<int>();
            ArrayList<string> columnValueList = new ArrayList<string>();

            PrepareColumnsValuesSavingParameters(this.treeListColumns.Nodes, statusHistoryColumnValueSysList, customColumnSysList, columnValueList);

            foreach (UserInfo info in userInfoList)
            {
                this.userInfo = info;
                SaveColumnValues(statusHistoryColumnValueSysList, customColumnSysList, columnValueList, true);
            }
        }

        /// <summary>
        /// Single-user variant: forces contact mode, builds the lists from the tree, then points
        /// this.userInfo at the given user and saves. Unlike the parameterless SaveColumnValues, it
        /// never starts the cache refresh itself; refresh is only passed on to the contact
        /// insert/update call.
        /// </summary>
        public void SaveCurrentStatusColumnValues(UserInfo userInfo, bool refresh = true)
        {
            if (this.valuesMode != CustomColumnValues.None)
            {
                this.valuesMode = CustomColumnValues.None;
            }

            ArrayList<int?> statusHistoryColumnValueSysList = new ArrayList<int?>();
            ArrayList<int> customColumnSysList = new ArrayList<int>();
            ArrayList<string> columnValueList = new ArrayList<string>();

            PrepareColumnsValuesSavingParameters(this.treeListColumns.Nodes, statusHistoryColumnValueSysList, customColumnSysList, columnValueList);

            this.userInfo = userInfo;
            SaveColumnValues(statusHistoryColumnValueSysList, customColumnSysList, columnValueList, refresh);
        }

        /// <summary>
        /// Mode is set before SaveColumnValues for two reasons. The tree walk reads valuesMode to
        /// pick FindStatusHistoryColumnValue for existing keys. The dispatch reads it to call the
        /// status history insert/update with statusHistorySys. Refresh is always true here, so the
        /// cache is refreshed when the organization matches the current user's.
        /// </summary>
        public void SaveStatusHistoryColumnValues(int statusHistorySys)
        {
            if (this.valuesMode != CustomColumnValues.StatusHistory)
            {
                this.valuesMode = CustomColumnValues.StatusHistory;
            }

            this.statusHistorySys = statusHistorySys;

            SaveColumnValues(true);
        }

        /// <summary>
        /// In WorkItems mode the tree walk also collects system columns, and existing keys come
        /// from the contact-value lookup in its default branch. The dispatch sends workItemSys plus
        /// the current user's ContactSys.
        /// </summary>
        public void SaveWorkItemColumnValues(int workItemSys)
        {
            if (this.valuesMode != CustomColumnValues.WorkItems)
            {
                this.valuesMode = CustomColumnValues.WorkItems;
            }

            this.workItemSys = workItemSys;

            SaveColumnValues(true);
        }

        /// <summary>
        /// Replaces this.userInfo with a new UserInfo that carries only contactSys, so any earlier
        /// user state is dropped before the contact-mode save.
        /// </summary>
        public void SaveContactColumnValues(int contactSys, bool refresh = true)
        {
            if (this.valuesMode != CustomColumnValues.None)
            {
                this.valuesMode = CustomColumnValues.None;
            }

            this.userInfo = new UserInfo();
            this.userInfo.ContactSys = contactSys;
            SaveColumnValues(refresh);
        }

        /// <summary>
        /// Shared save path for the current valuesMode and target fields. It builds the three lists
        /// from the visible tree and hands them to the mode dispatch. It then refreshes the DABoard
        /// cache only when refresh is true and this control's OrganizationSys equals the signed-in
        /// user's organization. Callers must set valuesMode and the target key first.
        /// </summary>
        public void SaveColumnValues(bool refresh = true)
        {
            ArrayList<int?> statusHistoryColumnValueSysList = new ArrayList<int?>();
            ArrayList<int> customColumnSysList = new ArrayList<int>();
            ArrayList<string> columnValueList = new ArrayList<string>();

            PrepareColumnsValuesSavingParameters(this.treeListColumns.Nodes, statusHistoryColumnValueSysList,
                customColumnSysList, columnValueList);

            SaveColumnValues(statusHistoryColumnValueSysList, customColumnSysList, columnValueList, refresh);


            if (refresh && this.OrganizationSys == DABoard.CurrentUser.OrganizationSys)
            {
                DABoard.RefreshCacheAsync();
            }
        }

        /// <summary>
        /// Sends the prepared lists to one DABoard insert/update call chosen by valuesMode; the
        /// three lists must have the same length and order. None, and any mode not listed, falls to
        /// the contact branch, which reads this.userInfo.ContactSys and so needs userInfo set.
        /// FutureStatus uses futureStatusSys as it stands at call time.
        /// </summary>
        private void SaveColumnValues(ArrayList<int?> columnValueSysList, ArrayList<int> customColumnSysList,
            ArrayList<string> columnValueList, bool refresh = true)
        {
            switch (this.valuesMode)
            {
                case CustomColumnValues.StatusHistory:
                    DABoard.InsertUpdateStatusHistoryColumnValues(columnValueSysList, this.statusHistorySys,
                        customColumnSysList, columnValueList);
                    break;

                case CustomColumnValues.FutureStatus:
                    DABoard.InsertUpdateFutureStatusColumnValues(columnValueSysList, this.futureStatusSys,
                        customColumnSysList, columnValueList);
                    break;

                case CustomColumnValues.WorkItems:
                    DABoard.InsertUpdateWorkItemColumnValues(columnValueSysList, this.workItemSys, customColumnSysList,
                        columnValueList, DABoard.CurrentUser.ContactSys);
                    break;

                // The boolean tells the data layer whether the column category system is
                // WorkItemController; refresh is passed through unchanged.
                default:
                    DABoard.InsertUpdateContactColumnValues(
                        columnValueSysList,
                        this.userInfo.ContactSys,
                        customColumnSysList,
                        columnValueList,
                        this.columnCategorySystem == ColumnCategorySystems.WorkItemController, refresh);
                    break;
            }
        }

        /// <summary>
        /// Depth-first walk that adds one entry to each of the three lists for every visible,
        /// saveable column node, which keeps the lists index-aligned. A hidden node is skipped
        /// along with its whole subtree, so columns under a category hidden by
        /// HideEmptyCategoryNode are not saved. Nodes whose Tag is not BDCustomColumns, such as
        /// categories, add nothing but are still descended into. Example: a visible category with
        /// non-system column A and system column B gives one entry (A) in contact mode and two in
        /// WorkItems mode.
        /// </summary>
        private void PrepareColumnsValuesSavingParameters(TreeListNodes nodes, ArrayList<int?> columnValueSysList,
            ArrayList<int> customColumnSysList,
            ArrayList<string> columnValueList)
        {
            foreach (TreeListNode node in nodes)
            {
                if (node.Visible)
                {
                    BDCustomColumns column = node.Tag as BDCustomColumns;

                    // Add the value only if the column is not system column.
                    // We add work item custom columns, because otherwise CompanySys and ContactSys would not be saved.
                    if (column != null && (!column.IsSystem || this.valuesMode == CustomColumnValues.WorkItems))
                    {
                        customColumnSysList.Add(column.CustomColumnSys);
                        // The raw cell value is converted by the column's value type and timezone
                        // setting into the string form sent to the database.
                        columnValueList.Add(DABoard.ConvertCustomColumnValueToDBType(column.SettingValueType,
                            node.GetValue(this.treeListColumnValue), column.AutoAccountForTimezone));


                        // The existing value key comes from the lookup that matches the mode; a
                        // null entry is added when no stored value is found for this column.
                        // WorkItems mode has no case of its own and uses the contact lookup.
                        switch (this.valuesMode)
                        {
                            case CustomColumnValues.StatusHistory:
                                BDStatusHistoryColumnValues columnValue =
                                    this.FindStatusHistoryColumnValue(column.CustomColumnSys);
                                columnValueSysList.Add(columnValue?.StatusHistoryColumnValueSys);
                                break;

                            case CustomColumnValues.FutureStatus:
                                BDFutureStatusColumnValues futureColumnValue =
                                    this.FindFutureStatusColumnValue(column.CustomColumnSys);
                                columnValueSysList.Add(futureColumnValue?.FutureStatusColumnValueSys);
                                break;

                            default:
                                BDContactColumnValues contactColumnValue =
                                    this.FindContactColumnValue(column.CustomColumnSys);
                                columnValueSysList.Add(contactColumnValue?.ContactColumnValueSys);
                                break;
                        }
                    }

                    if (node.Nodes != null && node.Nodes.Count > 0)
                    {
                        PrepareColumnsValuesSavingParameters(node.Nodes, columnValueSysList, customColumnSysList,
                            columnValueList);
                    }
                }
            }
        }

        /// <summary>
        /// Marks the control dirty only for edits in the value column of a column node; category
        /// rows and other columns leave ValuesChanged untouched. Errors are shown to the user
        /// rather than passed back into the grid.
        /// </summary>
        private void treeListColumns_CellValueChanged(object sender, DevExpress.XtraTreeList.CellValueChangedEventArgs e)
        {
            try
            {
                if (e.Node != null && e.Column == this.treeListColumnValue && e.Node.Tag is BDCustomColumns)
                {
                    this.ValuesChanged = true;
                }
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex);
            }
        }

        /// <summary>
        /// Entry point: starts the recursive pass at the tree's root nodes (null means root) and
        /// discards the result flag.
        /// </summary>
        public void HideEmptyCategoryNode()
        {
            bool hasVisible = false;
            HideEmptyCategoryNode(null, ref hasVisible);
        }

        /// <summary>
        /// Sets a category node's Visible to true only when two things hold. At least one column
        /// below it must pass IsCustomColumnVisible, directly or through a visible subcategory. The
        /// category itself must pass IsColumnCategoryVisible. hasVisible only ever changes from
        /// false to true and tells the calling level that something below is visible. Column nodes'
        /// own Visible is not changed. Example: category X has hidden column c1 and subcategory Y
        /// with visible column c2. Y stays visible if its own check passes, which makes X visible
        /// if X passes too.
        /// </summary>
        private void HideEmptyCategoryNode(TreeListNodes nodes, ref bool hasVisible)
        {
            if (nodes == null)
            {
                nodes = this.treeListColumns.Nodes;
            }

            foreach (TreeListNode node in nodes)
            {
                BDCustomColumns column = node.Tag as BDCustomColumns;
                BDColumnCategories category = node.Tag as BDColumnCategories;

                if (column != null && IsCustomColumnVisible(column))
                {
                    if (!hasVisible)
                    {
                        hasVisible = true;
                    }
                }
                else if (category != null)
                {
                    bool childHasVisible = false;

                    if (node.Nodes != null && node.Nodes.Count > 0)
                    {
                        HideEmptyCategoryNode(node.Nodes, ref childHasVisible);
                    }

                    if (childHasVisible)
                    {
                        // The category's own rule is checked only after a visible child is found;
                        // failing it hides the category even when children are visible.
                        childHasVisible = IsColumnCategoryVisible(category);
                    }

                    // Visible is written only when it differs, so unchanged nodes are not touched.
                    if (childHasVisible != node.Visible)
                    {
                        node.Visible = childHasVisible;
                    }

                    if (childHasVisible)
                    {
                        hasVisible = childHasVisible;
                    }
                }
            }
        }

        /// <summary>
        /// Whenever the read-only text editor is entered, a Shift+Enter keystroke is sent through
        /// SendKeys to the active window; failures are shown to the user.
        /// </summary>
        private void repositoryItemTextEditReadOnly_Enter(object sender, EventArgs e)
        {
            try
            {
                SendKeys.Send("+{ENTER}");
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex);
            }
        }

        #endregion

        #region Context Menu Strip

        #region Copy Value

        /// <summary>
        /// Copies the formatted display text of the selected node's value cell, not its raw value;
        /// empty text leaves the clipboard as it was.
        /// </summary>
        private void copyValueToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.SelectedNode != null)
                {
                    string value = this.SelectedNode.GetDisplayText(this.treeListColumnValue);

                    if (!string.IsNullOrEmpty(value))
                    {
                        Clipboard.SetText(value);
                    }
                }
            }
            catch (Exception expInfo)
            {
                AdvMessageBoxExt.Show(expInfo);
            }
        }

        /// <summary>
        /// The menu is cancelled by default. It opens only when values are read-only
        /// (showValuesEditable false) and a selected node's value cell shows non-empty text, so
        /// with editable values it never opens.
        /// </summary>
        private void contextMenuStripUser_Opening(object sender, CancelEventArgs e)
        {
            try
            {
                e.Cancel = true;

                if (!this.showValuesEditable)
                {
                    if (SelectedNode != null && !string.IsNullOrEmpty(this.SelectedNode.GetDisplayText(this.treeListColumnValue)))
                    {
                        e.Cancel = false;
                    }
                }
            }
            catch (Exception expInfo)
            {
                AdvMessageBoxExt.Show(expInfo);
            }
        }

        #endregion

        #endregion

        private void repositoryItemHyperLinkEditReadOnly_OpenLink(object sender, DevExpress.XtraEditors.Controls.OpenLinkEventArgs e)
        {
            try
            {
                if (e.Handled)
                    return;

                string link = Convert.ToString(e.EditValue);

                if (!string.IsNullOrEmpty(link))
                {
                    // The check ignores case and finds mailto: anywhere in the text, not only at
                    // the start.
                    if (!link.ToLower().Contains("mailto:"))
                    {
                        if (EIOBoardData.ValidateEmail(link))
                        {
                            link = "mailto:" + link;
                        }
                    }

                    Uri uri;

                    // A string with another scheme, such as ftp, already parses as absolute, so it
                    // is rejected below rather than prefixed.
                    if (!Uri.TryCreate(link, UriKind.Absolute, out uri))
                    {
                        link = "http://" + link;

                        if (!Uri.TryCreate(link, UriKind.Absolute, out uri))
                        {
                            return;
                        }
                    }

                    if (uri.Scheme != Uri.UriSchemeHttp && uri.Scheme != Uri.UriSchemeHttps &&
                        uri.Scheme != Uri.UriSchemeMailto)
                    {
                        return;
                    }

                    Process.Start(link);
                }
            }
            catch (Exception ex)
            {
                Trace.WriteLine(AdvMessageBox.PrintExceptionRec(ex));
            }
        }

        /// <summary>
        /// Click actions run only in the Default state, with values read-only, the value column
        /// focused and a node selected. They apply only to CustomText columns whose data type
        /// format is Web, Email or PhoneNumber. Web and Email reuse the OpenLink handler with the
        /// cell's display text. PhoneNumber dials through TAPI when click-to-call, the Phone add-on
        /// and the dialer settings allow it.
        /// </summary>
        private void treeListColumns_MouseClick(object sender, MouseEventArgs e)
        {
            try
            {
                if (this.UCState == CustomColumnsUCState.Default && !this.showValuesEditable &&
                    treeListColumns.FocusedColumn == treeListColumnValue && this.SelectedNode != null)
                {
                    BDCustomColumns customColumn = this.SelectedNode.Tag as BDCustomColumns;

                    if (customColumn != null && customColumn.SettingValueType == SettingValueTypes.CustomText)
                    {
                        // The format is looked up by DataTypeFormatSys; a column with no matching
                        // format does nothing.
                        BDDataTypeFormats dataTypeFormat = this.FindBySys(this.dataTypeFormats, customColumn.DataTypeFormatSys);

                        if (dataTypeFormat != null && (dataTypeFormat.StringDataFormat == StringDataFormats.Web ||
                            dataTypeFormat.StringDataFormat == StringDataFormats.Email))
                        {
                            this.repositoryItemHyperLinkEditReadOnly_OpenLink(this.repositoryItemHyperLinkEditReadOnly, new DevExpress.XtraEditors.Controls.OpenLinkEventArgs(this.SelectedNode.GetDisplayText(this.treeListColumnValue)));
                        }
                        else if (dataTypeFormat != null && dataTypeFormat.StringDataFormat == StringDataFormats.PhoneNumber &&
                         DASettings.ClickToCall && EIOBoardData.IsAddonLicensed(EBApplicationAddons.Phone))
                        {
                            // check if TAPI is enabled & installed
                            if (DACompanySettings.Settings.EnableTAPI && !DACompanySettings.Settings.IsTAPIServerMode
                                || DACompanySettings.Settings.EnableTAPIFromServer && DACompanySettings.Settings.IsTAPIServerMode
                                    && DACompanySettings.Settings.EnableTAPI)
                            {
                                // Because && binds tighter than ||, the enclosing condition passes
                                // in two cases: TAPI enabled in client mode, or server mode with
                                // both EnableTAPIFromServer and EnableTAPI set. Dialing then also
                                // needs the dialer enabled in both company and user settings.
                                if (DACompanySettings.Settings.EnableDialer && DASettings.EnableDialerSetting)
                                {
                                    string number = SelectedNode.GetDisplayText(this.treeListColumnValue);

                                    // Text made only of whitespace counts as empty and is ignored.
                                    if (number.Trim() == string.Empty)
                                    {
                                        return;
                                    }

                                    string myPhoneNumber = EIOBoardData.TapiExt;

                                    // Only an exact string match with the user's own extension is
                                    // blocked.
                                    if (number == myPhoneNumber)
                                    {
                                        AdvMessageBoxExt.Show("You cannot dial your own phone number.");
                                        return;
                                    }

                                    // In client mode the dialer form is opened first when TAPI is
                                    // supported. If its Found call returns true, the method stops
                                    // without dialing; otherwise TAPI dials directly when
                                    // supported. In server mode TAPI dials directly with no dialer
                                    // form.
                                    if (!DACompanySettings.Settings.IsTAPIServerMode)
                                    {
                                        // open the dialer if needed
                                        if (DACompanySettings.Settings.EnableDialer && DASettings.EnableDialerSetting
                                            && EIOBoardData.IsTAPISupported)
                                        {
                                            EIOBoardData.OpenDialerForm(FormWindowState.Normal, true);
                                        }

                                        // first bring up the number in the dialer
                                        if (EIOBoardData.DialerForm != null && EIOBoardData.DialerForm.Found(number))
                                        {
                                            return;
                                        }
                                        else if (EIOBoardData.IsTAPISupported)
                                        {
                                            // tell TAPI to dial the filled number
                                            TAPIController.Dial(number);
                                        }
                                    }
                                    else
                                    {
                                        // tell TAPI to dial the filled number
                                        TAPIController.Dial(number);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex);
            }
        }

        private void treeListColumns_KeyUp(object sender, KeyEventArgs e)
        {
        }

        #region Show form for manage Formula on custom column

        /// <summary>
        /// Opens the formula editor for the selected column along with the unfiltered column list.
        /// Does nothing when no node is selected or the node is a category rather than a column.
        /// </summary>
        private void manageFormulaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                BDCustomColumns column = null;
                TreeListNode node = this.SelectedNode;

                if (node != null)
                {
                    column = node.Tag as BDCustomColumns;

                    if (column != null)
                    {
                        CustomColumnFormulaEditorForm.ShowForm(column, this.customColumnsNotFiltered);
                    }
                }
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex);
            }
        }

        #endregion

        #region Show form for Manage Rules on custom column

        /// <summary>
        /// Same pattern for the rules form, which also gets the unfiltered column list.
        /// </summary>
        private void manageRulesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                BDCustomColumns column = null;
                TreeListNode node = this.SelectedNode;

                if (node != null)
                {
                    column = node.Tag as BDCustomColumns;

                    if (column != null)
                    {
                        CustomColumnRulesForm.ShowForm(column, this.customColumnsNotFiltered);
                    }
                }
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex);
            }
        }

        #endregion

        #region Show form for Manage Linked List on custom column

        /// <summary>
        /// Same pattern for the linked list form, which also gets the unfiltered column list.
        /// </summary>
        private void manageLinkedListToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                BDCustomColumns column = null;
                TreeListNode node = this.SelectedNode;

                if (node != null)
                {
                    column = node.Tag as BDCustomColumns;

                    if (column != null)
                    {
                        CustomColumnLinkedListForm.ShowForm(column, this.customColumnsNotFiltered);
                    }
                }
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex);
            }
        }

        #endregion

        #region Show form for manage File on custom column

        /// <summary>
        /// Opens the file manager form for the selected column only; no column list is passed.
        /// </summary>
        private void manageFieldsFileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                BDCustomColumns column = null;
                TreeListNode node = this.SelectedNode;

                if (node != null)
                {
                    column = node.Tag as BDCustomColumns;

                    if (column != null)
                    {
                        CustomColumnFileManagerForm.ShowForm(column);
                    }
                }
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex);
            }
        }

        #endregion

        #region Browse Picture

        /// <summary>
        /// The picture editor's buttons are told apart only by their predefined Kind: Right clears
        /// the picture, Close browses for a file and Glyph previews it. The editor's buttons must
        /// use these kinds; any other kind does nothing.
        /// </summary>
        private void repositoryItemButtonBrowsePicture_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            try
            {
                if (e.Button.Kind == DevExpress.XtraEditors.Controls.ButtonPredefines.Right)
                {
                    this.repositoryItemButtonBrowsePicture_DeleteButton_ButtonClick(sender, e);
                }
                else if (e.Button.Kind == DevExpress.XtraEditors.Controls.ButtonPredefines.Close)
                {
                    this.repositoryItemButtonBrowsePicture_BrowseButton_ButtonClick(sender, e);
                }
                else if (e.Button.Kind == DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph)
                {
                    this.repositoryItemButtonBrowsePicture_PreviewButton_ButtonClick(sender, e);
                }
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex);
            }
        }

        /// <summary>
        /// Opens the file
        /// </summary>
        private void repositoryItemButtonBrowsePicture_BrowseButton_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            try
            {
                // The Attachments add-on licence is checked before any dialog is shown; without it
                // the method returns and nothing changes.
                if (!EIOBoardData.IsAddonLicensed(EBApplicationAddons.Attachments, true, false))
                {
                    return;
                }

                using (OpenFileDialog dialog = new OpenFileDialog())
                {
                    dialog.Filter = "Images | *.jpg; *.jpeg; *.jpe; *.jfif; *.png; *.tif; *.tiff; *.bmp";

                    if (dialog.ShowDialog() == DialogResult.OK)
                    {
                        byte[] data = null;

                        try
                        {
                            // Files larger than 1,048,576 bytes (1 MiB) are rejected before
                            // reading, while a file of exactly that size is accepted. Any failure
                            // opening or decoding the file shows "Invalid Image." and leaves the
                            // cell unchanged.
                            FileInfo fileInfo = new FileInfo(dialog.FileName);

                            if (!fileInfo.Exists)
                            {
                                AdvMessageBoxExt.Show("Image does not exist.", "Image Not Found", AdvMessageBoxIcon.Error);
                                return;
                            }
                            else if (fileInfo.Length > 1048576)
                            {
                                AdvMessageBoxExt.Show("Error, image size must be less than 1MB", "File Error", AdvMessageBoxIcon.Error);
                                return;
                            }

                            using (FileStream fileStream = fileInfo.OpenRead())
                            {
                                Bitmap bitmap;
                                // A Bitmap built from a stream needs that stream for its whole
                                // lifetime. Copying it into a new Bitmap removes that dependency,
                                // so both the source and the file stream can be disposed.
                                using (Bitmap source = new Bitmap(fileStream))
                                {
                                    bitmap = new Bitmap(source);
                                }

                                //Reset stream position
                                fileStream.Seek(0, System.IO.SeekOrigin.Begin);
                                data = new byte[fileInfo.Length];
                                fileStream.Read(data, 0, data.Length);

                                // FullFilePath keeps the chosen path with the image; the preview
                                // later shows its FileName.
                                NamedBitmap namedBitmap = new NamedBitmap() {Bitmap = bitmap, FullFilePath = dialog.FileName};

                                // The editor comes from GetNodeRepositoryItem for the selected
                                // column; if that item is not a button editor, only the cell value
                                // is set.
                                RepositoryItemButtonEdit editControl = GetNodeRepositoryItem(SelectedNode.Tag as BDCustomColumns) as RepositoryItemButtonEdit;
                                if (editControl != null)
                                {
                                    editControl.Buttons[0].Image = namedBitmap.Bitmap16;
                                }

                                // The NamedBitmap object itself becomes the cell value, which the
                                // preview button reads back and the save path converts by the
                                // column's value type.
                                SelectedNode.SetValue(this.treeListColumnValue, namedBitmap);                                
                            }
                        }
                        catch (System.Exception iex)
                        {
                            AdvMessageBoxExt.Show(iex, "Invalid Image.");
                            return;
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                AdvMessageBoxExt.Show(ex, "Invalid Image");
            }
        }

        /// <summary>
        /// Clears the first button's image and stores null in the value cell, so the next save
        /// sends the converted null for this column.
        /// </summary>
        private void repositoryItemButtonBrowsePicture_DeleteButton_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            RepositoryItemButtonEdit editControl = GetNodeRepositoryItem(SelectedNode.Tag as BDCustomColumns) as RepositoryItemButtonEdit;
            if (editControl != null)
            {
                editControl.Buttons[0].Image = null;
            }

            SelectedNode.SetValue(this.treeListColumnValue, null);
        }

        /// <summary>
        /// The preview opens only when the cell holds a NamedBitmap with a bitmap, in a modal form
        /// that is disposed when it closes.
        /// </summary>
        private void repositoryItemButtonBrowsePicture_PreviewButton_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            NamedBitmap namedBitmap = SelectedNode.GetValue(treeListColumnValue) as NamedBitmap;
            if(namedBitmap != null && namedBitmap.Bitmap != null)
            {
                using (PicturePreviewForm previewWindow = new PicturePreviewForm())
                {
                    previewWindow.Image = namedBitmap.Bitmap;
                    previewWindow.FileName = namedBitmap.FileName;
                    previewWindow.ShowDialog();
                }
            }
        }
        #endregion

        /// <summary>
        /// Opens the web page manager for the selected column; does nothing when no node is
        /// selected or the node is a category.
        /// </summary>
        private void manageWebPageUrlToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                BDCustomColumns column = null;
                TreeListNode node = this.SelectedNode;

                if (node != null)
                {
                    column = node.Tag as BDCustomColumns;

                    if (column != null)
                    {
                        CustomColumnWebPageManagerForm.ShowForm(column);
                    }
                }
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex);
            }
        }

        /// <summary>
        /// Designer components are disposed only on explicit disposal (disposing true); the base
        /// control is disposed in every case.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }
    }
}
