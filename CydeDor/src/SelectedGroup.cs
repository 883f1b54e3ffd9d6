namespace CydeDor
{
    /// <summary>
    /// Tags of the board's special group tabs (a group tab's tag is otherwise its GroupSys).
    /// </summary>
    public enum SelectedGroup
    {
        All = -1,
        MyFriends = -2
    }
}
