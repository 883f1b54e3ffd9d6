/*
 * Turns one user's record into cell values for the dgvUserStatuses grid and applies the saved
 * column layout to that grid. GetRow walks the grid's columns in collection order and reads each
 * column's BDCustomColumns tag to decide which user property fills that column. It returns display
 * values and, through its out parameter, a parallel list of typed values, one entry per column in
 * each. AdjustColumns reads width, visibility and display order for the same tagged columns from
 * the settings objects. License and board options can force some columns hidden whatever the
 * settings say.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using HelperLibrary;
using CydeDor.BasicData;
using CydeDor.DataAccess;
using EBLP;
using DevExpress.XtraEditors;
using System.Xml.Serialization;
using GlobalLibrary;
using System.Security;
using CydeDor;
using FarPoint.Win.Spread.CellType;
using System.ServiceModel.Security;
using CydeDor;
using System.Drawing.Printing;
using FarPoint.Win.Spread;

namespace CydeDor
{
    public partial class BoardUC : AsyncLoadDataUControl
    {
        /// <summary>
        /// Builds two parallel lists for one user, each with exactly one entry per grid column, at
        /// the same index as dgvUserStatuses.Columns. The returned list holds display values,
        /// mostly formatted strings or images. rowRaw holds the matching typed value (date, time
        /// span, boolean, number) where the code has one, and otherwise the same text. Each column
        /// is tried in four stages, and a stage runs only if no earlier stage added a cell, so the
        /// last stage always supplies one.
        /// </summary>
        private ArrayList<object> GetRow(UserInfo user, out ArrayList<object> rowRaw)
        {
            // These flags record which name columns are visible, so that the chat-online asterisk
            // is put on only one of them; a column missing from the grid counts as hidden.
            bool showFriend = false;
            bool showUserName = false;
            bool showLastFirstName = false;
            bool showFirstName = false;
            bool showLastName = false;
            if (dgvUserStatuses.Columns.Contains(GetStandardColumnText(StandardColumns.FullName)))
            {
                // showFriend holds the visibility of the FullName column; the asterisk rules below
                // depend on it.
                showFriend = dgvUserStatuses.Columns[GetStandardColumnText(StandardColumns.FullName)].Visible;
            }

            if (dgvUserStatuses.Columns.Contains(GetStandardColumnText(StandardColumns.UserName)))
            {
                showUserName = dgvUserStatuses.Columns[GetStandardColumnText(StandardColumns.UserName)].Visible;
            }

            if (dgvUserStatuses.Columns.Contains(GetStandardColumnText(StandardColumns.LastFirstName)))
            {
                showLastFirstName = dgvUserStatuses.Columns[GetStandardColumnText(StandardColumns.LastFirstName)].Visible;
            }

            if (dgvUserStatuses.Columns.Contains(GetStandardColumnText(StandardColumns.FirstName)))
            {
                showFirstName = dgvUserStatuses.Columns[GetStandardColumnText(StandardColumns.FirstName)].Visible;
            }

            if (dgvUserStatuses.Columns.Contains(GetStandardColumnText(StandardColumns.LastName)))
            {
                showLastName = dgvUserStatuses.Columns[GetStandardColumnText(StandardColumns.LastName)].Visible;
            }

            ArrayList<object> row = new ArrayList<object>();
            rowRaw = new ArrayList<object>();

            for (int i = 0; i < dgvUserStatuses.Columns.Count; i++)
            {
                // Every column's Tag must hold a BDCustomColumns: the cast is unchecked, and an
                // untagged column gives null here and fails on the next member access.
                var customColumn = (BDCustomColumns)dgvUserStatuses.Columns[i].Tag;

                BDDataTypeFormats format = null;

                // Snapshot of the list length before this column; each stage below compares
                // against it to tell whether the column already got its cell.
                var rowCount = row.Count;
                // A format is looked up only when DataTypeFormatSys is positive. Only the
                // ReturningDate and ReturningTime2 cases use it, and they pass a null format
                // string when none was found.
                if (customColumn.DataTypeFormatSys > 0)
                {
                    format = DADataTypeFormats.CurrentObject.ItemBySys(customColumn.DataTypeFormatSys);
                }

                if (rowCount == row.Count)
                {
                    if (customColumn.StandardColumn != null)
                    {
                        switch (customColumn.StandardColumn.Value)
                        {
                            case StandardColumns.Position:
                                {
                                    row.Add(user.MyFriend);
                                    rowRaw.Add(user.MyFriend);

                                    break;
                                }
                            case StandardColumns.OrderBy:
                                {
                                    string text = GetCustomColumnValueFormatted(customColumn, user.Position);
                                    row.Add(text);
                                    rowRaw.Add(text);
                                }

                                break;
                            case StandardColumns.FullName:
                                {
                                    // FullName appends the asterisk unconditionally when the user
                                    // is chat-online, so it wins whenever that column is shown.
                                    // The other name columns give way in the order LastFirstName,
                                    // LastName, FirstName, UserName.
                                    string text = GetCustomColumnValueFormatted(customColumn, user.GetFullName() + (user.ChatOnline ? "*" : string.Empty));
                                    row.Add(text);
                                    rowRaw.Add(text);

                                    break;
                                }
                            case StandardColumns.UserName:
                                {
                                    // UserName gets the asterisk only when none of the four other
                                    // name columns is visible.
                                    string text = GetCustomColumnValueFormatted(customColumn,
                                       user.UserName + (user.ChatOnline && !(showLastFirstName || showFriend || showFirstName || showLastName)
                                       ? "*" : string.Empty));
                                    row.Add(text);
                                    rowRaw.Add(text);
                                }

                                break;
                            case StandardColumns.LastFirstName:
                                {
                                    // LastFirstName gives way only to a visible FullName column.
                                    string text = GetCustomColumnValueFormatted(customColumn, user.GetLastNameFirstName() + (user.ChatOnline && !(showFriend)
                                       ? "*" : string.Empty));
                                    row.Add(text);
                                    rowRaw.Add(text);
                                }

                                break;

                            case StandardColumns.FirstName:
                                {
                                    // Example: with only FirstName and UserName visible and the
                                    // user online, FirstName gets the asterisk because
                                    // LastFirstName, FullName and LastName are hidden, and
                                    // UserName does not because showFirstName is true.
                                    string text = GetCustomColumnValueFormatted(customColumn, user.FirstName + (user.ChatOnline && !(showLastFirstName || showFriend || showLastName)
                                        ? "*" : string.Empty));
                                    row.Add(text);
                                    rowRaw.Add(text);
                                }

                                break;
                            case StandardColumns.LastName:
                                {
                                    // LastName gives way to a visible LastFirstName or FullName
                                    // column.
                                    string text = GetCustomColumnValueFormatted(customColumn, user.LastName + (user.ChatOnline && !(showLastFirstName || showFriend)
                                        ? "*" : string.Empty));
                                    row.Add(text);
                                    rowRaw.Add(text);
                                }

                                break;
                            case StandardColumns.Ext:
                                {
                                    string text = GetCustomColumnValueFormatted(customColumn, user.Ext);
                                    row.Add(text);
                                    rowRaw.Add(text);
                                }

                                break;
                            case StandardColumns.Phone:
                                {
                                    string text = GetCustomColumnValueFormatted(customColumn, user.Phone);
                                    row.Add(text);
                                    rowRaw.Add(text);
                                }

                                break;
                            case StandardColumns.Cell:
                                {
                                    string text = GetCustomColumnValueFormatted(customColumn, user.Cell);
                                    row.Add(text);
                                    rowRaw.Add(text);
                                }

                                break;
                            case StandardColumns.Pager:
                                {
                                    string text = GetCustomColumnValueFormatted(customColumn, user.Pager);
                                    row.Add(text);
                                    rowRaw.Add(text);
                                }

                                break;
                            case StandardColumns.Fax:
                                {
                                    string text = GetCustomColumnValueFormatted(customColumn, user.Fax);
                                    row.Add(text);
                                    rowRaw.Add(text);
                                }

                                break;
                            case StandardColumns.UserStatus:
                                {
                                    string text = GetCustomColumnValueFormatted(customColumn, user.Status);
                                    row.Add(text);
                                    rowRaw.Add(text);
                                }

                                break;
                            case StandardColumns.ReturningTime:
                                {
                                    // When the column has DefaultText, an empty or Unspecified
                                    // value is blanked for users whose status is not In; users
                                    // with In status keep the Unspecified text.
                                    string text = user.GetReturningDateTime();

                                    if (!String.IsNullOrEmpty(customColumn.DefaultText))
                                    {
                                        if (string.IsNullOrEmpty(text) || text == UserInfo.Unspecified)
                                        {
                                            if (user.StatusSys != EIOBoardData.DABoard.InStatusSys)
                                            {
                                                text = "";
                                            }
                                        }
                                    }
                                    // The raw value is null whenever the shown text is empty or
                                    // Unspecified, so blank cells carry no date; otherwise it is
                                    // DateReturning.
                                    DateTime? rawValue = string.IsNullOrEmpty(text) || text == UserInfo.Unspecified ? null : (DateTime?)user.DateReturning;
                                    row.Add(text);
                                    rowRaw.Add(rawValue);
                                }

                                break;
                            case StandardColumns.ReturningDate:
                                {
                                    // Same blanking rule as ReturningTime, but the text comes from
                                    // GetReturningDate using the column's format when one was
                                    // found.
                                    string text = user.GetReturningDate(format != null ? format.Format : null);

                                    if (!String.IsNullOrEmpty(customColumn.DefaultText))
                                    {
                                        if (string.IsNullOrEmpty(text) || text == UserInfo.Unspecified)
                                        {
                                            if (user.StatusSys != EIOBoardData.DABoard.InStatusSys)
                                            {
                                                text = "";
                                            }
                                        }
                                    }
                                    // Only the date part of DateReturning is kept, so two users
                                    // returning on the same day at different times get equal raw
                                    // values.
                                    DateTime? rawValue = string.IsNullOrEmpty(text) || text == UserInfo.Unspecified ? null : (DateTime?)user.DateReturning.Value.Date;
                                    row.Add(text);
                                    rowRaw.Add(rawValue);
                                }

                                break;
                            case StandardColumns.ReturningTime2:
                                {
                                    string text = user.GetReturningTime(format != null ? format.Format : null);
                                    // The raw value is taken before the default text is
                                    // substituted, so a cell showing DefaultText still carries a
                                    // null raw value.
                                    TimeSpan? rawValue = string.IsNullOrEmpty(text) ? (TimeSpan?)null : user.DateReturning.Value.TimeOfDay;
                                    // Unlike the two cases above, only an empty string, not
                                    // Unspecified, triggers the substitution, and here the
                                    // DefaultText itself is shown rather than a blank.
                                    if (!String.IsNullOrEmpty(customColumn.DefaultText) && string.IsNullOrEmpty(text))
                                    {
                                        if (user.StatusSys != EIOBoardData.DABoard.InStatusSys)
                                        {
                                            text = customColumn.DefaultText;
                                        }
                                    }
                                    row.Add(text);
                                    rowRaw.Add(rawValue);
                                }

                                break;
                            case StandardColumns.UpdatedTime:
                                {
                                    string text = user.GetLastUpdateDateTime();

                                    // For the update time, DefaultText replaces an empty or
                                    // Unspecified value whatever the user's status; the raw value
                                    // is always DateUpdated, even when the default text is shown.
                                    if (!String.IsNullOrEmpty(customColumn.DefaultText))
                                    {
                                        if (string.IsNullOrEmpty(text) || text == UserInfo.Unspecified)
                                        {
                                            text = customColumn.DefaultText;
                                        }
                                    }
                                    row.Add(text);
                                    rowRaw.Add(user.DateUpdated);
                                }

                                break;
                            case StandardColumns.UpdatedBy:
                                {
                                    string text = GetCustomColumnValueFormatted(customColumn, user.UpdatedByName);
                                    row.Add(text);
                                    rowRaw.Add(text);
                                }

                                break;
                            case StandardColumns.Comment:
                                {

                                    String text = GetCustomColumnValueFormatted(customColumn, user.GetComment());
                                    row.Add(text);
                                    rowRaw.Add(text);
                                }

                                break;
                            case StandardColumns.StaticComment:
                                {

                                    String text = GetCustomColumnValueFormatted(customColumn, user.StaticComment);
                                    row.Add(text);
                                    rowRaw.Add(text);
                                }

                                break;
                            case StandardColumns.LocationName:
                                {

                                    String text = GetCustomColumnValueFormatted(customColumn, user.LocationName);
                                    row.Add(text);
                                    rowRaw.Add(text);
                                }

                                break;
                            case StandardColumns.OrganizationLocationName:
                                {
                                    String text = GetCustomColumnValueFormatted(customColumn, user.OrganizationLocationName);
                                    row.Add(text);
                                    rowRaw.Add(text);
                                }
                                break;
                            case StandardColumns.EmailAddress:
                                {
                                    String text = GetCustomColumnValueFormatted(customColumn, user.EmailAddress);
                                    row.Add(text);
                                    rowRaw.Add(text);
                                }
                                break;
                            case StandardColumns.Counter:
                                {
                                    row.Add(user.GetCounterString(customColumn));
                                    // The raw value is the time left until DateReturning, measured
                                    // against local now; it turns negative once that time has
                                    // passed and is null when there is no return date.
                                    rowRaw.Add(user.DateReturning != null ? user.DateReturning - DateTime.Now : (TimeSpan?)null);

                                }
                                break;
                            case StandardColumns.Photo:
                                {

                                    row.Add(user.ImageSafe);
                                    rowRaw.Add(user.ImageSafe);
                                }
                                break;
                            case StandardColumns.IndividualizedLocationName:
                                {
                                    String text = GetCustomColumnValueFormatted(customColumn, user.AutoLocationName);
                                    row.Add(text);
                                    rowRaw.Add(text);
                                }
                                break;

                            case StandardColumns.PreviousIndividualizedLocationName:
                                {
                                    String text = GetCustomColumnValueFormatted(customColumn, user.PreviousAutoLocationName);
                                    row.Add(text);
                                    rowRaw.Add(text);
                                }
                                break;

                            case StandardColumns.IndividualizedTimestamp:
                                {
                                    row.Add(GetCustomColumnValueFormatted(customColumn, user.AutoLocationUpdated));
                                    rowRaw.Add(user.AutoLocationUpdated);
                                }
                                break;

                            case StandardColumns.Motion:
                                {
                                    // Without a tag (TagSys not positive), both lists get the
                                    // formatted empty string instead of a boolean, so raw values
                                    // in this column mix booleans and strings.
                                    if (user.TagSys > 0)
                                    {
                                        row.Add(GetCustomColumnValueFormatted(customColumn, user.MotionDetected ? "Yes" : "No"));
                                        rowRaw.Add(user.MotionDetected);
                                    }
                                    else
                                    {
                                        var value = GetCustomColumnValueFormatted(customColumn, string.Empty);
                                        row.Add(value);
                                        rowRaw.Add(value);
                                    }
                                }
                                break;

                            case StandardColumns.Panic:
                                {
                                    if (user.TagSys > 0)
                                    {
                                        row.Add(GetCustomColumnValueFormatted(customColumn, user.PanicDetected ? "Yes" : "No"));
                                        rowRaw.Add(user.PanicDetected);
                                    }

                                    else
                                    {
                                        var value = GetCustomColumnValueFormatted(customColumn, string.Empty);
                                        row.Add(value);
                                        rowRaw.Add(value);
                                    }
                                }
                                break;

                            case StandardColumns.MotionTimestamp:
                                {
                                    // When the user has no tag, nothing is added here, so the
                                    // column falls through to the mapped-column, contact-image and
                                    // generic stages below. The same holds for PanicTimestamp, Age
                                    // with no DOB, and CurrentWaitingTime with no start date.
                                    if (user.TagSys > 0)
                                    {
                                        row.Add(GetCustomColumnValueFormatted(customColumn, user.LastMotionDetected));
                                        rowRaw.Add(user.LastMotionDetected);
                                    }
                                }
                                break;

                            case StandardColumns.PanicTimestamp:
                                {
                                    if (user.TagSys > 0)
                                    {
                                        row.Add(GetCustomColumnValueFormatted(customColumn, user.LastPanicDetected));
                                        rowRaw.Add(user.LastPanicDetected);
                                    }
                                }
                                break;

                            case StandardColumns.PhoneStatus:
                                {
                                    // A null PhoneStatus and a false one both show "Idle"; only
                                    // true shows "On Phone".
                                    if (user.PhoneStatus == null)
                                    {
                                        row.Add("Idle");
                                        rowRaw.Add("Idle");
                                    }
                                    else
                                    {
                                        row.Add(user.PhoneStatus.Value ? "On Phone" : "Idle");
                                        rowRaw.Add((user.PhoneStatus.Value ? "On Phone" : "Idle"));
                                    }
                                }
                                break;

                            case StandardColumns.Age:
                                {
                                    if (user.DOB != null)
                                    {
                                        // Subtracting the nullable DOB from now gives the elapsed
                                        // time since birth as a nullable TimeSpan, which is
                                        // formatted for display and kept as it is for the raw
                                        // list.
                                        row.Add(GetCustomColumnValueFormatted(customColumn, DateTime.Now - user.DOB));
                                        rowRaw.Add(DateTime.Now - user.DOB);
                                    }
                                }
                                break;

                            case StandardColumns.CurrentWaitingTime:
                                {
                                    // A missing end date means the wait is still running, so the
                                    // end defaults to now.
                                    if (user.WaitTimeStartDate != null)
                                    {
                                        // Both ends pass through their default string form and are
                                        // parsed back with Convert.ToDateTime in the current
                                        // culture. That round trip drops fractions of a second
                                        // before the difference is taken.
                                        DateTime Ends1 = Convert.ToDateTime((user.WaitTimeEndDate ?? DateTime.Now).ToString());
                                        DateTime Start1 = Convert.ToDateTime(user.WaitTimeStartDate.ToString());
                                        TimeSpan Duration1 = Ends1 - Start1;
                                        // Example: a start of 10:00:00 and an end of 10:05:30 give
                                        // 00:05:30; an end of 09:59:00 would give minus one minute
                                        // and is clamped to zero.
                                        if (Duration1.Ticks < 0) { Duration1 = new TimeSpan(); }

                                        row.Add(GetCustomColumnValueFormatted(customColumn, Duration1));
                                        rowRaw.Add(Duration1);
                                    }
                                }
                                break;

                            case StandardColumns.HasSignature:
                                {
                                    // Any positive SignatureSys counts as a signature; both lists
                                    // hold the same Yes/No text.
                                    row.Add(user.SignatureSys > 0 ? "Yes" : "No");
                                    rowRaw.Add(user.SignatureSys > 0 ? "Yes" : "No");
                                }
                                break;

                            case StandardColumns.PresenceStatus:
                                {
                                    row.Add(user.GetPresentStatus());
                                    rowRaw.Add(user.GetPresentStatus());
                                }
                                break;
                            case StandardColumns.RollCallTimestamp:
                                {
                                    row.Add(GetCustomColumnValueFormatted(customColumn, user.RollCallTimestamp));
                                    rowRaw.Add(user.RollCallTimestamp);
                                }
                                break;
                        }
                    }
                }

                // The second stage handles columns mapped to a user field. It runs only when the
                // first stage added nothing, either because the column has no standard column or
                // because a standard case skipped adding.
                if (rowCount == row.Count)
                {
                    if (customColumn.MappedColumn != CustomColumnMappedColumn.NotSet)
                    {
                        switch (customColumn.MappedColumn)
                        {
                            case CustomColumnMappedColumn.AIMAccountName:
                                {
                                    string text = GetCustomColumnValueFormatted(customColumn, user.AIMAccountName);
                                    row.Add(text);
                                    // The raw list gets the formatted text here, the same value as
                                    // the display list.
                                    rowRaw.Add(GetCustomColumnValueFormatted(customColumn, user.AIMAccountName));
                                }
                                break;
                            case CustomColumnMappedColumn.Birthday:
                                {
                                    row.Add(GetCustomColumnValueFormatted(customColumn, user.DOB));
                                    rowRaw.Add(user.DOB);
                                }
                                break;
                            case CustomColumnMappedColumn.MobileCarrier:
                                {
                                    // The carrier name is resolved from MobileCarrierSys through
                                    // the loaded carrier list before formatting.
                                    string text = GetCustomColumnValueFormatted(customColumn, DAMobileCarrier.CurrentObject.NameBySys(user.MobileCarrierSys));
                                    row.Add(text);
                                    rowRaw.Add(text);
                                }
                                break;
                            case CustomColumnMappedColumn.Type:
                                {
                                    string text = GetCustomColumnValueFormatted(customColumn, user.UserType.ToString());
                                    row.Add(text);
                                    rowRaw.Add(text);
                                }
                                break;
                            case CustomColumnMappedColumn.MSNAccountName:
                                {
                                    string text = GetCustomColumnValueFormatted(customColumn, user.MSNAccountName);
                                    row.Add(text);
                                    rowRaw.Add(text);
                                }
                                break;
                            case CustomColumnMappedColumn.IMEI:
                                {
                                    string text = GetCustomColumnValueFormatted(customColumn, user.IMEI);
                                    row.Add(text);
                                    rowRaw.Add(text);
                                }
                                break;
                            case CustomColumnMappedColumn.UserID:
                                {
                                    String text = GetCustomColumnValueFormatted(customColumn, user.UserID);
                                    row.Add(text);
                                    rowRaw.Add(text);
                                }
                                break;
                            case CustomColumnMappedColumn.UserSys:
                                {
                                    // The display gets the number as text, while the raw list
                                    // keeps the numeric UserSys.
                                    row.Add(GetCustomColumnValueFormatted(customColumn, user.UserSys.ToString()));
                                    rowRaw.Add(user.UserSys);
                                }
                                break;
                            case CustomColumnMappedColumn.SignInTime:
                                {
                                    row.Add(GetCustomColumnValueFormatted(customColumn, user.SignInTime));
                                    rowRaw.Add(user.SignInTime);
                                }
                                break;
                            case CustomColumnMappedColumn.CustomerAccountName:
                                {
                                    string text = GetCustomColumnValueFormatted(customColumn, user.CustomerAccountName);
                                    row.Add(text);
                                    rowRaw.Add(text);
                                }
                                break;
                            case CustomColumnMappedColumn.SkypeAccountUserName:
                                {
                                    string text = GetCustomColumnValueFormatted(customColumn, user.SkypeUserName);
                                    row.Add(text);
                                    rowRaw.Add(text);
                                }
                                break;
                            case CustomColumnMappedColumn.TagID:
                                {
                                    string text = GetCustomColumnValueFormatted(customColumn, user.TagID);
                                    row.Add(text);
                                    rowRaw.Add(text);
                                }
                                break;
                            case CustomColumnMappedColumn.medicalbillingnumber:
                                {
                                    string text = GetCustomColumnValueFormatted(customColumn, user.MedicalRecordNumber);
                                    row.Add(text);
                                    rowRaw.Add(text);
                                }
                                break;

                            case CustomColumnMappedColumn.Invisible:
                                {
                                    row.Add(GetCustomColumnValueFormatted(customColumn, user.Invisible));
                                    rowRaw.Add(user.Invisible);
                                }
                                break;

                            case CustomColumnMappedColumn.WorkingTimeEnd:
                                {
                                    row.Add(GetCustomColumnValueFormatted(customColumn, user.WorkingTimeEnd));
                                    rowRaw.Add(user.WorkingTimeEnd);
                                }
                                break;
                            case CustomColumnMappedColumn.WorkingTimeStart:
                                {
                                    row.Add(GetCustomColumnValueFormatted(customColumn, user.WorkingTimeStart));
                                    rowRaw.Add(user.WorkingTimeStart);
                                }
                                break;
                            case CustomColumnMappedColumn.Groups:
                                {
                                    string text = GetCustomColumnValueFormatted(customColumn, user.GroupList);
                                    row.Add(text);
                                    rowRaw.Add(text);
                                }
                                break;
                        }
                    }
                }

                if (rowCount == row.Count)
                {

                    // The third stage serves image-typed custom columns. A missing contact image
                    // is replaced by UserInfo.EmptyImage16, so the cell never holds null.
                    if (customColumn.SettingValueType == SettingValueTypes.ContactImage)
                    {
                        var image = GetCustomColumnValueImage(customColumn, user.ContactSys) ?? UserInfo.EmptyImage16;
                        row.Add(image);
                        rowRaw.Add(image);
                    }
                }

                // The catch-all stage always adds, which guarantees every column gets exactly one
                // entry in both lists. GetCustomColumnValue is called twice, with true for the
                // display list and false for the raw list.
                if (rowCount == row.Count)
                {
                    row.Add(GetCustomColumnValue(customColumn, user.ContactSys, true));
                    rowRaw.Add(GetCustomColumnValue(customColumn, user.ContactSys, false));
                }

                customColumn = null;
                format = null;
            }

            // The raw values reach the caller through the rowRaw out parameter; both lists have
            // the same length as dgvUserStatuses.Columns.
            return row;
        }

        /// <summary>
        /// Applies the saved width, visibility and display order to every grid column whose Tag is
        /// a BDCustomColumns. It does nothing once the control is disposed or while the standard
        /// tab is not selected.
        /// </summary>
        public void AdjustColumns()
        {
            if (IsDisposed || tcView.SelectedTab != tabPageStandard)
            {
                return;
            }

            int width;
            bool visible;
            List<BDCustomColumns> orderedColumns = null;

            if (this.customColumns != null)
            {
                // Lists the custom columns shown in the settings form, sorted by their stored
                // display index; each column's position in this list becomes its DisplayIndex.
                // Example: three visible columns with stored indexes 0, 3 and 7 get 0, 1 and 2.
                orderedColumns = this.customColumns
                    .Where(x => x.IsVisibleInSettingsForm(false))
                    .OrderBy(x => EIOBoardData.DABoard.DASettings.GetStandardColumnsDisplayIndex(x)).ToList();
            }

            foreach (DataGridViewColumn column in dgvUserStatuses.Columns)
            {
                // Columns without a BDCustomColumns tag are left exactly as they are.
                if (column.Tag is BDCustomColumns)
                {
                    var customColumn = (BDCustomColumns)column.Tag;

                    width = EIOBoardData.DASettings.GetStandardColumnsSize(customColumn);
                    // Width and visibility are assigned only when they differ, so unchanged
                    // columns are not written to again.
                    if (column.Width != width)
                    {
                        column.Width = width;
                    }

                    visible = EIOBoardData.DASettings.GetStandardColumnsVisible(customColumn);
                    if (customColumn.StandardColumn != null)
                    {
                        if (customColumn.StandardColumn.Value == StandardColumns.Photo)
                        {
                            // Licensing overrides settings: the Photo column stays hidden unless
                            // the Speedcheck addon is licensed, even if the settings mark it
                            // visible.
                            if (!EIOBoardData.IsAddonLicensed(EBApplicationAddons.Speedcheck))
                            {
                                visible = false;
                            }
                        }
                    }
                    if (customColumn.StandardColumn != null)
                    {
                        if (customColumn.StandardColumn.Value == StandardColumns.Counter)
                        {
                            // The Counter column is likewise forced hidden whenever
                            // ShowCounterColumn is off.
                            if (!EIOBoardData.ShowCounterColumn)
                            {
                                visible = false;
                            }
                        }
                    }

                    if (column.Visible != visible)
                    {
                        column.Visible = visible;
                    }

                    int displayIndex;
                    if (orderedColumns != null)
                    {
                        // IndexOf returns -1 when the column was filtered out of orderedColumns;
                        // the stored index is then used instead.
                        displayIndex = orderedColumns.IndexOf(customColumn);
                    }
                    else
                    {
                        displayIndex = -1;
                    }
                    if (displayIndex < 0)//set default
                    {
                        displayIndex = EIOBoardData.DASettings.GetStandardColumnsDisplayIndex(customColumn);
                    }
                    // Out-of-range indexes are clamped to the last position. Example: with 12
                    // columns, a stored index of 20 or of -1 becomes 11.
                    if (displayIndex >= dgvUserStatuses.Columns.Count || displayIndex < 0)
                    {
                        displayIndex = dgvUserStatuses.Columns.Count - 1;
                    }

                    if (column.DisplayIndex != displayIndex)
                    {
                        // Setting DisplayIndex on one grid column shifts the display indexes of
                        // the others, so columns processed later can move ones set earlier; the
                        // result depends on walking the columns in collection order.
                        column.DisplayIndex = displayIndex;
                    }
                }
            }
        }
    }
}
