/*
 * Prints a grid whose first row is taller than a page and checks that printing ends after two
 * pages. The pages are counted by a print controller that draws each one on a bitmap instead of
 * sending it to a printer.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Threading;
using System.Windows.Forms;
using HelperLibrary;
using Xunit;

namespace HelperLibrary.Tests
{
    public class GridPrintTests
    {
        [Fact]
        public void Print_ARowHigherThanThePageIsPrintedAloneAndThePrintEnds()
        {
            int pages = 0;
            Thread print = new Thread(() =>
            {
                using (var grid = new AdvDataGridView())
                {
                    grid.Columns.Add("Details", "Details");
                    // Joining 4000 null strings gives 3999 spaces, so the cell holds 3999 copies
                    // of "word ", a row taller than one page.
                    grid.Rows.Add(string.Join(" ", new string[4000]).Replace(" ", "word "));
                    grid.Rows.Add("short");
                    // The counting controller replaces the document's own, so nothing reaches a
                    // printer.
                    grid.PrintDocument.PrintController = new PageCounter(() => pages++);
                    grid.Print(false, PrintPageOrientation.Default, "Grid", false, true, true, false);
                }
            });
            // Windows Forms controls need a single-threaded apartment thread. As a background
            // thread, it cannot keep the test process alive if printing never ends.
            print.SetApartmentState(ApartmentState.STA);
            print.IsBackground = true;
            print.Start();

            // The timeout turns a print that never ends into a failed assertion.
            Assert.True(print.Join(TimeSpan.FromSeconds(30)), "the print did not end");
            // One page holds the tall row alone and the other holds the short row.
            Assert.Equal(2, pages);
        }

        /// <summary>Counts the pages printed, drawn on a bitmap.</summary>
        private class PageCounter : PrintController
        {
            private readonly Action counted;

            public PageCounter(Action counted)
            {
                this.counted = counted;
            }

            private Bitmap page;
            private Graphics graphics;

            /// <summary>
            /// Each page is counted as it starts and gets a new 850 by 1100 bitmap to draw on.
            /// </summary>
            public override Graphics OnStartPage(PrintDocument document, PrintPageEventArgs e)
            {
                counted();
                page = new Bitmap(850, 1100);
                return graphics = Graphics.FromImage(page);
            }

            public override void OnEndPage(PrintDocument document, PrintPageEventArgs e)
            {
                // Both are disposed at the end of every page, since OnStartPage makes a new pair
                // each time.
                graphics.Dispose();
                page.Dispose();
            }
        }
    }
}
