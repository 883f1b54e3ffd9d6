using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using CydeDor.BasicData;
using CydeDor.DataAccess;
using GlobalLibrary;

namespace CydeDor
{
    /// <summary>
    /// The click handlers of the board's menu items that the other parts only declare and show:
    /// dial or transfer to one of the person's numbers, page, meeting, call/GPS/location and status
    /// history, the roll-call answer, group membership, the guest's status, the print items of the
    /// guest menus, and the timers that keep the counter, waiting-time and age cells current.
    /// Each acts on the row the menu was opened on (selectedUser, set by cmsRow_Opening).
    /// </summary>
    public partial class BoardUC : AsyncLoadDataUControl
    {
        /// <summary>
        /// Whether overdue counter cells are drawn highlighted in this half-second.
        /// </summary>
        private bool counterFlashOn;

        #region Dial or transfer

        /// <summary>
        /// While the dialer holds a call that can be transferred the call goes to number (the menu
        /// then reads "Transfer"); otherwise number is dialed, unless the dialer already calls it.
        /// </summary>
        private void DialOrTransfer(string number)
        {
            this.cmsRow.Close();
            if (string.IsNullOrWhiteSpace(number))
            {
                return;
            }
            number = number.Trim();
            CydeDor.Forms.Call.Dialer dialer = EIOBoardData.DialerForm;
            bool dialerOpen = dialer != null && !dialer.IsDisposed;
            if (dialerOpen && dialer.CanTransfer())
            {
                dialer.TransferToAddress(number);
            }
            else if (!dialerOpen || !dialer.Found(number))
            {
                TAPIController.Dial(number);
            }
        }

        private void extToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                this.DialOrTransfer(this.selectedUser.Ext);
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex, "Workplace Error");
            }
        }

        private void phoneToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                this.DialOrTransfer(this.selectedUser.Phone);
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex, "Workplace Error");
            }
        }

        private void homeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                this.DialOrTransfer(this.selectedUser.HomePhone);
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex, "Workplace Error");
            }
        }

        private void pagerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                this.DialOrTransfer(this.selectedUser.Pager);
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex, "Workplace Error");
            }
        }

        private void cellToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                this.DialOrTransfer(this.selectedUser.Cell);
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex, "Workplace Error");
            }
        }

        #endregion Dial or transfer

        #region Page, meeting

        /// <summary>
        /// Opens the pager message window addressed to the person's pager.
        /// </summary>
        private void sendPageMsgToolStripItem_Click(object sender, EventArgs e)
        {
            try
            {
                SendMessageToPagerForm pagerForm = new SendMessageToPagerForm();
                pagerForm.Users.Clear();
                pagerForm.Users.Add(this.selectedUser);
                pagerForm.Show();
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex, "Workplace Error");
            }
        }

        /// <summary>
        /// Starts (or joins the running) online meeting with the user's meeting key; once it has
        /// started, the person is sent its join address by chat.
        /// </summary>
        private void goToMeetingToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                UserInfo user = this.selectedUser;
                EIOBoardData.OpenStartMeetingForm(meeting => this.InviteToMeeting(user, meeting), EIOBoardData.DASettings.DALRETROKey);
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex, "Workplace Error");
            }
        }

        /// <summary>
        /// Sends user a chat message with the meeting's join address; nothing is sent while the
        /// chat is not connected.
        /// </summary>
        private void InviteToMeeting(UserInfo user, GlobalDALRETRO.DALRETROMeetingResponse meeting)
        {
            if (user == null || meeting == null || string.IsNullOrEmpty(meeting.JoinURL) || EIOBoardData.ChatClass == null || !EIOBoardData.ChatClass.IsLive)
            {
                return;
            }
            ChatMessage message = new ChatMessage();
            message.MessageID = Guid.NewGuid();
            message.ChatMessageType = ChatMessageType.Message;
            message.FillWithMyUserInfo();
            message.WindowID = Guid.NewGuid();
            message.ToUserName.Clear();
            message.ToUserName.Add(ChatForm.ChatName(user));
            message.Message = string.Format("Please join my meeting \"{0}\": {1}", meeting.Subject, meeting.JoinURL);
            message.TimeStamp = DateTime.Now;
            message.ContentType = ContectType.Text;
            message.Offset = EIOBoardData.DABoard.ClientTimeZoneOffset;
            Exception error = EIOBoardData.ChatClass.SendData(message);
            if (error != null)
            {
                AdvMessageBoxExt.Show(error, "Meeting");
            }
        }

        #endregion Page, meeting

        #region Histories

        private void callHistoryToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                EIOBoardData.OpenCallHistoryViewer(this.selectedUser.OrganizationSys, this.selectedUser.ContactSys);
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex, "Workplace Error");
            }
        }

        private void gpsHistoryToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                EIOBoardData.OpenGPSHistoryForm(this.selectedUser.ContactSys);
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex, "Workplace Error");
            }
        }

        /// <summary>
        /// The places the person's tag reported, shown in the program's location history window.
        /// </summary>
        private void locationHistoryToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                EIOBoardData.OpenGPSHistoryForm(this.selectedUser.ContactSys);
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex, "Workplace Error");
            }
        }

        /// <summary>
        /// Both status history items open the status history review on the person, over the last
        /// two weeks.
        /// </summary>
        private void viewStatusHistoryToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                StatusHistoryReviewForm historyForm = new StatusHistoryReviewForm();
                historyForm.ContactSys = this.selectedUser.ContactSys;
                historyForm.StartDate = DateTime.Today.AddDays(-13);
                historyForm.EndDate = DateTime.Today;
                historyForm.Show();
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex, "Workplace Error");
            }
        }

        #endregion Histories

        #region Roll call

        /// <summary>
        /// Records the person's roll-call answer (null: unknown, the answer is cleared) as the
        /// roll-call window does, and reloads the board.
        /// </summary>
        private void SetPresentStatus(RollCallStatusTypes? status)
        {
            EIOBoardData.DABoard.AdminSetRollCallStatus(this.selectedUser.ContactSys, (int?)status, null);
            this.selectedUser.PresentStatusType = status;
            EIOBoardData.DABoard.RefreshCacheAsync();
        }

        private void presentToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                this.SetPresentStatus(RollCallStatusTypes.Present);
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex, "Workplace Error");
            }
        }

        private void notPresentToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                this.SetPresentStatus(RollCallStatusTypes.NotPresent);
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex, "Workplace Error");
            }
        }

        private void unknownToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                this.SetPresentStatus(null);
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex, "Workplace Error");
            }
        }

        #endregion Roll call

        #region Groups

        /// <summary>
        /// Adds the person to the clicked group, or takes them out of it when the item was checked
        /// (member); the other groups stay as they are. The cache is refreshed as after a move.
        /// </summary>
        private void tsSetGroupsItem_Click(object sender, EventArgs e)
        {
            try
            {
                ToolStripMenuItem tsItem = sender as ToolStripMenuItem;
                if (this.selectedUser == null || tsItem == null)
                {
                    return;
                }
                tsItem.Checked = !tsItem.Checked;
                EIOBoardData.DABoard.AdminSetContactGroup(this.selectedUser, ((BDGroup)tsItem.Tag).GroupSys, tsItem.Checked);
                DACompanyUserSettings.CurrentObject.updateMajorVersion += 2;
                DACompanyUserSettings.CurrentObject.updateVersion += 2;
                EIOBoardData.DABoard.RefreshCacheAsync();
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex);
            }
        }

        #endregion Groups

        #region Guests

        /// <summary>
        /// Opens the status window on the guest of the focused guest row (found on the server as a
        /// signed-in guest), starting from the guest's current status.
        /// </summary>
        private void changeGuestStatusToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                DataRowView guest = this.dataGridViewGuests.CurrentRow == null ? null : this.dataGridViewGuests.CurrentRow.DataBoundItem as DataRowView;
                if (guest == null || !guest.Row.Table.Columns.Contains("ContactSys") || guest["ContactSys"] == DBNull.Value)
                {
                    return;
                }
                int contactSys = Convert.ToInt32(guest["ContactSys"]);
                int statusSys = EIOBoardData.GetUserStatusSys(contactSys);
                if (statusSys <= 0)
                {
                    statusSys = EIOBoardData.DABoard.InStatusSys;
                }
                EIOBoardData.SetStatusOrShowForm(contactSys, true, false, statusSys, userType: UserTypes.Guest, organizationSys: EIOBoardData.DABoard.CurrentUser.OrganizationSys);
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex, "Workplace Error");
            }
        }

        #endregion Guests

        #region Timers

        /// <summary>
        /// Calls update for each row of the standard view with the row's user and the column's
        /// definition, when the board shows column.
        /// </summary>
        private void UpdateStandardColumnCells(StandardColumns column, Action<DataGridViewCell, UserInfo, BDCustomColumns> update)
        {
            if (this.TCView_SelectedView != (int)SelectedAppView.StandardView || this.dgvUserStatuses.Rows.Count == 0)
            {
                return;
            }
            string name = this.GetStandardColumnText(column);
            if (string.IsNullOrEmpty(name) || !this.dgvUserStatuses.Columns.Contains(name) || !this.dgvUserStatuses.Columns[name].Visible)
            {
                return;
            }
            DataGridViewColumn gridColumn = this.dgvUserStatuses.Columns[name];
            BDCustomColumns customColumn = gridColumn.Tag as BDCustomColumns;
            if (customColumn == null)
            {
                return;
            }
            foreach (DataGridViewRow row in this.dgvUserStatuses.Rows)
            {
                DataGridViewCell cell = row.Cells[gridColumn.Index];
                UserInfo user = cell.Tag as UserInfo;
                if (user != null)
                {
                    update(cell, user, customColumn);
                }
            }
        }

        /// <summary>
        /// Shows text in cell and keeps raw in the user's raw row values (used for sorting).
        /// </summary>
        private static void SetCellValue(DataGridViewCell cell, UserInfo user, string text, object raw)
        {
            if (!Equals(cell.Value, text))
            {
                cell.Value = text;
            }
            IList rawRow = user.Tag as IList;
            if (rawRow != null && cell.ColumnIndex < rawRow.Count)
            {
                rawRow[cell.ColumnIndex] = raw;
            }
        }

        /// <summary>
        /// Every second: the time each person has been in their status (the counter column).
        /// </summary>
        private void timerCounter_Tick(object sender, EventArgs e)
        {
            try
            {
                this.UpdateStandardColumnCells(StandardColumns.Counter, (cell, user, column) =>
                    SetCellValue(cell, user, user.GetCounterString(column), user.DateReturning != null ? user.DateReturning - DateTime.Now : (TimeSpan?)null));
            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.WriteLine(AdvMessageBoxExt.PrintExceptionRec(ex));
            }
        }

        /// <summary>
        /// Every half second: the counter cells of people past their return time blink.
        /// </summary>
        private void timerCounterFlash_Tick(object sender, EventArgs e)
        {
            try
            {
                this.counterFlashOn = !this.counterFlashOn;
                DateTime now = DateTime.Now;
                this.UpdateStandardColumnCells(StandardColumns.Counter, (cell, user, column) =>
                {
                    bool overdue = user.DateReturning != null && user.DateReturning < now;
                    Color backColor = overdue && this.counterFlashOn ? Color.Red : this.dgvUserStatuses.DefaultCellStyle.BackColor;
                    if (cell.Style.BackColor != backColor)
                    {
                        this.SetCellBackAndForeColors(cell, backColor);
                    }
                });
            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.WriteLine(AdvMessageBoxExt.PrintExceptionRec(ex));
            }
        }

        /// <summary>
        /// Every second: how long each person has been waiting, up to the end of the wait or now.
        /// </summary>
        private void timerWaitTimeCounter_Tick(object sender, EventArgs e)
        {
            try
            {
                this.UpdateStandardColumnCells(StandardColumns.CurrentWaitingTime, (cell, user, column) =>
                {
                    if (user.WaitTimeStartDate != null)
                    {
                        TimeSpan duration = (user.WaitTimeEndDate ?? DateTime.Now) - user.WaitTimeStartDate.Value;
                        if (duration.Ticks < 0)
                        {
                            duration = TimeSpan.Zero;
                        }
                        SetCellValue(cell, user, this.GetCustomColumnValueFormatted(column, duration), duration);
                    }
                });
            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.WriteLine(AdvMessageBoxExt.PrintExceptionRec(ex));
            }
        }

        /// <summary>
        /// Every minute: each person's age from their date of birth.
        /// </summary>
        private void timerAgeCounter_Tick(object sender, EventArgs e)
        {
            try
            {
                this.UpdateStandardColumnCells(StandardColumns.Age, (cell, user, column) =>
                {
                    if (user.DOB != null)
                    {
                        TimeSpan age = DateTime.Now - user.DOB.Value;
                        SetCellValue(cell, user, this.GetCustomColumnValueFormatted(column, age), age);
                    }
                });
            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.WriteLine(AdvMessageBoxExt.PrintExceptionRec(ex));
            }
        }

        #endregion Timers
    }
}
