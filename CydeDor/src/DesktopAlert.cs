/*
 * Declares the handler signature for events that carry CallHistoryChangedEventArgs.
 */
namespace CydeDor
{
    public delegate void CallHistoryChangedEventHandler(object sender, CallHistoryChangedEventArgs e);
}
