using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using GlobalLibrary;
using HelperLibrary;

namespace CydeDor
{
    /// <summary>
    /// Pictures of people and picture libraries, signatures, and the company notes.
    /// </summary>
    public partial class DABoard
    {
        /// <summary>
        /// Stores the data of a picture under its file name (FileName, FileData); it stands in
        /// for the picture store of the maker's web service.
        /// </summary>
        private const string DBSavePictureFile = "Exec eb_SavePictureFile ";
        /// <summary>
        /// The data of a stored picture (FileData) by its file name.
        /// </summary>
        private const string DBGetPictureFile = "Exec eb_GetPictureFile ";
        /// <summary>
        /// Removes a stored picture by its file name.
        /// </summary>
        private const string DBDeletePictureFile = "Exec eb_DeletePictureFile ";

        #region Pictures

        /// <summary>
        /// Stores the data of a picture under <paramref name="fileName"/>; false when nothing
        /// was stored.
        /// </summary>
        public bool UploadPicture(byte[] data, string fileName)
        {
            if (data == null || data.Length == 0 || string.IsNullOrEmpty(fileName))
                return false;
            object stored = FirstValue(this.Run(DBSavePictureFile, "FileName", fileName, "FileData", data));
            DataAccess.DASytariaWS.OnTrafficPictureChanged(data.Length, 0);
            return stored != null && Convert.ToInt32(stored) > 0;
        }

        /// <summary>
        /// The stored picture <paramref name="fileName"/>; null when there is none.
        /// </summary>
        public Image DownloadPicture(string fileName)
        {
            if (string.IsNullOrEmpty(fileName))
                return null;
            object data = FirstValue(this.Run(DBGetPictureFile, "FileName", fileName));
            if (data == null)
                return null;
            DataAccess.DASytariaWS.OnTrafficPictureChanged(fileName.Length, ((byte[])data).Length);
            using (MemoryStream stream = new MemoryStream((byte[])data))
            using (Image image = Image.FromStream(stream))
            {
                // A copy, so the picture outlives its stream.
                return new Bitmap(image);
            }
        }

        /// <summary>
        /// The stored picture <paramref name="fileName"/> scaled to the given size; null when
        /// there is none.
        /// </summary>
        public Image DownloadPicture(string fileName, int width, int height)
        {
            Image image = this.DownloadPicture(fileName);
            if (image == null)
                return null;
            using (image)
            {
                return new Bitmap(image, width, height);
            }
        }

        /// <summary>
        /// Gives each person of <paramref name="users"/> who has a picture (ContactPictureLocation,
        /// whose last part is the stored file name) their board picture (24 by 24).
        /// </summary>
        public void DownloadPicture(List<UserInfo> users)
        {
            foreach (UserInfo user in users)
            {
                string path = user.ContactPictureLocation;
                if (!string.IsNullOrEmpty(path))
                    user.Image = this.DownloadPicture(path.Substring(path.LastIndexOf('/') + 1), 24, 24);
            }
        }

        /// <summary>
        /// Records a new picture of a person; the result holds its ImageSys. The picture's data is
        /// then stored with UploadPicture under ImageSys and <paramref name="extension"/>.
        /// </summary>
        public DataSet AddPicture(int contactSys, int userSys, string originalFileName, string extension)
        {
            return this.Run(Global.DBAddImage, "ContactSys", contactSys, "UserSys", userSys, "OriginalFileName", originalFileName, "Extension", extension);
        }

        /// <summary>
        /// Pictures by key, library, use and owner; null criteria match all.
        /// </summary>
        public DataSet GetImages(int? imageSys = null, bool? inUse = null, bool orderByInUse = false, int? imagesLibrarySys = null, int? contactSys = null)
        {
            return this.Run(Global.DBGetImages, "ImageSys", imageSys, "InUse", inUse, "OrderByInUse", orderByInUse, "ImagesLibrarySys", imagesLibrarySys,
                "ContactSys", contactSys);
        }

        /// <summary>
        /// A person's own pictures; Selected marks the one in use.
        /// </summary>
        public DataSet GetPictures(int contactSys, int userSys)
        {
            return this.Run(Global.DBGetMyPictures, "ContactSys", contactSys, "UserSys", userSys);
        }

        /// <summary>
        /// Makes <paramref name="imageSys"/> the person's picture.
        /// </summary>
        public void UpdatePicture(int contactSys, int userSys, int imageSys)
        {
            this.Run(Global.DBImagesUpdateMyImages, "ContactSys", contactSys, "UserSys", userSys, "ImageSys", imageSys);
        }

        /// <summary>
        /// Deletes a picture record.
        /// </summary>
        public void DeletePicture(int imageSys, int userSys)
        {
            this.Run(Global.DBImagesRemove, "ImageSys", imageSys, "UserSys", userSys);
        }

        /// <summary>
        /// Deletes a picture record and its stored data.
        /// </summary>
        public void DeletePicture(int imageSys, int userSys, string fileName)
        {
            this.DeletePicture(imageSys, userSys);
            if (!string.IsNullOrEmpty(fileName))
                this.Run(DBDeletePictureFile, "FileName", fileName);
        }

        /// <summary>
        /// Deletes a person's signature (its record when it has one, and its stored data).
        /// </summary>
        public void DeletePicture(int signatureSys, int userSys, string fileName, ContactPictureType pictureType)
        {
            if (pictureType == ContactPictureType.Signature)
                this.Run(DBDeletePictureFile, "FileName", fileName);
            else
                this.DeletePicture(signatureSys, userSys, fileName);
        }

        /// <summary>
        /// The picture libraries of an organisation; Selected marks the library of the person's
        /// current picture.
        /// </summary>
        public DataSet GetImagesLibraries(int? imagesLibrarySys, int organizationSys, int contactSys)
        {
            return this.Run(Global.DBGetImagesLibraries, "ImagesLibrarySys", imagesLibrarySys, "OrganizationSys", organizationSys, "ContactSys", contactSys);
        }

        #endregion

        #region Company notes

        /// <summary>
        /// The notes of an organisation entered between StartDateTime and EndDateTime, with the
        /// name and picture of whoever entered them; the server is told who reads (ContactSys), so
        /// that a private note reaches its author and recipient only.
        /// </summary>
        public DataSet GetContactNotes(IList items)
        {
            ArrayList<Item> list = new ArrayList<Item>(items.Cast<Item>());
            list.Add(new Item("ContactSys", this.CurrentUser.ContactSys));
            return this.Run(Global.DBGetContactNotes, list);
        }

        /// <summary>
        /// Adds a note or a reply (ParentNoteSys); the result holds its NoteSys.
        /// </summary>
        public DataSet AddContactNote(IList items)
        {
            return this.Run(Global.DBAddContactNote, items);
        }

        /// <summary>
        /// Deletes a note with its replies.
        /// </summary>
        public void DeleteNode(int noteSys, int userSys)
        {
            this.Run(Global.DBDeleteNote, "NoteSys", noteSys, "UserSys", userSys);
        }

        /// <summary>
        /// The notes the current user has not read.
        /// </summary>
        public DataSet GetContactNotesUnRead()
        {
            return this.Run(Global.DBGetContactNotesUnread, "OrganizationSys", this.CurrentUser.OrganizationSys, "ContactSys", this.CurrentUser.ContactSys);
        }

        #endregion
    }
}
