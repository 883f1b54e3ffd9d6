/*
 * Sends telephony commands (dial, transfer, call actions and call-state queries) either to a TAPI
 * server as chat messages or to the local provider on EIOBoardData. Dial, Transfer and Action
 * choose the route from company settings and the user's override, then call the matching
 * TAPIServer method or the local one. Each server method normalises numbers with PhoneFormat,
 * builds a TAPIRequest ChatMessage holding the user's own extension and the numbers, and sends it
 * over EIOBoardData.ChatClass. When TAPI logging is on and the SQLite store exists, log lines are
 * written around the send. Failures are shown in a message box, except in TAPIGetCallState, which
 * throws.
 */
using CydeDor;
using CydeDor.DataAccess;
using HelperLibrary;
using SQLiteLibrary;
using System;

namespace CydeDor
{
    public static class TAPIController
    {
        /// <summary>
        /// Removes spaces, hyphens and parentheses and keeps every other character in order; e.g.
        /// "(555) 123-4567" becomes "5551234567". cTo is sized to the input because the result can
        /// only be shorter, and only the first ccTo characters are turned into the string.
        /// </summary>
        static string PhoneFormat(string address)
        {
            char[] cFrom = address.ToCharArray();
            char[] cTo = new char[cFrom.Length];
            int ccTo = 0;
            for (int i = 0; i < cFrom.Length; i++)
            {
                if (cFrom[i] == ' ' || cFrom[i] == '-' || cFrom[i] == '(' || cFrom[i] == ')')
                    continue;
                else
                    cTo[ccTo++] = cFrom[i];
            }
            address = new string(cTo, 0, ccTo);
            return address;
        }

        public static void Dial(string numToCall)
        {
            // The server route is taken when server mode is on and the user either may not
            // override or has not chosen to. For example, with server mode on, override allowed
            // and OverrideProviderByUser true, the call goes to the local provider instead.
            // Transfer and Action repeat this same test.
            if (DACompanySettings.Settings.IsTAPIServerMode && (!DACompanySettings.Settings.CanOverrideTAPI || (DACompanySettings.Settings.CanOverrideTAPI && !EIOBoardData.DASettings.OverrideProviderByUser)))
                TAPIServerCall(numToCall);
            else
                EIOBoardData.MakeDial(numToCall);
        }

        public static void Transfer(String address1, String address2)
        {
            if (DACompanySettings.Settings.IsTAPIServerMode && (!DACompanySettings.Settings.CanOverrideTAPI || (DACompanySettings.Settings.CanOverrideTAPI && !EIOBoardData.DASettings.OverrideProviderByUser)))
                TAPIServerTransfer(address1, address2);
            else
                EIOBoardData.TAPITransfer(address1, address2);
        }

        public static void Action(String address, TAPIActions type)
        {
            if (DACompanySettings.Settings.IsTAPIServerMode && (!DACompanySettings.Settings.CanOverrideTAPI || (DACompanySettings.Settings.CanOverrideTAPI && !EIOBoardData.DASettings.OverrideProviderByUser)))
                switch (type)
                {
                    case TAPIActions.TAPIDrop:
                        TAPIServerAction(address, TAPIRequestType.Drop);
                        break;
                    case TAPIActions.TAPIHold:
                        TAPIServerAction(address, TAPIRequestType.Hold);
                        break;
                    case TAPIActions.TAPIUnhold:
                        TAPIServerAction(address, TAPIRequestType.Unhold);
                        break;
                    case TAPIActions.TAPIAccept:
                        TAPIServerAction(address, TAPIRequestType.Accept);
                        break;
                    case TAPIActions.TAPIAnswer:
                        TAPIServerAction(address, TAPIRequestType.Answer);
                        break;
                }
            else
                EIOBoardData.TAPIAction(address, type);
        }

        public static void TAPIServerCall(string numToCall)
        {
            string address = EIOBoardData.TapiExt;
            // The self-dial check compares the number as passed, before PhoneFormat runs, against
            // the extension.
            if (address == numToCall)
            {
                AdvMessageBoxExt.Show("You cannot dial your own phone number.");
                return;
            }

            numToCall = PhoneFormat(numToCall);

            // This is logged as a Call attempt before sending. A second SendRequest line follows
            // only if SendData returns no exception.
            if (EIOBoardData.DASettings.TAPILogEnabled && EIOBoardData.DASQLite != null)
                EIOBoardData.DASQLite.InsertLogLine("Trying to Call", EIOBoardData.IsTAPIInServerMode ? LogTAPIModes.ServerMode : LogTAPIModes.ClientMode, LogTAPITypes.Call, "Trying to Call " + numToCall);

            if (EIOBoardData.ChatClass.IsLive)
            {
                // Every server method here builds the same header: a new ID, an empty recipient
                // list, the TAPIRequest type, the sender's info, version "2.2", a local time stamp
                // and the board's time-zone offset.
                ChatMessage msg = new ChatMessage();
                msg.MessageID = Guid.NewGuid();
                msg.ToUserName.Clear();
                msg.ChatMessageType = ChatMessageType.TAPIRequest;
                msg.TapiRequestType = TAPIRequestType.Dial;
                msg.FillWithMyUserInfo();
                msg.ChatVersionString = "2.2";
                msg.TimeStamp = DateTime.Now;
                msg.ContentType = ContectType.Text;
                msg.Offset = DABoard.CurrentObject.ClientTimeZoneOffset;
                msg.TapiNum1 = numToCall;
                // SendData reports failure by returning an exception rather than throwing it. The
                // exception is shown and the method stops, so no SendRequest log line is written.
                Exception ex = EIOBoardData.ChatClass.SendData(msg);
                if (ex != null)
                {
                    AdvMessageBoxExt.Show(ex);
                    return;
                }

                if (EIOBoardData.DASettings.TAPILogEnabled && EIOBoardData.DASQLite != null)
                    EIOBoardData.DASQLite.InsertLogLine("Trying to Call", EIOBoardData.IsTAPIInServerMode ? LogTAPIModes.ServerMode : LogTAPIModes.ClientMode, LogTAPITypes.SendRequest, "Trying to Call " + numToCall);
            }
            else
            {
                // With the chat socket down nothing is sent. The error is logged if logging is
                // enabled, and the user is asked to try again.
                if (EIOBoardData.DASettings.TAPILogEnabled && EIOBoardData.DASQLite != null)
                    EIOBoardData.DASQLite.InsertLogLine("Cannot contact server", EIOBoardData.IsTAPIInServerMode ? LogTAPIModes.ServerMode : LogTAPIModes.ClientMode, LogTAPITypes.Error, "Cannot contact server.");

                AdvMessageBoxExt.Show("Cannot contact server, please try again later.");
            }
        }

        public static void TAPIServerTransfer(String address1, String address2)
        {

            // Both numbers are normalised first, so here, unlike in TAPIServerCall, the self-dial
            // check compares the formatted target against the extension.
            address1 = PhoneFormat(address1);
            address2 = PhoneFormat(address2);

            string address = EIOBoardData.TapiExt;
            if (address == address2)
            {
                AdvMessageBoxExt.Show("You cannot dial your own phone number!");
                return;
            }

            if (EIOBoardData.DASettings.TAPILogEnabled && EIOBoardData.DASQLite != null)
                EIOBoardData.DASQLite.InsertLogLine("Trying to transfer", EIOBoardData.IsTAPIInServerMode ? LogTAPIModes.ServerMode : LogTAPIModes.ClientMode, LogTAPITypes.Call, "Trying to transfer the call between " + address + " & " + address1 + " to " + address2);

            if (EIOBoardData.ChatClass.IsLive)
            {
                ChatMessage msg = new ChatMessage();
                msg.MessageID = Guid.NewGuid();
                msg.ToUserName.Clear();
                msg.ChatMessageType = ChatMessageType.TAPIRequest;
                msg.TapiRequestType = TAPIRequestType.Transfer;
                msg.FillWithMyUserInfo();
                msg.ChatVersionString = "2.2";
                msg.TimeStamp = DateTime.Now;
                msg.ContentType = ContectType.Text;
                msg.Offset = DABoard.CurrentObject.ClientTimeZoneOffset;
                // TapiNum1 is this user's extension, TapiNum2 is the other party on the current
                // call, and TapiNumTo is the transfer target.
                msg.TapiNum1 = address;
                msg.TapiNum2 = address1;
                msg.TapiNumTo = address2;
                Exception ex = EIOBoardData.ChatClass.SendData(msg);
                if (ex != null)
                {
                    AdvMessageBoxExt.Show(ex);
                    return;
                }

                if (EIOBoardData.DASettings.TAPILogEnabled && EIOBoardData.DASQLite != null)
                    EIOBoardData.DASQLite.InsertLogLine("Trying to transfer", EIOBoardData.IsTAPIInServerMode ? LogTAPIModes.ServerMode : LogTAPIModes.ClientMode, LogTAPITypes.SendRequest, "Trying to transfer a call between " + address + " & " + address1 + " to " + address2);
            }
            else
            {
                if (EIOBoardData.DASettings.TAPILogEnabled && EIOBoardData.DASQLite != null)
                    EIOBoardData.DASQLite.InsertLogLine("Cannot contact server", EIOBoardData.IsTAPIInServerMode ? LogTAPIModes.ServerMode : LogTAPIModes.ClientMode, LogTAPITypes.Error, "Cannot contact server.");

                AdvMessageBoxExt.Show("Cannot contact server, please try again later.");
            }
        }

        public static void TAPIServerAction(String address, TAPIRequestType type)
        {

            address = PhoneFormat(address);

            // The user's own extension goes in TapiNum1, and the formatted far-end address goes in
            // TapiNum2.
            string address1 = EIOBoardData.TapiExt;

            if (EIOBoardData.ChatClass.IsLive)
            {
                ChatMessage msg = new ChatMessage();
                msg.MessageID = Guid.NewGuid();
                msg.ToUserName.Clear();
                msg.ChatMessageType = ChatMessageType.TAPIRequest;
                // Only the five action types pass through. Any other type returns before anything
                // is sent or logged, and the user gets no message.
                switch (type)
                {
                    case TAPIRequestType.Drop:
                    case TAPIRequestType.Hold:
                    case TAPIRequestType.Unhold:
                    case TAPIRequestType.Accept:
                    case TAPIRequestType.Answer:
                        msg.TapiRequestType = type;
                        break;
                    default:
                        return;
                }
                msg.FillWithMyUserInfo();
                msg.ChatVersionString = "2.2";
                msg.TimeStamp = DateTime.Now;
                msg.ContentType = ContectType.Text;
                msg.Offset = DABoard.CurrentObject.ClientTimeZoneOffset;
                msg.TapiNum1 = address1;
                msg.TapiNum2 = address;
                // Of the requests built here, only these actions set IsAckEnabled; dial, transfer
                // and call-state requests do not set it.
                msg.IsAckEnabled = true;
                Exception ex = EIOBoardData.ChatClass.SendData(msg);
                if (ex != null)
                {
                    AdvMessageBoxExt.Show(ex);
                    return;
                }

                // The log title includes the action name, e.g. "Trying to perform Action: Hold".
                if (EIOBoardData.DASettings.TAPILogEnabled && EIOBoardData.DASQLite != null)
                    EIOBoardData.DASQLite.InsertLogLine(string.Format("Trying to perform Action: {0}", type.ToString()), EIOBoardData.IsTAPIInServerMode ? LogTAPIModes.ServerMode : LogTAPIModes.ClientMode, LogTAPITypes.SendRequest, "Trying to perform Action between " + address1 + " & " + address + " of type: " + type.ToString());
            }
            else
            {
                if (EIOBoardData.DASettings.TAPILogEnabled && EIOBoardData.DASQLite != null)
                    EIOBoardData.DASQLite.InsertLogLine("Cannot contact server", EIOBoardData.IsTAPIInServerMode ? LogTAPIModes.ServerMode : LogTAPIModes.ClientMode, LogTAPITypes.Error, "Cannot contact server.");

                AdvMessageBoxExt.Show("Cannot contact server, please try again later.");
            }

        }

        /// <summary>
        /// Asks the server for the state of the call with the given id. The request carries only
        /// that id and no phone numbers.
        /// </summary>
        public static void TAPIGetCallState(int callId)
        {
            // Unlike the other server methods, a disconnected socket throws PException here
            // instead of showing a message box, so callers need to handle it.
            if (EIOBoardData.ChatClass.IsLive)
            {
                ChatMessage msg = new ChatMessage();
                msg.MessageID = Guid.NewGuid();
                msg.ToUserName.Clear();
                msg.ChatMessageType = ChatMessageType.TAPIRequest;
                msg.TapiRequestType = TAPIRequestType.CallStatus;
                msg.FillWithMyUserInfo();
                msg.ChatVersionString = "2.2";
                msg.TimeStamp = DateTime.Now;
                msg.ContentType = ContectType.Text;
                msg.Offset = DABoard.CurrentObject.ClientTimeZoneOffset;
                msg.TapiCallId = callId;
                Exception ex = EIOBoardData.ChatClass.SendData(msg);
                if (ex != null)
                {
                    AdvMessageBoxExt.Show(ex);
                    return;
                }

                if (EIOBoardData.DASettings.TAPILogEnabled && EIOBoardData.DASQLite != null)
                    EIOBoardData.DASQLite.InsertLogLine("Getting call status for " + callId.ToString(), EIOBoardData.IsTAPIInServerMode ? LogTAPIModes.ServerMode : LogTAPIModes.ClientMode, LogTAPITypes.SendRequest, "Getting call status for " + callId.ToString());
            }
            else
                throw new PException("Chat/TAPI socket is disconnected.");
        }
    }
}
