using System;

namespace HelperLibrary
{
	/// <summary>
	/// The product's own exception: a message meant to be shown to the user as it stands.
	/// </summary>
	[Serializable]
	public class PException : Exception
	{
		public PException(string message) : base(message) { }
		public PException(string message, Exception innerException) : base(message, innerException) { }
	}
}
