/*
 * Writes a DataTable as text in one of two layouts chosen by Format: a tab-separated QuickBooks
 * time activity list, or, for every other format value, a fully quoted delimited table with a
 * header row. Callers set Data, Format and, for the quoted layout, Delimiter before calling
 * Export. Export(string) creates the file and passes its stream on.
 */
using System;
using System.IO;
using System.Text;
using System.Data;
using HelperLibrary;
using DABoard = CydeDor.DABoard;

namespace CydeDor
{
	public class TimeCardExport
	{
		private string delimiter;
		private TimeCardFormat format;
		private DataTable data;

		public string Delimiter
		{
			get { return this.delimiter; }
			set { this.delimiter = value; }
		}

		public TimeCardFormat Format
		{
			get { return this.format; }
			set { this.format = value; }
		}

		public DataTable Data
		{
			get { return this.data; }
			set { this.data = value; }
		}

		public void Export(string FileName)
		{
			using (FileStream stream = new FileStream(FileName, FileMode.Create, FileAccess.Write,
				FileShare.None))
			{
				this.Export(stream);
			}
		}

		public void Export(FileStream stream)
		{
			// With no table nothing is written, but Export(string) has already created or
			// truncated the file, so it is left empty.
			if (this.data == null) { return; }

			// ASCII encoding turns any non-ASCII character into '?'. Disposing the writer also
			// closes the stream that was passed in.
			using (StreamWriter w = new StreamWriter(stream, Encoding.ASCII))
			{
				switch (this.format)
				{
					case TimeCardFormat.QuickBooks:
						ExportQB(w);
						break;
					default:
						ExportOther(w);
						break;
				}
			}
		}

		private void ExportOther(StreamWriter writer)
		{
			// The delimiter follows every column but the last, so no line ends with one. Embedded
			// quotes are doubled: a column named a"b is written as "a""b".
			for (int i = 0; i < this.data.Columns.Count - 1; ++i)
			{
				writer.Write('"');
				writer.Write(this.data.Columns[i].ColumnName.Replace("\"", "\"\""));
				writer.Write("\"");
				writer.Write(this.delimiter);

			}
			writer.Write('"');
			writer.Write(this.data.Columns[this.data.Columns.Count - 1].ColumnName.Replace("\"", "\"\""));
			writer.WriteLine('"');

			for (int i = 0; i < this.data.Rows.Count; ++i)
			{
				for (int j = 0; j < this.data.Columns.Count - 1; ++j)
				{
					writer.Write('"');
					string text = this.data.Rows[i][j] as string;
					// In a column named Date, a value that parses as a date but not as a number is
					// written unchanged and without quote doubling. Numeric text such as 7.5 falls
					// through to the later branches.
					if (DateTime.TryParse(this.data.Rows[i][j].ToString(), out DateTime dateValue) && this.data.Columns[j].ColumnName == "Date" &&
						!float.TryParse(this.data.Rows[i][j].ToString(), out float val))
					{
						writer.Write(this.data.Rows[i][j]);
					}
					else if (text != null && !(text.Length == 0))
					{
						writer.Write(text.Replace("\"", "\"\""));
					}
					else
					{
						writer.Write(this.data.Rows[i][j]);
					}
					writer.Write("\"");
					writer.Write(this.delimiter);

				}
				writer.Write('"');
				// The last column tests non-empty strings first, so date-like text there stays as
				// it is. Only non-string values that parse as dates, such as a DateTime, are
				// rewritten as M/d/yyyy, whatever the column is named.
				string str = this.data.Rows[i][this.data.Columns.Count - 1] as string;
				if (str != null && !(str.Length == 0))
				{
					writer.Write(str.Replace("\"", "\"\""));
				}
				else if (DateTime.TryParse(this.data.Rows[i][this.data.Columns.Count - 1].ToString(), out DateTime dateTime) &&
					!float.TryParse(this.data.Rows[i][this.data.Columns.Count - 1].ToString(), out _))
				{
					writer.Write(dateTime.ToString("M/d/yyyy"));
				}
				else
				{
					writer.Write(this.data.Rows[i][this.data.Columns.Count - 1]);
				}
				writer.WriteLine("\"");
			}
		}

		private void ExportQB(StreamWriter writer)
		{
			// The header and every row have eleven tab-separated fields. Rows leave JOB, ITEM,
			// PROJ, NOTE and XFERTOPAYROLL empty and set BILLINGSTATUS to 0. Date, Last Name,
			// First Name, Payroll Type and Hours must exist, and Date and Hours must convert, or
			// an exception leaves Export.
			writer.WriteLine("!TIMEACT\tDATE\tJOB\tEMP\tITEM\tPITEM\tDURATION\tPROJ\tNOTE\tXFERTOPAYROLL\tBILLINGSTATUS");
			for (int i = 0; i < this.data.Rows.Count; ++i)
			{
				writer.Write("TIMEACT\t");
				DateTime date = Convert.ToDateTime(this.data.Rows[i]["Date"]);
				writer.Write(date.ToString("M/d/yyyy"));
				writer.Write("\t\t");
				writer.Write(this.data.Rows[i]["Last Name"]);
				writer.Write(", ");
				writer.Write(this.data.Rows[i]["First Name"]);
				writer.Write("\t");

				writer.Write("\t");
				
				writer.Write(this.data.Rows[i]["Payroll Type"]);
				writer.Write("\t");
				
				// DURATION has two decimals in the current culture, so 7.5 becomes 7.50.
				float hours = Convert.ToSingle(this.data.Rows[i]["Hours"]);
				writer.Write(hours.ToString("0.00"));
				
				writer.Write("\t");
				writer.Write("\t");
				writer.Write("\t");
				writer.Write("\t");
				writer.Write(0);
				writer.WriteLine();
			}
		}
	}
}
