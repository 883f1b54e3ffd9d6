/*
 * Carries one call's details to event handlers: a numeric call key, the phone number to store, the
 * displayed caller and dialed numbers, a numeric call state, and the action taken. The constructor
 * sets all six properties, and each property keeps a public setter.
 */
using System;

namespace CydeDor
{
    public class ActiveCallEventArgs : EventArgs
    {

        #region atributes

        public int CallSys
        { get; set; }

        public string PhoneToStore
        { get; set; }

        public string FromNumber
        { get; set; }

        public string DialedNumber
        { get; set; }

        public int CallState
        { get; set; }

        public ActiveCallAction Action
        { get; set; }

       

        #endregion

        #region constructors  

        /// <summary>
        /// The displayPhone and displayDialedPhone arguments are stored in FromNumber and
        /// DialedNumber.
        /// </summary>
        public ActiveCallEventArgs(int callSys, string phoneToStore, string displayPhone, string displayDialedPhone, int callState, ActiveCallAction action)
        {
            this.CallSys     = callSys;
            this.PhoneToStore    = phoneToStore;
            this.FromNumber  = displayPhone;
            this.DialedNumber = displayDialedPhone;
            this.CallState   = callState;
            this.Action      = action;
           
        }

        #endregion

    }
}
