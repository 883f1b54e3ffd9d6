using System;
using System.Runtime.InteropServices;
using Microsoft.Office.Core;
using Microsoft.Office.Tools.Ribbon;
using EIOBoard_Outlook_Addin;
using GlobalLibrary;

namespace EIOBoard_Outlook_Addin_Ext
{
    /// <summary>
    /// The Ext add-in (ProgId Global.EBExtAddinProgId): the EIOBoard group on an appointment's
    /// ribbon (EBRibbon). It reaches the board through the core add-in's automation object
    /// (EntryPoint); without the core add-in loaded there is none and the ribbon stays idle.
    /// </summary>
    public partial class ThisAddIn : Microsoft.Office.Tools.Outlook.OutlookAddIn
    {
        private IEIOBoardOutlookAddin entryPoint;

        public ThisAddIn()
        {
            Globals.ThisAddIn = this;
        }

        /// <summary>The core add-in's IEIOBoardOutlookAddin, or null while it is not loaded.</summary>
        public IEIOBoardOutlookAddin EntryPoint
        {
            get
            {
                if (entryPoint == null && Application != null)
                {
                    try
                    {
                        object progId = Global.EBCoreAddinProgId;
                        COMAddIn core = Application.COMAddIns.Item(ref progId);
                        entryPoint = core.Connect ? core.Object as IEIOBoardOutlookAddin : null;
                    }
                    catch (COMException)
                    {
                        entryPoint = null;
                    }
                }
                return entryPoint;
            }
        }

        /// <summary>The appointment ribbon, one per appointment window.</summary>
        protected override OfficeRibbon[] CreateRibbonObjects()
        {
            return new OfficeRibbon[] { new EBRibbon() };
        }

        /// <summary>The XML ribbon (Ribbon.xml), whose onLoad keeps the ribbon's IRibbonUI.</summary>
        protected override IRibbonExtensibility CreateRibbonExtensibilityObject()
        {
            return new Ribbon();
        }
    }
}
