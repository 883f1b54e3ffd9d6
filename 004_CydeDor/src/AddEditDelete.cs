namespace CydeDor
{
	/// <summary>
	/// The change made to a row.
	/// </summary>
	public enum AddEditDelete
	{
		Add,
		Edit,
		Delete
	}
}
