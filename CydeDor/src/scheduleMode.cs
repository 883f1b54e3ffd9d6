namespace CydeDor
{
    /// <summary>
    /// Calendar is 0 and is the default. Resource is 1.
    /// </summary>
    public enum ScheduleMode
	{
		Calendar,   
        Resource,
		// A user's own calendar.
		User = Calendar   
	}
}
