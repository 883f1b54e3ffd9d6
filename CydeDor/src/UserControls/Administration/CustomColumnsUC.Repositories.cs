/*
 * Builds the cell editors and the category tree for a custom-columns administration grid, and
 * decides which columns and categories are shown. FillCustomColumnRepositories maps each custom
 * column's CustomColumnSys to an editor in the sorted customColumnRepository. It either reuses a
 * shared editor or creates a new one and registers it with the tree list. LoadChildren walks the
 * category hierarchy recursively, appending column rows and then subcategory rows under a parent
 * node, filtered through IsCustomColumnVisible and IsColumnCategoryVisible. Both filters restrict
 * anything only in the ShowValues state, where column visibility also depends on the current user
 * type, so InvalidateNodesVisibility re-walks the built tree to recompute it.
 */
using CydeDor;
using CydeDor.BasicData;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using FarPoint.Win.Spread;
using GlobalLibrary;
using GlobalTAPI;
using HelperLibrary;
using System;
using System.ComponentModel;
using System.Data.OleDb;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace CydeDor.UserControls.Administration
{
    public partial class CustomColumnsUC : UserControl, IAdministrationTab
    {

        #region Methods

        /// <summary>
        /// Gives every custom column in customColumnsNotFiltered an editor entry keyed by its
        /// CustomColumnSys. An entry already present is left in place, so a column keeps the editor
        /// it first got even if its type or format later changes. Only blTableOptions columns are
        /// revisited, to refill their option lists. New editors go into
        /// treeListColumns.RepositoryItems as well as the map, while shared editors (check,
        /// password, plain text and the named image combos) are only mapped. BinaryData columns
        /// mapped to UserPicture get no entry.
        /// </summary>
        private void FillCustomColumnRepositories()
        {

            // Index returned by BinarySearch on the sorted map; a negative value means the column
            // has no editor yet, and every case tests that before adding.
            int customColumnIndex;

            // Clears image combo items before the per-column pass so that FillCustomOptions, which
            // runs again on every call for blTableOptions columns, does not append a second copy
            // of each option.
            foreach (HelperLibrary.MapItem<int, RepositoryItem> kvp in customColumnRepository)
            {
                // The user type and mobile carrier combos are excluded from the clear and keep
                // their items.
                if (kvp.Value is RepositoryItemImageComboBox image_combo && image_combo != repositoryItemImageComboBoxUserTypes && image_combo != repositoryItemImageComboBoxMobileCarriers)
                {
                    image_combo.Items.Clear();
                }
            }

            foreach (BDCustomColumns customCol in customColumnsNotFiltered)
            {
                // Taken from the column itself and may be null; every branch below checks for null
                // before reading Format or StringDataFormat.
                BDDataTypeFormats dataTypeFormat = customCol.DataTypeFormat;


                // BinaryAdd inserts in key order, which keeps the map sorted by CustomColumnSys as
                // BinarySearch requires.
                customColumnIndex = customColumnRepository.BinarySearch(customCol.CustomColumnSys);


                switch (customCol.SettingValueType)
                {
                    case SettingValueTypes.Boolean:

                        // Every Boolean column shares the single repositoryItemCheckEdit.
                        if (customColumnIndex < 0)
                        {
                            customColumnRepository.BinaryAdd(customCol.CustomColumnSys, repositoryItemCheckEdit);
                        }
                        break;
                    case SettingValueTypes.BinaryData:
                        RepositoryItemButtonEdit repositoryItemButtonEditBrowsePicture;
                        // Columns mapped to UserPicture are skipped, so they never get a
                        // browse-picture editor here.
                        if (customColumnIndex < 0 && customCol.MappedColumn != CustomColumnMappedColumn.UserPicture)
                        {
                            repositoryItemButtonEditBrowsePicture = new RepositoryItemButtonEdit();
                            repositoryItemButtonEditBrowsePicture.AutoHeight = false;
                            // The glyph button is inserted at index 0, ahead of the Right button
                            // added next. With HideTextEditor the cell shows only buttons, and
                            // ButtonClick for either button goes to
                            // repositoryItemButtonBrowsePicture_ButtonClick.
                            repositoryItemButtonEditBrowsePicture.Buttons.Insert(0, new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph, "", -1, true, true, true, DevExpress.XtraEditors.ImageLocation.MiddleCenter, null, new KeyShortcut(Keys.None), new DevExpress.Utils.SerializableAppearanceObject(), "", null, null, true));
                            repositoryItemButtonEditBrowsePicture.Buttons.Add(new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Right));
                            repositoryItemButtonEditBrowsePicture.Name = "repositoryItemButtonBrowsePicture" + customCol.CustomColumnSys;
                            repositoryItemButtonEditBrowsePicture.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
                            repositoryItemButtonEditBrowsePicture.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.repositoryItemButtonBrowsePicture_ButtonClick);
                            treeListColumns.RepositoryItems.Add(repositoryItemButtonEditBrowsePicture);
                            customColumnRepository.BinaryAdd(customCol.CustomColumnSys, repositoryItemButtonEditBrowsePicture);
                        }
                        break;
                    case SettingValueTypes.Byte:
                    case SettingValueTypes.SbyteNumber:
                        RepositoryItemSpinEdit repositoryItemSpinEditInt;
                        bool showHex;
                        // Integer columns default to "N00", and the formats "E" and "X" also map
                        // to "N00", so 255 with format "X" is still shown as decimal 255. Any
                        // other non-empty format passes through unchanged.
                        string FormatString = "N00"; //Defaults to Decimal format

                        showHex = false;
                        if (dataTypeFormat != null && !string.IsNullOrEmpty(dataTypeFormat.Format))
                        {
                            if (dataTypeFormat.Format == "E")
                            {
                                FormatString = "N00";
                            }
                            else if (dataTypeFormat.Format == "X")
                            {
                                FormatString = "N00";
                            }
                            else
                            {
                                FormatString = dataTypeFormat.Format;
                            }
                        }

                        if (customColumnIndex < 0)
                        {
                            repositoryItemSpinEditInt = new RepositoryItemSpinEdit();
                            repositoryItemSpinEditInt.AutoHeight = false;
                            // IsFloatValue false restricts the spin edit to whole numbers.
                            repositoryItemSpinEditInt.IsFloatValue = false;
                            repositoryItemSpinEditInt.Name = "repositoryItemSpinEditInt" + customCol.CustomColumnSys;
                            repositoryItemSpinEditInt.KeyDown += new System.Windows.Forms.KeyEventHandler(this.treeListCustomColumns_KeyDown);

                            if (showHex)
                            {
                                repositoryItemSpinEditInt.DisplayFormat.FormatString = repositoryItemSpinEditInt.EditFormat.FormatString = FormatString;
                                repositoryItemSpinEditInt.DisplayFormat.FormatType = repositoryItemSpinEditInt.EditFormat.FormatType = DevExpress.Utils.FormatType.None;
                                repositoryItemSpinEditInt.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
                                repositoryItemSpinEditInt.Mask.EditMask = "[0-9A-F]*";
                            }
                            else
                            {
                                repositoryItemSpinEditInt.DisplayFormat.FormatType = repositoryItemSpinEditInt.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                                // On the numeric path one string serves as display format, edit
                                // format and mask, so shown and typed values follow the same
                                // pattern.
                                repositoryItemSpinEditInt.DisplayFormat.FormatString = repositoryItemSpinEditInt.EditFormat.FormatString = repositoryItemSpinEditInt.Mask.EditMask = FormatString;
                            }

                            // With UseMaskAsDisplayFormat the cell shows the mask-formatted text
                            // when it is not being edited.
                            repositoryItemSpinEditInt.Mask.UseMaskAsDisplayFormat = true;

                            // The editor is added to the tree list's repository and also mapped,
                            // so the tree list holds it and the map can find it by
                            // CustomColumnSys.
                            treeListColumns.RepositoryItems.Add(repositoryItemSpinEditInt);
                            customColumnRepository.BinaryAdd(customCol.CustomColumnSys, repositoryItemSpinEditInt);
                        }
                        break;
                    case SettingValueTypes.DoubleFloat:

                        RepositoryItemSpinEdit repositoryItemSpinEditDouble;
                        // FormatString is declared in the Byte section, but all switch sections
                        // share one scope, so each later section reuses it and assigns it before
                        // use. Floating values default to an empty format, "E" also leaves it
                        // empty, and "R" becomes "F3", so 2.71828 shows as 2.718.
                        FormatString = "";
                        if (dataTypeFormat != null && !string.IsNullOrEmpty(dataTypeFormat.Format) && dataTypeFormat.Format != "E")
                        {
                            if (dataTypeFormat.Format == "R")
                            {
                                FormatString = "F3";
                            }
                            else
                            {
                                FormatString = dataTypeFormat.Format;
                            }
                        }

                        if (customColumnIndex < 0)
                        {
                            repositoryItemSpinEditDouble = new RepositoryItemSpinEdit();
                            repositoryItemSpinEditDouble.AutoHeight = false;
                            // AllowNullInput False keeps the cell from being cleared to a null
                            // value.
                            repositoryItemSpinEditDouble.AllowNullInput = DefaultBoolean.False;
                            repositoryItemSpinEditDouble.Name = "repositoryItemSpinEditDouble" + customCol.CustomColumnSys;
                            repositoryItemSpinEditDouble.KeyDown += new System.Windows.Forms.KeyEventHandler(this.treeListCustomColumns_KeyDown);
                            repositoryItemSpinEditDouble.DisplayFormat.FormatString = repositoryItemSpinEditDouble.EditFormat.FormatString = repositoryItemSpinEditDouble.Mask.EditMask = FormatString;
                            repositoryItemSpinEditDouble.DisplayFormat.FormatType = repositoryItemSpinEditDouble.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                            repositoryItemSpinEditDouble.Mask.UseMaskAsDisplayFormat = true;

                            treeListColumns.RepositoryItems.Add(repositoryItemSpinEditDouble);
                            customColumnRepository.BinaryAdd(customCol.CustomColumnSys, repositoryItemSpinEditDouble);
                        }
                        break;
                    case SettingValueTypes.String:

                        // String columns choose by StringDataFormat. Password uses the shared
                        // password editor, Phone and ZipCode_ZipPlus4 get their own hyperlink
                        // editor, and upper- or lower-case text gets its own casing editor.
                        // Everything else, including a null format, uses the shared
                        // repositoryItemTextEdit.
                        if (dataTypeFormat != null && dataTypeFormat.StringDataFormat == StringDataFormats.Password)
                        {
                            if (customColumnIndex < 0)
                            {
                                customColumnRepository.BinaryAdd(customCol.CustomColumnSys, repositoryItemTextEditPassword);
                            }
                        }
                        else if (dataTypeFormat != null && (dataTypeFormat.StringDataFormat == StringDataFormats.Phone || dataTypeFormat.StringDataFormat == StringDataFormats.ZipCode_ZipPlus4))
                        {
                            RepositoryItemHyperLinkEdit repositoryItemHyperLinkEdit = null;

                            string dateTimeFormat;
                            string dateFormat;
                            FormatString = "d";
                            if (dataTypeFormat != null && dataTypeFormat.TrySplitDateTimeFormatForDateTimeControls((customCol.MappedColumn == CustomColumnMappedColumn.CommitmentDate || customCol.MappedColumn == CustomColumnMappedColumn.FeedbackDate || customCol.MappedColumn == CustomColumnMappedColumn.CompleteDate), out dateFormat, out dateTimeFormat))
                            {
                                FormatString = dateFormat;
                            }

                            if (customColumnIndex < 0)
                            {
                                repositoryItemHyperLinkEdit = new RepositoryItemHyperLinkEdit();
                                repositoryItemHyperLinkEdit.AutoHeight = false;
                                repositoryItemHyperLinkEdit.Name = "repositoryItemHyperLinkEdit" + customCol.CustomColumnSys;
                                repositoryItemHyperLinkEdit.KeyDown += new System.Windows.Forms.KeyEventHandler(this.treeListCustomColumns_KeyDown);
                                repositoryItemHyperLinkEdit.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
                                // Opening the link is handled by
                                // repositoryItemHyperLinkEditReadOnly_OpenLink rather than the
                                // editor's default action.
                                repositoryItemHyperLinkEdit.OpenLink += new DevExpress.XtraEditors.Controls.OpenLinkEventHandler(this.repositoryItemHyperLinkEditReadOnly_OpenLink);

                                treeListColumns.RepositoryItems.Add(repositoryItemHyperLinkEdit);
                                customColumnRepository.BinaryAdd(customCol.CustomColumnSys, repositoryItemHyperLinkEdit);
                            }
                        }
                        else if (dataTypeFormat != null && (dataTypeFormat.StringDataFormat == StringDataFormats.TextUpperCase || dataTypeFormat.StringDataFormat == StringDataFormats.TextLowerCase))
                        {
                            RepositoryItemTextEdit repositoryItemTextEdit = null;

                            if (customColumnIndex < 0)
                            {
                                repositoryItemTextEdit = new RepositoryItemTextEdit
                                {
                                    AutoHeight = false,
                                    Name = "repositoryItemTextEdit" + customCol.CustomColumnSys
                                };

                                repositoryItemTextEdit.KeyDown += new System.Windows.Forms.KeyEventHandler(this.treeListCustomColumns_KeyDown);
                                // dataTypeFormat is known to be non-null here from the enclosing
                                // condition. TextUpperCase gives CharacterCasing.Upper and
                                // TextLowerCase gives Lower, so typing "abc" in an upper-case
                                // column stores "ABC".
                                repositoryItemTextEdit.CharacterCasing = (dataTypeFormat.StringDataFormat == StringDataFormats.TextUpperCase ? CharacterCasing.Upper : CharacterCasing.Lower);

                                treeListColumns.RepositoryItems.Add(repositoryItemTextEdit);

                                customColumnRepository.BinaryAdd(customCol.CustomColumnSys, repositoryItemTextEdit);
                            }
                        }
                        else
                        {
                            if (customColumnIndex < 0)
                            {
                                customColumnRepository.BinaryAdd(customCol.CustomColumnSys, this.repositoryItemTextEdit);
                            }
                        }

                        break;
                    //Short Date (Date Only)
                    case SettingValueTypes.DateOnly:
                        RepositoryItemDateEdit repositoryItemDateEdit = null;
                        string longStringDateFormat, shortStringDateFormat;

                        // Date-only columns default to "d". If
                        // TrySplitDateTimeFormatForDateTimeControls succeeds, its first output is
                        // used; otherwise "M" or "Y" passes through, and any other format stays
                        // "d". The boolean argument is true only for columns mapped to
                        // CommitmentDate, FeedbackDate or CompleteDate.
                        FormatString = "d";
                        if (dataTypeFormat != null)
                        {
                            if (dataTypeFormat.TrySplitDateTimeFormatForDateTimeControls((customCol.MappedColumn == CustomColumnMappedColumn.CommitmentDate || customCol.MappedColumn == CustomColumnMappedColumn.FeedbackDate || customCol.MappedColumn == CustomColumnMappedColumn.CompleteDate), out longStringDateFormat, out shortStringDateFormat))
                            {
                                FormatString = longStringDateFormat;
                            }
                            else if (dataTypeFormat.Format == "M" || dataTypeFormat.Format == "Y")
                            {
                                FormatString = dataTypeFormat.Format;
                            }
                        }

                        if (customColumnIndex < 0)
                        {
                            repositoryItemDateEdit = new RepositoryItemDateEdit();
                            repositoryItemDateEdit.AutoHeight = false;
                            repositoryItemDateEdit.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton() });
                            repositoryItemDateEdit.Name = "repositoryItemDateEdit" + customCol.CustomColumnSys;
                            repositoryItemDateEdit.KeyDown += new System.Windows.Forms.KeyEventHandler(this.treeListCustomColumns_KeyDown);
                            // One string is assigned to the display format, edit format,
                            // Mask.EditMask and EditMask, so shown, edited and typed text all
                            // follow the same pattern.
                            repositoryItemDateEdit.DisplayFormat.FormatString = repositoryItemDateEdit.EditFormat.FormatString = repositoryItemDateEdit.Mask.EditMask = repositoryItemDateEdit.EditMask = FormatString;
                            repositoryItemDateEdit.DisplayFormat.FormatType = repositoryItemDateEdit.EditFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
                            repositoryItemDateEdit.Mask.UseMaskAsDisplayFormat = true;

                            treeListColumns.RepositoryItems.Add(repositoryItemDateEdit);

                            customColumnRepository.BinaryAdd(customCol.CustomColumnSys, repositoryItemDateEdit);
                        }
                        break;
                    //Long Time (Time Only)
                    case SettingValueTypes.TimeOnly:
                        RepositoryItemTimeEdit repositoryItemTimeEditTime = null;
                        // Time-only columns default to "T", replaced by the second output of the
                        // split when it succeeds.
                        FormatString = "T";
                        if (dataTypeFormat != null && dataTypeFormat.TrySplitDateTimeFormatForDateTimeControls((customCol.MappedColumn == CustomColumnMappedColumn.CommitmentDate || customCol.MappedColumn == CustomColumnMappedColumn.FeedbackDate || customCol.MappedColumn == CustomColumnMappedColumn.CompleteDate), out longStringDateFormat, out shortStringDateFormat))
                        {
                            FormatString = shortStringDateFormat;
                        }

                        if (customColumnIndex < 0)
                        {
                            repositoryItemTimeEditTime = new RepositoryItemTimeEdit();
                            repositoryItemTimeEditTime.AutoHeight = false;
                            repositoryItemTimeEditTime.Name = "repositoryItemTimeEdit" + customCol.CustomColumnSys;
                            repositoryItemTimeEditTime.KeyDown += new System.Windows.Forms.KeyEventHandler(this.treeListCustomColumns_KeyDown);
                            repositoryItemTimeEditTime.DisplayFormat.FormatString = repositoryItemTimeEditTime.EditFormat.FormatString = repositoryItemTimeEditTime.Mask.EditMask = repositoryItemTimeEditTime.EditMask = FormatString;
                            repositoryItemTimeEditTime.DisplayFormat.FormatType = repositoryItemTimeEditTime.EditFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
                            repositoryItemTimeEditTime.Mask.UseMaskAsDisplayFormat = true;

                            treeListColumns.RepositoryItems.Add(repositoryItemTimeEditTime);

                            customColumnRepository.BinaryAdd(customCol.CustomColumnSys, repositoryItemTimeEditTime);
                        }
                        break;
                    //Short Date Time (Date & Time)
                    case SettingValueTypes.DateTimeExtensible:

                        RepositoryItemTimeEdit repositoryItemTimeEditDateTime;
                        FormatString = "G";

                        if (dataTypeFormat != null && dataTypeFormat.TrySplitDateTimeFormatForDateTimeControls((customCol.MappedColumn == CustomColumnMappedColumn.CommitmentDate || customCol.MappedColumn == CustomColumnMappedColumn.FeedbackDate || customCol.MappedColumn == CustomColumnMappedColumn.CompleteDate), out longStringDateFormat, out shortStringDateFormat))
                        {
                            // Joins the two split outputs with a space and trims the result, so a
                            // date part "d" with an empty time part gives "d" rather than "d ".
                            FormatString = string.Format("{0} {1}", longStringDateFormat, shortStringDateFormat).Trim();
                        }
                        else if (dataTypeFormat != null && (dataTypeFormat.Format == "M" || dataTypeFormat.Format == "Y"))
                        {
                            FormatString = dataTypeFormat.Format;
                        }

                        if (customColumnIndex < 0)
                        {
                            // Date-and-time columns use a RepositoryItemTimeEdit with a DateTime
                            // format type, not a date edit.
                            repositoryItemTimeEditDateTime = new RepositoryItemTimeEdit();
                            repositoryItemTimeEditDateTime.AutoHeight = false;
                            repositoryItemTimeEditDateTime.Name = "repositoryItemDateTimeEdit" + customCol.CustomColumnSys;
                            repositoryItemTimeEditDateTime.KeyDown += new System.Windows.Forms.KeyEventHandler(this.treeListCustomColumns_KeyDown);
                            repositoryItemTimeEditDateTime.DisplayFormat.FormatString = repositoryItemTimeEditDateTime.EditFormat.FormatString = repositoryItemTimeEditDateTime.Mask.EditMask = repositoryItemTimeEditDateTime.EditMask = FormatString;
                            repositoryItemTimeEditDateTime.DisplayFormat.FormatType = repositoryItemTimeEditDateTime.EditFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
                            repositoryItemTimeEditDateTime.Mask.UseMaskAsDisplayFormat = true;

                            treeListColumns.RepositoryItems.Add(repositoryItemTimeEditDateTime);

                            customColumnRepository.BinaryAdd(customCol.CustomColumnSys, repositoryItemTimeEditDateTime);
                        }
                        break;
                    // Mobile carrier, RF code tag, user type, user and work item status columns
                    // each share one named image combo per type. This method adds no items to
                    // those combos.
                    case SettingValueTypes.MobileCarrier:
                        if (customColumnIndex < 0)
                        {
                            customColumnRepository.BinaryAdd(customCol.CustomColumnSys, repositoryItemImageComboBoxMobileCarriers);
                        }
                        break;
                    case SettingValueTypes.RFCodeTag:
                        if (customColumnIndex < 0)
                        {
                            customColumnRepository.BinaryAdd(customCol.CustomColumnSys, repositoryItemImageComboBoxRFCodeTags);
                        }
                        break;
                    case SettingValueTypes.UserType:
                        if (customColumnIndex < 0)
                        {
                            customColumnRepository.BinaryAdd(customCol.CustomColumnSys, repositoryItemImageComboBoxUserTypes);
                        }
                        break;
                    case SettingValueTypes.Users:
                        if (customColumnIndex < 0)
                        {
                            customColumnRepository.BinaryAdd(customCol.CustomColumnSys, repositoryItemImageComboBoxUsers);
                        }
                        break;
                    case SettingValueTypes.WorkItemStatus:
                        if (customColumnIndex < 0)
                        {
                            customColumnRepository.BinaryAdd(customCol.CustomColumnSys, repositoryItemImageComboBoxWorkItemStatuses);
                        }
                        break;
                    case SettingValueTypes.blTableOptions:

                        // Each blTableOptions column gets its own combo. An existing entry is cast
                        // back to RepositoryItemImageComboBox, so the map must hold a combo under
                        // that key. FillCustomOptions then fills it on every call, after the clear
                        // loop at the top has emptied it.
                        RepositoryItemImageComboBox repositoryItemImageComboBox = null;
                        if (customColumnIndex < 0)
                        {
                            repositoryItemImageComboBox = new RepositoryItemImageComboBox();
                            repositoryItemImageComboBox.AutoHeight = false;
                            repositoryItemImageComboBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.treeListCustomColumns_KeyDown);
                            repositoryItemImageComboBox.Name = "repositoryItemImageComboBox" + customCol.CustomColumnSys;
                            treeListColumns.RepositoryItems.Add(repositoryItemImageComboBox);
                            customColumnRepository.BinaryAdd(customCol.CustomColumnSys, repositoryItemImageComboBox);
                        }
                        else
                        {
                            repositoryItemImageComboBox = (RepositoryItemImageComboBox)customColumnRepository[customColumnIndex].Value;
                        }

                        FillCustomOptions(repositoryItemImageComboBox, customCol);
                        break;
                    default:
                        // Types with no case of their own fall back to the shared plain text
                        // editor.
                        if (customColumnIndex < 0)
                        {
                            customColumnRepository.BinaryAdd(customCol.CustomColumnSys, this.repositoryItemTextEdit);
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Appends under parentNode first the visible custom columns of colCategory, then each
        /// visible subcategory, recursing into it so the tree follows the ParentColumnCategorySys
        /// links. ObjectTree columns and columns with ColumnCategorySys &lt;= 0 are never added.
        /// Categories whose parent sys is &lt;= 0 are never appended here. Rows appear in the order
        /// of customColumnsNotFiltered and columnCategories.
        /// </summary>
        private void LoadChildren(TreeListNode parentNode, BDColumnCategories colCategory)
        {
            object value;

            foreach (BDCustomColumns columnData in customColumnsNotFiltered)
            {
                // Visibility is tested before a row is created, so a hidden column gets no node at
                // all rather than a hidden one.
                if (columnData.SettingValueType != SettingValueTypes.ObjectTree && columnData.ColumnCategorySys == colCategory.ColumnCategorySys && columnData.ColumnCategorySys > 0 && IsCustomColumnVisible(columnData))
                {
                    // Unlike FillCustomColumnRepositories, the format is looked up by
                    // DataTypeFormatSys in dataTypeFormats; a null result leaves the format cell
                    // empty.
                    BDDataTypeFormats dataTypeFormat = this.FindBySys(dataTypeFormats, columnData.DataTypeFormatSys);

                    value = null;
                    // Values are filled only in the ShowValues state. Editable views and columns
                    // without a format (DataTypeFormatSys <= 0) get the raw value; all others get
                    // the formatted one.
                    if (UCState == CustomColumnsUCState.ShowValues)
                    {
                        if (showValuesEditable || columnData.DataTypeFormatSys <= 0)
                        {
                            value = GetContactColumnValue(columnData);
                        }
                        else
                        {
                            value = GetContactColumnValueFormatted(columnData);
                        }
                    }

                    // The array fills the tree list columns by position: name, description, system
                    // flag, visible flag, required, type text, format name, value, position.
                    TreeListNode node = treeListColumns.AppendNode(new object[]
                    {
                    columnData.ColumnName,
                    columnData.Description,
                    columnData.IsSystem,
                    columnData.IsVisible,
                    columnData.Required,
                    EIOBoardData.GetSettingValueTypeText(columnData.SettingValueType),
                    (dataTypeFormat != null ? dataTypeFormat.DataTypeFormatName : string.Empty),
                    value,
                    columnData.Position,
                }, parentNode);
                    node.Tag = columnData;
                    // Tag holds the BDCustomColumns so InvalidateNodesVisibility can later
                    // recompute visibility from the node alone.
                    node.ImageIndex = node.SelectImageIndex = (int)UCDataImages.ColumnImageTypes.InuseColumn;

                    // The explicit selectCustomColumnSys is tested first; the last selected column
                    // is used only when that does not match.
                    if (selectCustomColumnSys.HasValue && selectCustomColumnSys.Value == columnData.CustomColumnSys)
                    {
                        SelectedNode = node;
                    }
                    else if (lastSelectedCustomColumn != null && lastSelectedCustomColumn.CustomColumnSys == columnData.CustomColumnSys)
                    {
                        SelectedNode = node;
                    }
                }
            }

            foreach (BDColumnCategories columnCat in columnCategories)
            {
                if (IsColumnCategoryVisible(columnCat) && columnCat.ParentColumnCategorySys == colCategory.ColumnCategorySys && columnCat.ParentColumnCategorySys > 0)
                {
                    // Category rows leave the required, type, format and value cells null.
                    TreeListNode nodeCat = treeListColumns.AppendNode(new object[]
                    {
                    columnCat.ColumnCategoryName,
                    columnCat.Description,
                    columnCat.IsSystem,
                    columnCat.IsVisible,
                    null,
                    null,
                    null,
                    null,
                    columnCat.Position,
                }, parentNode);
                    nodeCat.Tag = columnCat;
                    nodeCat.ImageIndex = nodeCat.SelectImageIndex = (int)UCDataImages.ColumnImageTypes.InuseColumnCategory;
                    nodeCat.Visible = IsColumnCategoryVisible(columnCat);

                    // Keeps the system HomeInformation category node in nodeHomeInfo.
                    if(columnCat.IsSystem && columnCat.System == ColumnCategorySystems.HomeInformation)
                    {
                        nodeHomeInfo = nodeCat;
                    }

                    // The recursion runs before this category's own selection check, so a matching
                    // category replaces a selection made among its descendants.
                    LoadChildren(nodeCat, columnCat);

                    if (selectColumnCategorySys.HasValue && selectColumnCategorySys.Value == columnCat.ColumnCategorySys)
                    {
                        SelectedNode = nodeCat;
                    }
                    else if (lastSelectedColumnCategory != null && lastSelectedColumnCategory.ColumnCategorySys == columnCat.ColumnCategorySys)
                    {
                        SelectedNode = nodeCat;
                    }
                }
            }
        }
        /// <summary>
        /// Recomputes visibility of the column nodes after the inputs of IsCustomColumnVisible
        /// change, such as the user type read from the tree's UserType row. Returns at once if the
        /// control is disposed or the tree is empty.
        /// </summary>
        public void InvalidateNodesVisibility()
        {
            if (IsDisposed || treeListColumns.Nodes.Count == 0)
            {
                return;
            }

            InvalidateNodesVisibility(treeListColumns.Nodes);
        }
        /// <summary>
        /// Depth-first walk over all nodes. Only nodes tagged with BDCustomColumns are changed;
        /// category nodes keep their visibility, but their children are still walked.
        /// </summary>
        private void InvalidateNodesVisibility(TreeListNodes treeListNodes)
        {

            if (treeListNodes == null || treeListNodes.Count == 0) { return; }

            foreach (TreeListNode node in treeListNodes)
            {
                if (node != null)
                {
                    BDCustomColumns treeListNodeContactCategory = node.Tag as BDCustomColumns;
                    if (treeListNodeContactCategory != null)
                    {
                        node.Visible = IsCustomColumnVisible(treeListNodeContactCategory);
                    }

                    if (node.Nodes != null && node.Nodes.Count > 0)
                    {
                        InvalidateNodesVisibility(node.Nodes);
                    }
                }
            }
        }

        /// <summary>
        /// Outside ShowValues every category is visible. In ShowValues a root category
        /// (ParentColumnCategorySys &lt;= 0) shows only if IsVisible and columnCategorySystem is
        /// None or equals its System. For example, with columnCategorySystem HomeInformation, a
        /// visible root of another system is hidden. Subcategories follow IsVisible alone.
        /// </summary>
        private bool IsColumnCategoryVisible(BDColumnCategories var)
        {
            bool isVisible = true;
            if (UCState == CustomColumnsUCState.ShowValues)
            {
                if (var.ParentColumnCategorySys <= 0)
                {
                    if (!var.IsVisible)
                    {
                        isVisible = false;
                    }
                    else
                    {
                        if (columnCategorySystem == ColumnCategorySystems.None || columnCategorySystem == var.System)
                        {
                            isVisible = true;
                        }
                        else
                        {
                            isVisible = false;
                        }
                    }
                }
                else
                {
                    isVisible = var.IsVisible;
                }
            }

            return isVisible;
        }
        /// <summary>
        /// Null gives false, and outside ShowValues every other column is visible. In ShowValues
        /// the column must be visible, not virtual, and share a bit with the mode derived from the
        /// current user type. Several mapped columns and value types are always hidden, and
        /// passwords and AccountPIN are hidden unless values are editable. The column must also
        /// appear in customColumns.
        /// </summary>
        private bool IsCustomColumnVisible(BDCustomColumns var)
        {
            bool isVisible = true;
            if(var == null)
            {
                return false;
            }

            // The user type comes from UserInfo, else from the value in the tree's UserType row,
            // else it defaults to User.
            UserTypes userType = UserTypes.User;
            if(UserInfo != null)
            {
                userType = UserInfo.UserType;
            }
            else if(GetNodeValue(CustomColumnMappedColumn.UserType) != null)
            {
                userType = (UserTypes)(GetNodeValue(CustomColumnMappedColumn.UserType) ?? UserTypes.User);
            }

            UserTypeBitLegendModes userTypeBitLegendMode;

            // Maps the user type onto the matching legend mode; any other user type is treated as
            // User.
            switch(userType)
            {
                case UserTypes.User:
                    userTypeBitLegendMode = UserTypeBitLegendModes.User;
                    break;
                case UserTypes.Administrator:
                    userTypeBitLegendMode = UserTypeBitLegendModes.Administrator;
                    break;
                case UserTypes.System:
                    userTypeBitLegendMode = UserTypeBitLegendModes.System;
                    break;
                default:
                    userTypeBitLegendMode = UserTypeBitLegendModes.User;
                    break;
            }

            // The format is needed only for the password test in the non-editable view.
            BDDataTypeFormats dataTypeFormat = this.FindBySys(dataTypeFormats, var.DataTypeFormatSys);

            if (UCState == CustomColumnsUCState.ShowValues)
            {
                // Bitwise test: a column whose UserTypeBitLegendMode holds only the Administrator
                // bit passes for an administrator but is hidden from a plain user, because the AND
                // gives 0.
                isVisible = var.IsVisible && !var.IsVirtual && (var.UserTypeBitLegendMode & userTypeBitLegendMode) > 0;
                if(isVisible)
                {
                    // These mapped columns and value types are hidden in the values view whatever
                    // their own flags say.
                    if(var.MappedColumn == CustomColumnMappedColumn.UserDescription || var.SettingValueType == SettingValueTypes.GoogleMapsLink || var.MappedColumn == CustomColumnMappedColumn.XYCoordinates || var.SettingValueType == SettingValueTypes.FilterScenarioIndex || var.SettingValueType == SettingValueTypes.DelimitedParametersString || var.SettingValueType == SettingValueTypes.CustomFilterScenarioCommand || var.SettingValueType == SettingValueTypes.BinaryData)
                    {
                        isVisible = false;
                    }
                }
                if (isVisible && !showValuesEditable)
                {
                    if ((var.SettingValueType == SettingValueTypes.String && dataTypeFormat != null && dataTypeFormat.StringDataFormat == StringDataFormats.Password) || var.MappedColumn == CustomColumnMappedColumn.AccountPIN)
                    {
                        isVisible = false;
                    }
                }
                //Check if in mask 
                if(isVisible)
                {
                    // Linear scan of customColumns; a column absent from it is hidden even if
                    // every earlier test passed.
                    bool isInEditMask = false;
                    foreach(BDCustomColumns customColumn in this.customColumns)
                    {
                        if (customColumn.CustomColumnSys == var.CustomColumnSys)
                        {
                            isInEditMask = true;
                            break;
                        }
                    }

                    if(!isInEditMask)
                    {
                        isVisible = false;
                    }
                }
            }

            return isVisible;
        }
        /// <summary>
        /// Pulls the dragged TreeListNode out of drag data; the as-cast returns null when the data
        /// holds no TreeListNode.
        /// </summary>
        private DevExpress.XtraTreeList.Nodes.TreeListNode GetDragNode(System.Windows.Forms.IDataObject data)
        {
            return data.GetData(typeof(DevExpress.XtraTreeList.Nodes.TreeListNode)) as DevExpress.XtraTreeList.Nodes.TreeListNode;
        }

        #endregion
    }
}
