/*
 * Edits the rules that show, hide or require one custom column, based on another column's value,
 * in a grid with one row per rule. The constructor reads the stored "Rules" extended property,
 * parses it with ParseRules, and fills the grid only with rules whose tested column can still be
 * chosen. Save checks each row, serialises the rows back to tab-separated lines and stores them as
 * the same property. ParseRules is public and static, so stored rules can be read outside the
 * dialog in the same format.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using CydeDor.BasicData;

namespace CydeDor.Forms.Administration
{
    /// <summary>
    /// Edits the rules of a custom column: when another column's value equals / differs from a
    /// value, or is (not) empty, the column is shown, hidden or required. The rules are kept as
    /// the column's extended property "Rules", one rule a line: column key, condition, value and
    /// action, tab-separated.
    /// </summary>
    public class CustomColumnRulesForm : Form
    {
        /// <summary>The extended property that holds the rules.</summary>
        public const string RulesPropertyName = "Rules";

        /// <summary>
        /// The only accepted conditions and actions. ParseRules drops lines using anything else,
        /// and the grid's combo boxes offer only these values.
        /// </summary>
        private static readonly string[] Conditions = { "equals", "is not", "is empty", "is not empty" };
        private static readonly string[] Actions = { "Show", "Hide", "Require" };

        private readonly BDCustomColumns column;
        private readonly DataGridView dgvRules;

        private CustomColumnRulesForm(BDCustomColumns column, IEnumerable<BDCustomColumns> allColumns)
        {
            this.column = column;
            DialogLayout.SetUp(this, "Rules of " + column.ColumnName, 560, 320);
            this.dgvRules = new DataGridView { Name = "dgvRules", Dock = DockStyle.Fill, AllowUserToAddRows = true, RowHeadersWidth = 24, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill };
            DataGridViewComboBoxColumn when = new DataGridViewComboBoxColumn { Name = "When", HeaderText = "When column", DisplayMember = "ColumnName", ValueMember = "CustomColumnSys" };
            // A rule can test any other current column, listed by name. The column itself is left
            // out.
            when.DataSource = (allColumns ?? Enumerable.Empty<BDCustomColumns>()).Where(c => c.CustomColumnSys != column.CustomColumnSys && c.CurrentValue).OrderBy(c => c.ColumnName).ToList();
            DataGridViewComboBoxColumn condition = new DataGridViewComboBoxColumn { Name = "Condition", HeaderText = "Condition" };
            condition.Items.AddRange(Conditions);
            DataGridViewComboBoxColumn action = new DataGridViewComboBoxColumn { Name = "Action", HeaderText = "Then this column is" };
            action.Items.AddRange(Actions);
            this.dgvRules.Columns.AddRange(new DataGridViewColumn[] { when, condition, new DataGridViewTextBoxColumn { Name = "Value", HeaderText = "Value" }, action });
            // Stops the grid from throwing when a cell value is not among its combo box items.
            this.dgvRules.DataError += (s, e) => e.ThrowException = false;
            this.Controls.Add(this.dgvRules);
            DialogLayout.Buttons(this, this.Save);

            List<BDCustomColumnExtendedProperty> properties = EIOBoardData.DABoard.GetCustomColumnExtendedPropertiesEx(column.OrganizationSys, column.CustomColumnSys, RulesPropertyName);
            // Only the property named exactly "Rules" is used. A missing property parses to no
            // rules.
            BDCustomColumnExtendedProperty stored = properties != null ? properties.FirstOrDefault(p => p.PropertyName == RulesPropertyName) : null;
            foreach (string[] rule in ParseRules(stored != null ? stored.PropertyValue : null))
            {
                int sys;
                // A rule is loaded only if its key parses as an int and its column is still in the
                // When list. Rules for deleted, non-current or unknown columns are dropped, and
                // disappear from storage at the next Save.
                if (int.TryParse(rule[0], out sys) && ((List<BDCustomColumns>)when.DataSource).Any(c => c.CustomColumnSys == sys))
                    this.dgvRules.Rows.Add(sys, rule[1], rule[2], rule[3]);
            }
        }

        /// <summary>Edits the rules of column; allColumns are the columns a rule can test.</summary>
        public static void ShowForm(BDCustomColumns column, IEnumerable<BDCustomColumns> allColumns)
        {
            if (column == null)
                return;
            using (CustomColumnRulesForm form = new CustomColumnRulesForm(column, allColumns))
                form.ShowDialog();
        }

        /// <summary>
        /// The stored rules as [column key, condition, value, action]; lines that don't have the
        /// four parts or name an unknown condition or action are left out.
        /// </summary>
        public static List<string[]> ParseRules(string text)
        {
            // Example: "12\tequals\tYes\tShow" gives ["12", "equals", "Yes", "Show"].
            // "12\tequals\tShow" has three parts and is skipped. Splitting on both CR and LF with
            // empty entries removed accepts "\n" as well as "\r\n" line ends.
            List<string[]> rules = new List<string[]>();
            if (string.IsNullOrEmpty(text))
                return rules;
            foreach (string line in text.Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string[] parts = line.Split('\t');
                if (parts.Length == 4 && Conditions.Contains(parts[1]) && Actions.Contains(parts[3]))
                    rules.Add(parts);
            }
            return rules;
        }

        private bool Save()
        {
            StringBuilder text = new StringBuilder();
            // The grid's empty row for new entries is skipped. Rows are numbered from 1 in
            // messages.
            foreach (DataGridViewRow row in this.dgvRules.Rows)
            {
                if (row.IsNewRow)
                    continue;
                object when = row.Cells["When"].Value;
                string condition = Convert.ToString(row.Cells["Condition"].Value);
                string action = Convert.ToString(row.Cells["Action"].Value);
                string value = Convert.ToString(row.Cells["Value"].Value) ?? string.Empty;
                // Any incomplete row stops the whole Save, so nothing is stored and the dialog
                // stays open.
                if (when == null || condition.Length == 0 || action.Length == 0)
                {
                    AdvMessageBoxExt.Show(string.Format("Rule {0} needs a column, a condition and an action.", row.Index + 1));
                    return false;
                }
                // Only the comparing conditions need a value. "is empty" and "is not empty" are
                // saved with whatever Value holds, possibly empty.
                if ((condition == "equals" || condition == "is not") && value.Trim().Length == 0)
                {
                    AdvMessageBoxExt.Show(string.Format("Rule {0} needs the value to compare with.", row.Index + 1));
                    return false;
                }
                // Tabs and line breaks in the value are replaced by spaces, so every stored line
                // still splits into exactly four parts for ParseRules. Lines end with '\n'. An
                // empty grid stores an empty string, which clears all rules.
                text.Append(Convert.ToInt32(when)).Append('\t').Append(condition).Append('\t')
                    .Append(value.Replace('\t', ' ').Replace('\r', ' ').Replace('\n', ' ')).Append('\t').Append(action).Append('\n');
            }
            EIOBoardData.DABoard.InsertUpdateCustomColumnExtendedProperties(this.column.OrganizationSys, this.column.CustomColumnSys, RulesPropertyName, text.ToString());
            return true;
        }
    }
}
