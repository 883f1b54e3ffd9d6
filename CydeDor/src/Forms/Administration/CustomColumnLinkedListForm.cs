/*
 * Edits, in a modal dialog, which options of one list custom column are allowed for each option of
 * a chosen parent column. The constructor builds the controls and loads the stored text into the
 * links dictionary. It then selects the stored parent, whose combo box event fills the parent
 * options list and ticks the allowed options. Ticking a box edits the set for the selected parent
 * option, and Save writes the whole dictionary back as text for the current parent.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using CydeDor.BasicData;
using CydeDor.DataAccess;

namespace CydeDor.Forms.Administration
{
    /// <summary>
    /// Links a list custom column to another list column: for each option of the other (parent)
    /// column, which of this column's options may be chosen. Kept as the column's extended
    /// property "LinkedList": the first line the parent's key, then one line per parent option,
    /// "parentOption:option,option".
    /// </summary>
    public class CustomColumnLinkedListForm : Form
    {
        /// <summary>The extended property that holds the links.</summary>
        public const string LinkedListPropertyName = "LinkedList";

        private readonly BDCustomColumns column;
        private readonly ComboBox cbParent;
        private readonly ListBox lbParentOptions;
        private readonly CheckedListBox clbOptions;
        /// <summary>
        /// Maps a parent option key to the set of this column's option keys allowed with it. It
        /// outlives parent changes; Save writes only the entries of the parent now listed.
        /// </summary>
        private readonly Dictionary<int, HashSet<int>> links = new Dictionary<int, HashSet<int>>();
        /// <summary>
        /// Set while ShowLinks ticks boxes, so clbOptions_ItemCheck does not record those ticks as
        /// edits.
        /// </summary>
        private bool showing;

        private CustomColumnLinkedListForm(BDCustomColumns column, IEnumerable<BDCustomColumns> allColumns)
        {
            this.column = column;
            DialogLayout.SetUp(this, "Linked List of " + column.ColumnName, 520, 360);
            TableLayoutPanel table = DialogLayout.Table(this);
            this.cbParent = DialogLayout.Row(table, "Depends on:", new ComboBox { Name = "cbParent", DropDownStyle = ComboBoxStyle.DropDownList, DisplayMember = "ColumnName" });
            SplitContainer split = DialogLayout.Row(table, "Options:", new SplitContainer { Name = "split", Height = 240 });
            this.lbParentOptions = new ListBox { Name = "lbParentOptions", Dock = DockStyle.Fill, IntegralHeight = false };
            this.clbOptions = new CheckedListBox { Name = "clbOptions", Dock = DockStyle.Fill, CheckOnClick = true, IntegralHeight = false };
            split.Panel1.Controls.Add(this.lbParentOptions);
            split.Panel2.Controls.Add(this.clbOptions);
            DialogLayout.Buttons(this, this.Save);

            // Only current options are used, in sort order, both for this column's list and for
            // the parent's.
            List<BDCustomColumnOptions> allOptions = DACustomColumnOptions.CurrentObject.List.Where(o => o.CurrentValue).OrderBy(o => o.SortOrder).ToList();
            foreach (BDCustomColumnOptions option in allOptions.Where(o => o.CustomColumnSys == column.CustomColumnSys))
                this.clbOptions.Items.Add(option);
            this.cbParent.Items.Add("(none)");
            // A column can be a parent only if it is another current column with at least one
            // current option; a null allColumns offers none.
            foreach (BDCustomColumns parent in (allColumns ?? Enumerable.Empty<BDCustomColumns>())
                .Where(c => c.CustomColumnSys != column.CustomColumnSys && c.CurrentValue && allOptions.Any(o => o.CustomColumnSys == c.CustomColumnSys)).OrderBy(c => c.ColumnName))
                this.cbParent.Items.Add(parent);

            // Handlers are attached before the selection below, so setting SelectedIndex fills the
            // parent options and the ticks at once.
            this.cbParent.SelectedIndexChanged += (s, e) => this.ShowParentOptions(allOptions);
            this.lbParentOptions.SelectedIndexChanged += (s, e) => this.ShowLinks();
            this.clbOptions.ItemCheck += this.clbOptions_ItemCheck;

            int parentSys = this.LoadLinks(column);
            // Index 0 is the "(none)" string, so the loop starts at 1, where every item is a
            // column. A parent key of 0, or one not offered, leaves "(none)" selected with both
            // lists disabled.
            this.cbParent.SelectedIndex = 0;
            for (int i = 1; i < this.cbParent.Items.Count; i++)
                if (((BDCustomColumns)this.cbParent.Items[i]).CustomColumnSys == parentSys)
                    this.cbParent.SelectedIndex = i;
        }

        /// <summary>Edits the links of column; allColumns are the columns it can depend on.</summary>
        public static void ShowForm(BDCustomColumns column, IEnumerable<BDCustomColumns> allColumns)
        {
            // No dialog is shown for a null column.
            if (column == null)
                return;
            using (CustomColumnLinkedListForm form = new CustomColumnLinkedListForm(column, allColumns))
                form.ShowDialog();
        }

        /// <summary>Reads the stored links; returns the parent column's key (0 when none).</summary>
        private int LoadLinks(BDCustomColumns column)
        {
            List<BDCustomColumnExtendedProperty> properties = EIOBoardData.DABoard.GetCustomColumnExtendedPropertiesEx(column.OrganizationSys, column.CustomColumnSys, LinkedListPropertyName);
            BDCustomColumnExtendedProperty stored = properties != null ? properties.FirstOrDefault(p => p.PropertyName == LinkedListPropertyName) : null;
            if (stored == null || string.IsNullOrEmpty(stored.PropertyValue))
                return 0;
            // Splitting on both CR and LF with empty entries removed accepts either line ending.
            string[] lines = stored.PropertyValue.Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
            int parentSys;
            if (lines.Length == 0 || !int.TryParse(lines[0], out parentSys))
                return 0;
            foreach (string line in lines.Skip(1))
            {
                string[] parts = line.Split(':');
                int parentOption;
                if (parts.Length != 2 || !int.TryParse(parts[0], out parentOption))
                    continue;
                HashSet<int> children = new HashSet<int>();
                foreach (string child in parts[1].Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    int sys;
                    if (int.TryParse(child, out sys))
                        children.Add(sys);
                }
                this.links[parentOption] = children;
            }
            return parentSys;
        }

        private void ShowParentOptions(List<BDCustomColumnOptions> allOptions)
        {
            BDCustomColumns parent = this.cbParent.SelectedItem as BDCustomColumns;
            this.lbParentOptions.Items.Clear();
            if (parent != null)
                foreach (BDCustomColumnOptions option in allOptions.Where(o => o.CustomColumnSys == parent.CustomColumnSys))
                    this.lbParentOptions.Items.Add(option);
            this.lbParentOptions.Enabled = this.clbOptions.Enabled = parent != null;
            // Selecting the first option raises SelectedIndexChanged, which calls ShowLinks; with
            // no options it is called directly so all boxes are cleared.
            if (this.lbParentOptions.Items.Count > 0)
                this.lbParentOptions.SelectedIndex = 0;
            else
                this.ShowLinks();
        }

        private void ShowLinks()
        {
            BDCustomColumnOptions parentOption = this.lbParentOptions.SelectedItem as BDCustomColumnOptions;
            HashSet<int> children;
            if (parentOption == null || !this.links.TryGetValue(parentOption.CustomColumnOptionSys, out children))
                children = new HashSet<int>();
            // SetItemChecked raises ItemCheck; without this flag each displayed tick would be
            // written into links, creating empty sets as well.
            this.showing = true;
            for (int i = 0; i < this.clbOptions.Items.Count; i++)
                this.clbOptions.SetItemChecked(i, children.Contains(((BDCustomColumnOptions)this.clbOptions.Items[i]).CustomColumnOptionSys));
            this.showing = false;
        }

        private void clbOptions_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            BDCustomColumnOptions parentOption = this.lbParentOptions.SelectedItem as BDCustomColumnOptions;
            // With no parent option selected there is nothing to record the tick against.
            if (this.showing || parentOption == null)
                return;
            HashSet<int> children;
            if (!this.links.TryGetValue(parentOption.CustomColumnOptionSys, out children))
                this.links[parentOption.CustomColumnOptionSys] = children = new HashSet<int>();
            int sys = ((BDCustomColumnOptions)this.clbOptions.Items[e.Index]).CustomColumnOptionSys;
            // ItemCheck fires before the box changes, so the new state comes from e.NewValue, not
            // from the item.
            if (e.NewValue == CheckState.Checked)
                children.Add(sys);
            else
                children.Remove(sys);
        }

        private bool Save()
        {
            BDCustomColumns parent = this.cbParent.SelectedItem as BDCustomColumns;
            StringBuilder text = new StringBuilder();
            // With "(none)" chosen an empty text is written, which LoadLinks reads as no links.
            if (parent != null)
            {
                text.Append(parent.CustomColumnSys).Append('\n');
                foreach (BDCustomColumnOptions option in this.lbParentOptions.Items)
                {
                    HashSet<int> children;
                    // Parent options with no allowed option are left out, and keys are written in
                    // ascending order. For example, parent 12 with option 5 allowing {9,7} gives
                    // 12, then 5:7,9, each ending in a line feed.
                    if (this.links.TryGetValue(option.CustomColumnOptionSys, out children) && children.Count > 0)
                        text.Append(option.CustomColumnOptionSys).Append(':').Append(string.Join(",", children.OrderBy(c => c))).Append('\n');
                }
            }
            EIOBoardData.DABoard.InsertUpdateCustomColumnExtendedProperties(this.column.OrganizationSys, this.column.CustomColumnSys, LinkedListPropertyName, text.ToString());
            // Always returns true.
            return true;
        }
    }
}
