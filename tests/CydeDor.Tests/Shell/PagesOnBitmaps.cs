using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;

namespace CydeDor.Tests
{
    /// <summary>
    /// Prints each page onto a bitmap of 72 dots an inch (a dot a point, the unit the grid prints in).
    /// </summary>
    internal class PagesOnBitmaps : PrintController
    {
        private readonly List<Bitmap> pages;

        public PagesOnBitmaps(List<Bitmap> pages)
        {
            this.pages = pages;
        }

        public override Graphics OnStartPage(PrintDocument document, PrintPageEventArgs e)
        {
            int side = Math.Max(e.PageBounds.Width, e.PageBounds.Height) * 72 / 100;
            Bitmap page = new Bitmap(side, side);
            page.SetResolution(72, 72);
            pages.Add(page);
            Graphics g = Graphics.FromImage(page);
            g.Clear(Color.White);
            return g;
        }

        public override void OnEndPage(PrintDocument document, PrintPageEventArgs e)
        {
            e.Graphics.Dispose();
        }
    }
}
