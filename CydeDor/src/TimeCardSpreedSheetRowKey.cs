/*
 * Key for one timecard spreadsheet row, equal to another only when WorkDate, TimeCardSys and Name
 * all match.
 */
using System;


namespace CydeDor
{
	public class TimeCardSpreedSheetRowKey
	{
		private DateTime workDate;
		private int timeCardSys;
		private string name;

		public DateTime WorkDate
		{
			get { return workDate; }
			set { workDate = value; }
		}

		public int TimeCardSys
		{
			get { return timeCardSys; }
			set { timeCardSys = value; }
		}

		public string Name
		{
			get { return name; }
			set { name = value; }
		}

		public override bool Equals(object obj)
		{
			if (obj == null) { return false; }
			TimeCardSpreedSheetRowKey timeCardSpreedSheetRowKey = obj as TimeCardSpreedSheetRowKey;
			if (timeCardSpreedSheetRowKey == null) return false;
			if (timeCardSpreedSheetRowKey.timeCardSys == this.timeCardSys
				&& timeCardSpreedSheetRowKey.workDate == this.workDate
				&& timeCardSpreedSheetRowKey.name == this.name)
			{ return true; }
			return false;
		}
		public override int GetHashCode()
		{
			// Name is left out of the hash, so keys that differ only by name share a hash code but
			// still compare unequal.
			return this.workDate.GetHashCode() ^ this.timeCardSys.GetHashCode();
		}
	}
}
