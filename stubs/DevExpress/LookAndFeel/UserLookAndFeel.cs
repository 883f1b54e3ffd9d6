// Stand-in for DevExpress.LookAndFeel (DevExpress WinForms skins): the skin settings a control
// carries. Skins are not painted; the settings are kept so callers can read them back.
namespace DevExpress.LookAndFeel
{
    /// <summary>
    /// The skin settings of one control.
    /// </summary>
    public class UserLookAndFeel
    {
        /// <summary>Name of the skin the control asks for.</summary>
        public string SkinName { get; set; } = "DevExpress Style";

        /// <summary>When true, the control follows the application's default skin.</summary>
        public bool UseDefaultLookAndFeel { get; set; } = true;
    }

    /// <summary>
    /// A control that carries its own skin settings.
    /// </summary>
    public interface ISupportLookAndFeel
    {
        /// <summary>The control's skin settings.</summary>
        UserLookAndFeel LookAndFeel { get; }
    }
}
