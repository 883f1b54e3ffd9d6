/*
 * Declares a two-value enum nested inside the partial SettingsForm.
 */
using System.Windows.Forms;

namespace CydeDor
{
    public partial class SettingsForm : Form
    {
        public enum SettingsTabs
        {
            /// <summary>
            /// Zero value, so default(SettingsTabs) yields this.
            /// </summary>
            Default,
            Chat
        }
    }
}
