using System;
using System.Linq;
using System.Windows.Forms;
using CydeDor;
using HelperLibrary;
using Xunit;

namespace CydeDor.Tests
{
    /// <summary>
    /// The Schedule (ScheduleForm): the Resources Calendar's events.
    /// </summary>
    public class ScheduleTests
    {
        [Fact]
        public void ResourcesCalendarShowsAResourcesEventWithItsName()
        {
            ProgramShell.Run(() =>
            {
                ProgramShell.LogIn();
                DABoard board = EIOBoardData.DABoard;
                string stamp = DateTime.Now.ToString("HHmmssfff");
                int resourceSys = board.InsertUpdateResource(null, board.CurrentUser.OrganizationSys, "Projector " + stamp, true);
                board.InsertUpdateEvents(new ArrayList<Item>
                {
                    new Item("Action", 2), new Item("OrganizationSys", board.CurrentUser.OrganizationSys), new Item("EventName", "Booked " + stamp),
                    new Item("UserSys", board.CurrentUser.UserSys), new Item("ResourceSysString", resourceSys.ToString()),
                    new Item("StartDateTime", DateTime.Now.AddHours(-1)), new Item("EndDateTime", DateTime.Now.AddHours(1))
                });
                EIOBoardData.OpenScheduleForm(ScheduleMode.Resource, null, null);
                ScheduleForm form = Application.OpenForms.OfType<ScheduleForm>().Single();
                try
                {
                    DataGridView list = form.Controls.Find("schedulerControl", true).Single().Controls.OfType<DataGridView>().Single();
                    Assert.True(ProgramShell.WaitFor(() => list.Rows.Cast<DataGridViewRow>().Any(r => Equals(r.Cells["Subject"].Value, "Booked " + stamp)
                        && Equals(r.Cells["Resource"].Value, "Projector " + stamp)), 30));
                }
                finally
                {
                    form.Close();
                }
            });
        }
    }
}
