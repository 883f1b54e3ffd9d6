/*
 * Roll call presence; NotPresent is 0, so an unset value reads as absent.
 */
namespace GlobalLibrary
{
    public enum RollCallStatusTypes
    {
        NotPresent = 0,
        Present = 1
    }
}
