/*
 * Checks how setting values are resolved, locked, validated, converted and persisted. Rows shaped
 * like the database's user settings go through SettingItemDB.Create, and the process-wide
 * SettingsManager is driven through its typed Settings properties. Each test starts from an empty
 * per-user registry key that Init is pointed at, and the key is deleted afterward. Conversion is
 * checked as a round trip from each value type to text and back.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using CydeDor;
using HelperLibrary;
using Microsoft.Win32;
using Xunit;

namespace Settings.Tests
{
    /// <summary>
    /// The settings run in one process-wide SettingsManager, so these tests run one after another.
    /// </summary>
    [Collection("SettingsManager")]
    public class SettingsTests : IDisposable
    {
        /// <summary>
        /// Used as both arguments of Init and as the subkey under the current user that the tests
        /// clear and inspect directly.
        /// </summary>
        private const string TestKey = "Software\\CydeDor.Settings.Tests";

        public SettingsTests()
        {
            // Deleting before Init means no saved values exist, so defaults such as the refresh
            // interval of 30 apply; false tolerates an absent key.
            Registry.CurrentUser.DeleteSubKeyTree(TestKey, false);
            SettingsManager.Init(TestKey, TestKey);
        }

        public void Dispose()
        {
            Registry.CurrentUser.DeleteSubKeyTree(TestKey, false);
        }

        /// <summary>A row as eb_GetAllUserSettings returns it.</summary>
        private static ISettingItemDB FromDatabase(SettingTypes type, SettingValueTypes valueType, string defaultValue, string userValue, string organizationValue, bool locked)
        {
            // Builds one row with the columns that SettingItemDB.Create reads, with Locked typed
            // as bool. A null user or organization value becomes DBNull so that it reads as
            // absent.
            DataTable table = new DataTable();
            foreach (string column in new[] { "SettingType", "SettingValueTypeSys", "Description", "DefaultValue", "UserSettingValue", "SettingValue", "Locked" })
                table.Columns.Add(column, column == "Locked" ? typeof(bool) : typeof(object));
            table.Rows.Add((int)type, (int)valueType, type.ToString(), defaultValue, (object)userValue ?? DBNull.Value, (object)organizationValue ?? DBNull.Value, locked);
            DataSet ds = new DataSet();
            ds.Tables.Add(table);
            return SettingItemDB.Create(ds)[0];
        }

        [Fact]
        public void UserValueOverridesOrganizationValueAndDefault()
        {
            // The three rows trace precedence: with a user value of 45 the result is 45, without
            // it the organization's 60, and without both the default 30.
            Assert.Equal(45, FromDatabase(SettingTypes.BoardRefreshInterval, SettingValueTypes.INT, "30", "45", "60", false).UserSettingValueEx);
            Assert.Equal(60, FromDatabase(SettingTypes.BoardRefreshInterval, SettingValueTypes.INT, "30", null, "60", false).UserSettingValueEx);
            Assert.Equal(30, FromDatabase(SettingTypes.BoardRefreshInterval, SettingValueTypes.INT, "30", null, null, false).UserSettingValueEx);

            // The same through the typed settings the program reads.
            ISettingItem item = SettingsManager.GetUserSettingItem(SettingTypes.BoardRefreshInterval);
            Assert.Equal(30, SettingsManager.Settings.RefreshInterval);
            item.OrganizationUserSettingValue = "60";
            Assert.Equal(60, SettingsManager.Settings.RefreshInterval);
            // Saving the value that applies does not make it the user's own.
            SettingsManager.Settings.RefreshInterval = 60;
            Assert.Null(item.UserSettingValue);
            SettingsManager.Settings.RefreshInterval = 45;
            Assert.Equal(45, SettingsManager.Settings.RefreshInterval);
            Assert.True(item.UserValueChanged);
        }

        [Fact]
        public void LockedOrganizationValueCannotBeChangedByTheUser()
        {
            // With Locked true, the organization's False wins over the user's True.
            Assert.Equal(false, FromDatabase(SettingTypes.ChatEnable, SettingValueTypes.BOOL, "True", "True", "False", true).UserSettingValueEx);

            ISettingItem item = SettingsManager.GetUserSettingItem(SettingTypes.BoardRefreshInterval);
            item.OrganizationUserSettingValue = "60";
            item.Locked = true;
            List<ISettingItem> changed = new List<ISettingItem>();
            EventHandler<EventArgs<ISettingItem>> handler = (sender, e) => changed.Add(e.Tag);
            SettingsManager.UserSettingValueChanged += handler;
            try
            {
                // Both write paths are tried on the locked item; the value stays the
                // organization's 60 and no UserSettingValueChanged event is raised.
                SettingsManager.Settings.RefreshInterval = 45;
                SettingsManager.SetUserSettingValueEx(SettingTypes.BoardRefreshInterval, 50);
            }
            finally
            {
                SettingsManager.UserSettingValueChanged -= handler;
            }
            Assert.Equal(60, SettingsManager.Settings.RefreshInterval);
            Assert.True(SettingsManager.GetUserSettingValueLocked(SettingTypes.BoardRefreshInterval));
            Assert.Empty(changed);

            // An editor's change of the user value is refused too.
            CancelEventArgs<string> change = new CancelEventArgs<string>("45");
            // With false as the last argument, the locked item refuses the text and cancels the
            // change; with true, the same text passes.
            Assert.False(SettingsManager.ValidateSettingValue(item, change, false));
            Assert.True(change.Cancel);
            Assert.True(SettingsManager.ValidateSettingValue(item, new CancelEventArgs<string>("45"), true));
        }

        /// <summary>
        /// Supplies one value per value type, including a negative int, an Int64 beyond int range,
        /// a fractional decimal, double and float, a time of day, colors with and without explicit
        /// alpha, a map, and strings with quotes, a semicolon and an equals sign.
        /// </summary>
        public static IEnumerable<object[]> Values()
        {
            MapArrayList<int, bool> options = new MapArrayList<int, bool>();
            options.BinaryAdd(12, true);
            options.BinaryAdd(3, false);
            yield return new object[] { SettingValueTypes.BOOL, true };
            yield return new object[] { SettingValueTypes.INT, -42 };
            yield return new object[] { SettingValueTypes.BDStatus_ID, 7 };
            yield return new object[] { SettingValueTypes.Int64, 5000000000L };
            yield return new object[] { SettingValueTypes.Decimal, 12.5m };
            yield return new object[] { SettingValueTypes.Double, 0.25d };
            yield return new object[] { SettingValueTypes.FontSize, 8.25f };
            yield return new object[] { SettingValueTypes.DateTime, new DateTime(2026, 3, 4, 5, 6, 7) };
            yield return new object[] { SettingValueTypes.Time, DateTime.Today.AddHours(8.5) };
            yield return new object[] { SettingValueTypes.TimeHMins, TimeSpan.FromMinutes(30) };
            yield return new object[] { SettingValueTypes.Color, Color.FromArgb(255, 10, 20, 30) };
            yield return new object[] { SettingValueTypes.ColorRGB, Color.FromArgb(10, 20, 30) };
            yield return new object[] { SettingValueTypes.CustomOptions, options };
            yield return new object[] { SettingValueTypes.ComboValuesEx, new Dictionary<string, object> { { "12", true }, { "a \"b\"", "x" } } };
            yield return new object[] { SettingValueTypes.String, "a;b=c" };
        }

        [Theory]
        [MemberData(nameof(Values))]
        public void ValueOfEachTypeRoundTrips(SettingValueTypes type, object value)
        {
            SettingItem item = new SettingItem(SettingTypes.None, type, null, true);
            object back = item.ConvertToValueType(item.ConvertValueToString(value));
            // System.Drawing's Color equality also compares how a color was named, so colors are
            // compared by ARGB integer; maps are compared as key:value text.
            if (value is MapArrayList<int, bool>)
                Assert.Equal(Pairs((MapArrayList<int, bool>)value), Pairs((MapArrayList<int, bool>)back));
            else if (value is Color)
                Assert.Equal(((Color)value).ToArgb(), ((Color)back).ToArgb());
            else
                Assert.Equal(value, back);
        }

        /// <summary>
        /// Joins the pairs in enumeration order with commas; for example, the pair 12 and true
        /// gives 12:True.
        /// </summary>
        private static string Pairs(MapArrayList<int, bool> map)
        {
            return string.Join(",", map.Select(i => i.Key + ":" + i.Value));
        }

        [Fact]
        public void TextNotOfTheTypeIsRefused()
        {
            ISettingItem item = SettingsManager.GetUserSettingItem(SettingTypes.BoardRefreshInterval);
            CancelEventArgs<string> change = new CancelEventArgs<string>("soon");
            // Text that cannot be read as the setting's integer type makes validation throw a
            // PException, and the change is already cancelled when it throws.
            Assert.Throws<PException>(() => SettingsManager.ValidateSettingValue(item, change, true));
            Assert.True(change.Cancel);
        }

        [Fact]
        public void LoginSettingsComeBackAfterARestart()
        {
            SettingsManager.Settings.UserName = "jdoe";
            SettingsManager.Settings.Password = "s3cret";
            SettingsManager.Settings.AutoLogin = true;
            SettingsManager.Settings.WebAddress = "localhost";

            // Init reloads the settings from the registry key, so the values read after it must
            // have been written there.
            SettingsManager.Init(TestKey, TestKey);

            Assert.Equal("jdoe", SettingsManager.Settings.UserName);
            Assert.Equal("s3cret", SettingsManager.Settings.Password);
            Assert.True(SettingsManager.Settings.AutoLogin);
            Assert.Equal("localhost", SettingsManager.Settings.WebAddress);
            // The registry value stored under LastPassword's name must differ from the password as
            // typed.
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(TestKey))
                Assert.NotEqual("s3cret", key.GetValue(SettingTypes.LastPassword.ToString()));
        }

        /// <summary>
        /// The saved log-on that another program of the user (an Outlook add-in's log-in dialog)
        /// changed is read, and the same log-on saved again here is written again.
        /// </summary>
        [Fact]
        public void LoginSettingsChangedByAnotherProgramAreReadAndWrittenAgain()
        {
            SettingsManager.Settings.Password = "s3cret";
            SettingsManager.Settings.AutoLogin = true;
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(TestKey))
            {
                // Removing LastPassword and writing AutoLogin as "False" straight into the key
                // plays the other program's change. The next read returns false, so the property
                // reads the registry rather than only a held value.
                key.DeleteValue(SettingTypes.LastPassword.ToString());
                key.SetValue(SettingTypes.AutoLogin.ToString(), "False");
            }

            Assert.False(SettingsManager.Settings.AutoLogin);
            // The same password and AutoLogin, set again, must be written back even though they
            // equal the manager's earlier values, as the reload after Init shows.
            SettingsManager.Settings.Password = "s3cret";
            SettingsManager.Settings.AutoLogin = true;

            SettingsManager.Init(TestKey, TestKey);
            Assert.Equal("s3cret", SettingsManager.Settings.Password);
            Assert.True(SettingsManager.Settings.AutoLogin);
        }
    }
}
