namespace CydeDor
{
    /// <summary>
    /// The status types as DABoard.StatusTypeSys holds them.
    /// </summary>
    public static class StatusType
    {
        public const int In = 1;
        public const int Out = 2;
        public const int Unavailable = 3;
    }
}
