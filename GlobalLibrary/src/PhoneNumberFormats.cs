namespace GlobalLibrary
{
    /// <summary>
    /// None is zero and distinct from Default, which is 1.
    /// </summary>
    public enum PhoneNumberFormats
    {
        None = 0,
        Default = 1,
        National = 2,
        International = 3,
        RFC3966 = 4,
        E164 = 5,
        // The program's name for E164.
        Universal = E164
    }
}
