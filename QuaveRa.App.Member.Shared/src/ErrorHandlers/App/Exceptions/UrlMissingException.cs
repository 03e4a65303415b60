/*
 * An exception with no message of its own, handled by UrlMissingErrorHandler.
 */
using System;
namespace QuaveRa.App.Member.Shared.ErrorHandlers.App.Exceptions
{
    public class UrlMissingException : Exception
    {
        public UrlMissingException() : base() { }
    }
}
