/*
 * Sets the page source of a web-page custom column: either a typed URL or a file kept in the
 * database. The file itself is managed in CustomColumnFileManagerForm, which opens straight from
 * here. The constructor reads both extended properties, defaulting to URL mode when none is
 * stored. Save writes the mode as its numeric value and the URL text as two separate extended
 * properties.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using CydeDor.BasicData;

namespace CydeDor.Forms.Administration
{
    /// <summary>
    /// Sets where a web-page custom column takes its page from: a URL, or a file kept in the
    /// database (managed by the file manager). Saved as the column's extended properties
    /// WebPageViewerUrlMode and WebPageViewerUrl.
    /// </summary>
    public class CustomColumnWebPageManagerForm : Form
    {
        private readonly BDCustomColumns column;
        private readonly RadioButton rbUrl;
        private readonly RadioButton rbFile;
        private readonly TextBox tbUrl;

        private CustomColumnWebPageManagerForm(BDCustomColumns column)
        {
            this.column = column;
            DialogLayout.SetUp(this, "Web Page of " + column.ColumnName, 420, 150);
            TableLayoutPanel table = DialogLayout.Table(this);
            this.rbUrl = DialogLayout.Row(table, "Page:", new RadioButton { Name = "rbUrl", Text = "From this URL", AutoSize = true });
            this.tbUrl = DialogLayout.Row(table, "URL:", new TextBox { Name = "tbUrl" });
            FlowLayoutPanel file = DialogLayout.Row(table, string.Empty, new FlowLayoutPanel { AutoSize = true, WrapContents = false });
            this.rbFile = new RadioButton { Name = "rbFile", Text = "From a file in the database", AutoSize = true };
            Button btnFile = new Button { Name = "btnFile", Text = "File...", AutoSize = true };
            // The file manager opens and saves on its own, whether or not this dialog is later
            // confirmed.
            btnFile.Click += (s, e) => CustomColumnFileManagerForm.ShowForm(this.column);
            file.Controls.Add(this.rbFile);
            file.Controls.Add(btnFile);
            // The two choices sit in different containers, so they exclude each other here.
            this.rbUrl.CheckedChanged += (s, e) =>
            {
                this.tbUrl.Enabled = this.rbUrl.Checked;
                if (this.rbUrl.Checked)
                    this.rbFile.Checked = false;
            };
            this.rbFile.CheckedChanged += (s, e) =>
            {
                btnFile.Enabled = this.rbFile.Checked;
                if (this.rbFile.Checked)
                    this.rbUrl.Checked = false;
            };
            DialogLayout.Buttons(this, this.Save);

            List<BDCustomColumnExtendedProperty> properties = EIOBoardData.DABoard.GetCustomColumnExtendedPropertiesEx(column.OrganizationSys, column.CustomColumnSys, null);
            // A missing mode property falls back to Url.
            WebPageViewerUrlMode mode = BDExtendedPropertyValueEx.GetValue<WebPageViewerUrlMode?>(properties, ExtendedProperties.WebPageViewerUrlMode, null).GetValueOrDefault(WebPageViewerUrlMode.Url);
            this.tbUrl.Text = BDExtendedPropertyValueEx.GetValue<string>(properties, ExtendedProperties.WebPageViewerUrl, string.Empty);
            this.rbUrl.Checked = mode == WebPageViewerUrlMode.Url;
            this.rbFile.Checked = mode == WebPageViewerUrlMode.FileFromDatabase;
            // Setting Checked to false on an unchecked button raises no CheckedChanged event. So
            // in file mode the URL box would stay enabled, and in URL mode the File button would
            // stay enabled, unless both are set here.
            this.tbUrl.Enabled = this.rbUrl.Checked;
            btnFile.Enabled = this.rbFile.Checked;
        }

        /// <summary>Edits the page source of column.</summary>
        public static void ShowForm(BDCustomColumns column)
        {
            if (column == null)
                return;
            using (CustomColumnWebPageManagerForm form = new CustomColumnWebPageManagerForm(column))
                form.ShowDialog();
        }

        private bool Save()
        {
            string url = this.tbUrl.Text.Trim();
            // A URL is required only in URL mode. In file mode an empty URL is accepted.
            if (this.rbUrl.Checked && url.Length == 0)
            {
                AdvMessageBoxExt.Show("Please enter the URL of the page.");
                return false;
            }
            // If neither button is checked, the mode is saved as Url.
            WebPageViewerUrlMode mode = this.rbFile.Checked ? WebPageViewerUrlMode.FileFromDatabase : WebPageViewerUrlMode.Url;
            // The mode is stored as its integer value in text, for example "1" if FileFromDatabase
            // had the value 1. The URL is always written as well, even in file mode.
            EIOBoardData.DABoard.InsertUpdateCustomColumnExtendedProperties(this.column.OrganizationSys, this.column.CustomColumnSys, ExtendedProperties.WebPageViewerUrlMode.ToString(), ((int)mode).ToString());
            EIOBoardData.DABoard.InsertUpdateCustomColumnExtendedProperties(this.column.OrganizationSys, this.column.CustomColumnSys, ExtendedProperties.WebPageViewerUrl.ToString(), url);
            return true;
        }
    }
}
