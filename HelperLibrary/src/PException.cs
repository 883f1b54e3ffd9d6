using System;

namespace HelperLibrary
{
    /// <summary>
    /// The product's own exception: a message meant to be shown to the user as it stands.
    /// </summary>
    [Serializable]
    public class PException : Exception
    {
        public PException(string message) : base(message) { }
        public PException(string message, Exception innerException) : base(message, innerException) { }

        /// <summary>
        /// Walks the exception and its inner exceptions (all branches of an AggregateException) and
        /// returns the first one of type T, or null when there is none.
        /// </summary>
        public static T GetFirstOccurenceOfException<T>(Exception exception) where T : Exception
        {
            for (Exception current = exception; current != null; current = current.InnerException)
            {
                if (current is T found)
                {
                    return found;
                }
                if (current is AggregateException aggregate)
                {
                    foreach (Exception inner in aggregate.InnerExceptions)
                    {
                        T innerFound = GetFirstOccurenceOfException<T>(inner);
                        if (innerFound != null)
                        {
                            return innerFound;
                        }
                    }
                    return null;
                }
            }
            return null;
        }

        /// <summary>
        /// As GetFirstOccurenceOfException, but never null: when no exception of type T is found,
        /// the exception given is returned.
        /// </summary>
        public static Exception GetFirstOccurenceOfExceptionSafe<T>(Exception exception) where T : Exception
        {
            return (Exception)GetFirstOccurenceOfException<T>(exception) ?? exception;
        }
    }
}
