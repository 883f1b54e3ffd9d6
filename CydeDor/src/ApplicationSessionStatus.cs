using System.Windows.Forms;

namespace CydeDor
{
	/// <summary>
	/// General application session status
	/// </summary>
	public enum ApplicationSessionStatus
	{
		/// <summary> None</summary>
		None,
		/// <summary>Logged In</summary>
		LoggedIn,
		/// <summary>Logged Out</summary>
		LoggedOut,
		/// <summary>Connecting</summary>
		Connecting,
		/// <summary>Disconnecting</summary>
		Disconnecting,
		/// <summary>Connection Lost</summary>
		ConnectionLost
	}
}
