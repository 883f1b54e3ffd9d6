namespace CydeDor
{
    /// <summary>
    /// What the user editor edits.
    /// </summary>
    public enum UserEditType
    {
        User,
        Contact,
        CustomerContacts
    }
}
