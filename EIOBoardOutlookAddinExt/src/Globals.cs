/*
 * Static access point for the add-in instance, its ribbon collection and its form regions, plus
 * typed form-region collections indexed by an explorer or inspector window. ThisAddIn is meant to
 * be assigned once, and the other two collections are created on first read. FormRegions is built
 * from ThisAddIn.GetFormRegions(), so ThisAddIn must be set before FormRegions is first read.
 */
using System.Collections.Generic;

namespace EIOBoard_Outlook_Addin_Ext
{
    
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Tools.Office.ProgrammingModel.dll", "9.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal sealed partial class Globals
    {
        
        private Globals()
        {
        }
        
        private static ThisAddIn _ThisAddIn;
        
        /// <summary>
        /// Accepts assignments while the stored value is null; once it holds an instance, any
        /// further set throws NotSupportedException.
        /// </summary>
        internal static ThisAddIn ThisAddIn
        {
            get
            {
                return _ThisAddIn;
            }
            set
            {
                if ((_ThisAddIn == null))
                {
                    _ThisAddIn = value;
                }
                else
                {
                    throw new System.NotSupportedException();
                }
            }
        }
        
        private static ThisRibbonCollection _ThisRibbonCollection;
        
        /// <summary>
        /// Created on first read and the same instance is returned afterwards.
        /// </summary>
        internal static ThisRibbonCollection Ribbons
        {
            get
            {
                if ((_ThisRibbonCollection == null))
                {
                    _ThisRibbonCollection = new ThisRibbonCollection();
                }
                return _ThisRibbonCollection;
            }
        }
        
        private static ThisFormRegionCollection _ThisFormRegionCollection;
        
        /// <summary>
        /// Built on first read from the add-in's form regions and cached; reading it while
        /// ThisAddIn is null throws a NullReferenceException.
        /// </summary>
        internal static ThisFormRegionCollection FormRegions
        {
            get
            {
                if ((_ThisFormRegionCollection == null))
                {
                    _ThisFormRegionCollection = new ThisFormRegionCollection(ThisAddIn.GetFormRegions());
                }
                return _ThisFormRegionCollection;
            }
        }
    }
    
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal sealed partial class ThisFormRegionCollection : Microsoft.Office.Tools.Outlook.FormRegionReadOnlyCollection
    {
        
        public ThisFormRegionCollection(System.Collections.Generic.IList<Microsoft.Office.Tools.Outlook.IFormRegion> list) : 
                base(list)
        {
        }

        /// <summary>
        /// Returns the form regions of a single Explorer or Inspector window, looked up through the
        /// add-in.
        /// </summary>
        internal WindowFormRegionCollection this[Microsoft.Office.Interop.Outlook.Explorer explorer]
        {
            get
            {
                return Globals.ThisAddIn.GetFormRegions<WindowFormRegionCollection>(explorer);
            }
        }

        internal WindowFormRegionCollection this[Microsoft.Office.Interop.Outlook.Inspector inspector]
        {
            get
            {
                return Globals.ThisAddIn.GetFormRegions<WindowFormRegionCollection>(inspector);
            }
        }
    }
    
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal sealed partial class WindowFormRegionCollection : Microsoft.Office.Tools.Outlook.FormRegionReadOnlyCollection
    {
        
        public WindowFormRegionCollection()
        {
        }
    }
}
