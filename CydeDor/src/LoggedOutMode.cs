/*
 * Names the causes of being logged out: None, User or ConnectionLost.
 */
namespace CydeDor
{
    public enum LoggedOutMode
    {
        None,
        User,
        ConnectionLost,
    }
}
