using System;
using CydeDor;
using CydeDor.Tests;
using GlobalLibrary;
using HelperLibrary;
using Xunit;

namespace DAEIOBoard.Screens.Tests
{
    /// <summary>
    /// The program joined as Program joins it (ProgramShell), with a new organisation from the
    /// wizard's own trial sign-up and its administrator logged in; the tests share its board.
    /// </summary>
    public sealed class ScreensFixture
    {
        public DABoard Board { get; private set; }
        public int OrganizationSys { get; private set; }
        public string OrganizationName { get; private set; }
        public int ContactSys { get; private set; }
        public int UserSys { get; private set; }
        public string FullName { get; private set; }

        public ScreensFixture()
        {
            ProgramShell.Run(ProgramShell.LogIn);
            Board = EIOBoardData.DABoard;
            OrganizationName = ProgramShell.Company;
            OrganizationSys = Board.CurrentUser.OrganizationSys;
            ContactSys = Board.CurrentUser.ContactSys;
            UserSys = Board.CurrentUser.UserSys;
            FullName = "Sam Shell";
        }

        /// <summary>
        /// A new text custom column of the organisation, in a new category.
        /// </summary>
        public int NewColumn(string name)
        {
            int category = Convert.ToInt32(Board.InsertUpdateColumnCategories(null, name + " category", null, null, true, OrganizationSys, false, true, null, null)
                .Tables[0].Rows[0]["ColumnCategorySys"]);
            return Convert.ToInt32(Board.InsertUpdateCustomColumns(null, name, null, true, (int)SettingValueTypes.String, category, null, false, OrganizationSys,
                false, null, null, true, 100, null, null, false, false, false, false, false, false, null, null).Tables[0].Rows[0]["CustomColumnSys"]);
        }
    }

    [CollectionDefinition(Name)]
    public class ScreensCollection : ICollectionFixture<ScreensFixture>
    {
        public const string Name = "Screens";
    }
}
