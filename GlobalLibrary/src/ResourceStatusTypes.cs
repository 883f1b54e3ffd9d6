/*
 * Resource states; Unknown is 0, so it is the enum's default value.
 */
namespace GlobalLibrary
{
    public enum ResourceStatusTypes
    {
        Unknown = 0,
        Available = 1,
        InUse = 2,
    }
}
