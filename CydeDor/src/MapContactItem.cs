/*
 * Turns contact data from two sources into a UserInfo plus sync fields. An Outlook ContactItem is
 * read property by property; an address book entry is read by matching each field's name. Both
 * paths also take an EntryID and an integer SyncKey: the Outlook path parses SyncKey from the
 * Companies property, the address book path from the ZIP Code field. Create wraps existing
 * UserInfo objects without filling EntryID, Sync or SyncKey.
 */
using CydeDor;
using HelperLibrary;
using System;
using GroupwareTypeLibrary;
using MSOutlook = Microsoft.Office.Interop.Outlook;

namespace CydeDor
{
    public class MapContactItem
    {
        #region Public Variables
        public string EntryID;
        /// <summary>
        /// Nullable and never set by the constructors here, so it stays null until a caller assigns
        /// it.
        /// </summary>
        public bool? Sync;
        public UserInfo User;
        /// <summary>
        /// Stays 0 unless a constructor parses a whole number for it.
        /// </summary>
        public int SyncKey;
        #endregion

        #region Constructors

        public MapContactItem() { }
        public MapContactItem(UserInfo user)
        {
            this.User = user;
        }
        public MapContactItem(MSOutlook.ContactItem item)
        {
            this.User = new UserInfo();
            this.EntryID = item.EntryID;
            this.User.FirstName = item.FirstName;
            this.User.LastName = item.LastName;
            this.User.Phone = item.BusinessTelephoneNumber;
            this.User.Fax = item.BusinessFaxNumber;
            this.User.EmailAddress = item.Email1Address;
            this.User.Position = item.JobTitle;
            this.User.Cell = item.MobileTelephoneNumber;
            this.User.Pager = item.PagerNumber;
            this.User.OrganizationName = item.CompanyName;
            // Department fills LocationName and Subject fills UserName, matching the Department
            // and User ID fields of the address book path.
            this.User.LocationName = item.Department;
            User.UserName = item.Subject;
            this.User.HomeAddress = item.HomeAddressStreet;
            this.User.HomeCity = item.HomeAddressCity;
            this.User.HomeState = item.HomeAddressState;
            this.User.HomeZip = item.HomeAddressPostalCode;
            this.User.HomePhone = item.HomeTelephoneNumber;
            this.User.HomeFax = item.HomeFaxNumber;
            // The second e-mail address becomes the home e-mail.
            this.User.HomeEMail = item.Email2Address;

            int syncKey;
            // Companies is read as a sync key: "42" sets SyncKey to 42, while empty or non-numeric
            // text such as "abc" leaves it at 0.
            if (!string.IsNullOrEmpty(item.Companies))
            {
                if (int.TryParse(item.Companies, out syncKey))
                {
                    this.SyncKey = syncKey;
                }
            }
        }

        public MapContactItem(AddressBookEntry item)
        {
            User = new UserInfo();
            // Names are matched exactly and case-sensitively. Unlisted names are skipped, and if a
            // name repeats, the last value wins.
            foreach (Field field in item.Fields)
            {
                switch (field.Name)
                {
                    case "E-Mail Address":
                        // Convert.ToString turns a null field value into an empty string.
                        User.EmailAddress = Convert.ToString(field.Value);
                        break;
                    case "First Name":
                        User.FirstName = Convert.ToString(field.Value);
                        break;
                    case "Last Name":
                        User.LastName = Convert.ToString(field.Value);
                        break;
                    case "Organization":
                        User.OrganizationName = Convert.ToString(field.Value);
                        break;
                    case "Title":
                        User.Position = Convert.ToString(field.Value);
                        break;
                    case "Department":
                        User.LocationName = Convert.ToString(field.Value);
                        break;
                    case "Phone Number":
                        User.Phone = Convert.ToString(field.Value);
                        break;
                    case "Cellular Phone Number":
                        User.Cell = Convert.ToString(field.Value);
                        break;
                    case "Pager Number":
                        User.Pager = Convert.ToString(field.Value);
                        break;
                    case "Fax Number":
                        User.Fax = Convert.ToString(field.Value);
                        break;
                    case "User ID":
                        User.UserName = Convert.ToString(field.Value);
                        break;
                    case "GUID":
                        // The entry's GUID field, not an Outlook id, fills EntryID.
                        EntryID = Convert.ToString(field.Value);
                        break;
                    case "ZIP Code":
                        // TryParse writes SyncKey directly and sets it to 0 on failure, so a later
                        // unparsable ZIP Code field clears a key parsed earlier.
                        Int32.TryParse(Convert.ToString(field.Value), out SyncKey);
                        break;
                    case "Home City":
                        User.HomeCity = Convert.ToString(field.Value);
                        break;
                    case "Home ZIP":
                        User.HomeZip = Convert.ToString(field.Value);
                        break;
                    case "Home State":
                        User.HomeState = Convert.ToString(field.Value);
                        break;
                    case "Home Address":
                        User.HomeAddress = Convert.ToString(field.Value);
                        break;
                    case "Home Phone Number":
                        User.HomePhone = Convert.ToString(field.Value);
                        break;
                    case "Home Fax Number":
                        User.HomeFax = Convert.ToString(field.Value);
                        break;
                    case "Home E-Mail Address":
                        User.HomeEMail = Convert.ToString(field.Value);
                        break;
                }
            }
        }
        #endregion

        #region Public Static Methods
        public static ArrayList<MapContactItem> Create(params UserInfo[] users)
        {
            // A null array gives null and an empty one gives an empty list. A null element yields
            // an item whose User is null.
            if (users == null)
            {
                return null;
            }

            ArrayList<MapContactItem> arr = new ArrayList<MapContactItem>();

            foreach (UserInfo info in users)
            {
                // Each item holds the passed UserInfo object itself rather than a copy, so later
                // edits to either show in both.
                arr.Add(new MapContactItem(info));
            }

            return arr;
        }

        #endregion
    }
}
