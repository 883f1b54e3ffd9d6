namespace CydeDor.BasicData
{
    /// <summary>
    /// A library of pictures an organisation's people choose theirs from (a row of GetImagesLibraries); Selected marks the library of the person's current picture.
    /// </summary>
    public class BDImagesLibraries
    {
        public int ImagesLibrarySys { get; set; }
        public int OrganizationSys { get; set; }
        public string ImagesLibraryName { get; set; }
        public bool Selected { get; set; }
        
        public override string ToString()
        {
            return this.ImagesLibraryName;
        }
    }
}
