/*
 * Handles the schedule form's grid context-menu and double-click actions by turning a clicked grid
 * row into a future-status item to edit or delete. Each handler picks gridViewCalendar or
 * gridViewResources by ScheduleMode, reads that row's key cell, looks up the item with
 * FindFutureStatusItem, then calls the edit or delete routine. The edit and delete handlers both
 * read popup-menu event args stored in barButtonItemEdit.Tag, so that Tag must be set before
 * either menu item is clicked. Exceptions are shown in a message box instead of being rethrown.
 */
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraBars;
using System;
using System.Windows.Forms;
using System.Collections;
using System.Globalization;


namespace CydeDor
{
    public partial class ScheduleForm : Form
	{	
		#region Various Events
		private void barButtonItemEdit_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			try
			{
                DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventArgs p =
		   barButtonItemEdit.Tag as DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventArgs;

				// If the Tag holds no popup-menu args, the click does nothing.
				if (p != null)
                {
					int futureStatusSys;
					if (ScheduleMode==ScheduleMode.Calendar)
					{
						futureStatusSys = Convert.ToInt32(gridViewCalendar.GetRowCellValue(p.HitInfo.RowHandle, gridColumnCalFutureStatusSys));
					}
					else
					{
						futureStatusSys = Convert.ToInt32(gridViewResources.GetRowCellValue(p.HitInfo.RowHandle, gridColumnResEventSys));
					}
					
					var f = FindFutureStatusItem(futureStatusSys);
					AddEditFutureStatus(f);
				}
				   
			}
            catch (Exception ex)
            {

				AdvMessageBoxExt.Show(ex);
            }
		   
		}

		private void barButtonItemDelete_ItemClick(object sender, ItemClickEventArgs e)
		{
			try
			{
				// Delete reads the edit button's Tag, not its own, so both menu items share the
				// args stored there.
				DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventArgs p =
		   barButtonItemEdit.Tag as DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventArgs;

				int futureStatusSys;
				CydeDor.FutureStatusItem f;
				bool IsError = false;
				if (p != null)
				{
					if (ScheduleMode == ScheduleMode.Calendar)
					{
						futureStatusSys = Convert.ToInt32(gridViewCalendar.GetRowCellValue(p.HitInfo.RowHandle, gridColumnCalFutureStatusSys));
						f = FindFutureStatusItem(futureStatusSys);
						// The delete routine reports failure through IsError, and the grid row is
						// removed only when it stays false, so a failed delete leaves the row
						// visible.
						DeleteCalendarFutureStatus(f, ref IsError);
						if (!IsError)
						{
							gridViewCalendar.DeleteRow(p.HitInfo.RowHandle);
						}
					}
					else
					{
						futureStatusSys = Convert.ToInt32(gridViewResources.GetRowCellValue(p.HitInfo.RowHandle, gridColumnResEventSys));
						f = FindFutureStatusItem(futureStatusSys);
						DeleteResourcesEvent(f, ref IsError);
						if (!IsError)
						{
							gridViewResources.DeleteRow(p.HitInfo.RowHandle);
						}	
							
						// After a successful delete of a recurring item, the resources view is
						// reloaded as well; a null item skips this.
						if ((!IsError) && (f!=null)&&(f.Recurrence))
                        {
							RefreshResources();
                        }
					}
				}

			}
			catch (Exception ex)
			{

				AdvMessageBoxExt.Show(ex);
			}
		}



		private void gridListView_DoubleClick(object sender, EventArgs e)
		{
			try
			{
				GridHitInfo info = null;
				DevExpress.Utils.DXMouseEventArgs ea = e as DevExpress.Utils.DXMouseEventArgs;
				// Only a left-button double-click computes hit info, and otherwise info stays null
				// so nothing happens; this unbraced if covers just the mode check below.
				if (ea != null && ea.Button == MouseButtons.Left && ea.Clicks > 1)
					if(ScheduleMode==ScheduleMode.Calendar)
					{
						info = gridViewCalendar.CalcHitInfo(ea.X, ea.Y);
					}
					else
					{
						info = gridViewResources.CalcHitInfo(ea.X, ea.Y);
					}
				
				// A negative row handle marks a group or other non-data row, so it is ignored.
				if (info != null && info.RowHandle >= 0)
				{
					if (info.InRow || info.InRowCell)
					{
						int futureStatusSys;
						if(ScheduleMode== ScheduleMode.Calendar)
						{
							futureStatusSys = Convert.ToInt32(gridViewCalendar.GetRowCellValue(info.RowHandle, gridColumnCalFutureStatusSys));
						}
						else
						{
							futureStatusSys = Convert.ToInt32(gridViewResources.GetRowCellValue(info.RowHandle, gridColumnResEventSys));
						}
						
						var f = FindFutureStatusItem(futureStatusSys);
						if (f != null)
						{
							AddEditFutureStatus(f);
						}
					}
				}

			}
			catch (Exception ex)
			{
				AdvMessageBoxExt.Show(ex);
			}

		}

		#endregion Various Events

		#region Local Subroutines
		/// <summary>
		/// Scans the options list for the first entry matching both keys. It returns an empty
		/// string when the list is null or nothing matches, and the cast fails if the field holds
		/// anything other than an ArrayList.
		/// </summary>
		private string GetCustomColumnOptionName(int customColumnSys,int customColumnOptionSys)
        {
			if (customColumnOptions!=null)
            {
				foreach (CydeDor.BasicData.BDCustomColumnOptions item in ((ArrayList)customColumnOptions))
                {
					if ((item.CustomColumnSys== customColumnSys)&&(item.CustomColumnOptionSys==customColumnOptionSys))
					{
						return item.OptionName;
					}
				}
			}
			return string.Empty;
        }
		#endregion

		#region Cleanup
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Owned components are released only on an explicit Dispose, not from a finalizer.
			if (disposing)
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		#endregion
	}
}
