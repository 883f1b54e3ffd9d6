/*
 * Menu form that opens one of three timesheet screens and then closes itself. Load reads the
 * user's security rights to enable the create and review-timecard buttons. Those two buttons also
 * pass a timecard licence check before their form opens. The review-time button checks only that
 * the user is logged in.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using CydeDor;
using GlobalLibrary;

namespace CydeDor
{
	public partial class TimecardMainForm : Form
	{
		private bool IsAdmin;
		private bool CanCreateTimeCard;
		private bool CanReviewTimeCard;
		public TimecardMainForm()
		{
			InitializeComponent();
			this.Icon = Properties.ResourcesEx.TimeCard;
			this.btnReviewTimeRecord.Image = Properties.Resources.CalendarClock32;
			this.btnReviewTimecards.Image = Properties.Resources.timecard32alt;
			// These stay false until Load fills them from the security checks.
			this.IsAdmin = false;
			this.CanCreateTimeCard = false;
		}

		private void TimecardSelectionForm_Load(object sender, EventArgs e)
		{
			this.IsAdmin = EIOBoardData.DABoard.CheckSecurityObject(SecurityObject.TimecardAdmin);
			this.CanCreateTimeCard = EIOBoardData.DABoard.CheckSecurityObject(SecurityObject.CreateTimesheet);
            // Anyone allowed to create timesheets may also review them.
            this.CanReviewTimeCard = (EIOBoardData.DABoard.CheckSecurityObject(SecurityObject.ReadTimesheet) || CanCreateTimeCard);
			this.btnCreateTimecards.Enabled = (IsAdmin || CanCreateTimeCard);
			this.btnReviewTimecards.Enabled = (CanReviewTimeCard || CanCreateTimeCard || IsAdmin);
		}

		private void btnCancel_Click(object sender, EventArgs e)
		{
			this.Close();
		}

		private void btnReviewTimeRecord_Click(object sender, EventArgs e)
		{
			try
			{
				if (EIOBoardData.IsLoggedIn())
				{
					EIOBoardData.OpenReviewTimeRecordForm();
					Close();
				}
			}
			catch (Exception exc) { AdvMessageBoxExt.Show(exc); }
		}

		private bool CheckTimecardEnabled(bool showMsg)
		{
			// Without an AppSec object the feature counts as unlicensed, and no message is shown.
			if (EIOBoardData.DABoard.AppSec != null)
			{
				// The licence is checked against the server's date and time, not the local clock.
				if (EIOBoardData.DABoard.AppSec.IsTimecardLicensed(EIOBoardData.DABoard.ServerDateTime))
				{
					return true;
				}
				string message = "Sorry, this feature is not licensed, please contact sales.\r\nhttps://www.vendor.example/contact/".Replace("feature ", "feature 'Timecard' ");
				// showMsg only decides whether the refusal is shown; the result is false either
				// way.
				if (showMsg) { AdvMessageBoxExt.Show(new CydeDor.NonEmailedException(message), true); }
				return false;
			}
			return false;

		}

		private void btnReviewTimecards_Click(object sender, EventArgs e)
		{
			try
			{
				// The login state is passed as showMsg, so only logged-in users see the licence
				// message. The form opens whenever the licence check passes.
				if (CheckTimecardEnabled(EIOBoardData.IsLoggedIn()))
				{
					EIOBoardData.OpenReviewTimeCardForm();
					Close();
				}
			}
			catch (Exception exc) { AdvMessageBoxExt.Show(exc); }
		}

		private void btnCreateTimecards_Click(object sender, EventArgs e)
		{
			try
			{
				if (CheckTimecardEnabled(EIOBoardData.IsLoggedIn()))
				{
					EIOBoardData.OpenCreateTimeCardForm();
					Close();
				}
			}
			catch (Exception exc) { AdvMessageBoxExt.Show(exc); }
		}

		private void btnHelp_Click(object sender, EventArgs e)
		{
			try
			{
				EIOBoardData.OpenHelp("Timesheets.htm");
			}
			catch (Exception exc) { AdvMessageBoxExt.Show(exc); }
		}

		private void TimecardMainForm_KeyUp(object sender, KeyEventArgs e)
		{
			try
			{
				// KeyPreview lets the form see keys before its controls. F1 opens help and marks
				// the event handled. Other keys, and events already handled, are left alone.
				if (e.Handled == true) { return; }
				if (e.KeyCode == Keys.F1) { this.btnHelp_Click(sender, e); }
				else { return; }
				e.Handled = true;
			}
			catch (Exception exc) { AdvMessageBoxExt.Show(exc, "Workplace Error"); }
		}
	}
}
