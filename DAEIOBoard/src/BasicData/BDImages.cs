namespace CydeDor.BasicData
{
    /// <summary>
    /// A picture of a person or of a picture library (a row of eb_GetImages / eb_GetMyPictures); FileName is the stored picture's name.
    /// </summary>
    public class BDImages
    {
        public int ImageSys { get; set; }
        public int? ImagesLibrarySys { get; set; }
        public int? ContactSys { get; set; }
        public string FileName { get; set; }
        public string OriginalFileName { get; set; }
        public bool InUse { get; set; }
        public bool Selected { get; set; }
    }
}
