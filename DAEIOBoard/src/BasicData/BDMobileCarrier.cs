namespace CydeDor.BasicData
{
    /// <summary>
    /// A mobile carrier a text message is sent through (a row of eb_GetMobileCarriers).
    /// </summary>
    public class BDMobileCarrier
    {
        public int MobileCarrierSys { get; set; }
        public string MobileCarrierName { get; set; }
        public string EmailDomain { get; set; }
        
        public override string ToString()
        {
            return this.MobileCarrierName;
        }
    }
}
