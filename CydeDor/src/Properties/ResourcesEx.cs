/*
 * Hands out square transparent bitmaps and 32 by 32 transparent icons through properties, each
 * passing a fixed name, and for bitmaps a size, to BlankImage or BlankIcon. Both use one
 * name-keyed cache under a lock, so each object is made on first read and every later read returns
 * that same instance. Icons are not drawn: they are loaded from an .ico file that BlankIconFile
 * writes in memory. Because instances are shared, a caller that disposes or draws on one changes
 * it for every other holder.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace CydeDor.Properties
{
    /// <summary>
    /// The program's images and icons. The original artwork is not part of the project, so each
    /// one is a blank (transparent) placeholder of the size its name gives (16, 32, 48; 16 when
    /// the name has none; icons 32x32). Each is made once and then handed out again, so callers
    /// can compare an Image with the one they set.
    /// </summary>
    public static class ResourcesEx
    {
        /// <summary>
        /// Holds Bitmap and Icon values side by side, keyed by name, and is never emptied. Bitmap
        /// names and icon names must stay distinct, because reading a name as the other kind makes
        /// the cast in BlankImage or BlankIcon throw InvalidCastException.
        /// </summary>
        private static readonly Dictionary<string, object> cache = new Dictionary<string, object>();

        /// <summary>
        /// The name is the cache key. If two properties passed the same name, they would return one
        /// object, sized by whichever was read first.
        /// </summary>
        public static Bitmap AddressBook16 { get { return BlankImage("AddressBook16", 16); } }
        public static Bitmap AddressBookDel16 { get { return BlankImage("AddressBookDel16", 16); } }
        /// <summary>
        /// Icon properties pass only a name, since BlankIcon makes every icon 32 by 32.
        /// </summary>
        public static Icon Broadcast { get { return BlankIcon("Broadcast"); } }
        public static Bitmap Broadcast16 { get { return BlankImage("Broadcast16", 16); } }
        public static Bitmap Broadcast32 { get { return BlankImage("Broadcast32", 32); } }
        public static Bitmap BrokenGroupwise16 { get { return BlankImage("BrokenGroupwise16", 16); } }
        public static Bitmap BrokenOutlook16 { get { return BlankImage("BrokenOutlook16", 16); } }
        public static Bitmap Calendar16 { get { return BlankImage("Calendar16", 16); } }
        public static Bitmap Calendar32 { get { return BlankImage("Calendar32", 32); } }
        public static Icon CalendarClock { get { return BlankIcon("CalendarClock"); } }
        public static Bitmap CalendarClock16 { get { return BlankImage("CalendarClock16", 16); } }
        public static Icon CalendarTable { get { return BlankIcon("CalendarTable"); } }
        public static Bitmap CalendarTableAdd16 { get { return BlankImage("CalendarTableAdd16", 16); } }
        public static Bitmap CalendarTableX16 { get { return BlankImage("CalendarTableX16", 16); } }
        public static Icon CallHistory { get { return BlankIcon("CallHistory"); } }
        public static Bitmap CallHistory16 { get { return BlankImage("CallHistory16", 16); } }
        public static Bitmap CallHistory32 { get { return BlankImage("CallHistory32", 32); } }
        public static Bitmap CallHistoryX16 { get { return BlankImage("CallHistoryX16", 16); } }
        public static Bitmap Chat16 { get { return BlankImage("Chat16", 16); } }
        public static Bitmap Chat32 { get { return BlankImage("Chat32", 32); } }
        public static Bitmap ChatHistory16 { get { return BlankImage("ChatHistory16", 16); } }
        public static Bitmap ChatHistory32 { get { return BlankImage("ChatHistory32", 32); } }
        public static Bitmap ClearRollCall16 { get { return BlankImage("ClearRollCall16", 16); } }
        public static Bitmap ClearRollCall32 { get { return BlankImage("ClearRollCall32", 32); } }
        public static Bitmap Clock16 { get { return BlankImage("Clock16", 16); } }
        public static Bitmap Close16 { get { return BlankImage("Close16", 16); } }
        public static Bitmap CloseAlt16 { get { return BlankImage("CloseAlt16", 16); } }
        /// <summary>
        /// These two are 64 by 64, the only bitmaps here of that size.
        /// </summary>
        public static Bitmap CompanyNoteFrameGray { get { return BlankImage("CompanyNoteFrameGray", 64); } }
        public static Bitmap CompanyNoteFrameGreen { get { return BlankImage("CompanyNoteFrameGreen", 64); } }
        public static Icon ConfigTools { get { return BlankIcon("ConfigTools"); } }
        public static Icon ContactInfo { get { return BlankIcon("ContactInfo"); } }
        public static Bitmap ContactInfo16 { get { return BlankImage("ContactInfo16", 16); } }
        public static Bitmap Default16 { get { return BlankImage("Default16", 16); } }
        public static Bitmap Doc16 { get { return BlankImage("Doc16", 16); } }
        public static Bitmap DocAdd16 { get { return BlankImage("DocAdd16", 16); } }
        public static Bitmap DocDel16 { get { return BlankImage("DocDel16", 16); } }
        public static Bitmap DownArrow16 { get { return BlankImage("DownArrow16", 16); } }
        public static Bitmap Edit16 { get { return BlankImage("Edit16", 16); } }
        public static Bitmap Email16 { get { return BlankImage("Email16", 16); } }
        public static Bitmap EndCall48 { get { return BlankImage("EndCall48", 48); } }
        public static Bitmap Exit16 { get { return BlankImage("Exit16", 16); } }
        public static Bitmap Exit32 { get { return BlankImage("Exit32", 32); } }
        public static Bitmap FindPeople16 { get { return BlankImage("FindPeople16", 16); } }
        public static Bitmap FindPeople32 { get { return BlankImage("FindPeople32", 32); } }
        public static Bitmap FloppyDisk16 { get { return BlankImage("FloppyDisk16", 16); } }
        public static Bitmap Folder16 { get { return BlankImage("Folder16", 16); } }
        public static Bitmap GrayPerson16 { get { return BlankImage("GrayPerson16", 16); } }
        public static Bitmap GreenPerson16 { get { return BlankImage("GreenPerson16", 16); } }
        public static Icon Group { get { return BlankIcon("Group"); } }
        public static Bitmap Group16 { get { return BlankImage("Group16", 16); } }
        public static Bitmap Group32 { get { return BlankImage("Group32", 32); } }
        public static Bitmap Groupwise16 { get { return BlankImage("Groupwise16", 16); } }
        public static Bitmap Help16 { get { return BlankImage("Help16", 16); } }
        public static Bitmap Help32 { get { return BlankImage("Help32", 32); } }
        public static Bitmap HelpDesk16 { get { return BlankImage("HelpDesk16", 16); } }
        public static Bitmap HelpDesk32 { get { return BlankImage("HelpDesk32", 32); } }
        /// <summary>
        /// OrgLicenseForm sets this as its window icon in its constructor.
        /// </summary>
        public static Icon Icon { get { return BlankIcon("Icon"); } }
        public static Bitmap Icon16 { get { return BlankImage("Icon16", 16); } }
        public static Bitmap Icon32 { get { return BlankImage("Icon32", 32); } }
        public static Bitmap LeftArrow16 { get { return BlankImage("LeftArrow16", 16); } }
        public static Icon Log { get { return BlankIcon("Log"); } }
        public static Bitmap Log16 { get { return BlankImage("Log16", 16); } }
        public static Bitmap Log32 { get { return BlankImage("Log32", 32); } }
        public static Bitmap Logoff16 { get { return BlankImage("Logoff16", 16); } }
        public static Bitmap Logoff32 { get { return BlankImage("Logoff32", 32); } }
        public static Bitmap Mobile16 { get { return BlankImage("Mobile16", 16); } }
        public static Bitmap Mobile32 { get { return BlankImage("Mobile32", 32); } }
        public static Bitmap MyStatus { get { return BlankImage("MyStatus", 16); } }
        public static Bitmap Note16 { get { return BlankImage("Note16", 16); } }
        public static Bitmap Note32 { get { return BlankImage("Note32", 32); } }
        public static Bitmap NotesRead16 { get { return BlankImage("NotesRead16", 16); } }
        public static Bitmap NotesRead32 { get { return BlankImage("NotesRead32", 32); } }
        public static Bitmap Outlook16 { get { return BlankImage("Outlook16", 16); } }
        public static Bitmap Pager16 { get { return BlankImage("Pager16", 16); } }
        public static Bitmap Pager32 { get { return BlankImage("Pager32", 32); } }
        public static Bitmap Patient16 { get { return BlankImage("Patient16", 16); } }
        public static Bitmap Patient32 { get { return BlankImage("Patient32", 32); } }
        public static Icon Person { get { return BlankIcon("Person"); } }
        public static Bitmap PersonAlt16 { get { return BlankImage("PersonAlt16", 16); } }
        public static Bitmap PersonAltDisabled16 { get { return BlankImage("PersonAltDisabled16", 16); } }
        public static Bitmap PersonAltPlus16 { get { return BlankImage("PersonAltPlus16", 16); } }
        public static Bitmap PersonAltX16 { get { return BlankImage("PersonAltX16", 16); } }
        public static Bitmap Popup16 { get { return BlankImage("Popup16", 16); } }
        public static Bitmap Popup32 { get { return BlankImage("Popup32", 32); } }
        public static Bitmap Printer16 { get { return BlankImage("Printer16", 16); } }
        public static Bitmap RecurrenceWizard16 { get { return BlankImage("RecurrenceWizard16", 16); } }
        public static Bitmap Refresh16 { get { return BlankImage("Refresh16", 16); } }
        public static Bitmap Refresh32 { get { return BlankImage("Refresh32", 32); } }
        public static Bitmap RefreshAlt16 { get { return BlankImage("RefreshAlt16", 16); } }
        public static Bitmap Required16 { get { return BlankImage("Required16", 16); } }
        public static Bitmap Right16 { get { return BlankImage("Right16", 16); } }
        public static Bitmap RightArrow16 { get { return BlankImage("RightArrow16", 16); } }
        public static Bitmap RightArrow32 { get { return BlankImage("RightArrow32", 32); } }
        public static Bitmap RightNote16 { get { return BlankImage("RightNote16", 16); } }
        public static Bitmap RightNote32 { get { return BlankImage("RightNote32", 32); } }
        public static Icon Schedule { get { return BlankIcon("Schedule"); } }
        public static Bitmap Schedule16 { get { return BlankImage("Schedule16", 16); } }
        public static Bitmap Schedule32 { get { return BlankImage("Schedule32", 32); } }
        public static Bitmap ScheduleAdd16 { get { return BlankImage("ScheduleAdd16", 16); } }
        public static Bitmap ScheduleX16 { get { return BlankImage("ScheduleX16", 16); } }
        public static Bitmap Search16 { get { return BlankImage("Search16", 16); } }
        public static Bitmap SearchX16 { get { return BlankImage("SearchX16", 16); } }
        public static Bitmap SelectAllX16 { get { return BlankImage("SelectAllX16", 16); } }
        public static Icon SelectedColumn { get { return BlankIcon("SelectedColumn"); } }
        public static Bitmap SelectedColumn16 { get { return BlankImage("SelectedColumn16", 16); } }
        public static Bitmap SelectedColumnDel16 { get { return BlankImage("SelectedColumnDel16", 16); } }
        public static Bitmap SendNote16 { get { return BlankImage("SendNote16", 16); } }
        public static Bitmap SendNote32 { get { return BlankImage("SendNote32", 32); } }
        public static Bitmap Settings16 { get { return BlankImage("Settings16", 16); } }
        public static Bitmap Settings32 { get { return BlankImage("Settings32", 32); } }
        public static Bitmap StartCall48 { get { return BlankImage("StartCall48", 48); } }
        public static Icon Status { get { return BlankIcon("Status"); } }
        public static Bitmap Status16 { get { return BlankImage("Status16", 16); } }
        public static Bitmap Status32 { get { return BlankImage("Status32", 32); } }
        public static Bitmap StatusAdd16 { get { return BlankImage("StatusAdd16", 16); } }
        public static Bitmap StatusX16 { get { return BlankImage("StatusX16", 16); } }
        public static Icon Telephone { get { return BlankIcon("Telephone"); } }
        public static Bitmap Telephone16 { get { return BlankImage("Telephone16", 16); } }
        public static Bitmap Telephone32 { get { return BlankImage("Telephone32", 32); } }
        public static Icon TimeCard { get { return BlankIcon("TimeCard"); } }
        public static Bitmap Timecard16 { get { return BlankImage("Timecard16", 16); } }
        public static Bitmap Timecard32 { get { return BlankImage("Timecard32", 32); } }
        public static Icon Transfer { get { return BlankIcon("Transfer"); } }
        public static Bitmap Transfer32 { get { return BlankImage("Transfer32", 32); } }
        public static Bitmap Transfers16 { get { return BlankImage("Transfers16", 16); } }
        public static Bitmap UpArrow16 { get { return BlankImage("UpArrow16", 16); } }
        public static Bitmap UserEdit16 { get { return BlankImage("UserEdit16", 16); } }
        public static Bitmap UserEdit32 { get { return BlankImage("UserEdit32", 32); } }
        public static Bitmap Visible16 { get { return BlankImage("Visible16", 16); } }
        public static Bitmap WebNote16 { get { return BlankImage("WebNote16", 16); } }
        public static Bitmap WebNote32 { get { return BlankImage("WebNote32", 32); } }
        public static Icon Wizard { get { return BlankIcon("Wizard"); } }
        public static Icon World { get { return BlankIcon("World"); } }
        public static Bitmap WorldAlt16 { get { return BlankImage("WorldAlt16", 16); } }
        public static Bitmap WorldX16 { get { return BlankImage("WorldX16", 16); } }
        public static Icon WriteNote { get { return BlankIcon("WriteNote"); } }
        public static Bitmap loading { get { return BlankImage("loading", 16); } }

        private static Bitmap BlankImage(string name, int size)
        {
            // Creation happens inside the lock, so two threads asking for one name at once still
            // get a single bitmap. The size counts only on first creation: a later call with
            // another size gets the first bitmap.
            lock (cache)
            {
                object image;
                if (!cache.TryGetValue(name, out image))
                {
                    // The 32 bpp ARGB format has an alpha channel, so the clear below can make
                    // every pixel fully transparent.
                    Bitmap bitmap = new Bitmap(size, size, PixelFormat.Format32bppArgb);
                    // Only the Graphics is disposed; the bitmap goes into the cache and lives on.
                    using (Graphics g = Graphics.FromImage(bitmap))
                        g.Clear(Color.Transparent);
                    cache[name] = image = bitmap;
                }
                return (Bitmap)image;
            }
        }

        private static Icon BlankIcon(string name)
        {
            lock (cache)
            {
                object icon;
                if (!cache.TryGetValue(name, out icon))
                    cache[name] = icon = new Icon(new MemoryStream(BlankIconFile(32)));
                return (Icon)icon;
            }
        }

        /// <summary>
        /// An .ico file holding one transparent 32 bpp image of size x size.
        /// </summary>
        internal static byte[] BlankIconFile(int size)
        {
            // The colour part uses 4 bytes per pixel: at size 32 that is 32 * 32 * 4 = 4096 bytes.
            int xorSize = size * size * 4;
            // The AND mask has one bit per pixel, with each row padded to whole 32-bit words. At
            // size 32, (32 + 31) / 32 = 1 word of 4 bytes per row, times 32 rows gives 128 bytes.
            // At size 16 a row is still 4 bytes, so the mask is 64 bytes.
            int andSize = ((size + 31) / 32) * 4 * size;
            // The image data is the 40-byte BITMAPINFOHEADER plus both masks: at size 32, 40 +
            // 4096 + 128 = 4264 bytes.
            int imageSize = 40 + xorSize + andSize;
            using (MemoryStream ms = new MemoryStream())
            using (BinaryWriter w = new BinaryWriter(ms))
            {
                // ICONDIR and its one ICONDIRENTRY
                w.Write((short)0); w.Write((short)1); w.Write((short)1);
                // Width and height are single bytes, so a size of 256 truncates to 0, which the
                // format reads as 256. A colour count of 0 means no palette, and the last byte is
                // reserved.
                w.Write((byte)size); w.Write((byte)size); w.Write((byte)0); w.Write((byte)0);
                // One plane at 32 bits per pixel, then the image's byte count and its offset. The
                // 6-byte ICONDIR plus the one 16-byte entry puts the image at byte 22.
                w.Write((short)1); w.Write((short)32); w.Write(imageSize); w.Write(6 + 16);
                // BITMAPINFOHEADER (height counts the XOR and the AND mask)
                w.Write(40); w.Write(size); w.Write(size * 2); w.Write((short)1); w.Write((short)32);
                // Compression 0 means uncompressed RGB, and the size field covers both masks.
                // Resolution and palette counts stay 0.
                w.Write(0); w.Write(xorSize + andSize); w.Write(0); w.Write(0); w.Write(0); w.Write(0);
                // All-zero pixels have alpha 0, so the colour part is fully transparent.
                w.Write(new byte[xorSize]);
                byte[] mask = new byte[andSize];
                // Every AND bit set to 1 marks its pixel as transparent wherever the mask is used,
                // which agrees with the zero alpha.
                for (int i = 0; i < mask.Length; i++)
                    mask[i] = 0xFF;
                w.Write(mask);
                // Flush pushes anything the BinaryWriter still holds into the stream before
                // ToArray reads it.
                w.Flush();
                // ToArray copies the bytes out, so the array stays usable after the using blocks
                // dispose the writer and stream.
                return ms.ToArray();
            }
        }
    }
}
