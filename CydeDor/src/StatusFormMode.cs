using System.Windows.Forms;
using CydeDor;
using DevExpress.XtraScheduler;

namespace CydeDor
{
	/// <summary>
	/// Explicit values 0 and 1. NormalAndFutureStatus is the default.
	/// </summary>
	public enum StatusFormMode
	{
		NormalAndFutureStatus = 0,  // Exit the form once the user is done with Choose button or Exit
		FutureStatus = 1, // New Future status is created for normal and future status
	}
}
