namespace CydeDor
{
	/// <summary>
	/// Column indexes of the status history grid.
	/// </summary>
	public enum ColHeaderStatusHistory
	{
		Account,
		Status,
		Location,
		Comment,
		Time,
		Return,
		TimeStamp,
		ChangedBy,
		Paid
	}
}
