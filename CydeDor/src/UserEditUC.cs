/*
 * Edits one person's contact record in a Windows Forms control and stores it through
 * EIOBoardData.DABoard. The edit type passed to the constructor is fixed for the control's life.
 * It decides whether the contact-type row shows, the IsContact flag that is stored, and whether a
 * saved person is linked to a customer account. InitializeOptions must run first, since it sets
 * the organisation, account and person used by InsertData and UpdateData. The Save and Cancel
 * buttons only raise events, so the host calls ValidateData and then InsertData or UpdateData.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using HelperLibrary;

namespace CydeDor
{
    /// <summary>
    /// Edits a person's contact details (name, phones, e-mail, position, pager, home phone,
    /// comment) and, for a customer's contacts, the contact's type at that customer. InsertData
    /// adds the person (and links a customer contact to its customer); UpdateData stores the
    /// changes. Save and Cancel raise EventSave and EventCancel for the host to act.
    /// </summary>
    public class UserEditUC : UserControl
    {
        /// <summary>
        /// Set once in the constructor. The contact-type row, IsContact and account linking all
        /// depend on it.
        /// </summary>
        private readonly UserEditType editType;
        /// <summary>
        /// Keyed by the column names in Fields and filled in InitializeComponent, so Value and
        /// InitializeOptions can look up any column listed there.
        /// </summary>
        private readonly Dictionary<string, TextBox> fields = new Dictionary<string, TextBox>();
        private ComboBox cmbContactType;
        private Label lblContactType;
        private Button btnSave;
        private Button btnCancel;

        /// <summary>
        /// The organisation, account and person below are set only by InitializeOptions and read
        /// when data is stored.
        /// </summary>
        private int organizationSys;
        private int accountSys;
        private UserInfo user;

        /// <summary>Raised by the Save button.</summary>
        public event EventHandler EventSave;
        /// <summary>Raised by the Cancel button.</summary>
        public event EventHandler EventCancel;

        /// <summary>The fields edited, as (column, label).</summary>
        private static readonly string[,] Fields =
        {
            { "FirstName", "First name *" }, { "LastName", "Last name *" }, { "EmailAddress", "E-mail" }, { "Phone", "Phone" }, { "Ext", "Extension" },
            { "Fax", "Fax" }, { "Cell", "Cell" }, { "Pager", "Pager" }, { "Position", "Position" }, { "HomePhone", "Home phone" }, { "StaticComment", "Comment" }
        };

        /// <summary>
        /// InitializeComponent needs only the static Fields table, so the controls exist before
        /// InitializeOptions runs.
        /// </summary>
        public UserEditUC(UserEditType editType)
        {
            this.editType = editType;
            this.InitializeComponent();
        }

        /// <summary>The person being edited (null while adding one).</summary>
        public UserInfo User
        {
            get { return this.user; }
        }

        /// <summary>
        /// Prepares the editor for a person of the organisation (and customer account): the
        /// person's values, or empty fields for a new one.
        /// </summary>
        public void InitializeOptions(int organizationSys, int accountSys, UserInfo user)
        {
            this.organizationSys = organizationSys;
            this.accountSys = accountSys;
            this.user = user;
            // The contact types are loaded before the fields are filled or cleared, so ClearData
            // can select the first loaded type.
            this.LoadContactTypes();
            if (user == null)
            {
                this.ClearData();
                return;
            }
            this.fields["FirstName"].Text = user.FirstName;
            this.fields["LastName"].Text = user.LastName;
            this.fields["EmailAddress"].Text = user.EmailAddress;
            this.fields["Phone"].Text = user.Phone;
            this.fields["Ext"].Text = user.Ext;
            this.fields["Fax"].Text = user.Fax;
            this.fields["Cell"].Text = user.Cell;
            this.fields["Pager"].Text = user.Pager;
            this.fields["Position"].Text = user.Position;
            this.fields["HomePhone"].Text = user.HomePhone;
            this.fields["StaticComment"].Text = user.StaticComment;
        }

        /// <summary>Empties every field.</summary>
        public void ClearData()
        {
            foreach (TextBox box in this.fields.Values)
                box.Clear();
            // The list is empty for edit types other than CustomerContacts, or when loading
            // failed, so the selection is set only when there is something to select.
            if (this.cmbContactType.Items.Count > 0)
                this.cmbContactType.SelectedIndex = 0;
        }

        /// <summary>Fills in the name of a person being added.</summary>
        public void InitData(string firstName, string lastName)
        {
            this.fields["FirstName"].Text = firstName;
            this.fields["LastName"].Text = lastName;
        }

        /// <summary>
        /// Checks the fields: a first and a last name, and a well-formed e-mail address if any.
        /// Tells what is wrong and returns false.
        /// </summary>
        public bool ValidateData()
        {
            // Value trims each field, so a name made only of spaces counts as missing.
            string message = Validate(this.Value("FirstName"), this.Value("LastName"), this.Value("EmailAddress"));
            if (message == null)
                return true;
            AdvMessageBoxExt.Show(message, "Contact", AdvMessageBoxIcon.Warning);
            return false;
        }

        /// <summary>
        /// The problem with the given values, or null when they can be stored.
        /// </summary>
        public static string Validate(string firstName, string lastName, string email)
        {
            if (string.IsNullOrEmpty(firstName))
                return "Please enter the first name.";
            if (string.IsNullOrEmpty(lastName))
                return "Please enter the last name.";
            if (!string.IsNullOrEmpty(email))
            {
                int at = email.IndexOf('@');
                if (at <= 0 || at != email.LastIndexOf('@') || email.IndexOf('.', at) < at + 2 || email.EndsWith(".") || email.Contains(" "))
                    return "Please enter a valid e-mail address.";
            }
            return null;
        }

        /// <summary>
        /// Adds the person; the result's first row holds its ContactSys. A customer's contact is
        /// linked to the customer with the chosen type.
        /// </summary>
        public DataSet InsertData(bool showErrors)
        {
            try
            {
                // Items(null) sends a null ContactSys, while UpdateData sends the person's
                // ContactSys.
                DataSet ds = EIOBoardData.DABoard.InsertUpdateUser(this.Items(null));
                // The link to the account is made only when the result has a first row to read
                // ContactSys from. An empty result is still returned unchanged.
                if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                    this.LinkToAccount(Convert.ToInt32(ds.Tables[0].Rows[0]["ContactSys"]));
                return ds;
            }
            catch (Exception ex)
            {
                // A failure in either the insert or the linking ends here with null. showErrors
                // only decides whether the user is told.
                if (showErrors)
                    AdvMessageBoxExt.Show(ex, "Contact");
                return null;
            }
        }

        /// <summary>
        /// Stores the changes of the person given to InitializeOptions.
        /// </summary>
        public bool UpdateData(bool showErrors)
        {
            // Without a person from InitializeOptions there is nothing to update, so false is
            // returned without any call.
            if (this.user == null)
                return false;
            try
            {
                EIOBoardData.DABoard.InsertUpdateUser(this.Items(this.user.ContactSys));
                // The account link is sent again on every update, using the contact type selected
                // now.
                this.LinkToAccount(this.user.ContactSys);
                return true;
            }
            catch (Exception ex)
            {
                if (showErrors)
                    AdvMessageBoxExt.Show(ex, "Contact");
                return false;
            }
        }

        /// <summary>
        /// Builds the named parameters for InsertUpdateUser. Every column in Fields is sent in
        /// table order, with its trimmed text, even when empty. IsContact is true for every edit
        /// type except User.
        /// </summary>
        private ArrayList<Item> Items(int? contactSys)
        {
            ArrayList<Item> items = new ArrayList<Item>();
            items.Add(new Item("ContactSys", contactSys));
            items.Add(new Item("OrganizationSys", this.organizationSys));
            for (int i = 0; i < Fields.GetLength(0); i++)
                items.Add(new Item(Fields[i, 0], this.Value(Fields[i, 0])));
            items.Add(new Item("IsContact", this.editType != UserEditType.User));
            items.Add(new Item("UpdatedByUserSys", EIOBoardData.DABoard.CurrentUser.UserSys));
            return items;
        }

        private void LinkToAccount(int contactSys)
        {
            // Only CustomerContacts edits with an account key above zero are linked. Other callers
            // of this method store nothing here.
            if (this.editType != UserEditType.CustomerContacts || this.accountSys <= 0)
                return;
            Item type = this.cmbContactType.SelectedItem as Item;
            ArrayList<Item> items = new ArrayList<Item>();
            items.Add(new Item("Action", 1));
            items.Add(new Item("AccountSys", this.accountSys));
            items.Add(new Item("UserSys", EIOBoardData.DABoard.CurrentUser.UserSys));
            items.Add(new Item("strOrganizationSys", this.organizationSys));
            items.Add(new Item("lngContactSys", contactSys));
            // With no type selected, null is sent as the type key.
            items.Add(new Item("AccountRepresentativeTypeSys", type != null ? type.Tag : null));
            EIOBoardData.DABoard.InsertUpdateAccountContacts(items);
        }

        /// <summary>
        /// The label and list are shown or hidden before any early return, so visibility always
        /// follows the edit type. In design mode, or without a data board, the list stays empty.
        /// </summary>
        private void LoadContactTypes()
        {
            this.cmbContactType.Items.Clear();
            bool shown = this.editType == UserEditType.CustomerContacts;
            this.cmbContactType.Visible = this.lblContactType.Visible = shown;
            if (!shown || this.DesignMode || EIOBoardData.DABoard == null)
                return;
            try
            {
                DataSet ds = EIOBoardData.DABoard.AdminGetAccountRepresentativeTypes(this.organizationSys);
                if (ds != null && ds.Tables.Count > 0)
                    foreach (DataRow row in ds.Tables[0].Rows)
                        this.cmbContactType.Items.Add(new Item(row["AccountRepresentativeDescription"], row["AccountRepresentativeTypeSys"]));
                if (this.cmbContactType.Items.Count > 0)
                    this.cmbContactType.SelectedIndex = 0;
            }
            catch (Exception ex)
            {
                // Load errors are always shown, whatever showErrors is elsewhere, and leave the
                // list empty.
                AdvMessageBoxExt.Show(ex, "Contact");
            }
        }

        /// <summary>
        /// Trims the text, so stored values and validation both ignore surrounding spaces.
        /// </summary>
        private string Value(string field)
        {
            return this.fields[field].Text.Trim();
        }

        /// <summary>
        /// Lays out one row per Fields entry in table order, with a 100-pixel label column, and
        /// adds the contact-type row after them. The button panel flows right to left, so Cancel,
        /// added first, sits at the right edge with Save to its left.
        /// </summary>
        private void InitializeComponent()
        {
            TableLayoutPanel table = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, AutoScroll = true, Padding = new Padding(6) };
            table.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 100));
            table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
            for (int i = 0; i < Fields.GetLength(0); i++)
            {
                TextBox box = new TextBox { Dock = DockStyle.Fill, Name = "txt" + Fields[i, 0] };
                if (Fields[i, 0] == "StaticComment")
                {
                    box.Multiline = true;
                    box.Height = 48;
                }
                this.fields.Add(Fields[i, 0], box);
                table.Controls.Add(new Label { Text = Fields[i, 1], AutoSize = true, Anchor = AnchorStyles.Left }, 0, i);
                table.Controls.Add(box, 1, i);
            }
            this.lblContactType = new Label { Text = "Contact type", AutoSize = true, Anchor = AnchorStyles.Left };
            this.cmbContactType = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Dock = DockStyle.Fill, DisplayMember = "Value" };
            table.Controls.Add(this.lblContactType, 0, Fields.GetLength(0));
            table.Controls.Add(this.cmbContactType, 1, Fields.GetLength(0));

            FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 32, FlowDirection = FlowDirection.RightToLeft };
            this.btnCancel = new Button { Text = "&Cancel", Size = new Size(75, 24) };
            this.btnCancel.Click += (s, e) => { if (this.EventCancel != null) this.EventCancel(this, EventArgs.Empty); };
            this.btnSave = new Button { Text = "&Save", Size = new Size(75, 24) };
            this.btnSave.Click += (s, e) => { if (this.EventSave != null) this.EventSave(this, EventArgs.Empty); };
            buttons.Controls.Add(this.btnCancel);
            buttons.Controls.Add(this.btnSave);

            this.Controls.Add(table);
            this.Controls.Add(buttons);
            this.Name = "UserEditUC";
            this.Size = new Size(420, 400);
        }
    }
}
