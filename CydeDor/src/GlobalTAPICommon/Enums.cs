namespace GlobalTAPICommon.Enums
{
    /// <summary>
    /// State of a call on a line. The local line reports Idle, Offering, Accepted, Dialing,
    /// Ringback, Connected, Hold and Disconnected; the others are states a TAPI server may send.
    /// Hold is OnHold under the name the dialer's hold button compares (the dialer's labels read
    /// the name OnHold).
    /// </summary>
    public enum CallState
    {
        None,
        Idle,
        Offering,
        Accepted,
        Dialtone,
        Dialing,
        Ringback,
        Busy,
        SpecialInfo,
        Connected,
        Proceeding,
        OnHold,
        Conferenced,
        OnHoldPendingConference,
        OnHoldPendingTransfer,
        Disconnected,
        Unknown,
        SpecialInformation,
        EarlyMedia,
        Hold = OnHold
    }

    /// <summary>
    /// Where a call comes from, seen from the monitored address.
    /// </summary>
    public enum CallOrigin
    {
        Unknown,
        Outbound,
        Internal,
        External,
        Conference
    }

    /// <summary>
    /// Why a call reached the monitored address.
    /// </summary>
    public enum CallReasons
    {
        Unknown,
        Direct,
        ForwardBusy,
        ForwardNoAnswer,
        ForwardUnconditional,
        Pickup,
        Redirect,
        Transfer
    }

    /// <summary>
    /// What changed on the monitored address. AddressStatus: a call started (IsActive) or ended;
    /// RemotePartyName: the other party's name became known.
    /// </summary>
    public enum AddressStatusChangeType
    {
        NoChange,
        StatusChanged,
        RemotePartyChanged,
        AddressStatus,
        RemotePartyName
    }

    /// <summary>
    /// The line request that an error or log entry belongs to.
    /// </summary>
    public enum TAPIActionType
    {
        None,
        Register,
        Dial,
        Transfer,
        Drop,
        Hold,
        Unhold,
        Accept,
        Answer,
        CallState,
        Event
    }
}
