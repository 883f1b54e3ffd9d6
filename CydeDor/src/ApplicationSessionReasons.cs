using System.Windows.Forms;

namespace CydeDor
{
	/// <summary>
	/// General application session status reasons
	/// </summary>
	public enum ApplicationSessionReasons
	{
		/// <summary>Unknown</summary>
		Unknown,
		/// <summary>Connection was lost</summary>
		ConnectionWasLost
	} // ApplicationSessionReasons
}
