namespace CydeDor
{
    /// <summary>
    /// The fixed status types, by their StatusTypeSys, so they compare with the StatusTypeSys
    /// values the data layer hands out.
    /// </summary>
    public static class StatusType
    {
        public const int In = 1;
        public const int Out = 2;
        public const int Unavailable = 3;
        public const int Other = 4;
    }
}
