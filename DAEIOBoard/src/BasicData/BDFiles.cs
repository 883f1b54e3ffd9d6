namespace CydeDor.BasicData
{
    /// <summary>
    /// A file stored in the database for a custom column (a row of eb_GetFiles); FileData is left empty when only the record is asked for.
    /// </summary>
    public class BDFiles
    {
        public int FileSys { get; set; }
        public string OriginalFileName { get; set; }
        public byte[] FileData { get; set; }
    }
}
