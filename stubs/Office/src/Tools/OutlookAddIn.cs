// Stands in for the VSTO 3.0 runtime's Outlook add-in host (Microsoft.Office.Tools.Outlook): the
// base of an add-in's ThisAddIn, form-region collections, and the part of the runtime that shows the
// add-in's ribbons. When an item's window opens, the designer ribbons whose RibbonType matches the item
// are created for it and get Load, and the XML ribbon's onLoad callback is called; when the window
// closes the ribbons get Close.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Reflection;
using System.Text.RegularExpressions;
using Microsoft.Office.Tools.Ribbon;
using OL = Microsoft.Office.Interop.Outlook;

namespace Microsoft.Office.Tools.Outlook
{
    public interface IFormRegion
    {
    }

    public class FormRegionReadOnlyCollection : ReadOnlyCollection<IFormRegion>
    {
        public FormRegionReadOnlyCollection() : base(new List<IFormRegion>())
        {
        }

        public FormRegionReadOnlyCollection(IList<IFormRegion> list) : base(list)
        {
        }
    }

    /// <summary>
    /// The base of an Outlook add-in's ThisAddIn. The host calls Load(application) when Outlook starts
    /// the add-in and Unload() when it stops it; they raise Startup and Shutdown.
    /// </summary>
    public abstract class OutlookAddIn
    {
        private static readonly List<OfficeRibbon> openRibbons = new List<OfficeRibbon>();

        /// <summary>The designer ribbons shown in open windows, of every add-in.</summary>
        internal static IEnumerable<OfficeRibbon> OpenRibbons
        {
            get { lock (openRibbons) { return openRibbons.ToArray(); } }
        }

        /// <summary>The designer ribbons shown in one window (what Outlook draws there).</summary>
        public static OfficeRibbon[] RibbonsOf(object window)
        {
            lock (openRibbons) { return openRibbons.FindAll(r => r.Context == window).ToArray(); }
        }

        public OL.Application Application { get; private set; }

        public event EventHandler Startup;
        public event EventHandler Shutdown;

        /// <summary>
        /// Outlook starts the add-in registered as progId: it becomes one of Application.COMAddIns,
        /// offering RequestComAddInAutomationService() to other add-ins.
        /// </summary>
        public void Load(OL.Application application, string progId)
        {
            Application = application;
            Microsoft.Office.Core.COMAddIn addIn = ((InMemoryOutlook.OutlookCOMAddIns)application.COMAddIns).Register(progId);
            addIn.Object = RequestComAddInAutomationService();
            addIn.Connect = true;
            Application.Inspectors.NewInspector += Inspectors_NewInspector;
            if (Startup != null)
                Startup(this, EventArgs.Empty);
        }

        /// <summary>Outlook stops the add-in.</summary>
        public void Unload()
        {
            if (Application != null)
                Application.Inspectors.NewInspector -= Inspectors_NewInspector;
            if (Shutdown != null)
                Shutdown(this, EventArgs.Empty);
        }

        /// <summary>The object other add-ins get through COMAddIn.Object.</summary>
        protected virtual object RequestComAddInAutomationService()
        {
            return null;
        }

        /// <summary>The add-in's designer ribbons, one new set per window.</summary>
        protected virtual OfficeRibbon[] CreateRibbonObjects()
        {
            return new OfficeRibbon[0];
        }

        /// <summary>The add-in's XML ribbon, if it has one.</summary>
        protected virtual Microsoft.Office.Core.IRibbonExtensibility CreateRibbonExtensibilityObject()
        {
            return null;
        }

        public IList<IFormRegion> GetFormRegions()
        {
            return new List<IFormRegion>();
        }

        public T GetFormRegions<T>(object window) where T : FormRegionReadOnlyCollection, new()
        {
            return new T();
        }

        /// <summary>"Microsoft.Outlook.Appointment" and the like: the ribbon id of an item's window.</summary>
        private static string RibbonIdOf(object item)
        {
            if (item is OL.AppointmentItem)
                return "Microsoft.Outlook.Appointment";
            if (item is OL.ContactItem)
                return "Microsoft.Outlook.Contact";
            return null;
        }

        private void Inspectors_NewInspector(OL.Inspector inspector)
        {
            string ribbonId = RibbonIdOf(inspector.CurrentItem);
            if (ribbonId == null)
                return;

            Microsoft.Office.Core.IRibbonExtensibility extensibility = CreateRibbonExtensibilityObject();
            if (extensibility != null)
                LoadXmlRibbon(extensibility, ribbonId);

            List<OfficeRibbon> shown = new List<OfficeRibbon>();
            foreach (OfficeRibbon ribbon in CreateRibbonObjects())
            {
                if (ribbon.RibbonType == null || Array.IndexOf(ribbon.RibbonType.Split(','), ribbonId) < 0)
                    continue;
                lock (openRibbons) { openRibbons.Add(ribbon); }
                shown.Add(ribbon);
                ribbon.RaiseLoad(inspector, new RibbonUI());
            }
            if (shown.Count > 0)
            {
                inspector.Close += delegate
                {
                    foreach (OfficeRibbon ribbon in shown)
                    {
                        ribbon.RaiseClose();
                        lock (openRibbons) { openRibbons.Remove(ribbon); }
                    }
                };
            }
        }

        /// <summary>Reads the markup and calls its onLoad callback on the extensibility object.</summary>
        private static void LoadXmlRibbon(Microsoft.Office.Core.IRibbonExtensibility extensibility, string ribbonId)
        {
            string markup = extensibility.GetCustomUI(ribbonId);
            if (string.IsNullOrEmpty(markup))
                throw new InvalidOperationException("The add-in's ribbon markup is missing.");
            Match onLoad = Regex.Match(markup, "onLoad=\"([^\"]+)\"");
            if (!onLoad.Success)
                return;
            MethodInfo callback = extensibility.GetType().GetMethod(onLoad.Groups[1].Value, BindingFlags.Public | BindingFlags.Instance);
            if (callback == null)
                throw new MissingMethodException(extensibility.GetType().FullName, onLoad.Groups[1].Value);
            callback.Invoke(extensibility, new object[] { new RibbonUI() });
        }

        /// <summary>The ribbon as the onLoad callback and the Load event see it.</summary>
        private class RibbonUI : Microsoft.Office.Core.IRibbonUI
        {
            public void Invalidate()
            {
            }

            public void InvalidateControl(string ControlID)
            {
            }
        }
    }
}
