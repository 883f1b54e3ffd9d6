/*
 * Typed view of the add-in's ribbons: EBRibbon returns the EBRibbon instance, and the inspector
 * indexer returns a collection of the same kind limited to one Inspector window's ribbons.
 */
using Office = Microsoft.Office.Core;

namespace EIOBoard_Outlook_Addin_Ext
{
    
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Tools.Office.ProgrammingModel.dll", "9.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal sealed partial class ThisRibbonCollection : Microsoft.Office.Tools.Ribbon.RibbonReadOnlyCollection
    {
        
        internal EBRibbon EBRibbon
        {
            get
            {
                return this.GetRibbon<EBRibbon>();
            }
        }
        
        internal ThisRibbonCollection this[global::Microsoft.Office.Interop.Outlook.Inspector inspector]
        {
            get
            {
                return this.GetRibbonContextCollection<ThisRibbonCollection>(inspector);
            }
        }
    }
}
