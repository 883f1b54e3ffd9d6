namespace CydeDor
{
    /// <summary>
    /// How a text custom column is shown and edited (BDDataTypeFormats.StringDataFormat).
    /// </summary>
    public enum StringDataFormats
    {
        Normal = 0,
        SingleLine,
        MultiLine,
        PlainText,
        MultiLinePlainText,
        SingleLineEncypted,
        EmailAddress,
        Email,
        URL,
        Url,
        Web,
        PhoneNumber,
        Phone,
        Password,
        Masked,
        TextUpperCase,
        TextLowerCase,
        ZipCode_ZipPlus4,
        ImageFile,
        TimeSpan
    }
}
