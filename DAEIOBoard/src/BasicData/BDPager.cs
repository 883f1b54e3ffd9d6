namespace CydeDor.BasicData
{
    /// <summary>
    /// A paging system of the organisation (a row of eb_GetPagers).
    /// </summary>
    public class BDPager
    {
        public int PagerSys { get; set; }
        public string PagerName { get; set; }
        public string EmailDomain { get; set; }
    }
}
