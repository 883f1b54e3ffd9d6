namespace CydeDor
{
    /// <summary>
    /// Which picture of a person is meant: the board picture or the signature.
    /// </summary>
    public enum ContactPictureType
    {
        Picture = 0,
        Signature = 1
    }
}
