using System;
using System.Reflection;
using System.Windows.Forms;

namespace HelperLibrary.AdvControls
{
    /// <summary>
    /// Helpers on controls.
    /// </summary>
    public static class ControlEx
    {
        /// <summary>
        /// The control's own Visible setting, which stays true while a parent (or the form) is hidden;
        /// Control.Visible is false then.
        /// </summary>
        public static bool GetRealVisibleValue(Control control)
        {
            if (control == null)
            {
                return false;
            }
            // .NET keeps the flag in the control's state bits (STATE_VISIBLE = 0x2), Mono in a field.
            MethodInfo getState = typeof(Control).GetMethod("GetState", BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { typeof(int) }, null);
            if (getState != null)
            {
                return (bool)getState.Invoke(control, new object[] { 0x2 });
            }
            FieldInfo isVisible = typeof(Control).GetField("is_visible", BindingFlags.NonPublic | BindingFlags.Instance);
            if (isVisible != null)
            {
                return (bool)isVisible.GetValue(control);
            }
            return control.Visible;
        }

        /// <summary>
        /// Makes the labels in the control (and its children) show '&amp;' in their text as it is, instead
        /// of taking it as the mark of an access key; a button's access key stays one.
        /// </summary>
        public static void StaticAdjustAmpersandToControlText(Control control)
        {
            if (control == null)
            {
                return;
            }
            if (control is Label label)
            {
                label.UseMnemonic = false;
            }
            foreach (Control child in control.Controls)
            {
                StaticAdjustAmpersandToControlText(child);
            }
        }
    }
}
