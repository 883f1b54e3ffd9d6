/*
 * Drives two history screens for the logged-in user. The first test saves a resource and an event
 * that booked it, then opens that resource's status history. It expects two rows, the booking and
 * then its end, with the event's name on the first row. The second test opens the status history
 * review and checks its name list. That list must hold the current user and only people from the
 * user's organisation.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using CydeDor;
using CydeDor.BasicData;
using CydeDor.Forms.Calendar_Resources;
using HelperLibrary;
using Xunit;

namespace CydeDor.Tests
{
    /// <summary>
    /// The history screens: a resource's status history and the status history review.
    /// </summary>
    public class HistoryTests
    {
        [Fact]
        public void ResourceHistoryListsTheEventThatHoldsTheResource()
        {
            ProgramShell.Run(() =>
            {
                ProgramShell.LogIn();
                DABoard board = EIOBoardData.DABoard;
                // A resource as Administration ▸ Resources saves it.
                int resourceSys = board.InsertUpdateResource(null, board.CurrentUser.OrganizationSys, "Projector", true);
                // The resource goes in as its key in text form. The event runs from an hour ago to
                // half an hour ago, so it is wholly past, and the history holds both the change to
                // In use and the return to Available.
                board.InsertUpdateEvents(new ArrayList<Item>
                {
                    new Item("Action", 2), new Item("OrganizationSys", board.CurrentUser.OrganizationSys), new Item("EventName", "Projector booked"),
                    new Item("UserSys", board.CurrentUser.UserSys), new Item("ResourceSysString", resourceSys.ToString()),
                    new Item("StartDateTime", DateTime.Now.AddHours(-1)), new Item("EndDateTime", DateTime.Now.AddHours(-1).AddMinutes(30))
                });
                EIOBoardData.OpenResourceStatusHistoryForm(resourceSys, "Projector");
                // The history form is found as the single open ResourceStatusHistoryForm, so only
                // one may be open when this runs.
                DataGridView grid = (DataGridView)Application.OpenForms.OfType<ResourceStatusHistoryForm>().Single().Controls.Find("dgvHistory", true).Single();
                Assert.True(ProgramShell.WaitFor(() => grid.Rows.Count == 2));
                Assert.Equal(new[] { "In use", "Available" }, grid.Rows.Cast<DataGridViewRow>().Select(r => ((BDResourceStatusHistory)r.DataBoundItem).Availability));
                Assert.Equal("Projector booked", ((BDResourceStatusHistory)grid.Rows[0].DataBoundItem).EventName);
            });
        }

        [Fact]
        public void StatusHistoryReviewListsTheOrganisationsPeople()
        {
            ProgramShell.Run(() =>
            {
                ProgramShell.LogIn();
                StatusHistoryReviewForm form = new StatusHistoryReviewForm();
                form.Show();
                ComboBox names = (ComboBox)form.Controls.Find("cbName", true).Single();
                Assert.True(ProgramShell.WaitFor(() => names.Items.Count > 0));
                // Each combo item is a DataRowView. The user must appear by ContactSys, and the
                // next assertion holds every row to the user's OrganizationSys.
                Assert.Contains(names.Items.Cast<DataRowView>(), r => Convert.ToInt32(r["ContactSys"]) == EIOBoardData.DABoard.CurrentUser.ContactSys);
                Assert.All(names.Items.Cast<DataRowView>(), r => Assert.Equal(EIOBoardData.DABoard.CurrentUser.OrganizationSys, Convert.ToInt32(r["OrganizationSys"])));
                form.Close();
            });
        }
    }
}
