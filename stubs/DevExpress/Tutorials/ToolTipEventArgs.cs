// Stand-in for the tool tip event arguments of the DevExpress demo library
// (DevExpress.Tutorials.Win), whose delegates the program's DevExpress/Tutorials/Win/
// ToolTipEventHandlers.cs declares. Nothing raises them; they carry no data.
using System;

namespace DevExpress.Tutorials.Win
{
    public class ToolTipCalcSizeEventArgs : EventArgs
    {
    }

    public class ToolTipCanShowEventArgs : EventArgs
    {
    }

    public class ToolTipCustomDrawEventArgs : EventArgs
    {
    }
}
