using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace HelperLibrary
{
    /// <summary>
    /// A rich text box with a text and highlight colour by name and printing of its text.
    /// </summary>
    public class AdvRichTextBox : RichTextBox
    {
        private RtfColor textColor = RtfColor.Black;
        private RtfColor highlightColor = RtfColor.White;
        private string printText;
        private int printPosition;
        private int printPage;

        /// <summary>The colour of the text.</summary>
        public RtfColor TextColor
        {
            get { return textColor; }
            set { textColor = value; ForeColor = ToColor(value); }
        }

        /// <summary>The colour behind the text.</summary>
        public RtfColor HiglightColor
        {
            get { return highlightColor; }
            set { highlightColor = value; BackColor = ToColor(value); }
        }

        public string PrintTitle { get; set; }

        /// <summary>True to print page number and date at the foot of each page.</summary>
        public bool IsPrintFooter { get; set; }

        /// <summary>The System.Drawing colour of an RtfColor.</summary>
        public static Color ToColor(RtfColor color)
        {
            switch (color)
            {
                case RtfColor.Fuchsia: return Color.Fuchsia;
                case RtfColor.Aqua: return Color.Aqua;
                default: return Color.FromName(color.ToString());
            }
        }

        /// <summary>
        /// Prints the text from start up to end under the title given; with showPrintDialog the
        /// printer is chosen first.
        /// </summary>
        public void Print(int start, int end, string title, bool showPrintDialog)
        {
            start = Math.Max(0, Math.Min(start, TextLength));
            end = Math.Max(start, Math.Min(end, TextLength));
            printText = Text.Substring(start, end - start);
            PrintTitle = title;
            using (PrintDocument document = new PrintDocument())
            {
                document.DocumentName = title;
                document.BeginPrint += (s, e) => { printPosition = 0; printPage = 0; };
                document.PrintPage += Document_PrintPage;
                if (showPrintDialog)
                {
                    using (PrintDialog dialog = new PrintDialog())
                    {
                        dialog.Document = document;
                        if (dialog.ShowDialog(FindForm()) != DialogResult.OK)
                        {
                            return;
                        }
                    }
                }
                document.Print();
            }
        }

        private void Document_PrintPage(object sender, PrintPageEventArgs e)
        {
            // The page is drawn in points (a hundredth of an inch is 0.72 points), as the grid's print:
            // Mono's printer Graphics places text in points whatever the page unit, so in hundredths
            // of an inch the text began at 100 points for 1 inch and ran off the page's right edge.
            e.Graphics.PageUnit = GraphicsUnit.Point;
            RectangleF bounds = new RectangleF(e.MarginBounds.X * 0.72f, e.MarginBounds.Y * 0.72f, e.MarginBounds.Width * 0.72f, e.MarginBounds.Height * 0.72f);
            float top = bounds.Top;
            using (Font titleFont = new Font(Font.FontFamily, Font.Size * 1.4f, FontStyle.Bold))
            {
                if (printPage == 0 && !string.IsNullOrEmpty(PrintTitle))
                {
                    e.Graphics.DrawString(PrintTitle, titleFont, Brushes.Black, bounds.Left, top);
                    top += titleFont.GetHeight(e.Graphics) * 1.5f;
                }
            }
            float footer = IsPrintFooter ? Font.GetHeight(e.Graphics) * 1.5f : 0;
            RectangleF area = new RectangleF(bounds.Left, top, bounds.Width, bounds.Bottom - top - footer);
            string rest = printText.Substring(printPosition);
            e.Graphics.MeasureString(rest, Font, area.Size, StringFormat.GenericTypographic, out int chars, out int lines);
            chars = Math.Max(1, chars);
            using (SolidBrush brush = new SolidBrush(ForeColor))
            {
                e.Graphics.DrawString(rest.Substring(0, Math.Min(chars, rest.Length)), Font, brush, area, StringFormat.GenericTypographic);
            }
            printPosition += chars;
            printPage++;
            if (IsPrintFooter)
            {
                e.Graphics.DrawString(string.Format("Page {0} - {1:g}", printPage, DateTime.Now), Font, Brushes.Black, bounds.Left, bounds.Bottom - Font.GetHeight(e.Graphics));
            }
            e.HasMorePages = printPosition < printText.Length;
        }
    }
}
