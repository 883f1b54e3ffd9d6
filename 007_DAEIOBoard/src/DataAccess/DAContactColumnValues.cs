using System.Collections.Generic;
using System.Data;
using System.Linq;
using CydeDor;
using CydeDor.BasicData;
using GlobalLibrary;

namespace CydeDor.DataAccess
{
	/// <summary>
	/// The cached custom column values of the organisation'\''s people (eb_GetContactColumnValues).
	/// </summary>
	public class DAContactColumnValues : DataAccessBase<BDContactColumnValues>
	{
		/// <summary>
		/// The list of the logged-in user's organisation.
		/// </summary>
		public static DAContactColumnValues CurrentObject { get; } = new DAContactColumnValues();

		protected override DataSet LoadDataSet(DABoard daBoard)
		{
			return daBoard.ExecuteDataSet(Global.DBGetContactColumnValues, "OrganizationSys", daBoard.CurrentUser.OrganizationSys);
		}

		/// <summary>
		/// Reads the list again, from <paramref name="ds"/> when given.
		/// </summary>
		public void Reload(DABoard daBoard, DataSet ds)
		{
			if (ds != null)
				this.Fill(ds);
			else
				this.Reload(daBoard);
		}

		/// <summary>
		/// The values of one person; <paramref name="workItemController"/> true gives those of the
		/// work item columns, false those of the other columns.
		/// </summary>
		public List<BDContactColumnValues> FindByContactSys(int contactSys, bool workItemController)
		{
			HashSet<int> workItemColumns = new HashSet<int>(DACustomColumns.CurrentObject.List
				.Where(x => (x.MappedTableName ?? string.Empty).StartsWith("WorkItem")).Select(x => x.CustomColumnSys));
			return this.List.Where(x => x.ContactSys == contactSys && workItemColumns.Contains(x.CustomColumnSys) == workItemController).ToList();
		}
	}
}
