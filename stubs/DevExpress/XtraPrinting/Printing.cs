// Stand-in for DevExpress XtraPrinting (DevExpress.XtraPrinting: PrintingSystem,
// PrintableComponentLink, PageHeaderFooter and the small layout types reports use): a link
// prints its component (a grid's rows and columns, or any other control as it looks) through a
// PrintDocument shown in the WinForms print preview dialog, with the page header and footer
// texts and their [Date Printed], [Time Printed] and [Page # of Pages #] fields filled in.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;

namespace DevExpress.XtraPrinting
{
	public enum TextAlignment
	{
		TopLeft,
		MiddleLeft
	}

	/// <summary>
	/// Inner spacing of a report element, in units of dpi (100: hundredths of an inch).
	/// </summary>
	public class PaddingInfo
	{
		public PaddingInfo(int left, int right, int top, int bottom, float dpi)
		{
			Left = left;
			Right = right;
			Top = top;
			Bottom = bottom;
			Dpi = dpi;
		}

		public int Left { get; }
		public int Right { get; }
		public int Top { get; }
		public int Bottom { get; }
		public float Dpi { get; }
	}

	/// <summary>
	/// The texts of the page header: left, centre and right.
	/// </summary>
	public class PageHeaderArea
	{
		public StringCollection Content { get; } = new StringCollection();
	}

	/// <summary>
	/// The texts of the page footer: left, centre and right.
	/// </summary>
	public class PageFooterArea
	{
		public StringCollection Content { get; } = new StringCollection();
	}

	public class PageHeaderFooter
	{
		public PageHeaderArea Header { get; } = new PageHeaderArea();

		public PageFooterArea Footer { get; } = new PageFooterArea();
	}

	/// <summary>
	/// Holds the pages being printed; here it only groups links.
	/// </summary>
	public class PrintingSystem : Component
	{
	}

	/// <summary>
	/// Prints a component: a DataGridView's visible columns and rows as a table, any other
	/// control as it looks on screen.
	/// </summary>
	public class PrintableComponentLink : Component
	{
		private List<int[]> pageRows;

		public PrintableComponentLink(PrintingSystem printingSystem)
		{
			PrintingSystem = printingSystem;
		}

		public PrintingSystem PrintingSystem { get; }

		public object Component { get; set; }

		public bool Landscape { get; set; }

		public object PageHeaderFooter { get; set; } = new PageHeaderFooter();

		/// <summary>
		/// The title printed above the table on the first page.
		/// </summary>
		public string RtfReportHeader { get; set; }

		/// <summary>
		/// Shows the pages in the print preview dialog, from which they can be printed.
		/// </summary>
		public void ShowPreviewDialog()
		{
			using (PrintDocument document = CreateDocument())
			{
				PrintPreview.Show(document, (Component as Control)?.FindForm());
			}
		}

		internal PrintDocument CreateDocument()
		{
			PrintDocument document = new PrintDocument();
			document.DefaultPageSettings.Landscape = Landscape;
			int page = 0;
			document.BeginPrint += (s, e) => { page = 0; pageRows = null; };
			document.PrintPage += (s, e) =>
			{
				PrintPage(e, page);
				page++;
				e.HasMorePages = page < pageRows.Count;
			};
			return document;
		}

		private void PrintPage(PrintPageEventArgs e, int page)
		{
			Graphics g = e.Graphics;
			Rectangle area = e.MarginBounds;
			Font font = (Component as Control)?.Font ?? Control.DefaultFont;
			float line = font.GetHeight(g) + 6;
			PageHeaderFooter headerFooter = PageHeaderFooter as PageHeaderFooter;
			DataGridView grid = Component as DataGridView;
			List<DataGridViewColumn> columns = grid?.Columns.Cast<DataGridViewColumn>().Where(c => c.Visible).OrderBy(c => c.DisplayIndex).ToList();
			if (pageRows == null)
			{
				pageRows = Paginate(grid, area, line);
			}
			float y = area.Top;
			DrawSlots(g, headerFooter?.Header.Content, font, area, y, page);
			y += line;
			if (page == 0 && !string.IsNullOrEmpty(RtfReportHeader))
			{
				using (Font title = new Font(font.FontFamily, font.Size * 1.4f, FontStyle.Bold))
				{
					g.DrawString(RtfReportHeader, title, Brushes.Black, area.Left, y);
					y += title.GetHeight(g) * 1.5f;
				}
			}
			if (grid != null)
			{
				float total = columns.Sum(c => (float)c.Width);
				float scale = total > area.Width ? area.Width / total : 1f;
				float x = area.Left;
				using (Font bold = new Font(font, FontStyle.Bold))
				{
					foreach (DataGridViewColumn column in columns)
					{
						RectangleF cell = new RectangleF(x, y, column.Width * scale, line);
						g.FillRectangle(Brushes.Gainsboro, cell);
						g.DrawString(column.HeaderText, bold, Brushes.Black, cell, CellFormat);
						g.DrawRectangle(Pens.Gray, cell.X, cell.Y, cell.Width, cell.Height);
						x += cell.Width;
					}
				}
				y += line;
				foreach (int row in pageRows[page])
				{
					x = area.Left;
					foreach (DataGridViewColumn column in columns)
					{
						RectangleF cell = new RectangleF(x, y, column.Width * scale, line);
						object value = grid.Rows[row].Cells[column.Index].FormattedValue;
						g.DrawString(Convert.ToString(value, CultureInfo.CurrentCulture), font, Brushes.Black, cell, CellFormat);
						g.DrawRectangle(Pens.Gray, cell.X, cell.Y, cell.Width, cell.Height);
						x += cell.Width;
					}
					y += line;
				}
			}
			else if (Component is Control control && control.Width > 0 && control.Height > 0)
			{
				using (Bitmap image = new Bitmap(control.Width, control.Height))
				{
					control.DrawToBitmap(image, new Rectangle(Point.Empty, control.Size));
					float scale = Math.Min(1f, Math.Min(area.Width / (float)image.Width, (area.Bottom - y - line) / image.Height));
					g.DrawImage(image, area.Left, y, image.Width * scale, image.Height * scale);
				}
			}
			DrawSlots(g, headerFooter?.Footer.Content, font, area, area.Bottom - line, page);
		}

		/// <summary>
		/// Splits the grid's rows into pages of as many rows as fit.
		/// </summary>
		private List<int[]> Paginate(DataGridView grid, Rectangle area, float line)
		{
			List<int[]> pages = new List<int[]>();
			if (grid == null)
			{
				pages.Add(new int[0]);
				return pages;
			}
			int perPage = Math.Max(1, (int)((area.Height - line * 5) / line));
			int[] rows = Enumerable.Range(0, grid.Rows.Count).Where(r => grid.Rows[r].Visible && !grid.Rows[r].IsNewRow).ToArray();
			for (int i = 0; i < rows.Length || pages.Count == 0; i += perPage)
			{
				pages.Add(rows.Skip(i).Take(perPage).ToArray());
			}
			return pages;
		}

		/// <summary>
		/// Draws up to three texts left, centred and right, with their fields filled in.
		/// </summary>
		private void DrawSlots(Graphics g, StringCollection slots, Font font, Rectangle area, float y, int page)
		{
			if (slots == null)
			{
				return;
			}
			StringAlignment[] alignments = { StringAlignment.Near, StringAlignment.Center, StringAlignment.Far };
			for (int i = 0; i < slots.Count && i < alignments.Length; i++)
			{
				string text = slots[i]
					.Replace("[Date Printed]", DateTime.Now.ToShortDateString())
					.Replace("[Time Printed]", DateTime.Now.ToShortTimeString())
					.Replace("[Page # of Pages #]", string.Format(CultureInfo.CurrentCulture, "Page {0} of {1}", page + 1, pageRows.Count));
				using (StringFormat format = new StringFormat { Alignment = alignments[i] })
				{
					g.DrawString(text, font, Brushes.Black, new RectangleF(area.Left, y, area.Width, font.GetHeight(g) + 4), format);
				}
			}
		}

		private static readonly StringFormat CellFormat = new StringFormat { LineAlignment = StringAlignment.Center, Trimming = StringTrimming.EllipsisCharacter, FormatFlags = StringFormatFlags.NoWrap };
	}

	/// <summary>
	/// Shows a document in the WinForms print preview dialog.
	/// </summary>
	internal static class PrintPreview
	{
		internal static void Show(PrintDocument document, IWin32Window owner)
		{
			using (PrintPreviewDialog dialog = new PrintPreviewDialog { Document = document, Width = 900, Height = 700 })
			{
				dialog.ShowDialog(owner);
			}
		}
	}
}
