using System;
using CydeDor;

namespace CydeDor.BasicData
{
    /// <summary>
    /// A category of custom columns (a row of eb_GetColumnCategories). Categories form a tree by
    /// ParentColumnCategorySys; a system category names its system in SystemName.
    /// </summary>
    public class BDColumnCategories
    {
        public int ColumnCategorySys { get; set; }
        public int? ParentColumnCategorySys { get; set; }
        public int OrganizationSys { get; set; }
        public string ColumnCategoryName { get; set; }
        public string Description { get; set; }
        public string SystemName { get; set; }
        public bool IsSystem { get; set; }
        public bool IsVisible { get; set; } = true;
        public int? Position { get; set; }
        public bool CurrentValue { get; set; } = true;

        /// <summary>
        /// The system named by SystemName; None for a category of the organisation's own.
        /// </summary>
        public ColumnCategorySystems System
        {
            get
            {
                ColumnCategorySystems system;
                return !string.IsNullOrEmpty(this.SystemName) && Enum.TryParse(this.SystemName, true, out system) ? system : ColumnCategorySystems.None;
            }
        }

        public override string ToString()
        {
            return this.ColumnCategoryName;
        }
    }
}
