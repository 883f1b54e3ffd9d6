namespace CydeDor
{
	/// <summary>
	/// The order in which a person's names are shown.
	/// </summary>
	public enum NameOrder
	{
		FirstName,
		LastName
	}
}
