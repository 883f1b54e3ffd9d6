using System;
using System.Data;
using HelperLibrary;

namespace CydeDor
{
	public partial class DABoard
	{
		/// <summary>
		/// Creates the board's data object for the user's settings (which name the server in
		/// WebAddress) and the interface the program logs in through.
		/// </summary>
		public DABoard(IDASettings settings, int interfaceSys)
		{
			this.DASettings = settings;
			this.InterfaceSys = interfaceSys;
			CurrentObject = this;
		}

		/// <summary>The last DABoard created: the program's only one.</summary>
		public static DABoard CurrentObject { get; private set; }

		/// <summary>The user's settings.</summary>
		public IDASettings DASettings { get; private set; }

		/// <summary>The interface (board, Outlook add-in…) sent with each login.</summary>
		public int InterfaceSys { get; private set; }
	}
}
