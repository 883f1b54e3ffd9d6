/*
 * Checks the board's culture-dependent date and time format strings, and the names and colors
 * Global gives to roll-call and work-item statuses. InCulture swaps the thread's culture only for
 * a single read, so each assertion sees the culture it names.
 */
using GlobalLibrary;
using System.Drawing;
using System.Globalization;
using System.Threading;
using Xunit;

namespace Libraries.Tests
{
    public class GlobalFormatsTests
    {
        /// <summary>
        /// Runs read under the named culture and restores the earlier culture in finally, even when
        /// read throws, so no test's culture reaches a later test on the same thread.
        /// </summary>
        private static T InCulture<T>(string name, System.Func<T> read)
        {
            CultureInfo saved = Thread.CurrentThread.CurrentCulture;
            try
            {
                Thread.CurrentThread.CurrentCulture = new CultureInfo(name);
                return read();
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = saved;
            }
        }

        [Fact]
        public void BoardFormatsFollowTheCultureWithoutSeconds()
        {
            Assert.Equal("M/d/yyyy h:mm tt", InCulture("en-US", () => Global.DateTimeEBFormat));
            Assert.Equal("HH:mm", InCulture("de-DE", () => Global.TimeEBFormat));
            // The expected German date pattern is read from the platform under the same culture
            // rather than written out.
            Assert.Equal(InCulture("de-DE", () => CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern), InCulture("de-DE", () => Global.DateEBFormat));
        }

        [Fact]
        public void RollCallStatusHasNameAndColorForUnknown()
        {
            Assert.Equal("Unknown", Global.GetRollCallStatusName(null));
            Assert.Equal(Color.Gray, Global.GetRollCallStatusColor(null));
            Assert.Equal("Present", Global.GetRollCallStatusName(RollCallStatusTypes.Present));
            Assert.Equal(Color.Red, Global.GetRollCallStatusColor(RollCallStatusTypes.NotPresent));
        }

        [Fact]
        public void WorkItemStatusColors()
        {
            Assert.Equal(Color.White, Global.GetWorkLisStatusColor(WorkItemStatusTypes.None));
            Assert.Equal(Color.Green, Global.GetWorkLisStatusColor(WorkItemStatusTypes.Completed));
            Assert.Equal(Color.Transparent, Global.GetWorkLisStatusColor((WorkItemStatusTypes)99));
        }
    }
}
