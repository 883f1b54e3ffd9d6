/*
 * Checks pictures and company notes through DABoard against the shared screens fixture. The
 * picture test builds a small PNG in memory and registers it to get an id. It then uploads the
 * bytes under a name made from that id, reads the picture back whole and resized, and deletes it.
 * The note tests pass their fields as lists of named Item values and make replies by adding a
 * ParentNoteSys. They pick their own rows out of the returned tables with DataTable.Select
 * filters.
 */
using System;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using CydeDor;
using CydeDor.BasicData;
using HelperLibrary;
using Xunit;

namespace DAEIOBoard.Screens.Tests
{
    /// <summary>
    /// Pictures as ContactImagesForm adds and removes them, and company notes as
    /// CompanyNotesForm and CompanyNotesUC write them.
    /// </summary>
    [Collection(ScreensCollection.Name)]
    public class PicturesAndNotesTests
    {
        private readonly ScreensFixture fixture;

        public PicturesAndNotesTests(ScreensFixture fixture)
        {
            this.fixture = fixture;
        }

        [Fact]
        public void Picture_RoundTrip()
        {
            DABoard board = fixture.Board;
            byte[] png;
            // A 40 by 30 bitmap with one red pixel at (1, 1) gives bytes whose content can be
            // checked after the round trip.
            using (Bitmap bitmap = new Bitmap(40, 30))
            using (MemoryStream stream = new MemoryStream())
            {
                bitmap.SetPixel(1, 1, Color.Red);
                bitmap.Save(stream, ImageFormat.Png);
                png = stream.ToArray();
            }

            DataSet added = board.AddPicture(fixture.ContactSys, fixture.UserSys, "me.png", ".png");
            int imageSys = Convert.ToInt32(added.Tables[0].Rows[0]["ImageSys"]);
            // The stored name is the new id plus the extension, for example 57.png. Every later
            // call refers to the picture by that name.
            string fileName = imageSys + ".png";
            Assert.True(board.UploadPicture(png, fileName));

            BDImages mine = DataSetEx.ToList<BDImages>(board.GetPictures(fixture.ContactSys, fixture.UserSys)).Single(x => x.ImageSys == imageSys);
            // The newly added picture comes back marked as selected.
            Assert.True(mine.Selected);
            Assert.Equal(fileName, mine.FileName);
            // Asked for 24 by 24, the 40 by 30 picture comes back at exactly that size rather than
            // a size that keeps its proportions.
            using (Image small = board.DownloadPicture(fileName, 24, 24))
                Assert.Equal(new Size(24, 24), small.Size);
            using (Bitmap full = (Bitmap)board.DownloadPicture(fileName))
                Assert.Equal(Color.Red.ToArgb(), full.GetPixel(1, 1).ToArgb());

            board.DeletePicture(imageSys, fixture.UserSys, fileName);
            // Both the record and the file are gone after the delete; the empty-rows check expects
            // the contact to have no other pictures.
            Assert.Empty(board.GetPictures(fixture.ContactSys, fixture.UserSys).Tables[0].Rows);
            Assert.Null(board.DownloadPicture(fileName));
        }

        [Fact]
        public void CompanyNoteAndReply_RoundTrip()
        {
            DABoard board = fixture.Board;
            ArrayList<Item> note = new ArrayList<Item>
            {
                new Item("NoteText", "Fire drill at noon"), new Item("OrganizationSys", fixture.OrganizationSys), new Item("UserSys", fixture.UserSys),
                new Item("EnteredByContactSys", fixture.ContactSys), new Item("PrivateNote", 0)
            };
            int noteSys = Convert.ToInt32(board.AddContactNote(note).Tables[0].Rows[0]["NoteSys"]);
            // Reusing the list with new text and a ParentNoteSys turns the second save into a
            // reply to the first note.
            note[0] = new Item("NoteText", "Noted");
            note.Add(new Item("ParentNoteSys", noteSys));
            board.AddContactNote(note);

            ArrayList<Item> range = new ArrayList<Item>
            {
                new Item("OrganizationSys", fixture.OrganizationSys), new Item("StartDateTime", DateTime.Now.AddHours(-1)), new Item("EndDateTime", DateTime.Now.AddHours(1))
            };
            // The range spans an hour either side of now, and the filter keeps the note and its
            // replies, so exactly two rows are expected.
            DataRow[] notes = board.GetContactNotes(range).Tables[0].Select("NoteSys = " + noteSys + " OR ParentNoteSys = " + noteSys);
            Assert.Equal(2, notes.Length);
            // EnteredByName is filled from the contact passed as EnteredByContactSys.
            Assert.Contains(notes, r => (string)r["NoteText"] == "Fire drill at noon" && (string)r["EnteredByName"] == fixture.FullName);

            // Deleting the parent note removes its reply as well.
            board.DeleteNode(noteSys, fixture.UserSys);
            Assert.Empty(board.GetContactNotes(range).Tables[0].Select("NoteSys = " + noteSys + " OR ParentNoteSys = " + noteSys));
        }

        /// <summary>
        /// A private note is given to its recipient (and author) only; the unread notes are the
        /// others' notes Read Notes lists, and their replies to one's own.
        /// </summary>
        [Fact]
        public void PrivateNotesReachTheirRecipientAndUnreadNotesAreTheListedOnes()
        {
            DABoard board = fixture.Board;
            // Creates a second user in the same organization; the time-based suffix keeps the user
            // name unique from run to run.
            DataRow other = board.AdminInsertUpdateUser(new ArrayList<Item> {
                new Item("OrganizationSys", fixture.OrganizationSys), new Item("UserTypeSys", 1), new Item("FirstName", "Nora"),
                new Item("UserName", "nora" + DateTime.Now.ToString("HHmmssfff")), new Item("Password", "Nora1234") }).Tables[0].Rows[0];
            int otherContact = Convert.ToInt32(other["ContactSys"]);
            int otherUser = Convert.ToInt32(other["UserSys"]);
            // Posts a note from a contact to a user, private when the flag is 1 and optionally as
            // a reply, and returns its NoteSys.
            Func<string, int, int, int, int?, int> post = (text, from, to, isPrivate, parent) => Convert.ToInt32(board.AddContactNote(new ArrayList<Item> {
                new Item("NoteText", text), new Item("OrganizationSys", fixture.OrganizationSys), new Item("UserSys", to),
                new Item("EnteredByContactSys", from), new Item("PrivateNote", isPrivate), new Item("ParentNoteSys", parent) }).Tables[0].Rows[0]["NoteSys"]);
            // The inner call runs first and posts the fixture user's own note; the second user's
            // reply to it is the one expected to count as unread.
            int reply = post("Noted", otherContact, otherUser, 0, post("Mine", fixture.ContactSys, fixture.UserSys, 0, null));
            int toMe = post("For you", otherContact, fixture.UserSys, 1, null);
            int toOther = post("Not for you", otherContact, otherUser, 1, null);

            DataTable notes = board.GetContactNotes(new ArrayList<Item> { new Item("OrganizationSys", fixture.OrganizationSys) }).Tables[0];
            // Asked with only the organization, the list shows the private note addressed to the
            // fixture user and hides the one addressed to the second user.
            Assert.Single(notes.Select("NoteSys = " + toMe));
            Assert.Empty(notes.Select("NoteSys = " + toOther));
            DataTable unread = board.GetContactNotesUnRead().Tables[0];
            // Exactly two unread rows match: the private note to the fixture user and the reply to
            // the fixture user's own note.
            Assert.Equal(2, unread.Select("NoteSys IN (" + toMe + ", " + reply + ")").Length);
            Assert.Empty(unread.Select("NoteSys = " + toOther));
        }
    }
}
