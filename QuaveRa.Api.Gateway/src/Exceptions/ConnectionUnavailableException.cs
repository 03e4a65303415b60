/*
 * Thrown by the request preprocessor when the connection service reports no internet access.
 */
namespace QuaveRa.Api.Gateway.Exceptions
{
    using System;

    public class ConnectionUnavailableException : Exception
    {
        public ConnectionUnavailableException(string messages)
            : base(messages)
        {
        }
    }
}
