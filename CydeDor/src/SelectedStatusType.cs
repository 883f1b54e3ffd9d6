using CydeDor;

namespace CydeDor
{
    /// <summary>
    /// Implicit values run from None as 0 to Resume as 5. Inserting a member shifts those after it.
    /// </summary>
    public enum SelectedStatusType
    {
        /// <summary>None</summary>
        None,
        /// <summary>Login</summary>
        Login,
        /// <summary>Logout</summary>
        Logout,
        /// <summary>Return from Idle</summary>
        ReturnFromIdle,
        /// <summary>Unlock</summary>
        Unlock,
        /// <summary>Resume</summary>
        Resume,
    } // SelectedStatusType
}
