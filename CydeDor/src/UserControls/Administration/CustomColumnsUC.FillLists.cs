/*
 * Fills the lookup editors this control uses: the data type and phone number format combo boxes,
 * and the DevExpress repository image combo boxes for mobile carriers, tag codes, user types,
 * users, work item statuses and one custom column's options. Every fill method that gets past its
 * early checks clears its target first, so calling it again rebuilds the list instead of appending
 * to it. The two plain combo boxes capture the selected tag before clearing, put it back
 * afterwards, and fall back to the first entry. Entries come from DAMobileCarrier, DAUser,
 * EIOBoardData.DABoard and the customColumnOptions field.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using CydeDor;
using CydeDor.BasicData;
using CydeDor.DataAccess;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using GlobalLibrary;
using HelperLibrary;

namespace CydeDor.UserControls.Administration
{
    public partial class CustomColumnsUC : UserControl, IAdministrationTab
    {
        /// <summary>
        /// With all set to true, every SettingValueTypes value except NotDefined is listed; with
        /// false, only the fixed list of thirteen types below. cmbDataType.Tag records which mode
        /// was last built, so calling twice with false rebuilds only on the first call.
        /// </summary>
        private void FillComboDataTypes(bool all)
        {
            // The selection is read before the early return and the Clear so it can be reapplied
            // afterwards; Text is the default when nothing is selected.
            SettingValueTypes sType = SettingValueTypes.Text;

            if (cmbDataType.SelectedItem != null)
            {
                sType = (SettingValueTypes)cmbDataType.SelectedItemTag;
            }

            // Tag stays null until the first fill, so the first call always builds the list.
            if (cmbDataType.Tag != null && ((bool)cmbDataType.Tag) == all)
            {
                return;
            }

            try
            {
                cmbDataType.SuspendLayout();
                cmbDataType.Items.Clear();

                if (all)
                {
                    foreach (SettingValueTypes s in Enum.GetValues(typeof(SettingValueTypes)))
                    {
                        if (s != SettingValueTypes.NotDefined)
                        {
                            cmbDataType.Items.Add(new Item(EIOBoardData.GetSettingValueTypeText(s), s));
                        }
                    }
                }
                else
                {
                    // Items was cleared just above, so this check always passes here.
                    if (cmbDataType.Items.Count == 0)
                    {
                        cmbDataType.Items.Add(new Item(EIOBoardData.GetSettingValueTypeText(SettingValueTypes.Text), SettingValueTypes.Text));
                        cmbDataType.Items.Add(new Item(EIOBoardData.GetSettingValueTypeText(SettingValueTypes.DropdownList), SettingValueTypes.DropdownList));
                        cmbDataType.Items.Add(new Item(EIOBoardData.GetSettingValueTypeText(SettingValueTypes.Date), SettingValueTypes.Date));
                        cmbDataType.Items.Add(new Item(EIOBoardData.GetSettingValueTypeText(SettingValueTypes.ExactNumber), SettingValueTypes.ExactNumber));
                        cmbDataType.Items.Add(new Item(EIOBoardData.GetSettingValueTypeText(SettingValueTypes.CheckMark), SettingValueTypes.CheckMark));
                        cmbDataType.Items.Add(new Item(EIOBoardData.GetSettingValueTypeText(SettingValueTypes.Url), SettingValueTypes.Url));
                        cmbDataType.Items.Add(new Item(EIOBoardData.GetSettingValueTypeText(SettingValueTypes.MailingList), SettingValueTypes.MailingList));
                        cmbDataType.Items.Add(new Item(EIOBoardData.GetSettingValueTypeText(SettingValueTypes.GridLayout), SettingValueTypes.GridLayout));
                        cmbDataType.Items.Add(new Item(EIOBoardData.GetSettingValueTypeText(SettingValueTypes.ApplicationLinks), SettingValueTypes.ApplicationLinks));
                        cmbDataType.Items.Add(new Item(EIOBoardData.GetSettingValueTypeText(SettingValueTypes.MailingListEmailAddress), SettingValueTypes.MailingListEmailAddress));
                        cmbDataType.Items.Add(new Item(EIOBoardData.GetSettingValueTypeText(SettingValueTypes.MultilineTextbox), SettingValueTypes.MultilineTextbox));
                        cmbDataType.Items.Add(new Item(EIOBoardData.GetSettingValueTypeText(SettingValueTypes.Password), SettingValueTypes.Password));
                        cmbDataType.Items.Add(new Item(EIOBoardData.GetSettingValueTypeText(SettingValueTypes.Signature), SettingValueTypes.Signature));
                    }
                }

                // The mode is stored before the selection is restored, so the next call can
                // compare its flag against it.
                cmbDataType.Tag = all;

                if (cmbDataType.SelectedItem == null)
                {
                    cmbDataType.SelectedItemTag = sType;
                }

                // If the captured type is not in the rebuilt list, for example a type offered only
                // in the full list, and nothing ends up selected, the first entry is chosen.
                if (cmbDataType.Items.Count > 0 && cmbDataType.SelectedIndex < 0)
                {
                    cmbDataType.SelectedIndex = 0;
                }
            }
            finally
            {
                cmbDataType.ResumeLayout();
            }
        }

        /// <summary>
        /// Lists every PhoneNumberFormats value under its enum name. There is no mode cache, so
        /// each call rebuilds the list. Without a selection, the enum's zero value is the one
        /// restored.
        /// </summary>
        private void FillPhoneNumberFormats()
        {
            Array values = Enum.GetValues(typeof(PhoneNumberFormats));
            PhoneNumberFormats currentVal = default(PhoneNumberFormats);

            if (cmbPhoneNumberFormat.SelectedItem != null)
            {
                currentVal = (PhoneNumberFormats)cmbPhoneNumberFormat.SelectedItemTag;
            }

            cmbPhoneNumberFormat.SuspendLayout();
            try
            {
                cmbPhoneNumberFormat.Items.Clear();
                
                foreach (PhoneNumberFormats f in values)
                {
                    cmbPhoneNumberFormat.Items.Add(new Item(f.ToString(), f));
                }

                if (cmbPhoneNumberFormat.SelectedItem == null)
                {
                    cmbPhoneNumberFormat.SelectedItemTag = currentVal;
                }

                if (cmbPhoneNumberFormat.Items.Count > 0 && cmbPhoneNumberFormat.SelectedIndex < 0)
                {
                    cmbPhoneNumberFormat.SelectedIndex = 0;
                }
            }
            finally
            {
                cmbPhoneNumberFormat.ResumeLayout();
            }
        }
        
        /// <summary>
        /// The first entry, with empty text and a null value, lets a cell show no carrier. Each
        /// carrier after it is stored under its MobileCarrierSys.
        /// </summary>
        private void FillMobileCarriers()
        {
            repositoryItemImageComboBoxMobileCarriers.Items.Clear();
            repositoryItemImageComboBoxMobileCarriers.Items.Add(
                new DevExpress.XtraEditors.Controls.ImageComboBoxItem(string.Empty, null));
            foreach (BDMobileCarrier mc in DAMobileCarrier.CurrentObject.List)
            {
                repositoryItemImageComboBoxMobileCarriers.Items.Add(
                    new DevExpress.XtraEditors.Controls.ImageComboBoxItem(mc.MobileCarrierName, mc.MobileCarrierSys));
            }
        }

        private void FillRFCodeTags()
        {
            repositoryItemImageComboBoxRFCodeTags.Items.Clear();
            repositoryItemImageComboBoxRFCodeTags.Items.Add(
                new DevExpress.XtraEditors.Controls.ImageComboBoxItem(string.Empty, null));

            // A null DataSet, or one with no tables, becomes an empty table, so only the empty
            // entry remains. Each row shows TagID as text and stores TagSys, converted to int, as
            // the value.
            DataSet dsTags = EIOBoardData.DABoard.AdminGetTagList(true);
            DataTable dtTags = null;

            if (dsTags != null && dsTags.Tables.Count > 0)
            {
                dtTags = dsTags.Tables[0];
            }
            else
            {
                dtTags = new DataTable();
            }

            foreach(DataRow dr in dtTags.Rows)
            {
                repositoryItemImageComboBoxRFCodeTags.Items.Add(
                    new DevExpress.XtraEditors.Controls.ImageComboBoxItem(
                        Convert.ToString(dr["TagID"]), 
                        Convert.ToInt32(dr["TagSys"])
                ));
            }
        }

        /// <summary>
        /// User (a staff user, the type of the organisation's users), DeskStaff and Technician are
        /// always offered. System is added only when the current user's Healthcare flag has a value
        /// and is true; null counts as false.
        /// </summary>
        private void FillUserTypes()
        {
            // Values are cast to int so they match integer cell values. Each call clears first, so
            // the System entry is dropped again when the flag has changed.
            repositoryItemImageComboBoxUserTypes.Items.Clear();
            repositoryItemImageComboBoxUserTypes.Items.Add(
                new DevExpress.XtraEditors.Controls.ImageComboBoxItem("User", (int)UserTypes.User));
            repositoryItemImageComboBoxUserTypes.Items.Add(
                new DevExpress.XtraEditors.Controls.ImageComboBoxItem(UserTypes.DeskStaff.ToString(), (int)UserTypes.DeskStaff));
            repositoryItemImageComboBoxUserTypes.Items.Add(
                new DevExpress.XtraEditors.Controls.ImageComboBoxItem(UserTypes.Technician.ToString(), (int)UserTypes.Technician));
            
            if (EIOBoardData.DABoard.CurrentUser.Healthcare.HasValue)
            {
                if (EIOBoardData.DABoard.CurrentUser.Healthcare.Value)
                {
                    repositoryItemImageComboBoxUserTypes.Items.Add(
                        new DevExpress.XtraEditors.Controls.ImageComboBoxItem(UserTypes.System.ToString(), (int)UserTypes.System));
                }
            }
        }

        private void FillUsers()
        {
            repositoryItemImageComboBoxUsers.Items.Clear();
            repositoryItemImageComboBoxUsersReadOnly.Items.Clear();

            // The shared user list is locked while it is enumerated, so any other code that locks
            // the same list waits until both editors are filled.
            lock (DAUser.CurrentObject.List)
            {
                foreach (UserInfo user in DAUser.CurrentObject.List)
                {
                    // Both editors get identical entries keyed by ContactSys. The company
                    // SortOrder picks the text: LastName gives GetLastNameFirstName, and any other
                    // order gives GetFullName.
                    repositoryItemImageComboBoxUsers.Items.Add(
                        new DevExpress.XtraEditors.Controls.ImageComboBoxItem(
                            DACompanySettings.Settings.SortOrder == NameOrder.LastName ? user.GetLastNameFirstName() : user.GetFullName(), user.ContactSys));
                    repositoryItemImageComboBoxUsersReadOnly.Items.Add(
                        new DevExpress.XtraEditors.Controls.ImageComboBoxItem(
                            DACompanySettings.Settings.SortOrder == NameOrder.LastName ? user.GetLastNameFirstName() : user.GetFullName(), user.ContactSys));
                }
            }
        }

        private void FillWorkItemStatusTypes()
        {
            repositoryItemImageComboBoxWorkItemStatuses.Items.Clear();
            // ds.Tables[0] is read without a check, so a null DataSet or one with no tables throws
            // in the loop below.
            DataSet ds = EIOBoardData.DABoard.GetWorkItemStatusTypes();

            // The image list is attached only the first time; later calls keep whatever is already
            // set.
            if (repositoryItemImageComboBoxWorkItemStatuses.SmallImages == null)
            {
                repositoryItemImageComboBoxWorkItemStatuses.SmallImages = imageListWorkListStatusType;
            }

            int imageIndex;
            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                // The status id is also used as the image index. Ids at or past the image count
                // show image 0: with 5 images, id 3 shows image 3 and id 7 shows image 0. The item
                // value is still the unchanged id.
                imageIndex = Convert.ToInt32(dr["WorkItemStatusTypeSys"]);

                if (imageIndex >= imageListWorkListStatusType.Images.Count)
                {
                    imageIndex = 0;
                }

                repositoryItemImageComboBoxWorkItemStatuses.Items.Add(
                    new DevExpress.XtraEditors.Controls.ImageComboBoxItem(Convert.ToString(dr["WorkItemStatusTypeName"]), Convert.ToInt32(dr["WorkItemStatusTypeSys"]), imageIndex)
                    );
            }
        }

        /// <summary>
        /// Adds only the options in customColumnOptions whose CustomColumnSys matches the given
        /// column, in list order, with each option stored under CustomColumnOptionSys. A column
        /// that is not required gets a leading empty entry with a null value, so a cell can be
        /// cleared. A required column has no such entry, so one of its options has to be picked.
        /// </summary>
        private void FillCustomOptions(DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox combo, BDCustomColumns customCol)
        {
            combo.Items.Clear();
            if (!customCol.Required)
            {
                combo.Items.Add(
                    new DevExpress.XtraEditors.Controls.ImageComboBoxItem(string.Empty, null));
            }
            foreach (BDCustomColumnOptions opt in customColumnOptions)
            {
                if (opt.CustomColumnSys == customCol.CustomColumnSys)
                {
                    combo.Items.Add(
                        new DevExpress.XtraEditors.Controls.ImageComboBoxItem(opt.OptionName, opt.CustomColumnOptionSys));
                }
            }
        }
    }
}
