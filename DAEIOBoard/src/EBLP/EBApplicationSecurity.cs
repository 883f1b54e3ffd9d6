using System;

namespace EBLP
{
    /// <summary>
    /// An organisation's license: the account, its trial or paid state, its expiry dates and its
    /// add-ons. Stored encrypted (EBEncryption) with the maker's customer record.
    /// </summary>
    [Serializable]
    public class EBApplicationSecurity
    {
        public bool AccountActive { get; set; }

        /// <summary>A demonstration trial: every add-on until it expires.</summary>
        public bool BDemoTrial { get; set; }

        public DateTime DTExpirationDate { get; set; }

        public string MaxOrgs { get; set; }

        public bool BIntranet { get; set; }

        public int IMaxUsers { get; set; }

        public string OrganizationName { get; set; }

        public string OrganizationSys { get; set; }

        public bool BTimeCardFlag { get; set; }

        public DateTime DTTimeCardExpirationDate { get; set; }

        public DateTime DTSMSInboundExpirationDate { get; set; }

        public bool SMSInboundEnabled { get; set; }

        private EBApplicationAddons addons;

        /// <summary>
        /// The licensed add-ons; a trial has them all.
        /// </summary>
        public EBApplicationAddons Addons
        {
            get { return BDemoTrial ? EBApplicationAddons.AllAddOns : addons; }
            set { addons = value; }
        }

        /// <summary>
        /// Whether the license is active and not expired at <paramref name="now"/> (the server's time).
        /// </summary>
        public bool IsValid(DateTime now)
        {
            return AccountActive && now < DTExpirationDate;
        }

        /// <summary>
        /// Whether the add-on may be used at <paramref name="now"/> (the server's time): the license
        /// is valid and includes every bit of the add-on.
        /// </summary>
        public bool IsAddonLicensed(EBApplicationAddons addon, DateTime now)
        {
            return IsValid(now) && (Addons & addon) == addon;
        }

        /// <summary>
        /// Whether time cards may be used at <paramref name="now"/> (the server's time).
        /// </summary>
        public bool IsTimecardLicensed(DateTime now)
        {
            return IsValid(now) && BTimeCardFlag && now < DTTimeCardExpirationDate;
        }
    }
}
