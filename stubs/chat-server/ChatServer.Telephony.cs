// Stands in for the board's chat server in TAPI server mode: the server holds the telephone lines
// (here the stand-in exchange of stubs/Telephony, driven through the program's GlobalTAPI), carries
// out the TAPIRequest messages that TAPIController sends and tells each user, in TAPI messages, of
// the calls on the user's extension.
using System;
using System.Linq;
using CydeDor;
using GlobalTAPI;
using GlobalTAPICommon;
using Telephony;

namespace ChatServer
{
    public partial class Server
    {
        private TAPI tapi;

        /// <summary>Opens the line of the user's extension, so that its calls reach the user.</summary>
        private void OpenLine(Peer peer)
        {
            if (string.IsNullOrEmpty(peer.Extension))
                return;
            lock (sync)
            {
                if (tapi == null)
                {
                    tapi = new TAPI();
                    tapi.NewCall += (s, e) => Forward(e.Address, TAPIResponseType.NewCall, m => m.TapiNewCall = e);
                    tapi.CallStateChanged += (s, e) => Forward(e.Address, TAPIResponseType.CallStateChanged, m => m.TapiCallState = e);
                    tapi.AddressStatusChanged += (s, e) => Forward(e.Extension, TAPIResponseType.AddressStatusChanged, m => m.TapiAddressStatus = e);
                }
            }
            tapi.RegisterTAPI(Exchange.ProviderName, peer.Extension);
        }

        /// <summary>A call changed on a line: every connection whose user has that extension hears it.</summary>
        private void Forward(string extension, TAPIResponseType type, Action<ChatMessage> fill)
        {
            Peer[] users;
            lock (sync)
                users = peers.Where(p => p.Accepted && p.Extension == extension).ToArray();
            foreach (Peer user in users)
            {
                ChatMessage message = Reply(ChatMessageType.TAPI, user);
                message.TapiResponseType = type;
                fill(message);
                Send(user, message);
            }
        }

        /// <summary>
        /// Carries out a call request on the line of the user's extension; a request that fails is
        /// answered with the error, which ChatClass shows.
        /// </summary>
        private void Telephone(Peer peer, ChatMessage request)
        {
            string provider = Exchange.ProviderName;
            try
            {
                if (string.IsNullOrEmpty(peer.Extension) || tapi == null)
                    throw new InvalidOperationException("The chat server has no telephone line for this user: no extension was given.");
                switch (request.TapiRequestType)
                {
                    case TAPIRequestType.Dial:
                        tapi.Dial(provider, peer.Extension, request.TapiNum1);
                        break;
                    case TAPIRequestType.Transfer:
                        tapi.TransferCall(provider, peer.Extension, request.TapiNum2, request.TapiNumTo);
                        break;
                    case TAPIRequestType.Drop:
                        tapi.DropCall(provider, peer.Extension, request.TapiNum2);
                        break;
                    case TAPIRequestType.Hold:
                        tapi.HoldCall(provider, peer.Extension, request.TapiNum2);
                        break;
                    case TAPIRequestType.Unhold:
                        tapi.UnholdCall(provider, peer.Extension, request.TapiNum2);
                        break;
                    case TAPIRequestType.Accept:
                        tapi.AcceptCall(provider, peer.Extension, request.TapiNum2);
                        break;
                    case TAPIRequestType.Answer:
                        tapi.AnswerCall(provider, peer.Extension, request.TapiNum2);
                        break;
                    case TAPIRequestType.CallStatus:
                        ChatMessage state = Reply(ChatMessageType.TAPI, peer);
                        state.MessageID = request.MessageID;
                        state.TapiResponseType = TAPIResponseType.CallState;
                        state.TapiNewCall = tapi.GetCallState(provider, peer.Extension, request.TapiCallId);
                        Send(peer, state);
                        return;
                    default:
                        throw new NotSupportedException(string.Format("The chat server does not know the telephone request '{0}'.", request.TapiRequestType));
                }
                Confirm(peer, request);
            }
            catch (Exception ex)
            {
                ChatMessage failed = Reply(ChatMessageType.Server, peer);
                failed.MessageID = request.MessageID;
                failed.ErrorMessage = ex.Message;
                Send(peer, failed);
            }
        }
    }
}
