/*
 * Saves the add or edit form of the custom-columns admin tab, wires the form's keys, format
 * previews and data-type combos, and loads the tab's data on a background worker. A save checks
 * the name and data type, writes the custom column or column category through
 * EIOBoardData.DABoard, then starts the reload and returns the tab to Normal state. The reload
 * caches the data-type formats, fetches categories, columns and options in one call, and drops
 * mapped login columns when the organization settings call for it. In Normal and ShowValues states
 * it also loads the stored values for the current values mode. Choosing a data type refills the
 * format combo, and choosing a format refreshes the example text.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;

using HelperLibrary;

using GlobalLibrary;

using CydeDor;
using CydeDor.BasicData;
using CydeDor.DataAccess;

namespace CydeDor.UserControls.Administration {
	public partial class CustomColumnsUC : UserControl, IAdministrationTab {
        /// <summary>
        /// Runs for the Save button and for Enter in the editing controls. Which branch runs
        /// depends on UCState. Each branch that saves sets the last-selected and select fields,
        /// then falls through to the reload. Any failing check returns early, which leaves the tab
        /// in its current editing state.
        /// </summary>
        private void buttonSave_Click(object sender, EventArgs e) {
            try {
                // Validate data:
                if (txtName.Text.Trim().Length == 0) {
                    AdvMessageBoxExt.Show("Sorry, the " + this.labelCustomColumnName.Text + " cannot be blank.", "Save Error", AdvMessageBoxIcon.Warning);
                    txtName.Focus();
                    txtName.SelectAll();
                    return;
                }

                // Stays 0 unless a String column uses the PhoneNumber format and a phone format is
                // picked. That 0 is still sent to the save call.
                int? phoneFormat = 0;
                BDCustomColumns customColumn = null;
                BDColumnCategories columnCategory = null;
                DataSet ds = null;
                // The selected node's Tag decides the context. A column node gives customColumn, a
                // category node gives columnCategory, and the other stays null because of the "as"
                // casts.
                TreeListNode selectedNode = SelectedNode;
                if (selectedNode != null) {
                    customColumn = selectedNode.Tag as BDCustomColumns;
                    columnCategory = selectedNode.Tag as BDColumnCategories;
                }
                // Both new-item keys are cleared first. They remain null when a save returns no
                // rows or fails.
                this.selectColumnCategorySys = selectCustomColumnSys = null;
                int? position;
                switch(UCState) {
                    case CustomColumnsUCState.AddCustomColumn:
                        // Validate data:
                        if (cmbDataType.SelectedItem == null) {
                            AdvMessageBoxExt.Show("Sorry, the Data Type cannot be blank.", "Save Error", AdvMessageBoxIcon.Warning);
                            cmbDataType.Focus();
                            return;
                        } else {
                            // Adding a column also needs columnCategory, which is dereferenced
                            // below.
                            if (!ValidateNodeName(true, selectedNode != null ? selectedNode.Nodes : treeListColumns.Nodes, null, typeof(BDCustomColumns), txtName.Text.Trim())) {
                                return;
                            }
                            // A new column goes after the selected category's subtree. For
                            // example, a category at Position 4 with 3 nodes under it gives
                            // position 7, which is saved as 8. With no category selected, the
                            // position is the tree's total node count, so 10 nodes gives 11.
                            position = selectedNode != null && columnCategory != null ? CountAllNodes(selectedNode.Nodes) + columnCategory.Position : treeListColumns.AllNodesCount;
                            // The tree is expanded first so the visible count covers every node.
                            // The list is scrolled only when the position falls inside that range.
                            treeListColumns.ExpandAll();
                            if (position >= 0 && position < treeListColumns.VisibleNodesCount) {
                                treeListColumns.TopVisibleNodeIndex = position.Value;
                            }
                            if (cmbDataType.SelectedItemTag != null && (SettingValueTypes)cmbDataType.SelectedItemTag == SettingValueTypes.String && cmbDataFormat.SelectedItemTag != null && ((BDDataTypeFormats)cmbDataFormat.SelectedItemTag).StringDataFormat == StringDataFormats.PhoneNumber && cmbPhoneNumberFormat.SelectedItemTag != null) {
                                phoneFormat = (int) (PhoneNumberFormats) cmbPhoneNumberFormat.SelectedItemTag;
                            }
                            // For a String type, numLength is parsed with Convert.ToInt32, and
                            // text that is not a number throws into the catch below. The shared
                            // checkbox becomes the multiline flag for String types and the
                            // select-multiple flag for all other types, and the unused flag is
                            // sent as false. New columns are saved as not system and not virtual,
                            // with no mapped column or table.
                            ds = EIOBoardData.DABoard.InsertUpdateCustomColumns(null, txtName.Text.Trim(), txtDescription.Text, true, (int)cmbDataType.SelectedItemTag, columnCategory.ColumnCategorySys, cmbDataFormat.SelectedItemTag != null ? ((BDDataTypeFormats)cmbDataFormat.SelectedItemTag).DataTypeFormatSys : (int?)null, chkRequired.Checked, OrganizationSys, false, null, null, chkVisible.Checked, (SettingValueTypes)cmbDataType.SelectedItemTag == SettingValueTypes.String ? (int?)Convert.ToInt32(numLength.Text) : null, (string)null, txtDefaultText.Text, chkUnique.Checked, (SettingValueTypes)cmbDataType.SelectedItemTag != SettingValueTypes.String ? chkMultilineOrSelectMultiple.Checked : false, (SettingValueTypes)cmbDataType.SelectedItemTag == SettingValueTypes.String ? chkMultilineOrSelectMultiple.Checked : false, false, chkAutoAccountForTimezone.Checked, ChkShowAsOptions.Checked, position.Value + 1, phoneFormat);
                            if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0) {
                                // The first row of the first table carries the new
                                // CustomColumnSys.
                                this.selectCustomColumnSys = Convert.ToInt32(ds.Tables[0].Rows[0]["CustomColumnSys"]);
                            }
                        }
                        // A new column records its key in selectCustomColumnSys and clears both
                        // last-selected objects.
                        this.lastSelectedColumnCategory = null;
                        this.lastSelectedCustomColumn = null;
                    break;
                    case CustomColumnsUCState.EditCustomColumn:
                        // Save Custom Columns:
                        // Validate data:
                        if (cmbDataType.SelectedItem == null) {
                            AdvMessageBoxExt.Show("Sorry, the Data Type cannot be blank.", "Save Error", AdvMessageBoxIcon.Warning);
                            cmbDataType.Focus();
                            return;
                        } else {
                            if (!ValidateNodeName(true, null, selectedNode, typeof(BDCustomColumns), txtName.Text.Trim())) {
                                return;
                            } else {
                                // customColumn comes from the selected node. A data type that
                                // differs from the stored one asks the user to confirm the change.
                                if (cmbDataType.SelectedItemTag != null && (SettingValueTypes)cmbDataType.SelectedItemTag != customColumn.SettingValueType) {
                                    if (DialogResult.No == MessageBox.Show("It is highly recommended that you do not change the Data Type once you create the column.\r\nAre you sure you want to change the Data Type?", "Warning", MessageBoxButtons.YesNo, MessageBoxIcon.Warning)) {
                                        // Answering No puts the combo back on the item whose tag
                                        // matches the stored type, and the save goes on with that
                                        // type. If no item matches, the save stops and the combo
                                        // gets focus.
                                        bool found = false;
                                        for (int i = 0; i < cmbDataType.Items.Count; i++) {
                                            if ((SettingValueTypes) ((Item) cmbDataType.Items[i]).Tag == customColumn.SettingValueType) {
                                                cmbDataType.SelectedIndex = i;
                                                found = true;
                                                break;
                                            }
                                        }
                                        if (!found) {
                                            cmbDataType.Focus();
                                            return;
                                        }
                                    }
                                }
                                // Warn about chkAutoAccountForTimezone
                                if (chkAutoAccountForTimezone.Enabled && chkAutoAccountForTimezone.Visible && chkAutoAccountForTimezone.Checked != customColumn.AutoAccountForTimezone) {
                                    if (DialogResult.No == MessageBox.Show("It is highly recommended that you do not change the option 'Auto Account for Timezone' once the column is created.\r\nAre you sure you want to change this option?", "Warning", MessageBoxButtons.YesNo, MessageBoxIcon.Warning)) {
                                        chkAutoAccountForTimezone.Checked = customColumn.AutoAccountForTimezone;
                                    }
                                }
                                if (cmbDataType.SelectedItemTag != null && (SettingValueTypes)cmbDataType.SelectedItemTag == SettingValueTypes.String && cmbDataFormat.SelectedItemTag != null && ((BDDataTypeFormats)cmbDataFormat.SelectedItemTag).StringDataFormat == StringDataFormats.PhoneNumber && cmbPhoneNumberFormat.SelectedItemTag != null) {
                                    phoneFormat = (int) (PhoneNumberFormats) cmbPhoneNumberFormat.SelectedItemTag;
                                }
                                // An edit keeps the stored category, system flag, mapped names,
                                // DefaultValue, IsVirtual and Position. The checkbox updates only
                                // the flag that fits the type, multiline for String and
                                // select-multiple otherwise, and the other flag keeps its stored
                                // value.
                                EIOBoardData.DABoard.InsertUpdateCustomColumns(customColumn.CustomColumnSys, txtName.Text.Trim(), txtDescription.Text, true, (int)cmbDataType.SelectedItemTag, customColumn.ColumnCategorySys, cmbDataFormat.SelectedItemTag != null ? ((BDDataTypeFormats)cmbDataFormat.SelectedItemTag).DataTypeFormatSys : (int?)null, chkRequired.Checked, OrganizationSys, customColumn.IsSystem, customColumn.MappedColumnName, customColumn.MappedTableName, chkVisible.Checked, (SettingValueTypes)cmbDataType.SelectedItemTag == SettingValueTypes.String ? (int?)Convert.ToInt32(numLength.Text) : null, customColumn.DefaultValue, txtDefaultText.Text, chkUnique.Checked, (SettingValueTypes)cmbDataType.SelectedItemTag == SettingValueTypes.String ? customColumn.AllowSelectMultiple : chkMultilineOrSelectMultiple.Checked, (SettingValueTypes)cmbDataType.SelectedItemTag == SettingValueTypes.String ? chkMultilineOrSelectMultiple.Checked : customColumn.AllowMultiline, customColumn.IsVirtual, chkAutoAccountForTimezone.Checked, ChkShowAsOptions.Checked, customColumn.Position, phoneFormat);
                            }
                        }
                        this.lastSelectedColumnCategory = null;
                        // The edited column is kept in lastSelectedCustomColumn.
                        // lastSelectedColumnCategory is cleared.
                        this.lastSelectedCustomColumn = customColumn;
                    break;
                    case CustomColumnsUCState.AddColumnCategory:
                        // Validate data:
                        if (!ValidateNodeName(true, selectedNode != null ? selectedNode.Nodes : treeListColumns.Nodes, null, typeof(BDColumnCategories), txtName.Text.Trim())) {
                            return;
                        } else {
                            // Uses the same subtree-end arithmetic as a new column. A category
                            // added with nothing selected has a null parent and goes to the end.
                            position = selectedNode != null && columnCategory != null ? CountAllNodes(selectedNode.Nodes) + columnCategory.Position : treeListColumns.AllNodesCount;
                            treeListColumns.ExpandAll();
                            if (position >= 0 && position < treeListColumns.VisibleNodesCount) {
                                treeListColumns.TopVisibleNodeIndex = position.Value;
                            }
                            // position + 1 is passed as a nullable int. The new category's parent
                            // is the selected category, if one is selected.
                            ds = EIOBoardData.DABoard.InsertUpdateColumnCategories(null, txtName.Text.Trim(), txtDescription.Text, columnCategory != null ? columnCategory.ColumnCategorySys : (int?)null, true, OrganizationSys, false, chkVisible.Checked, null, position + 1);
                            if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0) {
                                // The new key is read from the ColumnCategorySys column of the
                                // first returned row.
                                this.selectColumnCategorySys = Convert.ToInt32(ds.Tables[0].Rows[0]["ColumnCategorySys"]);
                            }
                        }
                        this.lastSelectedCustomColumn = null;
                        this.lastSelectedColumnCategory = null;
                    break;
                    case CustomColumnsUCState.EditColumnCategory:
                        // Validate data:
                        if (!ValidateNodeName(true, null, selectedNode, typeof(BDColumnCategories), txtName.Text.Trim())) {
                            return;
                        } else {
                            // An edit keeps the category's parent, IsSystem, SystemName and
                            // Position. Only the name, description and visibility change.
                            EIOBoardData.DABoard.InsertUpdateColumnCategories(columnCategory.ColumnCategorySys, txtName.Text.Trim(), txtDescription.Text, columnCategory.ParentColumnCategorySys, true, OrganizationSys, columnCategory.IsSystem, chkVisible.Checked, columnCategory.SystemName, columnCategory.Position);
                        }
                        this.lastSelectedCustomColumn = null;
                        this.lastSelectedColumnCategory = columnCategory;
                    break;
                }
                // The reload runs only after a save that passed its checks. Any branch that fails
                // returns before this point.
                RunBWLoadData();
                // Set back to normal mode:
                UCState = CustomColumnsUCState.Normal;
                HandleControls();
            } catch (Exception ex) {
                // A SoapException found anywhere in the exception chain is rebuilt with its own
                // message and code and the original as inner exception. The dialog then shows the
                // server's message, not the wrapper's.
                System.Web.Services.Protocols.SoapException soapException = PException.GetFirstOccurenceOfException<System.Web.Services.Protocols.SoapException>(ex);
                if (soapException != null) {
                    AdvMessageBoxExt.Show(new System.Web.Services.Protocols.SoapException(soapException.Message, soapException.Code, ex));
                } else {
                    AdvMessageBoxExt.Show(ex);
                }
            }
        }

        /// <summary>
        /// Reports true while the background loader is still running.
        /// </summary>
        public bool IsLoadingData {
            get {
                return bwLoadData.IsBusy;
            }
        }
	    /// <summary>
	    /// Handles Enter as Save and Escape as Cancel across the editing controls. Both keys are
	    /// marked handled even in Normal state, where they do nothing.
	    /// </summary>
	    private void EditingControls_KeyDown(object sender, KeyEventArgs e) {
            // In the description box, keys pass through unless Ctrl is held, so Ctrl+Enter saves
            // from there.
            if (sender == txtDescription && !e.Control) {
                return;
            } else if (sender is ComboBox && ((ComboBox) sender).DroppedDown) {
                return;
            }
            if (!e.Handled && e.KeyCode == Keys.Return) {
                e.Handled = true;
                if (UCState != CustomColumnsUCState.Normal) {
                    buttonSave_Click(buttonSave, EventArgs.Empty);
                }
            } else if (!e.Handled && e.KeyCode == Keys.Escape) {
                e.Handled = true;
                if (UCState != CustomColumnsUCState.Normal) {
                    buttonCancel_Click(buttonCancel, EventArgs.Empty);
                }
            }
        }
        /// <summary>
        /// Rebuilds the format list when the data type changes.
        /// </summary>
        private void cmbDataType_SelectedIndexChanged(object sender, EventArgs e) {
            try {
                try {
                    // Layout is resumed in the finally block, so it resumes even when an exception
                    // is thrown.
                    cmbDataFormat.SuspendLayout();
                    // Clear:
                    cmbDataFormat.Items.Clear();
                    // Clear:
                    lblExample.Text = rtbExample.Text = string.Empty;
                    lblFormat.Text = lblFormatValue.Text = string.Empty;
                    // With no type selected, or no cached formats, the format list stays empty and
                    // the example stays blank.
                    if (cmbDataType.SelectedItemTag != null) {
                        SettingValueTypes settingValueType = (SettingValueTypes) cmbDataType.SelectedItemTag;
                        if (dataTypeFormats.Count > 0) {
                            // Load data formats that match the type currently selected:
                            foreach (BDDataTypeFormats item in dataTypeFormats) {
                                // Only formats whose SettingValueType equals the chosen type are
                                // listed. Each item's tag holds the BDDataTypeFormats object.
                                if (item.SettingValueType == settingValueType) {
                                    cmbDataFormat.Items.Add(new Item(item.DataTypeFormatName, item));
                                }
                            }
                            if (cmbDataFormat.Items.Count > 0) {
                                // The first matching format is selected by default.
                                cmbDataFormat.SelectedIndex = 0;
                            }
                        }
                    }
                    HandleControls(false);
                } finally {
                    cmbDataFormat.ResumeLayout();
                }
            } catch (Exception ex) {
                AdvMessageBoxExt.Show(ex);
            }
        }
        /// <summary>
        /// Builds a preview of the chosen format from a fixed sample value for each type.
        /// </summary>
        private void cmbDataFormat_SelectedIndexChanged(object sender, EventArgs e) {
            try {
                BDDataTypeFormats dataTypeFormat = cmbDataFormat.SelectedItemTag as BDDataTypeFormats;
                // With no phone format picked, the enum's default value is used for the preview.
                PhoneNumberFormats phoneFormat = default(PhoneNumberFormats);
                if (cmbPhoneNumberFormat.SelectedItemTag != null) {
                    phoneFormat = (PhoneNumberFormats) cmbPhoneNumberFormat.SelectedItemTag;
                }
                if (dataTypeFormat == null) {
                    // Clear:
                    lblExample.Text = rtbExample.Text = string.Empty;
                    lblFormat.Text = lblFormatValue.Text = string.Empty;
                } else {
                    // The type comes from the format's own SettingValueTypeSys, not from the
                    // data-type combo.
                    SettingValueTypes settingValueType = (SettingValueTypes)dataTypeFormat.SettingValueTypeSys;
                    lblExample.Text = "Example: ";
                    switch (settingValueType) {
                        case SettingValueTypes.String:
                            switch (dataTypeFormat.StringDataFormat) {
                                case StringDataFormats.Normal:
                                case StringDataFormats.SingleLine:
                                case StringDataFormats.MultiLine:
                                    rtbExample.Text = DACustomColumns.GetColumnValueFormatted(settingValueType, dataTypeFormat, "Sample");
                                    break;
                                case StringDataFormats.EmailAddress:
                                    rtbExample.Text = DACustomColumns.GetColumnValueFormatted(settingValueType, dataTypeFormat, "support@sample-board.example");
                                    break;
                                case StringDataFormats.URL:
                                    rtbExample.Text = DACustomColumns.GetColumnValueFormatted(settingValueType, dataTypeFormat, "www.sample-board.example");
                                    break;
                                case StringDataFormats.PhoneNumber:
                                    rtbExample.Text = DACustomColumns.GetColumnValueFormatted(settingValueType, dataTypeFormat, "+15555550100", phoneFormat);
                                    break;
                                case StringDataFormats.Password:
                                    // Password formats always show a fixed mask and skip the
                                    // formatter.
                                    rtbExample.Text = "********";
                                    break;
                                default:
                                    rtbExample.Text = DACustomColumns.GetColumnValueFormatted(settingValueType, dataTypeFormat, "Sample");
                                    break;
                            }
                            break;
                        case SettingValueTypes.BIGINT:
                        case SettingValueTypes.INT:
                            rtbExample.Text = DACustomColumns.GetColumnValueFormatted(settingValueType, dataTypeFormat, 12345);
                            break;
                        case SettingValueTypes.DECIMAL:
                            rtbExample.Text = DACustomColumns.GetColumnValueFormatted(settingValueType, dataTypeFormat, 12345.678d);
                            break;
                        case SettingValueTypes.DATETIME:
                        case SettingValueTypes.DATE:
                        case SettingValueTypes.SMALLDATETIME:
                            rtbExample.Text = DACustomColumns.GetColumnValueFormatted(settingValueType, dataTypeFormat, DateTime.Now);
                            break;
                        case SettingValueTypes.TIME:
                            // TIME is previewed with a TimeSpan: the time elapsed from 1 January
                            // 2000 to now. Only TIME also fills the Format label with the format
                            // string.
                            rtbExample.Text = DACustomColumns.GetColumnValueFormatted(settingValueType, dataTypeFormat, DateTime.Now - new DateTime(2000, 1, 1));
                            lblFormat.Text = "Format:";
                            lblFormatValue.Text = dataTypeFormat.Format;
                            break;
                        case SettingValueTypes.BOOLEAN:
                        default:
                            // BOOLEAN and any unlisted type clear the "Example: " label as well,
                            // so no preview is shown.
                            lblExample.Text = rtbExample.Text = string.Empty;
                            lblFormat.Text = lblFormatValue.Text = string.Empty;
                            break;
                    }
                }
                HandleControls(false);
            } catch (Exception ex) {
                AdvMessageBoxExt.Show(ex);
            }
        }
        /// <summary>
        /// Runs on the worker thread. It refreshes the cached lists and checks for cancellation
        /// between the long calls.
        /// </summary>
        private void bwLoadData_DoWork(object sender, DoWorkEventArgs e) {
            // While the user is logging out, the load only writes a trace line and goes on. When
            // the user is not logged in and the session is not marked ConnectionLost, it stops at
            // once without setting Cancel.
            if (EIOBoardData.IsLoggingOut()) {
                System.Diagnostics.Trace.WriteLine("Loading custom columns on logging out.");
            } else if (!EIOBoardData.IsLoggedIn() && EIOBoardData.SessionStatus != ApplicationSessionStatus.ConnectionLost) {
                return;
            }
            // The rerun flag is cleared only when no cancellation is pending, so a pending rerun
            // request survives a cancelled pass.
            if (!bwLoadData.CancellationPending) {
                reRunBWLoadData = false;
            }
            if (bwLoadData.CancellationPending) {
                e.Cancel = true;
                return;
            }
            // The data-type formats are copied from DADataTypeFormats only while the cache is null
            // or empty. After that the cached copy is reused.
            if (dataTypeFormats == null || dataTypeFormats.Count == 0) {
                dataTypeFormats = new List<BDDataTypeFormats>(DADataTypeFormats.CurrentObject.List);
            }
            if (bwLoadData.CancellationPending) {
                e.Cancel = true;
                return;
            }
            DataSet[] dsAll;
            // With OrganizationSys 0, the category, column and option lists are not fetched or
            // filtered.
            if (OrganizationSys != 0) {
                dsAll = EIOBoardData.DABoard.GetAllAtOnceColumnCategories_CustomColumns_ColumnOptions(this.OrganizationSys);
                // The call returns the three sets in a fixed order: categories, custom columns,
                // then column options.
                columnCategoriesNotFiltered = dsAll[0].ToList<BDColumnCategories>();
                if (this.columnCategorySystem == ColumnCategorySystems.Status) {
                    // In the Status category system, only categories whose SystemName is "Status"
                    // are kept.
                    columnCategories = columnCategoriesNotFiltered.Where(c => c.SystemName == "Status").ToList();
                } else {
                    columnCategories = columnCategoriesNotFiltered;
                }
                customColumnsNotFiltered = dsAll[1].ToList<BDCustomColumns>();
                customColumnOptionsNotFiltered = dsAll[2].ToList<BDCustomColumnOptions>();
                // Options are sorted by name before ApplyFilter runs.
                customColumnOptionsNotFiltered.Sort(new CompareByName());
                ApplyFilter();
            }

            // This step is skipped when the current user's organization key is 1012.
            if (EIOBoardData.DABoard.CurrentUser.OrganizationSys != 1012) {
                DataSet dSetChk = EIOBoardData.DABoard.AdminGetOrganizationSettings(OrganizationSys);
                if (dSetChk != null && dSetChk.Tables.Count > 0 && dSetChk.Tables[0].Rows.Count > 0) {
                    // When OnlyAllowAzureADLogin is set, the LinkEmail and Password mapped columns
                    // are always removed.
                    if ((bool)dSetChk.Tables[0].Rows[0]["OnlyAllowAzureADLogin"]) {
                        this.customColumns.RemoveAll(c => c.MappedColumn == CustomColumnMappedColumn.LinkEmail || c.MappedColumn == CustomColumnMappedColumn.Password);
                    } else if ((bool)dSetChk.Tables[0].Rows[0]["DisablePasswordChanges"]) {
                        // When only DisablePasswordChanges is set, the same two columns are
                        // removed unless the user holds at least one of the three listed security
                        // objects.
                        if (!EIOBoardData.DABoard.CheckSecurityObject(SecurityObject.Administration, null, null) && !EIOBoardData.DABoard.CheckSecurityObject(SecurityObject.IntegrationLogs_View, null, null) && !EIOBoardData.DABoard.CheckSecurityObject(SecurityObject.SetupActiveDirectoryAzureAD, null, null)) {
                            this.customColumns.RemoveAll(c => c.MappedColumn == CustomColumnMappedColumn.LinkEmail || c.MappedColumn == CustomColumnMappedColumn.Password);
                        }
                    }
                }
            }

            // Stored values are loaded only in Normal and ShowValues states. While an add or edit is in progress,
            // the value lists are left as they are.
            if (UCState == CustomColumnsUCState.Normal || UCState == CustomColumnsUCState.ShowValues) {
                if (bwLoadData.CancellationPending) {
                    e.Cancel = true;
                    return;
                }
                switch (this.valuesMode) {
                    case CustomColumnValues.StatusHistory:
                        // A key of 0 or less gives an empty list in place of a query. The same
                        // rule holds for the future-status and work-item modes.
                        if (statusHistorySys > 0) {
                            this.statusHistoryColumnValues = EIOBoardData.DABoard.SearchStatusHistoryColumnValues(null, statusHistorySys, null, null, null, null, null).ToList<BDStatusHistoryColumnValues>();
                        } else {
                            this.statusHistoryColumnValues = new List<BDStatusHistoryColumnValues>();
                        }
                        break;
                    case CustomColumnValues.FutureStatus:
                        if (futureStatusSys > 0) {
                            this.futureStatusColumnValues = EIOBoardData.DABoard.SearchFutureStatusColumnValues(null, futureStatusSys, null, null, null, null, null).ToList<BDFutureStatusColumnValues>();
                        } else {
                            this.futureStatusColumnValues = new List<BDFutureStatusColumnValues>();
                        }
                        break;
                    case CustomColumnValues.WorkItems:
                        if (workItemSys > 0) {
                            this.workItemColumnValues = EIOBoardData.DABoard.SearchWorkItemColumnValues(null, workItemSys, null, null, this.organizationSys, EIOBoardData.DABoard.CurrentUser.ContactSys).ToList<BDWorkItemColumnValues>();
                        } else {
                            this.workItemColumnValues = new List<BDWorkItemColumnValues>();
                        }
                        break;
                    default:
                        // If it'll be significantly better to query the DB directly we will do it:
                        if (userInfo != null) {
                            bool? isContact = null;
                            // Contact, User and ContactSignup look up values with isContact false.
                            // Status uses true, and any other system leaves it null.
                            switch(this.columnCategorySystem) {
                                case ColumnCategorySystems.Contact:
                                case ColumnCategorySystems.User:
                                case ColumnCategorySystems.ContactSignup:
                                    isContact = false;
                                break;
                                case ColumnCategorySystems.Status:
                                    isContact = true;
                                break;
                            }
                            // For the current user's own organization, cached values are used
                            // where possible. Another organization's values are always fetched
                            // from the server.
                            if (this.OrganizationSys == EIOBoardData.DABoard.CurrentUser.OrganizationSys) {
                                if (isContact != null) {
                                    // When CurrentValue is false the values are fetched from the
                                    // server. Otherwise they are filtered from the cache by the
                                    // contact's key.
                                    if (userInfo != null && userInfo.CurrentValue == false) {
                                        this.contactColumnValues = EIOBoardData.DABoard.SearchContactColumnValues(null, userInfo.ContactSys, null, null, isContact).ToList<BDContactColumnValues>();
                                    } else {
                                        this.contactColumnValues = new List<BDContactColumnValues>(DAContactColumnValues.CurrentObject.FindByContactSys(userInfo.ContactSys, isContact.Value));
                                    }
                                } else {
                                    // With no isContact flag, the whole cached list is copied and
                                    // is not filtered by contact.
                                    this.contactColumnValues = new List<BDContactColumnValues>(DAContactColumnValues.CurrentObject.List);
                                }
                            } else {
                                // Run a query directly from the DB, this query should not rely on organizationSys changed:
                                this.contactColumnValues = EIOBoardData.DABoard.SearchContactColumnValues(null, this.userInfo.ContactSys, null, null, isContact).ToList<BDContactColumnValues>();
                            }
                        } else {
                            this.contactColumnValues = new List<BDContactColumnValues>();
                        }
                        break;
                }
            }
            // The final check sets Cancel, so the completion handler can tell that the run was
            // cancelled.
            if (bwLoadData.CancellationPending) {
                e.Cancel = true;
                return;
            }
        }
    }
}
