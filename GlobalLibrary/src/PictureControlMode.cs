namespace GlobalLibrary
{
    /// <summary>
    /// UserPictures is zero and so the default mode when unset.
    /// </summary>
    public enum PictureControlMode
    {
        UserPictures = 0,
        EditImagesLibrary = 1,
        PickUpFromImagesLibrary = 2,
        // The program's names for the modes above.
        SetAndDelete = UserPictures,
        SelectOnly = PickUpFromImagesLibrary
    }
}
