namespace CydeDor
{
	/// <summary>
	/// State of a background timer thread such as the data cache refresher.
	/// </summary>
	public enum ThreadTimerState
	{
		Stopped,
		Started,
		Paused
	}
}
