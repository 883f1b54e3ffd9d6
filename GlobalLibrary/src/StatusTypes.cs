namespace GlobalLibrary
{
    /// <summary>
    /// No explicit values, so UNKNOWN is 0 and the default, then In 1, Out 2, Unavailable 3.
    /// </summary>
    public enum StatusTypes
    {
        UNKNOWN,    // Undefined
        In,         // You are in
        Out,        // You are out
        Unavailable // You are unavailable
    }
}
