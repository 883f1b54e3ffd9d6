// Stand-in for DevExpress XtraVerticalGrid's PropertyGridControl (DevExpress.XtraVerticalGrid):
// the WinForms PropertyGrid, showing and editing the properties of its SelectedObject.
using System.ComponentModel;
using System.Windows.Forms;

namespace DevExpress.XtraVerticalGrid
{
    /// <summary>
    /// The rows of a property grid.
    /// </summary>
    public class VGridRows
    {
        private readonly PropertyGridControl owner;

        internal VGridRows(PropertyGridControl owner)
        {
            this.owner = owner;
        }

        /// <summary>
        /// Takes away the rows shown; the grid is empty until an object is selected again.
        /// </summary>
        public void Clear()
        {
            owner.SelectedObject = null;
        }
    }

    /// <summary>
    /// A grid of the properties of one object.
    /// </summary>
    public class PropertyGridControl : PropertyGrid, ISupportInitialize
    {
        public PropertyGridControl()
        {
            Rows = new VGridRows(this);
            ToolbarVisible = false;
            HelpVisible = false;
        }

        public VGridRows Rows { get; }

        void ISupportInitialize.BeginInit()
        {
        }

        void ISupportInitialize.EndInit()
        {
        }
    }
}
