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
		protected TableLayoutPanel tlpFields;
		protected Button btnSearch;
		protected Button btnClear;

		/// <summary>Raised when the search criteria are to be applied.</summary>
		public event EventHandler SearchChanged;

		public SearchPanelUC()
		{
			this.tlpFields = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, AutoSize = true, Padding = new Padding(4) };
			this.tlpFields.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
			this.tlpFields.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			this.pnlBody = new Panel { Name = "pnlBody", Dock = DockStyle.Fill };
			this.pnlBody.Controls.Add(this.tlpFields);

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
			control.Dock = DockStyle.Fill;
			control.KeyDown += (s, e) =>
			{
				if (e.KeyCode == Keys.Enter)
				{
					e.Handled = e.SuppressKeyPress = true;
					this.OnSearchChanged();
				}
			};
			int row = this.tlpFields.RowCount++;
			this.tlpFields.Controls.Add(new Label { Text = label, AutoSize = true, Anchor = AnchorStyles.Left }, 0, row);
			this.tlpFields.Controls.Add(control, 1, row);
			this.Height = this.pnlFooter.Height + 8 + 28 * this.tlpFields.RowCount;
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
