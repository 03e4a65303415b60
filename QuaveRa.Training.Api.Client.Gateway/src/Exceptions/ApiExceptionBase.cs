using System;

namespace QuaveRa.Training.Api.Client.Gateway.Exceptions
{
    /// <summary>
    /// Base of this gateway's API errors: the message, and the server's error code when one is
    /// given.
    /// </summary>
    public class ApiExceptionBase : Exception
    {
        public ApiExceptionBase(string message, string errorCode = null) : base(message)
        {
            ErrorCode = errorCode;
        }

        public string ErrorCode { get; set; }
    }
}
