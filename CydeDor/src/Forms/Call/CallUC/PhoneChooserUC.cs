using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace CydeDor.Forms.Call.CallUC
{
    /// <summary>
    /// Chooses which of a contact's numbers to dial (extension, work phone, cell, home): one
    /// button per number the contact has. Dialling or Cancel hides it.
    /// </summary>
    public class PhoneChooserUC : UserControl
    {
        private Label lblName;
        private Button btnExt;
        private Button btnPhone;
        private Button btnCell;
        private Button btnHome;
        private Button btnCancel;

        public PhoneChooserUC()
        {
            this.lblName = new Label { Location = new Point(4, 4), Size = new Size(180, 34), AutoEllipsis = true, Font = new Font(SystemFonts.DefaultFont, FontStyle.Bold),
                Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right };
            this.btnExt = this.NumberButton(44);
            this.btnPhone = this.NumberButton(82);
            this.btnCell = this.NumberButton(120);
            this.btnHome = this.NumberButton(158);
            this.btnCancel = new Button { Text = "Cancel", Location = new Point(4, 200), Size = new Size(180, 28), Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right };
            this.btnCancel.Click += (s, e) => this.Visible = false;
            this.Controls.AddRange(new Control[] { this.lblName, this.btnExt, this.btnPhone, this.btnCell, this.btnHome, this.btnCancel });
            this.Size = new Size(190, 236);
        }

        /// <summary>The name shown on top.</summary>
        public string DisplayName
        {
            get { return this.lblName.Text; }
            set { this.lblName.Text = value; }
        }

        /// <summary>
        /// Shows a contact row of the contact list (OrderedFirstLastName, Ext, Phone, Cell,
        /// HomePhone).
        /// </summary>
        public void SetData(DataRow row)
        {
            if (row == null)
                return;
            this.DisplayName = Value(row, "OrderedFirstLastName");
            SetNumber(this.btnExt, "Ext", Value(row, "Ext"));
            SetNumber(this.btnPhone, "Phone", Value(row, "Phone"));
            SetNumber(this.btnCell, "Cell", Value(row, "Cell"));
            SetNumber(this.btnHome, "Home", Value(row, "HomePhone"));
        }

        private static string Value(DataRow row, string column)
        {
            return row.Table.Columns.Contains(column) && row[column] != DBNull.Value ? Convert.ToString(row[column]).Trim() : string.Empty;
        }

        private static void SetNumber(Button button, string label, string number)
        {
            button.Tag = number;
            button.Enabled = number.Length > 0;
            button.Text = number.Length > 0 ? string.Format("{0}: {1}", label, number) : label + ": none";
        }

        private Button NumberButton(int top)
        {
            Button button = new Button { Location = new Point(4, top), Size = new Size(180, 32), TextAlign = ContentAlignment.MiddleLeft,
                Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right };
            button.Click += this.Number_Click;
            return button;
        }

        private void Number_Click(object sender, EventArgs e)
        {
            string number = ((Button)sender).Tag as string;
            if (string.IsNullOrEmpty(number))
                return;
            try
            {
                this.Visible = false;
                TAPIController.Dial(number);
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex);
            }
        }
    }
}
