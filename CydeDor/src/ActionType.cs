using System;

namespace CydeDor
{
    /// <summary>
    /// Types of Action
    /// </summary>
    public enum ActionType : int
    {
        /// <summary>
        /// Undefined
        /// </summary>
        None = 0,
        /// <summary>
        /// Add
        /// </summary>
        Add = 1,
        /// <summary>
        /// Edit
        /// </summary>
        Edit = 2,
        /// <summary>
        /// Delete
        /// </summary>
        Delete = 3
    }
}
