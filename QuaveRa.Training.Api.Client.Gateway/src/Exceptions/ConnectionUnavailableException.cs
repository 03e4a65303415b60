using System;

namespace QuaveRa.Training.Api.Client.Gateway.Exceptions
{
    /// <summary>
    /// Thrown before a request is sent when the device has no internet access.
    /// </summary>
    public class ConnectionUnavailableException : Exception
    {
        public ConnectionUnavailableException(string message) : base(message)
        {
        }
    }
}
