/*
 * Lists what can happen to an active call: nothing, a transfer, or received.
 */
namespace CydeDor
{
    public enum ActiveCallAction
    {
       None,
       Transfer,
       Received
    }
}
