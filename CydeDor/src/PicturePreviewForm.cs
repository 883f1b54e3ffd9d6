/*
 * Hosts a PictureBox in a scrolling panel and switches it between natural size and zoomed-to-fill
 * whenever the check box or Image changes. At natural size, the panel's AutoScroll supplies the
 * scroll bars.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace CydeDor
{
    /// <summary>
    /// Shows a picture at its size (scrolling when larger than the window) or fitted to the
    /// window, with its file name in the title.
    /// </summary>
    public class PicturePreviewForm : Form
    {
        private PictureBox pictureBox;
        private Panel pnlPicture;
        private CheckBox chkFit;
        private string fileName;

        public PicturePreviewForm()
        {
            this.pnlPicture = new Panel { Dock = DockStyle.Fill, AutoScroll = true, BackColor = Color.White };
            this.pictureBox = new PictureBox { SizeMode = PictureBoxSizeMode.AutoSize, Location = new Point(0, 0) };
            this.pnlPicture.Controls.Add(this.pictureBox);
            this.chkFit = new CheckBox { Text = "&Fit to window", Dock = DockStyle.Bottom, Height = 24 };
            this.chkFit.CheckedChanged += (s, e) => this.Fit();
            this.Controls.Add(this.pnlPicture);
            this.Controls.Add(this.chkFit);
            this.ClientSize = new Size(480, 400);
            // KeyPreview lets Escape close the form even while the check box has the focus.
            this.KeyPreview = true;
            this.KeyDown += (s, e) => { if (e.KeyCode == Keys.Escape) this.Close(); };
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Picture Preview";
        }

        /// <summary>The picture shown.</summary>
        public Image Image
        {
            get { return this.pictureBox.Image; }
            set
            {
                this.pictureBox.Image = value;
                // The client area follows the picture but is held to 240 to 1000 wide and 160 to
                // 700 high, plus room for the check box. For example, a 2000 by 100 picture gives
                // 1000 by 160 + 24 = 184.
                if (value != null)
                    this.ClientSize = new Size(Math.Min(Math.Max(value.Width, 240), 1000), Math.Min(Math.Max(value.Height, 160), 700) + this.chkFit.Height);
                // Reapplies the current fit choice to the new picture.
                this.Fit();
            }
        }

        /// <summary>The picture's file name, shown in the title.</summary>
        public string FileName
        {
            get { return this.fileName; }
            set
            {
                this.fileName = value;
                // Only the file part of a path is shown, so pics\a.png gives "Picture Preview -
                // a.png".
                this.Text = string.IsNullOrEmpty(value) ? "Picture Preview" : "Picture Preview - " + System.IO.Path.GetFileName(value);
            }
        }

        private void Fit()
        {
            if (this.chkFit.Checked)
            {
                // Zoom keeps the aspect ratio while filling the panel, so no scrolling is needed.
                this.pictureBox.SizeMode = PictureBoxSizeMode.Zoom;
                this.pictureBox.Dock = DockStyle.Fill;
            }
            else
            {
                // Undocked and auto-sized, the box takes the picture's own size again, and the
                // panel scrolls when the picture is larger.
                this.pictureBox.Dock = DockStyle.None;
                this.pictureBox.SizeMode = PictureBoxSizeMode.AutoSize;
            }
        }
    }
}
