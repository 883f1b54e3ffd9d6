using System.Windows.Forms;

namespace CydeDor
{
    /// <summary>
    /// The board's customer search: customer (account) name, contact name and extension, read by
    /// the customer loader by property name (null where a box is empty).
    /// </summary>
    public class CustomerSearchUC : SearchPanelUC
    {
        private readonly TextBox tbCustomerName;
        private readonly TextBox tbContactName;
        private readonly TextBox tbExt;

        public CustomerSearchUC()
        {
            this.tbCustomerName = this.AddField("Customer:", new TextBox { Name = "tbCustomerName" });
            this.tbContactName = this.AddField("Contact:", new TextBox { Name = "tbContactName" });
            this.tbExt = this.AddField("Ext:", new TextBox { Name = "tbExt" });
        }

        public string CustomerName
        {
            get { return TextOrNull(this.tbCustomerName); }
        }

        public string ContactName
        {
            get { return TextOrNull(this.tbContactName); }
        }

        public string Ext
        {
            get { return TextOrNull(this.tbExt); }
        }

        protected override void ClearFields()
        {
            this.tbCustomerName.Text = this.tbContactName.Text = this.tbExt.Text = string.Empty;
        }
    }
}
