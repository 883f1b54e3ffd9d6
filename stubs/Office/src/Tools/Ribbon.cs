// Stands in for the VSTO 3.0 runtime's ribbon designer types (Microsoft.Office.Tools.Ribbon): the
// ribbon, its tabs, groups and controls, with the members the add-ins call. Controls keep their
// state; a user's click or choice is PerformClick / PerformSelect, which raise the ribbon's events as
// Office does (setting a property from code raises none).
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;

namespace Microsoft.Office.Tools.Ribbon
{
    public enum RibbonControlIdType
    {
        Custom = 0,
        Office = 1
    }

    /// <summary>The id of a tab: a custom one, or a built-in Office tab named by OfficeId.</summary>
    public class RibbonControlId
    {
        public RibbonControlIdType ControlIdType { get; set; }
        public string OfficeId { get; set; }
    }

    public class RibbonControlEventArgs : EventArgs
    {
        public RibbonControlEventArgs(RibbonControl control)
        {
            Control = control;
        }

        public RibbonControl Control { get; private set; }
    }

    public class RibbonUIEventArgs : EventArgs
    {
        public RibbonUIEventArgs(Microsoft.Office.Core.IRibbonUI ribbonUI)
        {
            RibbonUI = ribbonUI;
        }

        public Microsoft.Office.Core.IRibbonUI RibbonUI { get; private set; }
    }

    /// <summary>What every ribbon part has.</summary>
    public abstract class RibbonComponent : Component
    {
        public string Name { get; set; }
        public object Tag { get; set; }

        public void SuspendLayout()
        {
        }

        public void ResumeLayout(bool performLayout)
        {
        }

        public void PerformLayout()
        {
        }
    }

    public abstract class RibbonControl : RibbonComponent
    {
        private bool visible = true;
        private bool enabled = true;

        public string Label { get; set; }
        public string ScreenTip { get; set; }
        public bool Visible { get { return visible; } set { visible = value; } }
        public bool Enabled { get { return enabled; } set { enabled = value; } }
    }

    /// <summary>A ribbon made in the designer; RibbonType names the windows it shows in.</summary>
    public class OfficeRibbon : RibbonComponent
    {
        private readonly List<RibbonTab> tabs = new List<RibbonTab>();

        public string RibbonType { get; set; }
        public IList<RibbonTab> Tabs { get { return tabs; } }
        /// <summary>The window the ribbon belongs to (the Inspector, for an item's ribbon).</summary>
        public object Context { get; private set; }

        public event EventHandler<RibbonUIEventArgs> Load;
        public event EventHandler Close;

        /// <summary>The runtime shows the ribbon in a window: sets the context and raises Load.</summary>
        public void RaiseLoad(object context, Microsoft.Office.Core.IRibbonUI ribbonUI)
        {
            Context = context;
            if (Load != null)
                Load(this, new RibbonUIEventArgs(ribbonUI));
        }

        /// <summary>The runtime closes the ribbon's window: raises Close.</summary>
        public void RaiseClose()
        {
            if (Close != null)
                Close(this, EventArgs.Empty);
        }
    }

    public class RibbonTab : RibbonControl
    {
        private readonly RibbonControlId controlId = new RibbonControlId();
        private readonly List<RibbonGroup> groups = new List<RibbonGroup>();

        public RibbonControlId ControlId { get { return controlId; } }
        public IList<RibbonGroup> Groups { get { return groups; } }
    }

    public class RibbonGroup : RibbonControl
    {
        private readonly List<RibbonControl> items = new List<RibbonControl>();

        public IList<RibbonControl> Items { get { return items; } }
    }

    public class RibbonLabel : RibbonControl
    {
    }

    public class RibbonCheckBox : RibbonControl
    {
        public bool Checked { get; set; }

        public event EventHandler<RibbonControlEventArgs> Click;

        /// <summary>The user clicks the box: the check flips and Click is raised.</summary>
        public void PerformClick()
        {
            if (!Enabled || !Visible)
                throw new InvalidOperationException("The check box " + Name + " is not available.");
            Checked = !Checked;
            if (Click != null)
                Click(this, new RibbonControlEventArgs(this));
        }
    }

    public class RibbonDropDownItem : RibbonComponent
    {
        public string Label { get; set; }
        public string ScreenTip { get; set; }
        public Image Image { get; set; }
    }

    public class RibbonDropDown : RibbonControl
    {
        private readonly List<RibbonDropDownItem> items = new List<RibbonDropDownItem>();
        private RibbonDropDownItem selectedItem;

        public IList<RibbonDropDownItem> Items { get { return items; } }
        public Image Image { get; set; }

        /// <summary>Null while the list is empty; otherwise one of Items.</summary>
        public RibbonDropDownItem SelectedItem
        {
            get { return selectedItem != null && items.Contains(selectedItem) ? selectedItem : null; }
            set
            {
                if (value != null && !items.Contains(value))
                    throw new ArgumentException("The item is not in the list.");
                selectedItem = value;
            }
        }

        public int SelectedItemIndex
        {
            get { return items.IndexOf(SelectedItem); }
            set { SelectedItem = items[value]; }
        }

        public event EventHandler<RibbonControlEventArgs> SelectionChanged;

        /// <summary>The user picks an item: it becomes the selection and SelectionChanged is raised.</summary>
        public void PerformSelect(RibbonDropDownItem item)
        {
            if (!Enabled || !Visible)
                throw new InvalidOperationException("The drop-down " + Name + " is not available.");
            SelectedItem = item;
            if (SelectionChanged != null)
                SelectionChanged(this, new RibbonControlEventArgs(this));
        }
    }

    /// <summary>
    /// The ribbons the add-in has open: every designer ribbon shown so far, or only those of one
    /// window (GetRibbonContextCollection).
    /// </summary>
    public class RibbonReadOnlyCollection
    {
        private object context;

        protected T GetRibbon<T>() where T : OfficeRibbon
        {
            foreach (OfficeRibbon ribbon in Microsoft.Office.Tools.Outlook.OutlookAddIn.OpenRibbons)
            {
                if (ribbon is T && (context == null || ribbon.Context == context))
                    return (T)ribbon;
            }
            return null;
        }

        protected T GetRibbonContextCollection<T>(object context) where T : RibbonReadOnlyCollection, new()
        {
            T result = new T();
            ((RibbonReadOnlyCollection)result).context = context;
            return result;
        }
    }
}
