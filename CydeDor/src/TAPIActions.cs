using System.ServiceModel;

namespace CydeDor
{
    /// <summary>
    /// Call Actions on TAPI
    /// </summary>
    public enum TAPIActions
    {
        /// <summary>TAPI Drop</summary>
        TAPIDrop,
        /// <summary>TAPI Hold</summary>
        TAPIHold,
        /// <summary>TAPI Unhold</summary> 
        TAPIUnhold,
        /// <summary>TAPI Accept</summary> 
        TAPIAccept,
        /// <summary>TAPI Answer</summary> 
        TAPIAnswer
    }
}
