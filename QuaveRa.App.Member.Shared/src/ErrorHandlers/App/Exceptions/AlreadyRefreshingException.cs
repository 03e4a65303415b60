/*
 * A plain exception with a message and an optional inner exception; it adds no members or behavior
 * of its own.
 */
using System;
namespace QuaveRa.App.Member.Shared.ErrorHandlers.App.Exceptions
{
    public class AlreadyRefreshingException : Exception
    {
        public AlreadyRefreshingException(string message, Exception ex)
            : base(message, ex) { }
        public AlreadyRefreshingException(string message)
            : base(message) { }
    }
}
