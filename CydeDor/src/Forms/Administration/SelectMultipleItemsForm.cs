using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace CydeDor.Forms.Administration
{
    /// <summary>
    /// Picks several of a list of names (locations, statuses ...) by check boxes, the names
    /// already chosen checked; with an "any" title, one more box stands for any of them and
    /// excludes the others.
    /// </summary>
    public class SelectMultipleItemsForm : Form
    {
        private readonly CheckedListBox clbItems;
        private readonly CheckBox cbAny;

        private SelectMultipleItemsForm(List<string> values, IEnumerable<string> chosen, string formTitle, string groupTitle, string anyCheckBoxTitle)
        {
            DialogLayout.SetUp(this, formTitle, 320, 360);
            GroupBox group = new GroupBox { Text = groupTitle, Dock = DockStyle.Fill, Padding = new Padding(6) };
            this.clbItems = new CheckedListBox { Name = "clbItems", Dock = DockStyle.Fill, CheckOnClick = true, IntegralHeight = false };
            group.Controls.Add(this.clbItems);
            this.cbAny = new CheckBox { Name = "cbAny", Text = anyCheckBoxTitle, Dock = DockStyle.Top, Visible = !string.IsNullOrEmpty(anyCheckBoxTitle) };
            group.Controls.Add(this.cbAny);
            this.Controls.Add(group);
            DialogLayout.Buttons(this, () => true);

            HashSet<string> chosenSet = new HashSet<string>(chosen);
            foreach (string value in values)
                this.clbItems.Items.Add(value, chosenSet.Contains(value));
            this.cbAny.Checked = this.cbAny.Visible && chosenSet.Contains(anyCheckBoxTitle);
            this.clbItems.Enabled = !this.cbAny.Checked;
            this.cbAny.CheckedChanged += (s, e) => this.clbItems.Enabled = !this.cbAny.Checked;
        }

        /// <summary>
        /// The names checked (just the "any" title when that box is checked), or null when the
        /// dialog was cancelled. currentItems are the entries chosen so far (shown by name).
        /// </summary>
        public static List<string> ShowForm(int organizationSys, List<string> checkboxValues, ListBox.ObjectCollection currentItems, string formTitle, string groupTitle, string anyCheckBoxTitle = "")
        {
            IEnumerable<string> chosen = currentItems != null ? currentItems.Cast<object>().Select(ItemText) : Enumerable.Empty<string>();
            using (SelectMultipleItemsForm form = new SelectMultipleItemsForm(checkboxValues ?? new List<string>(), chosen, formTitle, groupTitle, anyCheckBoxTitle))
            {
                if (form.ShowDialog() != DialogResult.OK)
                    return null;
                if (form.cbAny.Visible && form.cbAny.Checked)
                    return new List<string> { anyCheckBoxTitle };
                return form.clbItems.CheckedItems.Cast<string>().ToList();
            }
        }

        private static string ItemText(object item)
        {
            HelperLibrary.Item named = item as HelperLibrary.Item;
            return named != null ? System.Convert.ToString(named.Value) : System.Convert.ToString(item);
        }
    }
}
