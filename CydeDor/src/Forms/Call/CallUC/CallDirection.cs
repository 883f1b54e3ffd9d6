/*
 * Marks a call as inbound (In) or outbound (Out).
 */
namespace CydeDor.Forms.Call.CallUC
{
    public enum CallDirection
    {
        In,
        Out
    }
}
