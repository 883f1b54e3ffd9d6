using System.Drawing;
using System.Windows.Forms;

namespace CydeDor.Forms.Administration
{
    /// <summary>
    /// The plain layout the small administration dialogs share: a fixed dialog with labelled rows
    /// and an OK/Cancel bar.
    /// </summary>
    internal static class DialogLayout
    {
        /// <summary>Makes form a fixed dialog with the given title and size.</summary>
        public static void SetUp(Form form, string title, int width, int height)
        {
            form.Text = title;
            form.ClientSize = new Size(width, height);
            form.StartPosition = FormStartPosition.CenterParent;
            form.MinimizeBox = form.MaximizeBox = false;
            form.ShowInTaskbar = false;
        }

        /// <summary>A two-column table for labelled rows, filling parent.</summary>
        public static TableLayoutPanel Table(Control parent)
        {
            TableLayoutPanel table = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, Padding = new Padding(8) };
            table.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            parent.Controls.Add(table);
            table.BringToFront();
            return table;
        }

        public static T Row<T>(TableLayoutPanel table, string label, T control) where T : Control
        {
            control.Dock = DockStyle.Fill;
            // Added in turn, the label and the control fill the two cells of the next row; lists
            // take the height left.
            table.RowStyles.Add(new RowStyle(control is ListBox || control is DataGridView || control is ListView || control is SplitContainer ? SizeType.Percent : SizeType.AutoSize, 100F));
            table.Controls.Add(new Label { Text = label, AutoSize = true, Anchor = AnchorStyles.Left | AnchorStyles.Top });
            table.Controls.Add(control);
            return control;
        }

        /// <summary>
        /// Adds the OK and Cancel buttons at the bottom; OK runs onOK, which closes the dialog
        /// with DialogResult.OK when it returns true.
        /// </summary>
        public static FlowLayoutPanel Buttons(Form form, System.Func<bool> onOK)
        {
            Button ok = new Button { Name = "btnOK", Text = "OK", Width = 80 };
            Button cancel = new Button { Name = "btnCancel", Text = "Cancel", Width = 80, DialogResult = DialogResult.Cancel };
            ok.Click += (s, e) =>
            {
                try
                {
                    if (onOK())
                    {
                        form.DialogResult = DialogResult.OK;
                        form.Close();
                    }
                }
                catch (System.Exception ex)
                {
                    AdvMessageBoxExt.Show(ex);
                }
            };
            FlowLayoutPanel bar = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft };
            bar.Controls.Add(cancel);
            bar.Controls.Add(ok);
            form.Controls.Add(bar);
            form.AcceptButton = ok;
            form.CancelButton = cancel;
            return bar;
        }
    }
}
