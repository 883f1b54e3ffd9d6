using System;
namespace GlobalLibrary
{
    /// <summary>
    /// Members are single bits to be combined, so Staff | Patient is 5.
    /// </summary>
    [Flags]
    public enum UserTypeBitLegendModes
    {
        UNKNOWN = 0x0,
        Staff = 0x1,
        Guest = 0x2,
        Patient = 0x4,
    };
}
