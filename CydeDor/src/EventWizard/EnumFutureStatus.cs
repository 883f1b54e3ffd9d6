namespace CydeDor.EventWizard
{
    /// <summary>
    /// Whom an event's future status is set for: the organiser only, or the organiser and the
    /// people of the booked resources.
    /// </summary>
    public enum EnumFutureStatus
    {
        Me = 0,
        ME_RESOURCES = 1
    }
}
