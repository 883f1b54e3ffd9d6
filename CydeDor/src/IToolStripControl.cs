/*
 * Wraps a toolbar item behind one contract: text, tooltip, tag, image, visibility, enabled and
 * checked flags, a leading separator flag, a click event and child items. Control, DropDownControl
 * and ParentControl are read-only and typed as object, so callers must cast them.
 */
using HelperLibrary;
using System;
using System.Windows.Forms;
using System.Drawing;

namespace CydeDor
{
    public interface IToolStripControl : IDisposable
    {
        #region atributes
        String Text
        { get; set; }
        String ToolTip
        { get; set; }
        Object Tag
        { get; set; }
        Object Control
        { get; }
        Object DropDownControl
        { get; }
        Object ParentControl
        { get; }
        Boolean Visible
        { get; set; }
        Boolean Enabled
        { get; set; }
        Boolean Checked
        { get; set; }
        Boolean BeginSeparator
        { get; set; }
        Image Image
        { get; set; }
        event EventHandler Click;
        ArrayList<IToolStripControl> Items
        { get; }
        #endregion
    }
}
