/*
 * Defines four named values, numbered zero to three, with None as default.
 */
namespace GlobalLibrary
{
	public enum GettingStarted
    {
        None = 0,
        LogOn = 1,
        Setting = 2,
        RegisterDemo = 3   
    }
}
