using System;
using System.Data;
using System.Drawing;
using CydeDor.DataAccess;
using HelperLibrary;

namespace CydeDor
{
    /// <summary>
    /// A call of the call history (a row of eb_GetCallHistory), as the call history grid binds it.
    /// </summary>
    public class CallHistory
    {
        public int CallHistorySys { get; set; }
        public int ContactSys { get; set; }
        public int CallId { get; set; }
        public DateTime? DateTimeStamp { get; set; }
        public DateTime? CallStartDateTimeStamp { get; set; }
        public DateTime? CallEndDateTimeStamp { get; set; }
        public string PhoneNumber { get; set; }
        public string PhoneName { get; set; }
        public string CalledNumber { get; set; }
        public string CalledName { get; set; }
        public string CallStartStatus { get; set; }
        public string CallEndStatus { get; set; }
        public int? CallStartStatusColorCode { get; set; }
        public int? CallEndStatusColorCode { get; set; }
        public bool IsInbound { get; set; }
        public bool IsInternal { get; set; }
        public bool IsServerMode { get; set; }
        public int? LogStatusType { get; set; }
        public int? CallState { get; set; }
        public int? CallOrigin { get; set; }
        public int? CallReason { get; set; }
        public string Details { get; set; }

        /// <summary>
        /// How long the call lasted; null while it has not ended.
        /// </summary>
        public TimeSpan? CallDuration
        {
            get
            {
                DateTime? start = this.CallStartDateTimeStamp ?? this.DateTimeStamp;
                return start.HasValue && this.CallEndDateTimeStamp.HasValue ? this.CallEndDateTimeStamp.Value - start.Value : (TimeSpan?)null;
            }
        }

        /// <summary>
        /// The colour of the status the user had when the call began; null for none.
        /// </summary>
        public Color? CallStartStatusColor
        {
            get { return this.CallStartStatusColorCode.HasValue ? Color.FromArgb(this.CallStartStatusColorCode.Value) : (Color?)null; }
        }

        /// <summary>
        /// The colour of the status the user had when the call ended; null for none.
        /// </summary>
        public Color? CallEndStatusColor
        {
            get { return this.CallEndStatusColorCode.HasValue ? Color.FromArgb(this.CallEndStatusColorCode.Value) : (Color?)null; }
        }

        /// <summary>
        /// The calls in the first table of <paramref name="ds"/>.
        /// </summary>
        public static ArrayList<CallHistory> Create(DataSet ds)
        {
            ArrayList<CallHistory> list = new ArrayList<CallHistory>();
            list.AddRange(DataAccessBase<CallHistory>.StaticListFromDataSet(ds));
            return list;
        }
    }
}
