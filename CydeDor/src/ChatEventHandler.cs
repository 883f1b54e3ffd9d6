/*
 * Declares the handler signature for events that carry ChatEventArgs.
 */
namespace CydeDor
{
    public delegate void ChatEventHandler(object sender, ChatEventArgs e);
}
