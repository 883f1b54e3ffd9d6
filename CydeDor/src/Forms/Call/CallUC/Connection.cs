/*
 * Declares two parameterless history-list callbacks and a two-value connection state.
 */
namespace CydeDor.Forms.Call.CallUC
{
    public delegate void RefreshHistoryListDlg();
    public delegate void ClearHistoryListDlg();

    public enum ConnectionState
    {
        Connected,
        Disconnected
    }
}
