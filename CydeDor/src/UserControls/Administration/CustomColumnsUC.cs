/*
 * Shows a tree of field categories and custom fields and switches the control's layout between a
 * read-only or editable values view, the admin tree view, and editors for adding or editing a
 * category or a field. HandleControls reads UCState and SelectedNode to lay out the panels and
 * fill the editor inputs. OnDataLoadedFromDB rebuilds the tree from columnCategories, fills the
 * lookup lists, restores the selection and scroll position, and then calls NodesHandleControls.
 * The edit states depend on SelectedNode being set first, with a Tag of the matching business
 * type.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using HelperLibrary;
using GlobalLibrary;
using CydeDor.Forms.Administration;
using CydeDor;
using CydeDor.BasicData;
using EioboardAppUtilityService;

using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList;

#pragma warning disable S101 // Types should be named in PascalCase
namespace CydeDor.UserControls.Administration {
#pragma warning restore S101 // Types should be named in PascalCase
	public partial class CustomColumnsUC: UserControl , IAdministrationTab {

		#region Constructor
#pragma warning disable S6966 // Awaitable method should be used
			
			/// <summary>
			/// Lays out the control for the current UCState. With resetValues true, the editor
			/// inputs are reloaded from defaults or from the selected node's object, and focus
			/// moves to the name box. With false, only enabled and visible flags are recomputed, so
			/// text already typed is kept. An unknown state returns without changing anything.
			/// </summary>
			private void HandleControls(bool resetValues) {
				switch(UCState) {
					case CustomColumnsUCState.ShowValues:
						
						// Tab moves between cells here, so the user can step through the values.
						// The admin view turns this off.
						treeListColumns.OptionsNavigation.UseTabKey = true;
						
						groupBoxTree.Enabled = true;
						panelHelp.Visible = false;
						groupBoxEdit.Visible = false;
						
						// Fills the control less a 5 px margin. The height is written only when it
						// differs, which avoids needless layout passes.
						if (groupBoxTree.Height != this.Height - 5) {
							groupBoxTree.Height = this.Height - 5;
						}

						groupBoxTree.Dock = DockStyle.Fill;
						
						treeListColumns.ContextMenuStrip = this.contextMenuStripUser;
						treeListColumns.AllowDrop = false;

						labelHeader.Visible = false;
						if (treeListColumns.Height != 100) {
							treeListColumns.Height = 100;
						}
						treeListColumns.Dock = DockStyle.Fill;
						// No title falls back to an empty caption here, whereas the admin view
						// falls back to "Manage Fields".
						groupBoxTree.Text = this.CustomTitle ?? string.Empty;

						treeListColumns.OptionsDragAndDrop.DragNodesMode = DragNodesMode.None;

						// showValuesEditable decides both whether the cells accept input and
						// whether the Required column is shown.
						treeListColumns.OptionsBehavior.Editable = this.showValuesEditable;

						// The chained assignment hides the five design columns, leaving the Value
						// column (plus Required when editable).
						this.treeListColumnDescription.Visible = this.treeListColumnVisible.Visible = this.treeListColumnDataType.Visible = this.treeListColumnDataFormat.Visible = this.treeListColumnSystem.Visible = false;
						this.treeListColumnRequired.Visible = this.showValuesEditable;
						this.treeListColumnValue.Visible = true;
						break;
					case CustomColumnsUCState.Normal: //Обычный режим отображения справочника
						
						treeListColumns.OptionsNavigation.UseTabKey = false;

						groupBoxTree.Enabled = true;
						panelHelp.Visible = true;
						// Pins the help panel to the bottom with a 5 px margin, and the tree ends
						// 5 px above it. Example: a Height of 600 and a help height of 80 give Top
						// 515 and a tree height of 510.
						panelHelp.Top = this.Height - 5 - panelHelp.Height;
						groupBoxEdit.Visible = false;

						if (groupBoxTree.Height != panelHelp.Top - 5) {
							groupBoxTree.Height = panelHelp.Top - 5;
						}

						groupBoxTree.Text = this.CustomTitle ?? "Manage Fields";

						treeListColumns.ContextMenuStrip = contextMenuStripAdmin;
						
						// Single-node dragging is enabled only in this view, so nodes can be
						// reordered only here.
						treeListColumns.OptionsDragAndDrop.DragNodesMode = DragNodesMode.Single;

						treeListColumns.OptionsBehavior.Editable = false;

						this.treeListColumnDescription.Visible = this.treeListColumnVisible.Visible = this.treeListColumnDataType.Visible = this.treeListColumnDataFormat.Visible = this.treeListColumnSystem.Visible = true;
						this.treeListColumnRequired.Visible = true;
						this.treeListColumnValue.Visible = false;

						if (resetValues) {
							treeListColumns.Focus();
						}
						break;
					case CustomColumnsUCState.AddColumnCategory: //Добавление группы полей
						groupBoxTree.Enabled		= false;
						panelExtraCustomColumn.Visible = false;
						panelHelp.Visible			= false;
						groupBoxEdit.Visible		= true;

						// A null selection means the new category goes at the root; otherwise the
						// caption names the selected node.
						if (SelectedNode == null) {
							groupBoxEdit.Text = "Add Column Category under root";
						}
						else {
							groupBoxEdit.Text = "Add Column Category under \"" + SelectedNode.GetDisplayText(treeListColumnName).Trim() + "\"";
						}

						// In all four editor states the tree shrinks to end 5 px above the edit
						// group box.
						if (groupBoxTree.Height != groupBoxEdit.Top - 5) {
							groupBoxTree.Height = groupBoxEdit.Top - 5;
						}

						labelCustomColumnName.Text			= "Name";
						labelCustomColumnDescription.Text	= "Description";
						lblSystemName.Text					= string.Empty;
						chkVisible.Enabled					= true;
						if (resetValues) {
							txtName.Text					= txtDescription.Text = string.Empty;
							chkVisible.Checked				= true;
							chkSystem.Checked				= false;

							txtName.Focus();
						}
						break;
					case CustomColumnsUCState.EditColumnCategory: //Редактирвание группы полей

						// Requires SelectedNode to be non-null with a BDColumnCategories Tag.
						// Otherwise cc is null and the reads of its members below throw
						// NullReferenceException.
						BDColumnCategories cc			= SelectedNode.Tag as BDColumnCategories;

						groupBoxTree.Enabled			= false;
						panelExtraCustomColumn.Visible	= false;
						panelHelp.Visible				= false;
						groupBoxEdit.Visible			= true;

						groupBoxEdit.Text				= "Edit Column Category";

						if(groupBoxTree.Height != groupBoxEdit.Top - 5) {
							groupBoxTree.Height			= groupBoxEdit.Top - 5;
						}

						labelCustomColumnName.Text		= "Name";
						labelCustomColumnDescription.Text = "Description";
						// The system-name line appears only when SystemName is non-empty, and its
						// text is passed through ToolStripItemClass.GetText.
						lblSystemName.Text				= string.IsNullOrEmpty(cc.SystemName) ? string.Empty : string.Format("System Name: {0}", ToolStripItemClass.GetText(cc.SystemName));
						// Visibility is locked for system categories (System other than None). It
						// is also locked when any field beneath the node is both required and
						// system, as found by CheckNodeHasRequiredAndSystemFields.
						chkVisible.Enabled				= cc.System == ColumnCategorySystems.None && !CheckNodeHasRequiredAndSystemFields(SelectedNode);
						if (resetValues) {
							txtName.Text				= cc.ColumnCategoryName;
							txtDescription.Text			= cc.Description;
							chkVisible.Checked			= cc.IsVisible;
							chkSystem.Checked			= cc.IsSystem;

							txtName.Focus();
						}
						break;
					case CustomColumnsUCState.AddCustomColumn: //Добавление поля в группу полей

						groupBoxTree.Enabled				= false;
						panelExtraCustomColumn.Visible		= true;
						panelHelp.Visible					= false;
						groupBoxEdit.Visible				= true;

						// This state requires a selected node, because its display text is read
						// here without a null check.
						groupBoxEdit.Text = "Add Field under \"" + SelectedNode.GetDisplayText(treeListColumnName).Trim() + "\"";

						if (groupBoxTree.Height != groupBoxEdit.Top - 5) {
							groupBoxTree.Height = groupBoxEdit.Top - 5;
						}

						labelCustomColumnName.Text			= "Name";
						labelCustomColumnDescription.Text	= "Description";
						lblSystemName.Text					= string.Empty;
						cmbDataType.Enabled					=
							chkRequired.Enabled							=
							numLength.Enabled								=
							chkAutoAccountForTimezone.Enabled = true;

						// Fills the type list before the checks below read
						// cmbDataType.SelectedItemTag. It is called with false here, with the
						// field's IsSystem when editing, and with true on load.
						FillComboDataTypes(false);

						// Unique is offered for every type except these six. The casts unbox
						// SelectedItemTag, so the combo must hold a selected SettingValueTypes
						// item or the cast throws.
						if ((SettingValueTypes)cmbDataType.SelectedItemTag == SettingValueTypes.Boolean ||
							(SettingValueTypes)cmbDataType.SelectedItemTag == SettingValueTypes.List ||
							(SettingValueTypes)cmbDataType.SelectedItemTag == SettingValueTypes.MultipleWorkLists ||
							(SettingValueTypes)cmbDataType.SelectedItemTag == SettingValueTypes.WorkListView ||
							(SettingValueTypes)cmbDataType.SelectedItemTag == SettingValueTypes.WebPageUrlOrFileFromDatabase ||
							(SettingValueTypes)cmbDataType.SelectedItemTag == SettingValueTypes.FileFromDatabaseOrCustomUrl) {
							chkUnique.Enabled = false;
						}
						else {
							chkUnique.Enabled = true;
						}

						// The default-text box is disabled only for Boolean, List and
						// MultipleWorkLists.
						if((SettingValueTypes)cmbDataType.SelectedItemTag == SettingValueTypes.Boolean ||
							(SettingValueTypes)cmbDataType.SelectedItemTag == SettingValueTypes.List ||
							(SettingValueTypes)cmbDataType.SelectedItemTag == SettingValueTypes.MultipleWorkLists
							) {
							txtDefaultText.Enabled = false;
						}
						else {
							txtDefaultText.Enabled = true;
						}

						// The phone format label and combo appear only when the selected data
						// format is PhoneNumber. A null format hides them.
						BDDataTypeFormats fc3			= cmbDataFormat.SelectedItemTag as BDDataTypeFormats;
						lblPhoneNumberFormat.Visible	= 
							cmbPhoneNumberFormat.Visible	= fc3 != null && fc3.StringDataFormat == StringDataFormats.PhoneNumber;
						ChkShowAsOptions.Visible		= (SettingValueTypes)cmbDataType.SelectedItemTag == SettingValueTypes.CustomOptions;
						chkVisible.Enabled = true;
						if (resetValues) {
							txtName.Text						=
								txtDescription.Text			=
								txtDefaultText.Text = string.Empty;

							// A new field starts at the largest length the spinner allows.
							numLength.Value						= numLength.Maximum;

							chkAutoAccountForTimezone.Checked	=
								chkVisible.Checked = true;
							chkSystem.Checked					=
								chkMultilineOrSelectMultiple.Checked	=
								chkRequired.Checked =
								chkUnique.Checked =
								ChkShowAsOptions.Checked	= false;

							// Selects Text by its tag. If no item matched (SelectedIndex stays
							// below zero), the first item is used instead. The phone format
							// follows the same pattern with Universal.
							cmbDataType.SelectedItemTag = SettingValueTypes.Text;
							if (cmbDataType.Items.Count > 0 && cmbDataType.SelectedIndex < 0) {
								cmbDataType.SelectedIndex = 0;
							}

							cmbPhoneNumberFormat.SelectedItemTag = PhoneNumberFormats.Universal;
							if (cmbPhoneNumberFormat.SelectedIndex < 0 && cmbPhoneNumberFormat.Items.Count > 0) {
								cmbPhoneNumberFormat.SelectedIndex = 0;
							}

							txtName.Focus();
						}

						// This and the checks below run after the reset, so they follow the type
						// just selected. Length applies only to Text. The shared checkbox is
						// relabelled Multiline or Select Multiple but stays hidden in both cases.
						if ((SettingValueTypes)cmbDataType.SelectedItemTag == SettingValueTypes.Text) {
							numLength.Visible				= lblLength.Visible = true;
							chkMultilineOrSelectMultiple.Text	= "Multiline";
							chkMultilineOrSelectMultiple.Visible = false;
						}
						else {
							numLength.Visible = lblLength.Visible = false;
							chkMultilineOrSelectMultiple.Text	= "Select Multiple";
							chkMultilineOrSelectMultiple.Visible = false;
						}

						// The time-zone option is offered only for Date, Time and DateTime.
						chkAutoAccountForTimezone.Visible		= (SettingValueTypes)cmbDataType.SelectedItemTag == SettingValueTypes.Date ||
							(SettingValueTypes)cmbDataType.SelectedItemTag == SettingValueTypes.Time ||
							(SettingValueTypes)cmbDataType.SelectedItemTag == SettingValueTypes.DateTime;

						// The options button is shown for CustomOptions. It is disabled while a
						// field is being added and enabled when editing one.
						btnCustomOptions.Visible		= (SettingValueTypes)cmbDataType.SelectedItemTag == SettingValueTypes.CustomOptions;
						btnCustomOptions.Enabled		= false;

						// The format combo is usable only when it holds at least one format.
						cmbDataFormat.Enabled			= cmbDataFormat.Items.Count > 0;
						
						break;
					case CustomColumnsUCState.EditCustomColumn: //Редактирование поля в группе полей
						// Requires SelectedNode to carry a BDCustomColumns Tag; otherwise
						// customColumn is null and the next reads throw.
						BDCustomColumns customColumn	= SelectedNode.Tag as BDCustomColumns;

						groupBoxTree.Enabled			= false;
						panelExtraCustomColumn.Visible	= true;
						panelHelp.Visible				= false;
						groupBoxEdit.Visible			= true;
						groupBoxEdit.Text				= "Edit Field";

						if (groupBoxTree.Height != groupBoxEdit.Top - 5) {
							groupBoxTree.Height			= groupBoxEdit.Top - 5;
						}

						labelCustomColumnName.Text		= "Name";
						labelCustomColumnDescription.Text = "Description";
						lblSystemName.Text				= string.IsNullOrEmpty(customColumn.MappedColumnName) ? string.Empty : string.Format("System Name: {0}", ToolStripItemClass.GetText(customColumn.MappedColumnName));
						// System fields keep their type, required flag, length and time-zone
						// setting; all four controls are disabled for them.
						cmbDataType.Enabled				= 
							chkRequired.Enabled				= 
							numLength.Enabled				= 
							chkAutoAccountForTimezone.Enabled = !customColumn.IsSystem;

						FillComboDataTypes(customColumn.IsSystem);

						if ((SettingValueTypes)cmbDataType.SelectedItemTag == SettingValueTypes.Boolean ||
							(SettingValueTypes)cmbDataType.SelectedItemTag == SettingValueTypes.List ||
							(SettingValueTypes)cmbDataType.SelectedItemTag == SettingValueTypes.MultipleWorkLists ||
							(SettingValueTypes)cmbDataType.SelectedItemTag == SettingValueTypes.WorkListView ||
							(SettingValueTypes)cmbDataType.SelectedItemTag == SettingValueTypes.WebPageUrlOrFileFromDatabase ||
							(SettingValueTypes)cmbDataType.SelectedItemTag == SettingValueTypes.FileFromDatabaseOrCustomUrl) {
							chkUnique.Enabled = false;
						}
						else {
							chkUnique.Enabled = true;
						}

						if ((SettingValueTypes)cmbDataType.SelectedItemTag == SettingValueTypes.Boolean ||
							(SettingValueTypes)cmbDataType.SelectedItemTag == SettingValueTypes.List ||
							(SettingValueTypes)cmbDataType.SelectedItemTag == SettingValueTypes.MultipleWorkLists) {
							txtDefaultText.Enabled = false;
						}
						else {
							txtDefaultText.Enabled = true;
						}

						BDDataTypeFormats fc2			= cmbDataFormat.SelectedItemTag as BDDataTypeFormats;
						lblPhoneNumberFormat.Visible	= 
							cmbPhoneNumberFormat.Visible	= fc2 != null && fc2.StringDataFormat == StringDataFormats.PhoneNumber;
						ChkShowAsOptions.Visible		= (SettingValueTypes)cmbDataType.SelectedItemTag == SettingValueTypes.CustomOptions;

						// For a field node the check examines the node itself and its children. So
						// a required system field cannot have its visibility changed.
						chkVisible.Enabled				= !CheckNodeHasRequiredAndSystemFields(SelectedNode);

						if (resetValues) {
							txtName.Text					= customColumn.ColumnName;
							txtDescription.Text				= customColumn.Description;
							txtDefaultText.Text				= customColumn.DefaultText ?? string.Empty;

							// Selects the combo item whose tag equals the stored type. If none
							// matches, the current selection is left as it is.
							for(int i = 0; i < cmbDataType.Items.Count; i++) {
								if((SettingValueTypes)((Item)cmbDataType.Items[i]).Tag == customColumn.SettingValueType) {
									cmbDataType.SelectedIndex	= i;
									break;
								}
							}

							// Matches the format by DataTypeFormatSys. The direct cast assumes
							// every item's tag is a BDDataTypeFormats.
							for(int i = 0; i < cmbDataFormat.Items.Count; i++) {
								if (((BDDataTypeFormats)((Item)cmbDataFormat.Items[i]).Tag).DataTypeFormatSys == customColumn.DataTypeFormatSys) {
									cmbDataFormat.SelectedIndex = i;
									break;
								}
							}

							cmbPhoneNumberFormat.SelectedItemTag	= customColumn.PhoneNumberFormat;

							chkRequired.Checked					= customColumn.Required;
							chkUnique.Checked					= customColumn.UniqueValue;

							chkVisible.Checked					= customColumn.IsVisible;
							chkSystem.Checked					= customColumn.IsSystem;
							chkAutoAccountForTimezone.Checked	= customColumn.AutoAccountForTimezone;
							ChkShowAsOptions.Checked			= customColumn.ShowOptionAsButton;

							// Length and Multiline are restored only for Text. Other types load
							// AllowSelectMultiple into the same checkbox.
							if ((SettingValueTypes)cmbDataType.SelectedItemTag == SettingValueTypes.Text) {
								numLength.Value					= customColumn.Length;
								chkMultilineOrSelectMultiple.Checked = customColumn.AllowMultiline;
							}
							else {
								chkMultilineOrSelectMultiple.Checked = customColumn.AllowSelectMultiple;
							}
							txtName.Focus();
						}

						if((SettingValueTypes)cmbDataType.SelectedItemTag == SettingValueTypes.Text) {
							numLength.Visible				= lblLength.Visible = true;
							chkMultilineOrSelectMultiple.Text	= "Multiline";
							chkMultilineOrSelectMultiple.Visible = false;
						}
						else {
							numLength.Visible				= lblLength.Visible = false;
							chkMultilineOrSelectMultiple.Text	= "Select Multiple";
							chkMultilineOrSelectMultiple.Visible = false;
						}

						// An image-file format locks both the type and the format combos.
						// Otherwise the format combo follows the same item-count rule as when
						// adding a field.
						if(cmbDataFormat.SelectedItemTag != null && ((BDDataTypeFormats)cmbDataFormat.SelectedItemTag).StringDataFormat == StringDataFormats.ImageFile) {
							cmbDataType.Enabled			= false;
							cmbDataFormat.Enabled		= false;
						}
						else {
							cmbDataFormat.Enabled		= cmbDataFormat.Items.Count > 0;
						}

						chkAutoAccountForTimezone.Visible		= (SettingValueTypes)cmbDataType.SelectedItemTag == SettingValueTypes.Date || 
																	(SettingValueTypes)cmbDataType.SelectedItemTag == SettingValueTypes.Time ||
																	(SettingValueTypes)cmbDataType.SelectedItemTag == SettingValueTypes.DateTime;

						btnCustomOptions.Visible	= (SettingValueTypes)cmbDataType.SelectedItemTag == SettingValueTypes.CustomOptions;
						btnCustomOptions.Enabled	= true;
						break;

					default:
						return;
				}
			}
#pragma warning restore S6966 // Awaitable method should be used
			/// <summary>
			/// Searches depth-first and returns true at the first node whose Tag is a
			/// BDCustomColumns that is both Required and IsSystem. Category nodes are not matches
			/// themselves, but their children are searched. A null node returns false.
			/// </summary>
			private bool CheckNodeHasRequiredAndSystemFields(TreeListNode node) {
				if(node == null) {
					return false;
				}

				BDCustomColumns customColumn = node.Tag as BDCustomColumns;
				if(customColumn != null && customColumn.Required && customColumn.IsSystem) {
					return true;
				}

				foreach(TreeListNode childNode in node.Nodes) {
					if(CheckNodeHasRequiredAndSystemFields(childNode)) {
						return true;
					}
				}
				return false;
			}

			/// <summary>
			/// Rebuilds the tree from columnCategories. Layout and update are suspended here and
			/// resumed in the finally block, so the tree repaints even if loading throws.
			/// </summary>
			private void OnDataLoadedFromDB() {
				try {
#pragma warning disable S6966 // Awaitable method should be used
					
					treeListColumns.SuspendLayout();
					treeListColumns.BeginUpdate();

#pragma warning restore S6966 // Awaitable method should be used

					// IsCustomColumnsLoaded stays false for the whole rebuild and is set to true
					// only after the nodes are added and expanded.
					nodeHomeInfo = null;
					IsCustomColumnsLoaded = false;

					treeListColumns.Nodes.Clear();

					FillComboDataTypes(true);
					FillPhoneNumberFormats();
					// The mobile carriers, user types and each field's own editor (a drop-down field's
					// options) are the values editor's too (ShowValues); the lookup lists for statuses,
					// users and tags are only needed by the admin forms, so ShowValues mode skips them.
					FillMobileCarriers();
					FillUserTypes();
					FillCustomColumnRepositories();
					if (this.UCState == CustomColumnsUCState.Normal) {
						FillWorkItemStatusTypes();

						FillUsers();
						FillRFCodeTags();
					}

					// Only top-level categories (parent key 0 or less) with a positive key of
					// their own are appended here. LoadChildren adds everything beneath each one.
					foreach (BDColumnCategories cc in columnCategories) {
					
					if (cc.ParentColumnCategorySys <= 0 && cc.ColumnCategorySys > 0) {
						if (IsColumnCategoryVisible(cc)) {

								TreeListNode node = treeListColumns.AppendNode(new object[] { cc.ColumnCategoryName, cc.Description, cc.IsSystem, true, null, null, null, null, cc.Position }, null);
								node.Tag = cc;

								// Category nodes use image 0 for both the normal and the selected
								// image.
								node.ImageIndex = node.SelectImageIndex = 0;

								LoadChildren(node, cc);

								// Selection priority is the requested category key first, then the
								// last selected category, and otherwise the first visible root
								// category if nothing is selected yet. Later matches overwrite
								// earlier ones.
								if (selectColumnCategorySys.HasValue && selectColumnCategorySys.Value == cc.ColumnCategorySys) {
									SelectedNode = node;
								}
								else if (lastSelectedColumnCategory != null && lastSelectedColumnCategory.ColumnCategorySys == cc.ColumnCategorySys) {
									SelectedNode = node;
								}
								else if (SelectedNode == null) {
									SelectedNode = node;
								}
							}
						}
					}


#pragma warning disable S6966 // Awaitable method should be used
					
					treeListColumns.ExpandAll();

#pragma warning restore S6966 // Awaitable method should be used

					IsCustomColumnsLoaded		= true;
					
					// The requested keys are used once; clearing them makes the next reload fall
					// back to lastSelectedColumnCategory.
					selectColumnCategorySys		= null;
					selectCustomColumnSys		= null;

#pragma warning disable S6966 // Awaitable method should be used
					
					// Columns are sized after ExpandAll, so that the widths take every expanded
					// node into account.
					treeListColumns.BestFitColumns();

#pragma warning restore S6966 // Awaitable method should be used

					NodesHandleControls();

					// The saved scroll position is restored only if it is still in range. Example:
					// a saved index of 12 with 10 visible nodes is skipped.
					if (treeListColumns.Nodes.Count > 0) {
						if (lastTopVisibleNodeIndex < treeListColumns.VisibleNodesCount) {
#pragma warning disable S6966 // Awaitable method should be used
							
							treeListColumns.TopVisibleNodeIndex = lastTopVisibleNodeIndex;

#pragma warning restore S6966 // Awaitable method should be used
						}
					}

#pragma warning disable S6966 // Awaitable method should be used
					
					// In the admin view, an unfinished selected field opens its editor at once. A
					// CustomOptions field with no rows in customColumnOptions opens the options
					// dialog, and a FileFromDatabaseOrCustomUrl field with no file (FileSys 0 or
					// less) opens the file handler.
					if (UCState == CustomColumnsUCState.Normal) {
						BDCustomColumns selCustomColumn = SelectedNode?.Tag as BDCustomColumns;
						if (selCustomColumn != null) {
							if (selCustomColumn.SettingValueType == SettingValueTypes.CustomOptions) {
								int optionsCount = 0;

								foreach (BDCustomColumnOptions cco in customColumnOptions) {
									if (cco.CustomColumnSys == selCustomColumn.CustomColumnSys) {
										optionsCount++;
									}
								}

								if (optionsCount == 0) {
									btnCustomOptions_Click(this, EventArgs.Empty);
								}
							}
							else if (selCustomColumn.SettingValueType == SettingValueTypes.FileFromDatabaseOrCustomUrl && selCustomColumn.FileSys <= 0) {
								manageFieldsFileToolStripMenuItem_Click(this, EventArgs.Empty);
							}
							else if (selCustomColumn.SettingValueType == SettingValueTypes.WebPageUrlOrFileFromDatabase) {
								List<BDCustomColumnExtendedProperty> lstEP = EIOBoardData.DABoard.GetCustomColumnExtendedPropertiesEx(selCustomColumn.OrganizationSys, selCustomColumn.CustomColumnSys, null);
								// With no stored mode the field is treated as Url mode. The URL
								// editor opens when that mode has a blank URL, or when
								// FileFromDatabase mode has no file.
								WebPageViewerUrlMode mode = BDExtendedPropertyValueEx.GetValue<WebPageViewerUrlMode?>(lstEP, ExtendedProperties.WebPageViewerUrlMode, null).GetValueOrDefault(WebPageViewerUrlMode.Url);
								if ((mode == WebPageViewerUrlMode.Url && string.IsNullOrWhiteSpace(BDExtendedPropertyValueEx.GetValue<string>(lstEP, ExtendedProperties.WebPageViewerUrl, null))) ||
									(mode == WebPageViewerUrlMode.FileFromDatabase && selCustomColumn.FileSys <= 0)
									) {
									manageWebPageUrlToolStripMenuItem_Click(this, EventArgs.Empty);
								}
							}
						}
					}

#pragma warning restore S6966 // Awaitable method should be used

					// The flag is cleared after the rebuild, so filling the tree is not counted as
					// a user edit.
					ValuesChanged = false;

					// With no sorted column, the tree falls back to ascending Position order.
					if (treeListColumns.SortedColumnCount == 0) {
#pragma warning disable S6966 // Awaitable method should be used
						
						treeListColumns.ClearSorting();

#pragma warning restore S6966 // Awaitable method should be used
						treeListColumnPosition.SortOrder = SortOrder.Ascending;
					}

					// DataLoaded is raised before EndUpdate in the finally block, so handlers run
					// while the tree is still in update mode.
					if (this.DataLoaded != null) {
						this.DataLoaded(this, EventArgs.Empty);
					}
				}
				finally {
#pragma warning disable S6966 // Awaitable method should be used
					
					treeListColumns.EndUpdate();

					treeListColumns.ResumeLayout();

#pragma warning restore S6966 // Awaitable method should be used
				}
			}

			private void SetNodeVisibility() {
				SetNodeVisibility(treeListColumns.Nodes);
			}

			/// <summary>
			/// Walks the nodes recursively. A hidden category is hidden without visiting its
			/// children, a visible one is descended into, and a field node takes
			/// IsCustomColumnVisible. Tag must be non-null, and types are matched exactly.
			/// HideEmptyCategoryNode runs once per level visited.
			/// </summary>
			private void SetNodeVisibility(TreeListNodes nodes) {
				foreach (TreeListNode n in nodes) {
					if (n.Tag.GetType() == typeof(BDColumnCategories)) {
						if (IsColumnCategoryVisible((BDColumnCategories)n.Tag)) {
							SetNodeVisibility(n.Nodes);
						}
						else {
							n.Visible = false;
						}
					}
					else if (n.Tag.GetType() == typeof(BDCustomColumns)) {
						n.Visible = IsCustomColumnVisible((BDCustomColumns)n.Tag);
					}
				}

				HideEmptyCategoryNode();
			}

			public void NodesHandleControls() {
				// Empty categories are hidden in the value views only: the designer shows a new, empty
				// category, so that columns can be added to it.
				if (this.UCState == CustomColumnsUCState.ShowValues) {
					HideEmptyCategoryNode();
					SetNodesWithUserInfo();
					// In the read-only view the home-info node is hidden unless the user allows it
					// or the user is the current user.
					if (!this.showValuesEditable && this.userInfo != null) {
						bool bShowHomeInfo = this.userInfo.ShowHomeInfo || this.userInfo.ContactSys == EIOBoardData.DABoard.CurrentUser.ContactSys;
						if (this.nodeHomeInfo != null && !bShowHomeInfo) {
							this.nodeHomeInfo.Visible = false;
						}
					}

#pragma warning disable S6966 // Awaitable method should be used
				
					if (this.showValuesEditable) {
						// The Relative field is enabled only when there is no user or the user's
						// ContactSys is not greater than zero.
						SetNodeEnabled(CydeDor.CustomColumnMappedColumn.Relative, (this.userInfo == null || !(this.userInfo.ContactSys > 0)));
						treeListColumns.FocusedColumn = treeListColumnValue;

						// Chooses the cell that gets focus first. The work-list view field is used
						// in WorkListView mode, and FirstName for users who are not clients.
						// ContactName is used otherwise, including when UserInfo is null.
						if (this.valuesMode == CydeDor.CustomColumnValues.WorkListView) {
							SetNodeFocused(CydeDor.CustomColumnWorkListMappedColumn.DefaultWorkListView.ToString(), true);
						}
						else if (UserInfo != null && UserInfo.UserType != UserTypes.Clients) {
							SetNodeFocused(CydeDor.CustomColumnMappedColumn.FirstName, true);
						}
						else {
							SetNodeFocused(CydeDor.CustomColumnMappedColumn.ContactName, true);
						}

						// F2 opens the in-place editor on the focused cell. SendKeys types into
						// whatever window is active, so the key is sent only when the parent form
						// is the foreground window and the tree has focus.
						if(this.SelectedNode != null) {
							if(this.ParentForm != null) {
								if(User32.GetForegroundWindow() == this.ParentForm.Handle) {
									if(treeListColumns.Focused) {
										SendKeys.Send("{F2}");
									}
								}
							}
						}
					}
#pragma warning restore S6966 // Awaitable method should be used
				}

				// Scrolls the tree to the selection in every state, not just in ShowValues.
				if (this.SelectedNode != null) {
					treeListColumns.MakeNodeVisible(this.SelectedNode);
				}
			}
			#endregion
		}
	}
