/*
 * A serializable Exception subclass that adds no members; its message, inner-exception and
 * serialization constructors each pass straight to the base Exception.
 */
using System;

namespace CydeDor
{
    [Serializable]
    public class InvalidDataException : Exception
    {
        public InvalidDataException() { }
        public InvalidDataException(string message) : base(message) { }
        public InvalidDataException(string message, Exception inner) : base(message, inner) { }
        protected InvalidDataException(
        System.Runtime.Serialization.SerializationInfo info,
        System.Runtime.Serialization.StreamingContext context) : base(info, context) { }
    }
}
