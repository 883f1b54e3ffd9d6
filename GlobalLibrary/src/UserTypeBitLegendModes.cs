/*
 * User-type legend modes combined as flags; apart from the User alias, each nonzero member is its
 * own power of two.
 */
using System;
namespace GlobalLibrary
{
    [Flags]
    public enum UserTypeBitLegendModes
    {
        UNKNOWN = 0x0,
        Staff = 0x1,
        Guest = 0x2,
        Patient = 0x4,
        // Further legend bits.
        Standard = 0x8,
        /// <summary>
        /// User shares bit 0x1 with Staff, so a set Staff bit also reads as User.
        /// </summary>
        User = Staff,
        Default = 0x10,
        Custom = 0x20,
        OrganizationCustomColumns = 0x40,
        Contacts = 0x80,
        FutureStatuses = 0x100,
        CurrentUser = 0x200,
        NotDefault = 0x400,
        Board = 0x800,
        Administrator = 0x1000,
        System = 0x2000
    };
}
