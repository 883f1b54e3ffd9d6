using System;
using System.Drawing;
using System.Windows.Forms;

namespace CydeDor
{
    /// <summary>
    /// The layout the board's search panels share: labelled fields in pnlBody, the Search and
    /// Clear buttons in pnlFooter. Search, Enter in a field and Clear raise SearchChanged.
    /// </summary>
    public class SearchPanelUC : UserControl
    {
        public Panel pnlBody;
        public Panel pnlFooter;
        private int fieldCount;
        protected Button btnSearch;
        protected Button btnClear;

        /// <summary>Raised when the search criteria are to be applied.</summary>
        public event EventHandler SearchChanged;

        public SearchPanelUC()
        {
            this.pnlBody = new Panel { Name = "pnlBody", Dock = DockStyle.Fill };

            this.btnSearch = new Button { Name = "btnSearch", Text = "&Search", Width = 75, Anchor = AnchorStyles.Top | AnchorStyles.Right };
            this.btnClear = new Button { Name = "btnClear", Text = "C&lear", Width = 75, Anchor = AnchorStyles.Top | AnchorStyles.Right };
            this.btnSearch.Click += (s, e) => this.OnSearchChanged();
            this.btnClear.Click += (s, e) =>
            {
                this.ClearFields();
                this.OnSearchChanged();
            };
            FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.RightToLeft, Padding = new Padding(2) };
            buttons.Controls.Add(this.btnSearch);
            buttons.Controls.Add(this.btnClear);
            this.pnlFooter = new Panel { Name = "pnlFooter", Dock = DockStyle.Bottom, Height = 34 };
            this.pnlFooter.Controls.Add(buttons);

            this.Controls.Add(this.pnlBody);
            this.Controls.Add(this.pnlFooter);
            this.Size = new Size(260, 150);
        }

        /// <summary>
        /// Adds a labelled field; Enter in it starts the search.
        /// </summary>
        protected T AddField<T>(string label, T control) where T : Control
        {
            const int rowHeight = 27, labelWidth = 78;
            int top = 6 + rowHeight * this.fieldCount++;
            this.pnlBody.Controls.Add(new Label { Text = label, Location = new Point(6, top + 3), Size = new Size(labelWidth, 18) });
            control.Location = new Point(6 + labelWidth, top);
            control.Width = this.pnlBody.ClientSize.Width - labelWidth - 12;
            control.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            control.KeyDown += (s, e) =>
            {
                if (e.KeyCode == Keys.Enter)
                {
                    e.Handled = e.SuppressKeyPress = true;
                    this.OnSearchChanged();
                }
            };
            this.pnlBody.Controls.Add(control);
            this.Height = this.pnlFooter.Height + 12 + rowHeight * this.fieldCount;
            return control;
        }

        /// <summary>Puts every field back to its start value (Clear).</summary>
        protected virtual void ClearFields()
        {
        }

        protected virtual void OnSearchChanged()
        {
            EventHandler handler = this.SearchChanged;
            if (handler != null)
                handler(this, EventArgs.Empty);
        }

        /// <summary>The text of a box, or null when it holds only blanks.</summary>
        protected static string TextOrNull(TextBox box)
        {
            string text = box.Text.Trim();
            return text.Length == 0 ? null : text;
        }
    }
}
