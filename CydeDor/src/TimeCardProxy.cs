/*
 * Turns a timecard DataSet into a grid-ready DataSet in one of two layouts chosen by TemplateRow.
 * The vertical layout keeps one source row per entry, with columns trimmed and renamed. The
 * horizontal layout pivots the rows into one row per timecard, date and name, with a column per
 * payroll type. Callers set TimeCard and TemplateRow, plus TemplateExportColumns,
 * TemplatePayrollTypes and TimecardUserInfo for the horizontal layout, then call
 * GetFormattedTimeCard. That call resets the cached RowCount, so RowCount, ColumnCount and the
 * column indexer follow whichever layout the template last selected.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using CydeDor;
using CydeDor.BasicData;
using CydeDor.DataAccess;
using System.Drawing;

namespace CydeDor
{
	internal class TimeCardProxy
	{
		/// <summary>
		/// Set through TemplateRow, whose setter derives isQB and isVertical from it.
		/// </summary>
		private DataRow templateRow;
		private bool isQB;
		private bool isVertical;
		private DataSet dsPayrollTypes;
		private List<BDExportColumn> exportColumns;
		private Dictionary<int, UserInfo> timecardUserInfo;
		/// <summary>
		/// Cached horizontal RowCount; null means not yet computed, and GetFormattedTimeCard clears
		/// it so the next RowCount recounts.
		/// </summary>
		private int? rowCountCache;
		/// <summary>
		/// Ordinal of the Total column in the last horizontal table, or -1 when the template has no
		/// HoursTotal column; set by PrepareHorizontalDataForViewing.
		/// </summary>
		public int TotalIndex;
		private DataSet dsTimeCard;
		/// <summary>
		/// Keyed by grid position; GetFormattedTimeCard empties it on each call together with
		/// rowCountCache.
		/// </summary>
		private Dictionary<Point, DataRow> horizontalTimeCardCache = new Dictionary<Point, DataRow>();

		public enum RoundTo
		{
			Second,
			Minute,
			Hour,
			Day
		}

		/// <summary>
		/// Truncates to the given unit and rounds up by one unit when the next smaller unit is at
		/// least half, e.g. 10:29:30 to Minute gives 10:30:00 and 13:10 to Day gives midnight of
		/// the next day. Anything below the target unit, including ticks under a millisecond, is
		/// dropped. The result comes from the DateTime constructor, so its Kind is Unspecified. An
		/// enum value outside the four cases returns DateTime.MinValue.
		/// </summary>
		public static DateTime Round(DateTime d,RoundTo rt)
		{
			DateTime dateTime = default(DateTime);
			switch (rt)
			{
				case RoundTo.Day:
					dateTime = new DateTime(d.Year, d.Month, d.Day);
					if (d.Hour >= 12)
					{
						dateTime = dateTime.AddDays(1);
					}
					break;
				case RoundTo.Hour:
					dateTime = new DateTime(d.Year, d.Month, d.Day, d.Hour, 0, 0);
					if (d.Minute >= 30)
					{
						dateTime = dateTime.AddHours(1);
					}
					break;
				case RoundTo.Minute:
					dateTime = new DateTime(d.Year, d.Month, d.Day, d.Hour, d.Minute, 0);
					if (d.Second >= 30)
					{
						dateTime = dateTime.AddMinutes(1);
					}
					break;
				case RoundTo.Second:
					dateTime = new DateTime(d.Year, d.Month, d.Day, d.Hour, d.Minute, d.Second);
					if (d.Millisecond >= 500)
					{
						dateTime = dateTime.AddSeconds(1);
					}
					break;
			}
			return dateTime;
		}

		/// <summary>
		/// Rounds to the nearest second first, then subtracts those seconds, so the minutes are
		/// truncated rather than rounded: 10:15:42.700 becomes 10:15:43 and then 10:15:00.
		/// </summary>
		public static DateTime RemoveSecondsFromDate(DateTime date)
		{
			date = Round(date, RoundTo.Second);
			return date - System.TimeSpan.FromSeconds(date.Second);
		}

		public List<BDExportColumn> TemplateExportColumns
		{
			get
			{
				return exportColumns;
			}
			set
			{
				exportColumns = value;
			}
		}

		public Dictionary<int, UserInfo> TimecardUserInfo
		{
			get
			{
				return timecardUserInfo;
			}
			set
			{
				timecardUserInfo = value;
			}
		}

		public DataSet TemplatePayrollTypes
		{
			get
			{
				return dsPayrollTypes;
			}
			set
			{
				dsPayrollTypes = value;
			}
		}

		/// <summary>
		/// Returns null when no TimeCard is set. The horizontal layout builds a new table; the
		/// vertical one works on a copy, so the source DataSet keeps its own columns and names.
		/// </summary>
		public DataSet GetFormattedTimeCard()
		{
			if (dsTimeCard == null)
			{
				return null;
			}
			// With no payroll types, any row filter left on the source view is cleared.
			if (dsPayrollTypes == null)
			{
				dsTimeCard.Tables[0].DefaultView.RowFilter = "";
			}
			rowCountCache = null;
			horizontalTimeCardCache.Clear();
			if (!isVertical)
			{
				return PrepareHorizontalDataForViewing();
			}
			// Each column is removed or renamed only if present, so sources lacking some columns
			// are accepted. WorkDate must be renamed to Date before the loop that reads Date.
			DataSet dataSet = dsTimeCard.Copy();
			DataTable dataTable = dataSet.Tables[0];
			if (dataTable.Columns.Contains("TimeCardSys"))
			{
				dataTable.Columns.Remove("TimeCardSys");
			}
			if (dataTable.Columns.Contains("OrganizationSys"))
			{
				dataTable.Columns.Remove("OrganizationSys");
			}
			if (dataTable.Columns.Contains("StartDate"))
			{
				dataTable.Columns.Remove("StartDate");
			}
			if (dataTable.Columns.Contains("EndDate"))
			{
				dataTable.Columns.Remove("EndDate");
			}
			if (dataTable.Columns.Contains("DateCreated"))
			{
				dataTable.Columns.Remove("DateCreated");
			}
			if (dataTable.Columns.Contains("CreatedByUserSys"))
			{
				dataTable.Columns.Remove("CreatedByUserSys");
			}
			if (dataTable.Columns.Contains("CreatedByName"))
			{
				dataTable.Columns.Remove("CreatedByName");
			}
			if (dataTable.Columns.Contains("PayrollTypeSys"))
			{
				dataTable.Columns.Remove("PayrollTypeSys");
			}
			if (dataTable.Columns.Contains("PayrollType"))
			{
				dataTable.Columns.Remove("PayrollType");
			}
			if (dataTable.Columns.Contains("EmployeeName"))
			{
				dataTable.Columns.Remove("EmployeeName");
			}
			if (dataTable.Columns.Contains("TimecardDetailType"))
			{
				dataTable.Columns.Remove("TimecardDetailType");
			}
			if (dataTable.Columns.Contains("TimecardDetailValue"))
			{
				dataTable.Columns.Remove("TimecardDetailValue");
			}
			if (dataTable.Columns.Contains("WorkDate"))
			{
				dataTable.Columns["WorkDate"].ColumnName = "Date";
			}
			if (dataTable.Columns.Contains("TimecardDetailSys"))
			{
				dataTable.Columns.Remove("TimecardDetailSys");
			}
			// Replaces each date with its short date string in the current culture, dropping the
			// time of day from the display.
			foreach (DataRow row in dataTable.Rows)
			{
				row["Date"] = Convert.ToDateTime(row["Date"]).ToShortDateString();
			}
			if (dataTable.Columns.Contains("LastName"))
			{
				dataTable.Columns["LastName"].ColumnName = "Last Name";
			}
			if (dataTable.Columns.Contains("FirstName"))
			{
				dataTable.Columns["FirstName"].ColumnName = "First Name";
			}
			if (dataTable.Columns.Contains("OrderedFirstLastName"))
			{
				// SetOrdinal runs before the rename because it looks the column up by its old
				// name; Full Name ends up second and Payroll Type third.
				dataTable.Columns["OrderedFirstLastName"].SetOrdinal(1);
				dataTable.Columns["OrderedFirstLastName"].ColumnName = "Full Name";
			}
			if (dataTable.Columns.Contains("PaidTime"))
			{
				dataTable.Columns["PaidTime"].ColumnName = "Hours";
			}
			if (dataTable.Columns.Contains("PayrollTypeAlias"))
			{
				dataTable.Columns["PayrollTypeAlias"].SetOrdinal(2);
				dataTable.Columns["PayrollTypeAlias"].ColumnName = "Payroll Type";
			}
			// The filter is set on the copy's default view, so only views of the returned DataSet
			// hide rows with zero hours.
			dataSet.Tables[0].DefaultView.RowFilter = "Hours <> '0'";
			return dataSet;
		}

		private DataSet PrepareHorizontalDataForViewing()
		{
			TemplatePayrollType templatePayrollType = default(TemplatePayrollType);
			// Maps each grouping key to the index of its row in dataTable.
			Dictionary<TimeCardSpreedSheetRowKey, int> rowIndexByKey = new Dictionary<TimeCardSpreedSheetRowKey, int>();
			// Payroll types are matched on both alias and PayrollTypeSys; a source row whose pair
			// is not a template column adds no cell.
			Dictionary<TemplatePayrollType, int> payTypeOrdinals = new Dictionary<TemplatePayrollType, int>();
			List<int> totalledOrdinals = new List<int>();
			List<BDExportColumn> customExportColumns = new List<BDExportColumn>();
			DataTable dataTable = new DataTable();
			dataTable.Columns.Add("ContactSys");
			dataTable.Columns.Add("TimeCardSys");
			dataTable.Columns.Add("Date");
			// Reloaded so the per-contact values fetched below reflect the board's current data.
			DAContactColumnValues.CurrentObject.Reload(EIOBoardData.DABoard, null);
			if (exportColumns != null)
			{
				// Sorts the shared list in place, so the caller's TemplateExportColumns order
				// changes too.
				exportColumns.Sort();
				for (int i = 0; i < exportColumns.Count; i++)
				{
					BDExportColumn bDExportColumn = exportColumns[i];
					if (bDExportColumn.ExportColumnType == BDExportColumn.BDExportColumnType.PayrollType)
					{
						templatePayrollType = default(TemplatePayrollType);
						templatePayrollType.PayrollType = bDExportColumn.ExportColumnName;
						templatePayrollType.PayrollTypeSys = bDExportColumn.ExportColumnTargetSys;
						// DataColumnCollection.Add throws on a duplicate column name, and the
						// dictionary Add throws on a duplicate alias/Sys pair, so template column
						// names must be unique.
						dataTable.Columns.Add(bDExportColumn.ExportColumnName);
						int ordinal = dataTable.Columns.IndexOf(bDExportColumn.ExportColumnName);
						payTypeOrdinals.Add(templatePayrollType, ordinal);
						dataTable.Columns[bDExportColumn.ExportColumnName].DefaultValue = 0;
						// Only these ordinals feed the Total column.
						if (!bDExportColumn.ExcludedFromTotal)
						{
							totalledOrdinals.Add(ordinal);
						}
					}
					else if (bDExportColumn.ExportColumnType == BDExportColumn.BDExportColumnType.CustomColumn)
					{
						dataTable.Columns.Add(bDExportColumn.ExportColumnName);
						dataTable.Columns[bDExportColumn.ExportColumnName].DefaultValue = "";
						customExportColumns.Add(bDExportColumn);
					}
					else if (bDExportColumn.ExportColumnType == BDExportColumn.BDExportColumnType.HoursTotal)
					{
						dataTable.Columns.Add("Total");
						dataTable.Columns["Total"].DefaultValue = 0;
					}
				}
			}
			int nextRowIndex = 0;
			if (dsTimeCard.Tables[0] != null)
			{
				for (int j = 0; j < dsTimeCard.Tables[0].Rows.Count; j++)
				{
					TimeCardSpreedSheetRowKey timeCardSpreedSheetRowKey = new TimeCardSpreedSheetRowKey();
					if (dsTimeCard.Tables[0].Columns.Contains("TimeCardSys"))
					{
						timeCardSpreedSheetRowKey.TimeCardSys = Convert.ToInt32(dsTimeCard.Tables[0].Rows[j]["TimeCardSys"]);
					}
					// Only the date part goes into the key, so entries at different times on one
					// day share a row.
					timeCardSpreedSheetRowKey.WorkDate = Convert.ToDateTime(dsTimeCard.Tables[0].Rows[j]["WorkDate"]).Date;
					timeCardSpreedSheetRowKey.Name = (string)dsTimeCard.Tables[0].Rows[j]["OrderedFirstLastName"];
					templatePayrollType = default(TemplatePayrollType);
					templatePayrollType.PayrollType = dsTimeCard.Tables[0].Rows[j]["PayrollTypeAlias"].ToString();
					templatePayrollType.PayrollTypeSys = Convert.ToInt32(dsTimeCard.Tables[0].Rows[j]["PayrollTypeSys"]);
					// An empty string stands in when the source has no Cell column, so each cell
					// still has three fields.
					object cellColumnValue = dsTimeCard.Tables[0].Columns.Contains("Cell") ? dsTimeCard.Tables[0].Rows[j]["Cell"] : "";
					if (!rowIndexByKey.ContainsKey(timeCardSpreedSheetRowKey))
					{
						DataRow dataRow = dataTable.NewRow();
						rowIndexByKey.Add(timeCardSpreedSheetRowKey, nextRowIndex);
						// The Date column added to the layout above holds the work date.
						dataRow["Date"] = dsTimeCard.Tables[0].Rows[j]["WorkDate"];
						if (dsTimeCard.Tables[0].Columns.Contains("TimecardSys"))
						{
							dataRow["TimecardSys"] = dsTimeCard.Tables[0].Rows[j]["TimecardSys"];
						}
						dataRow["ContactSys"] = dsTimeCard.Tables[0].Rows[j]["ContactSys"];
						if (payTypeOrdinals.ContainsKey(templatePayrollType))
						{
							// A key seen for the first time gets its payroll cell here; later rows
							// with the same key and another payroll type fill their own cells in
							// the else branch below.
							dataRow[payTypeOrdinals[templatePayrollType]] = dsTimeCard.Tables[0].Rows[j]["PaidTime"] + "\u000e" + dsTimeCard.Tables[0].Rows[j]["Modified"] + "\u000e" + cellColumnValue;
						}
						List<BDContactColumnValues> contactColumnValues = DAContactColumnValues.CurrentObject.FindByContactSys(Convert.ToInt32(dataRow["ContactSys"]), false);
						if (contactColumnValues != null || contactColumnValues.Count <= 0)
						{
							foreach (BDExportColumn customColumn in customExportColumns)
							{
								if (customColumn.ExportColumnTargetSys != -1)
								{
									// Looks for a per-contact value first and falls back to the
									// mapped UserInfo field. For GroupList that fallback gives an
									// empty string, which the next lines replace with the user's
									// group list.
									string rawValue = FindContactColumnValue(customColumn.ExportColumnTargetSys, customColumn.MappedColumnName, Convert.ToInt32(dataRow["ContactSys"]), contactColumnValues);
									if (customColumn.MappedColumnName == "GroupList")
									{
										int key = Convert.ToInt32(dataRow["ContactSys"]);
										rawValue = timecardUserInfo[key].GroupList;
									}
									object parsedValue;
									// A null raw value is replaced by the column's DefaultValue
									// before parsing. Either way the cell is formatted with the
									// column's type, data format and phone format.
									if (rawValue != null)
									{
										parsedValue = DACustomColumns.ParseColumnValue((SettingValueTypes)customColumn.SettingValueTypeSys, rawValue);
									}
									else
									{
										parsedValue = DACustomColumns.ParseColumnValue((SettingValueTypes)customColumn.SettingValueTypeSys, customColumn.DefaultValue);
									}
									string columnValueFormatted = DACustomColumns.GetColumnValueFormatted((SettingValueTypes)customColumn.SettingValueTypeSys, DADataTypeFormats.CurrentObject.ItemBySys(customColumn.DataTypeFormatSys), parsedValue, (GlobalLibrary.PhoneNumberFormats)customColumn.PhoneNumberFormat);
									dataRow[customColumn.ExportColumnName] = columnValueFormatted;
								}
							}
						}
						// The row is added only after every cell is filled, so its index matches
						// the nextRowIndex recorded for its key.
						dataTable.Rows.Add(dataRow);
						nextRowIndex++;
					}
					else if (payTypeOrdinals.ContainsKey(templatePayrollType))
					{
						// If two source rows share both key and payroll type, the later one
						// overwrites the earlier cell.
						dataTable.Rows[rowIndexByKey[timeCardSpreedSheetRowKey]][payTypeOrdinals[templatePayrollType]] = dsTimeCard.Tables[0].Rows[j]["PaidTime"] + "\u000e" + dsTimeCard.Tables[0].Rows[j]["Modified"] + "\u000e" + cellColumnValue;
					}
				}
			}
			TotalIndex = dataTable.Columns.IndexOf("Total");
			for (int k = 0; k < dataTable.Rows.Count; k++)
			{
				double rowTotal = 0.0;
				foreach (int totalledOrdinal in totalledOrdinals)
				{
					if (dataTable.Rows[k][totalledOrdinal] != null && dataTable.Rows[k][totalledOrdinal].ToString().Length != 0)
					{
						rowTotal += Convert.ToDouble(Convert.ToString(dataTable.Rows[k][totalledOrdinal]).Split('\u000e')[0]);
					}
				}
				if (TotalIndex >= 0)
				{
					dataTable.Rows[k][TotalIndex] = rowTotal;
				}
			}
			int dateOrdinal = dataTable.Columns.IndexOf("Date");
			DataSet dataSet = new DataSet();
			foreach (DataRow row in dataTable.Rows)
			{
				// Each row's Date came raw from the first source row of its key. Here it is turned
				// into a string, parsed back and shortened to the current culture's short date.
				row[dateOrdinal] = Convert.ToDateTime(row[dateOrdinal].ToString()).ToShortDateString();
			}
			dataSet.Tables.Add(dataTable);
			return dataSet;
		}

		/// <summary>
		/// Builds a row filter matching only the template's payroll types, e.g. "1=0 OR
		/// PayrollTypeSys=5 OR PayrollTypeSys=7 ". The leading 1=0 lets every clause start with OR
		/// and matches nothing when there are no types. The vertical layout gets an empty filter.
		/// </summary>
		private string GeneratePayrollTypesFilter()
		{
			if (isVertical)
			{
				return "";
			}
			
			StringBuilder sb = new StringBuilder();
			sb.Append("1=0 ");
			for (int i = 0; i < dsPayrollTypes.Tables[0].Rows.Count; i++)
			{
				object[] args = new object[1]
				{
						dsPayrollTypes.Tables[0].Rows[i]["PayrollTypeSys"]
				};
				sb.AppendFormat("OR PayrollTypeSys={0} ", args);
			}
			return sb.ToString();
		}

		/// <summary>
		/// Returns the first value whose CustomColumnSys matches. Otherwise it reads the mapped
		/// field from TimecardUserInfo, which must then contain contactSys or the dictionary
		/// indexer throws KeyNotFoundException.
		/// </summary>
		private string FindContactColumnValue(int columnSys, string mappedColumn, int contactSys, List<BDContactColumnValues> columnValues)
		{
			foreach (BDContactColumnValues columnValue in columnValues)
			{
				if (columnValue.CustomColumnSys == columnSys)
				{
					return columnValue.ColumnValue;
				}
			}
			return GetContactValueFromUser(mappedColumn, timecardUserInfo[contactSys]);
		}

		/// <summary>
		/// Returns an empty string for a null mapping and for enum values without a case. A
		/// non-null name must be a CustomColumnMappedColumn member name, or Enum.Parse throws.
		/// </summary>
		private string GetContactValueFromUser(string mappedColumn, UserInfo user)
		{
			if (mappedColumn != null)
			{
				switch ((CustomColumnMappedColumn)Enum.Parse(typeof(CustomColumnMappedColumn), mappedColumn))
				{
					case CustomColumnMappedColumn.AIMAccountName:
						return user.AIMAccountName;
					case CustomColumnMappedColumn.Cell:
						return user.Cell;
					case CustomColumnMappedColumn.Comment:
						return user.GetComment();
					case CustomColumnMappedColumn.SkypeAccountName:
						return user.SkypeUserName;
					case CustomColumnMappedColumn.DOB:
						return user.DOB.ToString();
					case CustomColumnMappedColumn.EmailAddress:
						return user.EmailAddress;
					case CustomColumnMappedColumn.Ext:
						return user.Ext;
					case CustomColumnMappedColumn.Fax:
						return user.Fax;
					case CustomColumnMappedColumn.FirstName:
						return user.FirstName;
					case CustomColumnMappedColumn.FullName:
						return user.GetFullName();
					case CustomColumnMappedColumn.MobileCarrierName:
						return DAMobileCarrier.CurrentObject.NameBySys(user.MobileCarrierSys);
					case CustomColumnMappedColumn.UserType:
						return user.UserType.ToString();
					// GroupList is left empty here; the horizontal builder fills it from
					// UserInfo.GroupList.
					case CustomColumnMappedColumn.GroupList:
					{
						return "";
					}
					case CustomColumnMappedColumn.MSNAccountName:
						return user.MSNAccountName;
					case CustomColumnMappedColumn.IMEI:
						return user.IMEI;
					case CustomColumnMappedColumn.UserID:
						return user.UserID;
					case CustomColumnMappedColumn.UserSys:
						return user.UserSys.ToString();
					case CustomColumnMappedColumn.UserPIN:
						return user.UserPIN;
					case CustomColumnMappedColumn.UserName:
						return user.UserName;
					case CustomColumnMappedColumn.HomeAddress:
						return user.HomeAddress;
					case CustomColumnMappedColumn.HomeCity:
						return user.HomeCity;
					case CustomColumnMappedColumn.HomeEMail:
						return user.HomeEMail;
					case CustomColumnMappedColumn.HomeFax:
						return user.HomeFax;
					case CustomColumnMappedColumn.HomePhone:
						return user.HomePhone;
					case CustomColumnMappedColumn.HomeState:
						return user.HomeState;
					case CustomColumnMappedColumn.HomeZip:
						return user.HomeZip;
					// Both EmployeeIDNumber and MedicalRecord read MedicalRecordNumber.
					case CustomColumnMappedColumn.EmployeeIDNumber:
						return user.MedicalRecordNumber;
					case CustomColumnMappedColumn.LastName:
						return user.LastName;
					case CustomColumnMappedColumn.LastNameFirstName:
						return user.GetLastNameFirstName();
					case CustomColumnMappedColumn.LocationName:
						return user.LocationName;
					case CustomColumnMappedColumn.AutoLocationName:
						return user.AutoLocationName;
					case CustomColumnMappedColumn.PreviousAutoLocationName:
						return user.PreviousAutoLocationName;
					case CustomColumnMappedColumn.Pager:
						return user.Pager;
					case CustomColumnMappedColumn.Phone:
						return user.Phone;
					case CustomColumnMappedColumn.Position:
						return user.Position;
					case CustomColumnMappedColumn.MedicalRecord:
						return user.MedicalRecordNumber;
					case CustomColumnMappedColumn.Age:
						return user.Age;
					case CustomColumnMappedColumn.WorkingTimeStart:
						return user.WorkingTimeStart.ToString();
					case CustomColumnMappedColumn.WorkingTimeEnd:
						return user.WorkingTimeEnd.ToString();
					case CustomColumnMappedColumn.StaticComment:
						return user.StaticComment;
				}
			}
			return "";
		}

		public DataSet TimeCard
		{
			get
			{
				return dsTimeCard;
			}
			set
			{
				dsTimeCard = value;
			}
		}

		public DataRow TemplateRow
		{
			get
			{
				return templateRow;
			}
			// Assigning the same row again keeps the derived flags. A null row counts as QB, and
			// QB always forces the vertical layout. The short-circuit also keeps a null row from
			// being read for IsVertical.
			set
			{
				if (templateRow == value)
				{
					return;
				}
				templateRow = value;
				if (templateRow == null || Convert.ToInt32(templateRow["IsTemplatePayrollQB"]) == 1)
				{
					isQB = true;
				}
				else
				{
					isQB = false;
				}
				if (isQB || Convert.ToInt32(templateRow["IsVertical"]) == 1)
				{
					isVertical = true;
				}
				else
				{
					isVertical = false;
				}
			}
		}

		/// <summary>
		/// The vertical count matches the six headers of the indexer. The horizontal count is the
		/// number of payroll types plus four and needs TemplatePayrollTypes set.
		/// </summary>
		public int ColumnCount
		{
			get
			{
				if (isVertical)
				{
					return 6;
				}
				return dsPayrollTypes.Tables[0].Rows.Count + 4;
			}
		}

		/// <summary>
		/// The vertical count is the raw source row count, not the filtered view. The horizontal
		/// count is cached until GetFormattedTimeCard runs again.
		/// </summary>
		public int RowCount
		{
			get
			{
				int rowCount = 0;
				if (dsTimeCard == null)
				{
					return 0;
				}
				if (isVertical)
				{
					return dsTimeCard.Tables[0].Rows.Count;
				}
				// Counts changes of contact, timecard and date between neighbouring rows, so rows
				// must be grouped by these keys. The values are compared with object.Equals.
				if (!rowCountCache.HasValue)
				{
					object prevContactSys = null;
					object prevTimeCardSys = null;
					object prevWorkDate = null;
					for (int i = 0; i < dsTimeCard.Tables[0].Rows.Count; i++)
					{
						object contactSys = TimeCard.Tables[0].Rows[i]["ContactSys"];
						object timeCardSys = TimeCard.Tables[0].Rows[i]["TimeCardSys"];
						object workDate = TimeCard.Tables[0].Rows[i]["WorkDate"];
						// Example: rows keyed (A,1,Mon), (A,1,Mon), (A,1,Tue), (B,2,Tue) give 3.
						// The first row always counts because the previous values start as null,
						// which no column value equals, DBNull included.
						if (!object.Equals(contactSys, prevContactSys) || !object.Equals(timeCardSys, prevTimeCardSys) || !object.Equals(workDate, prevWorkDate))
						{
							rowCount++;
						}
						prevContactSys = contactSys;
						prevTimeCardSys = timeCardSys;
						prevWorkDate = workDate;
					}
					rowCountCache = rowCount;
				}
				return rowCountCache.Value;
			}
		}

		/// <summary>
		/// Header names for the vertical layout by column index, matching the renamed columns; the
		/// horizontal layout and indexes outside 0-5 give null.
		/// </summary>
		public string this[int column] => !isVertical ? null : column switch
        {
            0 => "Date", 
            1 => "Last Name", 
            2 => "First Name", 
            3 => "Full Name", 
            4 => "Hours", 
            5 => "Payroll Type", 
            _ => null, 
        };
    }
}
