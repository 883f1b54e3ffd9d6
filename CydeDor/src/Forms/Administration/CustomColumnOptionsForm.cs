/*
 * Lists the current options of one list custom column, lets the user add, rename, remove and
 * reorder them, and writes all changes when OK is pressed. The form works on copies of the cached
 * options, so nothing changes in the cache or the database until Save. Removed options that
 * already exist in the database are kept aside in a separate list. Save first marks those removed
 * options as no longer current, then writes every listed option with its new position, and finally
 * reloads the options cache so other screens see the change.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using CydeDor.BasicData;
using CydeDor.DataAccess;

namespace CydeDor.Forms.Administration
{
    /// <summary>
    /// Edits the options of a list custom column: add, rename, remove and order them. OK writes
    /// the changes through the data layer (removed options are saved as no longer current) and
    /// reloads the options cache.
    /// </summary>
    public class CustomColumnOptionsForm : Form
    {
        /// <summary>
        /// The column whose options are edited; its CustomColumnSys is stamped on every new option
        /// and passed with every write.
        /// </summary>
        private readonly BDCustomColumns column;
        private readonly ListBox lbOptions;
        private readonly TextBox tbOption;
        /// <summary>
        /// Options taken out of the list that already have a database key (CustomColumnOptionSys
        /// above 0); Save writes them with current set to false. Options added and removed in the
        /// same session never get here.
        /// </summary>
        private readonly List<BDCustomColumnOptions> removed = new List<BDCustomColumnOptions>();

        private CustomColumnOptionsForm(BDCustomColumns column)
        {
            this.column = column;
            DialogLayout.SetUp(this, "Options of " + column.ColumnName, 380, 380);
            TableLayoutPanel table = DialogLayout.Table(this);
            this.tbOption = DialogLayout.Row(table, "Option:", new TextBox { Name = "tbOption", MaxLength = 200 });
            FlowLayoutPanel edit = DialogLayout.Row(table, string.Empty, new FlowLayoutPanel { AutoSize = true });
            edit.Controls.Add(Button("&Add", this.AddOption));
            edit.Controls.Add(Button("&Rename", this.RenameOption));
            edit.Controls.Add(Button("Re&move", this.RemoveOption));
            this.lbOptions = DialogLayout.Row(table, "Options:", new ListBox { Name = "lbOptions", IntegralHeight = false });
            FlowLayoutPanel order = DialogLayout.Row(table, string.Empty, new FlowLayoutPanel { AutoSize = true });
            order.Controls.Add(Button("Move &Up", () => this.Move(-1)));
            order.Controls.Add(Button("Move &Down", () => this.Move(1)));
            // Copies the selected option's name into the text box, so Rename starts from the
            // current name.
            this.lbOptions.SelectedIndexChanged += (s, e) =>
            {
                if (this.lbOptions.SelectedItem != null)
                    this.tbOption.Text = ((BDCustomColumnOptions)this.lbOptions.SelectedItem).OptionName;
            };
            DialogLayout.Buttons(this, this.Save);

            // Only current options of this column are loaded, in their stored SortOrder. Each one
            // is copied into a new object, so renames in the dialog leave the cached objects
            // untouched until Save reloads the cache.
            foreach (BDCustomColumnOptions option in DACustomColumnOptions.CurrentObject.List
                .Where(o => o.CustomColumnSys == column.CustomColumnSys && o.CurrentValue).OrderBy(o => o.SortOrder))
            {
                this.lbOptions.Items.Add(new BDCustomColumnOptions
                {
                    CustomColumnOptionSys = option.CustomColumnOptionSys,
                    CustomColumnSys = option.CustomColumnSys,
                    OptionName = option.OptionName,
                    SortOrder = option.SortOrder
                });
            }
        }

        /// <summary>Edits the options of column.</summary>
        public static void ShowForm(BDCustomColumns column)
        {
            // A null column opens nothing.
            if (column == null)
                return;
            using (CustomColumnOptionsForm form = new CustomColumnOptionsForm(column))
                form.ShowDialog();
        }

        /// <summary>
        /// Wraps a parameterless action as a button's Click handler, so the buttons above can be
        /// wired to methods and lambdas directly.
        /// </summary>
        private static Button Button(string text, Action click)
        {
            Button button = new Button { Text = text, AutoSize = true };
            button.Click += (s, e) => click();
            return button;
        }

        /// <summary>
        /// Returns the trimmed text of the option box, or null after showing a message when it is
        /// empty or already used. The duplicate check ignores case and skips the selected item, so
        /// renaming an option to itself, or only changing its case, is allowed. Example: with "Red"
        /// and "Blue" listed and nothing selected, " red " trims to "red", matches "Red", and is
        /// refused.
        /// </summary>
        private string EnteredName()
        {
            string name = this.tbOption.Text.Trim();
            if (name.Length == 0)
            {
                AdvMessageBoxExt.Show("Please enter the option.");
                return null;
            }
            if (this.lbOptions.Items.Cast<BDCustomColumnOptions>().Any(o => o != this.lbOptions.SelectedItem && string.Equals(o.OptionName, name, StringComparison.CurrentCultureIgnoreCase)))
            {
                AdvMessageBoxExt.Show("The column has this option already.");
                return null;
            }
            return name;
        }

        private void AddOption()
        {
            // Clears the selection first, so the duplicate check in EnteredName compares the new
            // name against every listed option.
            this.lbOptions.SelectedIndex = -1;
            string name = this.EnteredName();
            if (name == null)
                return;
            // The new option has no CustomColumnOptionSys (0), so Save inserts it rather than
            // updating it. The new item is selected.
            this.lbOptions.SelectedIndex = this.lbOptions.Items.Add(new BDCustomColumnOptions { CustomColumnSys = this.column.CustomColumnSys, OptionName = name });
        }

        private void RenameOption()
        {
            BDCustomColumnOptions option = this.lbOptions.SelectedItem as BDCustomColumnOptions;
            // With no option selected, nothing happens and no message is shown.
            string name = option != null ? this.EnteredName() : null;
            if (name == null)
                return;
            option.OptionName = name;
            // Putting the same object back into its slot makes the ListBox redraw it with the new
            // name.
            this.lbOptions.Items[this.lbOptions.SelectedIndex] = option;
        }

        private void RemoveOption()
        {
            BDCustomColumnOptions option = this.lbOptions.SelectedItem as BDCustomColumnOptions;
            if (option == null)
                return;
            // Options that have never been saved have no key and are simply dropped.
            if (option.CustomColumnOptionSys > 0)
                this.removed.Add(option);
            this.lbOptions.Items.Remove(option);
        }

        /// <summary>
        /// Moves the selected option one place up (step -1) or down (step 1) and keeps it selected.
        /// Example: with 4 options and the third selected (index 2), step -1 gives target 1. The
        /// first option with step -1 gives target -1, and nothing happens.
        /// </summary>
        private void Move(int step)
        {
            int index = this.lbOptions.SelectedIndex;
            int target = index + step;
            if (index < 0 || target < 0 || target >= this.lbOptions.Items.Count)
                return;
            object item = this.lbOptions.Items[index];
            this.lbOptions.Items.RemoveAt(index);
            this.lbOptions.Items.Insert(target, item);
            this.lbOptions.SelectedIndex = target;
        }

        private bool Save()
        {
            // Removed options are written with their last name and SortOrder and the final flag
            // false, so they stop being current.
            foreach (BDCustomColumnOptions option in this.removed)
                EIOBoardData.DABoard.InsertUpdateCustomColumnOptions(option.CustomColumnOptionSys, this.column.CustomColumnSys, option.OptionName, option.SortOrder, false);
            // The list order becomes the new SortOrder, starting at 0. Example: after moving
            // "Blue" above "Red", Blue is saved with 0 and Red with 1.
            int sortOrder = 0;
            foreach (BDCustomColumnOptions option in this.lbOptions.Items)
            {
                // Options without a key are passed a null key; existing options are passed their
                // key.
                EIOBoardData.DABoard.InsertUpdateCustomColumnOptions(option.CustomColumnOptionSys > 0 ? option.CustomColumnOptionSys : (int?)null,
                    this.column.CustomColumnSys, option.OptionName, sortOrder++, true);
            }
            // Reloading the cache makes the new options visible to
            // DACustomColumnOptions.CurrentObject.List users.
            DACustomColumnOptions.CurrentObject.Reload(EIOBoardData.DABoard);
            return true;
        }
    }
}
