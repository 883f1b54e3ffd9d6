/*
 * Modes of the calendar management form: None zero, New one, Edit two.
 */
namespace CydeDor.Forms.Calendar_Resources
{
    public enum CalendarManagementFormMode
    {
        None = 0,
        New = 1,
        Edit = 2,
    }
}
