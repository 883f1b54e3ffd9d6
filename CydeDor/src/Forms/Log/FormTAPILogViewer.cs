using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace CydeDor.Forms.Log
{
    /// <summary>
    /// The telephone log: the newest lines of the local TAPI log (EIOBoardData.DASQLite), which
    /// can be narrowed to a type and searched, and are read again on Refresh or every few seconds
    /// while "Follow" is ticked.
    /// </summary>
    public class FormTAPILogViewer : Form
    {
        private ComboBox cmbType;
        private TextBox txtSearch;
        private NumericUpDown nudLines;
        private CheckBox chkFollow;
        private Button btnRefresh;
        private DataGridView dgvLog;
        private TextBox txtDetails;
        private Timer tmrFollow;
        private DataTable lines;

        public FormTAPILogViewer()
        {
            this.InitializeComponent();
            this.Icon = Properties.Resources.Log;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            this.LoadLines();
        }

        /// <summary>
        /// Reads the newest lines of the log.
        /// </summary>
        private void LoadLines()
        {
            try
            {
                if (EIOBoardData.DASQLite == null)
                {
                    this.Text = "Telephone Log (the log is not open)";
                    return;
                }
                this.lines = EIOBoardData.DASQLite.GetLogLines((int)this.nudLines.Value);
                this.dgvLog.DataSource = this.lines;
                this.ApplyFilter();
                this.Text = string.Format("Telephone Log ({0})", EIOBoardData.DASQLite.FileName);
            }
            catch (Exception ex)
            {
                this.tmrFollow.Stop();
                this.chkFollow.Checked = false;
                AdvMessageBoxExt.Show(ex, "Telephone Log");
            }
        }

        /// <summary>
        /// Keeps the lines of the chosen type whose message or details contain the search text.
        /// </summary>
        private void ApplyFilter()
        {
            if (this.lines == null)
                return;
            string filter = string.Empty;
            if (this.cmbType.SelectedIndex > 0)
                filter = string.Format("Type = '{0}'", this.cmbType.SelectedItem);
            string search = this.txtSearch.Text.Trim().Replace("'", "''").Replace("[", "[[]").Replace("%", "[%]").Replace("*", "[*]");
            if (search.Length > 0)
                filter += (filter.Length > 0 ? " AND " : string.Empty) + string.Format("(Message LIKE '%{0}%' OR Details LIKE '%{0}%')", search);
            this.lines.DefaultView.RowFilter = filter;
        }

        private void dgvLog_SelectionChanged(object sender, EventArgs e)
        {
            DataRowView row = this.dgvLog.CurrentRow != null ? this.dgvLog.CurrentRow.DataBoundItem as DataRowView : null;
            this.txtDetails.Text = row == null ? string.Empty
                : string.Format("{0}  {1}  {2}{3}{4}{3}{5}", row["LogDate"], row["Mode"], row["Type"], Environment.NewLine, row["Message"], row["Details"]);
        }

        private void InitializeComponent()
        {
            Label lblType = new Label { Text = "Type:", AutoSize = true, Location = new Point(8, 11) };
            this.cmbType = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(48, 8), Width = 150 };
            this.cmbType.Items.Add("(All)");
            foreach (SQLiteLibrary.LogTAPITypes type in Enum.GetValues(typeof(SQLiteLibrary.LogTAPITypes)))
                this.cmbType.Items.Add(type.ToString());
            this.cmbType.SelectedIndex = 0;
            this.cmbType.SelectedIndexChanged += (s, e) => this.ApplyFilter();
            Label lblSearch = new Label { Text = "Find:", AutoSize = true, Location = new Point(206, 11) };
            this.txtSearch = new TextBox { Location = new Point(242, 8), Width = 150 };
            this.txtSearch.TextChanged += (s, e) => this.ApplyFilter();
            Label lblLines = new Label { Text = "Lines:", AutoSize = true, Location = new Point(400, 11) };
            this.nudLines = new NumericUpDown { Location = new Point(440, 8), Width = 70, Minimum = 10, Maximum = 100000, Value = 500, Increment = 100 };
            this.chkFollow = new CheckBox { Text = "Follow", AutoSize = true, Location = new Point(518, 10) };
            this.chkFollow.CheckedChanged += (s, e) => this.tmrFollow.Enabled = this.chkFollow.Checked;
            this.btnRefresh = new Button { Text = "&Refresh", Location = new Point(584, 6), Size = new Size(75, 24) };
            this.btnRefresh.Click += (s, e) => this.LoadLines();
            this.dgvLog = new DataGridView
            {
                Location = new Point(8, 36), Size = new Size(652, 300), Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right,
                ReadOnly = true, AllowUserToAddRows = false, AllowUserToDeleteRows = false, SelectionMode = DataGridViewSelectionMode.FullRowSelect,
                MultiSelect = false, RowHeadersVisible = false, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.DisplayedCells
            };
            this.dgvLog.SelectionChanged += this.dgvLog_SelectionChanged;
            this.txtDetails = new TextBox
            {
                Location = new Point(8, 342), Size = new Size(652, 80), Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right,
                Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Vertical, BackColor = SystemColors.Window
            };
            this.tmrFollow = new Timer { Interval = 3000 };
            this.tmrFollow.Tick += (s, e) => this.LoadLines();
            this.FormClosed += (s, e) => this.tmrFollow.Dispose();
            this.ClientSize = new Size(668, 430);
            this.Controls.AddRange(new Control[] { lblType, this.cmbType, lblSearch, this.txtSearch, lblLines, this.nudLines, this.chkFollow, this.btnRefresh, this.dgvLog, this.txtDetails });
            this.MinimumSize = new Size(684, 300);
            this.Name = "FormTAPILogViewer";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Telephone Log";
        }
    }
}
