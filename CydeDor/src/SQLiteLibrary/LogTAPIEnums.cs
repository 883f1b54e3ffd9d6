namespace SQLiteLibrary
{
    /// <summary>
    /// Which side of telephony wrote a log line: the local line (Client), the TAPI server's events
    /// (Server), or a request sent in client or server mode.
    /// </summary>
    public enum LogTAPIModes
    {
        Undefined,
        Client,
        Server,
        ClientMode,
        ServerMode
    }

    /// <summary>
    /// What a telephony log line is about.
    /// </summary>
    public enum LogTAPITypes
    {
        GeneralTapiLog,
        ControllerTapiLog,
        TapiDetails,
        TapiError,
        Error,
        Call,
        SendRequest,
        NewCall,
        CallStateChanged,
        AddressChanged,
        LineChanged,
        CallInfoChanged
    }
}
