/*
 * Declares a callback type that takes no arguments and returns nothing.
 */
namespace CydeDor
{
    public delegate void EventAsyncHandler();
}
