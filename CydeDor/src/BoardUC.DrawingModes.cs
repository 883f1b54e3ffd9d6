/*
 * Defines private bit flags, combinable with bitwise OR, for the board control.
 */
using System;
using System.Windows.Forms;

using HelperLibrary;

using CydeDor;

namespace CydeDor
{
    public partial class BoardUC : AsyncLoadDataUControl
    {
		[Flags]
		private enum DrawingModes : int
		{
			/// <summary>
			/// Zero means no flag is set; each other member is a separate bit.
			/// </summary>
			None = 0,
			SearchPanel = 1,
			SizeChangedLite = 2,
			SizeChanged = 4,
		}
	}
}
