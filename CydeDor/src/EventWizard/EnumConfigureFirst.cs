/*
 * Holds two choices with fixed numeric values zero and one.
 */
namespace CydeDor.EventWizard {
    public enum EnumConfigureFirst {
        ScheduleDateTime = 0,
        SelectResource = 1
    }
}
