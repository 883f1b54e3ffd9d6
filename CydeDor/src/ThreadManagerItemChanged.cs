/*
 * Bit flags, stored in a long, that mark which parts of the interface changed; values combine with
 * OR. No member uses 0x0010, 0x0100 or 0x0200.
 */
using System;

namespace CydeDor
{
    [Flags()]
    public enum ThreadManagerItemChanged : long
    {
        None = 0x0000,
        Grid = 0x0001,
        Status = 0x0002,
        GridTimer = 0x0004,
        StatusBarMessage = 0x0008,
        Progress = 0x0020,
        ChatStatus = 0x0040,
        AutomaticSyncronization = 0x0080,
        SearchPane = 0x0400,
        BoardPane = 0x0800,
        ChatMessage = 0x1000,
        Toolbar = 0x2000,
        RefreshGridOffline = 0x4000
    }
}
