/*
 * Copies a user record into a tree list of custom-column rows and reads the rows back into that
 * record. It also resets rows to their column defaults, keeps a per-column enabled flag, moves
 * focus to a row, checks row values and row names, and saves the same row values once for each of
 * several future statuses. The methods share the userInfo record, the validator field, the
 * valuesMode field, the enabledColumns list and the futureStatusSys field. Validation compares the
 * Password row with userInfo.Password to decide whether the password was changed, so the rows
 * should be filled from userInfo before the user edits them.
 */
using System;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using System.IO;
using System.Linq;

using GlobalLibrary;
using static CydeDor.EIOBoardData;
using CydeDor;
using CydeDor.DataAccess;
using BasicData = CydeDor.BasicData;
using HelperLibrary;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList.Columns;

namespace CydeDor.UserControls.Administration
{
	public partial class CustomColumnsUC: UserControl, IAdministrationTab
	{
        #region Public Methods

        /// <summary>
        /// Fills each row mapped to a user field from userInfo through SetNodeValueUserInfo.
        /// UpdateUserInfoWithNodeValues is the reverse step.
        /// </summary>
        public void SetNodesWithUserInfo()
        {
            // With no user record loaded there is nothing to show, and the rows keep whatever they
            // hold.
            if (userInfo == null)
                return;
            
            this.SetNodeValueUserInfo(CustomColumnMappedColumn.Password, userInfo.Password);
            // Loading the stored password into Confirm Password as well makes the pair match at
            // the start. ValidateNodeValue only compares the two rows when Password differs from
            // userInfo.Password, so an untouched password passes.
            this.SetNodeValueUserInfo(CustomColumnMappedColumn.ConfirmPassword, userInfo.Password);
            this.SetNodeValueUserInfo(CustomColumnMappedColumn.AIMAccountName, userInfo.AIMAccountName);
            this.SetNodeValueUserInfo(CustomColumnMappedColumn.SkypeUsername, userInfo.SkypeUserName);
            this.SetNodeValueUserInfo(CustomColumnMappedColumn.Cell, userInfo.Cell);
            this.SetNodeValueUserInfo(CustomColumnMappedColumn.CurrentValue, userInfo.CurrentValue);
            this.SetNodeValueUserInfo(CustomColumnMappedColumn.DOB, userInfo.DOB);
            this.SetNodeValueUserInfo(CustomColumnMappedColumn.WorkingTimeStart, userInfo.WorkingTimeStart);
            this.SetNodeValueUserInfo(CustomColumnMappedColumn.WorkingTimeEnd, userInfo.WorkingTimeEnd);
            this.SetNodeValueUserInfo(CustomColumnMappedColumn.Email, userInfo.EmailAddress);
            this.SetNodeValueUserInfo(CustomColumnMappedColumn.Ext, userInfo.Ext);
            this.SetNodeValueUserInfo(CustomColumnMappedColumn.Fax, userInfo.Fax);
            this.SetNodeValueUserInfo(CustomColumnMappedColumn.FirstName, userInfo.FirstName);
            this.SetNodeValueUserInfo(CustomColumnMappedColumn.HomeAddress, userInfo.HomeAddress);
            this.SetNodeValueUserInfo(CustomColumnMappedColumn.HomeCity, userInfo.HomeCity);
            this.SetNodeValueUserInfo(CustomColumnMappedColumn.HomeEMail, userInfo.HomeEMail);
            this.SetNodeValueUserInfo(CustomColumnMappedColumn.HomeFax, userInfo.HomeFax);
            this.SetNodeValueUserInfo(CustomColumnMappedColumn.HomePhone, userInfo.HomePhone);
            this.SetNodeValueUserInfo(CustomColumnMappedColumn.HomeState, userInfo.HomeState);
            this.SetNodeValueUserInfo(CustomColumnMappedColumn.HomeZip, userInfo.HomeZip);
            this.SetNodeValueUserInfo(CustomColumnMappedColumn.LastName, userInfo.LastName);
            // No carrier (0) is the carriers list's empty item, not a number.
            this.SetNodeValueUserInfo(CustomColumnMappedColumn.MobileCarrierSys, userInfo.MobileCarrierSys > 0 ? (object)userInfo.MobileCarrierSys : null);
            this.SetNodeValueUserInfo(CustomColumnMappedColumn.UserTypeSys, userInfo.UserTypeSys);
            this.SetNodeValueUserInfo(CustomColumnMappedColumn.TagID, userInfo.TagID);
            this.SetNodeValueUserInfo(CustomColumnMappedColumn.MSNAccountName, userInfo.MSNAccountName);
            this.SetNodeValueUserInfo(CustomColumnMappedColumn.Pager, userInfo.Pager);
            this.SetNodeValueUserInfo(CustomColumnMappedColumn.Phone, userInfo.Phone);
            this.SetNodeValueUserInfo(CustomColumnMappedColumn.Position, userInfo.Position);
            this.SetNodeValueUserInfo(CustomColumnMappedColumn.ShowHomeInfo, userInfo.ShowHomeInfo);
            this.SetNodeValueUserInfo(CustomColumnMappedColumn.StaticComment, userInfo.StaticComment);
            this.SetNodeValueUserInfo(CustomColumnMappedColumn.UserID, userInfo.UserID);
            this.SetNodeValueUserInfo(CustomColumnMappedColumn.UserName, userInfo.UserName);
            this.SetNodeValueUserInfo(CustomColumnMappedColumn.UserPIN, userInfo.UserPIN);
            this.SetNodeValueUserInfo(CustomColumnMappedColumn.UserSys, userInfo.UserSys);
            this.SetNodeValueUserInfo(CustomColumnMappedColumn.SignInTime, userInfo.SignInTime);
            this.SetNodeValueUserInfo(CustomColumnMappedColumn.MedicalRecordNumber, userInfo.MedicalRecordNumber);
            this.SetNodeValueUserInfo(CustomColumnMappedColumn.Invisible, userInfo.Invisible);
            this.SetNodeValueUserInfo(CustomColumnMappedColumn.IMEI, userInfo.IMEI);
            this.SetNodeValueUserInfo(CustomColumnMappedColumn.GovernmentID, userInfo.GovernmentID);
            // The WatchedException row carries the record's WatchlistComment field, so the names
            // on the two sides differ.
            this.SetNodeValueUserInfo(CustomColumnMappedColumn.WatchedException, userInfo.WatchlistComment);
        }


        /// <summary>
        /// Writes the row values back into userInfo field by field. Each read goes through the
        /// two-argument GetNodeValue, so a field whose row is not in the tree keeps its current
        /// value. Confirm Password is not read back, because it only exists for validation.
        /// </summary>
        public void UpdateUserInfoWithNodeValues()
        {
            if (userInfo == null)
                return;
            
            // Convert.ToString turns null into an empty string. A null string field, or an empty
            // row, therefore comes back as "" and not as null.
            userInfo.AIMAccountName = Convert.ToString(this.GetNodeValue(CustomColumnMappedColumn.AIMAccountName, userInfo.AIMAccountName));
            userInfo.SkypeUserName = Convert.ToString(this.GetNodeValue(CustomColumnMappedColumn.SkypeUsername, userInfo.SkypeUserName));
            userInfo.Cell = Convert.ToString(this.GetNodeValue(CustomColumnMappedColumn.Cell, userInfo.Cell));
            userInfo.Password = Convert.ToString(this.GetNodeValue(CustomColumnMappedColumn.Password, userInfo.Password));
            userInfo.CurrentValue = AdvConvert.ToBoolean(this.GetNodeValue(CustomColumnMappedColumn.CurrentValue, userInfo.CurrentValue));
            // The "as DateTime?" cast gives null for an empty row and for any value that is not a
            // DateTime, which clears the date.
            userInfo.DOB = this.GetNodeValue(CustomColumnMappedColumn.DOB, userInfo.DOB) as DateTime?;
            userInfo.WorkingTimeStart = this.GetNodeValue(CustomColumnMappedColumn.WorkingTimeStart, userInfo.WorkingTimeStart) as DateTime?;
            userInfo.WorkingTimeEnd = this.GetNodeValue(CustomColumnMappedColumn.WorkingTimeEnd, userInfo.WorkingTimeEnd) as DateTime?;
            userInfo.EmailAddress = Convert.ToString(this.GetNodeValue(CustomColumnMappedColumn.Email, userInfo.EmailAddress));
            userInfo.Ext = Convert.ToString(this.GetNodeValue(CustomColumnMappedColumn.Ext, userInfo.Ext));
            userInfo.Fax = Convert.ToString(this.GetNodeValue(CustomColumnMappedColumn.Fax, userInfo.Fax));
            userInfo.FirstName = Convert.ToString(this.GetNodeValue(CustomColumnMappedColumn.FirstName, userInfo.FirstName));
            userInfo.HomeAddress = Convert.ToString(this.GetNodeValue(CustomColumnMappedColumn.HomeAddress, userInfo.HomeAddress));
            userInfo.HomeCity = Convert.ToString(this.GetNodeValue(CustomColumnMappedColumn.HomeCity, userInfo.HomeCity));
            userInfo.HomeEMail = Convert.ToString(this.GetNodeValue(CustomColumnMappedColumn.HomeEMail, userInfo.HomeEMail));
            userInfo.HomeFax = Convert.ToString(this.GetNodeValue(CustomColumnMappedColumn.HomeFax, userInfo.HomeFax));
            userInfo.HomePhone = Convert.ToString(this.GetNodeValue(CustomColumnMappedColumn.HomePhone, userInfo.HomePhone));
            userInfo.HomeState = Convert.ToString(this.GetNodeValue(CustomColumnMappedColumn.HomeState, userInfo.HomeState));
            userInfo.HomeZip = Convert.ToString(this.GetNodeValue(CustomColumnMappedColumn.HomeZip, userInfo.HomeZip));
            userInfo.LastName = Convert.ToString(this.GetNodeValue(CustomColumnMappedColumn.LastName, userInfo.LastName));
            // This undoes the mapping in SetNodesWithUserInfo. An empty carrier row (null) is
            // stored as 0, which means no carrier.
            userInfo.MobileCarrierSys = Convert.ToInt32(this.GetNodeValue(CustomColumnMappedColumn.MobileCarrierSys, userInfo.MobileCarrierSys) ?? 0);
            // Convert.ToInt32 gives 0 for a null row value.
            userInfo.UserTypeSys = Convert.ToInt32(this.GetNodeValue(CustomColumnMappedColumn.UserTypeSys, userInfo.UserTypeSys));
            userInfo.TagID = Convert.ToString(this.GetNodeValue(CustomColumnMappedColumn.TagID, userInfo.TagID));
            userInfo.MSNAccountName = Convert.ToString(this.GetNodeValue(CustomColumnMappedColumn.MSNAccountName, userInfo.MSNAccountName));
            userInfo.Pager = Convert.ToString(this.GetNodeValue(CustomColumnMappedColumn.Pager, userInfo.Pager));
            userInfo.Phone = Convert.ToString(this.GetNodeValue(CustomColumnMappedColumn.Phone, userInfo.Phone));
            userInfo.Position = Convert.ToString(this.GetNodeValue(CustomColumnMappedColumn.Position, userInfo.Position));
            userInfo.ShowHomeInfo = AdvConvert.ToBoolean(this.GetNodeValue(CustomColumnMappedColumn.ShowHomeInfo, userInfo.ShowHomeInfo));
            userInfo.StaticComment = Convert.ToString(this.GetNodeValue(CustomColumnMappedColumn.StaticComment, userInfo.StaticComment));
            userInfo.UserID = Convert.ToString(this.GetNodeValue(CustomColumnMappedColumn.UserID, userInfo.UserID));
            userInfo.UserName = Convert.ToString(this.GetNodeValue(CustomColumnMappedColumn.UserName, userInfo.UserName));
            userInfo.UserPIN = Convert.ToString(this.GetNodeValue(CustomColumnMappedColumn.UserPIN, userInfo.UserPIN));
            userInfo.UserSys = Convert.ToInt32(this.GetNodeValue(CustomColumnMappedColumn.UserSys, userInfo.UserSys));
            userInfo.SignInTime = this.GetNodeValue(CustomColumnMappedColumn.SignInTime, userInfo.SignInTime) as DateTime?;
            userInfo.Invisible = AdvConvert.ToBoolean(this.GetNodeValue(CustomColumnMappedColumn.Invisible, userInfo.Invisible));
            userInfo.MedicalRecordNumber = Convert.ToString(this.GetNodeValue(CustomColumnMappedColumn.MedicalRecordNumber, userInfo.MedicalRecordNumber));
            userInfo.IMEI = Convert.ToString(this.GetNodeValue(CustomColumnMappedColumn.IMEI, userInfo.IMEI));
            userInfo.GovernmentID = Convert.ToString(this.GetNodeValue(CustomColumnMappedColumn.GovernmentID, userInfo.GovernmentID));
            userInfo.WatchlistComment = Convert.ToString(this.GetNodeValue(CustomColumnMappedColumn.WatchedException, userInfo.WatchlistComment));
        }


        /// <summary>
        /// The value of the column's node; the value kept when the editor has no such column, so
        /// that saving leaves what the editor does not show as it was.
        /// </summary>
        private object GetNodeValue(CustomColumnMappedColumn mappedColumn, object kept)
        {
            // Looks the row up first. When the row is missing, the caller's value is returned
            // unchanged; when it exists, its value is returned even if that value is null.
            return this.FindNode(mappedColumn) == null ? kept : this.GetNodeValue(mappedColumn);
        }

        /// <summary>
        /// Resets every visible row to its column's default value.
        /// </summary>
        public void ClearNodeValues()
        {
            try
            {
                // Painting and layout are paused so that the tree redraws once after all rows are
                // reset. The finally block resumes them even when parsing a default throws.
                this.treeListColumns.SuspendLayout();
                this.treeListColumns.BeginUpdate();

                this.ClearNodeValues(null);
            } finally
            {
                this.treeListColumns.EndUpdate();
                this.treeListColumns.ResumeLayout();
            }
        }
        /// <summary>
        /// Recursive worker. Passing null starts at the root rows.
        /// </summary>
        private void ClearNodeValues(TreeListNodes nodes)
        {
            if (nodes == null)
            {
                nodes = this.treeListColumns.Nodes;
            }

            for (int i = 0; i < nodes.Count; i++)
            {
                // A hidden row is skipped together with all of its children, so rows under a
                // hidden parent keep their values.
                if (nodes[i].Visible)
                {
                    TreeListNode tln = nodes[i];
                    // Rows whose Tag is not a BDCustomColumns, such as grouping rows, keep their
                    // value, but their children are still visited.
                    BasicData.BDCustomColumns customCol = tln.Tag as BasicData.BDCustomColumns;
                    if (customCol != null)
                    {
                        // The stored default is parsed into the column's value type before it is
                        // set, so the row holds a typed value rather than raw setting text.
                        tln.SetValue(this.treeListColumnValue,
                            DACustomColumns.ParseColumnValue(customCol.SettingValueType, customCol.DefaultValue));
                    }
                    if (tln.Nodes != null && tln.Nodes.Count > 0)
                    {
                        this.ClearNodeValues(tln.Nodes);
                    }
                }
            }
        }


        /// <summary>
        /// Sets whether a specified node is enabled.
        /// </summary>
        public void SetNodeEnabled(CustomColumnMappedColumn col, bool enabled)
        {
            // enabledColumns holds entries searched by column, and the binary search depends on
            // them staying ordered. A non-negative index means the column already has an entry.
            int idx = enabledColumns.BinarySearch(col);

            if (idx >= 0)
            {
                enabledColumns[idx].Value = enabled;
            } else
            {
                // A column without an entry gets one, holding the given flag.
                enabledColumns.BinaryAdd(col, enabled);
            }
        }
        /// <summary>
        /// Columns never passed to SetNodeEnabled count as enabled. A negative search index returns
        /// true, so only an explicit false disables a row.
        /// </summary>
        public bool GetNodeEnabled(CustomColumnMappedColumn col)
        {
            int idx = enabledColumns.BinarySearch(col);
            return idx < 0 || enabledColumns[idx].Value;
        }

        /// <summary>
        /// Selects a specified node and optionally focuses the tree list.
        /// </summary>
        public void SetNodeFocused(CustomColumnMappedColumn mappedColumn, bool focusTreeListControl = true)
        {
            // None maps to no row, so there is nothing to select.
            if (mappedColumn == CustomColumnMappedColumn.None)
                return;

            TreeListNode node = this.FindNode(mappedColumn, null);
            if (node == null || !node.Visible)
                return;
            // Focus is moved only when asked for and only when the tree does not already have it.
            // The row is selected either way.
            if (focusTreeListControl && !this.treeListColumns.Focused)
                this.treeListColumns.Focus();
            this.SelectedNode = node;
        }
        /// <summary>
        /// Same as the overload above, but finds the row by its mapped column name. A null or blank
        /// name is ignored.
        /// </summary>
        public void SetNodeFocused(string mappedColumn, bool focusTreeListControl = true)
        {
            if (string.IsNullOrWhiteSpace(mappedColumn))
                return;

            TreeListNode node = this.FindNode(mappedColumn, null);
            if (node == null || !node.Visible)
                return;
            if (focusTreeListControl && !this.treeListColumns.Focused)
                this.treeListColumns.Focus();
            this.SelectedNode = node;
        }

        /// <summary>
        /// Validate all node values
        /// </summary>
        public void ValidateNodeValues(CustomColumnValues valuesMode)
        {
            // The mode is stored before validating because the uniqueness check in
            // ValidateNodeValue only runs in View mode.
            if (this.valuesMode != valuesMode)
                this.valuesMode = valuesMode;

            this.ValidateNodeValues();
        }
        public void ValidateNodeValues()
        {
            this.ValidateNodeValues(null);
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Returns a new CredentialsValidator only when one is needed, otherwise null. A null
        /// validator makes the email, user name and password format checks below be skipped.
        /// </summary>
        private CredentialsValidator GetValidator(bool canLoad = false)
        {
            return canLoad ? new CredentialsValidator() : null;
        }
        /// <summary>
        /// A validator is needed for a non-empty system Email row, for the system UserName row in
        /// every case, for a system Password row that differs from userInfo.Password (or when no
        /// record is loaded), and for any non-empty String column whose format is Email. A column
        /// without a format counts as plain text.
        /// </summary>
        private CredentialsValidator GetValidator(string strNodeValue, BasicData.BDCustomColumns customCol, BasicData.BDDataTypeFormats dataTypeFormat)
        {
            return this.GetValidator(
                (customCol.IsSystem && ((customCol.MappedColumn == CustomColumnMappedColumn.Email && !string.IsNullOrEmpty(strNodeValue))
                || customCol.MappedColumn == CustomColumnMappedColumn.UserName
                || (customCol.MappedColumn == CustomColumnMappedColumn.Password && (this.userInfo == null || !string.Equals(strNodeValue, this.userInfo.Password)))))
                || ((customCol.SettingValueType.Equals(SettingValueTypes.String))
                && (dataTypeFormat?.StringDataFormat ?? StringDataFormats.PlainText).Equals(StringDataFormats.Email)
                && !string.IsNullOrEmpty(strNodeValue))
            );
        }

        /// <summary>
        /// Checks visible rows depth-first and stops at the first failing row, because
        /// ValidateNodeValue throws.
        /// </summary>
        private void ValidateNodeValues(TreeListNodes nodes)
        {
            if (nodes == null)
            {
                nodes = this.treeListColumns.Nodes;
                // Clearing the validator at the top-level call means each validation pass creates
                // at most one validator. The first row that needs one creates it, and later rows
                // reuse it.
                this.validator = null;
            }

            // Hidden rows and everything beneath them are not checked. Rows without a
            // BDCustomColumns tag are not checked themselves, but their children are.
            foreach (TreeListNode node in nodes)
            {
                if (node.Visible)
                {
                    BasicData.BDCustomColumns customCol = node.Tag as BasicData.BDCustomColumns;
                    if (customCol != null)
                    {
                        this.ValidateNodeValue(node, customCol);
                    }
                    if (node.Nodes != null && node.Nodes.Count > 0)
                    {
                        this.ValidateNodeValues(node.Nodes);
                    }
                }
            }
        }

        /// <summary>
        /// Applies each rule to one row and throws a PException with the message for the first rule
        /// that fails. Any exception selects the failing row before it is rethrown, so the user is
        /// taken to the value to correct.
        /// </summary>
        private void ValidateNodeValue(TreeListNode node, BasicData.BDCustomColumns customCol)
        {
            try
            {
                BasicData.BDDataTypeFormats dataTypeFormat = this.FindBySys(dataTypeFormats, customCol.DataTypeFormatSys);
                object nodeValue = node.GetValue(treeListColumnValue);
                string strNodeValue = Convert.ToString(nodeValue).Trim();
                bool required = true;

                // The user type of the record being edited comes from its UserTypeSys row. If that
                // row is missing or empty, the record counts as a plain User, which switches on
                // the User-only rules below.
                UserTypes loginUserType = (UserTypes)(this.GetNodeValue(CustomColumnMappedColumn.UserTypeSys) ?? (int)UserTypes.User);


                #region Cancel Work Item Special Case
                if (customCol.IsSystem)
                {
                    if (customCol.MappedColumnName == CustomColumnWorkListMappedColumn.Status.ToString())
                    {
                        // Permission is only required when a work item is newly set to Cancelled.
                        // An item that was already cancelled (workItemCancelled) can be saved
                        // again without the security object.
                        if (!workItemCancelled && (WorkItemStatusTypes)nodeValue == WorkItemStatusTypes.Cancelled)
                        {
                            if (!EIOBoardData.DABoard.CheckSecurityObject(SecurityObject.ManageCancelledWorkItems))
                            {
                                throw new PException("Sorry, you are not allowed to cancel work items");
                            }
                        }
                    }
                }
                #endregion


                #region Required Special Cases
                if (customCol.IsSystem)
                {
                    // These system columns skip the generic required check. First and last name
                    // are handled as a pair, and Email depends on the user type, in the rules
                    // below.
                    if ((customCol.MappedColumn == CustomColumnMappedColumn.FirstName)
                        || (customCol.MappedColumn == CustomColumnMappedColumn.LastName)
                        || (customCol.MappedColumn == CustomColumnMappedColumn.UserSys)
                        || (customCol.MappedColumn == CustomColumnMappedColumn.Email))
                    {
                        required = false;
                    }
                }
                #endregion


                #region Required, MustMatchEmail, IsValidEmail, UserName and Password Special Cases
                if (required && customCol.Required)
                {
                    // For a Lookup column the value "0" means nothing is selected, so it fails the
                    // required check like an empty value.
                    if (string.IsNullOrEmpty(strNodeValue) || (customCol.SettingValueType == SettingValueTypes.Lookup && strNodeValue == "0"))
                    {
                        throw new PException(string.Format("Sorry, you must enter {0}.", customCol.ColumnName));
                    }
                }
                if (customCol.IsSystem && (customCol.MappedColumn == CustomColumnMappedColumn.FirstName))
                {
                    // The name rules only apply when a Last Name row exists. Employees need both
                    // names; other types need at least one. For example, an empty first name with
                    // a filled last name passes for a User but fails for an Employee.
                    TreeListNode lastNameNode = this.FindNode(CustomColumnMappedColumn.LastName, null);
                    if (lastNameNode != null)
                    {
                        string lastName = Convert.ToString(lastNameNode.GetValue(treeListColumnValue)).Trim();

                        if (loginUserType == UserTypes.Employee && string.IsNullOrEmpty(strNodeValue))
                        {
                            throw new PException(string.Format("Sorry, you must enter {0}.", customCol.ColumnName));
                        } else if (loginUserType == UserTypes.Employee && string.IsNullOrEmpty(lastName))
                        {
                            throw new PException(string.Format("Sorry, you must enter {0}.", lastNameNode.GetValue(treeListColumnName)));
                        } else if (string.IsNullOrEmpty(strNodeValue) && string.IsNullOrEmpty(lastName))
                        {
                            throw new PException(string.Format("Sorry, you must enter either a {0} or {1}.", customCol.ColumnName, lastNameNode.GetValue(treeListColumnName)));
                        }
                    }
                }
                // Created lazily with the values of the current row. After the first row that
                // needs a validator, later rows reuse it whatever their own values are.
                if (validator == null)
                    validator = this.GetValidator(strNodeValue, customCol, dataTypeFormat);
                if (customCol.IsSystem && (customCol.MappedColumn == CustomColumnMappedColumn.Email))
                {
                    // An email is required only for the User type. A non-empty email must pass the
                    // validator whatever the user type is.
                    if (string.IsNullOrEmpty(strNodeValue) && (loginUserType == UserTypes.User))
                    {
                        throw new PException(string.Format("Sorry, you must enter {0}.", customCol.ColumnName));
                    } else if (!string.IsNullOrEmpty(strNodeValue) && validator != null && !validator.isValidEmail(strNodeValue))
                    {
                        throw new PException(string.Format("Please enter a valid {0}.", customCol.ColumnName));
                    }
                }
                if (customCol.IsSystem && (customCol.MappedColumn == CustomColumnMappedColumn.DOB))
                {
                    // An Employee must have a date of birth. Any date up to and including today is
                    // accepted, because only the date parts are compared.
                    DateTime? dt = nodeValue as DateTime?;
                    if (loginUserType == UserTypes.Employee && !dt.HasValue)
                    {
                        throw new PException(string.Format("Sorry, you must enter {0}.", customCol.ColumnName));
                    } else if (dt.HasValue)
                    {
                        if (dt.Value.Date > DateTime.Today)
                        {
                            throw new PException(string.Format("Sorry, {0} must be less than or equal today date.", customCol.ColumnName));
                        }
                    }
                }
                if (customCol.IsSystem && (customCol.MappedColumn == CustomColumnMappedColumn.UserName))
                {
                    if (string.IsNullOrEmpty(strNodeValue) && (loginUserType == UserTypes.User))
                    {
                        throw new PException(string.Format("Sorry, you must enter {0}.", customCol.ColumnName));
                    }
                    // When the validator demands it, a User's user name must equal the trimmed
                    // Email row exactly, including case. Otherwise the validator's user-name rule
                    // applies, and its requirements text is appended to the message.
                    if (loginUserType == UserTypes.User && validator != null
                        && validator.UserNameRequiresEmailAddress)
                    {
                        string strEmail = Convert.ToString(this.FindNode(CustomColumnMappedColumn.Email, null).GetValue(treeListColumnValue)).Trim();
                        if (strNodeValue != strEmail)
                        {
                            throw new PException(string.Format("Sorry, {0} must match email.", customCol.ColumnName));
                        }
                    } else if (loginUserType == UserTypes.User && validator != null && !validator.isValidUserName(strNodeValue))
                    {
                        throw new PException(string.Format("Sorry, {0} must contain" + validator.UserNameRequirements, customCol.ColumnName));
                    }
                }
                if (customCol.IsSystem && (customCol.MappedColumn == CustomColumnMappedColumn.Password))
                {
                    // The password rules apply only to a new or changed password. A value still
                    // equal to userInfo.Password, as loaded by SetNodesWithUserInfo, skips both
                    // the confirmation and the strength checks.
                    if ((this.userInfo == null) || (!string.Equals(strNodeValue, this.userInfo.Password)))
                    {
                        // The confirmation must match exactly after trimming. If no Confirm
                        // Password row exists, only the strength rule applies.
                        TreeListNode confirmPasswordNode = this.FindNode(CustomColumnMappedColumn.ConfirmPassword, null);
                        if (confirmPasswordNode != null)
                        {
                            string confirmPassword = Convert.ToString(confirmPasswordNode.GetValue(treeListColumnValue)).Trim();
                            if (strNodeValue != confirmPassword)
                            {
                                throw new PException(string.Format("{0} and {1} must match.", customCol.ColumnName, confirmPasswordNode.GetValue(treeListColumnName)));
                            }
                        }
                        if (validator != null && !validator.isValidPassword(strNodeValue))
                            throw new PException(string.Format("Sorry, {0} must contain" + validator.PasswordRequirements, customCol.ColumnName));
                    }
                }
                #endregion


                #region Max Length Special Case
                // A Length of 0 or less means no limit. The limit applies to the trimmed text, so
                // with a Length of 10, a value of 12 characters after trimming fails.
                if ((customCol.SettingValueType == SettingValueTypes.String) && (customCol.Length > 0) && (strNodeValue != null) && (strNodeValue.Length > customCol.Length))
                {
                    throw new PException(string.Format("The maximum length of {0} is {1} char(s)", customCol.ColumnName, customCol.Length));
                }
                #endregion


                #region Working Time Start End Special Cases
                // The working times must be given together. A start needs an end and an end needs
                // a start, but only when the partner row exists, and the times themselves are not
                // compared.
                if (nodeValue != null && customCol.IsSystem && (customCol.MappedColumn == CustomColumnMappedColumn.WorkingTimeStart))
                {
                    TreeListNode workingTimeEndNode = this.FindNode(CustomColumnMappedColumn.WorkingTimeEnd, null);
                    if (workingTimeEndNode != null)
                    {
                        if (workingTimeEndNode.GetValue(treeListColumnValue) == null)
                        {
                            throw new PException(string.Format("If you specify {0}, you must specify {1} as well.", customCol.ColumnName,
                                workingTimeEndNode.GetValue(treeListColumnName)));
                        }
                    }
                }
                if (nodeValue != null && customCol.IsSystem && (customCol.MappedColumn == CustomColumnMappedColumn.WorkingTimeEnd))
                {
                    TreeListNode workingTimeStartNode = this.FindNode(CustomColumnMappedColumn.WorkingTimeStart, null);
                    if (workingTimeStartNode != null)
                    {
                        if (workingTimeStartNode.GetValue(treeListColumnValue) == null)
                        {
                            throw new PException(string.Format("If you specify {0}, you must specify {1} as well.", customCol.ColumnName,
                                workingTimeStartNode.GetValue(treeListColumnName)));
                        }
                    }
                }
                #endregion


                #region Data Type, Data Type Format and Data Validation And Formatting

                #region Data Type

                // Of these cases, only a String column with the Email format adds a check; the
                // others accept any value. For a non-empty value the validator is already present
                // here, since GetValidator creates one for exactly that case.
                switch (customCol.SettingValueType)
                {
                    case SettingValueTypes.String:
                        {
                            if (dataTypeFormat != null)
                            {
                                switch (dataTypeFormat.StringDataFormat)
                                {
                                    case StringDataFormats.PlainText:
                                        break;
                                    case StringDataFormats.MultiLinePlainText:
                                        break;
                                    case StringDataFormats.SingleLineEncypted:
                                        break;
                                    case StringDataFormats.Email:
                                        {
                                            if (!string.IsNullOrEmpty(strNodeValue) && validator != null && !validator.isValidEmail(strNodeValue))
                                            {
                                                throw new PException(string.Format("Please enter a valid {0}.", customCol.ColumnName));
                                            }
                                        }
                                        break;
                                    default:
                                        break;
                                }
                            }
                        }
                        break;
                    case SettingValueTypes.Int:
                        break;
                    case SettingValueTypes.Decimal:
                        break;
                    case SettingValueTypes.DateTime:
                        break;
                    case SettingValueTypes.Color:
                        break;
                    case SettingValueTypes.Bool:
                        break;
                    case SettingValueTypes.Object:
                        break;
                    case SettingValueTypes.Image:
                        break;
                    case SettingValueTypes.File:
                        break;
                    case SettingValueTypes.Blob:
                        break;
                    case SettingValueTypes.Time:
                        break;
                    case SettingValueTypes.Stream:
                        break;
                    case SettingValueTypes.PushSound:
                        break;
                    case SettingValueTypes.StringEncrypted:
                        break;
                    default:
                        break;
                }

                #endregion


                #region Value Unique

                // The uniqueness check runs only for non-empty values and only in View mode, and
                // never for the system UserSys column.
                if (customCol.UniqueValue && !string.IsNullOrEmpty(strNodeValue))
                {
                    if (valuesMode == CustomColumnValues.View)
                    {
                        if (!customCol.IsSystem || customCol.MappedColumn != CustomColumnMappedColumn.UserSys)
                        {
                            ArrayList<BasicData.BDContactColumnValues> columnValues = BasicData.BDContactColumnValues.Create(
                                EIOBoardData.DABoard.SearchContactColumnValues(null, null, customCol.CustomColumnSys,
                                EIOBoardData.DABoard.ConvertCustomColumnValueToDBType(customCol.SettingValueType, nodeValue, customCol.AutoAccountForTimezone), null));
                            if (columnValues != null)
                            {
                                foreach (BasicData.BDContactColumnValues ccv in columnValues)
                                {
                                    // Rows stored for the contact being edited are skipped, so
                                    // saving a record again does not collide with its own value.
                                    if ((this.userInfo == null) || (ccv.ContactSys != this.userInfo.ContactSys))
                                    {
                                        // Values are compared as text, ignoring case. For example,
                                        // an existing "abc" blocks a new "ABC".
                                        if (string.Compare(ccv.ColumnValue, strNodeValue, true) == 0)
                                        {
                                            throw new PException(string.Format("{0} value is already exist.", customCol.ColumnName));
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                #endregion


                #endregion 
            } catch (Exception)
            {
                // Every exception is caught, not only PException, so the row is selected whatever
                // the failure was before the exception propagates.
                this.SelectedNode = node;
                throw;
            }
        }

        /// <summary>
        /// Returns false when newName cannot be used, and true otherwise. When node is given, a
        /// missing sibling list, tag type or name is filled in from that node. When node is null,
        /// the caller must supply all three.
        /// </summary>
        private bool ValidateNodeName(bool showErrorMessage, TreeListNodes siblingNodes, TreeListNode node, Type nodeTagType, string newName)
        {
            if (node != null)
            {
                if (siblingNodes == null)
                {
                    // A top-level row's siblings are the tree's root rows.
                    siblingNodes = node.ParentNode != null ? node.ParentNode.Nodes : this.treeListColumns.Nodes;
                }
                if (nodeTagType == null && node.Tag != null)
                {
                    nodeTagType = node.Tag.GetType();
                }
                if (string.IsNullOrEmpty(newName))
                {
                    newName = node.GetDisplayText(this.treeListColumnName);
                }
            }

            // check for the duplicate node name
            foreach (TreeListNode tln in siblingNodes)
            {
                // The row being renamed is excluded, so keeping its own name is not treated as a
                // duplicate.
                if (node == null || !object.ReferenceEquals(tln, node))
                {
                    // Names only clash between rows of the same tag type, and display names are
                    // compared ignoring case. For example, "Notes" and "notes" clash under one
                    // parent.
                    if (tln.Tag.GetType() == nodeTagType)
                    {
                        if (string.Compare(tln.GetDisplayText(treeListColumnName), newName, true) == 0)
                        {
                            if (showErrorMessage)
                            {
                                AdvMessageBoxExt.Show(string.Format("The name '{0}' already exists.", newName), "Error", AdvMessageBoxIcon.ERROR);
                            }
                            return false;
                        }
                    }
                }
            }

            // When adding a column, the name must also avoid every column's MappedColumnName and
            // the names of all system columns. These two messages are shown even when
            // showErrorMessage is false, and these comparisons are case-sensitive.
            if (UCState == CustomColumnsUCState.AddCustomColumn) // Adding Custom Column
            {
                // Do not allow when new name Equals to MappedColumnName/ColumnName of other Custom Columns
                if (this.customColumns.Exists(
                    delegate (BasicData.BDCustomColumns x) {
                        return (newName == x.MappedColumnName);
                    }))
                {
                    HelperLibrary.AdvMessageBox.Show("The name [" + newName + "] is used as another column's MappedColumnName. Please choose another name.", "Invalid Column Name", HelperLibrary.AdvMessageBoxIcon.ERROR);
                    return false;
                }

                // Do not allow the names of system columns
                if (this.customColumns.Where(x => x.IsSystem).ToList().Exists(
                    delegate (BasicData.BDCustomColumns x) {
                        return (x.ColumnName == newName || x.MappedColumnName == newName);
                    }))
                {
                    HelperLibrary.AdvMessageBox.Show("The name [" + newName + "] is reserved for a System Column. Please choose another name.", "Invalid Column Name", HelperLibrary.AdvMessageBoxIcon.ERROR);
                    return false;
                }
            }

            return true;
        }

        #endregion


        #region Public Methods

        /// <summary>
        /// Saves the current row values once for each status in the list. With an empty list
        /// nothing is saved, but the mode is still switched to Edit.
        /// </summary>
        public void SaveFutureStatusColumnValues(ArrayList<int> futureStatusSysList)
        {
            if (this.valuesMode != CustomColumnValues.Edit)
                this.valuesMode = CustomColumnValues.Edit;

            // Prepare the parameters used by the save functions
            ArrayList<int?> customColumnSysList = new ArrayList<int?>();
            ArrayList<int> dataTypeSysList = new ArrayList<int>();
            ArrayList<string> columnValueList = new ArrayList<string>();
            // The parallel lists of column keys, data types and values are built once from the
            // whole tree, so every status receives the same values.
            this.PrepareColumnsValuesSavingParameters(this.treeListColumns.Nodes, customColumnSysList, dataTypeSysList, columnValueList);

            foreach (int i in futureStatusSysList)
            {
                // futureStatusSys is assigned immediately before each save, so each call runs
                // while that status is the one held in the shared field.
                this.futureStatusSys = i;
                this.SaveColumnValues(customColumnSysList, dataTypeSysList, columnValueList, true);
            }
        }

        #endregion
    }

}
