namespace CydeDor.BasicData
{
    /// <summary>
    /// A work item status and its colour in the organisation (a row of eb_GetWorkItemStatusTypes).
    /// </summary>
    public class BDWorkItemStatus
    {
        public int WorkItemStatusTypeSys { get; set; }
        public string WorkItemStatusTypeName { get; set; }
        public int ColorSys { get; set; }
        public string ColorCode { get; set; }
    }
}
