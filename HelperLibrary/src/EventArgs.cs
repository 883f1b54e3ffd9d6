using System;
using System.ComponentModel;

namespace HelperLibrary
{
    /// <summary>
    /// Event data carrying one value.
    /// </summary>
    public class EventArgs<T> : EventArgs
    {
        public EventArgs() { }

        public EventArgs(T tag)
        {
            Tag = tag;
        }

        public EventArgs(T tag, object data)
        {
            Tag = tag;
            Data = data;
        }

        /// <summary>The value the event is about.</summary>
        public T Tag { get; set; }

        /// <summary>Any further data the sender attaches.</summary>
        public object Data { get; set; }

        public static EventArgs<T> Create(T tag)
        {
            return new EventArgs<T>(tag);
        }
    }

    /// <summary>
    /// Event data carrying two values: Data and Tag.
    /// </summary>
    public class EventArgs<T1, T2> : EventArgs
    {
        public EventArgs() { }

        public EventArgs(T1 data, T2 tag)
        {
            Data = data;
            Tag = tag;
        }

        public T1 Data { get; set; }

        public T2 Tag { get; set; }
    }

    /// <summary>
    /// Cancelable event data carrying one value.
    /// </summary>
    public class CancelEventArgs<T> : CancelEventArgs
    {
        public CancelEventArgs() { }

        public CancelEventArgs(T tag)
        {
            Tag = tag;
        }

        public CancelEventArgs(T tag, bool cancel) : base(cancel)
        {
            Tag = tag;
        }

        public T Tag { get; set; }
    }
}
