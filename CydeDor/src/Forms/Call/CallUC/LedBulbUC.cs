using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace CydeDor.Forms.Call.CallUC
{
    /// <summary>
    /// A round lamp: lit in Color when On, a dark shade of it when off. The dialer blinks it by
    /// toggling On.
    /// </summary>
    public class LedBulbUC : UserControl
    {
        private Color color = Color.LawnGreen;
        private bool on = true;

        public LedBulbUC()
        {
            this.SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw |
                ControlStyles.UserPaint | ControlStyles.SupportsTransparentBackColor, true);
            this.Size = new Size(25, 25);
        }

        /// <summary>The lamp's colour when lit.</summary>
        [DefaultValue(typeof(Color), "LawnGreen")]
        public Color Color
        {
            get { return this.color; }
            set
            {
                this.color = value;
                this.Invalidate();
            }
        }

        /// <summary>Whether the lamp is lit.</summary>
        [DefaultValue(true)]
        public bool On
        {
            get { return this.on; }
            set
            {
                if (this.on == value)
                    return;
                this.on = value;
                this.Invalidate();
            }
        }

        /// <summary>The colour drawn: Color when on, a third of its brightness when off.</summary>
        public Color ShownColor
        {
            get { return this.on ? this.color : Color.FromArgb(this.color.A, this.color.R / 3, this.color.G / 3, this.color.B / 3); }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            int size = System.Math.Min(this.ClientSize.Width - this.Padding.Horizontal, this.ClientSize.Height - this.Padding.Vertical);
            if (size <= 2)
                return;
            Rectangle bulb = new Rectangle(this.Padding.Left, this.Padding.Top, size - 1, size - 1);
            e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
            using (SolidBrush brush = new SolidBrush(this.ShownColor))
                e.Graphics.FillEllipse(brush, bulb);
            if (this.on)
            {
                Rectangle shine = new Rectangle(bulb.X + size / 5, bulb.Y + size / 6, size / 3, size / 4);
                using (SolidBrush brush = new SolidBrush(Color.FromArgb(140, Color.White)))
                    e.Graphics.FillEllipse(brush, shine);
            }
            using (Pen pen = new Pen(Color.FromArgb(90, Color.Black)))
                e.Graphics.DrawEllipse(pen, bulb);
        }
    }
}
