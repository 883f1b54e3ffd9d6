/*
 * Handles drag and drop, mouse, keyboard, cell editors and the context menu for the tree of column
 * categories and custom fields. Drag-over handlers decide whether a node may be dropped, and the
 * tree then moves the node itself. After the move, the whole tree is walked in depth-first order
 * and every category and field position is written back through DABoard before the data is
 * reloaded. Menu items and keys do not edit directly: they set UCState and call HandleControls, or
 * delete through DABoard and reload. The value column gets its editor per node from the field's
 * value type, the current values mode, edit permissions and a per-field repository lookup.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using HelperLibrary;
using GlobalLibrary;
using CydeDor;
using CydeDor.BasicData;
using static CydeDor.EIOBoardData;
using GlobalTAPI;

using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.Utils;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraBars;

using ICSharpCode.SharpZipLib.Zip;

using CydeDor.Forms;
using CydeDor.Properties;


namespace CydeDor.UserControls.Administration
{
    /// <summary>
    /// Summary description for CustomColumnsUC
    /// </summary>
    public partial class CustomColumnsUC : System.Windows.Forms.UserControl, IAdministrationTab
	{
        #region treeListCustomColumns

        private void treeListCustomColumns_DragOver(object sender, DragEventArgs e)
        {
            try
            {
                // Drag event coordinates are in screen space, so they are converted to tree client
                // coordinates before the hit test; over empty space hi.Node is null.
                DevExpress.XtraTreeList.TreeListHitInfo hi = this.treeListColumns.CalcHitInfo(this.treeListColumns.PointToClient(new Point(e.X, e.Y)));
                DevExpress.XtraTreeList.Nodes.TreeListNode targetNode = hi.Node;

                // The top nodes are the roots of the source and target branches and are used to
                // tell whether the drag crosses from one root branch into another.
                DevExpress.XtraTreeList.Nodes.TreeListNode targetTopNode = null;
                DevExpress.XtraTreeList.Nodes.TreeListNode sourceNode = GetDragNode(e.Data);
                DevExpress.XtraTreeList.Nodes.TreeListNode sourceTopNode = null;

                // The DevExpress drag extension supplies the insert position that the tree would
                // use. The rules below treat None differently from a before/after placement.
                DevExpress.XtraTreeList.DragInsertPosition dragInsertPosition = DevExpress.XtraTreeList.DXDragEventArgsExtension.GetDXDragEventArgs((TreeList)sender, e).DragInsertPosition;

                if (sourceNode != null)
                {
                    sourceTopNode = sourceNode;
                    while (sourceTopNode.ParentNode != null)
                    {
                        sourceTopNode = sourceTopNode.ParentNode;
                    }
                }

                if (targetNode != null)
                {
                    targetTopNode = targetNode;
                    while (targetTopNode.ParentNode != null)
                    {
                        targetTopNode = targetTopNode.ParentNode;
                    }
                }

                if (targetNode != null)
                {
                    // Selecting the node under the cursor gives visual feedback while hovering,
                    // and it happens whether or not the drop turns out to be allowed.
                    this.SelectedNode = targetNode;
                }

                bool allowed = true;

                // The drag data may not carry a tree node (for example, data from another source);
                // then nothing can be dropped.
                if (sourceNode == null)
                {
                    allowed = false;
                }
                // Crossing into another root branch is only allowed for a root node placed before
                // or after. For example, a field under category A dragged onto a field of root
                // category B with position None is refused.
                if (allowed && sourceTopNode != targetTopNode)
                {
                    if (dragInsertPosition == DragInsertPosition.None || sourceNode.ParentNode != null)
                    {
                        allowed = false;
                    }
                }
                // A non-root node placed before or after must land beside another non-root node,
                // so it can never become a sibling of the root nodes or be dropped over empty
                // space.
                if (allowed && dragInsertPosition != DragInsertPosition.None && sourceNode.ParentNode != null)
                {
                    if (targetNode == null || targetNode.ParentNode == null)
                    {
                        allowed = false;
                    }
                }
                if (allowed && targetNode == sourceNode)
                {
                    allowed = false;
                }
                if (allowed)
                {
                    // The source is checked against the collection it would join: the target's
                    // children, or the root nodes when the cursor is over empty space. The false
                    // argument is passed through to ValidateNodeName.
                    if (!this.ValidateNodeName(false, targetNode != null ? targetNode.Nodes : treeListColumns.Nodes, sourceNode))
                    {
                        allowed = false;
                    }
                }
                // With position None, a category may not go under a field node.
                if (allowed && sourceNode.Tag is BDColumnCategories)
                {
                    if (targetNode != null && targetNode.Tag is BDCustomColumns)
                    {
                        if (dragInsertPosition == DragInsertPosition.None)
                        {
                            allowed = false;
                        }
                    }
                }
                // With position None, dropping a node onto its current parent would change
                // nothing, so it is refused.
                if (allowed && sourceNode.ParentNode == targetNode)
                {
                    if (dragInsertPosition == DragInsertPosition.None)
                    {
                        allowed = false;
                    }
                }
                // With position None, a field may not go under another field either; fields only
                // live inside categories.
                if (allowed && sourceNode.Tag is BDCustomColumns)
                {
                    if (targetNode != null && targetNode.Tag is BDCustomColumns)
                    {
                        if (dragInsertPosition == DragInsertPosition.None)
                        {
                            allowed = false;
                        }
                    }
                }

                // Walks up from the target. If the source is one of the target's ancestors, the
                // drop would put a node inside its own subtree, so it is refused.
                if (allowed && targetNode != null)
                {
                    DevExpress.XtraTreeList.Nodes.TreeListNode parentNode = targetNode;
                    while ((parentNode = parentNode.ParentNode) != null)
                    {
                        if (parentNode == sourceNode)
                        {
                            allowed = false;
                            break;
                        }
                    }
                }

                // GetTopParentNode returns null for a root node, so this only blocks nodes that
                // sit below a Scheduler root category; such a root category itself is not blocked
                // here. The check runs even when an earlier rule already refused the drop.
                DevExpress.XtraTreeList.Nodes.TreeListNode topParentNode = GetTopParentNode(sourceNode);
                if (topParentNode != null)
                {
                    CydeDor.BasicData.BDColumnCategories bdColCatScheduler = topParentNode.Tag as CydeDor.BasicData.BDColumnCategories;
                    if (bdColCatScheduler != null && bdColCatScheduler.System == ColumnCategorySystems.Scheduler)
                    {
                        allowed = false;
                    }
                }

                if (allowed)
                {
                    // Scroll is added to Move so the tree can scroll while the drag is allowed.
                    e.Effect = DragDropEffects.Move | DragDropEffects.Scroll;
                }
                else
                {
                    e.Effect = DragDropEffects.None;
                }
            }

            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex);
            }
        }

        private void treeListCustomColumns_DragDrop(object sender, DragEventArgs e)
        {
        }

        /// <summary>
        /// Runs after the tree has placed the dragged node in its new spot, so the positions saved
        /// below reflect the new layout.
        /// </summary>
        private void treeListColumns_AfterDragNode(object sender, AfterDragNodeEventArgs e)
        {
            try
            {
                // Only one of the two last-selected fields is set, matching the kind of node that
                // was moved; a non-category Tag is read as a field.
                if (e.Node.Tag is BDColumnCategories)
                {
                    BDColumnCategories bdColumnCategory = e.Node.Tag as BDColumnCategories;
                    this.lastSelectedColumnCategory = bdColumnCategory;
                    this.lastSelectedCustomColumn = null;
                }
                else
                {
                    BDCustomColumns bdCustomColumn = e.Node.Tag as BDCustomColumns;
                    this.lastSelectedColumnCategory = null;
                    this.lastSelectedCustomColumn = bdCustomColumn;
                }

                this.SaveColumnsAndCategoriesPosition(true);
            }

            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex);
            }
        }

        /// <summary>
        /// Each category is stored with its parent category sys (null at the root) and a position.
        /// Each field is stored with its owning category and a position. Positions come from one
        /// counter shared by both kinds, in depth-first order. Example: root A, its field x,
        /// sub-category B, B's field y gives categories [A,B] with parents [null,A] at [1,3], and
        /// fields [x,y] in [A,B] at [2,4].
        /// </summary>
        private void SaveColumnsAndCategoriesPosition(bool reloadData = true)
        {
            List<int> customColumnSys = new List<int>();
            List<int> columnCategorySysCustom = new List<int>();

            List<int> columnCategorySys = new List<int>();
            List<int?> parentColumnCategorySys = new List<int?>();

            List<int> positions = new List<int>();
            List<int> positionsCat = new List<int>();

            BDColumnCategories bdColumnCategory;
            BDColumnCategories bdColumnCategoryPrnt = null;
            BDCustomColumns bdCustomColumn;

            List<DevExpress.XtraTreeList.Nodes.TreeListNode> allNodes = new List<DevExpress.XtraTreeList.Nodes.TreeListNode>();
            // GetAllNodes yields parents before their children, which is the order that produces
            // the numbering below.
            this.GetAllNodes(ref allNodes, this.treeListColumns.Nodes);

            int position = 1;
            foreach (DevExpress.XtraTreeList.Nodes.TreeListNode node in allNodes)
            {
                bdColumnCategoryPrnt = null;

                if (node.ParentNode != null)
                {
                    bdColumnCategoryPrnt = node.ParentNode.Tag as BDColumnCategories;
                }

                if (node.Tag is BDColumnCategories)
                {
                    bdColumnCategory = node.Tag as BDColumnCategories;

                    columnCategorySys.Add(bdColumnCategory.ColumnCategorySys);
                    // A category's parent is read from the tree, not from the stored object, so a
                    // drag that re-parents it is saved.
                    parentColumnCategorySys.Add(bdColumnCategoryPrnt != null ? bdColumnCategoryPrnt.ColumnCategorySys : (int?)null);

                    positionsCat.Add(position);
                }
                else
                {
                    bdCustomColumn = node.Tag as BDCustomColumns;

                    customColumnSys.Add(bdCustomColumn.CustomColumnSys);
                    // A field normally takes the category of its tree parent. It only falls back
                    // to its stored category sys when its parent is not a category or it has no
                    // parent.
                    columnCategorySysCustom.Add(bdColumnCategoryPrnt != null ? bdColumnCategoryPrnt.ColumnCategorySys : bdCustomColumn.ColumnCategorySys);
                    positions.Add(position);
                }

                position += 1;
            }

            // Both updates use the organization of this control and pass parallel lists whose
            // entries line up by index.
            DABoard.UpdateColumnCategoryPosition(this.OrganizationSys, columnCategorySys, parentColumnCategorySys, positionsCat);
            DABoard.UpdateCustomColumnPosition(this.OrganizationSys, customColumnSys, columnCategorySysCustom, positions);

            // Callers can pass false to save the order without starting the background reload.
            if (reloadData)
            {
                this.RunBWLoadData();
            }
        }

        #endregion

        #region labelHeader

        /// <summary>
        /// The header accepts only category nodes, and only when ValidateNodeName passes for the
        /// root collection, so the drop is checked against the top-level items.
        /// </summary>
        private void labelHeader_DragOver(object sender, DragEventArgs e)
        {
            try
            {
                DevExpress.XtraTreeList.Nodes.TreeListNode sourceNode = this.GetDragNode(e.Data);
                if (sourceNode != null && sourceNode.Tag is BDColumnCategories)
                {
                    if (this.ValidateNodeName(false, treeListColumns.Nodes, sourceNode))
                    {
                        e.Effect = DragDropEffects.Move;
                    }
                    else
                    {
                        e.Effect = DragDropEffects.None;
                    }
                }
                else
                {
                    e.Effect = DragDropEffects.None;
                }
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex);
            }
        }

        private void labelHeader_DragDrop(object sender, DragEventArgs e)
        {
            try
            {
                DevExpress.XtraTreeList.Nodes.TreeListNode sourceNode = this.GetDragNode(e.Data);
                // A node that is already at the root is left alone.
                if (sourceNode != null && sourceNode.ParentNode == null)
                {
                    return;
                }

                BDColumnCategories bdColumnCategory = sourceNode.Tag as BDColumnCategories;
                // The category is saved again with its own values, except that null is passed as
                // the fourth argument, between Description and CurrentValue. The tree is then
                // reloaded from the data instead of being moved in place.
                DABoard.InsertUpdateColumnCategories(bdColumnCategory.ColumnCategorySys, bdColumnCategory.ColumnCategoryName,
                    bdColumnCategory.Description, null, bdColumnCategory.CurrentValue, bdColumnCategory.OrganizationSys,
                    bdColumnCategory.IsSystem, bdColumnCategory.IsVisible, bdColumnCategory.SystemName, bdColumnCategory.Position);

                this.lastSelectedColumnCategory = bdColumnCategory;
                this.lastSelectedCustomColumn = null;

                this.RunBWLoadData();
            }

            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex);
            }
        }

        #endregion

        /// <summary>
        /// Depth-first pre-order walk: each node is added before its subtree, and the nodes are
        /// appended to the list the caller supplies.
        /// </summary>
        private void GetAllNodes(ref List<DevExpress.XtraTreeList.Nodes.TreeListNode> resList, DevExpress.XtraTreeList.Nodes.TreeListNodes nodes)
        {
            if (nodes == null)
            {
                return;
            }

            foreach (DevExpress.XtraTreeList.Nodes.TreeListNode node in nodes)
            {
                resList.Add(node);

                if (node.Nodes.Count > 0)
                {
                    this.GetAllNodes(ref resList, node.Nodes);
                }
            }
        }

        /// <summary>
        /// Counts nodes at every level. For example, two roots, one of which has three children,
        /// gives 2 + 3 = 5.
        /// </summary>
        private int CountAllNodes(DevExpress.XtraTreeList.Nodes.TreeListNodes nodes)
        {
            int count = 0;
            this.CountAllNodes(ref count, nodes);
            return count;
        }

        private void CountAllNodes(ref int count, DevExpress.XtraTreeList.Nodes.TreeListNodes nodes)
        {
            if (nodes == null)
            {
                return;
            }

            // The whole level is added at once, then each child collection that is not empty is
            // counted recursively.
            count = count + nodes.Count;

            foreach (DevExpress.XtraTreeList.Nodes.TreeListNode node in nodes)
            {
                if (node.Nodes.Count > 0)
                {
                    this.CountAllNodes(ref count, node.Nodes);
                }
            }
        }

        #region treeListCustomColumns

        private void treeListCustomColumns_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                // Mouse coordinates here are already relative to the tree, unlike the drag events.
                // A click on empty space sets SelectedNode to null, which the context menu then
                // treats as no selection.
                DevExpress.XtraTreeList.TreeListHitInfo nodeInfo = this.treeListColumns.CalcHitInfo(new Point(e.X, e.Y));
                SelectedNode = nodeInfo.Node;
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex);
            }
        }

        /// <summary>
        /// Double-click starts editing only while the control is already in an add or edit state;
        /// in the value views it edits the value (the tree's own editor), not the column.
        /// </summary>
        private void treeListCustomColumns_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            try
            {
                if (UCState == CustomColumnsUCState.Normal || UCState == CustomColumnsUCState.ShowValues)
                {
                    return;
                }

                if (SelectedNode != null)
                {
                    this.editToolStripMenuItem.PerformClick();
                }
            }

            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex);
            }
        }

        private void treeListCustomColumns_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Ctrl+C copies the display text of the value column, not the name. Nothing is
                // copied when that text is empty, so the clipboard keeps its previous content.
                if (e.Modifiers == Keys.Control && e.KeyCode == Keys.C)
                {
                    if (this.SelectedNode != null)
                    {
                        string text = this.SelectedNode.GetDisplayText(this.treeListColumnValue);
                        if (!string.IsNullOrEmpty(text))
                        {
                            Clipboard.SetText(text);
                        }
                    }
                }

                if (UCState == CustomColumnsUCState.Normal)
                {
                    // In the normal state, Tab steps down through the nodes. On the last node, or
                    // with nothing selected, Ctrl+Tab is sent so focus moves on out of the tree.
                    if (e.Handled == false && e.KeyCode == Keys.Tab && e.Shift == false && e.Control == false)
                    {
                        if (this.SelectedNode != null)
                        {
                            if (this.SelectedNode.NextNode != null || this.SelectedNode.NextVisibleNode != null)
                            {
                                SendKeys.Send("{DOWN}");
                            }
                            else
                            {
                                SendKeys.Send("^{TAB}");
                            }
                        }
                        else
                        {
                            SendKeys.Send("^{TAB}");
                        }

                        // Marking the key as handled stops the tree from also acting on Tab.
                        e.Handled = true;
                    }

                    else if (e.Handled == false && e.KeyCode == Keys.Tab && e.Shift == true && e.Control == false)
                    {
                        if (this.SelectedNode != null)
                        {
                            if (this.SelectedNode.PrevNode != null || this.SelectedNode.PrevVisibleNode != null)
                            {
                                SendKeys.Send("{UP}");
                            }
                            else
                            {
                                SendKeys.Send("^+{TAB}");
                            }
                        }
                        else
                        {
                            SendKeys.Send("^+{TAB}");
                        }

                        e.Handled = true;
                    }

                }
                else if (UCState != CustomColumnsUCState.ShowValues)
                {
                    // In the other states F2 edits and Delete deletes the selected node through
                    // the same menu handlers, so their checks and confirmation prompts apply. In
                    // the value views F2 edits the value (the tree's own editor).
                    if (e.Handled == false && e.KeyCode == Keys.F2 && this.SelectedNode != null)
                    {
                        this.editToolStripMenuItem.PerformClick();

                        e.Handled = true;
                    }

                    else if (e.Handled == false && e.KeyCode == Keys.Delete && this.SelectedNode != null)
                    {
                        this.deleteToolStripMenuItem.PerformClick();

                        e.Handled = true;
                    }
                }
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex);
            }
        }

        private void treeListColumns_CustomNodeCellEdit(object sender, GetCustomNodeCellEditEventArgs e)
        {
            try
            {
                if (e.Column != null && e.Node != null)
                {
                    // System and Visible always use the check editor; Required uses it only on
                    // field rows, so category rows keep the column's default editor there.
                    if (e.Column == this.treeListColumnSystem || e.Column == this.treeListColumnVisible || (e.Column == this.treeListColumnRequired && e.Node.Tag is BDCustomColumns))
                    {
                        e.RepositoryItem = this.repositoryItemCheckEdit;
                    }
                    else if (e.Column == this.treeListColumnValue)
                    {
                        e.RepositoryItem = this.GetNodeRepositoryItem(e.Node);
                    }
                }
            }

            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex);
            }
        }

        private RepositoryItem GetNodeRepositoryItem(DevExpress.XtraTreeList.Nodes.TreeListNode node)
        {
            // A null node or a category node (whose Tag is not a field) gets the read-only text
            // editor.
            if (node == null)
            {
                return this.repositoryItemTextEditReadOnly;
            }

            return this.GetNodeRepositoryItem(node.Tag as BDCustomColumns);
        }

        private RepositoryItem GetNodeRepositoryItem(BDCustomColumns customCol)
        {
            if (customCol == null)
            {
                return this.repositoryItemTextEditReadOnly;
            }


            // A non-negative index means a dedicated editor is stored for this field's sys in
            // customColumnRepository; a negative index means none was found.
            int index = this.customColumnRepository.BinarySearch(customCol.CustomColumnSys);
            // The result of GetNodeEnabled for the mapped column is one of the three conditions
            // for an editable editor.
            bool nodeVisible = this.GetNodeEnabled(customCol.MappedColumn);

            BDDataTypeFormats df = this.FindBySys<BDDataTypeFormats>(this.dataTypeFormats, customCol.DataTypeFormatSys);

            bool canEdit = true;

            // Only in the DynamicFieldForm mode does editing depend on permissions. A system field
            // is editable only when it maps to one of the six listed auto columns and the matching
            // security object is granted. Any other system field stays read-only, and non-system
            // fields need EditCustomFields. In the other modes canEdit stays true.
            if (CustomColumnValues.DynamicFieldForm == this.valuesMode)
            {
                canEdit = (((customCol.IsSystem && customCol.MappedColumnName == CustomColumnWorkListMappedColumn.AutoUnitNum.ToString()) && DABoard.CheckSecurityObject(SecurityObject.AssignWorkItemUnitNumber)) ||
                          ((customCol.IsSystem && customCol.MappedColumnName == CustomColumnWorkListMappedColumn.AutoTubeBarCode.ToString()) && DABoard.CheckSecurityObject(SecurityObject.EditTubeBarcode)) ||
                          ((customCol.IsSystem && customCol.MappedColumnName == CustomColumnWorkListMappedColumn.AutoRackBarCode.ToString()) && DABoard.CheckSecurityObject(SecurityObject.EditRackBarCode)) ||
                          ((customCol.IsSystem && customCol.MappedColumnName == CustomColumnWorkListMappedColumn.AutoSpecimenId.ToString()) && DABoard.CheckSecurityObject(SecurityObject.EditSpecimenId)) ||
                          ((customCol.IsSystem && customCol.MappedColumnName == CustomColumnWorkListMappedColumn.AutoPatientId.ToString()) && DABoard.CheckSecurityObject(SecurityObject.EditPatientId)) ||
                          ((customCol.IsSystem && customCol.MappedColumnName == CustomColumnWorkListMappedColumn.AutoLabel.ToString()) && DABoard.CheckSecurityObject(SecurityObject.EditLabel)) ||
                          (customCol.IsSystem == false && DABoard.CheckSecurityObject(SecurityObject.EditCustomFields)));
            }

            // Editable branch: a stored per-field editor wins over every type-based choice.
            if (this.showValuesEditable && nodeVisible && canEdit)
            {
                if (index >= 0)
                {
                    return this.customColumnRepository[index].Value;
                }

                if (customCol.SettingValueType == SettingValueTypes.Bool)
                {
                    return this.repositoryItemCheckEdit;
                }

                else if (customCol.SettingValueType == SettingValueTypes.Image &&
                    customCol.MappedColumn != CustomColumnMappedColumn.Status)
                {
                    // An image field mapped to Status does not get the picture browser; it falls
                    // through to the plain text editor at the end.
                    return this.repositoryItemButtonBrowsePicture;
                }

                else if (customCol.SettingValueType == SettingValueTypes.Int32 || customCol.SettingValueType == SettingValueTypes.Int64)
                {
                    return this.repositoryItemSpinEditInt;
                }

                else if (customCol.SettingValueType == SettingValueTypes.Double)
                {
                    return this.repositoryItemSpinEditDouble;
                }

                else if (customCol.SettingValueType == SettingValueTypes.String)
                {
                    // A string field gets the password editor only when its format is Password.
                    // Any other string falls through to the plain text editor.
                    if (df != null && customCol.SettingValueType == SettingValueTypes.String && df.StringDataFormat == StringDataFormats.Password)
                    {
                        return this.repositoryItemTextEditPassword;
                    }
                }

                else if (customCol.SettingValueType == SettingValueTypes.Date)
                {
                    return this.repositoryItemDateEdit;
                }

                else if (customCol.SettingValueType == SettingValueTypes.Time)
                {
                    return this.repositoryItemTimeEdit;
                }

                else if (customCol.SettingValueType == SettingValueTypes.DateTime)
                {
                    return this.repositoryItemDateTimeEdit;
                }

                else if (customCol.SettingValueType == SettingValueTypes.MobileCarrier)
                {
                    return this.repositoryItemImageComboBoxMobileCarriers;
                }

                else if (customCol.SettingValueType == SettingValueTypes.UserType)
                {
                    return this.repositoryItemImageComboBoxUserTypes;
                }

                else if (customCol.SettingValueType == SettingValueTypes.User)
                {
                    return this.repositoryItemImageComboBoxUsers;
                }

                else if (customCol.SettingValueType == SettingValueTypes.WorkItemStatus)
                {
                    return this.repositoryItemImageComboBoxWorkItemStatuses;
                }

                else if (customCol.SettingValueType == SettingValueTypes.RFCodeTag)
                {
                    return this.repositoryItemImageComboBoxRFCodeTags;
                }

                else if (customCol.SettingValueType == SettingValueTypes.DropDown)
                {
                    // DropDown reaches this point only when no per-field editor was stored, and it
                    // then gets the plain text editor.
                    return this.repositoryItemTextEdit;
                }

                return this.repositoryItemTextEdit;
            }
            else
            {
                // Read-only branch, used when values are not editable, the mapped column is not
                // enabled, or permission is missing.
                if (customCol.SettingValueType == SettingValueTypes.Bool)
                {
                    return this.repositoryItemCheckEditReadOnly;
                }

                else if (customCol.SettingValueType == SettingValueTypes.Image &&
                customCol.MappedColumn != CustomColumnMappedColumn.Status)
                {
                    return this.repositoryItemPictureEditReadOnly;
                }

                else if (customCol.SettingValueType == SettingValueTypes.String)
                {
                    // Url and Email strings show as read-only hyperlinks. Other formats, or no
                    // format found, end at the read-only text editor.
                    if (df != null && customCol.SettingValueType == SettingValueTypes.String)
                    {
                        if (df.StringDataFormat == StringDataFormats.Url || df.StringDataFormat == StringDataFormats.Email)
                        {
                            return this.repositoryItemHyperLinkEditReadOnly;
                        }
                    }
                }

                else if (customCol.SettingValueType == SettingValueTypes.MobileCarrier)
                {
                    // The combo box items for mobile carriers, RF code tags, user types and work
                    // item statuses are shared with the editable branch. Only User switches to its
                    // read-only variant.
                    return this.repositoryItemImageComboBoxMobileCarriers;
                }

                else if (customCol.SettingValueType == SettingValueTypes.RFCodeTag)
                {
                    return this.repositoryItemImageComboBoxRFCodeTags;
                }

                else if (customCol.SettingValueType == SettingValueTypes.UserType)
                {
                    return this.repositoryItemImageComboBoxUserTypes;
                }

                else if (customCol.SettingValueType == SettingValueTypes.User)
                {
                    return this.repositoryItemImageComboBoxUsersReadOnly;
                }

                else if (customCol.SettingValueType == SettingValueTypes.WorkItemStatus)
                {
                    return this.repositoryItemImageComboBoxWorkItemStatuses;
                }

                else if (customCol.SettingValueType == SettingValueTypes.DropDown)
                {
                    // A drop-down field still gets its stored per-field editor here when one
                    // exists, otherwise the plain text editor rather than the read-only one.
                    if (index >= 0)
                    {
                        return this.customColumnRepository[index].Value;
                    }
                    return this.repositoryItemTextEdit;
                }

                return this.repositoryItemTextEditReadOnly;
            }
        }

        #endregion

        #region contextMenuStrip

        private void contextMenuStrip_Opening(object sender, CancelEventArgs e)
        {
            try
            {
                // The menu position is taken from the current cursor, since this handler has no
                // mouse coordinates. A right-click on a column header with no node under it
                // cancels the menu.
                DevExpress.XtraTreeList.TreeListHitInfo hitInfo = this.treeListColumns.CalcHitInfo(this.treeListColumns.PointToClient(System.Windows.Forms.Cursor.Position));
                if (hitInfo.HitInfoType == HitInfoType.Column && hitInfo.Column != null && hitInfo.Node == null)
                {
                    e.Cancel = true;
                    return;
                }

                DevExpress.XtraTreeList.Nodes.TreeListNode node = this.SelectedNode;

                // With no selection every item that needs a target is disabled and the texts are
                // reset to their generic forms. The add-category item is disabled here as well.
                if (node == null)
                {
                    this.underColumnCategoryToolStripMenuItem.Enabled = false;
                    this.addCustomColumnToolStripMenuItem.Enabled = false;
                    this.editToolStripMenuItem.Enabled = false;
                    this.editToolStripMenuItem.Image = global::CydeDor.Properties.ResourcesEx.AddressBook16;
                    this.deleteToolStripMenuItem.Image = global::CydeDor.Properties.ResourcesEx.AddressBookDel16;
                    this.deleteToolStripMenuItem.Enabled = false;
                    this.addCustomColumnToolStripMenuItem.Text = "Add Field";
                    this.underColumnCategoryToolStripMenuItem.Text = "Under Category";
                    this.addColumnCategoryToolStripMenuItem.Enabled = false;
                    this.addColumnCategoryToolStripMenuItem.Text = "Add Category";
                    this.manageCustomOptionsToolStripMenuItem.Visible = false;
                    this.manageFieldsFileToolStripMenuItem.Visible = false;
                    this.manageWebPageUrlToolStripMenuItem.Visible = false;
                }
                else
                {
                    this.editToolStripMenuItem.Enabled = true;
                    this.deleteToolStripMenuItem.Enabled = true;

                    if (node.Tag is BDColumnCategories)
                    {
                        BDColumnCategories bdColumnCategory = node.Tag as BDColumnCategories;
                        BDColumnCategories topParentColumnCategory = null;
                        DevExpress.XtraTreeList.Nodes.TreeListNode topParentNode = GetTopParentNode(node);
                        if (topParentNode != null)
                        {
                            topParentColumnCategory = topParentNode.Tag as BDColumnCategories;
                        }

                        // A root category has no top parent, so it serves as its own top category
                        // for the rules below.
                        if (topParentColumnCategory == null)
                        {
                            topParentColumnCategory = bdColumnCategory;
                        }

                        this.editToolStripMenuItem.Image = global::CydeDor.Properties.ResourcesEx.AddressBook16;
                        this.deleteToolStripMenuItem.Image = global::CydeDor.Properties.ResourcesEx.AddressBookDel16;
                        // System categories cannot be deleted. Adding a field or a category is
                        // blocked anywhere inside a Mass or Scheduler root branch.
                        this.deleteToolStripMenuItem.Enabled = !bdColumnCategory.IsSystem;
                        this.addCustomColumnToolStripMenuItem.Enabled = topParentColumnCategory.System != ColumnCategorySystems.Mass &&
                            !(topParentColumnCategory.System == ColumnCategorySystems.Scheduler);
                        this.underColumnCategoryToolStripMenuItem.Enabled = true;
                        this.addCustomColumnToolStripMenuItem.Text = "Add Field Under \"" + node.GetDisplayText(this.treeListColumnName).Trim() + "\"";
                        // The under-category item stays enabled even where adding is blocked; the
                        // add-category text is built from its text, for example Add Category Under
                        // "Name".
                        this.underColumnCategoryToolStripMenuItem.Text = "Under  \"" + node.GetDisplayText(this.treeListColumnName).Trim() + "\"";
                        this.addColumnCategoryToolStripMenuItem.Enabled = addCustomColumnToolStripMenuItem.Enabled;
                        this.addColumnCategoryToolStripMenuItem.Text = "Add Category " + underColumnCategoryToolStripMenuItem.Text;
                        this.manageCustomOptionsToolStripMenuItem.Visible = false;
                        this.manageFieldsFileToolStripMenuItem.Visible = false;
                        this.manageWebPageUrlToolStripMenuItem.Visible = false;
                    }
                    else
                    {
                        BDCustomColumns customCol = node.Tag as BDCustomColumns;

                        this.editToolStripMenuItem.Image = global::CydeDor.Properties.ResourcesEx.SelectedColumn16;
                        this.deleteToolStripMenuItem.Image = global::CydeDor.Properties.ResourcesEx.SelectedColumnDel16;
                        // Field rows cannot receive children, so every add item is disabled. At
                        // most one of the three manage items appears, chosen by the field's value
                        // type.
                        this.deleteToolStripMenuItem.Enabled = !customCol.IsSystem;
                        this.addCustomColumnToolStripMenuItem.Enabled = false;
                        this.underColumnCategoryToolStripMenuItem.Enabled = false;
                        this.addCustomColumnToolStripMenuItem.Text = "Add Field";
                        this.underColumnCategoryToolStripMenuItem.Text = "Under Category";
                        this.addColumnCategoryToolStripMenuItem.Enabled = false;
                        this.addColumnCategoryToolStripMenuItem.Text = "Add Category";
                        this.manageCustomOptionsToolStripMenuItem.Visible = customCol.SettingValueType == SettingValueTypes.DropDown;
                        this.manageFieldsFileToolStripMenuItem.Visible = customCol.SettingValueType == SettingValueTypes.ManageFieldsFile;
                        this.manageWebPageUrlToolStripMenuItem.Visible = customCol.SettingValueType == SettingValueTypes.ManageWebPageUrl;
                    }
                }
            }

            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex);
            }
        }

        /// <summary>
        /// Returns the root of the node's branch, or null when the node is null or is itself a
        /// root, so callers must handle a root separately.
        /// </summary>
        private DevExpress.XtraTreeList.Nodes.TreeListNode GetTopParentNode(DevExpress.XtraTreeList.Nodes.TreeListNode node)
        {
            if (node == null || node.ParentNode == null)
            {
                return null;
            }

            DevExpress.XtraTreeList.Nodes.TreeListNode parnet = node.ParentNode;
            while (parnet.ParentNode != null)
            {
                parnet = parnet.ParentNode;
            }

            return parnet;
        }

        private void toRootMenuToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Clearing the selection is the only difference from adding under a category, so
            // HandleControls sees no selected node when it prepares the new category.
            this.SelectedNode = null;
            this.UCState = CustomColumnsUCState.AddColumnCategory;
            this.HandleControls();
        }

        private void underColumnCategoryToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.UCState = CustomColumnsUCState.AddColumnCategory;
            this.HandleControls();
        }

        private void addCustomColumnToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.UCState = CustomColumnsUCState.AddCustomColumn;
            this.HandleControls();
        }

        private void editToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The edit state is chosen from the selected node's Tag. A null selection does
            // nothing, and there is no exception handling here, unlike the other menu handlers.
            DevExpress.XtraTreeList.Nodes.TreeListNode node = this.SelectedNode;
            if (node != null)
            {
                if (node.Tag is BDColumnCategories)
                {
                    this.UCState = CustomColumnsUCState.EditColumnCategory;
                }
                else
                {
                    this.UCState = CustomColumnsUCState.EditCustomColumn;
                }

                this.HandleControls();
            }
        }

        private void deleteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                DevExpress.XtraTreeList.Nodes.TreeListNode node = this.SelectedNode;
                // The user confirms before any type check, so the system-item error below is
                // raised only after a Yes.
                if (node != null && MessageBox.Show("Are you sure you want to delete \"" + node.GetDisplayText(this.treeListColumnName).Trim() + "\"?",
                                     "Confirm Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    if (node.Tag is BDColumnCategories)
                    {
                        BDColumnCategories bdColumnCategory = node.Tag as BDColumnCategories;
                        if (bdColumnCategory.IsSystem)
                        {
                            // The thrown message reaches the user through the catch block below,
                            // and nothing is deleted.
                            throw new Exception("You cannot delete System Column Category.");
                        }

                        DABoard.DeleteColumnCategories(bdColumnCategory.ColumnCategorySys);
                    }
                    else
                    {
                        BDCustomColumns bdCustomColumn = node.Tag as BDCustomColumns;

                        if (bdCustomColumn.IsSystem)
                        {
                            throw new Exception("You cannot delete System Field.");
                        }

                        DABoard.DeleteCustomColumns(bdCustomColumn.CustomColumnSys);
                    }

                    // Both last-selected fields are cleared because the deleted item no longer
                    // exists when the data is reloaded.
                    this.lastSelectedColumnCategory = null;
                    this.lastSelectedCustomColumn = null;
                    this.RunBWLoadData();
                }
            }

            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex);
            }
        }

        #endregion

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            try
            {
                // Returns to the normal state; HandleControls then updates the controls for that
                // state.
                this.UCState = CustomColumnsUCState.Normal;
                this.HandleControls();
            }

            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex);
            }
        }
    }
}
