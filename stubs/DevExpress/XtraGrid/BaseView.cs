// Stand-in for DevExpress.XtraGrid.Views.Base.BaseView (DevExpress WinForms grid): the part of a
// view that every kind of view has, and the list of a grid's views.
using System.Collections.Generic;
using System.ComponentModel;

namespace DevExpress.XtraGrid.Views.Base
{
    /// <summary>
    /// A way of showing a grid's data.
    /// </summary>
    public abstract class BaseView : Component, ISupportInitialize
    {
        private int initCount;

        /// <summary>The grid the view shows its data in.</summary>
        public GridControl GridControl { get; set; }

        /// <summary>Name of the view.</summary>
        public string Name { get; set; } = "";

        /// <summary>Caption of the view (printed above it).</summary>
        public string ViewCaption { get; set; } = "";

        /// <summary>Whether the view is its grid's main view.</summary>
        public bool IsActive
        {
            get { return GridControl != null && GridControl.MainView == this; }
        }

        /// <summary>Whether the view is between BeginInit and EndInit.</summary>
        protected bool IsInitializing
        {
            get { return initCount > 0; }
        }

        /// <summary>
        /// The data object of the row <paramref name="rowHandle"/> (a DataRowView for tables), or null.
        /// </summary>
        public abstract object GetRow(int rowHandle);

        /// <summary>
        /// Makes the view show its grid's data (it became the main view).
        /// </summary>
        internal protected abstract void Activate();

        /// <summary>
        /// Stops showing data (another view became the main view).
        /// </summary>
        internal protected virtual void Deactivate()
        {
        }

        /// <inheritdoc/>
        public void BeginInit()
        {
            initCount++;
        }

        /// <inheritdoc/>
        public void EndInit()
        {
            if (initCount > 0 && --initCount == 0 && IsActive)
                Activate();
        }
    }

    /// <summary>
    /// The views of a grid.
    /// </summary>
    public class ViewRepository : List<BaseView>
    {
    }
}
