/*
 * Exercises custom columns through DABoard against the shared screens fixture by creating
 * categories, columns and values, reading them back and deleting them again. Each database test
 * reads a new key from the first row of the first table an insert returns. Each one ends by
 * deleting its top category, which also removes the columns and values beneath it. The status test
 * shows that columns under the category with system name "Status", including those in its
 * subcategories, are kept out of a contact's ordinary values. The last three tests call static
 * DACustomColumns helpers on objects built in memory.
 */
using System;
using System.Data;
using System.Linq;
using CydeDor;
using CydeDor.BasicData;
using CydeDor.DataAccess;
using GlobalLibrary;
using HelperLibrary;
using Xunit;

namespace DAEIOBoard.Screens.Tests
{
    /// <summary>
    /// Custom columns, their categories and values, as CustomColumnsUC saves and reads them.
    /// </summary>
    [Collection(ScreensCollection.Name)]
    public class CustomColumnsTests
    {
        /// <summary>
        /// Supplied by xUnit for the ScreensCollection; it gives the board, organization, contact
        /// and user the tests work on.
        /// </summary>
        private readonly ScreensFixture fixture;

        public CustomColumnsTests(ScreensFixture fixture)
        {
            this.fixture = fixture;
        }

        [Fact]
        public void CategoryColumnAndContactValue_RoundTrip()
        {
            DABoard board = fixture.Board;
            int org = fixture.OrganizationSys;
            // The new category's key comes from the first row of the first returned table, and the
            // column key below is read the same way.
            int category = Convert.ToInt32(board.InsertUpdateColumnCategories(null, "Badges", "Badge data", null, true, org, false, true, null, 1).Tables[0].Rows[0]["ColumnCategorySys"]);
            int column = Convert.ToInt32(board.InsertUpdateCustomColumns(null, "Badge number", null, true, (int)SettingValueTypes.String, category, null, false, org,
                false, null, null, true, 20, null, null, true, false, false, false, false, false, 1, 0).Tables[0].Rows[0]["CustomColumnSys"]);

            // The three lists are matched by position: a null id for a value row that does not
            // exist yet, the column, and its text.
            board.InsertUpdateContactColumnValues(new ArrayList<int?> { null }, fixture.ContactSys, new ArrayList<int> { column }, new ArrayList<string> { "B-42" }, false, false);

            // With false as the last argument the contact's ordinary values are listed; Single
            // also proves the value was stored only once.
            BDContactColumnValues value = board.SearchContactColumnValues(null, fixture.ContactSys, null, null, false).ToList<BDContactColumnValues>().Single(x => x.CustomColumnSys == column);
            Assert.Equal("B-42", value.ColumnValue);
            // With true the search lists only values of columns beneath the status category, as
            // the next test shows, so this ordinary column must be absent.
            Assert.DoesNotContain(board.SearchContactColumnValues(null, fixture.ContactSys, null, null, true).ToList<BDContactColumnValues>(), x => x.CustomColumnSys == column);
            // The returned array holds the categories at index 0 and the columns at index 1, each
            // as its own DataSet.
            DataSet[] all = board.GetAllAtOnceColumnCategories_CustomColumns_ColumnOptions(org);
            BDCustomColumns saved = DACustomColumns.StaticListFromDataSet(all[1]).Single(x => x.CustomColumnSys == column);
            Assert.Equal(category, saved.ColumnCategorySys);
            Assert.Equal(SettingValueTypes.String, saved.SettingValueType);

            // Deleting the category must also remove its column and the column's values, which the
            // three checks below confirm.
            board.DeleteColumnCategories(category);

            all = board.GetAllAtOnceColumnCategories_CustomColumns_ColumnOptions(org);
            Assert.DoesNotContain(DACustomColumns.StaticListFromDataSet(all[1]), x => x.CustomColumnSys == column);
            Assert.DoesNotContain(DAColumnCategories.StaticListFromDataSet(all[0]), x => x.ColumnCategorySys == category);
            // Searching by the column alone, with every other filter null, must find no value left
            // behind.
            Assert.Empty(board.SearchContactColumnValues(null, null, column, null, null).Tables[0].Rows);
        }

        [Fact]
        public void StatusColumnValues_AreKeptApartFromContactColumns()
        {
            DABoard board = fixture.Board;
            int org = fixture.OrganizationSys;
            // This category carries the system name "Status". The column goes into a subcategory
            // of it to show that the separation reaches nested categories.
            int statusCategory = Convert.ToInt32(board.InsertUpdateColumnCategories(null, "Status fields", null, null, true, org, true, true, "Status", 1)
                .Tables[0].Rows[0]["ColumnCategorySys"]);
            int subCategory = Convert.ToInt32(board.InsertUpdateColumnCategories(null, "Visit", null, statusCategory, true, org, false, true, null, 1)
                .Tables[0].Rows[0]["ColumnCategorySys"]);
            int statusColumn = Convert.ToInt32(board.InsertUpdateCustomColumns(null, "Room", null, true, (int)SettingValueTypes.String, subCategory, null, false, org,
                false, null, null, true, 20, null, null, false, false, false, false, false, false, 1, 0).Tables[0].Rows[0]["CustomColumnSys"]);
            // An ordinary column from the fixture, saved in the same call as the status column.
            int contactColumn = fixture.NewColumn("Badge colour");
            board.InsertUpdateContactColumnValues(new ArrayList<int?> { null, null }, fixture.ContactSys, new ArrayList<int> { statusColumn, contactColumn },
                new ArrayList<string> { "12B", "Blue" }, false, false);

            // Of the two new columns, only the status one is returned when the last argument is
            // true.
            Assert.Equal(new[] { statusColumn }, board.SearchContactColumnValues(null, fixture.ContactSys, null, null, true).ToList<BDContactColumnValues>()
                .Select(x => x.CustomColumnSys).Where(x => x == statusColumn || x == contactColumn));
            // The cached CurrentObject lists are reloaded so they hold the rows just written
            // before FindByContactSys reads them.
            DAColumnCategories.CurrentObject.Reload(board);
            DACustomColumns.CurrentObject.Reload(board);
            DAContactColumnValues.CurrentObject.Reload(board);
            // FindByContactSys lists the ordinary column but leaves out the status column, even
            // though that column sits one level below the status category.
            Assert.Contains(DAContactColumnValues.CurrentObject.FindByContactSys(fixture.ContactSys, false), x => x.CustomColumnSys == contactColumn);
            Assert.DoesNotContain(DAContactColumnValues.CurrentObject.FindByContactSys(fixture.ContactSys, false), x => x.CustomColumnSys == statusColumn);

            // Deleting only the top status category must also clear the values of the column in
            // its subcategory.
            board.DeleteColumnCategories(statusCategory);
            Assert.Empty(board.SearchContactColumnValues(null, null, statusColumn, null, null).Tables[0].Rows);
        }

        [Fact]
        public void ColumnValue_IsFormattedByTheColumnsFormat()
        {
            // Reloaded first because the phone format is looked up in the cached list.
            DADataTypeFormats.CurrentObject.Reload(fixture.Board);
            BDDataTypeFormats phone = DADataTypeFormats.CurrentObject.List.First(x => x.StringDataFormat == StringDataFormats.PhoneNumber);
            BDCustomColumns column = new BDCustomColumns
            {
                SettingValueTypeSys = (int)SettingValueTypes.String,
                DataTypeFormatSys = phone.DataTypeFormatSys,
                PhoneNumberFormatSys = (int)PhoneNumberFormats.International
            };

            // Example: with the international phone format, "(555) 555-0100" comes back as "+1
            // 555-555-0100".
            Assert.Equal("+1 555-555-0100", DACustomColumns.GetColumnValueFormatted(column, "(555) 555-0100"));
            // The overload that takes a value type and a null format turns the yes/no value "1"
            // into "Yes".
            Assert.Equal("Yes", DACustomColumns.GetColumnValueFormatted(SettingValueTypes.YesNo, null, "1"));
            // A DBNull value formats as an empty string.
            Assert.Equal(string.Empty, DACustomColumns.GetColumnValueFormatted(column, DBNull.Value));
        }

        [Fact]
        public void PhoneNumber_IsUnformattedToItsDigits()
        {
            // Spaces, parentheses and dashes are dropped while the leading plus and the digits
            // stay, giving "+15555550100".
            Assert.Equal("+15555550100", DACustomColumns.UnformatPhoneNumber(" +1 (555) 555-0100 "));
            // Dots are dropped as well, and a number with no plus does not gain one.
            Assert.Equal("5550100", DACustomColumns.UnformatPhoneNumber("555.0100"));
        }

        [Fact]
        public void ColumnsBeneathASystemCategory_IncludeSubCategories()
        {
            // Category 2 is a child of category 1, which carries the system name "Status";
            // category 3 stands alone.
            BDColumnCategories[] categories =
            {
                new BDColumnCategories { ColumnCategorySys = 1, SystemName = "Status" },
                new BDColumnCategories { ColumnCategorySys = 2, ParentColumnCategorySys = 1 },
                new BDColumnCategories { ColumnCategorySys = 3 }
            };
            BDCustomColumns[] columns =
            {
                new BDCustomColumns { CustomColumnSys = 10, ColumnCategorySys = 2 },
                new BDCustomColumns { CustomColumnSys = 11, ColumnCategorySys = 3 }
            };

            // Column 10 is found through the child category, while column 11 in category 3 is left
            // out; category 1's system name is its only link to ColumnCategorySystems.Status.
            Assert.Equal(new[] { 10 }, DACustomColumns.GetColumnsRecursiveBeneathCategory(categories, columns, ColumnCategorySystems.Status).Select(x => x.CustomColumnSys));
        }
    }
}
