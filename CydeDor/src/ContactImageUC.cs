/*
 * Shows one picture in a small tile. The constructor sets the mode and the image, shows Delete
 * only for SetAndDelete, takes the selection state from the image and downloads the picture by
 * file name. The IsSelected setter writes the state into BdImage.Selected, switches the Use button
 * and repaints, and OnPaint draws the frame. Use raises its event before marking itself selected.
 * Delete raises its event only after the user confirms.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using CydeDor.BasicData;
using GlobalLibrary;
using HelperLibrary;

namespace CydeDor
{
    /// <summary>
    /// One picture of a person or of a picture library: the picture itself, "Use" (raises
    /// EventSelectPicture) and, for a person's own pictures, "Delete" (raises EventDeletePicture).
    /// The chosen picture is framed; a library picture another person uses is marked "In use".
    /// </summary>
    public class ContactImageUC : UserControl
    {
        private PictureBox pictureBox;
        private Button btnSelect;
        private Button btnDelete;
        private Label lblInUse;
        /// <summary>
        /// Only SelectOnly tiles mark pictures that are in use, and only SetAndDelete tiles show
        /// Delete.
        /// </summary>
        private readonly PictureControlMode mode;
        private bool isSelected;

        /// <summary>Raised when the picture is chosen.</summary>
        public event EventHandler<EventArgs<BDImages>> EventSelectPicture;
        /// <summary>Raised when the picture is to be deleted.</summary>
        public event EventHandler<EventArgs<BDImages>> EventDeletePicture;

        public ContactImageUC(PictureControlMode mode, BDImages bdImage)
        {
            this.mode = mode;
            this.BdImage = bdImage;
            this.InitializeComponent();
            this.btnDelete.Visible = mode == PictureControlMode.SetAndDelete;
            this.isSelected = bdImage != null && bdImage.Selected;
            this.UpdateInUseStatus();
            this.LoadPicture();
        }

        /// <summary>The picture shown.</summary>
        public BDImages BdImage { get; private set; }

        /// <summary>Whether this is the person's chosen picture (framed).</summary>
        public bool IsSelected
        {
            get { return this.isSelected; }
            set
            {
                this.isSelected = value;
                if (this.BdImage != null)
                    this.BdImage.Selected = value;
                this.btnSelect.Enabled = !value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Shows whether a library picture is in use by someone else (it cannot be chosen then).
        /// </summary>
        public void UpdateInUseStatus()
        {
            // A picture counts as in use only in SelectOnly mode and only when it is not this
            // person's chosen one. Use is disabled both for the chosen picture and for one in use.
            bool inUse = this.BdImage != null && this.BdImage.InUse && !this.isSelected && this.mode == PictureControlMode.SelectOnly;
            this.lblInUse.Visible = inUse;
            this.btnSelect.Enabled = !this.isSelected && !inUse;
        }

        private void LoadPicture()
        {
            // Without a file name or a board the box stays empty. A download error is traced and
            // leaves it empty too.
            if (this.BdImage == null || string.IsNullOrEmpty(this.BdImage.FileName) || EIOBoardData.DABoard == null)
                return;
            try
            {
                this.pictureBox.Image = EIOBoardData.DABoard.DownloadPicture(this.BdImage.FileName);
            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.WriteLine(AdvMessageBoxExt.PrintExceptionRec(ex));
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // A 3-pixel frame drawn just inside the edges marks the chosen picture.
            if (this.isSelected)
                using (Pen pen = new Pen(Color.RoyalBlue, 3))
                    e.Graphics.DrawRectangle(pen, 1, 1, this.Width - 3, this.Height - 3);
        }

        private void Raise(EventHandler<EventArgs<BDImages>> handler)
        {
            if (handler != null)
                handler(this, new EventArgs<BDImages>(this.BdImage));
        }

        /// <summary>
        /// pictureBox is added first, so it fills the space left after the top label and the bottom
        /// button row are docked.
        /// </summary>
        private void InitializeComponent()
        {
            this.pictureBox = new PictureBox { Dock = DockStyle.Fill, SizeMode = PictureBoxSizeMode.Zoom, BackColor = Color.White };
            this.lblInUse = new Label { Text = "In use", Dock = DockStyle.Top, Height = 16, TextAlign = ContentAlignment.MiddleCenter, ForeColor = Color.White,
                BackColor = Color.Gray, Visible = false };
            FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 28, FlowDirection = FlowDirection.LeftToRight };
            this.btnSelect = new Button { Text = "Use", Size = new Size(52, 22) };
            this.btnSelect.Click += (s, e) =>
            {
                this.Raise(this.EventSelectPicture);
                this.IsSelected = true;
            };
            this.btnDelete = new Button { Text = "Delete", Size = new Size(52, 22) };
            this.btnDelete.Click += (s, e) =>
            {
                if (MessageBox.Show(this, "Delete this picture?", "Delete Picture", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    this.Raise(this.EventDeletePicture);
            };
            buttons.Controls.Add(this.btnSelect);
            buttons.Controls.Add(this.btnDelete);
            this.Controls.Add(this.pictureBox);
            this.Controls.Add(this.lblInUse);
            this.Controls.Add(buttons);
            this.Padding = new Padding(4);
            this.Size = new Size(120, 120);
        }
    }
}
