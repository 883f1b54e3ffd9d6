/*
 * Keeps the editor's column lists filtered, reloads them on a background worker, and reads,
 * formats, draws and writes the per-column values shown in the tree. ApplyFilter rebuilds the
 * working lists from the unfiltered copies. RunBWLoadData and the completion handler coordinate
 * reloads so that a request made during a running load causes one fresh run instead of a stale
 * result. A value is looked up in one of four value lists chosen by valuesMode, falling back to
 * the column's default, then parsed and formatted. Nodes are found by mapped column or mapped
 * column name, with visible nodes preferred, and their value cell is read or written through
 * treeListColumnValue.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using CydeDor;
using CydeDor.BasicData;
using CydeDor.DataAccess;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using CydeDor.Forms.Administration;
using CydeDor.Properties;
using HelperLibrary;
using static CydeDor.EIOBoardData;

namespace CydeDor.UserControls.Administration
{
    public partial class CustomColumnsUC : UserControl, IAdministrationTab
    {
        /// <summary>
        /// Filtering by FilterSys happens only when values are editable, the control edits the
        /// current organization, and the signed-in user's organization equals OrganizationSys; in
        /// every other case both working lists become plain copies of the unfiltered lists. Each
        /// branch builds new List objects, so adding or removing items in customColumns or
        /// customColumnOptions never changes the NotFiltered lists.
        /// </summary>
        private void ApplyFilter()
        {
            if (showValuesEditable && UCState == CustomColumnsUCState.EditorForCurrentOrganization &&
                DABoard.CurrentUser.OrganizationSys == OrganizationSys)
            {
                customColumns = new List<BDCustomColumns>(DACustomColumns.FilterList(customColumnsNotFiltered, FilterSys));
                customColumnOptions = new List<BDCustomColumnOptions>(DACustomColumnOptions.FilterList(FilterSys, null, customColumnOptionsNotFiltered));
            }
            else
            {
                customColumns = new List<BDCustomColumns>(customColumnsNotFiltered);
                customColumnOptions = new List<BDCustomColumnOptions>(customColumnOptionsNotFiltered);
            }
        }
        private void bwLoadData_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
        }
        /// <summary>
        /// Runs when the background load finishes, and may run a second time after being re-posted
        /// to the UI thread. The checks are ordered: an error is shown and ends the handler even if
        /// a rerun was requested; otherwise a pending rerun request starts a new load; only a run
        /// that was neither rerun nor cancelled delivers its data through OnDataLoadedFromDB.
        /// </summary>
        private void bwLoadData_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                if (IsDisposed) return;
                // Worker events can arrive off the UI thread, so the same handler is queued on the
                // UI thread with the original sender and arguments, and this call returns at once.
                if (InvokeRequired) { BeginInvoke(new RunWorkerCompletedEventHandler(bwLoadData_RunWorkerCompleted), new object[] { sender, e }); return; }
                UseWaitCursor = false;
                if (e.Error != null)
                { AdvMessageBoxExt.Show(e.Error); return; }
                if (reRunBWLoadData)
                { RunBWLoadData(); return; }
                if (!e.Cancelled)
                { OnDataLoadedFromDB(); }
            }
            catch (Exception exc)
            { AdvMessageBoxExt.Show(exc); }
        }
        /// <summary>
        /// A load is allowed while logging out (it is only traced) and skipped when not logged in.
        /// The tree's top visible node index is saved before any reload, and only when the tree has
        /// nodes.
        /// </summary>
        public void RunBWLoadData()
        {
            if (IsLoggingOut())
            {
                Trace.WriteLine("Loading custom columns on logging out.");
            }
            else if (!IsLoggedIn())
            {
                return;
            }

            if (treeListColumns.AllNodesCount > 0) lastTopVisibleNodeIndex = treeListColumns.TopVisibleNodeIndex;
            // A running load is cancelled at most once, and reRunBWLoadData makes the completion
            // handler start a new run instead of showing the old result; otherwise a run starts
            // and the wait cursor is shown until completion clears it.
            if (bwLoadData.IsBusy)
            { if (!bwLoadData.CancellationPending) bwLoadData.CancelAsync(); reRunBWLoadData = true; }
            else
            { bwLoadData.RunWorkerAsync(); UseWaitCursor = true; }
        }
        /// <summary>
        /// Linear search of contactColumnValues by CustomColumnSys returning the first match; a
        /// null list or no match gives null. The three finders below follow the same rule for their
        /// own lists.
        /// </summary>
        private BDContactColumnValues FindContactColumnValue(int customColumnSys)
        {
            if (contactColumnValues != null)
            {
                foreach (BDContactColumnValues item in contactColumnValues)
                {
                    if (customColumnSys == item.CustomColumnSys)
                        return item;
                }
            }
            return null;
        }
        private BDStatusHistoryColumnValues FindStatusHistoryColumnValue(int customColumnSys)
        {
            if (statusHistoryColumnValues != null)
            {
                foreach (BDStatusHistoryColumnValues item in statusHistoryColumnValues)
                {
                    if (customColumnSys == item.CustomColumnSys)
                        return item;
                }
            }
            return null;
        }
        private BDFutureStatusColumnValues FindFutureStatusColumnValue(int customColumnSys)
        {
            if (futureStatusColumnValues != null)
            {
                foreach (BDFutureStatusColumnValues item in futureStatusColumnValues)
                {
                    if (customColumnSys == item.CustomColumnSys)
                        return item;
                }
            }
            return null;
        }
        private BDWorkItemColumnValues FindWorkItemColumnValue(int customColumnSys)
        {
            if (workItemColumnValues != null)
            {
                foreach (BDWorkItemColumnValues item in workItemColumnValues)
                {
                    if (customColumnSys == item.CustomColumnSys)
                        return item;
                }
            }
            return null;
        }
        /// <summary>
        /// Picks the value list that matches valuesMode; the default branch covers contact values
        /// and any mode not named below. A stored value is used whenever it is non-null, so an
        /// empty string is kept rather than replaced by DefaultValue. For example, in WorkItems
        /// mode with no work item value for a column, that column's DefaultValue is what gets
        /// parsed. The chosen string is always parsed according to the column's SettingValueType.
        /// </summary>
        private object GetContactColumnValue(BDCustomColumns customColumn)
        {
            string columnValue;
            BDContactColumnValues contactColumnValue = null;

            switch (valuesMode)
            {
                default:
                    contactColumnValue = FindContactColumnValue(customColumn.CustomColumnSys);
                    if (contactColumnValue != null && contactColumnValue.ColumnValue != null)
                        columnValue = contactColumnValue.ColumnValue;
                    else
                        columnValue = customColumn.DefaultValue;
                    break;

                case CustomColumnValues.StatusHistory:
                    var statusHistoryColumnValue = FindStatusHistoryColumnValue(customColumn.CustomColumnSys);
                    if (statusHistoryColumnValue != null && statusHistoryColumnValue.ColumnValue != null)
                        columnValue = statusHistoryColumnValue.ColumnValue;
                    else
                        columnValue = customColumn.DefaultValue;
                    break;

                case CustomColumnValues.FutureStatus:
                    var futureStatusColumnValue = FindFutureStatusColumnValue(customColumn.CustomColumnSys);
                    if (futureStatusColumnValue != null && futureStatusColumnValue.ColumnValue != null)
                        columnValue = futureStatusColumnValue.ColumnValue;
                    else
                        columnValue = customColumn.DefaultValue;
                    break;
                case CustomColumnValues.WorkItems:
                    var workItemColumnValue = FindWorkItemColumnValue(customColumn.CustomColumnSys);
                    if (workItemColumnValue != null && workItemColumnValue.ColumnValue != null)
                        columnValue = workItemColumnValue.ColumnValue;
                    else
                        columnValue = customColumn.DefaultValue;
                    break;

            }


            return DACustomColumns.ParseColumnValue(customColumn.SettingValueType, columnValue);
        }
        /// <summary>
        /// The data type format may be missing, in which case FindBySys passes null to the
        /// formatter. In the read-only view for the current organization, empty formatted text is
        /// replaced by the column's DefaultText when that text is not empty.
        /// </summary>
        private string GetContactColumnValueFormatted(BDCustomColumns customColumn)
        {
            var columnValue = GetContactColumnValue(customColumn);
            var dataTypeFormat = FindBySys(dataTypeFormats, customColumn.DataTypeFormatSys);
            var text = DACustomColumns.GetColumnValueFormatted(customColumn, dataTypeFormat, columnValue);
            if (UCState == CustomColumnsUCState.EditorForCurrentOrganization &&
                showValuesEditable == false && string.IsNullOrEmpty(text) &&
                string.IsNullOrEmpty(customColumn.DefaultText) == false)
                text = customColumn.DefaultText;
            return text;
        }
        /// <summary>
        /// Every item is cast to IBasicData, so a list of any other type throws
        /// InvalidCastException on its first item. Returns default(T), which is null for reference
        /// types, when the list is null or no Sys matches.
        /// </summary>
        private T FindBySys<T>(List<T> list, int sys)
        {
            if (list != null)
            {
                foreach (T item in list)
                {
                    if (sys == ((IBasicData)item).Sys)
                        return item;
                }
            }
            return default(T);
        }
        /// <summary>
        /// Returns every selected node in the tree; an empty tree gives an empty list rather than
        /// null.
        /// </summary>
        private List<TreeListNode> GetSelectedNodes()
        {
            var selectedNodes = new List<TreeListNode>();
            if (treeListColumns.Nodes.Count > 0)
            {
                GetSelectedNodes(selectedNodes, treeListColumns.Nodes);
            }
            return selectedNodes;
        }
        /// <summary>
        /// Depth-first walk that adds a parent before its children, so the result is in tree order
        /// from top to bottom.
        /// </summary>
        private void GetSelectedNodes(List<TreeListNode> res, TreeListNodes treeListNodes)
        {
            foreach (TreeListNode item in treeListNodes)
            {
                if (item.Selected) res.Add(item);
                if (item.Nodes.Count > 0) GetSelectedNodes(res, item.Nodes);
            }
        }
        /// <summary>
        /// The getter returns the first selected node in tree order, or null when none is selected.
        /// </summary>
        private TreeListNode SelectedNode
        {
            get
            {
                var selectedNodes = GetSelectedNodes();
                if (selectedNodes.Count > 0)
                    return selectedNodes[0];
                else
                    return null;
            }
            // Deselects every other selected node before selecting value, which leaves a single
            // selection. Passing null clears the selection and the focused node. Scrolling to the
            // node happens only when it is visible.
            set
            {
                var selectedNodes = GetSelectedNodes();
                foreach (TreeListNode node in selectedNodes)
                {
                    if (ReferenceEquals(node, value) == false)
                        node.Selected = false;
                }
                if (value != null)
                    value.Selected = true;

                treeListColumns.FocusedNode = value;
                if (value != null && value.Visible)
                    treeListColumns.MakeNodeVisible(value);
            }
        }
        /// <summary>
        /// Paints the tree cells. Category rows get a wheat background unless selected and a bold
        /// name. Column rows take their System, Visible and Required flags from the column data,
        /// and Required can be overridden by the current value of the ActionInfoType node.
        /// </summary>
        private void treeListColumns_CustomDrawNodeCell(object sender, CustomDrawNodeCellEventArgs e)
        {
            try
            {
                if (e.Node != null)
                {
                    var isSystem = false;
                    var isVisible = false;
                    var isRequired = false;
                    if (e.Node.Tag is BDColumnCategories)
                    {
                        if (e.Node.Selected == false) e.Appearance.BackColor = Color.Wheat;
                        if (e.Column == treeListColumnName) e.Appearance.Font = fntBold;
                        isSystem = ((BDColumnCategories)e.Node.Tag).IsSystem;
                        isVisible = ((BDColumnCategories)e.Node.Tag).IsVisible;
                    }
                    else if (e.Node.Tag is BDCustomColumns)
                    {
                        isSystem = ((BDCustomColumns)e.Node.Tag).IsSystem;
                        isVisible = ((BDCustomColumns)e.Node.Tag).IsVisible;
                        isRequired = ((BDCustomColumns)e.Node.Tag).Required;
                        if (UCState == CustomColumnsUCState.EditorForCurrentOrganization && ((BDCustomColumns)e.Node.Tag).MappedColumn == CustomColumnMappedColumn.ActionInformation)
                        {
                            // A missing ActionInfoType value counts as 1. With the value 1,
                            // ActionInformation keeps its Required flag; any other value makes it
                            // not required.
                            if (Convert.ToInt32(GetNodeValue(CustomColumnMappedColumn.ActionInfoType) ?? 1) != 1) isRequired = false;
                        }
                        if (UCState == CustomColumnsUCState.EditorForCurrentOrganization && ((BDCustomColumns)e.Node.Tag).MappedColumn == CustomColumnMappedColumn.Notes)
                        {
                            // Notes becomes required when the ActionInfoType value equals
                            // RemarksRequired, whatever the column's own Required flag is.
                            if (Convert.ToInt32(GetNodeValue(CustomColumnMappedColumn.ActionInfoType) ?? 1) == (int)ActionInfoType.RemarksRequired) isRequired = true;
                        }
                    }
                    // In each icon column the background is drawn, the icon is drawn only when the
                    // flag is set, and Handled stops the grid's default drawing. The icon is
                    // centred on a 16-pixel box: in a 40-pixel-wide cell starting at X 100, the
                    // icon starts at 100 + (40 - 16) / 2 = 112.
                    if (ReferenceEquals(e.Column, treeListColumnSystem))
                    { // System
                        e.Appearance.DrawBackground(e.Cache, e.Bounds);
                        if (isSystem)
                        {
                            var loc = new Point(e.Bounds.X + (e.Bounds.Width - 16) / 2, e.Bounds.Y + (e.Bounds.Height - 14) / 2);
                            e.Graphics.DrawImage(Resources.Right16, loc.X, loc.Y, 14, 14);
                        }
                        e.Handled = true;
                    }
                    else if (ReferenceEquals(e.Column, treeListColumnVisible))
                    { // Visible
                        e.Appearance.DrawBackground(e.Cache, e.Bounds);
                        if (isVisible)
                        {
                            var loc = new Point(e.Bounds.X + (e.Bounds.Width - 16) / 2, e.Bounds.Y + (e.Bounds.Height - 16) / 2);
                            e.Graphics.DrawImageUnscaled(CydeDor.Properties.ResourcesEx.Visible16, loc);
                        }
                        e.Handled = true;
                    }
                    else if (ReferenceEquals(e.Column, treeListColumnRequired))
                    { // Required
                        e.Appearance.DrawBackground(e.Cache, e.Bounds);
                        if (isRequired)
                        {
                            var loc = new Point(e.Bounds.X + (e.Bounds.Width - 16) / 2, e.Bounds.Y + (e.Bounds.Height - 16) / 2);
                            e.Graphics.DrawImageUnscaled(CydeDor.Properties.ResourcesEx.Required16, loc);
                        }
                        e.Handled = true;
                    }
                    else if (ReferenceEquals(e.Column, treeListColumnValue))
                    {
                        // Value cells get custom drawing only in editable mode and only for column
                        // rows. A read-only editor greys the cell when the row is not selected.
                        var customColumn = e.Node.Tag as BDCustomColumns;
                        if (showValuesEditable && e.Node != null && customColumn != null)
                        {
                            var editPickList = GetNodeRepositoryItem(e.Node);
                            if (editPickList != null)
                            {
                                if (editPickList.ReadOnly == true && e.Node.Selected == false)
                                {
                                    e.Appearance.BackColor = Color.LightGray;
                                }
                            }
                            // Picklist cells whose value is a NamedBitmap are drawn by hand. The
                            // image sits 4 pixels from the left edge and is centred vertically,
                            // and the text starts 5 pixels after the image. The text offset uses
                            // the image width, or 16 when there is no image. Values of other types
                            // fall back to default drawing.
                            if (customColumn.SettingValueType == SettingValueTypes.Picklist || customColumn.SettingValueType == SettingValueTypes.MultiPicklist)
                            {
                                var namedBitmap = e.Node.GetValue(treeListColumnValue) as NamedBitmap;
                                if (namedBitmap != null)
                                {
                                    e.Appearance.DrawBackground(e.Cache, e.Bounds);
                                    var offset = 16;
                                    if (namedBitmap.Bitmap16 != null)
                                    {
                                        offset = namedBitmap.Bitmap16.Width;
                                        var rect1 = new Rectangle(e.Bounds.X + 4, e.Bounds.Y + (e.Bounds.Height - namedBitmap.Bitmap16.Height) / 2,
                                            namedBitmap.Bitmap16.Width, namedBitmap.Bitmap16.Height);
                                        e.Graphics.DrawImage(namedBitmap.Bitmap16, rect1);
                                    }
                                    if (string.IsNullOrWhiteSpace(namedBitmap.ToString()) == false)
                                    {
                                        var rect2 = new Rectangle(e.Bounds.X + 4 + offset + 5, e.Bounds.Y, e.Bounds.Width - 27, e.Bounds.Height);
                                        e.Appearance.DrawString(e.Cache, namedBitmap.ToString(), rect2, e.Appearance.GetTextureBrush(), e.Appearance.GetStringFormat());
                                    }
                                    // Errors while painting are written to trace output instead of
                                    // being shown in a message box.
                                    e.Handled = true;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception exc)
            { Trace.WriteLine(AdvMessageBox.PrintExceptionRec(exc)); }
        }
        /// <summary>
        /// Builds a tooltip for the name column only when the tree is hovered, the current
        /// organization's values are editable, and the parent form is the active window. If these
        /// conditions are not met, e.Info is left unchanged and the default tooltip applies.
        /// </summary>
        private void toolTipController_GetActiveObjectInfo(object sender, ToolTipControllerGetActiveObjectInfoEventArgs e)
        {
            try
            {
                ToolTipControlInfo tooltipInfo = null;
                if (e.SelectedControl != null && e.SelectedControl is TreeList && UCState == CustomColumnsUCState.EditorForCurrentOrganization && showValuesEditable)
                {
                    if (User32.GetActiveWindow() == ParentForm.Handle)
                    {
                        var info = treeListColumns.CalcHitInfo(e.ControlMousePosition);
                        if (info.Node != null && info.Column == treeListColumnName)
                        {
                            var customColumn = info.Node.Tag as BDCustomColumns;
                            var toolTip = new StringBuilder();

                            // Description:
                            var text = info.Node.GetDisplayText(treeListColumnDescription);
                            if (string.IsNullOrEmpty(text) == false)
                                toolTip.AppendLine("Description: " + text);

                            // Data Type:
                            text = info.Node.GetDisplayText(treeListColumnDataType);
                            if (string.IsNullOrEmpty(text) == false)
                            {
                                // A positive Length is appended to the data type, so a Text column
                                // of length 50 shows "Text (50)".
                                if (customColumn != null && customColumn.Length > 0) text += string.Format(" ({0})", customColumn.Length);
                                toolTip.AppendLine("Data Type: " + text);
                            }

                            // Data Formats:
                            text = info.Node.GetDisplayText(treeListColumnDataFormat);
                            if (string.IsNullOrEmpty(text) == false)
                                toolTip.AppendLine("Data Format: " + text);

                            // Default text and the unique flag are listed only for column rows
                            // that are not Boolean; category rows get only the lines taken from
                            // their display texts. The text is trimmed to drop the final line
                            // break, and the node's name is used as the title.
                            if (customColumn != null && customColumn.SettingValueType != SettingValueTypes.Boolean)
                            {
                                if (string.IsNullOrEmpty(customColumn.DefaultText) == false)
                                    toolTip.AppendLine("Default Text: " + customColumn.DefaultText);
                                toolTip.AppendLine("Unique Value: " + (customColumn.UniqueValue ? "Yes" : "No"));
                            }
                            tooltipInfo = new ToolTipControlInfo(info.Node, toolTip.ToString().Trim(), info.Node.GetDisplayText(treeListColumnName));
                        }
                    }
                }
                if (tooltipInfo != null)
                    e.Info = tooltipInfo;
            }
            catch (Exception exc)
            { AdvMessageBoxExt.Show(exc); }
        }
        /// <summary>
        /// The link text is passed to Process.Start, which opens it with the associated shell
        /// handler. An empty link is ignored, and errors are shown to the user.
        /// </summary>
        private void rtbExample_LinkClicked(object sender, LinkClickedEventArgs e)
        {
            try
            {
                if (string.IsNullOrEmpty(e.LinkText) == false)
                    Process.Start(e.LinkText);
            }
            catch (Exception exc)
            { AdvMessageBoxExt.Show(exc); }
        }
        /// <summary>
        /// Opens the options form only when the selected node is a column row; a selected category
        /// or no selection does nothing.
        /// </summary>
        private void btnCustomOptions_Click(object sender, EventArgs e)
        {
            try
            {
                BDCustomColumns customColumn = null;
                var trv = SelectedNode;
                if (trv != null)
                {
                    customColumn = trv.Tag as BDCustomColumns;
                    if (customColumn != null)
                        CustomColumnOptionsForm.ShowForm(customColumn);
                }
            }
            catch (Exception exc)
            { AdvMessageBoxExt.Show(exc); }
        }
        /// <summary>
        /// Returns the raw cell value of the node mapped to the column, not formatted text;
        /// picklist cells may hold a NamedBitmap. None, a blank name, or no matching node all give
        /// null.
        /// </summary>
        public object GetNodeValue(CustomColumnMappedColumn mappedColumn)
        {
            if (mappedColumn == CustomColumnMappedColumn.None) return null;
            var node = FindNode(mappedColumn);
            if (node == null) return null;
            return node.GetValue(treeListColumnValue);
        }
        public object GetNodeValue(string mappedColumn)
        {
            if (string.IsNullOrWhiteSpace(mappedColumn)) return null;
            var node = FindNode(mappedColumn);
            if (node == null) return null;
            return node.GetValue(treeListColumnValue);
        }
        /// <summary>
        /// In the read-only view for the current organization, the value is formatted with the
        /// column's data type format, falling back to DefaultText and then to an empty string. A
        /// matching column without a format, whether its DataTypeFormatSys is not positive or no
        /// format is found, stops the search, and the raw value is written instead. In the editable
        /// view the raw value is always written.
        /// </summary>
        protected void SetNodeValueUserInfo(CustomColumnMappedColumn mappedColumn, object value)
        {
            if (UCState == CustomColumnsUCState.EditorForCurrentOrganization && showValuesEditable == false)
            {
                bool done = false;
                foreach (BDCustomColumns customColumn in customColumnsNotFiltered)
                {
                    if (customColumn.MappedColumn == mappedColumn)
                    {
                        if (customColumn.DataTypeFormatSys <= 0) break;
                        var dataTypeFormat = FindBySys(dataTypeFormats, customColumn.DataTypeFormatSys);
                        if (dataTypeFormat == null) break;
                        var columnValueFormatted = DACustomColumns.GetColumnValueFormatted(customColumn, dataTypeFormat, value);
                        if (string.IsNullOrEmpty(columnValueFormatted)) columnValueFormatted = customColumn.DefaultText;
                        SetNodeValue(mappedColumn, columnValueFormatted ?? string.Empty);
                        done = true;
                    }
                }
                if (done == false) SetNodeValue(mappedColumn, value);
            }
            else
            {
                SetNodeValue(mappedColumn, value);
            }
        }
        /// <summary>
        /// Writing does nothing for None, a blank name, or a mapped column that has no node in the
        /// tree.
        /// </summary>
        public void SetNodeValue(CustomColumnMappedColumn mappedColumn, object value)
        {
            if (mappedColumn == CustomColumnMappedColumn.None) return;
            var node = FindNode(mappedColumn);
            if (node == null) return;
            node.SetValue(treeListColumnValue, value);
        }
        public void SetNodeValue(string mappedColumn, object value)
        {
            if (string.IsNullOrWhiteSpace(mappedColumn)) return;
            var node = FindNode(mappedColumn);
            if (node == null) return;
            node.SetValue(treeListColumnValue, value);
        }
        /// <summary>
        /// Tries a visible matching node first and searches hidden nodes only when no visible match
        /// is found.
        /// </summary>
        private TreeListNode FindNode(CustomColumnMappedColumn mappedColumn, TreeListNodes nodes = null)
        {
            var visibleNode = FindNode(mappedColumn, true, nodes);
            if (visibleNode == null) visibleNode = FindNode(mappedColumn, false, nodes);
            return visibleNode;
        }
        /// <summary>
        /// Depth-first search that checks a node before its children. The descent into each child
        /// list goes through the two-pass overload for that subtree, and the first hit is returned
        /// immediately.
        /// </summary>
        private TreeListNode FindNode(CustomColumnMappedColumn mappedColumn, bool visibleNode, TreeListNodes nodes = null)
        {
            if (nodes == null) nodes = treeListColumns.Nodes;
            foreach (TreeListNode item in nodes)
            {
                var cc = item.Tag as BDCustomColumns;
                if (cc != null && cc.MappedColumn == mappedColumn && item.Visible == visibleNode) return item;
                if (item.Nodes != null && item.Nodes.Count > 0)
                {
                    var res = FindNode(mappedColumn, item.Nodes);
                    if (res != null) return res;
                }
            }
            return null;
        }
        private TreeListNode FindNode(string mappedColumn, TreeListNodes nodes = null)
        {
            var visibleNode = FindNode(mappedColumn, true, nodes);
            if (visibleNode == null) visibleNode = FindNode(mappedColumn, false, nodes);
            return visibleNode;
        }
        /// <summary>
        /// Same search as the enum version, but it matches on MappedColumnName by ordinal,
        /// case-sensitive string equality.
        /// </summary>
        private TreeListNode FindNode(string mappedColumn, bool visibleNode, TreeListNodes nodes = null)
        {
            if (nodes == null) nodes = treeListColumns.Nodes;
            foreach (TreeListNode item in nodes)
            {
                var cc = item.Tag as BDCustomColumns;
                if (cc != null && cc.MappedColumnName == mappedColumn && item.Visible == visibleNode) return item;
                if (item.Nodes != null && item.Nodes.Count > 0)
                {
                    var res = FindNode(mappedColumn, item.Nodes);
                    if (res != null) return res;
                }
            }
            return null;
        }
    }
}
