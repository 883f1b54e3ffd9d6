/*
 * A modal list of status colours, each drawn as a swatch next to its name, with the colour passed
 * in as selectedColorSys preselected. Each list item is a DataRow from the given table, and the
 * owner-draw handler reads ColorCode and ColorName from it. ShowForm returns the ColorSys of the
 * chosen row, or -1 for Cancel.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace CydeDor.Forms.Administration
{
    /// <summary>
    /// Picks one of the organisation's status colours (rows ColorSys, ColorName, ColorCode as
    /// hex RRGGBB), drawn as swatches, the current one selected.
    /// </summary>
    public class SelectStatusColorForm : Form
    {
        private readonly ListBox lbColors;

        private SelectStatusColorForm(DataTable colors, int selectedColorSys)
        {
            DialogLayout.SetUp(this, "Select Status Color", 260, 340);
            // OwnerDrawFixed makes lbColors_DrawItem paint every row at a height of 22 pixels.
            this.lbColors = new ListBox { Name = "lbColors", Dock = DockStyle.Fill, DrawMode = DrawMode.OwnerDrawFixed, ItemHeight = 22, IntegralHeight = false };
            this.lbColors.DrawItem += this.lbColors_DrawItem;
            // A double-click confirms the selection, but only when a row is selected.
            this.lbColors.DoubleClick += (s, e) =>
            {
                if (this.lbColors.SelectedItem != null)
                {
                    this.DialogResult = DialogResult.OK;
                    this.Close();
                }
            };
            this.Controls.Add(this.lbColors);
            // The OK callback returns false while no colour is selected.
            DialogLayout.Buttons(this, () => this.lbColors.SelectedItem != null);

            // A null table gives an empty list. If selectedColorSys matches no row, nothing is
            // selected.
            if (colors != null)
            {
                foreach (DataRow row in colors.Rows)
                {
                    int index = this.lbColors.Items.Add(row);
                    if (Convert.ToInt32(row["ColorSys"]) == selectedColorSys)
                        this.lbColors.SelectedIndex = index;
                }
            }
        }

        /// <summary>
        /// The ColorSys chosen, or -1 when the dialog was cancelled.
        /// </summary>
        public static int ShowForm(DataTable colors, int selectedColorSys)
        {
            using (SelectStatusColorForm form = new SelectStatusColorForm(colors, selectedColorSys))
            {
                // Cancel and an OK without a selection both return -1.
                if (form.ShowDialog() != DialogResult.OK || form.lbColors.SelectedItem == null)
                    return -1;
                return Convert.ToInt32(((DataRow)form.lbColors.SelectedItem)["ColorSys"]);
            }
        }

        private void lbColors_DrawItem(object sender, DrawItemEventArgs e)
        {
            // The background is painted even for index -1, which an empty list can pass in.
            e.DrawBackground();
            if (e.Index < 0)
                return;
            DataRow row = (DataRow)this.lbColors.Items[e.Index];
            // The swatch is 30 pixels wide and inset by 3 pixels. At a row height of 22 it is 16
            // pixels tall.
            Rectangle swatch = new Rectangle(e.Bounds.X + 3, e.Bounds.Y + 3, 30, e.Bounds.Height - 6);
            Color color;
            try
            {
                // ColorCode is stored without the '#'. For example, "FF0000" becomes "#FF0000",
                // which is red. A code that cannot be parsed shows a white swatch instead of
                // failing the drawing.
                color = ColorTranslator.FromHtml("#" + Convert.ToString(row["ColorCode"]));
            }
            catch (Exception)
            {
                color = Color.White;
            }
            using (SolidBrush brush = new SolidBrush(color))
                e.Graphics.FillRectangle(brush, swatch);
            e.Graphics.DrawRectangle(Pens.Gray, swatch);
            TextRenderer.DrawText(e.Graphics, Convert.ToString(row["ColorName"]), e.Font, new Point(swatch.Right + 6, e.Bounds.Y + 3), e.ForeColor);
            e.DrawFocusRectangle();
        }
    }
}
