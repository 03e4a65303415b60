/*
 * Exception carrying a message plus an optional error code, which stays null when none is passed.
 */
namespace QuaveRa.Api.Gateway.Exceptions
{
    using System;

    public class ApiExceptionBase : Exception
    {
        public string ErrorCode { get; set; }

        public ApiExceptionBase(string message, string errorCode = null)
            : base(message)
        {
            ErrorCode = errorCode;
        }
    }
}
