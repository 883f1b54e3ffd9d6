namespace GlobalLibrary
{
    /// <summary>
    /// Numbers do not follow display order; WorkWeek is 3 though listed after Month.
    /// </summary>
    public enum ScheduleViewTypes
    {
        Day = 0,
        Week = 1,
        Month = 2,
        WorkWeek = 3,
        Timeline = 4,
        ListView = 5,
        Gantt = 6,
        FullWeek = 7,
        Agenda = 8,
        // The program's names for the views above, and the location tabs view.
        List = ListView,
        FUllWeek = FullWeek,
        LocationTabView = 9
    }
}
