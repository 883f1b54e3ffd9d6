using System;
using System.Data;
using CydeDor;
using HelperLibrary;
using Xunit;

namespace CydeDor.Tests
{
    /// <summary>
    /// The program's shared state signed in: the program joined as Program does (ProgramShell),
    /// with a new organisation from the wizard's own trial sign-up and its administrator logged in.
    /// </summary>
    public static class SignedInBoard
    {
        public static DABoard Board
        {
            get
            {
                ProgramShell.Run(ProgramShell.LogIn);
                return EIOBoardData.DABoard;
            }
        }
    }
}
