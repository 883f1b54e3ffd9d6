/*
 * A modal dialog for listing, adding, renaming and removing the contact types of one organization,
 * backed by the session data layer. A single cached instance is reused by ShowForm. The
 * editingMode field decides which controls are live, and RefreshButtonState applies it: in New and
 * Edit modes, the Add and Edit buttons act as Save and Update, and the Delete button acts as
 * Cancel. Every write is a list of name/value Items sent to AdminInsertUpdateRepresentativeTypes.
 * After each write the list is reloaded, and the affected row is reselected by its description.
 */
using System;
using System.Data;
using System.Windows.Forms;

using HelperLibrary;
using static CydeDor.EIOBoardData;
using EvtaRioData = CydeDor.EIOBoardData;
using CydeDor.UserControls.Administration;
using CydeDor.Properties;

namespace CydeDor.Forms.Administration
{
	public class ContactTypesForm : Form
	{
		/// <summary>
		/// The session's data layer; its calls in this class go to EIOBoardData.DABoard, not to the DABoard type.
		/// </summary>
		private static DABoard DABoard { get { return EIOBoardData.DABoard; } }

		/// <summary>
		/// Reuses the cached form unless it was never created or has been disposed. organizationSys
		/// must be set before ShowDialog, because LoadContactTypes reads it.
		/// </summary>
		public static void ShowForm(int organizationSys)
		{
			if (contactTypesForm == null || contactTypesForm.IsDisposed)
				contactTypesForm = new ContactTypesForm();
			contactTypesForm.organizationSys = organizationSys;
			contactTypesForm.ShowDialog();
		}

		private System.ComponentModel.IContainer components;
		private ListBox listBoxContactTypes;
		private TextBox textBoxContactType;
		private Button buttonAdd;
		private Button buttonEdit;
		private Button buttonDelete;
		private Label label1;
		private Label label2;
		private Button btnHelp;
		private Button btnClose;

		/// <summary>
		/// Normal browses the list, New types a name for a new row, and Edit renames the selected
		/// row.
		/// </summary>
		private EditingMode editingMode = EditingMode.Normal;
		private DataTable dtContactTypes;

		/// <summary>
		/// Organization
		/// </summary>
		private int organizationSys;

		/// <summary>
		/// The description to select after the next reload. LoadContactTypes consumes it and clears
		/// it.
		/// </summary>
		private string lastSelected;

		private static ContactTypesForm contactTypesForm = null;


		// Constructor ///////////////////////////////////////////////////
		#region ContactTypesForm
		public ContactTypesForm()
		{
			// The icon and button images are assigned after InitializeComponent, because the
			// controls do not exist before it runs.
			InitializeComponent();
			this.Icon = ResourcesEx.Person;
			buttonAdd.Image = ResourcesEx.DocAdd16;
			buttonDelete.Image = ResourcesEx.DocDel16;
		}
		#endregion

		private void ContactTypesForm_Load(object sender, EventArgs e)
		{
			try
			{
				editingMode = EditingMode.Normal;
				LoadContactTypes();
				RefreshButtonState();
			}
			catch (Exception ex)
			{
				AdvMessageBoxExt.Show(ex);
			}
		}

		private void LoadContactTypes()
		{
			// A null DataSet or one with no tables becomes an empty table, so the list is simply
			// left empty.
			DataSet ds = DABoard.AdminGetAccountRepresentativeTypes(organizationSys);
			if (ds != null && ds.Tables.Count > 0)
				dtContactTypes = ds.Tables[0];
			else
				dtContactTypes = new DataTable();
			listBoxContactTypes.Items.Clear();
			for (int i = 0; i < dtContactTypes.Rows.Count; i++)
			{
				listBoxContactTypes.Items.Add(new Item(dtContactTypes.Rows[i]["AccountRepresentativeDescription"], dtContactTypes.Rows[i]["AccountRepresentativeTypeSys"]));
				// Matching is by description text, so a renamed row is found under its new name.
				// If two rows share the text, the later one stays selected.
				if (lastSelected == dtContactTypes.Rows[i]["AccountRepresentativeDescription"].ToString())
					listBoxContactTypes.SelectedIndex = i;
			}
			// Cleared so that a reload after a delete falls back to the first item instead of a
			// stale name.
			lastSelected = null;
			// An empty list leaves SelectedIndex at -1, which RefreshButtonState treats as
			// "nothing to edit or delete".
			if (listBoxContactTypes.Items.Count > 0 && listBoxContactTypes.SelectedIndex < 0)
				listBoxContactTypes.SelectedIndex = 0;
		}

		private void RefreshButtonState()
		{
			switch (editingMode)
			{
				case EditingMode.Normal:
					listBoxContactTypes.Enabled = true;
					textBoxContactType.Enabled = false;
					buttonAdd.Enabled = true;
					// In Normal mode the text box mirrors the selected Item's text, which is what
					// Delete later sends.
					if (listBoxContactTypes.SelectedItem == null)
					{
						buttonEdit.Enabled = false;
						buttonDelete.Enabled = false;
						textBoxContactType.Text = string.Empty;
					}
					else
					{
						buttonEdit.Enabled = true;
						buttonDelete.Enabled = true;
						textBoxContactType.Text = listBoxContactTypes.SelectedItem.ToString();
					}
					buttonAdd.Text = "&Add";
					buttonAdd.Image = ResourcesEx.DocAdd16;

					buttonEdit.Text = "&Edit";
					buttonEdit.Image = ResourcesEx.Edit16;

					buttonDelete.Text = "&Delete";
					buttonDelete.Image = ResourcesEx.DocDel16;
					btnClose.Enabled = true;
					break;
				// The list is disabled while typing, so the selection, and with it the Tag used by
				// Update, cannot change mid-edit. Close stays disabled until the user saves or
				// cancels.
				case EditingMode.New:
					listBoxContactTypes.Enabled = false;
					textBoxContactType.Enabled = true;
					buttonAdd.Enabled = true;
					buttonEdit.Enabled = false;
					buttonDelete.Enabled = true;
					buttonAdd.Text = "&Save";
					buttonAdd.Image = ResourcesEx.FloppyDisk16;

					buttonEdit.Text = "&Edit";
					buttonEdit.Image = ResourcesEx.Edit16;

					buttonDelete.Text = "    &Cancel";
					buttonDelete.Image = ResourcesEx.Close16;
					textBoxContactType.Text = string.Empty;
					textBoxContactType.Focus();
					btnClose.Enabled = false;
					break;
				case EditingMode.Edit:
					listBoxContactTypes.Enabled = false;
					textBoxContactType.Enabled = true;
					buttonAdd.Enabled = false;
					buttonEdit.Enabled = true;
					buttonDelete.Enabled = true;
					buttonAdd.Text = "&Add";
					buttonAdd.Image = ResourcesEx.DocAdd16;

					buttonEdit.Text = "&Update";
					buttonEdit.Image = ResourcesEx.FloppyDisk16;

					buttonDelete.Text = "    &Cancel";
					buttonDelete.Image = ResourcesEx.Close16;
					textBoxContactType.Focus();

					btnClose.Enabled = false;
					break;
			}
		}
		/// <summary>
		/// The first click enters New mode. A click while in New mode saves.
		/// </summary>
		private void buttonAdd_Click(object sender, EventArgs e)
		{
			try
			{
				if (editingMode == EditingMode.Normal)
				{
					editingMode = EditingMode.New;
					RefreshButtonState();
				}
				else
				{
					// check to see if their is anything in the textbox
					if (textBoxContactType.Text.Trim().Length == 0)
					{
						AdvMessageBoxExt.Show("You must enter a name", "Insert Error", AdvMessageBoxIcon.Information);
						textBoxContactType.Focus();
						return;
					}


					ArrayList<Item> ht = new ArrayList<Item>();
					ht.Add(new Item("OrganizationSys", organizationSys));
					ht.Add(new Item("AccountRepresentativeDescription", textBoxContactType.Text.Trim()));
					ht.Add(new Item("UserSys", DABoard.CurrentUser.UserSys));
					// A type id of -1 marks a new row. Update sends the selected row's Tag
					// instead, with the same CurrentValue of 1.
					ht.Add(new Item("AccountRepresentativeTypeSys", -1));
					ht.Add(new Item("CurrentValue", 1));

					// Set before the reload so that the inserted row becomes the selection.
					lastSelected = textBoxContactType.Text.Trim();
					DABoard.AdminInsertUpdateRepresentativeTypes(ht);

					// Reloading changes the selection, which calls RefreshButtonState while the
					// mode is still New. That is why the mode is reset and the refresh repeated
					// afterwards. If the insert throws, the form stays in New mode with the text
					// intact.
					LoadContactTypes();
					editingMode = EditingMode.Normal;
					RefreshButtonState();
				}
			}
			catch (Exception ex)
			{
				AdvMessageBoxExt.Show(ex);
			}
		}

		/// <summary>
		/// The first click enters Edit mode. A click while in Edit mode sends the trimmed text as
		/// the selected row's new description.
		/// </summary>
		private void buttonEdit_Click(object sender, EventArgs e)
		{
			try
			{
				if (editingMode == EditingMode.Normal)
				{
					editingMode = EditingMode.Edit;
					RefreshButtonState();
				}
				else
				{
					// check to see if their is anything in the textbox
					if (textBoxContactType.Text.Trim().Length == 0)
					{
						AdvMessageBoxExt.Show("You must enter a name", "Insert Error", AdvMessageBoxIcon.Information);
						textBoxContactType.Focus();
						return;
					}


					ArrayList<Item> ht = new ArrayList<Item>();
					ht.Add(new Item("OrganizationSys", organizationSys));
					ht.Add(new Item("AccountRepresentativeDescription", textBoxContactType.Text.Trim()));
					ht.Add(new Item("UserSys", DABoard.CurrentUser.UserSys));
					// The selection cannot be null here: Edit is only enabled with an item
					// selected, and the list is locked while editing.
					ht.Add(new Item("AccountRepresentativeTypeSys", ((Item)listBoxContactTypes.SelectedItem).Tag));
					ht.Add(new Item("CurrentValue", 1));

					lastSelected = textBoxContactType.Text.Trim();
					DABoard.AdminInsertUpdateRepresentativeTypes(ht);

					LoadContactTypes();
					editingMode = EditingMode.Normal;
					RefreshButtonState();
				}
			}
			catch (Exception ex)
			{
				AdvMessageBoxExt.Show(ex);
			}
		}

		private void buttonDelete_Click(object sender, EventArgs e)
		{
			try
			{
				if (editingMode == EditingMode.Normal)
				{
					// In Normal mode this button deletes. In New or Edit mode it acts as Cancel.
					// The prompt shows the selected item's text.
					if (MessageBox.Show("Are you sure you want to delete \"" + listBoxContactTypes.SelectedItem?.ToString() + "\"?", "Confirm Delete.", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
					{

						//create a new list to hold values to be updated
						ArrayList<Item> ht = new ArrayList<Item>();
						ht.Add(new Item("OrganizationSys", organizationSys));
						// Sent untrimmed, exactly as the text box mirrors the selected item.
						ht.Add(new Item("AccountRepresentativeDescription", textBoxContactType.Text));
						ht.Add(new Item("UserSys", DABoard.CurrentUser.UserSys));
						ht.Add(new Item("AccountRepresentativeTypeSys", ((Item)listBoxContactTypes.SelectedItem).Tag));
						// CurrentValue 0, instead of the 1 used by Add and Update, is the only
						// field marking this call as a delete.
						ht.Add(new Item("CurrentValue", 0));

						DABoard.AdminInsertUpdateRepresentativeTypes(ht);
						LoadContactTypes();
						RefreshButtonState();
					}
				}
				else
				{
					// cancel out
					editingMode = EditingMode.Normal;
					RefreshButtonState();
				}
			}
			catch (Exception ex)
			{
				AdvMessageBoxExt.Show(ex);
			}
		}

		private void listBoxContactTypes_SelectedIndexChanged(object sender, EventArgs e)
		{
			try
			{
				RefreshButtonState();
			}
			catch (Exception ex)
			{
				AdvMessageBoxExt.Show(ex);
			}
		}

		/// <summary>
		/// KeyPreview is on, so the form sees keys before the focused control. Escape closes the
		/// form only in Normal mode; otherwise it cancels through the Delete/Cancel button.
		/// </summary>
		private void ContactTypesForm_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.Handled)
				return;
			if (e.KeyCode == Keys.Escape)
			{
				if (editingMode == EditingMode.Normal)
				{
					this.Close();
				}
				else
				{
					buttonDelete.PerformClick();
				}
			}
		}

		/// <summary>
		/// Enter commits through whichever button currently acts as Save or Update. In Normal mode
		/// it does nothing, but it is still marked handled.
		/// </summary>
		private void textBoxContactType_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.Handled)
				return;
			if (e.KeyCode == Keys.Return)
			{
				if (editingMode == EditingMode.Edit)
				{
					buttonEdit.PerformClick();
				}
				else if (editingMode == EditingMode.New)
				{
					buttonAdd.PerformClick();
				}
				e.Handled = true;
			}
		}
		private void btnHelp_Click(object sender, EventArgs e)
		{
			try
			{
				EvtaRioData.OpenHelp("My_Customers.htm#EditContactType");
			}
			catch (Exception ex)
			{
				AdvMessageBoxExt.Show(ex);
			}
		}
		/// <summary>
		/// Insert and Delete only act in Normal mode with their button enabled, so they never
		/// trigger a Save or Cancel. Handled is set only when a key was acted on.
		/// </summary>
		private void ContactTypesForm_KeyUp(object sender, KeyEventArgs e)
		{
			try
			{
				if (e.Handled)
					return;
				if (e.KeyCode == Keys.F1)
					btnHelp_Click(sender, e);
				else if (e.KeyCode == Keys.Insert && buttonAdd.Enabled && editingMode == EditingMode.Normal)
					buttonAdd_Click(sender, e);
				else if (e.KeyCode == Keys.Delete && buttonDelete.Enabled && editingMode == EditingMode.Normal)
					buttonDelete_Click(sender, e);
				else
					return;
				e.Handled = true;
			}
			catch (Exception ex)
			{
				AdvMessageBoxExt.Show(ex);
			}
		}
		/// <summary>
		/// A double-click on an item starts Edit mode, just like pressing Edit.
		/// </summary>
		private void listBoxContactTypes_MouseDoubleClick(object sender, MouseEventArgs e)
		{
			if (listBoxContactTypes.SelectedIndex != -1)
				buttonEdit.PerformClick();
		}
		/// <summary>
		/// btnClose also carries DialogResult.Cancel, so ShowDialog returns Cancel.
		/// </summary>
		private void btnClose_Click(object sender, EventArgs e)
		{
			this.Close();
		}
		#region Windows Form Designer generated code

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.listBoxContactTypes = new System.Windows.Forms.ListBox();
			this.textBoxContactType = new System.Windows.Forms.TextBox();
			this.buttonAdd = new System.Windows.Forms.Button();
			this.buttonEdit = new System.Windows.Forms.Button();
			this.buttonDelete = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.btnHelp = new System.Windows.Forms.Button();
			this.btnClose = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// listBoxContactTypes
			// 
			this.listBoxContactTypes.FormattingEnabled = true;
			this.listBoxContactTypes.Location = new System.Drawing.Point(11, 25);
			this.listBoxContactTypes.Name = "listBoxContactTypes";
			this.listBoxContactTypes.Size = new System.Drawing.Size(396, 173);
			this.listBoxContactTypes.TabIndex = 1;
			this.listBoxContactTypes.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.listBoxContactTypes_MouseDoubleClick);
			this.listBoxContactTypes.SelectedIndexChanged += new System.EventHandler(this.listBoxContactTypes_SelectedIndexChanged);
			// 
			// textBoxContactType
			// 
			this.textBoxContactType.Location = new System.Drawing.Point(92, 204);
			this.textBoxContactType.Name = "textBoxContactType";
			this.textBoxContactType.Size = new System.Drawing.Size(315, 20);
			this.textBoxContactType.TabIndex = 3;
			this.textBoxContactType.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxContactType_KeyDown);
			// 
			// buttonAdd
			// 
			this.buttonAdd.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.buttonAdd.Location = new System.Drawing.Point(91, 233);
			this.buttonAdd.Name = "buttonAdd";
			this.buttonAdd.Size = new System.Drawing.Size(75, 24);
			this.buttonAdd.TabIndex = 5;
			this.buttonAdd.Text = "&Add";
			this.buttonAdd.UseVisualStyleBackColor = true;
			this.buttonAdd.Click += new System.EventHandler(this.buttonAdd_Click);
			// 
			// buttonEdit
			// 
			this.buttonEdit.Image = global::CydeDor.Properties.Resources.Edit16;
			this.buttonEdit.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.buttonEdit.Location = new System.Drawing.Point(171, 233);
			this.buttonEdit.Name = "buttonEdit";
			this.buttonEdit.Size = new System.Drawing.Size(75, 24);
			this.buttonEdit.TabIndex = 6;
			this.buttonEdit.Text = "&Edit";
			this.buttonEdit.UseVisualStyleBackColor = true;
			this.buttonEdit.Click += new System.EventHandler(this.buttonEdit_Click);
			// 
			// buttonDelete
			// 
			this.buttonDelete.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.buttonDelete.Location = new System.Drawing.Point(251, 233);
			this.buttonDelete.Name = "buttonDelete";
			this.buttonDelete.Size = new System.Drawing.Size(75, 24);
			this.buttonDelete.TabIndex = 7;
			this.buttonDelete.Text = "  &Delete";
			this.buttonDelete.UseVisualStyleBackColor = true;
			this.buttonDelete.Click += new System.EventHandler(this.buttonDelete_Click);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(12, 6);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(91, 13);
			this.label1.TabIndex = 0;
			this.label1.Text = "Contact Type List";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(12, 208);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(76, 13);
			this.label2.TabIndex = 2;
			this.label2.Text = "Contact Type:";
			// 
			// btnHelp
			// 
			this.btnHelp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btnHelp.Image = global::CydeDor.Properties.Resources.Help16;
			this.btnHelp.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnHelp.Location = new System.Drawing.Point(11, 233);
			this.btnHelp.Name = "btnHelp";
			this.btnHelp.Size = new System.Drawing.Size(75, 24);
			this.btnHelp.TabIndex = 4;
			this.btnHelp.Text = "&Help";
			this.btnHelp.UseVisualStyleBackColor = true;
			this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
			// 
			// btnClose
			// 
			this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnClose.Image = global::CydeDor.Properties.Resources.CloseAlt16;
			this.btnClose.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnClose.Location = new System.Drawing.Point(331, 233);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(80, 24);
			this.btnClose.TabIndex = 8;
			this.btnClose.Text = "  &Close";
			this.btnClose.UseVisualStyleBackColor = true;
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			// 
			// ContactTypesForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(419, 272);
			this.Controls.Add(this.btnClose);
			this.Controls.Add(this.btnHelp);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.buttonDelete);
			this.Controls.Add(this.buttonEdit);
			this.Controls.Add(this.buttonAdd);
			this.Controls.Add(this.textBoxContactType);
			this.Controls.Add(this.listBoxContactTypes);
			this.Controls.Add(this.label1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.KeyPreview = true;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(342, 298);
			this.Name = "ContactTypesForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Edit Contact Types";
			this.Load += new System.EventHandler(this.ContactTypesForm_Load);
			this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.ContactTypesForm_KeyUp);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ContactTypesForm_KeyDown);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
