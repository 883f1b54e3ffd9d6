/*
 * Holds one option of a list custom column, keyed by CustomColumnOptionSys and tied to its column
 * by CustomColumnSys.
 */
namespace CydeDor.BasicData
{
    /// <summary>
    /// An option of a list custom column (a row of eb_GetCustomColumnOptions).
    /// </summary>
    public class BDCustomColumnOptions : IBasicData
    {
        public int CustomColumnOptionSys { get; set; }
        public int CustomColumnSys { get; set; }
        public string OptionName { get; set; }
        /// <summary>
        /// Nothing here sorts by it; it is only carried from the row.
        /// </summary>
        public int SortOrder { get; set; }
        public bool CurrentValue { get; set; } = true;

        public override string ToString()
        {
            return this.OptionName;
        }

        public int Sys
        {
            get { return this.CustomColumnOptionSys; }
        }

        public string Name
        {
            get { return this.OptionName; }
        }
    }
}
