/*
 * Holds one account row, with its key as Sys and its name as Name, for code that handles every
 * IBasicData the same way.
 */
namespace CydeDor.BasicData
{
    /// <summary>
    /// A customer account of an organisation (a row of eb_GetAccounts).
    /// </summary>
    public class BDAccount : IBasicData
    {
        public int AccountSys { get; set; }
        public int OrganizationSys { get; set; }
        public string AccountName { get; set; }
        /// <summary>
        /// True unless the loader sets it from the row.
        /// </summary>
        public bool CurrentValue { get; set; } = true;
        
        public int Sys
        {
            get { return this.AccountSys; }
        }
        
        public string Name
        {
            get { return this.AccountName; }
        }
        
        public override string ToString()
        {
            return this.AccountName;
        }
    }
}
