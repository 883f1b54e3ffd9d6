using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using CydeDor.BasicData;
using CydeDor.DataAccess;
using HelperLibrary;

namespace CydeDor.UserControls.Administration
{
    /// <summary>
    /// The organisation's resources as a check list, with All and None; the calendar shows the
    /// checked ones. Any change of the checks raises SelectedResourcesChanged.
    /// </summary>
    public class ResourcesUC : UserControl
    {
        private readonly CheckedListBox clbResources;
        private readonly Button btnAll;
        private readonly Button btnNone;
        private List<int> pendingSelection = new List<int>();
        private bool updating;

        /// <summary>Raised when the checked resources changed.</summary>
        public event EventHandler SelectedResourcesChanged;

        public ResourcesUC()
        {
            this.clbResources = new CheckedListBox { Name = "clbResources", Dock = DockStyle.Fill, CheckOnClick = true, IntegralHeight = false };
            this.clbResources.ItemCheck += (s, e) =>
            {
                if (!this.updating)
                    this.BeginInvokeChanged();
            };
            this.btnAll = new Button { Name = "btnAll", Text = "&All", Width = 75 };
            this.btnNone = new Button { Name = "btnNone", Text = "&None", Width = 75 };
            this.btnAll.Click += (s, e) => this.CheckAll();
            this.btnNone.Click += (s, e) => this.UncheckAll();
            FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 32 };
            buttons.Controls.Add(this.btnAll);
            buttons.Controls.Add(this.btnNone);
            this.Controls.Add(this.clbResources);
            this.Controls.Add(buttons);
            this.Size = new Size(300, 300);
        }

        /// <summary>
        /// The organisation whose resources are listed; -1 (or less) is the logged-in user's.
        /// </summary>
        [DefaultValue(-1)]
        public int OrganizationSys { get; set; } = -1;

        /// <summary>Whether LoadCheckboxes has filled the list.</summary>
        [Browsable(false)]
        public bool IsResourcesLoaded { get; private set; }

        /// <summary>Every listed resource.</summary>
        [Browsable(false)]
        public List<BDResource> AllResourceList
        {
            get { return this.clbResources.Items.Cast<BDResource>().ToList(); }
        }

        /// <summary>
        /// The ResourceSys of the checked resources. Set before the list is loaded, it is kept and
        /// applied by LoadCheckboxes.
        /// </summary>
        [Browsable(false)]
        public List<int> SelectedResourceList
        {
            get
            {
                if (!this.IsResourcesLoaded)
                    return new List<int>(this.pendingSelection);
                return this.clbResources.CheckedItems.Cast<BDResource>().Select(r => r.ResourceSys).ToList();
            }
            set
            {
                this.pendingSelection = value != null ? new List<int>(value) : new List<int>();
                if (this.IsResourcesLoaded)
                    this.SetChecks(r => this.pendingSelection.Contains(r.ResourceSys));
            }
        }

        /// <summary>The checked resources as ResourceSys → name, sorted by ResourceSys.</summary>
        [Browsable(false)]
        public MapArrayList<int, string> SelectedResourceListWithName
        {
            get
            {
                MapArrayList<int, string> result = new MapArrayList<int, string>();
                foreach (BDResource resource in this.clbResources.CheckedItems)
                    result.BinaryAdd(resource.ResourceSys, resource.ResourceName);
                return result;
            }
        }

        /// <summary>
        /// Loads the resources from the data layer and checks those in selected.
        /// </summary>
        public void LoadCheckboxes(List<int> selected)
        {
            if (selected != null)
                this.pendingSelection = new List<int>(selected);

            DAResource.CurrentObject.Reload(EIOBoardData.DABoard);
            int organizationSys = this.OrganizationSys > 0 ? this.OrganizationSys : EIOBoardData.DABoard.CurrentUser.OrganizationSys;

            this.updating = true;
            try
            {
                this.clbResources.BeginUpdate();
                this.clbResources.Items.Clear();
                foreach (BDResource resource in DAResource.CurrentObject.List.Where(r => r.CurrentValue && r.OrganizationSys == organizationSys).OrderBy(r => r.ResourceName))
                    this.clbResources.Items.Add(resource, this.pendingSelection.Contains(resource.ResourceSys));
            }
            finally
            {
                this.clbResources.EndUpdate();
                this.updating = false;
            }
            this.IsResourcesLoaded = true;
        }

        public void CheckAll()
        {
            this.SetChecks(r => true);
        }

        public void UncheckAll()
        {
            this.SetChecks(r => false);
        }

        private void SetChecks(Func<BDResource, bool> isChecked)
        {
            this.updating = true;
            try
            {
                for (int i = 0; i < this.clbResources.Items.Count; i++)
                    this.clbResources.SetItemChecked(i, isChecked((BDResource)this.clbResources.Items[i]));
            }
            finally
            {
                this.updating = false;
            }
            this.OnSelectedResourcesChanged();
        }

        /// <summary>
        /// ItemCheck comes before the check changes: the event is raised once it has.
        /// </summary>
        private void BeginInvokeChanged()
        {
            if (this.IsHandleCreated)
                this.BeginInvoke(new MethodInvoker(this.OnSelectedResourcesChanged));
            else
                this.OnSelectedResourcesChanged();
        }

        protected virtual void OnSelectedResourcesChanged()
        {
            EventHandler handler = this.SelectedResourcesChanged;
            if (handler != null)
                handler(this, EventArgs.Empty);
        }
    }
}
