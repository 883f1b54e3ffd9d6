using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using GlobalLibrary;

namespace CydeDor.DataAccess
{
    /// <summary>
    /// The cached contacts of the logged-in user's organisation with their statuses
    /// (eb_GetUserStatuses), and the pictures already downloaded.
    /// </summary>
    public class DAUser : DataAccessBase<UserInfo>
    {
        private readonly Dictionary<string, Image> pictures = new Dictionary<string, Image>(StringComparer.OrdinalIgnoreCase);

        public static DAUser CurrentObject { get; } = new DAUser();

        protected override DataSet LoadDataSet(DABoard daBoard)
        {
            return daBoard.ExecuteDataSet(Global.DBGetUserStatuses, "OrganizationSys", daBoard.CurrentUser.OrganizationSys,
                "UserContactSys", daBoard.CurrentUser.ContactSys);
        }

        /// <summary>The contact, or null.</summary>
        public UserInfo FindByContactSys(int contactSys)
        {
            return this.List.Find(u => u.ContactSys == contactSys);
        }

        /// <summary>The contact who logs in as the user, or null.</summary>
        public UserInfo FindByUserSys(int userSys)
        {
            return this.List.Find(u => u.UserSys == userSys);
        }

        /// <summary>The picture kept under the name, or null.</summary>
        public Image GetCachePicture(string name)
        {
            lock (pictures)
            {
                Image image;
                return name != null && pictures.TryGetValue(name, out image) ? image : null;
            }
        }

        /// <summary>Keeps a downloaded picture under the name.</summary>
        public void SavePictureToCache(string name, Image image)
        {
            if (name == null)
                return;
            lock (pictures)
            {
                if (image == null)
                    pictures.Remove(name);
                else
                    pictures[name] = image;
            }
        }

        /// <summary>Forgets the pictures kept, so that they are downloaded again.</summary>
        public void ClearPictures()
        {
            lock (pictures)
                pictures.Clear();
        }
    }
}
