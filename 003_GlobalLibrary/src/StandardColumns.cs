namespace GlobalLibrary
{
    /// <summary>
    /// Values are implicit, counting up from MyFriend at 0, so inserting or reordering shifts every
    /// later column number.
    /// </summary>
    public enum StandardColumns
    {
        MyFriend = 0,
        Title,
        FullName,
        UserName,
        LastNameFirstName,
        FirstName,
        LastName,
        Ext,
        Phone,
        Cell,
        Pager,
        Fax,
        Status,
        ReturningDateTime,
        Returning,
        Time,
        DateUpdated,
        UpdatedBy,
        Comment,
        ReceptionistComment,
        StatusLocation,
        Location,
        Email,
        Counter,
        Picture,
        SendNote,
        UpdateStatus,
        SkypeStatusSys,
        SkypeUserName,
        AutoLocation,
        PreviousAutoLocation,
        RFCodeLocationUpdated,
        MotionDetected,
        PanicDetected,
        RFCodeMotionDetected,
        RFCodePanicDetected,
        PhoneStatus,
        Age,
        WaitTime,
        SignatureSys,
        PresentStatus,
        RollCallTimestamp,
        /// <summary>
        /// COUNT equals the number of columns before it, 42 here, so it sizes per-column arrays and
        /// loops.
        /// </summary>
        COUNT // DO NOT REMOVE THIS LINE! This always has to be the last in the list
    }
}
